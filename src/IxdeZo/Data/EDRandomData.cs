/*
 * Serializable rows for weighted random draws. Genius and item rows each pair an id,
 * ThisRandomType, with one integer weight per draw mode: store, gold or silver, single or ten.
 * EDRandomHelper reads these rows from LocalData lists and turns them into RandomObject entries.
 */
using System;
using FensaVel.Guider;
using System.Xml.Serialization;

namespace IxdeZo.Data
{
    [Serializable]
    public class DisCountRandomClass : RandomObject
    {
        public float DiscountNum;
        public string DiscountLabel;
    }

    [Serializable]
    public class GeniusRandomClass
    {
        public int ThisRandomType;
        public int GoldTenceWeight;
        public int GoldOnceWeight;
        public int SilverOnceWeight;
        public int SilverTenceWeight;
        public int StoreWeight;
    }

    [Serializable]
    public class ItemRandomClass
    {
        public int ThisRandomType;
        public int GoldTenceWeight;
        public int GoldOnceWeight;
        public int SilverOnceWeight;
        public int SilverTenceWeight;
        public int StoreWeight;
    }


    [Serializable]
    public class SilverDiamondRewardData
    {
        public int DiamondNum;
        /// <summary>
        /// GetRandomDiamondReward uses this as the draw weight for DiamondNum in every case, and
        /// skips the row when the weight is 0 or less.
        /// </summary>
        public int GoldTenceWeight;
    }

    [Serializable]
    public class AllRandomData
    {
        public int ThisRandomType;
        public int GoldTence;
        public int GoldOnce;
        public int SilverOnce;
        public int SilverTence;


    }
}
