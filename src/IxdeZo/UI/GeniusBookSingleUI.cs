/*
 * One card in the genius catalogue, showing a genius's icon, frame, name and either an "owned"
 * label or a progress bar toward unlocking. Awake caches the children, routes clicks on both the
 * icon and the detail button to GeniusCheck, and subscribes to NewLogicManager. That subscription
 * re-evaluates the "haveNew" marker, and OnDestroy removes it. Clicking creates the genius when it
 * is locked and ready; otherwise it opens the GeniusGeneratePopup for it.
 */
using UnityEngine;
using FensaVel;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class GeniusBookSingleUI : MonoBehaviour
    {

        UISprite genius_Icon;
        GameObject mask_Genius;
        UILabel geniusName;
        GameObject owned;
        GameObject label_owned;
        GameObject exp;
        UISprite curExp;
        UILabel detail;

        GameObject btn_detail;
        UILabel label_detail;

        GameObject haveNew;

        UISprite genius_background;

        /// <summary>
        /// Set by SetGeniusInfo and read by every refresh and click handler, none of which checks
        /// it for null.
        /// </summary>
        GeniusInfo thisGeniusInfo;

  

        void Awake()
        {
            LoadContent();

            // The button and the icon share one handler, so either click leads to the same action.
            UIEventListener.Get(btn_detail).onClick = GeniusCheck;
            UIEventListener.Get(genius_Icon.gameObject).onClick = GeniusCheck;

            NewLogicManager.Instance.NewLogicEvent += HandleNewLogicChange;
        }


        void OnDestroy()
        {
            NewLogicManager.Instance.NewLogicEvent -= HandleNewLogicChange;
        }

        /// <summary>
        /// RefreshNewLogic reads thisGeniusInfo, so this handler relies on SetGeniusInfo having run
        /// before the event fires.
        /// </summary>
        public void HandleNewLogicChange(string key)
        {
            if (key == "NewGeniusLogicDataChange")
            {
                RefreshNewLogic();
            }
        }

        void RefreshNewLogic()
        {

            // Hides the marker first, then shows it again only when the genius can level up, so it
            // clears once the condition is gone.
            haveNew.SetActive(false);
            if ((thisGeniusInfo).IsLevelUpAvailable)
            {
                haveNew.SetActive(true);
            }

        }


        public void LoadContent()
        {
            genius_Icon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "genius");

            mask_Genius = MMUIHelper.FindDeepChild(gameObject, "mask_genius").gameObject;
            geniusName = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_gTitle");
            owned = MMUIHelper.FindDeepChild(gameObject, "owned").gameObject;

            // label_owned and exp are looked up under "owned" and are toggled against each other
            // in RefreshUI.
            label_owned = MMUIHelper.FindDeepChild(owned, "label_owned").gameObject;


            exp = MMUIHelper.FindDeepChild(owned, "exp").gameObject;
            curExp = MMUIHelper.FindDeepChild<UISprite>(exp, "curExp");
            detail = MMUIHelper.FindDeepChild<UILabel>(exp, "detail");

            btn_detail = MMUIHelper.FindDeepChild(gameObject, "btn_detail").gameObject;
            label_detail = MMUIHelper.FindDeepChild<UILabel>(btn_detail, "label_detail");

            haveNew = MMUIHelper.FindDeepChild(gameObject, "haveNew").gameObject;

            genius_background = MMUIHelper.FindDeepChild<UISprite>(gameObject, "genius_background");
        }

        /// <summary>
        /// 设置展示的内容
        /// </summary>
        /// <param name="genius"></param>
        public void SetGeniusInfo(GeniusInfo genius)
        {
            thisGeniusInfo = genius;

            RefreshUI();
            RefreshNewLogic();

        }

        public void RefreshUI()
        {
            genius_Icon.spriteName = GeniusUIUtil.GetGeniusIconSprite(thisGeniusInfo);
            // Sets normalSprite to the same sprite so the button's state changes don't bring back
            // a stale icon.
            genius_Icon.GetComponent<UIButton>().normalSprite = GeniusUIUtil.GetGeniusIconSprite(thisGeniusInfo);
            genius_background.spriteName = GeniusUIUtil.GetGeniusFrameSprite(thisGeniusInfo);

            // Unlocked geniuses show the level in the title, the owned label and "check". Locked
            // ones get the mask, a title with the name only, and the progress bar.
            if (thisGeniusInfo.IsUnlocked)
            {
                mask_Genius.gameObject.SetActive(false);
                geniusName.text = MMUIHelper.BuildString(thisGeniusInfo.Name, "  ", thisGeniusInfo.CurrentLevel, Localization.Get("lv"));
                label_owned.gameObject.SetActive(true);
                exp.SetActive(false);

                label_detail.text = Localization.Get("check");

            }
            else
            {
                mask_Genius.gameObject.SetActive(true);
                geniusName.text = thisGeniusInfo.Name;
                label_owned.gameObject.SetActive(false);
                exp.SetActive(true);

                RefreshExpUI();
            }
        }

        void RefreshExpUI()
        {

            // A genius ready to level up shows a full bar in a different sprite and offers
            // "create". Both branches show the raw fragment count and the target, for example
            // "30/60".
            if (thisGeniusInfo.IsLevelUpAvailable)
            {
                curExp.spriteName = "tianfutujian_tiao_3";
                curExp.fillAmount = 1;
                detail.text = MMUIHelper.BuildString(User.Me.CurHero.GeniusFragList[thisGeniusInfo.Id], "/", thisGeniusInfo.unlockNextLevelHonour);
                label_detail.text = Localization.Get("create");
            }
            else
            {
                curExp.spriteName = "tianfutujian_tiao_2";
                // Both values are cast to int and multiplied by 1.0f so the division happens in
                // floating point. Example: 30 fragments toward a target of 60 give a fill of 0.5.
                curExp.fillAmount = (int)User.Me.CurHero.GeniusFragList[thisGeniusInfo.Id] * 1.0f / (int)thisGeniusInfo.unlockNextLevelHonour;
                detail.text = MMUIHelper.BuildString(User.Me.CurHero.GeniusFragList[thisGeniusInfo.Id], "/", thisGeniusInfo.unlockNextLevelHonour);
                label_detail.text = Localization.Get("check");
            }
        }

        void GeniusCheck(GameObject btn)
        {
            if (!thisGeniusInfo.IsUnlocked && (thisGeniusInfo).IsLevelUpAvailable)//不存在且可生成， 生成
            {
                // Passes a copy from GetCopy to GainNewGenius rather than the catalogue's own
                // instance.
                GeniusInfo geniusInfo = thisGeniusInfo.GetCopy();
                User.Me.CurHero.GainNewGenius(geniusInfo);

            }
            else
            {
                // Every other case, including unlocked geniuses and locked ones not yet ready,
                // opens the popup with the genius under the key "GeniusInfo".
                MMUIManager.Instance.OpenWindow("GeniusGeneratePopup", MMUIHelper.Hash(
                                       new object[]{
                   "GeniusInfo",thisGeniusInfo
               }));
            }
        }

    }
}
