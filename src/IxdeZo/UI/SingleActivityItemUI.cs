/*
 * Drives one row of an activity list: a page wraps each BaseActivityInfo in ActivityItemData, the
 * loop scroll view hands the row widget that data, and the page calls SetThisActivity with a
 * source label. Awake caches the row's child widgets and wires the claim button once.
 * SetThisActivity then tags the activity with its source and redraws the name, rewards, progress
 * and buttons. Clicking claim passes the bound activity to EDActivityManager.GetReward.
 */
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
    [LuaCallCSharp(GenFlag.No)]
    public class SingleActivityItemUI: MonoBehaviour
    {
        /// <summary>
        /// Loop-list entry holding the activity a row will show; pages create one per activity on
        /// each refresh.
        /// </summary>
        public class ActivityItemData : LoopItemData
        {
            public BaseActivityInfo thisActivity;

            public ActivityItemData(BaseActivityInfo activity)
            {
                this.thisActivity = activity;
            }
        }

        UILabel label_name;
        GameObject btn_get;
        GameObject btn_go;
        UILabel label_process;
        GameObject btn_finish;
        RewardPanelHelper rewardPanel;

        BaseActivityInfo thisActivity;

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
            // Wired once here, so GetReward always acts on whichever activity the latest
            // SetThisActivity bound.
            UIEventListener.Get(this.btn_get).onClick = GetReward;
        }

        public void SetThisActivity(BaseActivityInfo activity,string activitySource)
        {
            this.thisActivity = activity;
            // The source tag is written onto the activity object itself before anything is drawn.
            this.thisActivity.SetActivitySource(activitySource);
            RefreshUI();
        }

        public void RefreshUI()
        {
            this.label_name.text = this.thisActivity.ActivityName;
            this.rewardPanel.SetCurrentReward(this.thisActivity.RewardList);

            // Progress text is skipped when label_process is null.
            if (this.label_process != null)
            {
                this.label_process.text =MMUIHelper.BuildString(this.thisActivity.CurrentValue, "/", this.thisActivity.TargetValue);
            }

            // Exactly one of finish, go or get stays visible: received shows finish; otherwise a
            // completed activity shows get and an incomplete one shows go.
            if (this.thisActivity.IsReceived)
            {
                this.btn_finish.gameObject.SetActive(true);
                this.btn_go.SetActive(false);
                this.btn_get.SetActive(false);
            }
            else
            {
                bool isCompleted = this.thisActivity.IsCompleted;
                this.btn_go.SetActive(!isCompleted);
                this.btn_get.SetActive(isCompleted);
                this.btn_finish.SetActive(false);
            }
           

        }

        public void GetReward(GameObject btn)
        {
            Singleton<EDActivityManager>.Instance.GetReward(thisActivity);
        }
    }
}
