using System;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// One upgrade title of a class (UpgradeHeroTypeData): at which upgrade level it comes, its
    /// label, nickname and the skill it rewards (none when RewardSkillId is 0).
    /// </summary>
    public class HeroTypeRewadLabel
    {
        public HeroTypeRewadLabel(UpgradeHeroTypeData data)
        {
            TheHeroType = (HeroType)Enum.Parse(typeof(HeroType), data.HeroType);
            Level = data.Level;
            Label1 = data.Label1;
            NickName = data.NickName;
            rewardSkillId = data.RewardSkillId;
        }

        private readonly int rewardSkillId;

        public HeroType TheHeroType { get; private set; }

        public ObscuredInt Level { get; private set; }

        public string Label1 { get; private set; }

        public string NickName { get; private set; }

        /// <summary>
        /// A copy of the rewarded skill from the skill table.
        /// </summary>
        public SkillInfo RewardSkill
        {
            get
            {
                if (rewardSkillId == 0)
                {
                    return null;
                }
                var skill = Singleton<SkillManager>.Instance.AllSkillList.Find(t => t.Id == rewardSkillId);
                return skill != null ? skill.GetCopy() : null;
            }
        }
    }
}
