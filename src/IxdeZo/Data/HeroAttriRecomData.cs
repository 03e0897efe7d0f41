using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// Recommended spread of free attribute points for one hero class (HeroType is a HeroType
    /// name): the share of each point that goes to each first-level attribute.
    /// </summary>
    [Serializable]
    public class HeroAttriRecomData
    {
        public string HeroType;
        public float Strength;
        public float Agility;
        public float Intelligence;
        public float Spirit;
        public float Stamina;
        public float Luck;
    }
}
