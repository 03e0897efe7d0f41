/*
 * Turns a draw table row into a weighted entry with a ready CommonRewardData; PetActivityManager
 * filters these by ActivityType and draws by Weight.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    public class PetActivityRewardInfo 
    {
        public int Id;
        public ObscuredInt Weight;
        public CommonRewardData PetReward;
        public ObscuredInt ActivityType;
       
        public PetActivityRewardInfo(PetActivityRewardData data)
        {
            Id = data.Id;
            Weight = data.Weight;
            // RewardType must match a CommonRewardType name exactly, or Enum.Parse throws
            // ArgumentException.
            PetReward = RewardHelper.GetCommonReward((CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.RewardType), data.RewardId, data.RewardNum);
            ActivityType = data.ActivityType;
        }
    }
}
