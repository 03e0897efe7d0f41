/*
 * Represents a reward chest among the daily tasks, carrying one reward. The config constructor
 * builds it from ChestTaskData. The save constructor takes ID and received flag from
 * ChestTaskSaveData and copies the target and rewards from the entry with the same ID in
 * EDTaskManager.Instance.AllChestTaskInfo. Only ID and received flag are saved, so progress has to
 * be supplied again through RefreshData(int).
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using XLua;

namespace IxdeZo.Data
{
    [LuaCallCSharp]
    public class ChestTaskInfo : BaseTaskInfo
    {
        public override string TaskSource
        {
            get { return "日常任务宝箱"; }
        }
        public ChestTaskInfo(ChestTaskData data)
        {
            ID = data.ID;
            TargetValue = data.TargetValue;
            List<CommonRewardData> rdList = new List<CommonRewardData>();
            // Enum.Parse throws an ArgumentException if RewardType is not a CommonRewardType name.
            CommonRewardData rd = RewardHelper.GetCommonReward((CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.RewardType), data.RewardID, data.RewardNum);
            rdList.Add(rd);
            RewardList = rdList;
        }
        public ChestTaskInfo(ChestTaskSaveData ctData)
        {
            // AllChestTaskInfo must already be filled from config. If no entry matches, Find
            // returns null and the next lines throw.
            ChestTaskInfo ci = EDTaskManager.Instance.AllChestTaskInfo.Find(t => t.ID == ctData.ID);
            ID = ctData.ID;
            TargetValue = ci.TargetValue;
            // The restored task shares the same RewardList instance as its config entry.
            RewardList = ci.RewardList;
            this.isReceived = ctData.IsReceived;
        }
        public override void RefreshData(int value)
        {
            CurrentValue = value;
        }
        /// <summary>
        /// Only ID and received flag are written. CurrentValue is not persisted.
        /// </summary>
        public ChestTaskSaveData GetChestSaveData()
        {
            ChestTaskSaveData ctd = new ChestTaskSaveData();
            ctd.ID = ID;
            ctd.IsReceived = IsReceived;
            return ctd;
        }
        public ChestTaskInfo GetCopy()
        {
            // Shallow copy, so the clone shares RewardList and dataKeyArray with this instance.
            return (ChestTaskInfo)this.MemberwiseClone();
        }

        public override void FinishTask()
        {

            base.FinishTask();
        }
    }
    [System.Serializable]
    public class ChestTaskData
    {
        public int ID;
        public int TargetValue;
        public string RewardType;
        public int RewardID;
        public int RewardNum;
    }
    [System.Serializable]
    public class ChestTaskSaveData
    {
        public int ID;
        public bool IsReceived;
    }
}
