/*
 * Shows StoreManager's goods as a grid of StoreItemUI cells. The grid is rebuilt in full when the
 * store restocks and only refreshed in place when diamonds, gold or items change. Update rewrites
 * the restock countdown every frame, and the restock button checks the current diamond price
 * before asking the manager for new goods. The page listens on Data from Awake to OnDestroy.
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
    /// The black store page of the store window: the six random goods of StoreManager (one
    /// StoreItemUI each, bought through StoreManager), the time to the next free restock and a
    /// paid restock whose price rises with each use in a day.
    /// </summary>
    public class BlackStorePageUI : MonoBehaviour
    {
        /// <summary>
        /// Prefab cloned for each good; it must carry a StoreItemUI.
        /// </summary>
        public GameObject StoreItem;

        private Transform content;
        private UILabel label_refreshPrice;
        private UILabel label_time;
        private GameObject btn_refresh;
        /// <summary>
        /// Cells of the last rebuild, kept so a currency change can redraw them without recreating
        /// them.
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
            // A restock replaces the goods, so the cells are rebuilt; a currency or item change
            // only redraws the existing cells and the price.
            if (key == "RefreshStoreItem")
            {
                RefreshUI();
            }
            else if (key == "Diamond" || key == "Gold" || key == "ItemChange")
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
            // The restock button is optional; without it the page only lists goods.
            btn_refresh = refresh == null ? null : refresh.gameObject;
            if (btn_refresh != null)
            {
                UIEventListener.Get(btn_refresh).onClick = RefreshStore;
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
            TimeSpan left = Singleton<StoreManager>.Instance.refreshTimeSpan;
            // Hours come from TotalHours, so a wait longer than a day keeps counting hours: 1 day
            // 3 h 5 min 9 s shows 27:05:09.
            label_time.text = string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
        }

        /// <summary>
        /// Pays for a restock with diamonds.
        /// </summary>
        void RefreshStore(GameObject btn)
        {
            int price = Singleton<StoreManager>.Instance.CurrentRefreshPrice;
            // The restock happens only when IsCostAvailable returns true for the diamond price.
            if (RewardHelper.IsCostAvailable(UsedItemType.Diamond, price, "刷新黑店", IxviVexDataLog.ConsumeChangeType.BlackStorePurchase))
            {
                Singleton<StoreManager>.Instance.RefreshStoreItemInfo();
            }
        }

        /// <summary>
        /// Rebuilds the goods from the store's current stock.
        /// </summary>
        public void RefreshUI()
        {
            if (content != null)
            {
                MMUIHelper.DestroyAllChildren(content);
            }
            itemList.Clear();
            // Goods are laid out in ascending key order.
            var ids = new List<int>(Singleton<StoreManager>.Instance.AllStoreItemInfo.Keys);
            ids.Sort();
            for (int i = 0; i < ids.Count; i++)
            {
                GameObject cell = (GameObject)Instantiate(StoreItem);
                cell.name = "StoreItem" + (i + 1);
                cell.transform.parent = content;
                cell.transform.localScale = Vector3.one;
                // Two cells per column, with columns 220 apart and rows 315 apart: cell 3 sits in
                // column 1, bottom row, at (-10, -218).
                cell.transform.localPosition = new Vector3(-230f + 220f * (i / 2), 97f - 315f * (i % 2), 0f);
                StoreItemUI cellUI = cell.GetComponent<StoreItemUI>();
                cellUI.SetStoreInfo(Singleton<StoreManager>.Instance.AllStoreItemInfo[ids[i]]);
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
                label_refreshPrice.text = Singleton<StoreManager>.Instance.CurrentRefreshPrice.ToString();
            }
        }
    }
}
