namespace IxdeZo.Data
{
    /// <summary>
    /// The kinds of stage bonus BonusManager adds up.
    /// </summary>
    public enum BonusEnum
    {
        ExtraExp,
        ExtraGold,
    }
}
