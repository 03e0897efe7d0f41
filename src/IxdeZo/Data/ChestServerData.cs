/*
 * Holds one chest row from the server, which PetActivityManager.GetActivityChest turns into a
 * RankChestInfo.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    public class ChestServerData
    {
        public int ChestId;
        public string ActivityName;
        public int TargetValue;
        public string Reward;
    }
}
