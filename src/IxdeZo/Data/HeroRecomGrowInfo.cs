using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    /// <summary>
    /// Obscured copy of a hero class's recommended attribute spread. A missing row (null) gives a
    /// spread of zero, so no recommended points are added.
    /// </summary>
    public class HeroRecomGrowInfo
    {
        public ObscuredFloat Strength;
        public ObscuredFloat Agility;
        public ObscuredFloat Intelligence;
        public ObscuredFloat Spirit;
        public ObscuredFloat Stamina;
        public ObscuredFloat Luck;

        public HeroRecomGrowInfo(HeroAttriRecomData data)
        {
            if (data == null)
            {
                return;
            }
            Strength = data.Strength;
            Agility = data.Agility;
            Intelligence = data.Intelligence;
            Spirit = data.Spirit;
            Stamina = data.Stamina;
            Luck = data.Luck;
        }

        /// <summary>
        /// The attributes that num points give when spread as recommended, e.g. a Strength share
        /// of 0.6 and 5 points give 3 Strength.
        /// </summary>
        public FLAttribute GetRecomAttri(int num)
        {
            var att = new FLAttribute();
            att.Strength = (float)Strength * num;
            att.Agility = (float)Agility * num;
            att.Intelligence = (float)Intelligence * num;
            att.Spirit = (float)Spirit * num;
            att.Stamina = (float)Stamina * num;
            att.Luck = (float)Luck * num;
            return att;
        }
    }
}
