/*
 * Models a daily task that adds its liveness amount to EDTaskManager.Instance.TotalLiveness when
 * its reward is claimed. The config constructor parses the reward type, data source and data-get
 * type from their names and builds the key list from DataString. The save constructor restores
 * progress and received flag from DailyTaskSaveData and copies every config field from the entry
 * with the same ID in EDTaskManager.Instance.AllDailyTaskInfo. GetDailyTaskSaveData writes back
 * exactly the three fields that the save constructor reads.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using XLua;

namespace IxdeZo.Data
{
    [LuaCallCSharp]
    public class DailyTaskInfo : BaseTaskInfo
    {
        public DailyTaskInfo(DailyTaskData data)
        {
            ID = data.ID;
            TaskName = data.TaskName;
            TaskDescribe = data.TaskDescribe;
            TargetValue = data.TargetValue;
            LivenessNum = data.Liveness;
            // Each of the three Enum.Parse calls in this constructor throws if its string is not a
            // member name of the target enum.
            CommonRewardData rd = RewardHelper.GetCommonReward((CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.RewardType), data.RewardID, data.RewardNum);
            List<CommonRewardData> rdList = new List<CommonRewardData>();
            rdList.Add(rd);
            RewardList = rdList;
            TaskDataType = (DataSource)Enum.Parse(typeof(DataSource), data.TaskDataType);
            DataString = data.DataString;
            TheDataGetType = (DataGetType)Enum.Parse(typeof(DataGetType), data.DataGetType);
            TaskJumpKey = data.TaskJumpKey;
            // DataString doubles as the comma-separated key list that GetData matches against.
            GetdataKeystring(data.DataString);
        }
        public DailyTaskInfo(DailyTaskSaveData data)
        {
            // The config list must be loaded before any save data is restored. A missing ID makes
            // Find return null, and the next field read throws.
            DailyTaskInfo di = EDTaskManager.Instance.AllDailyTaskInfo.Find(t => t.ID == data.ID);
            // Only progress and the received flag come from the save. Targets, rewards and keys
            // always follow the current config entry.
            CurrentValue = data.CurerntValue;
            isReceived = data.IsReceived;
            ID = di.ID;
            TaskName = di.TaskName;
            TaskDescribe = di.TaskDescribe;
            TargetValue = di.TargetValue;
            LivenessNum = di.LivenessNum;
            RewardList = di.RewardList;
            TaskDataType = di.TaskDataType;
            DataString = di.DataString;
            TheDataGetType = di.TheDataGetType;
            TaskJumpKey = di.TaskJumpKey;
            // Rebuilds this instance's own key list instead of sharing the config entry's list.
            GetdataKeystring(DataString);
        }
        public override string TaskSource
        {
            get
            {
                return "日常任务";
            }
        }
        public override string TaskIconString
        {
            get
            {
                return GetIconString();
            }
        }
        public ObscuredInt LivenessNum { get; private set; }
        /// <summary>
        /// Matches the base flow but logs under the daily-task change type. Liveness is added only
        /// after the rewards are granted.
        /// </summary>
        public override void FinishTask()
        {
            foreach (var item in RewardList)
            {
                RewardHelper.GetReward(item, RewardSourceType.Task);
            }
            isReceived = true;
            RewardHelper.RewardFigureOut("完成" + TaskSource, RewardList, IxviVexDataLog.ChangeType.FinishDailyTask);
            RewardHelper.ShowCommonRewardPopup(RewardList);
            EDTaskManager.Instance.TotalLiveness += LivenessNum;
        }
        public DailyTaskSaveData GetDailyTaskSaveData()
        {
            DailyTaskSaveData data = new DailyTaskSaveData();
            data.ID = ID;
            data.CurerntValue = CurrentValue;
            data.IsReceived = IsReceived;
            return data;
        }

        public DailyTaskInfo GetCopy()
        {
            // Shallow copy, so RewardList and dataKeyArray are shared with the original.
            return this.MemberwiseClone() as DailyTaskInfo;
        }
        string GetIconString()
        {
            // The icon comes from the first reward only, so RewardList needs at least one entry.
            // Reward types other than the four listed map to an empty string.
            switch (RewardList[0].RewardType)
            {
                case CommonRewardType.Honour:
                    return "rw_2";
                case CommonRewardType.Diamond:
                    return "rw_1";
                case CommonRewardType.Gold:
                    return "rw_3";
                case CommonRewardType.Item:
                    return "rw_4";
                default:
                    return string.Empty;
            }
        }
    }
    [System.Serializable]
    public class DailyTaskData
    {
        public int ID;
        public string TaskName;
        public string TaskDescribe;
        public int TargetValue;
        public string RewardType;
        public int RewardID;
        public int RewardNum;
        public int Liveness;
        public string TaskDataType;
        public string DataString;
        public string DataGetType;
        public string TaskJumpKey;
    }
    [System.Serializable]
    public class DailyTaskSaveData
    {
        public int ID;
        public int CurerntValue;
        public bool IsReceived;
    }
}
