using System;

namespace IxdeZo.Data
{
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
