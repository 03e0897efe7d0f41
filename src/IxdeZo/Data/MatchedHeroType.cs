namespace IxdeZo.Data
{
    /// <summary>
    /// The class an equipment or fashion piece is made for (EquipData/FashionData MatchedType); All fits every class.
    /// </summary>
    public enum MatchedHeroType
    {
        Knight = 1,
        Warrior = 2,
        Archer = 3,
        Mage = 4,
        All = 0,
    }
}
