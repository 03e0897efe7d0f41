/*
 * Builds the bag window from named scene children once and wires its buttons. It then redraws from
 * User.Me.CurHero whenever the window opens, a page is chosen, sell mode toggles or a "Data"
 * message names a bag change. Refresh is the hub: it rewrites the capacity label and every worn
 * equipment and fashion slot, then rebuilds only the grid of the page in curPage, destroying and
 * re-instantiating all its cells. Sell mode is state shared by SetSelling, RefreshEquipPage and
 * the worn slots: it swaps each worn slot's click for a refusal and gives every bag equipment icon
 * a sell handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// The bag (MenuFixWindow's btn_bag, MeltWindow's back button): the worn pieces and fashions, and four pages,
    /// the bag's equipment, items, jewels and fashions. A worn slot opens its details (change,
    /// refine, jewels; a fashion's change); a bag piece its read-only details, or in sell mode sells it; an item opens
    /// BagItemDetailPopup, a jewel JewelDetailPopup (merge), a fashion FashionDetailPopup. The bag
    /// grows by ten places for diamonds; btn_melt opens the forge's melt page.
    /// </summary>
    public class BagWindowUI : MMUIBaseWindow
    {
        private GameObject btn_back;
        private GameObject btn_melt;
        private GameObject btn_enlarge;
        private GameObject btn_sell;
        private UILabel label_sell;
        private UILabel label_capacity;

        private GameObject btn_equipPage;
        private GameObject btn_itemPage;
        private GameObject btn_jewelPage;
        private GameObject btn_fashionPage;

        private GameObject equipPage;
        private GameObject itemPage;
        private GameObject jewelPage;
        private GameObject fashionPage;

        private Transform equipGrid;
        private Transform itemGrid;
        private Transform jewelGrid;
        private Transform fashionGrid;

        private WearedEquipItemUI[] wornSlots;
        private WearedFashionItemUI[] wornFashions;

        [SerializeField]
        private GameObject equipPrefab;
        [SerializeField]
        private GameObject itemPrefab;
        [SerializeField]
        private GameObject jewelPrefab;
        [SerializeField]
        private GameObject fashionPrefab;

        /// <summary>
        /// Name of the shown page, one of Equip, Item, Jewel or Fashion; it is kept across closes,
        /// so reopening without a SelectPage argument returns to the last page.
        /// </summary>
        private string curPage = "Equip";
        /// <summary>
        /// True while sell mode is on; RefreshEquipPage reads it to decide whether bag icons get a
        /// sell handler.
        /// </summary>
        private bool isSelling;
        /// <summary>
        /// Each worn slot's own click handler, saved while sell mode replaces it with
        /// RefuseSellWorn and removed once it is put back.
        /// </summary>
        private readonly Dictionary<GameObject, UIEventListener.VoidDelegate> wornClicks = new Dictionary<GameObject, UIEventListener.VoidDelegate>();

        /// <summary>
        /// Grid layout for NewCell: five cells per row, 110 units apart both across and down.
        /// </summary>
        private const int CellsPerRow = 5;
        private const float CellSize = 110f;

        /// <summary>
        /// Finds every part by child name once; the page buttons are searched only under topButton
        /// and each grid only under its own page, so the same child name resolves separately per
        /// page.
        /// </summary>
        public override void LoadContent()
        {
            base.LoadContent();
            btn_back = MMUIHelper.FindDeepChild(gameObject, "btn_back").gameObject;
            btn_melt = MMUIHelper.FindDeepChild(gameObject, "btn_melt").gameObject;
            btn_enlarge = MMUIHelper.FindDeepChild(gameObject, "btn_enlarge").gameObject;
            btn_sell = MMUIHelper.FindDeepChild(gameObject, "btn_sell").gameObject;
            label_sell = MMUIHelper.FindDeepChild<UILabel>(btn_sell, "Label");
            label_capacity = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_capacity");

            GameObject topButton = MMUIHelper.FindDeepChild(gameObject, "topButton").gameObject;
            btn_equipPage = MMUIHelper.FindDeepChild(topButton, "btn_equip").gameObject;
            btn_itemPage = MMUIHelper.FindDeepChild(topButton, "btn_item").gameObject;
            btn_jewelPage = MMUIHelper.FindDeepChild(topButton, "btn_jewel").gameObject;
            btn_fashionPage = MMUIHelper.FindDeepChild(topButton, "btn_fashion").gameObject;

            equipPage = MMUIHelper.FindDeepChild(gameObject, "equipPage").gameObject;
            itemPage = MMUIHelper.FindDeepChild(gameObject, "itemPage").gameObject;
            jewelPage = MMUIHelper.FindDeepChild(gameObject, "jewelPage").gameObject;
            fashionPage = MMUIHelper.FindDeepChild(gameObject, "fashionPage").gameObject;
            equipGrid = MMUIHelper.FindDeepChild(equipPage, "grid");
            itemGrid = MMUIHelper.FindDeepChild(itemPage, "grid");
            jewelGrid = MMUIHelper.FindDeepChild(jewelPage, "grid");
            fashionGrid = MMUIHelper.FindDeepChild(fashionPage, "grid");

            GameObject worn = MMUIHelper.FindDeepChild(gameObject, "EquipInfo").gameObject;
            // Passing true also collects slots on inactive objects, so slots hidden at load are
            // still refreshed and switched by sell mode.
            wornSlots = worn.GetComponentsInChildren<WearedEquipItemUI>(true);
            wornFashions = MMUIHelper.FindDeepChild(gameObject, "FashionInfo").GetComponentsInChildren<WearedFashionItemUI>(true);
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            // Back closes the bag and opens the fight window in its place.
            UIEventListener.Get(btn_back).onClick = delegate (GameObject go)
            {
                Singleton<MMUIManager>.Instance.CloseWindow("BagWindow");
                Singleton<MMUIManager>.Instance.OpenWindow("FightWindow");
            };
            UIEventListener.Get(btn_melt).onClick = delegate (GameObject go)
            {
                // Opens the melt window with a hash carrying the SelectPage and From keys.
                Singleton<MMUIManager>.Instance.OpenWindow("MeltWindow", MMUIHelper.Hash("SelectPage", "Melt", "From", "Bag"));
            };
            UIEventListener.Get(btn_enlarge).onClick = delegate (GameObject go)
            {
                // Enlarging goes straight to the hero; the new capacity appears when the
                // EnlargeBag message returns through EventHandler.
                User.Me.CurHero.EnlargeBagCap();
            };
            UIEventListener.Get(btn_sell).onClick = delegate (GameObject go)
            {
                SetSelling(!isSelling);
            };
            UIEventListener.Get(btn_equipPage).onClick = delegate (GameObject go) { SelectPage("Equip"); };
            UIEventListener.Get(btn_itemPage).onClick = delegate (GameObject go) { SelectPage("Item"); };
            UIEventListener.Get(btn_jewelPage).onClick = delegate (GameObject go) { SelectPage("Jewel"); };
            UIEventListener.Get(btn_fashionPage).onClick = delegate (GameObject go) { SelectPage("Fashion"); };
            // Listens on the Data channel for the window's whole life; OnDestroy removes the same
            // handler.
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
            // Sell mode is switched off first, so a window closed in sell mode reopens with the
            // worn slots' own clicks restored.
            SetSelling(false);
            // A SelectPage entry in the open arguments wins, otherwise the last page stays; a
            // non-string entry becomes null through as and falls back to Equip in SelectPage.
            SelectPage(hash != null && hash.ContainsKey("SelectPage") ? hash["SelectPage"] as string : curPage);
        }

        /// <summary>
        /// Any change of the bag, the worn pieces, items, jewels or fashions redraws the window while
        /// it is shown (a piece dropped in the fight arrives as GetEquip).
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            // A hidden window skips redraws; OnWindowOpen redraws everything when it is shown
            // again.
            if (!gameObject.activeSelf)
            {
                return;
            }
            // Keys not listed here are ignored, so a new kind of bag change needs its key added
            // before it reaches Refresh.
            switch (key)
            {
                case "GetEquip":
                case "ChangeEquip":
                case "SellEquip":
                case "Melt":
                case "EnlargeBag":
                case "ItemChange":
                case "UseItem":
                case "JewelChange":
                case "JewelLevelUp":
                case "AutoJewelLevelUp":
                case "EquipJewel":
                case "UnEquipJewel":
                case "GetFashion":
                case "ChangeFashion":
                case "BuyFashion":
                case "QuickRefine":
                case "Refine":
                    Refresh();
                    break;
            }
        }

        private void SelectPage(string page)
        {
            // Null or empty falls back to Equip; an unknown name activates no page and Refresh
            // then rebuilds no grid.
            curPage = string.IsNullOrEmpty(page) ? "Equip" : page;
            equipPage.SetActive(curPage == "Equip");
            itemPage.SetActive(curPage == "Item");
            jewelPage.SetActive(curPage == "Jewel");
            fashionPage.SetActive(curPage == "Fashion");
            Refresh();
        }

        private void SetSelling(bool selling)
        {
            isSelling = selling;
            // The button label switches between its two texts, one for entering and one for
            // leaving sell mode.
            label_sell.text = selling ? "完成" : "出售";
            // In sell mode a worn slot refuses instead of opening its details; its own click comes
            // back afterwards.
            foreach (WearedEquipItemUI slot in wornSlots)
            {
                UIEventListener listener = UIEventListener.Get(slot.gameObject);
                if (selling)
                {
                    // Only the first save counts, so calling SetSelling(true) twice never stores
                    // RefuseSellWorn as the slot's own handler and loses the real one.
                    if (!wornClicks.ContainsKey(slot.gameObject))
                    {
                        wornClicks[slot.gameObject] = listener.onClick;
                    }
                    listener.onClick = RefuseSellWorn;
                }
                else if (wornClicks.ContainsKey(slot.gameObject))
                {
                    // Restores the saved click and drops the entry, so the dictionary is empty
                    // outside sell mode.
                    listener.onClick = wornClicks[slot.gameObject];
                    wornClicks.Remove(slot.gameObject);
                }
            }
            // Bag icons gain or lose their sell handler only when the grid is rebuilt, so a shown
            // equipment page is redrawn at once.
            if (equipPage != null && equipPage.activeSelf)
            {
                RefreshEquipPage();
            }
        }

        /// <summary>
        /// Slot objects are named after EquipPos members; the name is parsed to look up what the
        /// hero wears there, and an empty slot gives no message.
        /// </summary>
        private void RefuseSellWorn(GameObject slot)
        {
            EquipInfo worn;
            User.Me.CurHero.EquipedList.TryGetValue((EquipPos)Enum.Parse(typeof(EquipPos), slot.name), out worn);
            if (worn != null)
            {
                MessageHelper.ShowShortMessage("穿戴中的装备不能出售");
            }
        }

        private void Refresh()
        {
            HeroInfo hero = User.Me.CurHero;
            // Shows bag pieces against capacity, e.g. 37 pieces in a 50-place bag read 37/50; the
            // cast truncates the capacity to an int.
            label_capacity.text = MMUIHelper.BuildString(hero.BagEquipList.Count, "/", (int)hero.BagCapacity);
            foreach (WearedEquipItemUI slot in wornSlots)
            {
                slot.SetEquipInfo();
            }
            foreach (WearedFashionItemUI slot in wornFashions)
            {
                slot.SetFashionInfo();
            }
            // Only the shown page is rebuilt; the others are rebuilt when SelectPage shows them.
            switch (curPage)
            {
                case "Equip":
                    RefreshEquipPage();
                    break;
                case "Item":
                    RefreshItemPage();
                    break;
                case "Jewel":
                    RefreshJewelPage();
                    break;
                case "Fashion":
                    RefreshFashionPage();
                    break;
            }
        }

        /// <summary>
        /// Instantiates the prefab under the grid and names it prefix plus index, e.g. equip7.
        /// </summary>
        private GameObject NewCell(GameObject prefab, Transform grid, string name, int index)
        {
            GameObject cell = Instantiate(prefab) as GameObject;
            cell.name = name + index;
            cell.transform.SetParent(grid);
            cell.transform.localScale = Vector3.one;
            // Column is index modulo five and row is index divided by five, with rows going down:
            // index 7 lands in column 2, row 1, at (220, -110).
            cell.transform.localPosition = new Vector3(index % CellsPerRow * CellSize, -(index / CellsPerRow) * CellSize, 0);
            return cell;
        }

        private void RefreshEquipPage()
        {
            MMUIHelper.DestroyAllChildren(equipGrid);
            // Sorting a copy leaves the hero's BagEquipList in its own order.
            List<EquipInfo> bag = new List<EquipInfo>(User.Me.CurHero.BagEquipList);
            bag.Sort(new EquipPointComparer());
            for (int i = 0; i < bag.Count; i++)
            {
                EquipInfo equip = bag[i];
                GameObject cell = NewCell(equipPrefab, equipGrid, "equip", i);
                EquipItemUI ui = cell.GetComponent<EquipItemUI>();
                ui.SetEquipItemInfo(equip);
                ui.SetDepth(20);
                // Outside sell mode no click is set here, so the icon keeps whatever the cell
                // prefab does.
                if (isSelling)
                {
                    // equip is declared inside the loop, so each closure sells its own piece
                    // rather than the last one.
                    UIEventListener.Get(MMUIHelper.FindDeepChild(cell, "equipIcon").gameObject).onClick = delegate (GameObject go)
                    {
                        SellEquip(equip);
                    };
                }
            }
        }

        private void SellEquip(EquipInfo equip)
        {
            // A worn piece is refused with a message and nothing is sold.
            if (equip.IsEquiped)
            {
                MessageHelper.ShowShortMessage("穿戴中的装备不能出售");
                return;
            }
            // The price is read before Sell so the message reports the amount as it stood at the
            // sale.
            int price = (int)equip.SellPrice;
            equip.Sell();
            MessageHelper.ShowShortMessage(MMUIHelper.BuildString("获得金币 x", price));
        }

        private void RefreshItemPage()
        {
            MMUIHelper.DestroyAllChildren(itemGrid);
            int i = 0;
            foreach (KeyValuePair<ItemInfo, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> pair in User.Me.CurHero.ItemInfoList)
            {
                // Entries with a count of zero or less get no cell.
                if ((int)pair.Value <= 0)
                {
                    continue;
                }
                ItemInfo item = pair.Key;
                // i grows only for shown items, so skipped entries leave no gap in the grid.
                GameObject cell = NewCell(itemPrefab, itemGrid, "item", i++);
                UISprite icon = MMUIHelper.FindDeepChild<UISprite>(cell, "itemIcon");
                icon.spriteName = ItemUIUtil.GetItemSpriteName(item);
                MMUIHelper.FindDeepChild<UISprite>(cell, "iFrame").spriteName = ItemUIUtil.GetItemFrameSpriteName(item);
                MMUIHelper.FindDeepChild<UILabel>(cell, "label_name").text = item.Name;
                MMUIHelper.FindDeepChild<UILabel>(cell, "label_num").text = "x" + (int)pair.Value;
                UIEventListener.Get(cell).onClick = delegate (GameObject go)
                {
                    Singleton<MMUIManager>.Instance.OpenWindow("BagItemDetailPopup", MMUIHelper.Hash("ItemInfo", item));
                };
            }
        }

        private void RefreshJewelPage()
        {
            MMUIHelper.DestroyAllChildren(jewelGrid);
            JewelManager jewels = Singleton<JewelManager>.Instance;
            List<int> ids = new List<int>();
            // Only jewel ids with a positive count are collected; sorting them ascending fixes the
            // cell order.
            foreach (KeyValuePair<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> pair in jewels.JewelsBag)
            {
                if ((int)pair.Value > 0)
                {
                    ids.Add(pair.Key);
                }
            }
            ids.Sort();
            for (int i = 0; i < ids.Count; i++)
            {
                // The id indexes AllJewelList for the jewel's name and sprites, and the count is
                // read back from JewelsBag by the same id.
                JewelBaseInfo jewel = jewels.AllJewelList[ids[i]];
                GameObject cell = NewCell(jewelPrefab, jewelGrid, "bagJewel", i);
                MMUIHelper.FindDeepChild<UISprite>(cell, "jewelIcon").spriteName = JewelUIUtil.GetJewelSpriteName(jewel);
                MMUIHelper.FindDeepChild<UISprite>(cell, "frame").spriteName = JewelUIUtil.GetJewelFrameName(jewel);
                MMUIHelper.FindDeepChild<UILabel>(cell, "label_name").text = jewel.Name;
                MMUIHelper.FindDeepChild<UILabel>(cell, "label_num").text = "x" + (int)jewels.JewelsBag[ids[i]];
                UIEventListener.Get(cell).onClick = delegate (GameObject go)
                {
                    Singleton<MMUIManager>.Instance.OpenWindow("JewelDetailPopup", MMUIHelper.Hash("Type", "Generate", "JewelInfo", jewel));
                };
            }
        }

        private void RefreshFashionPage()
        {
            MMUIHelper.DestroyAllChildren(fashionGrid);
            // Fashions keep the list's own order, and no click handler is set here.
            List<FashionInfo> bag = User.Me.CurHero.BagFashionList;
            for (int i = 0; i < bag.Count; i++)
            {
                GameObject cell = NewCell(fashionPrefab, fashionGrid, "fashion", i);
                cell.GetComponent<FashionItemUI>().SetFashionItemInfo(bag[i]);
            }
        }
    }
}
