namespace IxdeZo.Data
{
    /// <summary>
    /// The kind of draw, which picks the weight column of the random tables.
    /// </summary>
    public enum RandomType
    {
        Store,
        GoldOnce,
        GoldTence,
        SilverOnce,
        SilverTence
    }
}
