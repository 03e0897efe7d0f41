using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// One genius (talent) row. QualityLevel, GeniusType and GeniusOccupationType are enum names
    /// stored as text; Sources is a '#'-separated list of GeniusSourceType names. The bonus at a
    /// level is BonusBaseValue plus BonusDeltaValue per level above InitLevel. RequestNum is how
    /// many fragments one guild request asks for, GiftNum how many gifts a member may send to one
    /// request.
    /// </summary>
    [Serializable]
    public class GeniusData
    {
        public int Id;
        public string Name;
        public string QualityLevel;
        public string GeniusType;
        public string GeniusOccupationType;
        public string GeniusBaseDes;
        public string CommonDescribe;
        public float BonusBaseValue;
        public float BonusDeltaValue;
        public int InitLevel;
        public int FirstOccurStage;
        public int Weight;
        public int DiamondPrice;
        public int GoldPrice;
        public int GuildGoldGet;
        public int ChangeFragNum;
        public string Sources;
        public int RequestNum;
        public int GiftNum;
    }
}
