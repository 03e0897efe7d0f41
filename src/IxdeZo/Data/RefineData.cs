using System;

namespace IxdeZo.Data
{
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
}
