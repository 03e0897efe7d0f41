using System.Collections.Generic;

namespace IxdeZo.Map
{
    /// <summary>The rooms of the map built last, by id (MapBuilder resets it before a build).</summary>
    public static class RoomMgr
    {
        private static readonly Dictionary<byte, RoomObj> rooms = new Dictionary<byte, RoomObj>();

        public static void Reset()
        {
            rooms.Clear();
        }

        public static void Add(RoomObj room)
        {
            rooms[room.ID] = room;
        }

        public static RoomObj Get(byte id)
        {
            RoomObj room;
            rooms.TryGetValue(id, out room);
            return room;
        }

        public static List<RoomObj> All
        {
            get { return new List<RoomObj>(rooms.Values); }
        }
    }
}
