/*
 * Holds a chat room's numeric ID, name and status, all set by its only constructor.
 */
namespace IxdeZo.Data
{
    public class ChatRoomData
    {
        public int ID;
        public string RoomName;

        public ChatRoomStatus RoomStatus;

        public ChatRoomData(int id, string rn, ChatRoomStatus rs)
        {
            ID = id;
            RoomName = rn;
            RoomStatus = rs;
        }
    }
}
