using System;

namespace IxdeZo.Data
{
    [System.Serializable]
    public class TotemLevelUpCostData
    {
        public int Level;
        public int MatNum;
    }

    [System.Serializable]
    public class TotemRankUpCostData
    {
        public int Rank;
        public int MatNum;
    }
}
