using System.Collections.Generic;
using UnityEngine;

namespace IxdeZo.Map.FileMap
{
    /// <summary>
    /// Where roles go on the built map: a born point, the room the main hero is in
    /// (_currentRoom) and the room it walks to next (_targetRoom), chosen among the rooms the
    /// current one leads to. MapBuilder calls Initialize once every room is linked.
    /// </summary>
    public static class MoveAPI
    {
        private static readonly List<RoomObj> rooms = new List<RoomObj>();

        public static RoomObj _currentRoom { get; private set; }
        public static RoomObj _targetRoom { get; private set; }

        public static bool IsInitialized { get; private set; }

        public static void Initialize()
        {
            rooms.Clear();
            rooms.AddRange(RoomMgr.All);
            _currentRoom = null;
            _targetRoom = null;
            IsInitialized = rooms.Count > 0;
            if (!IsInitialized)
            {
                Debug.LogError("MoveAPI: the map has no rooms");
            }
        }

        /// <summary>Puts the walk in a random room and returns its centre.</summary>
        public static Vector3 GetBornPointByRandomRoom()
        {
            RoomObj room = RandomRoom();
            _currentRoom = room;
            _targetRoom = null;
            return room != null ? room.transform.position : Vector3.zero;
        }

        /// <summary>
        /// A random point of a random room; that room becomes the current one and one of its
        /// neighbours the target.
        /// </summary>
        public static Vector3 GetRandomRoomPoint()
        {
            RoomObj room = RandomRoom();
            if (room == null)
            {
                return Vector3.zero;
            }
            _currentRoom = room;
            _targetRoom = RandomNeighbour(room);
            return room.RandomPoint();
        }

        /// <summary>Chooses the next room to walk to from the current one and returns its centre.</summary>
        public static Vector3 GetNextRoomPoint()
        {
            if (_currentRoom == null)
            {
                _currentRoom = RandomRoom();
            }
            _targetRoom = RandomNeighbour(_currentRoom);
            if (_targetRoom == null)
            {
                return _currentRoom != null ? _currentRoom.transform.position : Vector3.zero;
            }
            return _targetRoom.transform.position;
        }

        /// <summary>The walk reached its target room: it becomes the current one.</summary>
        public static void ArriveTargetRoom()
        {
            if (_targetRoom != null)
            {
                _currentRoom = _targetRoom;
                _targetRoom = null;
            }
        }

        private static RoomObj RandomRoom()
        {
            if (rooms.Count == 0)
            {
                return null;
            }
            return rooms[Random.Range(0, rooms.Count)];
        }

        private static RoomObj RandomNeighbour(RoomObj room)
        {
            if (room == null)
            {
                return null;
            }
            if (room.NextRooms.Count == 0)
            {
                // A room that leads nowhere: walk to any other room.
                List<RoomObj> others = rooms.FindAll(r => r != room);
                return others.Count > 0 ? others[Random.Range(0, others.Count)] : null;
            }
            return room.NextRooms[Random.Range(0, room.NextRooms.Count)];
        }
    }
}
