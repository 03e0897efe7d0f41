/*
 * Table row for one chest reward at a score target, tagged with an activity type.
 */
namespace IxdeZo.Data
{
    public class PetChestData
    {
        public int ID;
        public string ActivityName;
        public int TargetValue;
        public string RewardType;
        public int RewardID;
        public int RewardNum;
        public int ActivityType;
    }
}
