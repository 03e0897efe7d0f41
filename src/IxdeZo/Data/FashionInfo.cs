using System;
using System.Collections.Generic;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// One fashion piece (a FashionData row): its slot, look (PosId), class, price and the stat
    /// bonuses (fractions) it gives while worn.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class FashionInfo
    {
        private readonly FashionData data;

        public FashionInfo(FashionData fashionData)
        {
            data = fashionData;
            FaPosition = (FashionPos)Enum.Parse(typeof(FashionPos), data.Position);
            MatchedType = string.IsNullOrEmpty(data.MatchedType) ? MatchedHeroType.All : (MatchedHeroType)Enum.Parse(typeof(MatchedHeroType), data.MatchedType);
            BonusDic = new Dictionary<SLAttri, float>();
            if (!string.IsNullOrEmpty(data.BonusAttri))
            {
                foreach (string pair in data.BonusAttri.Split('$'))
                {
                    string[] parts = pair.Split('#');
                    BonusDic.Add((SLAttri)Enum.Parse(typeof(SLAttri), parts[0]), float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture));
                }
            }
        }

        public int FasionId { get { return data.FashionId; } }

        public string FaName { get { return data.Name; } }

        public string Des { get { return data.Des; } }

        public FashionPos FaPosition { get; private set; }

        /// <summary>
        /// The look of the piece within its slot (sprite and model part id).
        /// </summary>
        public int PosId { get { return data.PosId; } }

        public int RewardId { get { return data.RewardId; } }

        public int Price { get { return data.Price; } }

        public MatchedHeroType MatchedType { get; private set; }

        public bool MatchCurHero
        {
            get { return MatchedType == MatchedHeroType.All || (int)MatchedType == (int)User.Me.CurHero.HeroType; }
        }

        public Dictionary<SLAttri, float> BonusDic { get; private set; }

        /// <summary>
        /// The current hero has no piece of this id yet, neither in the bag nor worn.
        /// </summary>
        public bool IsNew
        {
            get
            {
                HeroInfo hero = User.Me.CurHero;
                if (hero == null)
                {
                    return false;
                }
                if (hero.BagFashionList.Exists(t => t != null && t.FasionId == FasionId))
                {
                    return false;
                }
                foreach (FashionInfo worn in hero.BodyFashionList.Values)
                {
                    if (worn != null && worn.FasionId == FasionId)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public FashionInfo GetCopy()
        {
            return new FashionInfo(data);
        }
    }
}
