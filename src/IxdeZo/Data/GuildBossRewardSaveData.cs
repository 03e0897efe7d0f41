using System.Collections.Generic;

namespace IxdeZo.Data
{
    /// <summary>
    /// The guild boss prize records ("_GuildBossRewardSaveData", server event saveGuildBossRewardData):
    /// the weekly rank prize, and one entry per kill and total-damage prize.
    /// </summary>
    public class GuildBossRewardSaveData
    {
        public bool GuildRankPrizeRecord;
        public List<RewardSaveData> BossKillPrizeRecordList = new List<RewardSaveData>();
        public List<RewardSaveData> BossTotalDamagePrizeRecordList = new List<RewardSaveData>();
    }
}
