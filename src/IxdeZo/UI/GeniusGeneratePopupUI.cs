/*
 * Lets the player make or level up a handbook rune with fragments, and redraws after each step.
 * Every read goes through Owned, so once the hero has the rune the window shows and acts on the
 * hero's copy rather than the entry passed in. Generate checks the top level, then the fragments,
 * then either levels the rune or makes a new copy. RefreshUI then sets the button text for make or
 * level up, and hides the button at the top level.
 */
using System.Collections;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// A rune of the handbook (GeniusBookSingleUI's button, key "GeniusInfo"): its fragments against
    /// the next step's need. A rune not yet owned is made from its fragments, an owned one levels up;
    /// without enough fragments the step is refused.
    /// </summary>
    public class GeniusGeneratePopupUI : MMUIBaseWindow
    {
        private GameObject btn_close;
        private GameObject btn_generate;
        private UILabel label_generate;
        private UISprite geniusIcon;
        private UISprite geniusFrame;
        private UILabel label_gTitle;
        private UILabel label_des;
        private UILabel label_frag;

        /// <summary>
        /// The handbook entry from the "GeniusInfo" key; Owned matches the hero's runes against its
        /// Id.
        /// </summary>
        private GeniusInfo thisGeniusInfo;

        public override void LoadContent()
        {
            base.LoadContent();
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            btn_generate = MMUIHelper.FindDeepChild(gameObject, "btn_generate").gameObject;
            label_generate = MMUIHelper.FindDeepChild<UILabel>(btn_generate, "Label");
            geniusIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "geniusIcon");
            geniusFrame = MMUIHelper.FindDeepChild<UISprite>(geniusIcon.gameObject, "frame");
            label_gTitle = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_gTitle");
            label_des = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_des");
            label_frag = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_frag");
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_close).onClick = delegate (GameObject go)
            {
                MMUIManager.Instance.CloseWindow("GeniusGeneratePopup");
            };
            UIEventListener.Get(btn_generate).onClick = Generate;
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            if (!hash.ContainsKey("GeniusInfo"))
            {
                Debug.LogError("必须指定符文");
                return;
            }
            thisGeniusInfo = hash["GeniusInfo"] as GeniusInfo;
            RefreshUI();
        }

        /// <summary>The hero's own copy once owned, else the handbook's rune.</summary>
        private GeniusInfo Owned
        {
            get
            {
                // Looked up on every access, so it follows a rune gained after the window opened;
                // when several runes share the Id, the first match is used.
                GeniusInfo own = User.Me.CurHero.GeniusList.Find(g => g.Id == thisGeniusInfo.Id);
                return own ?? thisGeniusInfo;
            }
        }

        private void Generate(GameObject button)
        {
            GeniusInfo genius = Owned;
            // The top-level check comes first, so a full rune gets that message rather than the
            // fragment one.
            if (genius.ReachMaxLevel)
            {
                MessageHelper.ShowShortMessage("符文已达最高等级");
                return;
            }
            if (!genius.IsLevelUpAvailable)
            {
                MessageHelper.ShowShortMessage("符文碎片不足");
                return;
            }
            // An unlocked rune levels in place. Otherwise only a copy made by GetCopy is handed to
            // the hero, and the handbook entry itself is not added.
            if (genius.IsUnlocked)
            {
                genius.LevelUp();
            }
            else
            {
                // The copy joins the hero's runes and pays its unlock fragments.
                GeniusInfo copy = genius.GetCopy();
                User.Me.CurHero.GainNewGenius(copy);
                copy.Unlock();
            }
            // RefreshUI re-reads Owned, so it switches to the hero's copy as soon as GeniusList
            // holds it.
            RefreshUI();
        }

        private void RefreshUI()
        {
            GeniusInfo genius = Owned;
            geniusIcon.spriteName = GeniusUIUtil.GetGeniusIconSprite(genius);
            geniusFrame.spriteName = GeniusUIUtil.GetGeniusFrameSprite(genius);
            label_gTitle.text = genius.IsUnlocked ? MMUIHelper.BuildString(genius.Name, "  Lv", genius.CurrentLevel) : genius.Name;
            label_des.text = genius.GeniusDisplayDes;
            // A rune with no fragment entry reads as 0 held.
            int held = User.Me.CurHero.GeniusFragList.ContainsKey(genius.Id) ? (int)User.Me.CurHero.GeniusFragList[genius.Id] : 0;
            // Below the top level, 3 held of 10 needed reads "碎片 3/10".
            label_frag.text = genius.ReachMaxLevel ? "已满级" : MMUIHelper.BuildString("碎片 ", held, "/", genius.unlockNextLevelHonour);
            label_generate.text = genius.IsUnlocked ? "升级" : "生成";
            btn_generate.SetActive(!genius.ReachMaxLevel);
        }
    }
}
