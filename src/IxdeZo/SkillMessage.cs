using IxdeZo.Role;
using IxdeZo.Skill;

namespace IxdeZo
{
    /// <summary>
    /// A skill reaching a role: caster, target, the skill, and how long its hit fx waits
    /// (HitFxFix seconds) before the damage shows. Sent to ProcessSkillSelf / ProcessSkillHit.
    /// </summary>
    public class SkillMessage
    {
        public SkillMessage(string name, RoleCpt roleFrom, RoleCpt roleTo, RoleSkillData skillData, float hitFxFix)
        {
            Name = name;
            RoleFrom = roleFrom;
            RoleTo = roleTo;
            SkillData = skillData;
            HitFxFix = hitFxFix;
        }

        public string Name { get; private set; }
        public RoleCpt RoleFrom { get; private set; }
        public RoleCpt RoleTo { get; private set; }
        public RoleSkillData SkillData { get; private set; }
        public float HitFxFix { get; private set; }
    }
}
