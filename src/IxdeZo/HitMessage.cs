using System.Collections.Generic;
using IxdeZo.Role;

namespace IxdeZo
{
    /// <summary>
    /// A normal attack landing: who hits whom, the roles caught in its splash, whether it crits.
    /// RoleCpt sends it to IRoleManagerLogic.ProcessHit.
    /// </summary>
    public class HitMessage
    {
        public HitMessage(string name, RoleCpt roleFrom, RoleCpt roleTo, List<RoleCpt> aoeRoleList, bool isCrit, float hitRatio)
        {
            Name = name;
            RoleFrom = roleFrom;
            RoleTo = roleTo;
            AoeRoleList = aoeRoleList ?? new List<RoleCpt>();
            IsCrit = isCrit;
            HitRatio = hitRatio;
        }

        public string Name { get; private set; }
        public RoleCpt RoleFrom { get; private set; }
        public RoleCpt RoleTo { get; private set; }
        public List<RoleCpt> AoeRoleList { get; private set; }
        public bool IsCrit { get; private set; }
        /// <summary>Share of a full hit this attack deals (1 for a normal attack).</summary>
        public float HitRatio { get; private set; }
    }
}
