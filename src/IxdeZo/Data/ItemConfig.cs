using System;
using System.Collections.Generic;
using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// The item, equipment, refine and fashion tables: the asset Resources/Config/ItemConfig. The
    /// 'localdata' bundle holds no such tables, so ItemManager, EquipManager, EquipRefineManager and
    /// FashionManager read their rows from here in their [SingletonData("Init")] methods.
    /// </summary>
    public class ItemConfig : ScriptableObject
    {
        private const string AssetPath = "Config/ItemConfig";
        private static ItemConfig _instance;

        public List<ItemData> ItemDataList = new List<ItemData>();
        public List<ChooseRewardData> ChooseRewardDataList = new List<ChooseRewardData>();

        public List<EquipData> EquipDataList = new List<EquipData>();
        public List<ColorAttriData> ColorAttriDataList = new List<ColorAttriData>();
        public List<ColorRelateData> ColorRelateDataList = new List<ColorRelateData>();
        public List<EquipDisplayLevel> EquipDisplayLevelList = new List<EquipDisplayLevel>();
        public List<MakeEquipData> MakeEquipDataList = new List<MakeEquipData>();

        public List<RefineData> RefineDataList = new List<RefineData>();

        public List<FashionData> FashionDataList = new List<FashionData>();

        public static ItemConfig Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = Resources.Load<ItemConfig>(AssetPath);
                    if (_instance == null)
                    {
                        Debug.LogError("ItemConfig: no asset at Resources/" + AssetPath);
                        _instance = CreateInstance<ItemConfig>();
                    }
                }
                return _instance;
            }
        }
    }

    /// <summary>
    /// One bag item. ItemType, FromType name enum values; UsedValue is the item's parameter (drop
    /// group of a RandomBox, jewel level of a JewelChooseBox, reward group of a ChooseBox, exp of an
    /// ExpPotion).
    /// </summary>
    [Serializable]
    public class ItemData
    {
        public int ID;
        public string Name;
        public string Description;
        public string ItemType;
        public float UsedValue;
        public int DiamondPrice;
        public int GoldPrice;
        public int CommonDiamondPrice;
        public int SellPrice;
        public bool CannotSell;
        public string FromType;
        public int FromDungeonId;
        public bool NeedRemain;
        public int Quality;
        public string SmallIcon;
    }

    /// <summary>
    /// One choice of a choose box: GroupId is the box's UsedValue, RewardType a CommonRewardType name.
    /// </summary>
    [Serializable]
    public class ChooseRewardData
    {
        public int GroupId;
        public string RewardType;
        public int RewardId;
        public int Value;
    }

    /// <summary>
    /// Refine level Level of one position, for one hero class (HeroType name; empty for all): the
    /// whole stat bonus at that level, and how it is reached from the level below: RankNum steps of
    /// GoldCost gold each.
    /// </summary>
    [Serializable]
    public class RefineData : RefineAttriData
    {
        public string HeroType;
        public string Position;
        public int Level;
        public int RankNum;
        public int GoldCost;
    }

    /// <summary>
    /// One fashion piece. Position names a FashionPos, MatchedType a MatchedHeroType; BonusAttri is
    /// "Attri#value$Attri#value" over SLAttri names.
    /// </summary>
    [Serializable]
    public class FashionData
    {
        public int FashionId;
        public string Name;
        public string Position;
        public int PosId;
        public int RewardId;
        public int Price;
        public string MatchedType;
        public string Des;
        public string BonusAttri;
    }
}
