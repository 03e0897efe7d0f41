/*
 * At Awake, picks one map variant at random from the assigned set and gives its baked graph bytes
 * to AstarPath as the startup cache. InitializeMap then runs coroutines that instantiate
 * decoration prefabs one per frame, then rooms with their doors, reporting progress from 0 to 0.5
 * for items and from 0.5 to 1 for rooms. After every room and door exists, a second pass links
 * each room to the others and to the doors, and MoveAPI is initialized.
 */
using com.alriro.lib.core;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System.IO;

namespace IxdeZo.Map.FileMap
{
    /// <summary>
    /// One map variant: its room layout, its decoration placements and its pathfinding graph bytes.
    /// </summary>
    public class MapDataObject : ScriptableObject
    {
        public RoomDatasObject RoomData;
        public MapItemData[] ItemDatas;
        public TextAsset MapBytes;
    }

    [CreateAssetMenu]
    public class MapDataObjects : ScriptableObject
    {
        public MapDataObject[] MapDataObjectItems;
    }

    [ExecutionOrder(-300)]
    [RequireComponent(typeof(AstarPath))]
    public class MapBuilder : MonoSingleton<MapBuilder>
    {
        private AstarPath _astarPath;
        public static readonly string RootName = "Levels";
        public MapDataObjects MapDataObjectItems;
        public Material SceneMaterial;
        public Material BackMaterial;
        private MapDataObject mapDataObject = null;
        private Action<float> _bulidMapProgressAction;

        void Awake()
        {
            RoomMgr.Reset();
            _astarPath = GetComponent<AstarPath>();
            mapDataObject = GetRandomMapDataObjectBy(MapDataObjectItems);
            // The chosen map's bytes become the graph cache AstarPath reads at startup, so the
            // pathfinding graph matches the layout built later.
            _astarPath.astarData.file_cachedStartup = mapDataObject.MapBytes;
        }

        /// <summary>
        /// Call only after Awake has chosen mapDataObject. LoadProgress may be null.
        /// </summary>
        public void InitializeMap(Action<float> LoadProgress)
        {
            _bulidMapProgressAction = LoadProgress;
            StartCoroutine(BuildMap(mapDataObject.ItemDatas));
        }

        void Start()
        {
        }


        private MapDataObject GetRandomMapDataObjectBy(MapDataObjects obj)
        {
            // The integer Random.Range excludes its maximum, giving an index from 0 to Length-1.
            // An empty array throws IndexOutOfRangeException.
            return obj.MapDataObjectItems[UnityEngine.Random.Range(0, obj.MapDataObjectItems.Length)];
        }

        IEnumerator BuildMap(MapItemData[] mapItemDatas)
        {
            PrefabBuilder.Begin(this.transform);
            int totalCount = mapItemDatas.Length;
            int curCount = 0;
            for (int i = 0; i < mapItemDatas.Length; i++)
            {
                // Path.Combine uses the platform separator; LevelID 2 gives "Levels" joined with
                // "2".
                string path = Path.Combine(MapBuilder.RootName, mapItemDatas[i].LevelID.ToString());
                string name = mapItemDatas[i].ItemID.ToString();
                GameObject go = PrefabBuilder.Builder(path, name);
                MapItemTransform item = go.GetComponent<MapItemTransform>();
                item.UnSerialize(mapItemDatas[i]);
                curCount += 1;
                if (_bulidMapProgressAction != null)
                {
                    // Example: with 10 items, the 4th reports 0.2 and the last reports 0.5.
                    _bulidMapProgressAction(((curCount * 0.5f) / totalCount));
                }
                // Building one item per frame spreads the work over frames.
                yield return new WaitForEndOfFrame();
            }
            PrefabBuilder.End();
            // Room building starts only after every item is placed.
            StartCoroutine(BuildRooms(mapDataObject.RoomData));
        }

        IEnumerator BuildRooms(RoomDatasObject roomDatas)
        {
            // Both dictionaries are keyed by byte ID across the whole map, so a repeated room ID
            // or door ID makes Add throw.
            Dictionary<byte, RoomObj> roomDictionary = new Dictionary<byte, RoomObj>();
            Dictionary<byte, DoorObj> doorDictionary = new Dictionary<byte, DoorObj>();
            PrefabBuilder.Begin(this.transform);
            int totalCount = roomDatas.RoomDatas.Length;
            int curCount = 0;
            for (int i = 0; i < roomDatas.RoomDatas.Length; i++)
            {
                RoomData roomData = roomDatas.RoomDatas[i];
                List<DoorObj> doors = new List<DoorObj>();
                //door
                for (int a = 0; a < roomData.DoorDatas.Length; a++)
                {
                    var doorId = roomData.DoorDatas[a].DoorID;
                    var DoorObj = PrefabBuilder.Builder<DoorObj>();
                    DoorObj.UnSerialize(roomData.DoorDatas[a]);
                    doorDictionary.Add(doorId, DoorObj);
                    doors.Add(DoorObj);
                }
                //初始化房间
                RoomObj room = PrefabBuilder.Builder<RoomObj>();
                room.ID = roomData.RoomID;
                room.transform.position = roomData.Position;
                roomDictionary.Add(room.ID, room);
                curCount += 1;
                if (_bulidMapProgressAction != null)
                {
                    // Example: with 4 rooms, progress goes 0.625, 0.75, 0.875, 1.0.
                    _bulidMapProgressAction(0.5f + (((curCount * 0.5f) / totalCount)));
                }
                yield return new WaitForEndOfFrame();
            }
            PrefabBuilder.End();
            // The second pass runs once every room and door exists, so a room can be linked to
            // rooms built after it.
            for (int i = 0; i < roomDatas.RoomDatas.Length; i++)
            {
                RoomData data = roomDatas.RoomDatas[i];
                RoomObj room = roomDictionary[data.RoomID];
                room.UnSerialize(data, roomDictionary, doorDictionary);
            }
            MoveAPI.Initialize();
        }
    }
}
