/*
 * Only positions the bar: each frame after updates, it follows the bound role's HeadPos, or the
 * role's own transform when HeadPos is unset. An unbound bar stays where it is.
 */
using IxdeZo.Role;
using UnityEngine;

namespace UHUD
{
    /// <summary>A channelled skill's progress over its caster: Bar.fillAmount and the Text line.</summary>
    public class USkillProgressBar : MonoBehaviour
    {
        public UISprite Bar;
        public UILabel Text;

        public RoleCpt Role { get; private set; }

        public void Bind(RoleCpt role)
        {
            Role = role;
        }

        private void LateUpdate()
        {
            if (Role != null)
            {
                Transform anchor = Role.HeadPos != null ? Role.HeadPos : Role.transform;
                transform.position = anchor.position;
            }
        }
    }
}
