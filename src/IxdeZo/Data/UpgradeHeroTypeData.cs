using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// Upgrade (rebirth) reward shown for one hero class at upgrade Level: HeroType is a HeroType
    /// name, Label1 the reward text, NickName the title gained and RewardSkillId the skill granted
    /// (0 for none).
    /// </summary>
    [Serializable]
    public class UpgradeHeroTypeData
    {
        public string HeroType;
        public int Level;
        public string Label1;
        public string NickName;
        public int RewardSkillId;
    }
}
