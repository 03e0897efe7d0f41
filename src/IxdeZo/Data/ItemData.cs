using System;

namespace IxdeZo.Data
{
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
}
