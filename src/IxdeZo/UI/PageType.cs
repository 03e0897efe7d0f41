namespace IxdeZo.UI
{
    /// <summary>
    /// The two pages of the pet cultivate window.
    /// </summary>
    public enum PageType
    {
        Wash,
        Refine,
    }
}
