using System.Text;
using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// Sprite names and colours for pets, and the short notices of a star-up or skill-up.
    /// </summary>
    public static class PetUIUtil
    {
        /// <summary>E.g. pet 3 uses "pet_3".</summary>
        public static string GetPetIconName(PetInfo pet)
        {
            return "pet_" + pet.PetID;
        }

        /// <summary>The frame of the pet's quality, e.g. "kuang_Rare".</summary>
        public static string GetPetFrameName(PetInfo pet)
        {
            return "kuang_" + pet.ThisQuality;
        }

        /// <summary>The icon of the pet's first skill, e.g. "petskill_12"; empty for a pet with no skill.</summary>
        public static string GetPetSkillName(PetInfo pet)
        {
            if (pet.PetSkillList == null || pet.PetSkillList.Count == 0)
            {
                return string.Empty;
            }
            return "petskill_" + (int)pet.PetSkillList[0].PetSkillId;
        }

        /// <summary>White, blue, purple and gold for Common to Legend attributes.</summary>
        public static Color GetPetAttriColor(PetAssistAttriInfo attri)
        {
            switch (attri.QualityType)
            {
                case AttriQualityType.Rare:
                    return new Color(26f / 255, 172f / 255, 255f / 255);
                case AttriQualityType.Awesome:
                    return new Color(255f / 255, 40f / 255, 232f / 255);
                case AttriQualityType.Legend:
                    return new Color(255f / 255, 204f / 255, 28f / 255);
                default:
                    return new Color(233f / 255, 235f / 255, 235f / 255);
            }
        }

        /// <summary>Tells the new star and the attribute it opened, e.g. "2星 → 3星".</summary>
        public static void ShowPetStarUp(PetInfo oldPet, PetInfo newPet)
        {
            var text = new StringBuilder();
            text.Append(newPet.PetName).Append(" 升星: ").Append((int)oldPet.CurrentStar).Append("星 → ").Append((int)newPet.CurrentStar).Append("星");
            foreach (var pair in newPet.AssistAttriInfoSlot)
            {
                if (pair.Value != null && oldPet.AssistAttriInfoSlot[pair.Key] == null)
                {
                    text.Append("  解锁: ").Append(pair.Value.ShowDescribe);
                }
            }
            MessageHelper.ShowShortMessage(text.ToString());
        }

        /// <summary>Tells the skill's new star and effect.</summary>
        public static void ShowPetSkillUp(PetSkillInfo oldSkill, PetSkillInfo newSkill)
        {
            MessageHelper.ShowShortMessage(newSkill.SkillName + " 升至" + (int)newSkill.CurrentStar + "星: " + oldSkill.ShowDescribe + " → " + newSkill.ShowDescribe);
        }
    }
}
