/// <summary>
/// Things bought a limited number of times a day; RefreshTimesPriceData.PurchaseType names it (Enum.Parse).
/// </summary>
public enum PurchaseTimesType
{
    PurchaseGold,
    Stage,
    Dungeon,
    Pvp,
    FastFight,
    Adventure,
    Build,
    BlackStore,
    DressStore,
    GuildStore,
    WorldStore,
}
