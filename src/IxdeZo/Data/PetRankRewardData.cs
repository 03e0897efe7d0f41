/*
 * Table row giving one reward for a rank entry of an activity type.
 */
namespace IxdeZo.Data
{
    [System.Serializable]
    public class PetRankRewardData
    {
        public int ID;
        public string Rank;
        public string RewardType;
        public int RewardId;
        public int RewardNum;
        public int ActivityType;
    }
}
