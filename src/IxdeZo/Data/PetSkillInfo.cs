/*
 * Turns a serializable pet-skill config row (PetSkillData) into a runtime passive skill
 * (PetSkillInfo) that tracks a star level. The skill value grows linearly with stars, and
 * ShowDescribe formats it into the description text. PetSkillSaveData persists only the id and
 * star, and LoadSaveData or SetCurrentStar restore the star on an existing instance.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.DataInterface;


namespace IxdeZo.Data
{
	public class PetSkillSaveData
	{
        public int PetSkillId;
        public int PetSkillStar;
	}
	
	
	[Serializable]
    public class PetSkillData
    {
        public int Id;
        public string Describe;
        public string SkillName;
        public string SkillType;
        public float InitValue;
        public float DeltaValue;
        public float CD;
        
        
        public string SkillEffect;
        public float LastTime;
    }	
	
	public class PetSkillInfo : ISkillData
	{
		public ObscuredInt PetSkillId;
        public string TheSkillType;
        public ObscuredFloat InitValue;
        public ObscuredFloat DeltaValue;

        /// <summary>
        /// Copies the config row. CurrentStar starts at 0, and SkillID is not set here.
        /// </summary>
        public PetSkillInfo(PetSkillData data)
        {
            PetSkillId = data.Id;
            SkillName = data.SkillName;
            TheSkillType = data.SkillType;
            PetSkillDescribe = data.Describe;
            InitValue = data.InitValue;
            DeltaValue = data.DeltaValue;
            // An empty effect string leaves SkillEffect at the enum default. A name that is not a
            // RoleSkillEffect member makes Enum.Parse throw.
            if (data.SkillEffect != String.Empty)
                SkillEffect = (RoleSkillEffect) Enum.Parse(typeof(RoleSkillEffect), data.SkillEffect);
            SkillLastTime = data.LastTime;

            CD = data.CD;

        }
        
        public string SkillName { get; set; }
        public SkillType SkillType
        {
            // Pet skills always report Passive.
            get { return SkillType.Passive; }
        }
        public RoleSkillEffect SkillEffect { get; private set; }
        public int SkillID { get; set; }
        public float SkillCD
        {
            get { return CD; }
        }
        public float SkillLastTime { get; private set; }

        public float SkillValue
        {
            get { return FinalValue; }
        }
        public float SkillFixDamage { get; private set; }
        public ObscuredInt CurrentStar { get; private set; }
        public string PetSkillDescribe { get; private set; }
        public string ShowDescribe
        {
            get
            {
                // These three effects show the raw value. All others show a truncated percentage,
                // so FinalValue 0.157 shows as "15%".
                if (SkillEffect == RoleSkillEffect.Blink_Reporter || SkillEffect == RoleSkillEffect.PureMind_Rabbit || SkillEffect == RoleSkillEffect.Reborn_Frog)
                    return string.Format(PetSkillDescribe,FinalValue.ToString());
                return string.Format(PetSkillDescribe, ((int)(FinalValue * 100)).ToString() + "%");
            }
        }

        public ObscuredInt UnLockNextStarNum
        {
            get
            {
                // Asks PetManager for the cost of the next star. A result of -1 means no further
                // star.
                return Singleton<PetManager>.Instance.GetSkillUpNum(CurrentStar + 1);
            }
        }

        public bool IsSkillStarUPAble
        {
            get
            {
                if (UnLockNextStarNum == -1)
                {
                    return false;
                }
                //读配置表判断所需石头数量
                if (Singleton<ItemManager>.Instance.GetItemNumById(25) >= UnLockNextStarNum)
                {
                    return true;
                }
                return false;
            }
        }

        public void SkillStarUP()
        {
            // No bound check is done here; IsSkillStarUPAble is where the cost and cap are tested.
            CurrentStar++;
        }

        public ObscuredFloat FinalValue
        {
            // Example: InitValue 0.1, DeltaValue 0.02 and star 3 give 0.1 + 3 × 0.02 = 0.16.
            get { return InitValue + CurrentStar * DeltaValue; }
        }
        
        
        public ObscuredFloat CD { get; private set; }

        public PetSkillSaveData GetPetSkillSaveData()
        {
            return new PetSkillSaveData()
            {
                PetSkillId = PetSkillId,
                PetSkillStar = CurrentStar,
            };
        }
        
        public PetSkillSaveData GetSaveData()
        {
            return new PetSkillSaveData()
            {
                PetSkillId = PetSkillId,
                PetSkillStar = CurrentStar,
            };
        }

        public PetSkillInfo GetCopy()
        {
            // This is a shallow copy. Star changes on the copy do not affect the original because
            // ObscuredInt is a struct.
            return (PetSkillInfo) MemberwiseClone();
        }

        public void SetCurrentStar(int star)
        {
            CurrentStar = star;
        }

        public void LoadSaveData(PetSkillSaveData data)
        {
            // Only the star is restored; data.PetSkillId is not compared with this skill's id.
            CurrentStar = data.PetSkillStar;
        }
    }
}
