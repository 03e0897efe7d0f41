/*
 * Fills and handles one entry in a list of genius choices. InitItem sets the icon, frame,
 * quality-colored level, name and fragment progress for a genius id, taking static data from
 * GeniusManager and the owned level and fragment counts from the current hero. Clicking broadcasts
 * the id on "Data" under key "chooseOneRequestGenius" and shows bg as a highlight, which InitItem
 * and BGFade hide again.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;


namespace IxdeZo.UI
{
    public class OptionalRequestGeniusItemUI : MonoBehaviour 
    {
        //控件
        private UISprite icon;
        private UISprite iconLine;
        private UILabel level;
        private UILabel progressLabel;
        private UISprite progress;
        private GameObject bg;
        private UILabel geniusName;
        //数据
        public int curGeniusID;

        private void Awake()
        {
            // Looks up the widgets before wiring clicks; the whole object acts as the click
            // target.
            LoadContent();
            UIEventListener.Get(gameObject).onClick = OnThisClicked;
        }
        

        #region 加载

        private void LoadContent()
        {
            icon = MMUIHelper.FindDeepChild(gameObject, "icon").gameObject.GetComponent<UISprite>();
            iconLine = MMUIHelper.FindDeepChild(gameObject, "iconL").gameObject.GetComponent<UISprite>();
            level = MMUIHelper.FindDeepChild(gameObject, "level").gameObject.GetComponent<UILabel>();
            progressLabel = MMUIHelper.FindDeepChild(gameObject, "explabel").gameObject.GetComponent<UILabel>();
            progress = MMUIHelper.FindDeepChild(gameObject, "fillbar").gameObject.GetComponent<UISprite>();
            bg = MMUIHelper.FindDeepChild(gameObject, "bg").gameObject;
            geniusName = MMUIHelper.FindDeepChild(gameObject, "geniusName").gameObject.GetComponent<UILabel>();

        }

        public void InitItem(int geniusID)
        {
            icon.spriteName = GeniusUIUtil.GetGeniusIconSprite(geniusID);
            iconLine.spriteName = GeniusUIUtil.GetGeniusFrameSprite(
                Singleton<GeniusManager>.Instance.GetGeniusInfoById(geniusID));

            // Only RARE, AWESOME and LEGEND recolor the level; any other quality leaves the
            // label's existing color.
            switch (Singleton<GeniusManager>.Instance.GetGeniusInfoById(geniusID).QualityLevel)
            {
                case GeniusQualityLevel.RARE:
                    level.color = new Color(0.10196078f, 0.6745098f, 1.0f);
                    break;
                case GeniusQualityLevel.AWESOME:
                    level.color = new Color(1.0f, 0.15686275f, 0.9098039f);
                    break;
                case GeniusQualityLevel.LEGEND:
                    level.color = new Color(1.0f, 0.8f, 0.10980392f);
                    break;
                default:
                    break;
            }
            // The level text comes from the hero's entry with this id; if the hero has no such
            // entry, the text stays as it was.
            foreach (GeniusInfo geniu in User.Me.CurHero.GeniusList)
            {
                if (geniu.Id == geniusID)
                {
                    level.text = geniu.CurrentLevel.ToString() + "阶";
                }
            }

            // The fragment count comes from the hero; the cap is the hero's unlockNextLevelHonour
            // for this genius and stays 0 when the genius is not owned.
            int fragNum = User.Me.CurHero.GeniusFragList[geniusID];
            int maxFragNum = 0;
            foreach (GeniusInfo geniu in User.Me.CurHero.GeniusList)
            {
                if (geniu.Id == geniusID)
                {
                    maxFragNum = geniu.unlockNextLevelHonour;
                }
            }

            geniusName.text = (Singleton<GeniusManager>.Instance.GetGeniusInfoById(geniusID)).GeniusName;
            // For example, 3 of 10 gives a fill of 0.3, the label "3/10" and the _4_3 sprite;
            // reaching 10 or more keeps _4_2.
            progress.fillAmount = (float)fragNum / (float)maxFragNum;
            progressLabel.text = fragNum.ToString() + "/" + maxFragNum.ToString();
            progress.spriteName = "5.8_tiao_4_2";
            if (fragNum < maxFragNum)
            {
                progress.spriteName = "5.8_tiao_4_3";
            }

            // A freshly filled item starts unhighlighted, and curGeniusID is stored so the click
            // event can send it.
            bg.SetActive(false);
            curGeniusID = geniusID;

        }
        #endregion


        #region 方法
        public void OnThisClicked(GameObject btn)
        {
            // Arguments are the channel "Data", the value 1, this genius id and the event key, in
            // that order.
            Singleton<MessageManager>.Instance.CastEvent("Data", 1, curGeniusID, "chooseOneRequestGenius");

            bg.SetActive(true);
        }

        /// <summary>
        /// Hides the highlight without any broadcast, letting other code clear this item's
        /// selection.
        /// </summary>
        public void BGFade()
        {
            bg.SetActive(false);
        }
        #endregion


    }
}
