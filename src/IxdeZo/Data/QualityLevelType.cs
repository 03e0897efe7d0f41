namespace IxdeZo.Data
{
    /// <summary>
    /// Graphics quality a settings button stands for. The value is the engine's quality level
    /// index (QualitySettings.SetQualityLevel), so the numbering must stay 0-based.
    /// </summary>
    public enum QualityLevelType
    {
        Fastest = 0,
        Fast = 1,
        Simple = 2,
        Good = 3,
        Beautiful = 4,
        Fantastic = 5
    }
}
