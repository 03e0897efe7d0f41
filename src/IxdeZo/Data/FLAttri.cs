namespace IxdeZo.Data
{
    /// <summary>
    /// The six primary stats (FLAttribute's fields, in the same order).
    /// </summary>
    public enum FLAttri
    {
        Strength,
        Agility,
        Intelligence,
        Spirit,
        Stamina,
        Luck,
    }
}
