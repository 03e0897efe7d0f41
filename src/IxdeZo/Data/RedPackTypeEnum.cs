namespace IxdeZo.Data
{
    /// <summary>
    /// Red packet size; each has its UniData RedPack_S/M/L_* amount, count and VIP level.
    /// </summary>
    public enum RedPackTypeEnum
    {
        small,
        middle,
        large,
    }
}
