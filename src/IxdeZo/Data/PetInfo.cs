using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.DataInterface;

namespace IxdeZo.Data
{
    /// <summary>
    /// Persisted pet: level, exp, stars, colour, skill stars and the assist attribute in each
    /// slot (AttriSlotIds[i] holds AttriData[i]). The rest comes back from the pet table.
    /// </summary>
    [Serializable]
    public class PetSaveData
    {
        public int PetId;
        public int Level;
        public int Exp;
        public int Star;
        public int ColorType;
        public List<PetSkillSaveData> SkillData = new List<PetSkillSaveData>();
        public List<int> AttriSlotIds = new List<int>();
        public List<PetAssistAttriSaveData> AttriData = new List<PetAssistAttriSaveData>();
    }

    /// <summary>Fragments held for one pet.</summary>
    [Serializable]
    public class PetFragSaveData
    {
        public int PetId;
        public int FragNum;
    }

    /// <summary>
    /// One pet: its table values (PetData) and its growth. CurrentStar 0 means only fragments are
    /// held; hatching gives star 1. Each star above 1 opens one assist attribute slot (4 slots),
    /// levels come from feed exp, skill stars from skill stones.
    /// </summary>
    public class PetInfo : IPetData
    {
        public const int AttriSlotCount = 4;

        private PetData data;

        public PetInfo(PetData petData)
        {
            data = petData;
            PetID = petData.PetID;
            PetName = petData.PetName;
            PetDescribe = petData.PetDescribe;
            ThisQuality = (PetQualityType)Enum.Parse(typeof(PetQualityType), petData.Quality);
            ColorType = (PetColorType)petData.ColorType;
            PetMoveType = string.IsNullOrEmpty(petData.PetMoveType)
                ? PetMoveType.Land
                : (PetMoveType)Enum.Parse(typeof(PetMoveType), petData.PetMoveType);
            PetComeFrom = new List<PetSourceType>();
            if (!string.IsNullOrEmpty(petData.ComeFrom))
            {
                foreach (var source in petData.ComeFrom.Split('#'))
                {
                    PetComeFrom.Add((PetSourceType)Enum.Parse(typeof(PetSourceType), source));
                }
            }
            PetSkillList = new List<PetSkillInfo>();
            if (!string.IsNullOrEmpty(petData.SkillIds))
            {
                foreach (var skillId in petData.SkillIds.Split('#'))
                {
                    int id = int.Parse(skillId);
                    var skill = Singleton<PetManager>.Instance.AllPetSkillInfo.Find(t => t.PetSkillId == id);
                    if (skill != null)
                    {
                        PetSkillList.Add(skill.GetCopy());
                    }
                }
            }
            AssistAttriInfoSlot = new Dictionary<int, PetAssistAttriInfo>();
            for (int i = 1; i <= AttriSlotCount; i++)
            {
                AssistAttriInfoSlot.Add(i, null);
            }
            CurrentLevel = 1;
            CurrentExp = 0;
            CurrentStar = 0;
        }

        public int PetID { get; private set; }
        public string PetName { get; private set; }
        public string PetDescribe { get; private set; }
        public PetQualityType ThisQuality { get; private set; }
        public PetColorType ColorType { get; set; }
        public PetMoveType PetMoveType { get; private set; }
        public List<PetSourceType> PetComeFrom { get; private set; }
        public List<PetSkillInfo> PetSkillList { get; private set; }

        /// <summary>Slots 1 to 4; null while a slot is still locked.</summary>
        public Dictionary<int, PetAssistAttriInfo> AssistAttriInfoSlot { get; private set; }

        public ObscuredInt CurrentLevel { get; set; }
        public ObscuredInt CurrentExp { get; set; }
        public ObscuredInt CurrentStar { get; set; }
        public ObscuredInt ChangeFragNum { get { return data.ChangeFragNum; } }

        /// <summary>The model material of the pet's colour.</summary>
        public int MaterialID { get { return (int)ColorType; } }

        /// <summary>E.g. BaseHp 100 and HpGrowth 10 give 130 at level 4.</summary>
        public ObscuredFloat FinalHp
        {
            get { return data.BaseHp + data.HpGrowth * ((int)CurrentLevel - 1); }
        }

        public ObscuredFloat FinalAttack
        {
            get { return data.BaseAttack + data.AttackGrowth * ((int)CurrentLevel - 1); }
        }

        /// <summary>
        /// The quality's power per level times the level, plus the power of each assist attribute;
        /// 0 before hatching.
        /// </summary>
        public int FightPower
        {
            get
            {
                if ((int)CurrentStar < 1)
                {
                    return 0;
                }
                int perLevel;
                Singleton<PetManager>.Instance.PetPowerDic.TryGetValue(ThisQuality, out perLevel);
                int power = perLevel * (int)CurrentLevel;
                foreach (var attri in AssistAttriInfoSlot.Values)
                {
                    if (attri != null)
                    {
                        power += attri.PetAttriPower;
                    }
                }
                return power;
            }
        }

        public PetState CurrentPetState
        {
            get
            {
                if ((int)CurrentStar < 1)
                {
                    return PetState.Mix;
                }
                foreach (var slotPet in Singleton<PetManager>.Instance.CurrentPetSlot.Values)
                {
                    if (slotPet != null && slotPet.PetID == PetID)
                    {
                        return PetState.Fighting;
                    }
                }
                return PetState.Available;
            }
        }

        /// <summary>Fragments to the next star (to hatch, at star 0); -1 at the top star.</summary>
        public ObscuredInt NextStarUnlockNum
        {
            get { return Singleton<PetManager>.Instance.GetStarUpNum(this, (int)CurrentStar + 1); }
        }

        /// <summary>Exp still missing to the next level; -1 at the top level.</summary>
        public int NextLevelUpNum
        {
            get
            {
                int need = Singleton<PetManager>.Instance.GetLevelUpNum(CurrentLevel);
                return need == -1 ? -1 : need - (int)CurrentExp;
            }
        }

        public bool IsPetStarAvailable
        {
            get
            {
                int need = NextStarUnlockNum;
                return (int)CurrentStar >= 1 && need != -1 && (int)Singleton<PetManager>.Instance.GetPetFragNum(PetID) >= need;
            }
        }

        /// <summary>Hatched, below the top level, and some feed is held.</summary>
        public bool IsPetLevelAvailable
        {
            get
            {
                if ((int)CurrentStar < 1 || NextLevelUpNum == -1)
                {
                    return false;
                }
                foreach (var feedId in MonoSingleton<LocalData>.Instance.PetFeedItemIds)
                {
                    if (Singleton<ItemManager>.Instance.GetItemNumById(feedId) > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool IsPetSkillAvailable
        {
            get { return (int)CurrentStar >= 1 && PetSkillList.Exists(t => t.IsSkillStarUPAble); }
        }

        /// <summary>The pet skills and the opened assist attributes, as the fight uses them.</summary>
        public List<ISkillData> MySkillList
        {
            get
            {
                var list = new List<ISkillData>();
                foreach (var skill in PetSkillList)
                {
                    list.Add(skill);
                }
                foreach (var attri in AssistAttriInfoSlot.Values)
                {
                    if (attri != null)
                    {
                        list.Add(attri);
                    }
                }
                return list;
            }
        }

        /// <summary>Fragments this pet has taken: the star rows from 1 to its current star.</summary>
        public int GetFragNum()
        {
            int total = 0;
            for (int star = 1; star <= (int)CurrentStar; star++)
            {
                int need = Singleton<PetManager>.Instance.GetStarUpNum(this, star);
                if (need > 0)
                {
                    total += need;
                }
            }
            return total;
        }

        /// <summary>
        /// Spends the next star's fragments and rises one star, opening the matching assist
        /// slot. Nothing happens without the fragments or at the top star.
        /// </summary>
        public void StarUp()
        {
            if (!IsPetStarAvailable)
            {
                return;
            }
            var old = GetCopy();
            Singleton<PetManager>.Instance.UsePetFragNum(PetID, NextStarUnlockNum);
            CurrentStar = (int)CurrentStar + 1;
            OpenAttriSlots();
            Singleton<PetManager>.Instance.SavePetData();
            Singleton<MessageManager>.Instance.CastEvent("Data", old, this, "PetStarUp");
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Pet");
        }

        /// <summary>Star s opens slot s - 1, each with a random attribute.</summary>
        public void OpenAttriSlots()
        {
            for (int slot = 1; slot <= AttriSlotCount && slot <= (int)CurrentStar - 1; slot++)
            {
                if (AssistAttriInfoSlot[slot] == null)
                {
                    AssistAttriInfoSlot[slot] = Singleton<PetManager>.Instance.GetRandomAttribute(this);
                }
            }
        }

        /// <summary>Keeps the level within the level table and the exp below the next level.</summary>
        public void FixPetLevel()
        {
            if ((int)CurrentLevel < 1)
            {
                CurrentLevel = 1;
            }
            while ((int)CurrentLevel > 1 && Singleton<PetManager>.Instance.GetLevelUpNum((int)CurrentLevel - 1) == -1)
            {
                CurrentLevel = (int)CurrentLevel - 1;
            }
            int need = Singleton<PetManager>.Instance.GetLevelUpNum(CurrentLevel);
            if (need == -1 || (int)CurrentExp < 0)
            {
                CurrentExp = 0;
            }
            else if ((int)CurrentExp >= need)
            {
                CurrentExp = need - 1;
            }
        }

        /// <summary>Lays saved progress over this pet.</summary>
        public void ResolveData(PetSaveData saveData)
        {
            CurrentLevel = saveData.Level;
            CurrentExp = saveData.Exp;
            CurrentStar = saveData.Star;
            ColorType = (PetColorType)saveData.ColorType;
            if (saveData.SkillData != null)
            {
                foreach (var skillSave in saveData.SkillData)
                {
                    var skill = PetSkillList.Find(t => t.PetSkillId == skillSave.PetSkillId);
                    if (skill != null)
                    {
                        skill.LoadSaveData(skillSave);
                    }
                }
            }
            for (int i = 1; i <= AttriSlotCount; i++)
            {
                AssistAttriInfoSlot[i] = null;
            }
            if (saveData.AttriSlotIds != null && saveData.AttriData != null)
            {
                for (int i = 0; i < saveData.AttriSlotIds.Count && i < saveData.AttriData.Count; i++)
                {
                    var attri = new PetAssistAttriInfo(saveData.AttriData[i]);
                    attri.thisParent = ThisQuality;
                    AssistAttriInfoSlot[saveData.AttriSlotIds[i]] = attri;
                }
            }
        }

        public PetSaveData GetSaveData()
        {
            var saveData = new PetSaveData
            {
                PetId = PetID,
                Level = CurrentLevel,
                Exp = CurrentExp,
                Star = CurrentStar,
                ColorType = (int)ColorType
            };
            foreach (var skill in PetSkillList)
            {
                saveData.SkillData.Add(skill.GetSaveData());
            }
            foreach (var pair in AssistAttriInfoSlot)
            {
                if (pair.Value != null)
                {
                    saveData.AttriSlotIds.Add(pair.Key);
                    saveData.AttriData.Add(pair.Value.GetSaveData());
                }
            }
            return saveData;
        }

        /// <summary>
        /// Pets are the same pet when their ids match, so a copy finds its fragments in
        /// PetManager.PetFragDic and itself in CurrentPetList.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as PetInfo;
            return other != null && other.PetID == PetID;
        }

        public override int GetHashCode()
        {
            return PetID.GetHashCode();
        }

        /// <summary>A copy with its own skills and attributes, so changing it leaves this pet as it is.</summary>
        public PetInfo GetCopy()
        {
            var copy = (PetInfo)MemberwiseClone();
            copy.PetComeFrom = new List<PetSourceType>(PetComeFrom);
            copy.PetSkillList = new List<PetSkillInfo>();
            foreach (var skill in PetSkillList)
            {
                copy.PetSkillList.Add(skill.GetCopy());
            }
            copy.AssistAttriInfoSlot = new Dictionary<int, PetAssistAttriInfo>();
            foreach (var pair in AssistAttriInfoSlot)
            {
                copy.AssistAttriInfoSlot.Add(pair.Key, pair.Value == null ? null : pair.Value.GetCopy());
            }
            return copy;
        }
    }
}
