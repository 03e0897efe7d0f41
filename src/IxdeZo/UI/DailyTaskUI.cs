/*
 * Lists daily tasks next to a liveness bar and a row of chest slots. DailyTaskPageUI.RefreshUI
 * first rebuilds the sorted task list into a LoopScrollView, whose bind callback hands each task
 * to a DailyTaskItem row. It then fills the liveness bar and caption, refreshes the chest-claim
 * button and gives each chest slot its ChestTaskInfo. Depending on IsCompleted and IsReceived, a
 * row shows a claim button, a finished background, or a go button with current/target progress.
 */
using UnityEngine;
using System.Collections.Generic;
using FensaVel.UI;
using IxdeZo.Data;
using XLua;

namespace IxdeZo.UI
{
    [LuaCallCSharp]
    public class DailyTaskItem : MonoBehaviour
    {
        UILabel label_taskName;

        UILabel label_des;

        UILabel label_reward;

        UISprite icon_dailyTask;

        GameObject btn_go;

        UILabel label_go;

        GameObject btn_get;

        GameObject bg_finish;

        DailyTaskInfo thisDailyTaskInfo;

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
        /// Runs once, from Awake, and RefreshUI uses these fields, so rows must be awake before the
        /// first bind.
        /// </summary>
        void LoadContent()
        {
            label_taskName = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_taskName");
            label_des = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_des");
            label_reward = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_reward");
            icon_dailyTask = MMUIHelper.FindDeepChild<UISprite>(gameObject, "icon_dailyTask");
            btn_go = MMUIHelper.FindDeepChild(gameObject, "btn_go").gameObject;
            btn_get = MMUIHelper.FindDeepChild(gameObject, "btn_Get").gameObject;
            label_go = MMUIHelper.FindDeepChild<UILabel>(btn_go, "label_go");
            bg_finish = MMUIHelper.FindDeepChild(gameObject, "bg_finish").gameObject;
        }
        /// <summary>
        /// Stores the task and redraws the row. The page's bind callback calls this each time the
        /// scroll view reuses the row.
        /// </summary>
        public void SetThisDailyTaskInfo(DailyTaskInfo task)
        {
            thisDailyTaskInfo = task;
            RefreshUI();
        }

        public void RefreshUI()
        {
            icon_dailyTask.spriteName = thisDailyTaskInfo.TaskIconString;
            label_taskName.text = thisDailyTaskInfo.TaskName;
            label_des.text = thisDailyTaskInfo.TaskDescribe;
            // The reward text joins the first reward, two spaces, the liveness caption and
            // LivenessNum, so RewardList needs at least one entry.
            label_reward.text = MMUIHelper.BuildString(thisDailyTaskInfo.RewardList[0].ToString(), "  ", "活跃度",
                thisDailyTaskInfo.LivenessNum);

            // A claimed task always takes the second branch, and only an uncompleted, unclaimed
            // task shows progress.
            if (thisDailyTaskInfo.IsCompleted && !thisDailyTaskInfo.IsReceived)
            {
                btn_go.gameObject.SetActive(false);
                btn_get.gameObject.SetActive(true);
                bg_finish.gameObject.SetActive(false);
                UIEventListener.Get(btn_get).onClick = (GameObject go) =>
                {
                    EDTaskManager.Instance.ReceiveTask(thisDailyTaskInfo);
                };
            }
            else if (thisDailyTaskInfo.IsReceived)
            {
                btn_go.gameObject.SetActive(false);
                btn_get.gameObject.SetActive(false);
                bg_finish.gameObject.SetActive(true);
            }
            else if (!thisDailyTaskInfo.IsCompleted)
            {
                btn_go.gameObject.SetActive(true);
                bg_finish.gameObject.SetActive(false);
                btn_get.gameObject.SetActive(false);
                label_go.text = MMUIHelper.BuildString(thisDailyTaskInfo.CurrentValue, "/", thisDailyTaskInfo.TargetValue);
            }
            // This is bound in every state and by assignment, so a rebound row jumps with the task
            // it holds now rather than an earlier one.
            UIEventListener.Get(btn_go).onClick = (GameObject go) =>
            {
                JumpHelper.JumpTo(thisDailyTaskInfo.TaskJumpKey);
            };
        }

        /// <summary>
        /// Carries one DailyTaskInfo through the scroll view to the bind callback.
        /// </summary>
        [LuaCallCSharp]
        public class TaskItemData : LoopItemData
        {
            public DailyTaskInfo DailyTaskData;

            public TaskItemData( DailyTaskInfo task )
                : base()
            {
                DailyTaskData = task;
            }
        }
    }

    [LuaCallCSharp]
    public class DailyTaskPageUI : MonoBehaviour
    {
        LoopScrollView dailyTaskScrollView;

        UISprite fullfill;

        GameObject btn_chestGet;

        UILabel label_complete;

        /// <summary>
        /// Chest slots are assigned in the Inspector. Slot i is paired with entry i of
        /// CurrentChestTaskList, so that list must be at least as long as this array.
        /// </summary>
        [SerializeField]
        GameObject[] chestArray;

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

        void LoadContent()
        {
            dailyTaskScrollView = MMUIHelper.FindDeepChild<LoopScrollView>(gameObject, "contentPanel");
            btn_chestGet = MMUIHelper.FindDeepChild(gameObject, "btn_chestGet").gameObject;
            fullfill = MMUIHelper.FindDeepChild<UISprite>(gameObject, "fullfill");
            label_complete = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_complete");
        }

        public void RefreshUI()
        {
            RefreshDailyTask();
            // Liveness is capped at 100 for both the caption and the bar. For example, 45 gives
            // "45/100" and a fill of 0.45, while 130 gives "100/100" and a full bar.
            int totalLiveness = EDTaskManager.Instance.TotalLiveness >= 100 ? 100 :
                EDTaskManager.Instance.TotalLiveness;
            if (EDTaskManager.Instance.TotalLiveness >= 100)
                fullfill.fillAmount = 1.0f;
            else
                fullfill.fillAmount = EDTaskManager.Instance.TotalLiveness / 100.0f;
            btn_chestGet.GetComponent<btnChestUI>().RefreshUI();
            label_complete.text = MMUIHelper.BuildString(totalLiveness, "/", "100");
            for (int i = 0; i < chestArray.Length; i++)
            {
                chestArray[i].GetComponent<ChestItemUI>().SetTaskInfo(EDTaskManager.Instance.CurrentChestTaskList[i]);
            }
        }

        public void RefreshDailyTask()
        {
            List<LoopItemData> dailyTaskList = new List<LoopItemData>();
            List<DailyTaskInfo> realDailyTaskList = EDTaskManager.Instance.CurrentDailyTaskList;
            // Sorted in place with TaskStateComparator, so rows follow its state order.
            realDailyTaskList.Sort(new TaskStateComparator<DailyTaskInfo>());
            for (int i = 0; i < realDailyTaskList.Count; i++)
            {
                DailyTaskItem.TaskItemData dailyTask =
                   new DailyTaskItem.TaskItemData(realDailyTaskList[i] );
                dailyTaskList.Add(dailyTask);
            }
            dailyTaskScrollView.CommonInitOrReset(dailyTaskList, OnInitDailyTasklData);
        }





        /// <summary>
        /// Relies on every item being a DailyTaskItem.TaskItemData, as RefreshDailyTask builds
        /// them; any other type makes data null.
        /// </summary>
        private void OnInitDailyTasklData(LoopItemObject dailytask, LoopItemData itemData)
        {
            DailyTaskItem.TaskItemData data = itemData as DailyTaskItem.TaskItemData;
            DailyTaskItem GUI = dailytask.widget.GetComponent<DailyTaskItem>();
            GUI.SetThisDailyTaskInfo(data.DailyTaskData);
        }
    }
}
