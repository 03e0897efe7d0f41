/*
 * Models a pet assist attribute as a passive skill whose value grows linearly with its level.
 * PetAssistAttriInfo is built once from each serializable PetAssistAttriData template. Per-save
 * instances copy the matching template from PetManager and overlay the saved level and refine
 * progress. RefineUp draws a weighted amount from LocalData and raises Level once the accumulated
 * value reaches PetManager's threshold for the next level.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.DataInterface;
using System;

namespace IxdeZo.Data
{
    [Serializable]
    public class PetAssistAttriData
    {
        public int Id;

        public string Describe;

        public float InitValue;

        public float DeltaValue;

        public string AttriQualityType;

        public int Weight;

        public string SkillEffect;
    }

    /// <summary>
    /// Only mutable progress is saved; the template values are restored from PetManager on load.
    /// </summary>
    public class PetAssistAttriSaveData
    {
        public int AttriID;

        public int Level;

        public int CurrentRefineValue;

        public int RefineTimes;
    }

    public class PetAssistAttriInfo : ISkillData
    {
        public int AttriID;

        public ObscuredInt Level;

        public ObscuredInt CurrentRefineValue;

        public ObscuredFloat InitValue;

        public ObscuredFloat DeltaValue;

        /// <summary>
        /// Neither constructor assigns this, so it stays at its default until set elsewhere;
        /// NextAttriRefineNum and NextLevelNum pass it to PetManager.
        /// </summary>
        public PetQualityType thisParent;

        public AttriQualityType QualityType;

        public ObscuredInt Weight;

        public ObscuredInt RefineTimes;

        public string AttriDescribe;

        public PetAssistAttriInfo(PetAssistAttriData data)
        {
            AttriID = data.Id;
            AttriDescribe = data.Describe;
            InitValue = data.InitValue;
            DeltaValue = data.DeltaValue;
            Weight = data.Weight;
            QualityType = (AttriQualityType)Enum.Parse(typeof(AttriQualityType), data.AttriQualityType);
            // An empty SkillEffect leaves the property at the enum's default value.
            if (!string.IsNullOrEmpty(data.SkillEffect))
            {
                SkillEffect = (RoleSkillEffect)Enum.Parse(typeof(RoleSkillEffect), data.SkillEffect);
            }
        }

        public PetAssistAttriInfo(PetAssistAttriSaveData data)
        {
            // The template is found by AttriID and cloned; Level, RefineTimes and
            // CurrentRefineValue then come from the save instead of the template.
            PetAssistAttriInfo copy = Singleton<PetManager>.Instance.AllAssistAttriInfo.Find((PetAssistAttriInfo t) => t.AttriID == data.AttriID).GetCopy();
            AttriID = copy.AttriID;
            AttriDescribe = copy.AttriDescribe;
            InitValue = copy.InitValue;
            DeltaValue = copy.DeltaValue;
            QualityType = copy.QualityType;
            Weight = copy.Weight;
            SkillEffect = copy.SkillEffect;
            Level = data.Level;
            RefineTimes = data.RefineTimes;
            CurrentRefineValue = data.CurrentRefineValue;
        }

        public string SkillName => AttriDescribe;

        public SkillType SkillType => SkillType.Passive;

        public RoleSkillEffect SkillEffect { get; private set; }

        /// <summary>
        /// Offsets AttriID by 1000, e.g. AttriID 7 gives SkillID 1007.
        /// </summary>
        public int SkillID => AttriID + 1000;

        public float SkillCD => 1f;

        public float SkillLastTime => 0f;

        public float SkillValue => TotalValue;

        public float SkillFixDamage => 1f;

        public PetAttriType AssistantType => (PetAttriType)AttriID;

        /// <summary>
        /// The quality's fight value times Level, e.g. 20 at Level 3 gives 60.
        /// </summary>
        public int PetAttriPower => Singleton<PetManager>.Instance.PetAttriFightDic[QualityType] * Level;

        public string ShowDescribe
        {
            get
            {
                // Formats the value as a percentage with two decimals, e.g. TotalValue 0.125 gives
                // 12.50%, which fills the {0} slot of AttriDescribe.
                float num = (float)TotalValue * 100f;
                string text = string.Empty;
                text = num.ToString("0.00") + "%";
                if (text.Contains("00\\%"))
                {
                    text.Replace("00", string.Empty);
                }
                return string.Format(AttriDescribe, text);
            }
        }

        /// <summary>
        /// InitValue 0.05, DeltaValue 0.01 and Level 3 give 0.05 + 0.03 = 0.08.
        /// </summary>
        public ObscuredFloat TotalValue => ( InitValue + (float)DeltaValue * (float)Level) * 1f;

        public ObscuredInt NextAttriRefineNum => Singleton<PetManager>.Instance.GetRefineNum(Level + 1, thisParent);

        public ObscuredInt NextLevelNum => Singleton<PetManager>.Instance.GetRefineLevelNum(Level + 1, thisParent);

        public PetAttributeResult RefineUp()
        {
            // A -1 threshold returns null before any draw, leaving all progress unchanged.
            if (NextAttriRefineNum == -1)
            {
                return null;
            }
            var list = new System.Collections.Generic.List<RandomObject>();
            foreach (RefineNumData refineNumData in MonoSingleton<LocalData>.Instance.RefineNumDataList)
            {
                RandomObject randomObject = new RandomObject();
                randomObject.Id = refineNumData.RefineResult;
                randomObject.Weight = refineNumData.Weight;
                if (randomObject.Weight > 0)
                {
                    list.Add(randomObject);
                }
            }
            PetAttributeResult petAttributeResult = new PetAttributeResult();
            // One weighted pick, skipping zero or negative weights, decides how much this attempt
            // adds.
            petAttributeResult.RefineNum = RandomHelper.GetRandomList(list, 1)[0].Id;
            petAttributeResult.IsLevelUp = false;
            CurrentRefineValue += petAttributeResult.RefineNum;
            // The threshold is read after the add but before Level changes, e.g. 40 plus a draw of
            // 15 gives 55, which reaches a threshold of 50 and raises Level by one; the
            // accumulated value is not reset here.
            if (CurrentRefineValue >= NextAttriRefineNum)
            {
                Level++;
                petAttributeResult.IsLevelUp = true;
            }
            // Counts every attempt past the -1 check, whether or not it levelled up.
            RefineTimes++;
            return petAttributeResult;
        }

        public PetAssistAttriSaveData GetSaveData()
        {
            return new PetAssistAttriSaveData
            {
                AttriID = AttriID,
                Level = Level,
                CurrentRefineValue = CurrentRefineValue,
                RefineTimes = RefineTimes
            };
        }

        public PetAssistAttriInfo GetCopy()
        {
            // A shallow copy; the save-data constructor reads its fields from this clone.
            return (PetAssistAttriInfo)MemberwiseClone();
        }

        public void SetAttriLevel(int level)
        {
            Level = level;
        }
    }
}
