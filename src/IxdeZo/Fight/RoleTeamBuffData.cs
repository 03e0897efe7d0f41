/*
 * Holds the values of a team aura, all set at once by InitializeTeamBuff; every setter is private,
 * so they change only through another call to it. Unlike RoleBuffData it keeps no LifeTimer and
 * names no single role it sits on.
 */
using IxdeZo.Data;
using IxdeZo.Role;

namespace IxdeZo.Fight
{
    /// <summary>
    /// A buff (an aura) on a whole team: every role of BelongedTeamName has it, including roles
    /// that join later (RoleBuffManager.GetAllCurrentTeamBuffs).
    /// </summary>
    public class RoleTeamBuffData
    {
        public RoleTeamName BelongedTeamName { get; private set; }
        public RoleCpt SourceRole { get; private set; }
        public RoleBuffEffect BuffEffect { get; private set; }
        public bool isTimeRestricted { get; private set; }
        /// <summary>
        /// Only the total length; the time that has passed is kept nowhere in this class.
        /// </summary>
        public float LifeTime { get; private set; }
        public float BuffValue { get; private set; }
        public float SecondaryBuffValue { get; private set; }
        public RoleBehaviourFxEnum BuffFxEnum { get; private set; }

        public void InitializeTeamBuff(RoleTeamName teamName, RoleCpt sourceRole, RoleBuffEffect buffEffect, bool timeRestricted,
            float lifeTime, float buffValue, float secondaryBuffValue, RoleBehaviourFxEnum buffFxEnum)
        {
            BelongedTeamName = teamName;
            SourceRole = sourceRole;
            BuffEffect = buffEffect;
            isTimeRestricted = timeRestricted;
            LifeTime = lifeTime;
            BuffValue = buffValue;
            SecondaryBuffValue = secondaryBuffValue;
            BuffFxEnum = buffFxEnum;
        }
    }
}
