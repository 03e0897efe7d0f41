namespace IxdeZo.Data
{
    /// <summary>
    /// What a jewel adds (JewelData.JeweEffectlType): one primary stat for Common jewels, a skill for
    /// the Gem_* Super jewels.
    /// </summary>
    public enum JewelEffectType
    {
        Strength,
        Agility,
        Intelligence,
        Spirit,
        Gem_StarFall,
    }
}
