using FensaVel.UI;

namespace IxdeZo.Data
{
    /// <summary>
    /// One room-list row: two rooms side by side, or only a left one (rightRoomData null) for the
    /// last row of an odd count.
    /// </summary>
    public class RoomColumnScrollData : LoopItemData
    {
        public ChatRoomData leftRoomData;
        public ChatRoomData rightRoomData;

        public RoomColumnScrollData(ChatRoomData left, ChatRoomData right)
        {
            leftRoomData = left;
            rightRoomData = right;
        }

        public RoomColumnScrollData(ChatRoomData left)
        {
            leftRoomData = left;
            rightRoomData = null;
        }
    }
}
