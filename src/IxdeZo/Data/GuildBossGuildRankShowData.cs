namespace IxdeZo.Data
{
    /// <summary>
    /// One row of the guild boss damage ranking; the same fields as the world boss guild ranking.
    /// </summary>
    public class GuildBossGuildRankShowData : WorldBossGuildRankShowData
    {
    }
}
