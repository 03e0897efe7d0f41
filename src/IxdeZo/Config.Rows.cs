using System;
using IxdeZo.Data;

namespace IxdeZo
{
    /// <summary>
    /// Row types of the combat config; Config looks each one up by its key (GetHeroConfig by
    /// HeroType, GetRoleEffect by the buff's fx enum, GetSkillBehaviorData by the skill effect).
    /// </summary>
    public partial class Config
    {
        [Serializable]
        public class Hero
        {
            public HeroType HeroType;

            /// <summary>Speed factor of the run animation.</summary>
            public float RunAnimationSpeedMutilplier = 1f;
        }

        [Serializable]
        public class RoleEffect
        {
            public RoleBehaviourFxEnum FxEnum;

            /// <summary>Where the fx object is attached: at the role's base or above its head.</summary>
            public RoleEffectPos EffectPos;

            /// <summary>Name of the fx object in FxObjectLib.</summary>
            public string FxObjName;
        }

        /// <summary>
        /// How a skill is played: cast time, animation, repeats, aoe and targeted-aoe timing and the
        /// fx names. Times are in seconds, ranges in world units.
        /// </summary>
        [Serializable]
        public class SkillBehaviorData
        {
            public RoleSkillEffect SkillEffect;
            public string SkillName;

            public float CastTime;
            public int AnimationID;
            public bool isAnimationLoop;

            public bool IsTargeted;
            public float SkillRange;
            public float HitDelay;
            public float HitFxFixTime;
            public bool IsChainEffect;

            /// <summary>How many times the skill body runs, RepeatInterval seconds apart.</summary>
            public int RepeatCount = 1;
            public float RepeatInterval;
            /// <summary>When set, the cast fx is spawned on the first repeat only.</summary>
            public bool RepeatEffectOnce;

            public bool IsAoe;
            public int AoeCount;
            public float AoeRange;
            public float AoeInterval;

            /// <summary>Targeted aoe: TACount waves at the target, TAInterval apart, after TADelay.</summary>
            public bool IsTargetedAoe;
            public float TADelay;
            public string TAFxName;
            public int TACount;
            public float TAInterval;

            public string FxName;
            public string SkillBulletFxName;
            public string HitFxName;
            /// <summary>When set, the hit fx plays at the role's feet instead of its hit point.</summary>
            public bool HitToBase;
        }
    }
}
