/*
 * Shows a popup for choosing a gem for one equipment slot. The top widget shows the slot's current
 * gem, and a scrolling list shows the gems held in the bag. On open it reads the equipment
 * position and slot id from the window hash, and when a "Jewel" entry is present it fills both
 * parts. Later "EquipJewel" and "UnEquipJewel" messages on the "Data" channel refill them while
 * the window is active. Each list row is bound with the same position and slot id, so the row acts
 * on that slot.
 */
using UnityEngine;
using System.Collections;
using FensaVel.UI;
using IxdeZo.Data;
using System.Collections.Generic;
using Pathfinding.Serialization.JsonFx;

namespace IxdeZo.UI
{
    public class ChooseJewelPopup : MMUIBaseWindow
    {
        private GameObject btn_close = null;

        private LoopScrollView jewelLoop;
        private ChangeJewelItem curJewel;

        private JewelBaseInfo thisJewel;
        private EquipPos thisPos;
        /// <summary>
        /// Slot index within thisPos, passed with thisPos to the current-gem widget and to every
        /// row widget.
        /// </summary>
        private int PosId;

        public override void LoadContent()
        {
            base.LoadContent();
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            jewelLoop= MMUIHelper.FindDeepChild<LoopScrollView>(gameObject, "contentPanel");
            curJewel = MMUIHelper.FindDeepChild<ChangeJewelItem>(gameObject, "curJewel");
        }
        public void Register(string type)
        {
            MessageManager.Instance.AddListener(EventHandler, type);
        }
        public void Obsolete()
        {
        }
        public  void EventHandler(string key, Hashtable hash)
        {
            // Messages that arrive while the popup is hidden are ignored. The next open refreshes
            // from its hash instead.
            if (gameObject.activeSelf)
            {
                if (key == "EquipJewel" || key == "UnEquipJewel")
                {
                    RefreshCurJewel();
                    RefreshAvailableJewels();
                }
            }
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // Position and slot id are stored before the refresh below, because both refresh
            // methods read them.
            if(hash.Contains("EquipPos"))
            {
                thisPos=(EquipPos)hash["EquipPos"];
            }
            if(hash.Contains("PosId"))
            {
                PosId=(int)hash["PosId"];
            }
            // Without a "Jewel" entry nothing is redrawn, so the widgets keep whatever they showed
            // on the previous open.
            if (hash.ContainsKey("Jewel"))
            {
                thisJewel = hash["Jewel"] as JewelBaseInfo;
                RefreshCurJewel();
                RefreshAvailableJewels();
            }
        }

        public override void OnDestroy()
        {
            MessageManager.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        private void RefreshCurJewel()
        {
            curJewel.SetGeniusInfo(thisPos,PosId);
        }

        public override void OnInitialize()
        {
            base.OnInitialize();            
            UIEventListener.Get(btn_close).onClick = ClosePage;
            Register("Data");
        }

        private void ClosePage(GameObject button)
        {
            MMUIManager.Instance.CloseWindow("ChooseJewelPopup");
        }

        private void RefreshAvailableJewels()
        {
            List<LoopItemData> listJewel = new List<LoopItemData>();
            List<JewelBaseInfo> allJewelList = new List<JewelBaseInfo>();

            // Only bag entries with a count above zero become candidates. The bag key is looked up
            // in AllJewelList to get the gem's base info.
            foreach (var jewelInBag in Singleton<JewelManager>.Instance.JewelsBag)
            {
                if((int)jewelInBag.Value>0)
                {
                    allJewelList.Add(Singleton<JewelManager>.Instance.AllJewelList[jewelInBag.Key]);
                }

            }

            // Every slot except the weapon takes Common gems only. The weapon slot keeps every gem
            // type.
            if (thisPos != EquipPos.Weapon)
            {
                allJewelList = allJewelList.FindAll((t) =>
                {
                    return t.ThisJewelType == JewelType.Common;
                });
            }
            // Sorting happens after filtering, so the list order comes only from JewelComparer
            // over the remaining gems.
            allJewelList.Sort(new JewelBaseInfo.JewelComparer());
            for (int i = 0; i < allJewelList.Count; i ++)
            {
                var item = allJewelList[i];                
                LoopItemData GeniusData = new ChangeJewelItem.ChangeJewelItemData(item);
                listJewel.Add(GeniusData);
            }
            // The scroll view receives the full data list and calls OnInitGeniusData whenever it
            // binds a row widget to one entry.
            jewelLoop.CommonInitOrReset(listJewel, OnInitGeniusData);                            
        } 
        private void OnInitGeniusData(LoopItemObject jewelObj, LoopItemData itemData)
        {
            var item = itemData as ChangeJewelItem.ChangeJewelItemData;            
            var jewel = jewelObj.widget.GetComponent<ChangeJewelItem>();
            // Binds the row to its gem together with this popup's position and slot id.
            jewel.SetGeniusInfo(item.JewelData,thisPos,PosId);        
        }       
    }
}
