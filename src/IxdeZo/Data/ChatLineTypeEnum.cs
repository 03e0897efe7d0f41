namespace IxdeZo.Data
{
    /// <summary>
    /// What a chat line carries: plain text, or a red packet inside the bubble.
    /// </summary>
    public enum ChatLineTypeEnum
    {
        normal,
        redpack,
    }
}
