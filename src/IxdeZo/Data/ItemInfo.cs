using System;
using CodeStage.AntiCheat.ObscuredTypes;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// One kind of bag item, built once per ItemData row by ItemManager. The hero's ItemInfoList is
    /// keyed by these objects, so two infos of the same ID count as the same key.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class ItemInfo
    {
        private readonly ItemData data;

        public ItemInfo(ItemData data)
        {
            this.data = data;
            ID = data.ID;
            Name = data.Name;
            Description = data.Description;
            ThisItemType = string.IsNullOrEmpty(data.ItemType) ? ItemType.Normal : (ItemType)Enum.Parse(typeof(ItemType), data.ItemType);
            FromType = string.IsNullOrEmpty(data.FromType) ? ItemFromType.InCommonStage : (ItemFromType)Enum.Parse(typeof(ItemFromType), data.FromType);
            UsedValue = data.UsedValue;
            DiamondPrice = data.DiamondPrice;
            GoldPrice = data.GoldPrice;
            CommonDiamondPrice = data.CommonDiamondPrice;
            SellPrice = data.SellPrice;
        }

        public int ID { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public ItemType ThisItemType { get; private set; }

        /// <summary>
        /// The item's parameter: drop group, jewel level, choose group or exp, by ThisItemType.
        /// </summary>
        public float UsedValue { get; private set; }

        public ObscuredInt DiamondPrice { get; private set; }

        public ObscuredInt GoldPrice { get; private set; }

        /// <summary>
        /// Diamonds for buying one from the "where to get" popup.
        /// </summary>
        public ObscuredInt CommonDiamondPrice { get; private set; }

        /// <summary>
        /// Gold for selling one.
        /// </summary>
        public ObscuredInt SellPrice { get; private set; }

        public bool CannotSell { get { return data.CannotSell; } }

        public ItemFromType FromType { get; private set; }

        public int FromDungeonId { get { return data.FromDungeonId; } }

        /// <summary>
        /// Whether GameCountManager checks the held count against gained minus used.
        /// </summary>
        public bool NeedRemain { get { return data.NeedRemain; } }

        public int Quality { get { return data.Quality; } }

        public string SmallIcon { get { return data.SmallIcon; } }

        public override bool Equals(object obj)
        {
            ItemInfo other = obj as ItemInfo;
            return other != null && other.ID == ID;
        }

        public override int GetHashCode()
        {
            return ID;
        }
    }
}
