namespace IxdeZo.Data
{
    /// <summary>
    /// Kind of a reward; config rows name it as text (Enum.Parse), and reward lists sort by this order.
    /// </summary>
    public enum CommonRewardType
    {
        Gold,
        Diamond,
        Honour,
        Melten,
        GuildGold,
        CourageEssence,
        VipValue,
        Item,
        Equip,
        Genius,
        GeniusFrag,
        Jewel,
        Pet,
        PetFrag,
        Fashion,
        FashionReward,
    }
}
