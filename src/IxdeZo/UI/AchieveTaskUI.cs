/*
 * Shows achievement tasks in a pooled scroll list. AchieveTaskPageUI takes the task list from
 * EDTaskManager, sorts it with TaskStateComparator, wraps each task in
 * AchieveTaskItem.TaskItemData and passes the list to a LoopScrollView. The view calls
 * OnInitDailyTasklData for each row widget, which hands the task to that row's AchieveTaskItem.
 * The row caches its child widgets in Awake, and RefreshUI uses IsCompleted and IsReceived to pick
 * one of three states: claimable, claimed, or in progress with a progress caption. A claim is sent
 * through EDTaskManager.ReceiveTask.
 */
using UnityEngine;
using System.Collections.Generic;
using IxdeZo.Data;
using FensaVel.UI;
using XLua;

namespace IxdeZo.UI
{
    [LuaCallCSharp]
    public class AchieveTaskItem : MonoBehaviour
    {
        UILabel label_taskName;

        UILabel label_des;

        UILabel label_reward;

        UISprite icon_achivementTask;

        GameObject btn_go;

        UILabel label_go;

        GameObject btn_get;

        GameObject bg_finish;

        AchievementTaskInfo thisAchievementTaskInfo;

        /// <summary>
        /// Child lookups happen once, from Awake, and RefreshUI dereferences these fields, so a row
        /// must be awake before its first bind. label_go is searched only under btn_go.
        /// </summary>
        void LoadContent()
        {
            label_taskName = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_taskName");
            label_des = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_des");
            label_reward = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_reward");
            icon_achivementTask = MMUIHelper.FindDeepChild<UISprite>(gameObject, "icon_achivementTask");
            btn_go = MMUIHelper.FindDeepChild(gameObject, "btn_go").gameObject;
            btn_get = MMUIHelper.FindDeepChild(gameObject, "btn_Get").gameObject;
            label_go = MMUIHelper.FindDeepChild<UILabel>(btn_go, "label_go");
            bg_finish = MMUIHelper.FindDeepChild(gameObject, "bg_finish").gameObject;
        }

        void Awake()
        {
            LoadContent();
        }

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }
        /// <summary>
        /// The scroll view reuses row widgets, so this runs again with a different task each time a
        /// row is rebound. The stored task is also what the claim handler reads when it is clicked.
        /// </summary>
        public void SetThisTaskInfo(AchievementTaskInfo task)
        {
            thisAchievementTaskInfo = task;
            RefreshUI();
        }

        public void RefreshUI()
        {
            icon_achivementTask.spriteName = thisAchievementTaskInfo.TaskIconString;
            label_taskName.text = thisAchievementTaskInfo.TaskName;
            label_des.text = thisAchievementTaskInfo.TaskDescribe;

            // Only the first reward is shown, so RewardList must hold at least one entry.
            label_reward.text = MMUIHelper.BuildString(thisAchievementTaskInfo.RewardList[0].ToString());

            // Branches are checked in order. A claimed task takes the second branch whether or not
            // IsCompleted is set, and only an uncompleted, unclaimed task reaches the third.
            if (thisAchievementTaskInfo.IsCompleted && !thisAchievementTaskInfo.IsReceived)
            {
                btn_go.gameObject.SetActive(false);
                btn_get.gameObject.SetActive(true);
                // Assigning onClick with = replaces the handler from any earlier refresh, so
                // rebinding a row does not stack claim calls.
                UIEventListener.Get(btn_get).onClick = (GameObject go) =>
                {
                    EDTaskManager.Instance.ReceiveTask(thisAchievementTaskInfo);
                };
                bg_finish.gameObject.SetActive(false);
            }
            else if (thisAchievementTaskInfo.IsReceived)
            {
                btn_go.gameObject.SetActive(false);
                btn_get.gameObject.SetActive(false);
                bg_finish.gameObject.SetActive(true);
            }
            else if (!thisAchievementTaskInfo.IsCompleted)
            {
                btn_go.gameObject.SetActive(true);
                bg_finish.gameObject.SetActive(false);
                btn_get.gameObject.SetActive(false);
                // PvP rank tasks show the current rank alone. Other tasks show current/target,
                // with each value cast to int (which drops any fraction) before
                // TaskValueStringHelper formats it.
                if (thisAchievementTaskInfo.TaskTypeKey == TaskType.PvpRank)
                    label_go.text = "排名: " + thisAchievementTaskInfo.CurrentValue.ToString();
                else
                {
                    label_go.text = MMUIHelper.BuildString(TaskDataHelper.TaskValueStringHelper((int)thisAchievementTaskInfo.CurrentValue),
                        "/", TaskDataHelper.TaskValueStringHelper((int)thisAchievementTaskInfo.TargetValue));
                }
            }
        }
        /// <summary>
        /// Carries one task through the LoopScrollView so the bind callback can recover it when a
        /// row is drawn.
        /// </summary>
        [LuaCallCSharp]
        public class TaskItemData : LoopItemData
        {
            public AchievementTaskInfo AchievementTaskData;
            public TaskItemData(AchievementTaskInfo task)
                : base()
            {
                AchievementTaskData = task;
            }
        }
    }
    public class AchieveTaskPageUI : MonoBehaviour
    {
        LoopScrollView achievementTaskScrollView;

        void Awake()
        {
            LoadContent();
        }

        void LoadContent()
        {
            achievementTaskScrollView = MMUIHelper.FindDeepChild<LoopScrollView>(gameObject, "contentPanel");
        }

        public void RefreshUI()
        {
            RefreshDailyTask();
        }

        public void RefreshDailyTask()
        {
            List<LoopItemData> dailyTaskList = new List<LoopItemData>();
            List<AchievementTaskInfo> realDailyTaskList = EDTaskManager.Instance.CurrentAchivementTaskInfo;
            // List.Sort reorders the returned list in place before it is wrapped, so rows appear
            // in the comparer's order.
            realDailyTaskList.Sort(new TaskStateComparator<AchievementTaskInfo>());
            for (int i = 0; i < realDailyTaskList.Count; i++)
            {
                AchieveTaskItem.TaskItemData dailyTask =
                   new AchieveTaskItem.TaskItemData(realDailyTaskList[i]);
                dailyTaskList.Add(dailyTask);
            }
            // Each call rebuilds the whole wrapper list and passes it to the view together with
            // the row-binding callback.
            achievementTaskScrollView.CommonInitOrReset(dailyTaskList, OnInitDailyTasklData);
        }





        /// <summary>
        /// The as-cast gives null for any other item type, so this relies on RefreshDailyTask
        /// filling the list with TaskItemData only.
        /// </summary>
        private void OnInitDailyTasklData(LoopItemObject dailytask, LoopItemData itemData)
        {
            AchieveTaskItem.TaskItemData data = itemData as AchieveTaskItem.TaskItemData;
            AchieveTaskItem GUI = dailytask.widget.GetComponent<AchieveTaskItem>();
            GUI.SetThisTaskInfo(data.AchievementTaskData);
        }
    }
}
