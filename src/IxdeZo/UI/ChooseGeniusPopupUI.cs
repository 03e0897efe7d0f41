/*
 * Popup for picking which genius goes into one hero slot. Opening it with a "SlotId" shows the
 * slot's current genius at the top and a scrolling list of every genius that is not equipped. Each
 * list row is a ChangeGeniusItemUI bound with the same slot id, and equipping from a row also
 * closes this popup. While it is active, EquipGenius and UnEquipGenius messages on the "Data"
 * channel rebuild both parts, so unequipping from the top row refreshes the list in place.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine;
using FensaVel;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class ChooseGeniusPopupUI : MMUIBaseWindow
    {
        GameObject btn_close;
        LoopScrollView geniusLoop;

        /// <summary>
        /// Top row for the slot's current genius; ChangeGeniusItemUI shows its empty state when the
        /// slot holds null.
        /// </summary>
        ChangeGeniusItemUI curGenius;

        /// <summary>
        /// Set on open and passed to every row, so the equip and unequip clicks in rows all target
        /// this slot.
        /// </summary>
        int slotId;

        public override void OnInitialize()
        {
            base.OnInitialize();
            // Uses btn_close, so LoadContent must have found it before this runs.
            UIEventListener.Get(btn_close).onClick = ClosePage;

        }

        public override void InitEventListener()
        {
            base.InitEventListener();
            MessageManager.Instance.AddListener(EventHandler, "Data");
        }

        public override void RemoveEventListener()
        {
            base.RemoveEventListener();
            MessageManager.Instance.RemoveListener(EventHandler, "Data");
        }

        /// <summary>
        /// Keeps only geniuses that are not equipped, so geniuses already sitting in any slot never
        /// appear as choices.
        /// </summary>
        private static Predicate<GeniusInfo> ckd = (GeniusInfo genius) =>
        {
            return !genius.IsEquiped ; 
           
        };

        public override void LoadContent()
        {
            base.LoadContent();
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;

            geniusLoop = MMUIHelper.FindDeepChild<LoopScrollView>(gameObject, "contentPanel");
            curGenius = MMUIHelper.FindDeepChild<ChangeGeniusItemUI>(gameObject, "curGenius");
        }
        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public void EventHandler(string key, Hashtable hash)
        {
            // Messages that arrive while the popup is hidden are dropped; reopening it rebuilds
            // both parts through OnWindowOpen.
            if (this.gameObject.activeSelf == true)
            {
                if (key == "EquipGenius" || key == "UnEquipGenius")
                {
                    RefreshCurGenius();
                    RefreshAvailableGenius();
                }
            }
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);

            // The value must be a boxed int, or the cast throws. Without the key, nothing is
            // refreshed and slotId keeps its earlier value.
            if (hash.ContainsKey("SlotId"))
            {
                slotId = (int)hash["SlotId"];

                RefreshCurGenius();
                RefreshAvailableGenius();
            }

        }

        void RefreshCurGenius()
        {
            GeniusInfo nowGenius = User.Me.CurHero.GeniusSlotInfo[slotId];
            curGenius.SetGeniusInfo(nowGenius, slotId);
        }

        void ClosePage(GameObject button)
        {
            MMUIManager.Instance.CloseWindow("ChooseGeniusPopup");
        }

        void RefreshAvailableGenius()
        {
            List<LoopItemData> loopData = new List<LoopItemData>();

            // The list is rebuilt from the hero's current genius list on each refresh, and the
            // view is reset with it.
            List<GeniusInfo> geniusList = User.Me.CurHero.GeniusList.FindAll(ckd);
            for (int i = 0; i < geniusList.Count; i++)
            {
                GeniusInfo geInfo = geniusList[i];
                LoopItemData geniusItemData = new ChangeGeniusItemUI.ChangeGeniusItemData(geInfo);
                loopData.Add(geniusItemData);
            }



            geniusLoop.CommonInitOrReset(loopData, OnInitGeniusData);
        }

        void OnInitGeniusData(LoopItemObject geniusObj, LoopItemData itemData)
        {

            // Rows built by RefreshAvailableGenius are all ChangeGeniusItemData, so this cast
            // matches them; any other item type would yield null here.
            ChangeGeniusItemUI.ChangeGeniusItemData geniusitemData = itemData as ChangeGeniusItemUI.ChangeGeniusItemData;

            ChangeGeniusItemUI geniusItem = geniusObj.widget.GetComponent<ChangeGeniusItemUI>();
            geniusItem.SetGeniusInfo(geniusitemData.GeniusData, slotId);
        }
    }
}
