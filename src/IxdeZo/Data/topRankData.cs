namespace IxdeZo.Data
{
    /// <summary>
    /// The arena result the result popups show: the rank reached, the old best rank, how far it moved
    /// and the diamonds for a new best rank.
    /// </summary>
    public class topRankData
    {
        public int CurrentRank;
        public int OldRank;
        public int RankDelta;
        public int RewardDiamond;
    }
}
