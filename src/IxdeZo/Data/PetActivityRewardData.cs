/*
 * Table row for a weighted draw entry; ActivityType selects the activity pool it belongs to.
 */
namespace IxdeZo.Data
{
    [System.Serializable]
    public class PetActivityRewardData
    {
        public int Id;
        public string RewardType;
        public int RewardId;
        public int RewardNum;
        public int Weight;
        public int ActivityType;
    }
}
