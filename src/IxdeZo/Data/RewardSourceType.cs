namespace IxdeZo.Data
{
    /// <summary>
    /// Where a granted reward comes from; passed to RewardHelper.GetReward and the item-produce log.
    /// </summary>
    public enum RewardSourceType
    {
        Other,
        NormalStage,
        DungeonStage,
        TeamSecret,
        Task,
        Activity,
        ActivityOnce,
        ActivityTence,
        GeniusOnce,
        GeniusTence,
        Store,
        Mail,
        FromItem,
        Guild,
        WorldBoss,
        Card,
        Privilege,
        DiamondBuy,
    }
}
