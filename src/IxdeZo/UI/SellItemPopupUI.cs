/*
 * Lets the player sell or use some of one item held by the current hero. The amount comes from a
 * scroll bar whose 0 to 1 value is scaled by the owned count; the min and max buttons set its
 * ends, and a submitted input maps a count back onto it. OnWindowOpen picks the mode from
 * "CurSelect", defaulting to "Sale". RefreshUI fills the labels and binds the action button to
 * selling, opening a random box, or using another item. Each action removes the chosen amount,
 * then closes the window if none are left or refreshes it otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using FensaVel.UI;
using UnityEngine;
using IxdeZo.Data;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.UI
{

    public class SellItemPopupUI : MMUIBaseWindow
    {
        private GameObject btn_close;
        private GameObject btn_sell;

        private GameObject btn_min;
        private GameObject btn_max;

        private UISprite itemIcon;
        private UISprite itemFrame;
        private UILabel label_itemName;
        private GameObject singlePrice;
        private UILabel label_price;
        private UILabel sellNum;
        private UILabel label_curNum;
        private UILabel label_totalNum;
        private UISprite barFillSprite;
        private UIScrollBar scrollBar;
        private UIInput numInput;
        private UILabel label_title;

        private ItemInfo thisItemInfo;
        /// <summary>
        /// ObscuredInt comes from the anti-cheat library; it is cast to int wherever arithmetic or
        /// a comparison is done.
        /// </summary>
        private ObscuredInt curNum;
        /// <summary>
        /// "Sale" selects selling; any other value selects using.
        /// </summary>
        private string curSelect;

        public override void LoadContent()
        {
            base.LoadContent();
            label_title = MMUIHelper.FindDeepChild<UILabel>(gameObject, "title");
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            btn_sell = MMUIHelper.FindDeepChild(gameObject, "btn_sell").gameObject;
            GameObject inBg = MMUIHelper.FindDeepChild(gameObject, "inBg").gameObject;
            btn_min = MMUIHelper.FindDeepChild(inBg, "btn_min").gameObject;
            btn_max = MMUIHelper.FindDeepChild(inBg, "btn_max").gameObject;
            itemIcon = MMUIHelper.FindDeepChild<UISprite>(inBg, "itemIcon");
            itemFrame = MMUIHelper.FindDeepChild<UISprite>(itemIcon.gameObject, "iFrame");
            label_itemName = MMUIHelper.FindDeepChild<UILabel>(inBg, "label_itemName");
            singlePrice = MMUIHelper.FindDeepChild(inBg, "singlePrice").gameObject;
            sellNum = MMUIHelper.FindDeepChild<UILabel>(inBg, "sellNum");
            label_price = MMUIHelper.FindDeepChild<UILabel>(inBg, "label_price");
            label_curNum = MMUIHelper.FindDeepChild<UILabel>(inBg, "label_curNum");
            label_totalNum = MMUIHelper.FindDeepChild<UILabel>(inBg, "label_totalNum");
            barFillSprite = MMUIHelper.FindDeepChild<UISprite>(inBg, "fillBar");
            scrollBar = MMUIHelper.FindDeepChild<UIScrollBar>(inBg, "scrollBar");
            numInput = MMUIHelper.FindDeepChild<UIInput>(inBg, "inputSellNum");
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_close).onClick = delegate(GameObject a)
            {
                // Closing here only deactivates the object and does not go through
                // MMUIManager.CloseWindow.
                gameObject.SetActive(false);
            };

            UIEventListener.Get(btn_min).onClick = delegate(GameObject a)
            {
                scrollBar.value = 0;

            };

            UIEventListener.Get(btn_max).onClick = delegate(GameObject a)
            {
                scrollBar.value = 1;
            };

            scrollBar.onChange.Add(new EventDelegate(delegate()
            {
                barFillSprite.fillAmount = scrollBar.value;
                if (thisItemInfo != null)
                {
                    // The product is truncated: with 7 owned and the bar at 0.5, 3.5 becomes 3. A
                    // bar at 0 gives 0, which the check below raises to 1, so this handler never
                    // leaves curNum under one unit.
                    curNum = (int)((int)User.Me.CurHero.ItemInfoList[thisItemInfo] * scrollBar.value);
                    if ((int)((int) User.Me.CurHero.ItemInfoList[thisItemInfo]*scrollBar.value) < 1)
                    {
                        curNum = 1;
                    }
                    label_curNum.text = curNum.ToString();
                }
            }));

            numInput.onSubmit.Add(new EventDelegate(delegate()
            {
                if (thisItemInfo != null)
                {
                    // int.Parse throws on text that is not a whole number. The bar is set to count
                    // over owned, so 3 of 8 gives 0.375. When that changes the bar's value, the
                    // change handler above recomputes curNum from the bar, giving 3 again.
                    curNum = int.Parse(label_curNum.text);
                    scrollBar.value = (int)curNum / (float)((int)User.Me.CurHero.ItemInfoList[thisItemInfo]);
                }
            }));
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            if (hash.Contains("CurSelect"))
            {
                curSelect = hash["CurSelect"].ToString();
            }
            else
            {
                curSelect = "Sale";
            }

            if (hash.ContainsKey("ItemInfo"))
            {
                SetItemInfo(hash["ItemInfo"] as ItemInfo);
            }
        }

        public void SetItemInfo(ItemInfo item)
        {
            thisItemInfo = item;
            RefreshUI();
        }

        private void RefreshUI()
        {
            // Items with ID 26 or 27 get the first title text and every other item the second. The
            // mode below is decided separately, by curSelect.
            if (thisItemInfo.ID == 26 || thisItemInfo.ID == 27)
            {
                label_title.text = "道具使用";
            }
            else
            {
                label_title.text = "道具出售";
            }
            
            // Each refresh starts again at one unit with the bar at its low end.
            curNum = 1;
            scrollBar.value = 0;

            itemIcon.spriteName = ItemUIUtil.GetItemSpriteName(thisItemInfo);
            itemFrame.spriteName = ItemUIUtil.GetItemFrameSpriteName(thisItemInfo);
            label_itemName.text = thisItemInfo.Name;
            label_curNum.text = curNum.ToString();
            label_totalNum.text = User.Me.CurHero.ItemInfoList[thisItemInfo].ToString();
            label_price.text = thisItemInfo.SellPrice.ToString();

            if (curSelect == "Sale")
            {
                singlePrice.SetActive(true);
                MMUIHelper.FindDeepChild<UILabel>(btn_sell, "Label").text = "出售";
                sellNum.text = "出售";
                // Assigning onClick replaces the previous handler, so only the handler for the
                // current mode and item type runs.
                UIEventListener.Get(btn_sell).onClick = SellCurNum;
            }
            else
            {
                singlePrice.SetActive(false);
                sellNum.text = "使用";
                MMUIHelper.FindDeepChild<UILabel>(btn_sell, "Label").text = "使用";
                // Random boxes draw from the drop group given by UsedValue. Other items go through
                // JewelDropManager.UseJewelBox with the item ID.
                if (thisItemInfo.ThisItemType == ItemType.RandomBox)
                {
                    UIEventListener.Get(btn_sell).onClick = UseRandomCurNum;
                }
                else
                {
                    UIEventListener.Get(btn_sell).onClick = UseCurNum;
                }
            }
        }

        private void SellCurNum(GameObject button)
        {
            // Gold is the unit sell price times the count; for example, 15 per unit and 4 units
            // give 60. The item is removed before the gold is added.
            User.Me.CurHero.RemoveItem(thisItemInfo, curNum);
            int gold = (int)thisItemInfo.SellPrice * (int)curNum;
            User.Me.CurHero.Gold += gold;

            MessageHelper.ShowShortMessage(new string[]{MMUIHelper.BuildString(new object[]{Localization.Get("getSth"), Localization.Get("gold"), " x", gold})});

            // The remaining count decides whether the popup closes or resets for another sale.
            if(((int)User.Me.CurHero.ItemInfoList[thisItemInfo]) == 0)
            {
                gameObject.SetActive(false);
            }
            else
            {
                RefreshUI();
            }
        }

        private void UseCurNum(GameObject button)
        {
            List<CommonRewardData> oldList = new List<CommonRewardData>();
            // One box is opened per unit and all drops are merged, so the rewards are granted and
            // shown once for the whole batch.
            for (int i = 0; i < curNum; i++)
            {
                List<CommonRewardData> tmpList = Singleton<JewelDropManager>.Instance.UseJewelBox(thisItemInfo.ID);
                foreach (CommonRewardData data in tmpList)
                {
                    oldList.Add(data);
                }
            }

            RewardHelper.GetReward(oldList, RewardSourceType.FromItem);
            RewardHelper.ShowCommonRewardPopup(oldList, 0, 0);

            // Items are removed only after the rewards have been granted.
            User.Me.CurHero.RemoveItem(thisItemInfo, curNum);

            if (((int)User.Me.CurHero.ItemInfoList[thisItemInfo]) == 0)
            {
                gameObject.SetActive(false);
            }
            else
            {
                RefreshUI();
            }
        }

        private void UseRandomCurNum(GameObject button)
        {
            List<CommonRewardData> oldList = new List<CommonRewardData>();
            // Each unit adds exactly one random drop from the group, so n units give n entries.
            for (int i = 0; i < curNum; i++)
            {
                var tmpData = Singleton<EDDropManager>.Instance.GetRandomDropInGroup((int)thisItemInfo.UsedValue);
                oldList.Add(tmpData);
            }

            RewardHelper.GetReward(oldList, RewardSourceType.FromItem);
            RewardHelper.ShowCommonRewardPopup(oldList, 0, 0);

            User.Me.CurHero.RemoveItem(thisItemInfo, curNum);

            if (((int)User.Me.CurHero.ItemInfoList[thisItemInfo]) == 0)
            {
                gameObject.SetActive(false);
            }
            else
            {
                RefreshUI();
            }
        }
    }

}
