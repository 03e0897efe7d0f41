namespace IxdeZo.Data
{
    /// <summary>
    /// What a gift needs before it can be bought; rows name it in NeedType (Enum.Parse).
    /// </summary>
    public enum ActivityNeededType
    {
        MonthCard,
        UltraCard,
        Privilege,
    }

    /// <summary>
    /// The card a user holds (MonthCardManager.CurrentUserType).
    /// </summary>
    public enum PrivilegeType
    {
        Normal,
        MonthCard,
        UltraCard,
    }

    /// <summary>
    /// VIP levels with a name; PrivilegeManager.UserPrivilege equal to None means no VIP.
    /// </summary>
    public static class PrivilegeVip
    {
        public static readonly CodeStage.AntiCheat.ObscuredTypes.ObscuredInt None = 0;
    }

    /// <summary>
    /// The double-reward and discount activities shown by DoublePageUI.
    /// </summary>
    public enum DoubleActivityType
    {
        DoubleDungeon,
        DoubleSecret,
        DoublePvp,
        GeniusDiscount,
        PetDiscount,
        MakeDiscount,
    }

    /// <summary>
    /// The two tabs of the seven-day popup.
    /// </summary>
    public enum SevenPageType
    {
        Normal,
        Daily,
    }
}
