namespace IxdeZo.Data
{
    /// <summary>
    /// The direction a HUD text floats in.
    /// </summary>
    public enum UGuidance
    {
        Up
    }
}
