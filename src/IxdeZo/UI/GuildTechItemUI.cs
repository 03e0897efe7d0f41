using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// One level of a guild tech tree in the tech window: its icon and frame, its level, a lock while
    /// the guild is below that level, grey until learned. A click chooses it ("ChooseAnTech"); the
    /// window then lights the chosen one (ShineK) and fades the others (FadeK).
    /// </summary>
    public class GuildTechItemUI : MonoBehaviour
    {
        private UISprite icon;
        private UISprite iconK;
        private UILabel levelLabel;
        private GameObject lockTag;
        private GameObject shineK;

        public GuildTechItemData thisData;

        private void Awake()
        {
            LoadContent();
            UIEventListener.Get(gameObject).onClick = OnThisClicked;
        }

        private void LoadContent()
        {
            icon = MMUIHelper.FindDeepChild(gameObject, "icon").gameObject.GetComponent<UISprite>();
            iconK = MMUIHelper.FindDeepChild(gameObject, "iconK").gameObject.GetComponent<UISprite>();
            levelLabel = MMUIHelper.FindDeepChild(gameObject, "levelLabel").gameObject.GetComponent<UILabel>();
            lockTag = MMUIHelper.FindDeepChild(gameObject, "lockTag").gameObject;
            shineK = MMUIHelper.FindDeepChild(gameObject, "shineK").gameObject;
        }

        public void InitThisItem(GuildTechItemData data)
        {
            thisData = data;
            // The same sprites and frame tiers as the window's detail panel.
            icon.spriteName = (data.bonusType == GuildTechBonusType.Health ? "kj_1_" : "kj_2_") + data.techLevel.ToString();
            if (data.techLevel < 4)
            {
                iconK.spriteName = "kuang_2";
            }
            else if (data.techLevel < 7)
            {
                iconK.spriteName = "kuang_3";
            }
            else
            {
                iconK.spriteName = "kuang_4";
            }
            levelLabel.text = "Lv" + data.techLevel.ToString();
            lockTag.SetActive(Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.BasicGuildData.GuildLevel < data.techLevel);
            icon.color = data.isPurchased ? Color.white : new Color(0.5f, 0.5f, 0.5f, 1f);
        }

        private void OnThisClicked(GameObject btn)
        {
            Singleton<MessageManager>.Instance.CastEvent("Data", null, thisData, "ChooseAnTech");
        }

        public void ShineK()
        {
            shineK.SetActive(true);
        }

        public void FadeK()
        {
            shineK.SetActive(false);
        }
    }
}
