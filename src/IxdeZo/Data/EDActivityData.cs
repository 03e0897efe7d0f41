using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// One reward of an activity goal: reaching TargetValue in activity ActivityName grants
    /// RewardNum of RewardType (a CommonRewardType name; RewardID names the item where the type
    /// needs one). A goal with several rewards has one row per reward under the same ID.
    /// </summary>
    [Serializable]
    public class EDActivityData
    {
        public int ID;
        public string ActivityName;
        public int TargetValue;
        public string RewardType;
        public int RewardID;
        public int RewardNum;
    }
}
