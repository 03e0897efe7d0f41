/*
 * Second page of the activity popup, listing cumulative-spend activities. Awake caches widgets,
 * subscribes EventHandler to the Data message type and sets the inherited ActivityTips text;
 * OnDestroy removes that subscription. RefreshUI copies TimeLimitedGiftManager.AllConsumeInfo into
 * a list, sorts it with ActivityComparator, wraps each entry in
 * SingleActivityItemUI.ActivityItemData and hands the list to the loop scroll view. The scroll
 * view's rows are bound by OnInitFriendslData.
 */
using System;
using UnityEngine;
using System.Collections;
using FensaVel.UI;
using IxdeZo.Data;
using System.Collections.Generic;
using XLua;

namespace IxdeZo.UI
{
    [LuaCallCSharp(GenFlag.No)]
    public class TotalCostPageUI :BaseSecondPage
    {
        UITexture announcement;
        FensaVel.UI.LoopScrollView contentPanel;

        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(EventHandler), type);
        }

        public void Obsolete()
        {
        }

        /// <summary>
        /// Redraws only for reward-claim or diamond keys, and only while this page is itself active
        /// and EDActivityPopup is open; other keys and hidden pages are ignored until the next
        /// explicit refresh.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            if (key == "GetActivityReward" || key == "Diamond")
            {
                if (this.gameObject.activeSelf && Singleton<MMUIManager>.Instance.IsWindowOpen("EDActivityPopup"))
                {
                    RefreshUI();
                }
            }
        }

        void LoadContent()
        {
            this.announcement = MMUIHelper.FindDeepChild<UITexture>(this.gameObject, "announcement");
            this.contentPanel =MMUIHelper.FindDeepChild<FensaVel.UI.LoopScrollView>(this.gameObject, "contentPanel");
            // label_timecount is not declared in this class; it is inherited.
            this.label_timecount = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_timecount");
        }

        public  void Awake()
        {
            LoadContent();
            Register("Data");
            ActivityTips = "1.活动期间，累积消费达到指定要求即可获得对应的奖励。\r\n2.本活动为累积类活动，活动不会重置。";
        }

        public  void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(new MessageDelegate(EventHandler), "Data");
        }

        public override void RefreshUI()
        {
            RefreshActivity();
        }

        public void RefreshActivity()
        {
            List<LoopItemData> itemdata = new List<LoopItemData>();

            List<BaseActivityInfo> activityList = new List<BaseActivityInfo>();
            // Copying into a new list lets the sort reorder rows without touching the manager's
            // collection.
            foreach (var item in Singleton<TimeLimitedGiftManager>.Instance.AllConsumeInfo.Values)
            {
                activityList.Add(item);
            }

            activityList.Sort(new ActivityComparator<BaseActivityInfo>());

            for (int i = 0; i < activityList.Count; i++)
            {
                SingleActivityItemUI.ActivityItemData itemData = new SingleActivityItemUI.ActivityItemData(activityList[i]);
                itemdata.Add(itemData);
            }

            this.contentPanel.CommonInitOrReset(itemdata, OnInitFriendslData);
        }

        void OnInitFriendslData(LoopItemObject activity, LoopItemData itemData)
        {
            var activityItemData = itemData as SingleActivityItemUI.ActivityItemData;
            var compenent = activity.widget.GetComponent<SingleActivityItemUI>();
            // Tags each row's activity with the cumulative-spend source label before it draws.
            compenent.SetThisActivity(activityItemData.thisActivity, "累计消费");
        }
    }
}
