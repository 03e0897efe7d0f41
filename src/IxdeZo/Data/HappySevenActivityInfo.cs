/*
 * Turns one seven-day task row from config into a task object. The constructor copies the row,
 * parses its enum names and builds three rewards. IsCompleted applies a separate rule to the day-7
 * task. GetData recomputes progress through TaskDataHelper and raises the manager's new-finish
 * flag. GetSaveData and RefreshData carry only the ID and the claimed state between sessions.
 */
namespace IxdeZo.Data
{
    /// <summary>
    /// 七日乐活动信息
    /// </summary> 
    public class HappySevenActivityInfo:BaseTaskInfo
    {
        public int OpenDay;

        /// <summary>
        /// 构造方法
        /// </summary> 
        public HappySevenActivityInfo(HappySevenData data)
        {
            ID = data.Id;
            TaskName = data.TaskName;
            TaskDescribe = data.TaskDescribe;
            OpenDay = data.OpenDay;
            TargetValue = data.TargetValue;
            Para2 = data.Para2;
            GetdataKeystring(data.DataString);
            // Enum.Parse throws when the name is not a member of TaskType or DataGetType, so an
            // unknown type name in the row makes construction throw.
            TaskTypeKey = (TaskType)System.Enum.Parse(typeof(TaskType), data.TaskTypeKey);
            TheDataGetType = (DataGetType)System.Enum.Parse(typeof(DataGetType), data.DataGetType);

            var reward1 = RewardHelper.GetCommonReward((CommonRewardType)System.Enum.Parse(typeof(CommonRewardType), data.RewardType1), data.RewardId1, data.RewardNum1);
            var reward2 = RewardHelper.GetCommonReward((CommonRewardType)System.Enum.Parse(typeof(CommonRewardType), data.RewardType2), data.RewardId2, data.RewardNum2);
            var reward3 = RewardHelper.GetCommonReward((CommonRewardType)System.Enum.Parse(typeof(CommonRewardType), data.RewardType3), data.RewardId3, data.RewardNum3);
            // If a list already exists, it is cleared, so the task always ends with exactly three
            // rewards, in the order 1, 2, 3.
            if (RewardList == null)
            {
                RewardList = new System.Collections.Generic.List<CommonRewardData>();
            }
            RewardList.Clear();
            RewardList.Add(reward1);
            RewardList.Add(reward2);
            RewardList.Add(reward3);
        }
        
        /// <summary>
        /// 七日乐活动任务来源
        /// </summary> 
        public override string TaskSource
        {
            get { return "七日任务"; }
        }

        /// <summary>
        /// 活动当前是否完成
        /// </summary> 
        public override bool IsCompleted
        {
            get {
                // The day-7 task is done when the value lies in 1..TargetValue. With target 10,
                // values 1 to 10 pass, while 0 or 11 fail; every other day uses the base rule.
                if (OpenDay == 7)
                {
                    return CurrentValue <= TargetValue && CurrentValue > 0;
                }
                else
                {
                    return base.IsCompleted;
                }
            }
        }

        /// <summary>
        /// 获取数据和数据状态刷新任务状态方法
        /// </summary> 
        public override void GetData(object value, string key)
        {
            // Both parameters are ignored: progress is recomputed by the helper, and the shared
            // flag is raised only when the task is then complete.
            TaskDataHelper.SetRefreshTaskValue(this);

            if (IsCompleted)
            {
                EDTaskManager.Instance.NewFinishTask = true;
            }
        }

        /// <summary>
        /// 任务完成
        /// </summary>
        public override void FinishTask()
        {
            base.FinishTask();
        }

        
        public HappySevenSaveData GetSaveData()
        {
            return new HappySevenSaveData() { Id = ID, IsReceived = IsReceived };
        }

        public void RefreshData(HappySevenSaveData data)
        {
            // Only the claimed state is restored; progress is not part of the save data.
            isReceived = data.IsReceived;
        }
    }
}
