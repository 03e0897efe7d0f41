using System.Collections.Generic;
using System.Globalization;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// One level of a dungeon tower, built from a DungeonData row: its boss, the clear rewards and
    /// the chance of each item to drop on a clear or a sweep.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class DungeonInfo
    {
        public int DungeonId { get; private set; }
        public int LevelId { get; private set; }
        public string Name { get; private set; }
        public string SceneName { get; private set; }
        public int BossId { get; private set; }
        public int BossLevel { get; private set; }
        public int UnlockStageId { get; private set; }
        /// <summary>Name of the boss's display prefab in the tower list.</summary>
        public string ModelName { get; private set; }
        public float ClearGold { get; private set; }
        public float ClearExp { get; private set; }

        /// <summary>
        /// Drop chance (0 to 1) of each item, rolled on its own per clear.
        /// </summary>
        public Dictionary<ItemInfo, float> ItemDropChanceDic { get; set; }

        public DungeonInfo(DungeonData data)
        {
            DungeonId = data.DungeonId;
            LevelId = data.LevelId;
            Name = data.Name;
            SceneName = data.SceneName;
            BossId = data.BossId;
            BossLevel = data.BossLevel;
            UnlockStageId = data.UnlockStageId;
            ModelName = data.ModelName;
            ClearGold = data.ClearGold;
            ClearExp = data.ClearExp;
            ItemDropChanceDic = new Dictionary<ItemInfo, float>();
            if (!string.IsNullOrEmpty(data.ItemDropChance))
            {
                // "26:0.25#27:1" gives item 26 at 25% and item 27 always.
                foreach (string part in data.ItemDropChance.Split('#'))
                {
                    if (string.IsNullOrEmpty(part.Trim()))
                    {
                        continue;
                    }
                    string[] pair = part.Split(':');
                    ItemInfo item = Singleton<ItemManager>.Instance.AllItemDic[int.Parse(pair[0].Trim())];
                    ItemDropChanceDic[item] = float.Parse(pair[1].Trim(), CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// A fresh copy of the tower boss at BossLevel, at boss scale.
        /// </summary>
        public MonsterInfo GetDungeonBoss()
        {
            MonsterInfo boss = Singleton<MonsterManager>.Instance.GetMonsterCopyByID(BossId);
            boss.SetBossScale();
            boss.SetLevel(BossLevel);
            return boss;
        }
    }
}
