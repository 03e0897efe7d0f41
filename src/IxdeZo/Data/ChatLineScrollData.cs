using FensaVel.UI;

namespace IxdeZo.Data
{
    /// <summary>
    /// One chat line as a row of a loop scroll view.
    /// </summary>
    public class ChatLineScrollData : LoopItemData
    {
        public ChatLineData thisLine;

        public ChatLineScrollData(ChatLineData line)
        {
            thisLine = line;
        }
    }
}
