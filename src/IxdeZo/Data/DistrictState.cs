namespace IxdeZo.Data
{
    /// <summary>
    /// A district's load as the district list sends it (DisState); the numbers follow this order.
    /// </summary>
    public enum DistrictState
    {
        Busy,
        Close,
        Free,
        Full,
    }
}
