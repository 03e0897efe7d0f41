/*
 * Drives one task row in a loop scroll view. Awake caches the child widgets, including the price
 * label inside the buy button, and wires the claim button; SetThisActivity binds a BaseTaskInfo
 * and redraws. RefreshUI has two layouts. Diamond-purchase tasks show a priced buy button that
 * finishes the task on click, and every other task shows progress with go, claim or finished
 * buttons. Claims go to HappySevenDayManager.ReceiveTask.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

public class SingleSevenDayItemUI : MonoBehaviour
{
    /// <summary>
    /// Loop-list entry holding the task a row will show; WeeklyActivityPageUI also builds its rows
    /// from this type.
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
    GameObject btn_buy;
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
        this.btn_buy = MMUIHelper.FindDeepChild(this.gameObject, "btn_buy").gameObject;
        // Searched under btn_buy rather than the whole row, so the price label must be a
        // descendant of the buy button.
        this.label_price = MMUIHelper.FindDeepChild<UILabel>(this.btn_buy, "label_price");
        this.rewardPanel = MMUIHelper.FindDeepChild<RewardPanelHelper>(this.gameObject, "rewardPanel");

    }

    void Awake()
    {
        LoadContent();
        UIEventListener.Get(this.btn_get).onClick = GetReward;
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
        if (this.thisActivity.TaskTypeKey == TaskType.PurchaseDiamond)
        {
            this.btn_go.SetActive(false);
            this.btn_get.SetActive(false);
            // PurchaseDiamond tasks must be SevenDayDiamondActivityInfo instances; otherwise the
            // as-cast gives null and the price line throws.
            var tempThisActivity = this.thisActivity as SevenDayDiamondActivityInfo;
            this.label_price.text = tempThisActivity.Price.ToString();
            RewardHelper.AddButtonEvent(this.btn_buy);
            // Assigning onClick replaces the previous handler, so each redraw leaves one handler
            // bound to the current task.
            UIEventListener.Get(this.btn_buy).onClick = delegate(GameObject go)
            {
                tempThisActivity.FinishTask();
            };
            // In this layout only buy or finished shows, chosen by IsReceived.
            this.btn_finish.SetActive(tempThisActivity.IsReceived);
            this.btn_buy.SetActive(!tempThisActivity.IsReceived);
        }
        else
        {
            this.btn_buy.SetActive(false);
            this.label_process.text =MMUIHelper.BuildString(this.thisActivity.CurrentValue, "/", this.thisActivity.TargetValue);
            // PvpRank replaces the ratio with the current value alone; for example, a current
            // value of 12 shows 12.
            if (this.thisActivity.TaskTypeKey == TaskType.PvpRank)
            {
                this.label_process.text =this.thisActivity.CurrentValue.ToString();
            }
            if (this.thisActivity.IsReceived)
            {
                this.btn_finish.gameObject.SetActive(true);
                this.btn_go.SetActive(false);
                this.btn_get.SetActive(false);
                this.btn_buy.SetActive(false);
            }
            else
            {
                bool isCompleted = this.thisActivity.IsCompleted;
                this.btn_go.SetActive(!isCompleted);
                this.btn_get.SetActive(isCompleted);
                this.btn_finish.SetActive(false);
            }
        }
       
        
    }

    public void GetReward(GameObject btn)
    {
        Singleton<HappySevenDayManager>.Instance.ReceiveTask(thisActivity);
    }
}
