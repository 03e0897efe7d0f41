namespace IxdeZo.Data
{
    /// <summary>
    /// What a guild task counts (the table's TaskTypeKey, by name); each kind has its own counter
    /// in GuildTaskCommonSaveData.
    /// </summary>
    public enum GuildTaskType
    {
        KillMonster,
        GuildBossChallenge,
        BlueGenius,
        PurpleGenius,
        GoldGenius,
        FastFight,
        Melt,
    }
}
