using IxdeZo.Data;

namespace IxdeZo.DataInterface
{
    /// <summary>
    /// An equipped talent as the fight and the bonus code read it: its kind and its value at the
    /// current level.
    /// </summary>
    public interface IGeniusData
    {
        GeniusType GeniusType { get; }

        float GeniusValue { get; }
    }
}
