using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// One guild tech level (row i is level i + 1). The same level exists for the HP tech and the
    /// damage tech: CostGold is the guild gold either one costs, HPValue and DamageValue the bonus
    /// each gives.
    /// </summary>
    [Serializable]
    public class GuildTechSetting
    {
        public int TechLevel;
        public int CostGold;
        public float HPValue;
        public float DamageValue;
    }
}
