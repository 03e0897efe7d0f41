namespace IxdeZo.Data
{
    /// <summary>
    /// Jewel kind (JewelData.ThisJewelType); Super jewels carry a skill and fit the weapon only.
    /// </summary>
    public enum JewelType
    {
        Common,
        Rare,
        Super,
        Update,
    }
}
