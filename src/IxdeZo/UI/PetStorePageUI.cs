/*
 * Shows a pet-coin store page. The first refresh builds one purchase cell per store item, and
 * every refresh after that redraws each cell and the pet coin count. The page listens on the
 * message manager's "Data" channel from Awake until OnDestroy. Awake must find the panel and the
 * coin label before any refresh runs.
 */
using System.Collections;
using System.Collections.Generic;
using FensaVel.UI;
using IxdeZo.Data;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// The pet coin store page of the store window: one StoreItemUI per PetStoreManager item,
    /// bought with pet coins (item 22) through PetStoreManager.SellItem.
    /// </summary>
    public class PetStorePageUI : MonoBehaviour
    {
        private const int PetCoinItemId = 22;

        public GameObject itemPrefab;

        private Transform itemPanel;
        private UILabel label_petCoin;
        private readonly List<GameObject> itemList = new List<GameObject>();

        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void EventHandler(string key, Hashtable hash)
        {
            // Messages that arrive while the page is hidden are dropped, so the page shows their
            // effect only at its next RefreshUI.
            if (gameObject.activeSelf && (key == "SellPetItem" || key == "ItemChange"))
            {
                RefreshUI();
            }
        }

        void Awake()
        {
            itemPanel = MMUIHelper.FindDeepChild(gameObject, "itemPanel");
            label_petCoin = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_petCoin");
            Register("Data");
        }

        void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
        }

        /// <summary>Cells are built once, in item id order, four to a row 150 apart.</summary>
        private void BuildItems()
        {
            var ids = new List<int>(Singleton<PetStoreManager>.Instance.PetStoreItemList.Keys);
            ids.Sort();
            for (int i = 0; i < ids.Count; i++)
            {
                var storeItem = Singleton<PetStoreManager>.Instance.PetStoreItemList[ids[i]];
                var cell = (GameObject)Instantiate(itemPrefab);
                cell.transform.parent = itemPanel;
                cell.transform.localScale = Vector3.one;
                // The column is i % 4 and the row is i / 4. For example, i = 5 gives x = -225 +
                // 150 = -75 and y = -150.
                cell.transform.localPosition = new Vector3(-225 + (i % 4) * 150, -(i / 4) * 150, 0);
                var cellUI = cell.GetComponent<StoreItemUI>();
                cellUI.SetStoreInfo(storeItem);
                UIEventListener.Get(MMUIHelper.FindDeepChild(cell, "btn_purchase").gameObject).onClick = delegate
                {
                    Singleton<PetStoreManager>.Instance.SellItem(storeItem);
                    // Only this cell redraws here. The other cells and the coin label wait for a
                    // message to EventHandler.
                    cellUI.RefreshUI();
                };
                itemList.Add(cell);
            }
        }

        public void RefreshUI()
        {
            // The cells are built on the first refresh. An empty store builds none, so the build
            // is tried again on every refresh.
            if (itemList.Count == 0)
            {
                BuildItems();
            }
            foreach (var cell in itemList)
            {
                cell.GetComponent<StoreItemUI>().RefreshUI();
            }
            label_petCoin.text = Singleton<ItemManager>.Instance.GetItemNumById(PetCoinItemId).ToString();
        }
    }
}
