namespace IxdeZo.Data
{
    /// <summary>
    /// Fight state of the stage scene, kept by StageStateManager: preparing or fighting each kind
    /// of fight (the spellings are those of the state events).
    /// </summary>
    public enum StageState
    {
        Null,
        Normal,
        NormalStage,
        PrepairForBoss,
        ChallengeBoss,
        PrepairForDungeonBoss,
        ChallengeDungeonBoss,
        PrepairForPVPBoss,
        ChallengePVPBoss,
        PrepairForInvade,
        ChallengeInvade,
        PrepairForEnterSecret,
        ChallengeSecret,
        PrepairForQuitSecret,
        PrepaireForGuildBoss,
        ChallengeGuildBoss,
        PrepareForWorldBoss,
        ChanllengeWorldBoss
    }
}
