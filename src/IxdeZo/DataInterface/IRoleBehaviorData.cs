using System.Collections.Generic;
using IxdeZo.Data;
using IxdeZo.Role;
using IxdeZo.Skill;

namespace IxdeZo.DataInterface
{
    /// <summary>
    /// What a role on the scene (RoleCpt and its AI) reads while it fights: life, ranges, speeds,
    /// skills. RoleData gives it for real roles, FakeData's classes for tests and ghosts.
    /// </summary>
    public interface IRoleBehaviorData
    {
        string RoleName { get; }
        RoleTypeEnum RoleType { get; }
        bool ALive { get; }
        float HpRatio { get; }
        float ModelRadius { get; }
        float ShootRange { get; }
        float MoveSpeed { get; }
        float AttackInterval { get; }
        /// <summary>Rolled again on every read.</summary>
        bool IsCrit { get; }
        bool HasHitAoe { get; }
        float HitAoeRange { get; }
        List<RoleSkillData> Skills { get; }

        void SetRoleCpt(RoleCpt selfRoleCpt);
        void SetEnemy(RoleCpt enemyRoleCpt);
    }
}
