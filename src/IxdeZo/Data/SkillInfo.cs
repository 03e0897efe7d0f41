/*
 * Holds one skill's table definition together with the current hero's progress in it (level,
 * selection, slot) and works out the values that scale with level. An instance is built either
 * from a table row, which parses three enum strings and starts at level 1, or from saved data,
 * which copies the table fields from the matching entry in SkillManager's AllSkillList and takes
 * only level and selection from the save. Level-up, reset and unlock checks read or change honour
 * on User.Me.CurHero, using CommonData's SkillLevelUpDic, keyed by level, as the cost table.
 */
namespace IxdeZo.Data
{
    using System;
    using CodeStage.AntiCheat.ObscuredTypes;
    using IxdeZo.DataInterface;

    [XLua.LuaCallCSharp(XLua.GenFlag.No), XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    public class SkillInfo : ISkillData
    {
        private bool isSelect;

        public SkillInfo(SkillData skillData)
        {
            this.Id = skillData.ID;
            this.SkillName = skillData.SkillName;
            this.SkillDescribe = skillData.SkillDescribe;
            this.SkillBaseValue = skillData.SkillBaseValue;
            this.CD = skillData.CD;
            this.LastTime = skillData.LastTime;
            this.SkillDeltaValue = skillData.SkillDeltaValue;
            this.UnlockHonourNum = skillData.UnlockHonour;
            this.FixedDamage = skillData.FixedDamage;
            this.GrowDamage = skillData.GrowDamage;
            // Enum.Parse throws if the table string names no member of the enum; the same holds
            // for HeroType and RoleSkillEffect below.
            this.SkillType = (SkillType) Enum.Parse(typeof(SkillType), skillData.SkillType);
            this.SkillHeroType = (HeroType) Enum.Parse(typeof(HeroType), skillData.HeroType);
            this.isSelect = false;
            this.CurrentLevel = 1;
            this.RoleSkillType = (RoleSkillEffect) Enum.Parse(typeof(RoleSkillEffect), skillData.RoleSkillType);
            this.NeedUpgradeLevel = skillData.NeedUpgradeLevel;
            this.LastSkillId = skillData.LastSkillId;
            this.SkillRank = skillData.SkillRank;
        }

        public SkillInfo(SkillSaveData skillSaveData)
        {
            // The saved ID must exist in AllSkillList, because every table field is read from a
            // copy of that entry rather than from the save.
            SkillInfo skillInfo = Singleton<SkillManager>.Instance.AllSkillList.Find(skill => skill.Id == skillSaveData.ID).GetCopy();
            this.Id = skillInfo.Id;
            this.SkillName = skillInfo.SkillName;
            this.SkillDescribe = skillInfo.SkillDescribe;
            this.SkillBaseValue = skillInfo.SkillBaseValue;
            this.FixedDamage = skillInfo.FixedDamage;
            this.GrowDamage = skillInfo.GrowDamage;
            this.CD = skillInfo.CD;
            this.LastTime = skillInfo.LastTime;
            this.SkillDeltaValue = skillInfo.SkillDeltaValue;
            this.UnlockHonourNum = skillInfo.UnlockHonourNum;
            this.SkillType = skillInfo.SkillType;
            this.SkillHeroType = skillInfo.SkillHeroType;
            this.RoleSkillType = skillInfo.RoleSkillType;
            this.NeedUpgradeLevel = skillInfo.NeedUpgradeLevel;
            this.LastSkillId = skillInfo.LastSkillId;
            this.SkillRank = skillInfo.SkillRank;
            // Only selection and level come from the save, so table changes apply to loaded
            // skills.
            this.isSelect = skillSaveData.IsSelect;
            this.CurrentLevel = skillSaveData.CurrentLevel;
        }

        public SkillType SkillType { get; private set; }

        /// <summary>
        /// These ISkillData members forward to the properties below; SkillValue and SkillFixDamage
        /// report level-scaled values, not the base ones.
        /// </summary>
        public int SkillID { get {return Id;} }
        public float SkillCD { get { return CD; } }
        public float SkillLastTime { get { return LastTime; } }
        public float SkillValue { get { return CurrentValue; } }
        public RoleSkillEffect SkillEffect { get {return RoleSkillType;} }
        public float SkillFixDamage { get { return CurFixDamage; } }

        public string SkillName { get; private set; }
        public string SkillDescribe { get; private set; }
        public string SkillDesDisplay
        {
            get
            {
                // The "00%" format multiplies by 100 and pads to two digits, so 0.15 shows "15%"
                // and 0.05 shows "05%"; the other branch fills #value1# the same way and #value2#
                // with the fixed damage rounded to a whole number.
                if (SkillDescribe.Contains("#value#"))
                {
                    return SkillDescribe.Replace("#value#", CurrentValue.ToString("00%"));
                }
                else
                {
                    return SkillDescribe.Replace("#value1#", CurrentValue.ToString("00%")).Replace("#value2#",CurFixDamage.ToString("0"));
                }
            }
        }
        public int Id { get; private set; }
        public float SkillBaseValue { get; private set; }
        public float CD { get; private set; }
        public float LastTime { get; private set; }
        public HeroType SkillHeroType { get; private set; }
        public float SkillDeltaValue { get; private set; }
        public int UnlockHonourNum { get; private set; }
        public bool IsUnlockAvailable { get; private set; }

        public RoleSkillEffect RoleSkillType { get; private set; }

        public float FixedDamage { get; private set; }

        public float GrowDamage { get; private set; }

        /// <summary>
        /// ObscuredInt keeps the level encrypted in memory and converts implicitly to and from int.
        /// </summary>
        public ObscuredInt CurrentLevel { get; private set; }

        public bool IsSelect { get { return this.isSelect; } set { this.isSelect = value; } }

        public int SkillSlotId { get; set; }

        /// <summary>
        /// Linear growth from level 1: base 0.10, delta 0.02, level 3 gives 0.10 + 2 × 0.02 = 0.14.
        /// </summary>
        public ObscuredFloat CurrentValue
        {
            get { return SkillBaseValue + ((int)CurrentLevel - 1) * SkillDeltaValue; }
        }

        /// <summary>
        /// Same linear rule for damage: FixedDamage 50, GrowDamage 10, level 4 gives 50 + 3 × 10 =
        /// 80.
        /// </summary>
        public ObscuredFloat CurFixDamage
        {
            get { return FixedDamage + ((int) CurrentLevel - 1)*GrowDamage; }
        }

        /// <summary>
        /// SkillLevelUpDic[level] is the honour needed to go from that level to the next, so the
        /// table needs an entry for the current level.
        /// </summary>
        public bool CanLevelUp { get { return User.Me.CurHero.CurrentHonour >= Singleton<CommonData>.Instance.SkillLevelUpDic[CurrentLevel]; } }

        public bool CanUnlock
        {
            get
            {
                // LastSkillId 0 means no prerequisite; otherwise the prerequisite must already be
                // in the hero's SkillList. Both branches compare lifetime TotalHonour, not
                // spendable CurrentHonour.
                if (LastSkillId == 0)
                {
                    return User.Me.CurHero.TotalHonour >= UnlockHonourNum && Singleton<UpgradeManager>.Instance.currentLevel >= NeedUpgradeLevel;
                }
                else
                {
                    var lastSkill = User.Me.CurHero.SkillList.Find(t => t.Id == LastSkillId);
                    if (lastSkill == null)
                    {
                        return false;
                    }
                    return User.Me.CurHero.TotalHonour >= UnlockHonourNum && Singleton<UpgradeManager>.Instance.currentLevel >= NeedUpgradeLevel;
                }
            }
        }

        public bool IsOverHeroLevel
        {
            // True once the skill's level has reached the hero's level.
            get { return CurrentLevel >= User.Me.CurHero.CurLevel; }
        }

        public int NeedUpgradeLevel { get; private set; }

        public int LastSkillId { get; private set; }

        public int SkillRank { get; private set; }

        public SkillInfo GetCopy()
        {
            // Shallow copy; every field is a value type or a string, so the copy's level and
            // selection change independently of the original.
            return MemberwiseClone() as SkillInfo;
        }

        public SkillSaveData GetSaveData()
        {
            return new SkillSaveData()
            {
                ID = this.Id,
                CurrentLevel = this.CurrentLevel,
                IsSelect = this.isSelect
            };
        }

        public void LevelUp()
        {
            var heroInfo = User.Me.CurHero;
            // The cost is read before the increment, so a level-2 skill pays SkillLevelUpDic[2]
            // and becomes level 3; the event then carries the new level before the hero's skills
            // are saved.
            heroInfo.CurrentHonour -= Singleton<CommonData>.Instance.SkillLevelUpDic[CurrentLevel];
            CurrentLevel++;
            Singleton<MessageManager>.Instance.CastEvent("Data", null, CurrentLevel, "Skill_LevelUp");
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Skill");
            User.Me.CurHero.SaveSkillData();
        }

        public void Unlock()
        {
            // Unlocking charges no honour here; it only resets selection and level.
            isSelect = false;
            CurrentLevel = 1;
        }

        public void Reset()
        {
            var heroInfo = User.Me.CurHero;
            // Refunds everything spent reaching this level: at level 3, GetTotalHonourNum returns
            // SkillLevelUpDic[1] + SkillLevelUpDic[2].
            heroInfo.CurrentHonour += GetTotalHonourNum(CurrentLevel);
            CurrentLevel = 1;
        }

        public void Select(int slotId)
        {
            this.isSelect = true;
            this.SkillSlotId = slotId;
        }

        public void SetLevel(int level)
        {
            // No range check is made; the int converts implicitly to ObscuredInt.
            this.CurrentLevel = level;
        }

        public void CancelSelect()
        {
            isSelect = false;
            // A slot of -1 marks the skill as not placed in any slot.
            SkillSlotId = -1;
        }

        public int GetTotalHonourNum(int currentLevel)
        {
            int num = 0;
            // Sums the costs of levels 1 through currentLevel − 1, so level 1 or below yields 0.
            for (int i = 1; i < currentLevel; i++)
            {
                num += Singleton<CommonData>.Instance.SkillLevelUpDic[i];
            }
            return num;
        }
    }
}
