/*
 * Popup that shows the current hero's honour total with four shortcut buttons. LoadContent finds
 * the label, close button and tips panel by child name, while the four go buttons come from
 * inspector fields; OnInitialize then attaches a click handler to each of them. Buttons 1 and 2
 * jump to another screen through JumpHelper, and buttons 3 and 4 both open the same month-card
 * popup. Each of these buttons then closes the window registered as "HonourTipsPopup", and the
 * close button does the same. Every opening rewrites the label from User.Me.CurHero.CurrentHonour.
 */
using System.Collections;
using FensaVel.UI;
using UnityEngine;
using IxdeZo.Data;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.UI
{
    public class HonourSkillTipsPopupUI : MMUIBaseWindow
    {
        private UILabel label_honour;
        private GameObject btn_close;
        private Transform tipsPanel;

        /// <summary>
        /// These four are assigned in the prefab, not found in LoadContent. They must be set before
        /// OnInitialize, or there is no object to attach the click handlers to.
        /// </summary>
        [SerializeField]
        private GameObject tips1_GoButton;
        [SerializeField]
        private GameObject tips2_GoButton;
        [SerializeField]
        private GameObject tips3_GoButton;
        [SerializeField]
        private GameObject tips4_GoButton;
        
        public override void OnInitialize()
        {
            base.OnInitialize();

            UIEventListener.Get(btn_close).onClick = ClosePage;

            UIEventListener.Get(tips1_GoButton).onClick = delegate(GameObject go)
            {
                JumpHelper.JumpTo("EDTaskPopup");
                // Navigation starts before the close call, so the target is requested while this
                // popup is still registered as open.
                MMUIManager.Instance.CloseWindow("HonourTipsPopup");
            };

            UIEventListener.Get(tips2_GoButton).onClick = delegate(GameObject go)
            {
                JumpHelper.JumpTo("PvpWindow");
                MMUIManager.Instance.CloseWindow("HonourTipsPopup");
            };

            UIEventListener.Get(tips3_GoButton).onClick = delegate(GameObject go)
            {
                // Buttons 3 and 4 run identical handlers, so both lead to the same popup.
                MMUIManager.Instance.OpenWindow("MonthCardPopup");
                MMUIManager.Instance.CloseWindow("HonourTipsPopup");
            };

            UIEventListener.Get(tips4_GoButton).onClick = delegate(GameObject go)
            {
                MMUIManager.Instance.OpenWindow("MonthCardPopup");
                MMUIManager.Instance.CloseWindow("HonourTipsPopup");
            };
        }

        public override void LoadContent()
        {
            label_honour = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_honour");
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            tipsPanel = MMUIHelper.FindDeepChild(gameObject, "tipsPanel");
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);

            RefreshUI();
        }

        public void ClosePage(GameObject btn)
        {
            MMUIManager.Instance.CloseWindow("HonourTipsPopup");
        }

        //--------------刷新界面------------------
        public void RefreshUI()
        {
            // The label is a fixed prefix plus the honour value. It is rebuilt only in
            // OnWindowOpen and no listener updates it, so it does not follow changes while the
            // popup stays open.
            label_honour.text = "拥有： " + User.Me.CurHero.CurrentHonour.ToString();
        }
    }
}
