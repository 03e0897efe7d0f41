namespace IxdeZo
{
    /// <summary>
    /// Error codes the server puts in a failed reply's errorCode.
    /// </summary>
    public enum ErrorCode
    {
        LoginInAnotherDevice = 2,
    }
}
