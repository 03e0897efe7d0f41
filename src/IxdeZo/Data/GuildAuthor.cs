namespace IxdeZo.Data
{
    /// <summary>
    /// A member's rank in the guild, sent by name (guildAuthor, MemberAuthor).
    /// </summary>
    public enum GuildAuthor
    {
        Leader,
        ViceLeader,
        Member,
    }
}
