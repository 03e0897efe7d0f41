namespace IxdeZo.Data
{
    /// <summary>
    /// One guild boss as the server reports it this week: its id (GuildBossData.LevelID), the HP
    /// left out of totalHP, and whether it is defeated.
    /// </summary>
    public class GuildBossSimpleData
    {
        public int BossID;
        public float HPRemain;
        public float totalHP;
        public bool IsDefeated;
    }
}
