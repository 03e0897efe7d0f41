namespace IxdeZo.UI
{
    /// <summary>
    /// An item reward on the activity pages and plates: icon, frame, amount and name (shown as
    /// CommonRewardItemUI shows it).
    /// </summary>
    public class RewardItemUI : CommonRewardItemUI
    {
    }
}
