using System.Collections.Generic;
using UnityEngine;

namespace IxdeZo.Map
{
    /// <summary>
    /// One room of the built map: its id, its doors and the rooms its doors lead to. MapBuilder
    /// places it, then links it (UnSerialize) once every room and door exists.
    /// </summary>
    public class RoomObj : MonoBehaviour
    {
        /// <summary>Half the side of the square a room's random points are taken from.</summary>
        public float HalfSize = 3f;

        public byte ID { get; set; }

        private readonly List<RoomObj> nextRooms = new List<RoomObj>();
        private readonly List<DoorObj> doorList = new List<DoorObj>();

        public List<RoomObj> NextRooms
        {
            get { return nextRooms; }
        }

        public List<DoorObj> Doors
        {
            get { return doorList; }
        }

        public void UnSerialize(RoomData data, Dictionary<byte, RoomObj> rooms, Dictionary<byte, DoorObj> doors)
        {
            ID = data.RoomID;
            transform.position = data.Position;
            NextRooms.Clear();
            if (data.NextRooms != null)
            {
                foreach (byte next in data.NextRooms)
                {
                    RoomObj room;
                    if (rooms.TryGetValue(next, out room) && room != this)
                    {
                        NextRooms.Add(room);
                    }
                }
            }
            Doors.Clear();
            if (data.DoorDatas != null)
            {
                foreach (DoorData doorData in data.DoorDatas)
                {
                    DoorObj door;
                    if (doors.TryGetValue(doorData.DoorID, out door))
                    {
                        door.Initialize(this);
                        Doors.Add(door);
                    }
                }
            }
            RoomMgr.Add(this);
        }

        /// <summary>A random point on the room's floor.</summary>
        public Vector3 RandomPoint()
        {
            return transform.position + new Vector3(Random.Range(-HalfSize, HalfSize), 0f, Random.Range(-HalfSize, HalfSize));
        }
    }
}
