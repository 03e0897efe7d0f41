/*
 * Shows one upgrade task row in a loop scroll list. TaskItemData carries the task into the list,
 * SetThisTaskInfo stores it, and RefreshUI draws the name, the progress and whichever button
 * applies. Awake finds the widgets, so they exist before any refresh.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class UpgradeTaskItem : MonoBehaviour
    {
        UILabel label_name;
        UILabel label_process;
        GameObject btn_go;
        GameObject btn_finish;

        UpgradeTaskInfo thisTaskInfo;

        public class TaskItemData : LoopItemData
        {
            public UpgradeTaskInfo UpgradeTaskData;

            public TaskItemData(UpgradeTaskInfo task)
            {
                UpgradeTaskData = task;
            }
        }

        void Awake()
        {
            LoadContent();
        }

        void Start()
        {

        }

        void Update()
        {

        }

        public void SetThisTaskInfo(UpgradeTaskInfo task)
        {
            thisTaskInfo = task;

            RefreshUI();
        }


        public void LoadContent()
        {
            label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
            label_process = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_process");
            btn_go = MMUIHelper.FindDeepChild(gameObject, "btn_go").gameObject;
            btn_finish = MMUIHelper.FindDeepChild(gameObject, "btn_finish").gameObject;
        }

        public void RefreshUI()
        {
            // The handler is replaced on every refresh and reads thisTaskInfo at click time, so a
            // reused row jumps for the task it now holds.
            UIEventListener.Get(btn_go).onClick = delegate (GameObject a) 
            {
                JumpHelper.JumpTo(thisTaskInfo.TaskJumpKey);
            };

            label_name.text = thisTaskInfo.TaskName;

            // Progress is capped at the target: current 7 with target 5 shows 5/5.
            int cur = (int)thisTaskInfo.CurrentValue > (int)thisTaskInfo.TargetValue ? (int)thisTaskInfo.TargetValue : (int)thisTaskInfo.CurrentValue;

            label_process.text = MMUIHelper.BuildString(cur, "/", thisTaskInfo.TargetValue);

            // A received task shows only the finish button; otherwise only the go button shows.
            if (thisTaskInfo.IsReceived)
            {
                btn_finish.gameObject.SetActive(true);
                btn_go.gameObject.SetActive(false);
            }
            else
            {
                btn_finish.gameObject.SetActive(false);
                btn_go.gameObject.SetActive(true);
            }

        }
    }
}
