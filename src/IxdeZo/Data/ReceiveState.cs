namespace IxdeZo.Data
{
    /// <summary>
    /// Friend-coin state as the server sends it: 0 nothing to receive, 1 a coin is waiting, 2 received.
    /// </summary>
    public enum ReceiveState
    {
        None = 0,
        Available = 1,
        Received = 2,
    }
}
