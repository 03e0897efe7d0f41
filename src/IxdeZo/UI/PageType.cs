namespace IxdeZo.UI
{
    /// <summary>
    /// The pages of the pet cultivate window: wash, refine, and levelling (feeds and stars).
    /// </summary>
    public enum PageType
    {
        Wash,
        Refine,
        LevelUp,
    }
}
