using UnityEngine;
using IxdeZo.Role;


namespace IxdeZo.Data
{
    /// <summary>
    /// Plain record of one combat exchange; both values default to 0.
    /// </summary>
    public class CombatLog
    {
        public RoleCpt SourceRole;
        public RoleCpt TargetRole;
        public float DamageValue = 0;
        public float HealValue = 0;
    }
}
