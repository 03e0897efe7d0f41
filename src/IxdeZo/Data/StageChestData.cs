using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// Rewards of the chest of stage Id. Each RewardType is a CommonRewardType name; an empty
    /// type or a zero RewardNum leaves that slot out.
    /// </summary>
    [Serializable]
    public class StageChestData
    {
        public int Id;
        public string RewardType1;
        public int RewardID1;
        public int RewardNum1;
        public string RewardType2;
        public int RewardID2;
        public int RewardNum2;
        public string RewardType3;
        public int RewardID3;
        public int RewardNum3;
        public string RewardType4;
        public int RewardID4;
        public int RewardNum4;
    }
}
