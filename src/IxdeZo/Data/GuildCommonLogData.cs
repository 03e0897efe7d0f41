namespace IxdeZo.Data
{
    /// <summary>
    /// One line of the guild hall's log: who did what.
    /// </summary>
    public class GuildCommonLogData
    {
        public string Name;
        public GuildCommonAction Action;
    }
}
