/*
 * Drives one weekly task row: Awake caches the child widgets and wires the claim button to
 * GetReward and the go button to GoJump, and SetThisActivity binds a BaseTaskInfo and redraws it.
 * RefreshUI shows rewards, description and progress, then leaves exactly one of the finished, go
 * and claim buttons visible. Claims go to WeeklyActivityManager.ReceiveTask, and jumps use the
 * task's TaskJumpKey.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;


public class WeeklyActivityItemUI:MonoBehaviour
{
    /// <summary>
    /// Loop-list entry wrapping one task; WeeklyActivityPageUI builds its rows from
    /// SingleSevenDayItemUI's type of the same name instead.
    /// </summary>
    public class SevenDayActivityItemData : LoopItemData
    {
        public BaseTaskInfo thisActivity;

        public SevenDayActivityItemData(BaseTaskInfo activity)
        {
            this.thisActivity = activity;
        }
    }

    UILabel label_name;
    GameObject btn_get;
    GameObject btn_go;
    UILabel label_price;
    UILabel label_process;
    GameObject btn_finish;
    RewardPanelHelper rewardPanel;

    BaseTaskInfo thisActivity;

    void LoadContent()
    {
        this.label_name = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_name");
        this.btn_get = MMUIHelper.FindDeepChild(this.gameObject, "btn_get").gameObject;
        this.btn_go = MMUIHelper.FindDeepChild(this.gameObject, "btn_go").gameObject;
        this.label_process = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_process");
        this.btn_finish = MMUIHelper.FindDeepChild(this.gameObject, "btn_finish").gameObject;
        this.rewardPanel = MMUIHelper.FindDeepChild<RewardPanelHelper>(this.gameObject, "rewardPanel");

    }

    void Awake()
    {
        LoadContent();
        UIEventListener.Get(this.btn_get).onClick = GetReward;
        // Both handlers read thisActivity at click time, so they follow later SetThisActivity
        // calls without being rewired.
        UIEventListener.Get(this.btn_go).onClick = GoJump;
    }
       void GoJump(GameObject btn)
    {
        JumpHelper.JumpTo(this.thisActivity.TaskJumpKey);
    }
    public void SetThisActivity(BaseTaskInfo activity)
    {
        this.thisActivity = activity;
        RefreshUI();
    }

    public void RefreshUI()
    {
        this.rewardPanel.SetCurrentReward(this.thisActivity.RewardList);
        this.label_name.text = this.thisActivity.TaskDescribe;
        this.label_process.text =MMUIHelper.BuildString(this.thisActivity.CurrentValue, "/", this.thisActivity.TargetValue);
        // PvpRank replaces the ratio with the current value alone; for example, a current value of
        // 12 shows 12.
        if (this.thisActivity.TaskTypeKey == TaskType.PvpRank)
        {
            this.label_process.text =this.thisActivity.CurrentValue.ToString();
        }

        if (this.thisActivity.IsReceived)
        {
            this.btn_finish.gameObject.SetActive(true);
            this.btn_go.SetActive(false);
            this.btn_get.SetActive(false);
        }
        else
        {
            // Not yet received: a completed task shows claim, otherwise go.
            bool isCompleted = this.thisActivity.IsCompleted;
            this.btn_go.SetActive(!isCompleted);
            this.btn_get.SetActive(isCompleted);
            this.btn_finish.SetActive(false);
        }
    }

    public void GetReward(GameObject btn)
    {
        Singleton<WeeklyActivityManager>.Instance.ReceiveTask(thisActivity);
    }
}
