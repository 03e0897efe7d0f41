namespace IxdeZo.UI
{
    /// <summary>
    /// A diamond prize of the diamond plate: icon and amount (shown as CommonRewardItemUI shows it).
    /// </summary>
    public class DiamondActivityItemUI : CommonRewardItemUI
    {
    }
}
