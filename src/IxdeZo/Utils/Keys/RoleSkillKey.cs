/*
 * Compares role and skill pairs by the reference identity of both fields, so it can serve as an
 * equality comparer for collections keyed on such pairs.
 */
using System.Collections;
using System.Collections.Generic;

namespace IxdeZo.Utils.Keys
{
    class RoleSkillKey : IEqualityComparer<RoleSkillKey>
    {
        public IxdeZo.Role.RoleCpt m_Role;
        public IxdeZo.DataInterface.ISkillData m_iSkill;

        #region IEqualityComparer<RoleSkillKey> 成员

        public bool Equals(RoleSkillKey x, RoleSkillKey y)
        {

            // Both keys must be non-null. They match only when they hold the same RoleCpt instance
            // and the same ISkillData instance.
            return object.ReferenceEquals(x.m_Role, y.m_Role) && object.ReferenceEquals(x.m_iSkill, y.m_iSkill);
        }

        public int GetHashCode(RoleSkillKey obj)
        {
 
            int v1 = 0;
            if (m_Role != null)
            {
                v1 = m_Role.GetHashCode();
            }
            int v2 = 0;
            if (m_iSkill != null)
            {
                v2 = m_iSkill.GetHashCode();
            }

            // A null field counts as 0, and XOR is symmetric, so swapping the two hashes gives the
            // same result.
            return v1 ^ v2;
        }

        #endregion
    }
}
