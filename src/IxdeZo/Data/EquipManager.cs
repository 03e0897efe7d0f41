using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// The equipment tables and the making of equipment: drops (CreateEquip), the smithy's three
    /// offers (CreateEquipToMake), store equipment, melting, and the point score of a stat set.
    /// </summary>
    [Hotfix(HotfixFlag.Stateless), LuaCallCSharp(GenFlag.No)]
    public class EquipManager : Singleton<EquipManager>
    {
        private readonly Dictionary<int, EquipData> allEquipData = new Dictionary<int, EquipData>();
        private readonly Dictionary<int, ColorAttriData> colorAttriDic = new Dictionary<int, ColorAttriData>();
        private readonly Dictionary<EquipColor, ColorRelateData> colorRelateDic = new Dictionary<EquipColor, ColorRelateData>();
        private readonly Dictionary<int, EquipDisplayLevel> displayLevelDic = new Dictionary<int, EquipDisplayLevel>();
        private readonly List<MakeEquipDataInfo> makeEquipDataList = new List<MakeEquipDataInfo>();

        /// <summary>
        /// Templates (white, uncoloured) of every piece the current hero's class can wear; set by
        /// SetTableToUseBasedOnCurHero.
        /// </summary>
        public List<EquipInfo> EquipList { get; private set; }

        public EquipManager()
        {
            EquipList = new List<EquipInfo>();
        }

        [SingletonData("Init", new string[] { })]
        public override void InitLocalData()
        {
            LocalData config = MonoSingleton<LocalData>.Instance;
            allEquipData.Clear();
            foreach (EquipData row in config.EquipDataList)
            {
                allEquipData[row.ID] = row;
            }
            colorAttriDic.Clear();
            foreach (ColorAttriData row in config.ColorAttriDataList)
            {
                colorAttriDic[row.QualityLevel] = row;
            }
            colorRelateDic.Clear();
            foreach (ColorRelateData row in config.ColorRelateDataList)
            {
                colorRelateDic[(EquipColor)Enum.Parse(typeof(EquipColor), row.ColorType)] = row;
            }
            displayLevelDic.Clear();
            foreach (EquipDisplayLevel row in config.EquipDisplayLevelList)
            {
                displayLevelDic[row.QualityLevel] = row;
            }
            makeEquipDataList.Clear();
            foreach (MakeEquipData row in config.MakeEquipDataList)
            {
                makeEquipDataList.Add(new MakeEquipDataInfo(row.ID, row.MeltValue, (EquipColor)Enum.Parse(typeof(EquipColor), row.Color),
                    row.ExtraLevel, row.Chance, row.DiamondPrice));
            }
        }

        /// <summary>
        /// Makes EquipList the pieces of this class (and those for all classes).
        /// </summary>
        public void SetTableToUseBasedOnCurHero(HeroType type)
        {
            EquipList.Clear();
            foreach (EquipData row in allEquipData.Values)
            {
                if (Fits(row, type))
                {
                    EquipList.Add(new EquipInfo(row));
                }
            }
        }

        internal EquipData GetEquipData(int id)
        {
            EquipData row;
            if (!allEquipData.TryGetValue(id, out row))
            {
                throw new KeyNotFoundException("no equipment row " + id);
            }
            return row;
        }

        /// <summary>
        /// A new coloured piece of the given level (the nearest level below it when the table has no
        /// such level). freeType lets it be for any class; otherwise it fits the current hero. pos,
        /// when given, fixes the slot.
        /// </summary>
        public EquipInfo CreateEquip(int level, EquipColor color, bool freeType, EquipPos? pos = null)
        {
            List<EquipData> candidates = new List<EquipData>();
            foreach (EquipData row in allEquipData.Values)
            {
                if (!freeType && User.Me.CurHero != null && !Fits(row, User.Me.CurHero.HeroType))
                {
                    continue;
                }
                if (pos.HasValue && row.EquipPosition != pos.Value.ToString())
                {
                    continue;
                }
                candidates.Add(row);
            }
            if (candidates.Count == 0)
            {
                Debug.LogError("CreateEquip: no equipment row fits");
                return null;
            }
            int best = int.MinValue;
            int lowest = int.MaxValue;
            foreach (EquipData row in candidates)
            {
                if (row.QualityLevel <= level && row.QualityLevel > best)
                {
                    best = row.QualityLevel;
                }
                lowest = Math.Min(lowest, row.QualityLevel);
            }
            int useLevel = best == int.MinValue ? lowest : best;
            List<EquipData> atLevel = candidates.FindAll(t => t.QualityLevel == useLevel);
            EquipData chosen = atLevel[UnityEngine.Random.Range(0, atLevel.Count)];
            EquipInfo equip = new EquipInfo(chosen);
            equip.CreateColorAttribute(color);
            equip.SetOwner(User.Me.CurHero);
            return equip;
        }

        /// <summary>
        /// A new offer for smithy slot posId (1..3): a random make row by its chance, the piece it
        /// makes, and its forge point cost (discounted during the make activity). The offer is kept
        /// in the hero's MakeEquipList and MakeEquipMeltCost and saved.
        /// </summary>
        public MakeEquipInfo CreateEquipToMake(int posId)
        {
            MakeEquipDataInfo make = PickMakeData();
            if (make == null)
            {
                return new MakeEquipInfo(null, 0, 0);
            }
            EquipInfo equip = CreateEquip(make.FinalLevel, make.MakeColor, false);
            int cost = make.MeltValueCost;
            if (Singleton<EDActivityManager>.Instance.IsMakeEquipActivity)
            {
                cost = (int)(cost * (float)Singleton<EDActivityManager>.Instance.MakeDiscount);
            }
            HeroInfo hero = User.Me.CurHero;
            hero.MakeEquipList[posId] = equip;
            hero.MakeEquipMeltCost[posId] = cost;
            hero.SaveEquipData();
            return new MakeEquipInfo(equip, cost, make.DiamondPrice);
        }

        /// <summary>
        /// A piece for the mystery store, priced in diamonds by its make row.
        /// </summary>
        public MakeEquipInfo CreateEquipToStore()
        {
            MakeEquipDataInfo make = PickMakeData();
            if (make == null)
            {
                return new MakeEquipInfo(null, 0, 0);
            }
            EquipInfo equip = CreateEquip(make.FinalLevel, make.MakeColor, false);
            return new MakeEquipInfo(equip, make.MeltValueCost, make.DiamondPrice);
        }

        /// <summary>
        /// Melts the bag pieces of the list into forge points. Each melted piece may, by its colour's
        /// NewEquipChance, give a new piece of its level and colour for the current hero; the new
        /// pieces go to the bag and are returned.
        /// </summary>
        public List<EquipInfo> MeltSomeEquip(List<EquipInfo> meltList)
        {
            List<EquipInfo> result = new List<EquipInfo>();
            HeroInfo hero = User.Me.CurHero;
            foreach (EquipInfo equip in meltList)
            {
                if (!equip.RemoveForMelt(hero))
                {
                    continue;
                }
                ColorRelateData relate;
                if (colorRelateDic.TryGetValue(equip.EquipColor, out relate) && UnityEngine.Random.Range(0f, 1f) < relate.NewEquipChance)
                {
                    EquipInfo newEquip = CreateEquip(equip.QualityLevel, equip.EquipColor, false);
                    if (newEquip != null)
                    {
                        result.Add(newEquip);
                    }
                }
            }
            foreach (EquipInfo newEquip in result)
            {
                hero.ForceAddEquipToBag(newEquip, true);
            }
            hero.SaveEquipData();
            Singleton<MessageManager>.Instance.CastEvent("Data", "Melt");
            return result;
        }

        public int GetTotalMeltValue(List<EquipInfo> meltList)
        {
            int total = 0;
            foreach (EquipInfo equip in meltList)
            {
                total += equip.MeltValue;
            }
            return total;
        }

        /// <summary>
        /// The point score of a stat set: attacks and defences count once, the rating stats twice,
        /// HP a tenth.
        /// </summary>
        public int GetPoint(SLAttribute attri)
        {
            float point = attri.HP * 0.1f
                + attri.PhyAttack + attri.MagAttack
                + attri.Armour + attri.MagicRes
                + (attri.Critical + attri.Dodge + attri.Hit + attri.Tenacity) * 2f
                + (attri.Arp + attri.Mgp) * 2f;
            return (int)point;
        }

        /// <summary>
        /// The point score of what a position's refine adds.
        /// </summary>
        public int GetPoint(RefineInfo refine)
        {
            return GetPoint(refine.FinalAttribute);
        }

        internal int GetDisplayLevel(int qualityLevel)
        {
            EquipDisplayLevel row;
            return displayLevelDic.TryGetValue(qualityLevel, out row) ? row.DisplayLevel : qualityLevel;
        }

        internal int GetJewelNum(int qualityLevel)
        {
            EquipDisplayLevel row;
            return displayLevelDic.TryGetValue(qualityLevel, out row) ? row.JewelNum : 0;
        }

        internal ColorAttriData GetColorAttriData(int qualityLevel)
        {
            ColorAttriData row;
            colorAttriDic.TryGetValue(qualityLevel, out row);
            return row;
        }

        internal float GetColorRatio(EquipColor color)
        {
            ColorRelateData row;
            return colorRelateDic.TryGetValue(color, out row) ? row.RatioValue : 1f;
        }

        internal int GetColorMeltValue(EquipColor color)
        {
            ColorRelateData row;
            return colorRelateDic.TryGetValue(color, out row) ? row.MeltValue : 0;
        }

        private static bool Fits(EquipData row, HeroType type)
        {
            return string.IsNullOrEmpty(row.MatchedType) || row.MatchedType == MatchedHeroType.All.ToString() || row.MatchedType == type.ToString();
        }

        private MakeEquipDataInfo PickMakeData()
        {
            if (makeEquipDataList.Count == 0)
            {
                Debug.LogError("EquipManager: no make rows");
                return null;
            }
            float total = 0f;
            foreach (MakeEquipDataInfo row in makeEquipDataList)
            {
                total += row.Chance;
            }
            float roll = UnityEngine.Random.Range(0f, total);
            foreach (MakeEquipDataInfo row in makeEquipDataList)
            {
                roll -= row.Chance;
                if (roll < 0f)
                {
                    return row;
                }
            }
            return makeEquipDataList[makeEquipDataList.Count - 1];
        }
    }
}
