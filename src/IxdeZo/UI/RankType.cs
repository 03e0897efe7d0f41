namespace IxdeZo.UI
{
    /// <summary>
    /// Ranking a rank prize row belongs to; RankPrizeData.RankType names it (Enum.Parse).
    /// </summary>
    public enum RankType
    {
        score,
        arena,
        power,
        level,
    }

    /// <summary>
    /// Kind of a rank prize; RankPrizeData names it in PrizeType1/PrizeType2.
    /// </summary>
    public enum RankPrizeType
    {
        gold,
        diamond,
        honor,
        fashionGold,
        levelTicket,
    }
}
