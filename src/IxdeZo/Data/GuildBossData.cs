/*
 * Serializable row of guild boss settings that GuildBossInfo copies field by field, parsing
 * FashionData.
 */
namespace IxdeZo.Data
{
    using System;

    [Serializable]
    public class GuildBossData
    {
        // Fields
        public int LevelID;
        public int BOSSID;
        public int BOSSLevel;
        public string PrizeType1;
        public int PrizeValue1;
        public int PrizeID1;
        public string PrizeType2;
        public int PrizeValue2;
        public int PrizeID2;
        public string PrizeType3;
        public int PrizeValue3;
        public int PrizeID3;
        /// <summary>
        /// Holds '#'-separated integers, one per FashionPos starting at 1.
        /// </summary>
        public string FashionData;
        public int UltraID;
    }
}
