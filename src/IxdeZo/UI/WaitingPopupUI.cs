/*
 * Shows a waiting window with the server name, the player's place, the total waiting count and an
 * estimated time, all taken from the static CurWaitingData. It refreshes on open and on each
 * "UpdateStatus" message on the "WaitingEvent" channel. The quit button sets the static IsHiding
 * flag and closes the window, and Reset clears both statics.
 */
using System.Collections;
using UnityEngine;
using IxdeZo.Data;
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class WaitingPopupUI : MMUIBaseWindow
    {
        private UILabel label_serverName;
        private UILabel label_waitingPosition;
        private UILabel label_allWaiting;
        private UILabel label_preTime;

        private GameObject btn_quit;

        /// <summary>
        /// Because this field is static, the data outlives the window. It must be assigned before
        /// opening, or before an "UpdateStatus" message, for the labels to change.
        /// </summary>
        public static WaitingData CurWaitingData;
        public static bool IsHiding;

        public override void LoadContent()
        {
            base.LoadContent();

            label_serverName = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_serverName");
            label_waitingPosition = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_waitingPosition");
            label_allWaiting = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_allWaiting");
            label_preTime = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_preTime");

            btn_quit = MMUIHelper.FindDeepChild(gameObject, "btn_quit").gameObject;
        }

        public override void OnInitialize()
        {
            base.OnInitialize();

            RegisterEvent();

            UIEventListener.Get(btn_quit).onClick = delegate(GameObject a)
            {
                // The flag is set before closing, and only Reset clears it again.
                IsHiding = true;
                Singleton<MMUIManager>.Instance.CloseWindow("WaitingPopup");
            };
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            RefreshUI();
        }

        public override void Reset()
        {
            base.Reset();
            CurWaitingData = null;
            IsHiding = false;
        }

        private void RefreshUI()
        {
            // With no data, the labels keep whatever they showed before.
            if (CurWaitingData != null)
            {
                label_serverName.text = DistrictManager.CurDistrict.DisName;
                label_waitingPosition.text = CurWaitingData.WaitingPos;
                label_allWaiting.text = CurWaitingData.AllWaitingNum;
                label_preTime.text = CurWaitingData.PreTime;
            }
        }

        public void RegisterEvent()
        {
            Singleton<MessageManager>.Instance.AddListener(DataEventHandler, "WaitingEvent");
        }

        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(DataEventHandler, "WaitingEvent");
            base.OnDestroy();
        }

        public void DataEventHandler(string key, Hashtable hash)
        {
            switch (key)
            {
                case "UpdateStatus":
                    RefreshUI();
                    break;
            }
        }

        /// <summary>
        /// The waiting figures are already strings and are shown as given; NeedWaiting and
        /// IsCreateHero are not read by this window.
        /// </summary>
        public class WaitingData
        {
            public bool NeedWaiting;
            public bool IsCreateHero;

            public string WaitingPos;
            public string AllWaitingNum;
            public string PreTime;
        }
    }

}
