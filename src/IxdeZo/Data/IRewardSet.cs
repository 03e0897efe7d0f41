namespace IxdeZo.Data
{
    /// <summary>
    /// A reward view in the reward popups and activity pages: shows one CommonRewardData.
    /// </summary>
    public interface IRewardSet
    {
        void SetThisRewardInfo(CommonRewardData reward);
    }
}
