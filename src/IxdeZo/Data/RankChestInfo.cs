using System;
using System.Collections.Generic;

namespace IxdeZo.Data
{
    /// <summary>
    /// A chest of an activity ranking (pet activity, power rank): it opens once the activity score
    /// (CurrentValue) reaches TargetValue, and is received once per activity period. It is a task
    /// whose progress is set from outside, so it is a BaseTaskInfo.
    /// </summary>
    public class RankChestInfo : BaseTaskInfo
    {
        /// <summary>A config row: the chest ID with one of its rewards (rows of one ID add up).</summary>
        public RankChestInfo(EDActivityData data)
        {
            ID = data.ID;
            TargetValue = data.TargetValue;
            RewardList = new List<CommonRewardData>();
            CommonRewardData reward = RewardHelper.GetCommonReward((CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.RewardType), data.RewardID, data.RewardNum);
            if (reward != null)
            {
                RewardList.Add(reward);
            }
        }

        /// <summary>A chest sent by the server: Reward is the JSON list of reward save data.</summary>
        public RankChestInfo(ChestServerData data)
        {
            ID = data.ChestId;
            TargetValue = data.TargetValue;
            RewardList = new List<CommonRewardData>();
            List<CommonRewardSaveData> saveList = JsonHelper.JsonToClasses<CommonRewardSaveData>(data.Reward);
            if (saveList != null)
            {
                foreach (CommonRewardSaveData saveData in saveList)
                {
                    RewardList.Add(new CommonRewardData(saveData));
                }
            }
        }

        public new List<CommonRewardData> RewardList
        {
            get { return base.RewardList; }
            set { base.RewardList = value; }
        }

        public new int CurrentValue
        {
            get { return base.CurrentValue; }
            set { base.CurrentValue = value; }
        }

        public new bool IsReceived
        {
            get { return isReceived; }
            set { isReceived = value; }
        }

        public EDActivitySaveData GetSaveData()
        {
            EDActivitySaveData saveData = new EDActivitySaveData();
            saveData.ID = ID;
            saveData.IsReceived = isReceived;
            return saveData;
        }
    }
}
