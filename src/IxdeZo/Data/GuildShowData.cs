namespace IxdeZo.Data
{
    /// <summary>
    /// A guild as the search list and the guild main data show it (guildShowData / guildDataList).
    /// </summary>
    public class GuildShowData
    {
        public int GuildID;
        public string GuildName;
        public int GuildIconID;
        public int GuildLevel;
        public int GuildRank;
        public int GuildTotalPower;
        /// <summary>
        /// In units of ten thousand power; checked only when EntryTerm is NeedPower.
        /// </summary>
        public int EntryPowerNeeded;
        public int CurMemberCount;
        public int CurMaxMember;
        public TermsOfEntry EntryTerm;

        public GuildShowData(string guildName, int guildIconID, int guildLevel, int guildRank, int guildTotalPower,
            int entryPower, int curMember, int curMaxMember, TermsOfEntry entryTerm, int guildID)
        {
            GuildName = guildName;
            GuildIconID = guildIconID;
            GuildLevel = guildLevel;
            GuildRank = guildRank;
            GuildTotalPower = guildTotalPower;
            EntryPowerNeeded = entryPower;
            CurMemberCount = curMember;
            CurMaxMember = curMaxMember;
            EntryTerm = entryTerm;
            GuildID = guildID;
        }
    }
}
