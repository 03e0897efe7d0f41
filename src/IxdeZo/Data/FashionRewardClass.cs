namespace IxdeZo.Data
{
    /// <summary>
    /// A fashion reward given by reward id: the piece itself is the one of that reward id made for
    /// the class of the hero who receives it (FashionManager.GetFashionByRewardId).
    /// </summary>
    public class FashionRewardClass
    {
        public FashionRewardClass(int rewardId)
        {
            RewardId = rewardId;
        }

        public int RewardId { get; private set; }
    }
}
