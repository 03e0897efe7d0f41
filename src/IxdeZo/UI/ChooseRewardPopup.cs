/*
 * Opens a pack-style item from which the player picks one of up to four rewards. The candidates
 * arrive in the open hashtable together with the item and fill four named reward slots. The player
 * picks a slot, sets with a scroll bar how many items to open, and presses the button. The button
 * grants the chosen reward once per item, shows the reward popup and removes the items used.
 * curSelect and curNum carry the choice and amount from the slot callback and the bar to that
 * button. The window closes when none of the item is left, and otherwise it resets for another
 * round.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.Data;
using FensaVel.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace IxdeZo.UI
{
    public class ChooseRewardPopup : MMUIBaseWindow
    {

        GameObject btn_close;
        GameObject btn_min;
        GameObject btn_max;
        GameObject btn_sell;

        UILabel label_itemName;//出售物品名
        UILabel sellNum;//出售物品个数
        UILabel label_totalNum;//出售物品能出售的个数，物品出售个数
        UIScrollBar scrollBar;
        UISprite barFillSprite;
        UILabel label_title;
        GameObject rewardPanel;
        /// <summary>
        /// Four slots found by name; LoadContent keys them 1 to 4 in ChooseRewardDic, so no more
        /// than four rewards can be shown.
        /// </summary>
        ChooseRewardItem oneReward1;
        ChooseRewardItem oneReward2;
        ChooseRewardItem oneReward3;
        ChooseRewardItem oneReward4;
        private Dictionary<int, ChooseRewardItem> ChooseRewardDic = new Dictionary<int, ChooseRewardItem>();

        ItemInfo thisItemInfo;
        /// <summary>
        /// Number of items to open; 0 means no amount has been picked since the last reset.
        /// </summary>
        ObscuredInt curNum;
        List<CommonRewardData> rewardList = new List<CommonRewardData>();
        /// <summary>
        /// Key of the chosen slot, 1 to 4, or 0 when nothing is chosen.
        /// </summary>
        int curSelect = 0;


        public override void LoadContent()
        {
            label_title = MMUIHelper.FindDeepChild<UILabel>(gameObject, "title");
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            label_itemName = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_itemName");
            GameObject inBg = MMUIHelper.FindDeepChild(gameObject, "inBg").gameObject;
            btn_min = MMUIHelper.FindDeepChild(inBg, "btn_min").gameObject;
            btn_max = MMUIHelper.FindDeepChild(inBg, "btn_max").gameObject;
            btn_sell = MMUIHelper.FindDeepChild(gameObject, "btn_sell").gameObject;
            sellNum = MMUIHelper.FindDeepChild<UILabel>(inBg, "sellNum");
            label_totalNum = MMUIHelper.FindDeepChild<UILabel>(inBg, "label_totalNum");
            barFillSprite = MMUIHelper.FindDeepChild<UISprite>(inBg, "fillBar");
            scrollBar = MMUIHelper.FindDeepChild<UIScrollBar>(inBg, "scrollBar");
            oneReward1 = MMUIHelper.FindDeepChild<ChooseRewardItem>(gameObject, "oneReward1");
            oneReward2 = MMUIHelper.FindDeepChild<ChooseRewardItem>(gameObject, "oneReward2");
            oneReward3 = MMUIHelper.FindDeepChild<ChooseRewardItem>(gameObject, "oneReward3");
            oneReward4 = MMUIHelper.FindDeepChild<ChooseRewardItem>(gameObject, "oneReward4");
            ChooseRewardDic.Add(1, oneReward1);
            ChooseRewardDic.Add(2, oneReward2);
            ChooseRewardDic.Add(3, oneReward3);
            ChooseRewardDic.Add(4, oneReward4);
            rewardPanel = MMUIHelper.FindDeepChild(gameObject, "rewardPanel").gameObject;
        }
        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_close).onClick = delegate (GameObject go) {
                gameObject.SetActive(false);
            };
            UIEventListener.Get(btn_min).onClick = delegate (GameObject go) {
                scrollBar.value = 0;
            };
            UIEventListener.Get(btn_max).onClick = delegate (GameObject go) {
                scrollBar.value = 1;
            };
            UIEventListener.Get(btn_sell).onClick = OpenItem;
            // Turns the bar position into an amount: held count times bar value, truncated and
            // never below 1, so 8 held at 0.5 gives 4 and 8 at 0.1 gives 1.
            scrollBar.onChange.Add(new EventDelegate(() => {
                barFillSprite.fillAmount = scrollBar.value;
                // Skipped until an item has been set, since the held count is looked up by it.
                if (thisItemInfo != null)
                {

                    curNum = (int)(User.Me.CurHero.ItemInfoList[thisItemInfo] * scrollBar.value);
                    if (User.Me.CurHero.ItemInfoList[thisItemInfo] * scrollBar.value < 1f)
                    {
                        curNum = 1;
                    }
                    label_totalNum.text = curNum.ToString() + "/" + User.Me.CurHero.ItemInfoList[thisItemInfo].ToString();
                }
            }));
        }



        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // All four slots are hidden and reset, so only those refilled below show up.
            foreach (var item in ChooseRewardDic)
            {
                item.Value.gameObject.SetActive(false);
            }
            //闲置所有选项
            foreach (var item in ChooseRewardDic)
            {
                item.Value.ResetUI();
            }
            if (hash.Contains("ItemInfo"))
            {
                thisItemInfo = hash["ItemInfo"] as ItemInfo;
            }
            if (hash.Contains("RewardList"))
            {
                rewardList = hash["RewardList"] as List<CommonRewardData>;
                // Reward i fills slot key i+1; a fifth reward has no slot and the lookup throws.
                for (int i = 0; i < rewardList.Count; i++)
                {
                    ChooseRewardDic[i + 1].gameObject.SetActive(true);
                    ChooseRewardDic[i + 1].RefreshUI(i + 1, rewardList[i]);
                    ChooseRewardDic[i + 1].ChooseCallBack = ChooseItem;
                }
            }
            curSelect = 0;
            RefreshUI();
            // The grid is turned on only after the slots are shown and filled, so its layout works
            // on the current set.
            rewardPanel.GetComponent<UIGrid>().enabled = true;
        }
        /// <summary>
        /// Slots call back here through ChooseCallBack with their 1-based id; every slot is reset
        /// before the id is stored.
        /// </summary>
        void ChooseItem(int id)
        {
            foreach (var item in ChooseRewardDic)
            {
                item.Value.ResetUI();
            }
            curSelect = id;
        }

        void RefreshUI()
        {
            // Clears the amount and moves the bar to its start; the label then shows the amount
            // against the number held.
            curNum = 0;
            scrollBar.value = 0;
            label_itemName.text = thisItemInfo.Name;
            label_totalNum.text = curNum.ToString() + "/" + User.Me.CurHero.ItemInfoList[thisItemInfo].ToString();

        }

        void OpenItem(GameObject btn)
        {
            // Nothing is granted without a picked slot.
            if (curSelect == 0 || !ChooseRewardDic.ContainsKey(curSelect))
            {
                MessageHelper.ShowShortMessage(new string[] { "请选择一个奖励！" });
                return;
            }
            // A press with no amount only sets one item and places the bar there, for example 0.2
            // when 5 are held, then returns without granting.
            if (curNum == 0)
            {
                curNum = 1;
                scrollBar.value = 1f / User.Me.CurHero.ItemInfoList[thisItemInfo];
                return;
            }
            List<CommonRewardData> rewardResult = new List<CommonRewardData>();

            // The same reward is listed once per item opened, so opening 4 gives it 4 times.
            for (int i = 0; i < (int)curNum; i++)
            {
                rewardResult.Add(ChooseRewardDic[curSelect].currentReward);
            }
            RewardHelper.GetReward(rewardResult, RewardSourceType.FromItem);
            RewardHelper.ShowCommonRewardPopup(rewardResult, 0f, 0f);

            // Items are removed after the rewards are granted and shown.
            User.Me.CurHero.RemoveItem(thisItemInfo, curNum);
            // When none remain the window hides; otherwise the choice and amount are cleared for
            // the next round.
            if (User.Me.CurHero.ItemInfoList[thisItemInfo] < 1)
            {
                gameObject.SetActive(false);
            }
            else
            {
                curSelect = 0;
                foreach (var item in ChooseRewardDic)
                {
                    item.Value.ResetUI();
                }
                RefreshUI();
            }
        }

        
        
    }

}
