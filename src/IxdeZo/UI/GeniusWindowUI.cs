/*
 * Runs the genius slot window. It shows each slot object in the serialized GeniusList array as
 * locked, empty or holding a genius, and flags new content on its two navigation buttons.
 * SetGeniusList redraws the slots when the window opens, and on "GeFragChange", "EquipGenius" or
 * "UnEquipGenius" on the "Data" channel while the window is active. RefreshNewLogic updates the
 * new markers on open and on matching NewLogicManager events. OnInitialize adds both listeners and
 * OnDestroy removes them.
 */
using System.Collections.Generic;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using IxdeZo.UI;
using System.Collections;

namespace IxdeZo.UI
{
    public class GeniusWindowUI : MMUIBaseWindow
    {
        private GameObject btn_geniusHandBook;
        private GameObject btn_getGenius;
        private GameObject btn_back;


        [SerializeField]
        private GameObject[] GeniusList;

        public void HandleNewLogicChange(string key)
        {
            if (key == "NewGeniusLogicDataChange" || key == "NewStoreReward")
            {
                RefreshNewLogic();
            }
        }
        /// <summary>
        /// Both markers are hidden first, so each one shows only while its flag in NewLogicManager
        /// is set.
        /// </summary>
        private void RefreshNewLogic()
        {
            handBook_haveNew.SetActive(false);
            getGenius_haveNew.SetActive(false);
            NewLogicManager nlm = NewLogicManager.Instance;
            if (nlm.HaveNewGenius)
            {
                handBook_haveNew.SetActive(true);
            }
            if (nlm.HasNewStoreReward)
            {
                getGenius_haveNew.SetActive(true);
            }
        }
        #region UI component
        private GameObject handBook_haveNew;
        private GameObject getGenius_haveNew;
        #endregion
        #region Base Class Method
        public override void LoadContent()
        {
            base.LoadContent();
            btn_back = MMUIHelper.FindDeepChild(gameObject, "btn_back").gameObject;
            btn_geniusHandBook = MMUIHelper.FindDeepChild(gameObject, "btn_allGenius").gameObject;
            btn_getGenius = MMUIHelper.FindDeepChild(gameObject, "btn_getGenius").gameObject;

            // Each marker is searched under its own button, because both share the child name
            // haveNew.
            handBook_haveNew = MMUIHelper.FindDeepChild(btn_geniusHandBook, "haveNew").gameObject;
            getGenius_haveNew = MMUIHelper.FindDeepChild(btn_getGenius, "haveNew").gameObject;


            GameObject bg = MMUIHelper.FindDeepChild(gameObject, "bg").gameObject;
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            Register("Data");
            UIEventListener.Get(btn_geniusHandBook).onClick = GotoHandBookPage;
            UIEventListener.Get(btn_getGenius).onClick = GotoGetGeniusPage;
            UIEventListener.Get(btn_back).onClick = ClosePage;
            // Subscribed here and unsubscribed in OnDestroy, alongside the "Data" listener added
            // by Register.
            NewLogicManager.Instance.NewLogicEvent += HandleNewLogicChange;
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            SetGeniusList();
            RefreshNewLogic();
            // Reports a user-behavior event to the server each time the window opens.
            ServerManager.Instance.UserBehavior("打开菜单", "符文");
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            NewLogicManager.Instance.NewLogicEvent -= HandleNewLogicChange;
            MessageManager.Instance.RemoveListener(this.EventHandler, "Data");
        }
        #endregion

        #region Adding listener and event handle
        public void Register(string type)
        {
            MessageManager.Instance.AddListener(this.EventHandler, type);
        }

        public void Obsolete()
        {
        }

        public void EventHandler(string key, Hashtable hash)
        {
            if (!gameObject.activeSelf) { return; }
            if (key == "GeFragChange" || key == "UnEquipGenius" || key == "EquipGenius")
            {
                SetGeniusList();
            }
        }
        #endregion

        #region Functional Methods

        /// <summary>
        /// Every slot is first locked with a description, and then the first UnlockedGeniusNum
        /// slots are switched to their equipped genius. GeniusSlotInfo keys start at 1, so array
        /// index i reads key i + 1.
        /// </summary>
        public void SetGeniusList()
        {
            Dictionary<int, GeniusInfo> geniusSlotInfo = User.Me.CurHero.GeniusSlotInfo;
            List<string> lockedDesList = GetEmptyDesList();

            for (int i = 0; i < GeniusList.Length; ++i)
            {
                GeniusList[i].GetComponent<SelectGeniusUI>().SetLocked();
                GeniusList[i].GetComponent<SelectGeniusUI>().SetEmptyDes(lockedDesList[i]);
            }

            for (int i = 0; i < User.Me.CurHero.UnlockedGeniusNum; ++i)
            {
                GeniusList[i].GetComponent<SelectGeniusUI>().SetGeniusInfo(geniusSlotInfo[i + 1], i + 1);
            }
        }

        /// <summary>
        /// Builds six lock descriptions: three stage milestones and three rebirth counts.
        /// Conditions already met move to the front, and each group keeps its order. For example,
        /// MaxStage 70 with ReBornLevel 0 puts the first two stage texts first, then the third
        /// stage text and the three rebirth texts.
        /// </summary>
        private List<string> GetEmptyDesList()
        {
            List<string> lockedList = new List<string>();
            List<string> unlockedList = new List<string>();

            (((int)(GameStatisticsData.Instance.MaxStage) >= 20)?unlockedList:lockedList).Add("通过20关解锁槽位");
            (((int)(GameStatisticsData.Instance.MaxStage) >= 60)?unlockedList:lockedList).Add("通过63关解锁槽位");
            (((int)(GameStatisticsData.Instance.MaxStage) >= 120)?unlockedList:lockedList).Add("通过123关解锁槽位");


            (((int)(UpgradeManager.Instance.ReBornLevel) >= 1) ? unlockedList : lockedList).Add("转生1次后解锁");
            (((int)(UpgradeManager.Instance.ReBornLevel) >= 2) ? unlockedList : lockedList).Add("转生2次后解锁");
            (((int)(UpgradeManager.Instance.ReBornLevel) >= 3) ? unlockedList : lockedList).Add("转生3次后解锁");

            List<string> desList = new List<string>();
            foreach (string str in unlockedList)
            {
                desList.Add(str);
            }
            foreach (string str in lockedList)
            {
                desList.Add(str);
            }
            return desList;
        }

        private void GotoHandBookPage(GameObject button)
        {
            MMUIManager.Instance.OpenWindow("GeniusHandBookWindow");
        }
        private void GotoGetGeniusPage(GameObject button)
        {
            // The store opens on its Genius page, with Source set to GeniusWindow.
            MMUIManager.Instance.OpenWindow("StoreWindow", MMUIHelper.Hash("Page", "Genius","Source","GeniusWindow"));
        }
        public void ClosePage(GameObject btn)
        {
            // Closing this window also opens the castle window.
            MMUIManager.Instance.CloseWindow("GeniusWindow");
            MMUIManager.Instance.OpenWindow("CastleWindow");
        }
        #endregion
    }
}
