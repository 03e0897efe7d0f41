/*
 * Popup listing the player's PVP battle records. Each time the window opens, OnWindowOpen rebuilds
 * the list from PvpManager.RecordList. It wraps each record in a PvpRecordData and lets the
 * LoopScrollView call OnInitHeroData to fill each PlayerRecordItem widget. The close button shuts
 * the window by its registered name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using FensaVel.UI;
using IxdeZo.Data;


namespace IxdeZo.UI
{
    public class PvpRecordPopup : MMUIBaseWindow
    {
        GameObject btn_close;
        LoopScrollView contentPanel;

        public override void OnInitialize()
        {
            base.OnInitialize();
            // Relies on LoadContent having already found btn_close.
            UIEventListener.Get(btn_close).onClick = ClosePage;
        }

        public override void LoadContent()
        {
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            contentPanel = MMUIHelper.FindDeepChild<LoopScrollView>(gameObject, "contentPanel");
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            RefreshRecord();
        }

        public void ClosePage(GameObject btn)
        {
            Singleton<MMUIManager>.Instance.CloseWindow("PvpRecordPopup");
        }

        public void RefreshRecord()
        {
            List<LoopItemData> recordList = new List<LoopItemData>();
            List<PvpRecordInfo> loopList = new List<PvpRecordInfo>();
            // The list is rebuilt from scratch on each open, so it reflects RecordList as it is at
            // that moment.
            loopList = Singleton<PvpManager>.Instance.RecordList;
            for (int i = 0; i < loopList.Count; i++)
            {
                PlayerRecordItem.PvpRecordData data = new PlayerRecordItem.PvpRecordData(loopList[i]);
                recordList.Add(data);
            }
            contentPanel.CommonInitOrReset(recordList, OnInitHeroData);
        }

        /// <summary>
        /// Unwraps the PvpRecordData and passes its record to the row, which redraws itself right
        /// away.
        /// </summary>
        void OnInitHeroData(LoopItemObject heroData, LoopItemData itemData)
        {
            PlayerRecordItem.PvpRecordData data = itemData as PlayerRecordItem.PvpRecordData;
            PlayerRecordItem item = heroData.widget.GetComponent<PlayerRecordItem>();
            item.SetRecordInfo(data.thisRecord);
        }
    }
}
