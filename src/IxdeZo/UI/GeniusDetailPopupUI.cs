/*
 * Shows one rune in a slot and acts on it for the current hero. OnWindowOpen stores the rune and
 * slot, shows or hides the slot buttons, and draws through RefreshUI. Upgrade redraws in place
 * after LevelUp, while change and unload close the window. Change hands only the slot to
 * ChooseGeniusPopup, and unload takes the rune out of that slot on User.Me.CurHero.
 */
using System.Collections;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// A rune in a slot (SelectGeniusUI's tap, keys "GeniusInfo" and "SlotId"): its level, value and
    /// fragments, with level up, change (ChooseGeniusPopup for the slot) and unload.
    /// </summary>
    public class GeniusDetailPopupUI : MMUIBaseWindow
    {
        private GameObject btn_close;
        private GameObject btn_upgrade;
        private GameObject btn_change;
        private GameObject btn_unload;
        private UISprite geniusIcon;
        private UISprite geniusFrame;
        private UILabel label_gTitle;
        private UILabel label_des;
        private GeniusExpUI exp;

        /// <summary>
        /// Set from the "GeniusInfo" key; every button and RefreshUI use this same object.
        /// </summary>
        private GeniusInfo thisGeniusInfo;
        /// <summary>
        /// Zero when no "SlotId" is given, and zero hides change and unload; any positive value
        /// names the hero's slot.
        /// </summary>
        private int slotId;

        public override void LoadContent()
        {
            base.LoadContent();
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            btn_upgrade = MMUIHelper.FindDeepChild(gameObject, "btn_upgrade").gameObject;
            btn_change = MMUIHelper.FindDeepChild(gameObject, "btn_change").gameObject;
            btn_unload = MMUIHelper.FindDeepChild(gameObject, "btn_unload").gameObject;
            geniusIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "geniusIcon");
            // The frame is searched for under the icon, not under the whole window.
            geniusFrame = MMUIHelper.FindDeepChild<UISprite>(geniusIcon.gameObject, "frame");
            label_gTitle = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_gTitle");
            label_des = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_des");
            exp = MMUIHelper.FindDeepChild<GeniusExpUI>(gameObject, "exp");
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_close).onClick = ClosePage;
            UIEventListener.Get(btn_upgrade).onClick = delegate (GameObject go)
            {
                if (thisGeniusInfo.IsLevelUpAvailable)
                {
                    // RefreshUI after LevelUp redraws the level, text and fragment bar, and hides
                    // this button once the top level is reached.
                    thisGeniusInfo.LevelUp();
                    RefreshUI();
                }
                else
                {
                    MessageHelper.ShowShortMessage("符文碎片不足");
                }
            };
            UIEventListener.Get(btn_change).onClick = delegate (GameObject go)
            {
                // The detail window closes first, and the chooser receives the slot id but not the
                // rune.
                ClosePage(go);
                MMUIManager.Instance.OpenWindow("ChooseGeniusPopup", MMUIHelper.Hash("SlotId", slotId));
            };
            UIEventListener.Get(btn_unload).onClick = delegate (GameObject go)
            {
                // This button is shown only when slotId > 0 at open, so the unequip targets a real
                // slot.
                User.Me.CurHero.UnEquipGenius(slotId);
                ClosePage(go);
            };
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
            // The value under "SlotId" must be a boxed int; any other boxed type makes this
            // unboxing throw.
            slotId = hash.ContainsKey("SlotId") ? (int)hash["SlotId"] : 0;
            btn_change.SetActive(slotId > 0);
            btn_unload.SetActive(slotId > 0);
            RefreshUI();
        }

        private void RefreshUI()
        {
            geniusIcon.spriteName = GeniusUIUtil.GetGeniusIconSprite(thisGeniusInfo);
            geniusFrame.spriteName = GeniusUIUtil.GetGeniusFrameSprite(thisGeniusInfo);
            label_gTitle.text = MMUIHelper.BuildString(thisGeniusInfo.Name, "  Lv", thisGeniusInfo.CurrentLevel);
            label_des.text = thisGeniusInfo.GeniusDisplayDes;
            exp.SetGeniusInfo(thisGeniusInfo);
            // Because the button is hidden at the top level, the upgrade handler sees only runes
            // below it.
            btn_upgrade.SetActive(!thisGeniusInfo.ReachMaxLevel);
        }

        private void ClosePage(GameObject button)
        {
            MMUIManager.Instance.CloseWindow("GeniusDetailPopup");
        }
    }
}
