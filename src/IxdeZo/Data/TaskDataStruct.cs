/*
 * Defines a multi-level achievement task together with its config and save records. One
 * AchievementTaskInfo is built from a config row, and AddAchievementTaskInfo adds each further row
 * as a level, keyed by the row's Level, in per-level dictionaries for target, description, Para2
 * and rewards. The overridden properties read the entry for CurrentLevel, so FinishTask switches
 * the task to the next level's target and rewards by advancing the level, until the last level,
 * which is marked received. GetData hands the task to TaskDataHelper.SetRefreshTaskValue instead
 * of matching keys itself. The save data holds ID, level and received flag, and LoadSaveData
 * clamps the level.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using XLua;

namespace IxdeZo.Data
{ 
    [System.Serializable]
    public class AchievementTaskData
    {
        public int ID;
        public int Para2;
        public string TaskName;
        public string TaskDescribe;
        public int TargetValue;
        public string RewardType;
        public int RewardID;
        public int RewardNum;
        public int Level;
        public string TaskDataType;
        public string DataString;
        public string DataGetType;
        public string TaskTypeKey;
    }
    [LuaCallCSharp]
    public class AchievementTaskInfo : BaseTaskInfo
    {
        public ObscuredInt CurrentLevel { get; private set; }
        /// <summary>
        /// Keys are config Level values. Because the constructor sets CurrentLevel to 1, a level-1
        /// row must exist or every per-level getter throws KeyNotFoundException.
        /// </summary>
        public Dictionary<int, int> TargetValueDic = new Dictionary<int, int>();
        public override ObscuredInt TargetValue
        {
            get
            {
                return TargetValueDic[CurrentLevel];
            }
        }
        public Dictionary<int, List<CommonRewardData>> RewardDic = new Dictionary<int, List<CommonRewardData>>();
        public Dictionary<int, string> DescribeDic = new Dictionary<int, string>();
        public override string TaskSource
        {
            get
            {
                return "主线任务";
            }
        }
        public override string TaskDescribe
        {
            get
            {
                return DescribeDic[CurrentLevel];
            }
        }
        public Dictionary<int, int> Para2Dic = new Dictionary<int, int>();
        public override ObscuredInt Para2
        {
            get
            {
                return Para2Dic[CurrentLevel];
            }
        }
        public override bool IsCompleted
        {
            get
            {
                if (TaskTypeKey == TaskType.PvpRank)
                {
                    // For PvpRank a smaller value is better. The task counts as complete when the
                    // rank is positive and no higher than the target: with a target of 10, rank 3
                    // completes, while rank 0 or rank 11 does not.
                    return CurrentValue > 0 && CurrentValue <= TargetValue ? true : false;
                }else
                {
                    return base.IsCompleted;
                }
            }
        }
        public override List<CommonRewardData> RewardList
        {
            get
            {
                return RewardDic[CurrentLevel];
            }
        }
        public override void FinishTask()
        {
            // With levels 1 to 3, finishing at level 2 moves the task to level 3, and finishing at
            // level 3 marks it received. Only the first reward is granted, while the popup shows
            // the whole list, and no RewardFigureOut log is written here.
            if (TargetValueDic.ContainsKey(CurrentLevel + 1))
            {
                RewardHelper.GetReward(RewardList[0], RewardSourceType.Task);
                RewardHelper.ShowCommonRewardPopup(RewardList);
                CurrentLevel++;
            }
            else
            {
                RewardHelper.GetReward(RewardList[0], RewardSourceType.Task);
                RewardHelper.ShowCommonRewardPopup(RewardList);
                isReceived = true;
            }
        }
        public  int MaxLevel
        {
            get
            {
                // This is the number of levels, which equals the highest level only when levels
                // are numbered 1 through n without gaps.
                return TargetValueDic.Keys.Count;
            }
        }
        public override void RefreshData(int value)
        {
            CurrentValue = value;
        }
        public override string TaskIconString
        {
            get
            {
                return GetIconString();
            }
        }
        string GetIconString()
        {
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

        /// <summary>
        /// 添加档位
        /// </summary>
        /// <param name="data"></param>
        public void AddAchievementTaskInfo(AchievementTaskData data)
        {
            // Dictionary.Add throws ArgumentException if the level already exists, including the
            // level added by the constructor.
            DescribeDic.Add(data.Level, data.TaskDescribe);
            TargetValueDic.Add(data.Level, data.TargetValue);
            Para2Dic.Add(data.Level, data.Para2);
            CommonRewardData rd = RewardHelper.GetCommonReward((CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.RewardType), data.RewardID, data.RewardNum);
            List<CommonRewardData> rdList = new List<CommonRewardData>();
            rdList.Add(rd);
            RewardDic.Add(data.Level, rdList);
        }

        public AchievementTaskInfo(AchievementTaskData data)
        {
            ID = data.ID;
            TaskName = data.TaskName;
            TaskTypeKey = (TaskType)Enum.Parse(typeof(TaskType), data.TaskTypeKey);
            
            DescribeDic.Add(data.Level, data.TaskDescribe);
            TargetValueDic.Add(data.Level, data.TargetValue);
            Para2Dic.Add(data.Level, data.Para2);
            CommonRewardData rd = RewardHelper.GetCommonReward((CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.RewardType), data.RewardID, data.RewardNum);
            List<CommonRewardData> rdList = new List<CommonRewardData>();
            rdList.Add(rd);
            RewardDic.Add(data.Level, rdList);

            // The task starts at level 1 whatever Level the first row carried.
            CurrentLevel = 1;
            TaskDataType = (DataSource)Enum.Parse(typeof(DataSource), data.TaskDataType);
            DataString = data.DataString;
            TheDataGetType = (DataGetType)Enum.Parse(typeof(DataGetType), data.DataGetType);
            GetdataKeystring(data.DataString);
        }
        public AchievementTaskInfo GetCopy()
        {
            return (AchievementTaskInfo)this.MemberwiseClone();
        }
        public override void GetData(object value, string key)
        {
            // The value and key are ignored and dataKeyArray is not consulted. Refreshing is left
            // entirely to TaskDataHelper.
            TaskDataHelper.SetRefreshTaskValue(this);
        }
        public AchievementTaskSaveData GetSaveData()
        {
            AchievementTaskSaveData asData = new AchievementTaskSaveData();
            asData.ID = ID;
            asData.CurrentLevel = CurrentLevel;
            asData.IsReceved = IsReceived;
            return asData;
        }
        public void LoadSaveData(AchievementTaskSaveData asData)
        {
            isReceived = asData.IsReceved;
            // With a MaxLevel of 3, a saved level of 5 becomes 3, 0 becomes 1, and 2 stays 2.
            if (asData.CurrentLevel > MaxLevel)
            {
                CurrentLevel = MaxLevel;
            }
            else if (asData.CurrentLevel <= 0)
            {
                CurrentLevel = 1;
            }
            else
            {
                CurrentLevel = asData.CurrentLevel;
            };
        }
    }
    [System.Serializable]
    public class AchievementTaskSaveData
    {
        public int ID;
        public int CurrentLevel;
        public bool IsReceved;
    }
}
