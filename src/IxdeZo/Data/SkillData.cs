using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// One hero skill row. SkillType, HeroType and RoleSkillType are enum names stored as text and
    /// parsed by SkillInfo. LastSkillId 0 means the skill needs no earlier skill.
    /// </summary>
    [Serializable]
    public class SkillData
    {
        public int ID;
        public string SkillName;
        public string SkillDescribe;
        public string SkillType;
        public string HeroType;
        public string RoleSkillType;
        public float SkillBaseValue;
        public float SkillDeltaValue;
        public float CD;
        public float LastTime;
        public float FixedDamage;
        public float GrowDamage;
        public int UnlockHonour;
        public int NeedUpgradeLevel;
        public int LastSkillId;
        public int SkillRank;
    }
}
