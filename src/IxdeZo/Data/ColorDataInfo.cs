/*
 * Holds serializable data records for equipment quality tables: attribute values per quality
 * level, display level and jewel count, color ratios and melt values, and make-equipment rows.
 * MakeEquipDataInfo is a typed, Lua-accessible make-equipment entry whose final level is computed
 * from the current hero's progress.
 */
using System;
using System.Linq;
using XLua;

namespace IxdeZo.Data
{
    [Serializable]
    public class ColorAttriData
    {
        public int QualityLevel;
        public float Strength;
        public float Agility;
        public float Intelligence;
        public float Spirit;
        public float Stamina;
        public float Luck;
    }
    [Serializable]
    public class EquipDisplayLevel
    {
        public int QualityLevel;
        public int DisplayLevel;
        public int JewelNum;
    }

    [Serializable]
    public class ColorRelateData
    {
        public string ColorType;
        public float RatioValue;
        public float NewEquipChance;
        public int MeltValue;
    }

    [Serializable]
    public class MakeEquipData
    {
        public int ID;
        public int MeltValue;
        /// <summary>
        /// Stored as text here, whereas MakeEquipDataInfo holds the color as an EquipColor.
        /// </summary>
        public string Color;
        public int ExtraLevel;
        public float Chance;
        public int DiamondPrice;
    }

    [LuaCallCSharp(GenFlag.No)]
    public class MakeEquipDataInfo
    {
        public int ID;
        public int MeltValueCost;
        public EquipColor MakeColor;
        public int ExtraLv;
        public float Chance;
        public int DiamondPrice;

        public MakeEquipDataInfo(int id, int meltCost, EquipColor color, int extraLv, float chance, int diamondPrice)
        {
            ID = id; MeltValueCost = meltCost; MakeColor = color;
            ExtraLv = extraLv; Chance = chance; DiamondPrice = diamondPrice;
        }

        /// <summary>
        /// Takes the drop level of the stage matching the hero's highest stage, or the hero level
        /// rounded down to a multiple of five (level 23 gives 20), whichever is larger, then adds
        /// ExtraLv.
        /// </summary>
        public int FinalLevel
        {
            get { return Math.Max(Singleton<StageManager>.Instance.StageInfoList.Find(t => t.ID == (int)User.Me.CurHero.CurMaxStage).EDropLevel, (int)User.Me.CurHero.CurLevel / 5 * 5) + ExtraLv; }
        }
    }

}
