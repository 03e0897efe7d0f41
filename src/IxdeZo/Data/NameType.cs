namespace IxdeZo.Data
{
    /// <summary>
    /// The name lists of RandomNameData; the numbers are its Type column.
    /// </summary>
    public enum NameType
    {
        WesternName = 0,
        EasternMaleName = 1,
        EasternFemaleName = 2,
        EngAName = 3,
        EngNName = 4,
    }
}
