namespace IxdeZo.Data
{
    /// <summary>
    /// What a task counts; task rows name it in TaskTypeKey (Enum.Parse).
    /// </summary>
    public enum TaskType
    {
        LevelUp,
        FightPower,
        NormoalStage,
        DungeonStage,
        SecretStage,
        PvpRank,
        DuelNum,
        FastFight,
        MeltNum,
        BuildEquipNum,
        RefineNum,
        EquipLevel,
        SkillNum,
        SkillLevel,
        GeniusNum,
        GeniusLevel,
        ArtifactNum,
        PetNum,
        CommonJewleLevel,
        SuperJewelLevel,
        PurchaseDiamond,
    }

    /// <summary>
    /// State of a task; tasks sort by this order, so claimable ones come first and received ones last.
    /// </summary>
    public enum TaskCompleteType
    {
        Complete,
        Uncomplete,
        Received,
    }
}
