using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// One weighted reward of the adventure win or lose table. RewardType is a CommonRewardType
    /// name; RewardId names the item where the type needs one.
    /// </summary>
    [Serializable]
    public class AdvRewardData
    {
        public int ID;
        public int Weight;
        public string RewardType;
        public int RewardId;
        public int RewardNum;
    }
}
