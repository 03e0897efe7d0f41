namespace IxdeZo.Data
{
    /// <summary>
    /// One line of the donate log: who donated at which level (1 to 3).
    /// </summary>
    public class GuildDonateLogData
    {
        public string Name;
        public int DonateLevel;
    }
}
