using IxdeZo.UI;

namespace IxdeZo.Data
{
    /// <summary>
    /// One line of the chat window: the same row as the red packet list's (sender name, VIP medal,
    /// a bubble sized to the text and emotions, a red packet inside it), so it is that row.
    /// </summary>
    public class ChatColumn : RedPackColumnUI
    {
    }
}
