using IxdeZo.Role;
using UnityEngine;

namespace UHUD
{
    /// <summary>
    /// One role's life bar over its head: the life left (Hp.fillAmount, the role's HpRatio) and
    /// a name line (Name, the owner of a friend or ghost hero). It shows while its role's life
    /// bar is on; a ghost's bar is drawn dimmed.
    /// </summary>
    public class ULifeBar : MonoBehaviour
    {
        public UILabel Name;
        public UISprite Hp;

        public RoleCpt Role { get; private set; }
        public bool IsGhost { get; private set; }

        public void Bind(RoleCpt role)
        {
            Role = role;
            IsGhost = false;
            if (Name != null)
            {
                Name.text = string.Empty;
            }
            Refresh();
        }

        public void SetGhost()
        {
            IsGhost = true;
            if (Hp != null)
            {
                Hp.alpha = 0.5f;
            }
        }

        public void Refresh()
        {
            if (Role == null || Role.RoleBehaviorData == null)
            {
                return;
            }
            if (Hp != null)
            {
                Hp.fillAmount = Mathf.Clamp01(Role.RoleBehaviorData.HpRatio);
            }
            bool show = Role.gameObject.activeInHierarchy && Role.LifeBarOn;
            if (gameObject.activeSelf != show)
            {
                gameObject.SetActive(show);
            }
            Transform anchor = Role.LifeBarPos != null ? Role.LifeBarPos : Role.transform;
            transform.position = anchor.position;
        }
    }
}
