namespace IxdeZo.Data
{
    /// <summary>
    /// What a price is paid in (store rows name it by string, RewardHelper.IsCostAvailable spends it).
    /// </summary>
    public enum UsedItemType
    {
        Gold,
        Diamond,
        Friend,
        Fashion,
        GuildGold,
        CourageEssence,
        PetCoin,
    }
}
