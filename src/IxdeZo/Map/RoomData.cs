/*
 * Serializable records for a room's byte ID, position, doors and NextRooms bytes, and for each
 * door's ID and placement.
 */
using System;
using UnityEngine;

/// <summary>
/// 房间数据
/// </summary>
namespace IxdeZo.Map
{
    [Serializable]
    public class RoomData
    {
        public byte RoomID;
        public Vector3 Position;
        public DoorData[] DoorDatas;
        public byte[] NextRooms;
    }


    //门数据
    [Serializable()]
    public class DoorData
    {
        public byte DoorID;
        public Vector3 Position;
        public Vector3 Rotation;
    }
}
