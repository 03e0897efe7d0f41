namespace IxdeZo.Data
{
    /// <summary>
    /// What a guild log line records, sent by name in guildLogList[].action.
    /// </summary>
    public enum GuildCommonAction
    {
        Create,
        Join,
        Exit,
        Kicked,
        Promoted,
        Demoted,
    }
}
