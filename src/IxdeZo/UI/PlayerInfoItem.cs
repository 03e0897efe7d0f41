/*
 * Base widget for one player card. Awake finds the child widgets, and SetHeroInfo stores a
 * PvpSimpleInfo and a display key, then calls RefreshUI to fill name, type, stat line, head icon,
 * frame and VIP badge. Subclasses override LoadContent to find extra widgets and RefreshUI to add
 * fields, calling the base first. PlayerInfoData wraps a record as a LoopItemData for looping
 * lists.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class PlayerInfoItem : MonoBehaviour
    {
        public class PlayerInfoData : LoopItemData
        {
            public PvpSimpleInfo ThisHeroInfo;
            public PlayerInfoData(PvpSimpleInfo hero)
            {
                ThisHeroInfo = hero;
            }
        }


        protected GameObject HeroName;

        protected UILabel label_heroType;

        protected UILabel label_power;

        protected UISprite headIcon;

        protected UISprite headFrame;

        protected UILabel label_privilege;

        protected GameObject privilege;

        protected PvpSimpleInfo thisHeroInfo;

        /// <summary>
        /// key picks which stat label_power shows. SetHeroInfo sets it, and it defaults to an empty
        /// string.
        /// </summary>
        protected string key;
        protected virtual void Awake()
        {
            LoadContent();
            // Only cards that carry a UIButton respond to clicks. The handler reads thisHeroInfo
            // at click time, so it shows whichever hero was set last.
            if (GetComponent<UIButton>() != null)
            {
                UIEventListener.Get(this.gameObject).onClick = delegate(GameObject go)
                {
                    Singleton<FriendsManager>.Instance.ShowSimpleInfo(thisHeroInfo.HeroUUID);
                };
            }
        }
        protected virtual void LoadContent()
        {
            HeroName = MMUIHelper.FindDeepChild(this.gameObject, "HeroName").gameObject;

            label_heroType = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_heroType");

            label_power = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_power");

            headIcon = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "headIcon");

            headFrame = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "headFrame");

            label_privilege = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_privilege");

            privilege = MMUIHelper.FindDeepChild(this.gameObject, "privilege").gameObject;
        }

        void Start()
        {

        }
        void Update()
        {

        }

        public virtual void RefreshUI()
        {
            label_heroType.text = MMUIHelper.BuildString(HeroUIUtil.GetHeroTypeDes(thisHeroInfo.HeroType,thisHeroInfo.TotalLevel));
            // "Power", "PVP" and the default case all show fight power. "Stage" shows the furthest
            // stage and "Bonus" the bonus score, each after a fixed caption and ": ".
            switch (key)
            { 
                case "Power":
                    label_power.text = MMUIHelper.BuildString(Localization.Get("heroPower"),": ", thisHeroInfo.FightPower);
                    break;
                case "PVP":
                    label_power.text = MMUIHelper.BuildString(Localization.Get("heroPower"),": ", thisHeroInfo.FightPower);
                    break;
                case "Stage":
                    label_power.text =MMUIHelper.BuildString("最远关卡",": ", thisHeroInfo.CurMaxStage);
                    break;
                case "Bonus":
                    label_power.text = MMUIHelper.BuildString("赏金", ": ", thisHeroInfo.BonusScore);
                    break;
                default:
                    label_power.text = MMUIHelper.BuildString(Localization.Get("heroPower"),": ", thisHeroInfo.FightPower);
                    break;
            }
            
            HeroName.GetComponent<HeroNameUI>().RefreshName(thisHeroInfo.UserHeroName,thisHeroInfo.RebornLevel,thisHeroInfo.CardType,(int)thisHeroInfo.CurLevel);

            headIcon.spriteName = HeroUIUtil.GetHeroHeadIconName(thisHeroInfo.HeroType);
            headFrame.spriteName = HeroUIUtil.GetHeadFrameSpriteName(thisHeroInfo.FrameID);
            label_privilege.text = MMUIHelper.BuildString("VIP", thisHeroInfo.Privilege);
            // The VIP text is always written, but its container shows only for a privilege above
            // zero. For example, 0 hides it and 3 shows "VIP3".
            privilege.SetActive(thisHeroInfo.Privilege > 0);

                
        }

        public virtual void SetHeroInfo(PvpSimpleInfo hero, string key1 = "")
        {
            // key is stored before RefreshUI so the switch sees the new value.
            key = key1;
            thisHeroInfo = hero;
            RefreshUI();

        }
    }
}
