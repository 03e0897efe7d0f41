namespace IxdeZo.Data
{
    /// <summary>
    /// What another player's profile shows of his guild (simpleInfo.GuildData).
    /// </summary>
    public class SimpleGuildData
    {
        public bool IsInGuild;
        public int GuildIconID;
        public int GuildLevel;
        public string GuildName = string.Empty;
    }
}
