/*
 * Draws the merge popup from JewelManager's state. The three slots show the first entries of
 * MeltJewelList, and the result slot shows the jewel whose id is one above the first entry. The
 * grid lists every jewel the bag holds at least one of. Grid taps, generate and auto only call
 * JewelManager, and the popup redraws when a melt-list, level-up or jewel-change message arrives
 * on "Data". MeltJewelList is cleared on open and on close, so a selection never carries over to
 * the next opening.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.UI
{
    /// <summary>
    /// Merges three like jewels into one of the next level for gold (JewelDetailPopup's merge
    /// button). The bag's jewels are listed; a tap puts three of that jewel in the three slots
    /// (JewelManager.AddJewelToMeltList refuses fewer than three or the top level), btn_generate
    /// merges them, btn_auto merges all it can.
    /// </summary>
    public class JewelGeneratePopupUI : MMUIBaseWindow
    {
        private GameObject btn_close;
        private GameObject btn_generate;
        private GameObject btn_auto;
        private UILabel label_price;
        private UILabel label_result;
        /// <summary>
        /// Found as children slot1..slot3; slot i shows MeltJewelList[i] or nothing.
        /// </summary>
        private JewelGenerateItemUI[] slots;
        private JewelGenerateItemUI resultItem;
        private Transform jewelGrid;

        [SerializeField]
        private GameObject jewelPrefab;

        public override void LoadContent()
        {
            base.LoadContent();
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            btn_generate = MMUIHelper.FindDeepChild(gameObject, "btn_generate").gameObject;
            btn_auto = MMUIHelper.FindDeepChild(gameObject, "btn_auto").gameObject;
            label_price = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_price");
            label_result = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_result");
            slots = new JewelGenerateItemUI[3];
            for (int i = 0; i < 3; i++)
            {
                slots[i] = MMUIHelper.FindDeepChild<JewelGenerateItemUI>(gameObject, "slot" + (i + 1));
            }
            resultItem = MMUIHelper.FindDeepChild<JewelGenerateItemUI>(gameObject, "result");
            jewelGrid = MMUIHelper.FindDeepChild(gameObject, "jewelGrid");
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_close).onClick = delegate (GameObject go)
            {
                Singleton<JewelManager>.Instance.ClearJewelList();
                MMUIManager.Instance.CloseWindow("JewelGeneratePopup");
            };
            UIEventListener.Get(btn_generate).onClick = delegate (GameObject go)
            {
                // With nothing selected, a message is shown and JewelLevelUp is not called.
                if (Singleton<JewelManager>.Instance.MeltJewelList.Count == 0)
                {
                    MessageHelper.ShowShortMessage("请选择要合成的宝石");
                    return;
                }
                Singleton<JewelManager>.Instance.JewelLevelUp();
            };
            UIEventListener.Get(btn_auto).onClick = delegate (GameObject go)
            {
                Singleton<JewelManager>.Instance.AutoJewelLevelUp();
            };
            Singleton<MessageManager>.Instance.AddListener(EventHandler, "Data");
        }

        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // Clearing before RefreshUI makes the popup always open with empty slots; the
            // ClearJewelList message this may send is ignored if the window is not yet active.
            Singleton<JewelManager>.Instance.ClearJewelList();
            RefreshUI();
        }

        public void EventHandler(string key, Hashtable hash)
        {
            // Hidden popups skip redraws; OnWindowOpen redraws on the next opening.
            if (!gameObject.activeSelf)
            {
                return;
            }
            if (key == "AddJewelToMeltList" || key == "ClearJewelList" || key == "JewelLevelUp" || key == "AutoJewelLevelUp" || key == "JewelChange")
            {
                RefreshUI();
            }
        }

        private void RefreshUI()
        {
            JewelManager jewels = Singleton<JewelManager>.Instance;
            List<JewelBaseInfo> melt = jewels.MeltJewelList;
            for (int i = 0; i < slots.Length; i++)
            {
                // Slots past the list's end get null: with one jewel selected, slot 0 shows it and
                // slots 1 and 2 are emptied.
                slots[i].SetThisJewel(i < melt.Count ? melt[i] : null);
            }
            JewelBaseInfo next = null;
            if (melt.Count > 0)
            {
                // The result is looked up by the first jewel's id plus one: id 104 looks up 105.
                // If that id is absent, next stays null and the result slot and its name are
                // cleared.
                jewels.AllJewelList.TryGetValue((int)melt[0].Id + 1, out next);
            }
            resultItem.SetThisJewel(next);
            label_result.text = next == null ? string.Empty : next.Name;
            // The price shown is the first selected jewel's Price, or "0" with nothing selected.
            label_price.text = melt.Count > 0 ? melt[0].Price.ToString() : "0";

            // The grid is emptied and rebuilt on every refresh, so counts and removed jewels never
            // go stale.
            MMUIHelper.DestroyAllChildren(jewelGrid);
            List<int> ids = new List<int>();
            foreach (KeyValuePair<ObscuredInt, ObscuredInt> pair in jewels.JewelsBag)
            {
                // Jewels with a count of zero or less are left out, and sorting the ids makes the
                // order independent of the bag's enumeration order.
                if ((int)pair.Value > 0)
                {
                    ids.Add(pair.Key);
                }
            }
            ids.Sort();
            for (int i = 0; i < ids.Count; i++)
            {
                // Every bag id must be a key of AllJewelList; the indexer throws for one that is
                // not.
                JewelBaseInfo jewel = jewels.AllJewelList[ids[i]];
                GameObject cell = Instantiate(jewelPrefab) as GameObject;
                cell.name = "bagJewel" + i;
                cell.transform.SetParent(jewelGrid);
                cell.transform.localScale = Vector3.one;
                // Five cells per row, 110 units apart: i = 7 gives column 2 and row 1, at (220,
                // -110).
                cell.transform.localPosition = new Vector3(i % 5 * 110f, -(i / 5) * 110f, 0);
                MMUIHelper.FindDeepChild<UISprite>(cell, "jewelIcon").spriteName = JewelUIUtil.GetJewelSpriteName(jewel);
                MMUIHelper.FindDeepChild<UISprite>(cell, "frame").spriteName = JewelUIUtil.GetJewelFrameName(jewel);
                MMUIHelper.FindDeepChild<UILabel>(cell, "label_name").text = jewel.Name;
                MMUIHelper.FindDeepChild<UILabel>(cell, "label_num").text = "x" + (int)jewels.JewelsBag[ids[i]];
                UIEventListener.Get(cell).onClick = delegate (GameObject go)
                {
                    // jewel is declared inside the loop, so each cell adds its own jewel;
                    // JewelManager decides whether the tap is accepted.
                    Singleton<JewelManager>.Instance.AddJewelToMeltList(jewel);
                };
            }
        }
    }
}
