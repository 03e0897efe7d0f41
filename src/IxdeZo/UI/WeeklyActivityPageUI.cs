/*
 * Second page listing this week's tasks. Awake caches the scroll view, sets ActivityTips and
 * subscribes to the Data message type; OnDestroy removes that subscription. RefreshActivity copies
 * WeeklyActivityManager.CurrentWeeklyTaskList, sorts it with TaskStateComparator, wraps each task
 * in SingleSevenDayItemUI.SevenDayActivityItemData and passes the list to the loop scroll view.
 * OnInitActivitylData then binds each row through its WeeklyActivityItemUI component.
 */
using IxdeZo.Data;
using FensaVel.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
    [LuaCallCSharp(GenFlag.No)]
    [Hotfix(HotfixFlag.Stateless)]
    public class WeeklyActivityPageUI : BaseSecondPage
    {
        FensaVel.UI.LoopScrollView contentPanel;

        private void Awake()
        {
            LoadContent();
            Register("Data");
        }

        private void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(new MessageDelegate(EventHandler), "Data");
        }

        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(EventHandler), type);
        }

        public void Obsolete()
        {
        }

        /// <summary>
        /// Refreshes on weekly-claim or task-progress keys, and only while this page is active and
        /// EDActivityPopup is open.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            if (key == "ReceiveWeekly" || key == "SetTaskValue")
            {
                if (this.gameObject.activeSelf && Singleton<MMUIManager>.Instance.IsWindowOpen("EDActivityPopup"))
                {
                    RefreshUI();
                }
            }
        }

        public void LoadContent()
        {
            this.contentPanel =MMUIHelper.FindDeepChild<FensaVel.UI.LoopScrollView>(this.gameObject, "contentPanel");
            ActivityTips = "1.活动时间内完成任务可获得奖励.\r\n2.活动每周重置";
        }

        public override void RefreshUI()
        {
            RefreshActivity();
        }
        public void RefreshActivity()
        {

            List<LoopItemData> itemdata = new List<LoopItemData>();

            List<BaseTaskInfo> activityList = new List<BaseTaskInfo>();

            // The tasks are added to a separate list, so sorting never reorders the manager's
            // list.
            var WeeklyTaskList = Singleton<WeeklyActivityManager>.Instance.CurrentWeeklyTaskList;
            WeeklyTaskList.ForEach(t =>
            {
                activityList.Add(t);
            });
            activityList.Sort(new TaskStateComparator<BaseTaskInfo>());

            for (int i = 0; i < activityList.Count; i++)
            {
                SingleSevenDayItemUI.SevenDayActivityItemData itemData = new SingleSevenDayItemUI.SevenDayActivityItemData(activityList[i]);
                itemdata.Add(itemData);
            }

            this.contentPanel.CommonInitOrReset(itemdata, OnInitActivitylData);
        }

        private void OnInitActivitylData(LoopItemObject activity, LoopItemData itemData)
        {
            // The cast target must match the type built in RefreshActivity; any other entry type
            // would make activityItemData null.
            var activityItemData = itemData as SingleSevenDayItemUI.SevenDayActivityItemData;
            // Rows are expected to carry WeeklyActivityItemUI, even though the data wrapper comes
            // from SingleSevenDayItemUI.
            var compenent = activity.widget.GetComponent<WeeklyActivityItemUI>();
            compenent.SetThisActivity(activityItemData.thisActivity);
        }

    }
}
