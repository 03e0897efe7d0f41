using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.DataInterface;

namespace IxdeZo.Data
{
    /// <summary>
    /// Persisted talent: its id, its level and whether it is unlocked. The rest comes back from the
    /// talent table.
    /// </summary>
    [Serializable]
    public class GeniusSaveData
    {
        public int GeniusID;
        public int CurrentLevel;
        public bool IsUnlocked;
    }

    /// <summary>
    /// One talent (rune): its table values and, for a hero's own copy, its level. Fragments are
    /// held by the hero (HeroInfo.GeniusFragList); reaching a level costs the fragments of the
    /// upgrade table row of this quality and that level.
    /// </summary>
    [XLua.LuaCallCSharp]
    [XLua.Hotfix]
    public class GeniusInfo : IGeniusData
    {
        private bool isUnlocked;

        public GeniusInfo(GeniusData data)
        {
            Id = data.Id;
            Name = data.Name;
            QualityLevel = (GeniusQualityLevel)Enum.Parse(typeof(GeniusQualityLevel), data.QualityLevel);
            GeniusType = (GeniusType)Enum.Parse(typeof(GeniusType), data.GeniusType);
            GeniusOccupationType = (GeniusOccupationType)Enum.Parse(typeof(GeniusOccupationType), data.GeniusOccupationType);
            GeniusBaseDes = data.GeniusBaseDes;
            CommonDescribe = data.CommonDescribe;
            BonusBaseValue = data.BonusBaseValue;
            BonusDeltaValue = data.BonusDeltaValue;
            InitLevel = data.InitLevel;
            FirstOccurStage = data.FirstOccurStage;
            Weight = data.Weight;
            DiamondPrice = data.DiamondPrice;
            GoldPrice = data.GoldPrice;
            GuildGoldGet = data.GuildGoldGet;
            ChangeFragNum = data.ChangeFragNum;
            RequestNum = data.RequestNum;
            GiftNum = data.GiftNum;
            SourcesString = data.Sources;
            SourceList = new List<GeniusSourceType>();
            if (!string.IsNullOrEmpty(data.Sources))
            {
                foreach (var source in data.Sources.Split('#'))
                {
                    SourceList.Add((GeniusSourceType)Enum.Parse(typeof(GeniusSourceType), source));
                }
            }
            // A template starts locked at its initial level.
            CurrentLevel = data.InitLevel;
        }

        /// <summary>
        /// Rebuilds a saved talent from the loaded template with the same id, then lays the saved
        /// level over it. GeniusManager.InitLocalData must have run.
        /// </summary>
        public GeniusInfo(GeniusSaveData saveData)
        {
            var template = Singleton<GeniusManager>.Instance.GetGeniusInfoById(saveData.GeniusID);
            Id = template.Id;
            Name = template.Name;
            QualityLevel = template.QualityLevel;
            GeniusType = template.GeniusType;
            GeniusOccupationType = template.GeniusOccupationType;
            GeniusBaseDes = template.GeniusBaseDes;
            CommonDescribe = template.CommonDescribe;
            BonusBaseValue = template.BonusBaseValue;
            BonusDeltaValue = template.BonusDeltaValue;
            InitLevel = template.InitLevel;
            FirstOccurStage = template.FirstOccurStage;
            Weight = template.Weight;
            DiamondPrice = template.DiamondPrice;
            GoldPrice = template.GoldPrice;
            GuildGoldGet = template.GuildGoldGet;
            ChangeFragNum = template.ChangeFragNum;
            RequestNum = template.RequestNum;
            GiftNum = template.GiftNum;
            SourcesString = template.SourcesString;
            SourceList = new List<GeniusSourceType>(template.SourceList);
            CurrentLevel = saveData.CurrentLevel;
            isUnlocked = saveData.IsUnlocked;
        }

        public int Id { get; private set; }
        public string Name { get; private set; }
        public string GeniusName { get { return Name; } }
        public GeniusQualityLevel QualityLevel { get; private set; }
        public GeniusType GeniusType { get; private set; }
        public GeniusType TheGeniusType { get { return GeniusType; } }
        public GeniusOccupationType GeniusOccupationType { get; private set; }
        public string GeniusBaseDes { get; private set; }
        public string CommonDescribe { get; private set; }
        public ObscuredFloat BonusBaseValue { get; private set; }
        public ObscuredFloat BonusDeltaValue { get; private set; }
        public ObscuredInt InitLevel { get; private set; }
        public int FirstOccurStage { get; private set; }
        public int Weight { get; private set; }
        public ObscuredInt DiamondPrice { get; private set; }
        public ObscuredInt GoldPrice { get; private set; }
        public ObscuredInt ChangeFragNum { get; private set; }
        public ObscuredInt GuildGoldGet { get; set; }
        public ObscuredInt RequestNum { get; set; }
        public ObscuredInt GiftNum { get; set; }
        public string SourcesString { get; set; }
        public List<GeniusSourceType> SourceList { get; set; }
        public ObscuredInt CurrentLevel { get; private set; }
        public bool IsEquiped { get; set; }

        /// <summary>
        /// Unlocked once gained: a copy in the current hero's talent list counts as unlocked too.
        /// </summary>
        public bool IsUnlocked
        {
            get
            {
                if (isUnlocked)
                {
                    return true;
                }
                return User.Me != null && User.Me.CurHero != null && User.Me.CurHero.GeniusList.Contains(this);
            }
        }

        /// <summary>
        /// E.g. BonusBaseValue 0.1, BonusDeltaValue 0.02, InitLevel 1 and level 3 give 0.14.
        /// </summary>
        public ObscuredFloat BonusFinalValue
        {
            get { return (float)BonusBaseValue + (float)BonusDeltaValue * ((int)CurrentLevel - (int)InitLevel); }
        }

        public float GeniusValue { get { return BonusFinalValue; } }

        /// <summary>Power of the quality times the level; a locked talent adds nothing.</summary>
        public ObscuredInt GeniusFightPower
        {
            get
            {
                if (!IsUnlocked)
                {
                    return 0;
                }
                ObscuredInt power;
                if (!Singleton<GeniusManager>.Instance.GeniusFightPowerDic.TryGetValue((int)QualityLevel, out power))
                {
                    return 0;
                }
                return (int)power * (int)CurrentLevel;
            }
        }

        /// <summary>
        /// The description with the value filled in as a percentage, e.g. 0.14 shows "14%".
        /// </summary>
        public string GeniusDisplayDes
        {
            get
            {
                if (string.IsNullOrEmpty(GeniusBaseDes))
                {
                    return CommonDescribe;
                }
                return string.Format(GeniusBaseDes, Math.Round(GeniusValue * 100f, 1) + "%");
            }
        }

        public bool ReachMaxLevel
        {
            get { return IsUnlocked && (int)CurrentLevel >= Singleton<GeniusManager>.Instance.GetGeniusMaxLevel((int)QualityLevel); }
        }

        /// <summary>
        /// Fragments needed for the next step: to unlock (the row of the initial level) while
        /// locked, else to reach the next level; GeniusUnlockType.Unlimited at the top level.
        /// </summary>
        public int unlockNextLevelHonour
        {
            get
            {
                return FragNeedFor(IsUnlocked ? (int)CurrentLevel + 1 : (int)InitLevel);
            }
        }

        private int FragNeedFor(int level)
        {
            var row = LocalData.Instance.GeniusUpgradeDataList.Find(t => t.Quality == (int)QualityLevel && t.Level == level);
            return row == null ? GeniusUnlockType.Unlimited : row.FragNeed;
        }

        /// <summary>The current hero holds enough fragments for the next step.</summary>
        public bool IsLevelUpAvailable
        {
            get
            {
                int need = unlockNextLevelHonour;
                if (need == GeniusUnlockType.Unlimited)
                {
                    return false;
                }
                ObscuredInt held;
                if (!User.Me.CurHero.GeniusFragList.TryGetValue(Id, out held))
                {
                    return false;
                }
                return (int)held >= need;
            }
        }

        /// <summary>
        /// Fragments this talent has taken so far: the rows from the initial level up to the
        /// current one, or none while locked.
        /// </summary>
        public int GetTotalFragNum()
        {
            if (!IsUnlocked)
            {
                return 0;
            }
            int total = 0;
            foreach (var row in LocalData.Instance.GeniusUpgradeDataList)
            {
                if (row.Quality == (int)QualityLevel && row.Level >= (int)InitLevel && row.Level <= (int)CurrentLevel)
                {
                    total += row.FragNeed;
                }
            }
            return total;
        }

        /// <summary>
        /// Spends the unlock fragments and unlocks at the initial level. Checks the saved flag
        /// only, so a copy just added to the hero's list is still charged.
        /// </summary>
        public void Unlock()
        {
            if (isUnlocked)
            {
                return;
            }
            int need = FragNeedFor((int)InitLevel);
            if (need != GeniusUnlockType.Unlimited)
            {
                User.Me.CurHero.ExpendGeniusFrag(Id, need);
            }
            isUnlocked = true;
            CurrentLevel = InitLevel;
            User.Me.CurHero.SaveGeniusData();
            Singleton<MessageManager>.Instance.CastEvent("Data", null, this, "GeniusUnlock");
        }

        /// <summary>
        /// Spends the fragments of the next level and rises one level; a locked talent is unlocked
        /// instead. Does nothing without the fragments or at the top level.
        /// </summary>
        public void LevelUp()
        {
            if (!IsLevelUpAvailable)
            {
                return;
            }
            if (!isUnlocked && !IsUnlocked)
            {
                Unlock();
                return;
            }
            var old = GetCopy();
            User.Me.CurHero.ExpendGeniusFrag(Id, unlockNextLevelHonour);
            CurrentLevel = (int)CurrentLevel + 1;
            User.Me.CurHero.SaveGeniusData();
            Singleton<MessageManager>.Instance.CastEvent("Data", old, this, "GeniusLevelUp");
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Genius");
        }

        /// <summary>
        /// Raises the level of a display copy by one (a tip shows what a gained talent gives),
        /// never past the top level.
        /// </summary>
        public void AddCurrentLevelForShow()
        {
            if ((int)CurrentLevel < Singleton<GeniusManager>.Instance.GetGeniusMaxLevel((int)QualityLevel))
            {
                CurrentLevel = (int)CurrentLevel + 1;
            }
        }

        public void SetCurrentLevel(int currentLevel)
        {
            CurrentLevel = currentLevel;
        }

        public GeniusSaveData GetSaveData()
        {
            return new GeniusSaveData
            {
                GeniusID = Id,
                CurrentLevel = CurrentLevel,
                IsUnlocked = IsUnlocked
            };
        }

        /// <summary>A copy with its own source list, unequipped.</summary>
        public GeniusInfo GetCopy()
        {
            var copy = (GeniusInfo)MemberwiseClone();
            copy.SourceList = SourceList == null ? null : new List<GeniusSourceType>(SourceList);
            copy.IsEquiped = false;
            return copy;
        }
    }
}
