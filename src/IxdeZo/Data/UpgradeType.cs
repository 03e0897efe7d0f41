namespace IxdeZo.Data
{
    /// <summary>
    /// The two ways the upgrade centre raises a hero: an upgrade (promotion) or a rebirth.
    /// </summary>
    public enum UpgradeType
    {
        Upgrade,
        Reborn,
    }
}
