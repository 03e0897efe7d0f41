namespace IxdeZo.Data
{
    /// <summary>
    /// Quality of a pet assist attribute, parsed by name from PetAssistAttriData.AttriQualityType
    /// and PetAttriPowerData.AttriQualityType; lowest first.
    /// </summary>
    public enum AttriQualityType
    {
        Common = 0,
        Rare = 1,
        Awesome = 2,
        Legend = 3
    }
}
