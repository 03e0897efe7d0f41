namespace FensaVel.Helper
{
    /// <summary>
    /// Whether a TimeCounter counts up or down.
    /// </summary>
    public enum CounterTypeEnum
    {
        Up,
        Down
    }
}
