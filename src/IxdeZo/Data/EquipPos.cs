namespace IxdeZo.Data
{
    /// <summary>
    /// The eight equipment slots; the names match the Position column of the tables and the saves.
    /// </summary>
    public enum EquipPos
    {
        Helmet,
        Weapon,
        Glove,
        Ring,
        Armour,
        Necklace,
        OHWeapon,
        Boots,
    }
}
