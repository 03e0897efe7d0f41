namespace IxdeZo.Data
{
    /// <summary>
    /// How busy a chat room is, shown by the room list's status sprite.
    /// </summary>
    public enum ChatRoomStatus
    {
        low,
        medium,
        high,
    }
}
