using IxdeZo.Data;
using IxdeZo.Role;

namespace IxdeZo.Fight
{
    /// <summary>
    /// One buff on one role: its effect, values and fx, where it came from (a role or a pet), and
    /// for a timed buff how long it has lived (LifeTimer) of its LifeTime. RoleBuffManager ages it.
    /// </summary>
    public class RoleBuffData
    {
        public RoleCpt BelongedRole { get; private set; }
        public RoleCpt SourceRole { get; private set; }
        public PetCpt SourcePet { get; private set; }
        public RoleBuffEffect BuffEffect { get; private set; }
        public bool isTimeRestricted { get; private set; }
        public float LifeTime { get; set; }
        public float LifeTimer { get; set; }
        public float BuffValue { get; private set; }
        public float SecondaryBuffValue { get; private set; }
        public RoleBehaviourFxEnum BuffFxEnum { get; private set; }

        public void InitializeBuff(RoleCpt belongedRole, RoleCpt sourceRole, RoleBuffEffect buffEffect, bool timeRestricted,
            float lifeTime, float buffValue, float secondaryBuffValue, RoleBehaviourFxEnum buffFxEnum)
        {
            Set(belongedRole, buffEffect, timeRestricted, lifeTime, buffValue, secondaryBuffValue, buffFxEnum);
            SourceRole = sourceRole;
            SourcePet = null;
        }

        public void InitializeBuff(RoleCpt belongedRole, PetCpt sourcePet, RoleBuffEffect buffEffect, bool timeRestricted,
            float lifeTime, float buffValue, float secondaryBuffValue, RoleBehaviourFxEnum buffFxEnum)
        {
            Set(belongedRole, buffEffect, timeRestricted, lifeTime, buffValue, secondaryBuffValue, buffFxEnum);
            SourcePet = sourcePet;
            // A pet's buff counts as its owner's.
            SourceRole = sourcePet != null ? sourcePet.TargetRoleCpt : null;
        }

        private void Set(RoleCpt belongedRole, RoleBuffEffect buffEffect, bool timeRestricted, float lifeTime,
            float buffValue, float secondaryBuffValue, RoleBehaviourFxEnum buffFxEnum)
        {
            BelongedRole = belongedRole;
            BuffEffect = buffEffect;
            isTimeRestricted = timeRestricted;
            LifeTime = lifeTime;
            LifeTimer = 0f;
            BuffValue = buffValue;
            SecondaryBuffValue = secondaryBuffValue;
            BuffFxEnum = buffFxEnum;
        }
    }
}
