using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    /// <summary>
    /// One weighted reward of the adventure win or lose table; AdvRewardManager draws by Weight.
    /// </summary>
    public class AdvRewardInfo
    {
        public int Id { get; private set; }
        public ObscuredInt Weight { get; private set; }
        public CommonRewardData Reward { get; private set; }

        public AdvRewardInfo(AdvRewardData data)
        {
            Id = data.ID;
            Weight = data.Weight;
            Reward = RewardHelper.GetCommonReward((CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.RewardType), data.RewardId, data.RewardNum);
        }
    }
}
