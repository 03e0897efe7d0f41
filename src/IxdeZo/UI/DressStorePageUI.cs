/*
 * Shows DressStoreManager's fashion offers as StoreItemUI cells. The cells are rebuilt when the
 * fashion stock is refreshed and redrawn in place on a purchase or a diamond change. Each cell's
 * purchase button is rewired to DressStoreManager.BuyFashion, and a tap on the whole cell opens a
 * preview. Update counts down to the next free restock against server time, and the restock button
 * leaves all cost handling to RefreshDressStoreByDiamond.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FensaVel.UI;
using IxdeZo.Data;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// The fashion store page of the store window: one random piece per fashion slot from
    /// DressStoreManager (bought with fashion coins through BuyFashion), the time to the weekly
    /// restock and a paid restock.
    /// </summary>
    public class DressStorePageUI : MonoBehaviour
    {
        /// <summary>
        /// Prefab cloned per offer; it must carry a StoreItemUI and children named label_name and
        /// btn_purchase.
        /// </summary>
        public GameObject StoreItem;

        private Transform content;
        private UILabel label_refreshPrice;
        private UILabel label_time;
        private GameObject btn_refresh;
        /// <summary>
        /// Cells of the last rebuild, redrawn in place by RefreshItems.
        /// </summary>
        private readonly List<StoreItemUI> itemList = new List<StoreItemUI>();

        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void EventHandler(string key, Hashtable hash)
        {
            if (!gameObject.activeSelf)
            {
                return;
            }
            // A new stock rebuilds the cells; a purchase or diamond change only redraws them and
            // the price.
            if (key == "RefreshFashion")
            {
                RefreshUI();
            }
            else if (key == "BuyFashion" || key == "Diamond")
            {
                RefreshItems();
            }
        }

        void Awake()
        {
            content = MMUIHelper.FindDeepChild(gameObject, "content");
            label_refreshPrice = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_refreshPrice");
            label_time = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_time");
            Transform refresh = MMUIHelper.FindDeepChild(gameObject, "btn_refresh");
            btn_refresh = refresh == null ? null : refresh.gameObject;
            if (btn_refresh != null)
            {
                // No price check is made here; the click goes straight to the manager.
                UIEventListener.Get(btn_refresh).onClick = go => Singleton<DressStoreManager>.Instance.RefreshDressStoreByDiamond();
            }
            Register("Data");
        }

        void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
        }

        void Update()
        {
            if (label_time == null)
            {
                return;
            }
            // The remainder is measured against server time, not device time, and is clamped at
            // zero once passed.
            TimeSpan left = Singleton<DressStoreManager>.Instance.NextFreshTime - MonoSingleton<ServerManager>.Instance.CurrentServerTime;
            if (left < TimeSpan.Zero)
            {
                left = TimeSpan.Zero;
            }
            // Days first, then hours, minutes and seconds of the remainder: 2 days 4 h 0 min 5 s
            // shows 2 before the day marker and 04:00:05 after it.
            label_time.text = string.Format("{0}天{1:00}:{2:00}:{3:00}", left.Days, left.Hours, left.Minutes, left.Seconds);
        }

        /// <summary>
        /// Rebuilds the goods from the store's current stock; buying goes through DressStoreManager.
        /// </summary>
        public void RefreshUI()
        {
            if (content != null)
            {
                MMUIHelper.DestroyAllChildren(content);
            }
            itemList.Clear();
            // Offers are laid out in ascending key order.
            var ids = new List<int>(Singleton<DressStoreManager>.Instance.AllDressItemDic.Keys);
            ids.Sort();
            for (int i = 0; i < ids.Count; i++)
            {
                StoreItemInfo item = Singleton<DressStoreManager>.Instance.AllDressItemDic[ids[i]];
                GameObject cell = (GameObject)Instantiate(StoreItem);
                cell.name = "StoreItem" + (i + 1);
                cell.transform.parent = content;
                cell.transform.localScale = Vector3.one;
                // Same two-row layout as the black store: cell i sits in column i / 2 and row i %
                // 2.
                cell.transform.localPosition = new Vector3(-230f + 220f * (i / 2), 97f - 315f * (i % 2), 0f);
                StoreItemUI cellUI = cell.GetComponent<StoreItemUI>();
                cellUI.SetStoreInfo(item);
                // A fashion offer shows its name; a tap on it shows it worn (FashionShowPopup).
                MMUIHelper.FindDeepChild<UILabel>(cell, "label_name").text = item.Dress.FaName;
                // The label text is written after SetStoreInfo, so this name is the one left
                // showing.
                UIEventListener.Get(cell).onClick = delegate
                {
                    Singleton<MMUIManager>.Instance.OpenWindow("FashionShowPopup", MMUIHelper.Hash("FashionInfo", item.Dress));
                };
                // Assigning onClick replaces any handler already on btn_purchase, so buying here
                // goes through BuyFashion; the cell is redrawn right after the call.
                UIEventListener.Get(MMUIHelper.FindDeepChild(cell, "btn_purchase").gameObject).onClick = delegate
                {
                    Singleton<DressStoreManager>.Instance.BuyFashion(item);
                    cellUI.RefreshUI();
                };
                itemList.Add(cellUI);
            }
            RefreshLabel();
        }

        void RefreshItems()
        {
            itemList.ForEach(t => t.RefreshUI());
            RefreshLabel();
        }

        void RefreshLabel()
        {
            if (label_refreshPrice != null)
            {
                label_refreshPrice.text = Singleton<DressStoreManager>.Instance.RefreshDressStorePrice.ToString();
            }
        }
    }
}
