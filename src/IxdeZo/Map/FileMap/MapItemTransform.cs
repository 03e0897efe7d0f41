/*
 * Records a placed decoration's transform, item ID and level ID in MapItemData and restores them;
 * MapBuilder uses the level and item IDs to find the prefab.
 */
using UnityEngine;

/// <summary>
/// 地图装饰预置的序列化接口，在编辑器状态调用Serialize接口装载Transform信息
/// </summary>
namespace IxdeZo.Map.FileMap
{
    [System.Serializable]
    public class MapItemData
    {
        public string ItemID;
        public byte LevelID;
        public Vector3 Position;
        public Vector3 Rotation;
        public Vector3 Scale;
    }
    public class MapItemTransform : MonoBehaviour
    {
        public string ItemID;
        public byte LevelID;
        void Awake()
        {
            // Requires a MeshFilter. A component's name is its GameObject's name, and UnSerialize
            // later overwrites this value.
            ItemID = GetComponent<MeshFilter>().name;
        }

        public MapItemData Serialize()
        {
            Vector3 pos = transform.position;
            Vector3 euler = transform.localEulerAngles;
            Vector3 scale = transform.localScale;
            MapItemData data = new MapItemData()
            {
                Position = pos,
                Rotation = euler,
                Scale = scale,
                ItemID = this.ItemID,
                LevelID = this.LevelID
            };
            return data;
        }

        /// <summary>
        /// Writes world position but local rotation and scale, mirroring Serialize.
        /// </summary>
        public void UnSerialize(MapItemData data)
        {
            transform.position = data.Position;
            transform.localEulerAngles = data.Rotation;
            transform.localScale = data.Scale;
            LevelID = data.LevelID;
            ItemID = data.ItemID;
        }
    }
}
