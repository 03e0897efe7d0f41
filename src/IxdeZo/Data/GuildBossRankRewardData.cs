using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// Guild boss rank reward row, same layout as WorldBossRankRewardData. Rank is display text
    /// and may hold a range; RewardType is a lower-case reward name such as "gold" or "diamond".
    /// </summary>
    [Serializable]
    public class GuildBossRankRewardData
    {
        public int ID;

        public string Rank;

        public string RewardType1;
        public int RewardNum1;
        public int RewardID1;

        public string RewardType2;
        public int RewardNum2;
        public int RewardID2;
    }
}
