namespace IxdeZo.Data
{
    /// <summary>
    /// The name lists of RandomNameData (its NameType column).
    /// </summary>
    public enum NameType
    {
        EasternMaleName,
        EasternFemaleName,
        WesternName,
        EngAName,
        EngNName,
    }
}
