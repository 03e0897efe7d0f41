namespace IxdeZo.Data
{
    /// <summary>
    /// How a guild takes new members: anyone, by power, all applications or none.
    /// </summary>
    public enum TermsOfEntry
    {
        NoNeed,
        NeedPower,
        ReceiveAll,
        ReceiveNone,
    }
}
