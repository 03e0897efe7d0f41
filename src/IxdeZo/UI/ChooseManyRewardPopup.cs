/*
 * Opens a pack-style item from which the player picks one reward. The open hashtable supplies the
 * item and a list of candidate rewards, each shown in one of the serialized reward slots. The
 * player chooses a slot, sets with a scroll bar how many items to open out of the number held, and
 * presses the button. The button grants the chosen reward once per item, shows the reward popup
 * and removes that many items. curSelect and curNum hold the choice and the amount between these
 * steps, and both reset after each open while items remain.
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
    public class ChooseManyRewardPopup : MMUIBaseWindow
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
        [SerializeField]
        private ChooseRewardItem[] rewards;
        private Dictionary<int, ChooseRewardItem> ChooseRewardDic = new Dictionary<int, ChooseRewardItem>();

        ItemInfo thisItemInfo;
        /// <summary>
        /// Number of items to open; 0 means no amount has been picked since the last reset.
        /// </summary>
        ObscuredInt curNum;
        List<CommonRewardData> rewardList = new List<CommonRewardData>();
        /// <summary>
        /// Key of the chosen reward slot, 0 when nothing is chosen.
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
            rewardPanel = MMUIHelper.FindDeepChild(gameObject, "rewardPanel").gameObject;
            for (int i = 0; i < rewards.Length; i++)
            {
                ChooseRewardDic.Add(i+1, rewards[i]);
                
            }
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
            // Maps the bar position to an amount by truncating held count times bar value, with a
            // floor of 1: holding 10 at 0.35 gives 3, and at 0.05 the product 0.5 gives 1.
            scrollBar.onChange.Add(new EventDelegate(() => {
                barFillSprite.fillAmount = scrollBar.value;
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
            // Every slot is hidden and reset first, so slots left over from a longer earlier
            // reward list don't stay visible.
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
                // Reward i goes to slot key i+1, so the list must not hold more rewards than there
                // are slots, or the dictionary lookup throws.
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
        /// Called by a slot through ChooseCallBack with the id that slot got in RefreshUI; every
        /// slot is reset before the id is stored.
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
            // Sets the amount back to 0 and the bar to its start; needs thisItemInfo, so an open
            // without "ItemInfo" fails here on Name.
            curNum = 0;
            scrollBar.value = 0;
            label_itemName.text = thisItemInfo.Name;
            label_totalNum.text = curNum.ToString() + "/" + User.Me.CurHero.ItemInfoList[thisItemInfo].ToString();

        }

        void OpenItem(GameObject btn)
        {
            // Nothing is granted until a slot has been picked.
            if (curSelect == 0 || !ChooseRewardDic.ContainsKey(curSelect))
            {
                MessageHelper.ShowShortMessage(new string[] { "请选择一个奖励！" });
                return;
            }
            // With no amount picked, the first press only sets one item and moves the bar there,
            // for example to 0.25 when 4 are held; a second press then opens it.
            if (curNum == 0)
            {
                curNum = 1;
                scrollBar.value = 1f / User.Me.CurHero.ItemInfoList[thisItemInfo];
                return;
            }
            List<CommonRewardData> rewardResult = new List<CommonRewardData>();

            // The chosen reward is added once per item opened, so opening 3 grants it 3 times.
            for (int i = 0; i < (int)curNum; i++)
            {
                rewardResult.Add(ChooseRewardDic[curSelect].currentReward);
            }
            RewardHelper.GetReward(rewardResult, RewardSourceType.FromItem);
            RewardHelper.ShowCommonRewardPopup(rewardResult, 0f, 0f);

            User.Me.CurHero.RemoveItem(thisItemInfo, curNum);
            // Closes once the item is used up; otherwise clears the choice and the amount so the
            // next open starts fresh.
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
