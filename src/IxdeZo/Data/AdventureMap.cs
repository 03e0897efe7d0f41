/*
 * Holds one adventure map's grids keyed by grid id and answers queries over them. The constructor
 * starts an empty GridMap and AddNewGrid fills it. Both query methods read consecutive id ranges
 * out of GridMap, so every id in a queried range has to have been added first.
 */
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace IxdeZo.Data
{
    [Hotfix]
    [LuaCallCSharp(GenFlag.No)]
    public class AdventureMap 
    {
        public int MapId;
        public string MapName;
        public string MapBgName;
        public Dictionary<int, AdventureGrid> GridMap;

        public AdventureMap(int mapId,string name,string bgName)
        {
            MapId = mapId;
            MapName = name;
            MapBgName = bgName;
            GridMap = new Dictionary<int, AdventureGrid>();
        }

        /// <summary>
        /// A grid whose id is already present is logged and dropped, so the first grid added for an
        /// id is the one kept.
        /// </summary>
        public void AddNewGrid(AdventureGrid grid)
        {
            if (!GridMap.ContainsKey(grid.GridId))
                GridMap.Add(grid.GridId,grid);
            else
            {
                Debug.Log("grid already existed : mapId = "+MapId +"gridId = "+grid.GridId);
            }
                
        }

        /// <summary>
        ///     获取一组网格
        /// </summary>
        public List<AdventureGrid> GetGridGroups(int index)
        {
            var gridGroups = new List<AdventureGrid>();
            // Groups are 20 consecutive ids starting at 1: index 0 yields ids 1 to 20 and index 2
            // yields 41 to 60. An id in the range that was never added throws
            // KeyNotFoundException.
            for (int i = index*20 + 1; 
                i <= index*20 + 20; i++)
            {
                gridGroups.Add(GridMap[i]);
            }
            return gridGroups;
        }

        /// <summary>
        ///     获取地图上的事件类或图腾类网格
        /// </summary>
        public List<AdventureGrid> GetMissedEventGridGroups(int start,int end,List<int> exceptGrids)
        {
            var gridGroups = new List<AdventureGrid>();
            // Both bounds are exclusive, so start 3 and end 8 scan ids 4 to 7.
            for (int i = start+1; i < end; i++)
            {
                if (Singleton<AdventureManager>.Instance.EventGridTypes.Contains(GridMap[i].GridType) ||
                    Singleton<AdventureManager>.Instance.TotemGridTypes.Contains(GridMap[i].GridType))
                {
                    if(!exceptGrids.Contains(GridMap[i].GridId))
                        gridGroups.Add(GridMap[i]);
                }
            }
            return gridGroups;
        }
    }
}
