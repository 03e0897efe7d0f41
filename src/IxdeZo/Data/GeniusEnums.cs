namespace IxdeZo.Data
{
    /// <summary>Which heroes a talent suits; Universe suits every hero.</summary>
    public enum GeniusOccupationType
    {
        Physical,
        Magic,
        Universe
    }

    /// <summary>Quality of a talent, lowest first; GeniusData.QualityLevel names one.</summary>
    public enum GeniusQualityLevel
    {
        RARE = 1,
        AWESOME = 2,
        LEGEND = 3
    }

    /// <summary>Where a talent's fragments come from, listed in GeniusData.Sources.</summary>
    public enum GeniusSourceType
    {
        Stage,
        Store,
        PrivilegeGift
    }

    /// <summary>
    /// The effect of a talent, applied by RoleSkillAndTalentManager, BonusManager and
    /// StageManager.
    /// </summary>
    public enum GeniusType
    {
        MagicAttackStrengthen,
        PhysicalAttackStrengthen,
        Spine,
        MagicGuardConvert,
        PhysicalDefenceConvert,
        CleavingAttack,
        Cruelty,
        AttackFirst,
        CriticalBeat,
        Fanaticism,
        Proficient,
        FailureForceField,
        DespairFight,
        CommandAura,
        DegenAura,
        DevotionAura,
        FesteringAura,
        ElfAura,
        EvilAura,
        ArcaneForceField,
        MagicForceField,
        GodBlessField,
        WeakForceField,
        VampiricAura,
        MasterCollect,
        Plunder
    }

    /// <summary>
    /// Values GeniusInfo.unlockNextLevelHonour takes besides a fragment count: Unlimited means no
    /// further level, so no more fragments can be used.
    /// </summary>
    public static class GeniusUnlockType
    {
        public const int Unlimited = -1;
    }
}
