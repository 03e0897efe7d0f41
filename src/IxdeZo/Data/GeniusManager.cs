/*
 * Builds an in-memory talent catalogue from LocalData tables and serves lookups, upgrade costs and
 * random draws over it. InitLocalData must run first, because it fills AllGeniusList, the
 * quality-to-fight-power map and the physical and magic super pools that the lookup and draw
 * methods read. Each draw builds or picks a list of RandomObject candidates, asks
 * RandomHelper.GetRandomList for one item, takes the first result and resolves its Id back through
 * GetGeniusInfoById. The remaining methods read the current hero on User.Me to total the equipped
 * talent power and to count unlocked talents per level for achievements.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    /// <summary>
    /// 天赋管理器
    /// </summary>
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    public class GeniusManager : Singleton<GeniusManager>
    {
        /// <summary>
        /// This catalogue is searched by every lookup and general draw, and InitLocalData appends
        /// to it.
        /// </summary>
        public List<GeniusInfo> AllGeniusList = new List<GeniusInfo>();
        /// <summary>
        /// Holds only the super-pool rows with positive weight, which serve as draw candidates.
        /// </summary>
        public List<RandomObject> PhysicalSR = new List<RandomObject>();
        public List<RandomObject> MagicSR = new List<RandomObject>();
        /// <summary>
        /// Holds every super-pool Id, including zero-weight rows that are never drawn.
        /// </summary>
        public List<int> PhysicalSuperGeniusId = new List<int>();
        public List<int> MagicSuperGeniusId = new List<int>();
        public Dictionary<ObscuredInt, ObscuredInt> GeniusFightPowerDic = new Dictionary<ObscuredInt, ObscuredInt>();

        public int GetCurrentGeniusFightPower()
        {
            var num = 0;
            // A slot with a null value adds nothing, so an empty slot set gives 0.
            foreach (var data in User.Me.CurHero.GeniusSlotInfo)
            {
                num += data.Value == null ? 0 : (int)data.Value.GeniusFightPower;
            }

            return num;
        }

        #region 本地数据方法
        [SingletonData("Init")]
        public override void InitLocalData()
        {
            GeniusFightPowerDic.Clear();
            PhysicalSR.Clear();
            MagicSR.Clear();
            MagicSuperGeniusId.Clear();
            PhysicalSuperGeniusId.Clear();

            #region 本地表格收集
            // 所有天赋
            foreach (var geniusData in LocalData.Instance.GeniusDataList)
            {
                var t = new GeniusInfo(geniusData);
                AllGeniusList.Add(t);
            }

            // 天赋战力
            LocalData.Instance.GeniusPowerList.ForEach((GeniusPowerData t) =>
            {
                // Keyed by QualityLevel, so a quality that repeats in the table makes
                // Dictionary.Add throw.
                GeniusFightPowerDic.Add(t.QualityLevel, t.Value);
            });

            // 物理天赋库，魔法天赋库
            foreach (var physical in LocalData.Instance.PhysicalSR)
            {
                PhysicalSuperGeniusId.Add(physical.Id);
                if (physical.Weight > 0)
                    PhysicalSR.Add(physical);
            }

            foreach (var magic in LocalData.Instance.MagicSR)
            {
                MagicSuperGeniusId.Add(magic.Id);
                if (magic.Weight > 0)
                    MagicSR.Add(magic);
            }
            #endregion

        }


        #endregion


        #region 逻辑方法

        /// <summary>
        /// 获取天赋最大等级
        /// </summary>
        /// <returns></returns>
        public int GetGeniusMaxLevel(int quality)
        {
            // The max level is the number of upgrade rows for that quality: five rows for quality
            // 3 gives 5, and an unknown quality gives 0.
            return LocalData.Instance.GeniusUpgradeDataList.FindAll(t => t.Quality == quality).Count;
        }

        /// <summary>
        /// 根据天赋Id获取数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public GeniusInfo GetGeniusInfoById(int id)
        {
            // A linear search that returns the first match; when nothing matches, List.Find gives
            // the type's default value.
            return AllGeniusList.Find(g => g.Id == id);
        }
        
        /// <summary>
        /// 到达某天赋等级需要的碎片数量
        /// </summary>
        /// <param name="qualityNum">品质</param>
        /// <param name="level">等级</param>
        /// <returns></returns>
        public int GetGeniusUpgradeNum(int qualityNum, int level)
        {
            // Finds the one row matching both quality and level and reads its fragment count.
            return LocalData.Instance.GeniusUpgradeDataList.Find(t => t.Quality == qualityNum && t.Level == level).FragNeed;
        }

        /// <summary>
        /// 随机抽取一个天赋
        /// 受天赋权重的影响
        /// </summary>
        /// <returns></returns>
        public GeniusInfo GetRandomGenius()
        {
            //把全量天赋放到一个列表中
            var dicList = new List<RandomObject>();
            for (int i = 0; i < AllGeniusList.Count; i++)
            {
                var t = new RandomObject();
                t.Id = AllGeniusList[i].Id;
                t.Weight = AllGeniusList[i].Weight;
                // A zero or negative weight keeps a talent out of the draw.
                if (t.Weight > 0)
                    dicList.Add(t);
            }

            // Asks for one entry and uses its Id to fetch the full GeniusInfo.
            var selectId = RandomHelper.GetRandomList(dicList, 1)[0].Id;
            return GetGeniusInfoById(selectId);
        }

        /// <summary>
        /// 随机一个物理/魔法天赋（受luckweight影响）
        /// </summary>
        /// <param name="type"></param>
        /// <param name="luckWeight"></param>
        /// <returns></returns>
        public GeniusInfo GetRandomGenius(HeroType type, int luckWeight)
        {
            var preWeight = 1000;
            var weight = preWeight + luckWeight;
            // UnityEngine.Random.Range with ints excludes the upper bound, so results run from 1
            // to weight-1. With luckWeight 0 that is 1..999, always below 1000, so the general
            // draw is used; with luckWeight 200 the values 1000..1199 (200 of 1199) reach the
            // super pools.
            var weightResult = UnityEngine.Random.Range(1, weight);
            if (weightResult < preWeight)
            {
                return GetRandomGenius();
            }

            // Archer and Warrior draw from the physical super pool, and every other hero type
            // falls through to the magic pool.
            if (type == HeroType.Archer || type == HeroType.Warrior)
            {
                var selectId = RandomHelper.GetRandomList(PhysicalSR, 1)[0].Id;
                return GetGeniusInfoById(selectId);
            }

            var magicSelectId = RandomHelper.GetRandomList(MagicSR, 1)[0].Id;
            return GetGeniusInfoById(magicSelectId);
        }

        /// <summary>
        /// 按品质筛选抽天赋
        /// </summary>
        /// <param name="qualityLevel"></param>
        /// <returns></returns>
        public GeniusInfo GetRandomGenius(int qualityLevel)
        {
            //把全量天赋放到一个列表中
            var dicList = new List<RandomObject>();
            for (int i = 0; i < AllGeniusList.Count; i++)
            {
                var t = new RandomObject();
                t.Id = AllGeniusList[i].Id;
                t.Weight = AllGeniusList[i].Weight;
                // Keeps talents at or above the requested quality, compared as ints.
                if (t.Weight > 0 && (int)AllGeniusList[i].QualityLevel >= qualityLevel)
                    dicList.Add(t);
            }
            var selectId = RandomHelper.GetRandomList(dicList, 1)[0].Id;
            return GetGeniusInfoById(selectId);
        }

        /// <summary>
        /// 按品质和职业筛选抽天赋
        /// </summary>
        /// <param name="qualityLevel"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public GeniusInfo GetRandomGenius(int qualityLevel, GeniusOccupationType type)
        {
            //把全量天赋放到一个列表中
            var dicList = new List<RandomObject>();
            for (int i = 0; i < AllGeniusList.Count; i++)
            {
                var t = new RandomObject();
                t.Id = AllGeniusList[i].Id;
                t.Weight = AllGeniusList[i].Weight;

                if (t.Weight > 0 && (int)AllGeniusList[i].QualityLevel >= qualityLevel)
                {
                    // Universe talents qualify for every occupation, along with those that match
                    // the requested type.
                    if (AllGeniusList[i].GeniusOccupationType == GeniusOccupationType.Universe ||
                        AllGeniusList[i].GeniusOccupationType == type)
                        dicList.Add(t);
                }
            }
            var selectId = RandomHelper.GetRandomList(dicList, 1)[0].Id;
            return GetGeniusInfoById(selectId);
        }

        /// <summary>
        /// 抽物理首抽必得一个天赋
        /// </summary>
        /// <returns></returns>
        public GeniusInfo GetPhysicalFirstGenius()
        {
            var firstList = LocalData.Instance.PhysicalFirstList;
            // Draws straight from the table's first-draw list, without the positive-weight filter
            // that the other draws apply.
            var selectId = RandomHelper.GetRandomList(firstList, 1)[0].Id;
            return GetGeniusInfoById(selectId);
        }

        /// <summary>
        /// 抽魔法首抽必得一个天赋
        /// </summary>
        /// <returns></returns>
        public GeniusInfo GetMagicFirstGenius()
        {
            var firstList = LocalData.Instance.MagicFirstList;
            // Works like the physical version but reads MagicFirstList.
            var selectId = RandomHelper.GetRandomList(firstList, 1)[0].Id;
            return GetGeniusInfoById(selectId);
        }
        #endregion

        #region 成就数据获取

        /// <summary>
        /// 获取成就数据
        /// </summary>
        /// <returns></returns>
        public MultiTaskData GetTaskData()
        {
            var dic = new Dictionary<int, int>();
            // Locked talents are dropped before any counting.
            var unlockList = User.Me.CurHero.GeniusList.FindAll(t => t.IsUnlocked);

            // Keys 1 to 6 each count the unlocked talents whose level is at least the key, since
            // CurrentLevel > i means level >= i+1. Unlocked levels 1, 3 and 6 give 3, 2, 2, 1, 1,
            // 1.
            for (int i = 0; i < 6; i++)
            {
                dic.Add(i+1,unlockList.FindAll(t => (int)t.CurrentLevel > i).Count);
            }

            return new MultiTaskData()
            {
                ValueDic = dic
            };
        }

        #endregion
    }

}
