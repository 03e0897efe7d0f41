using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// One reward of an activity row: RewardType is a CommonRewardType name, RewardId the item or
    /// genius id where the type needs one, RewardNum the amount.
    /// </summary>
    [Serializable]
    public class ActivityRewardData
    {
        public int ID;
        public string ActivityName;
        public string RewardType;
        public int RewardId;
        public int RewardNum;
    }
}
