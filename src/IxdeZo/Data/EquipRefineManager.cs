using System;
using System.Collections.Generic;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// The refine tables: for each hero class and equipment position, the stats each refine level
    /// gives (a row holds the whole bonus at its level). The current hero's class picks the table.
    /// </summary>
    [Hotfix(HotfixFlag.Stateless), LuaCallCSharp(GenFlag.No)]
    public class EquipRefineManager : Singleton<EquipRefineManager>
    {
        private readonly Dictionary<EquipPos, SortedDictionary<int, RefineData>> curTable = new Dictionary<EquipPos, SortedDictionary<int, RefineData>>();

        /// <summary>
        /// Fills the table of this class from LocalData.RefineDataList.
        /// </summary>
        public void SetRefineTableToUseBasedOnCurHero(HeroType type)
        {
            curTable.Clear();
            foreach (RefineData row in MonoSingleton<LocalData>.Instance.RefineDataList)
            {
                if (!string.IsNullOrEmpty(row.HeroType) && row.HeroType != type.ToString())
                {
                    continue;
                }
                EquipPos pos = (EquipPos)Enum.Parse(typeof(EquipPos), row.Position);
                SortedDictionary<int, RefineData> levels;
                if (!curTable.TryGetValue(pos, out levels))
                {
                    levels = new SortedDictionary<int, RefineData>();
                    curTable.Add(pos, levels);
                }
                levels[row.Level] = row;
            }
        }

        /// <summary>
        /// The bonus of the highest row at or below the level; none at level 0.
        /// </summary>
        internal SLAttribute GetRefineAttribute(EquipPos pos, int level)
        {
            SortedDictionary<int, RefineData> levels;
            RefineData found = null;
            if (curTable.TryGetValue(pos, out levels))
            {
                foreach (KeyValuePair<int, RefineData> kv in levels)
                {
                    if (kv.Key > level)
                    {
                        break;
                    }
                    found = kv.Value;
                }
            }
            return found == null ? new SLAttribute() : new SLAttribute(found);
        }

        /// <summary>
        /// The row of this level at the position, or null past the table's end.
        /// </summary>
        internal RefineData GetRefineData(EquipPos pos, int level)
        {
            SortedDictionary<int, RefineData> levels;
            RefineData row = null;
            if (curTable.TryGetValue(pos, out levels))
            {
                levels.TryGetValue(level, out row);
            }
            return row;
        }

        /// <summary>
        /// How many of the current hero's positions are refined to at least this level.
        /// </summary>
        public int GetReachedRefineNum(int level)
        {
            int num = 0;
            foreach (RefineInfo info in User.Me.CurHero.PosRefineData.Values)
            {
                if (info != null && info.CurLevel >= level)
                {
                    num++;
                }
            }
            return num;
        }
    }
}
