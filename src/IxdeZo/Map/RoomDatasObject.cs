using UnityEngine;

namespace IxdeZo.Map
{
    /// <summary>The stored rooms of one map (MapDataObject.RoomData).</summary>
    public class RoomDatasObject : ScriptableObject
    {
        public RoomData[] RoomDatas = new RoomData[0];
    }
}
