using IxdeZo.Data;

namespace IxdeZo.DataInterface
{
    /// <summary>
    /// A skill as the fight uses it (RoleSkillData.SkillBaseData): hero skills (SkillInfo), monster,
    /// pet and pet-attribute skills. Only a hero's skills sit in slots; for the others IsSelect is
    /// false and SkillSlotId 0.
    /// </summary>
    public interface ISkillData
    {
        string SkillName { get; }
        SkillType SkillType { get; }
        RoleSkillEffect SkillEffect { get; }
        int SkillID { get; }
        float SkillCD { get; }
        float SkillLastTime { get; }
        float SkillValue { get; }
        float SkillFixDamage { get; }

        bool IsSelect
        {
            get { return false; }
        }

        int SkillSlotId
        {
            get { return 0; }
        }
    }
}
