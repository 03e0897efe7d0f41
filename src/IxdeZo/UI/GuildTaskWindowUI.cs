/*
 * Shows the guild's current tasks as one row each, built from TaskItemPrefab and rebuilt from
 * scratch on every refresh. OnWindowOpen has GuildTaskManager refresh its data before the first
 * draw. After that, the "Data" channel triggers a rebuild on a guild task message while the window
 * is active. Each row's button hands its own task to GuildTaskManager.TakeTaskReward, and the
 * manager's reply message causes the next rebuild.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// The guild's daily tasks (GuildTaskManager): a row per task on offer with its progress and
    /// reward, and the button that takes a completed task's reward. GuildDataManager opens it with
    /// the initGuildTaskData reply.
    /// </summary>
    public class GuildTaskWindowUI : MMUIBaseWindow
    {
        [SerializeField]
        public GameObject TaskItemPrefab;

        private GameObject btn_back;
        private Transform itemParent;
        private UILabel label_finish;

        /// <summary>
        /// Rows made by the last RefreshUI; the next RefreshUI destroys and clears them before
        /// building new ones.
        /// </summary>
        List<GameObject> itemList = new List<GameObject>();

        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void EventHandler(string key, Hashtable hash)
        {
            // Messages that arrive while the window is hidden are dropped; OnWindowOpen redraws
            // anyway, so the rows catch up when it is shown again.
            if (gameObject.activeSelf && (key == "RefreshGuildTaskData" || key == "SetGuildTaskValue" || key == "GetGuildTaskReward"))
            {
                RefreshUI();
            }
        }

        public override void LoadContent()
        {
            btn_back = MMUIHelper.FindDeepChild(gameObject, "btn_back").gameObject;
            itemParent = MMUIHelper.FindDeepChild(gameObject, "itemParent");
            label_finish = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_finish");
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            Register("Data");
            UIEventListener.Get(btn_back).onClick = OnBackButtonClick;
        }

        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // RefreshData runs before RefreshUI so the first draw reads the manager's refreshed
            // task lists.
            Singleton<GuildTaskManager>.Instance.RefreshData();
            RefreshUI();
        }

        public void RefreshUI()
        {
            GuildTaskManager tasks = Singleton<GuildTaskManager>.Instance;
            foreach (GameObject go in itemList)
            {
                // hidden at once: Destroy takes effect at the end of the frame
                go.SetActive(false);
                Destroy(go);
            }
            itemList.Clear();
            for (int i = 0; i < tasks.CurrentTaskList.Count; i++)
            {
                GuildTaskInfo task = tasks.CurrentTaskList[i];
                // GetTaskData runs on each task before its name, values and rewards are read for
                // the row.
                tasks.GetTaskData(task);
                GameObject item = Instantiate(TaskItemPrefab) as GameObject;
                item.name = "task_" + i;
                item.transform.parent = itemParent;
                item.transform.localScale = Vector3.one;
                // Rows stack downward 140 units apart: row 0 at y 0, row 2 at y -280.
                item.transform.localPosition = new Vector3(0f, -140f * i, 0f);
                MMUIHelper.FindDeepChild<UILabel>(item, "label_name").text = task.TaskName;
                MMUIHelper.FindDeepChild<UILabel>(item, "label_des").text = task.TaskDescribe;
                // Progress is capped at the target and both values are truncated to int: current
                // 7.0 with target 5.0 shows "5/5".
                MMUIHelper.FindDeepChild<UILabel>(item, "label_progress").text = Mathf.Min((int)task.CurrentValue, (int)task.TargetValue) + "/" + (int)task.TargetValue;
                string reward = string.Empty;
                foreach (CommonRewardData data in task.RewardList)
                {
                    // Each reward adds "name x value " with a trailing space, which the Trim below
                    // removes from the last one.
                    reward += RewardViewUtil.GetName(data) + "x" + data.Value + " ";
                }
                MMUIHelper.FindDeepChild<UILabel>(item, "label_reward").text = reward.Trim();
                GameObject btn_get = MMUIHelper.FindDeepChild(item, "btn_get").gameObject;
                // Only the caption depends on IsCompleted: "领取" when completed, "未完成" otherwise;
                // the click handler below is set in both cases.
                MMUIHelper.FindDeepChild<UILabel>(btn_get, "Label").text = task.IsCompleted ? "领取" : "未完成";
                // task is declared inside the loop, so each button's lambda keeps its own row's
                // task, not the last one.
                UIEventListener.Get(btn_get).onClick = go => tasks.TakeTaskReward(task);
                itemList.Add(item);
            }
            // The count is the size of FinishTaskList, separate from the rows drawn from
            // CurrentTaskList.
            label_finish.text = "今日已完成: " + tasks.FinishTaskList.Count;
        }

        private void OnBackButtonClick(GameObject btn)
        {
            // Leaving goes back to GuildMainWindow rather than to whichever window opened this
            // one.
            Singleton<MMUIManager>.Instance.CloseWindow("GuildTaskWindow");
            Singleton<MMUIManager>.Instance.OpenWindow("GuildMainWindow");
        }
    }
}
