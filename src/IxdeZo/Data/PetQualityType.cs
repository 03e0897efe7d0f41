namespace IxdeZo.Data
{
    /// <summary>
    /// Quality of a pet, parsed by name from the pet tables (PetSkillPowerData.Quality); keys the
    /// pet power and refine limits of PetManager. Lowest first.
    /// </summary>
    public enum PetQualityType
    {
        Common = 0,
        Rare = 1,
        Awesome = 2,
        Legend = 3
    }
}
