using System.Collections.Generic;
using IxdeZo.Role;
using UnityEngine;

namespace IxdeZo.Camera
{
    /// <summary>
    /// The stage camera. It follows the main hero at Offset; in theatre mode it frames the hero
    /// and its enemies together. A snap puts it on its goal at once, otherwise it closes
    /// FollowSharpness of the gap a second. While the chat room is open the view moves aside by
    /// ChatRoomShift. Drawing is the engine's part; the component keeps the position and state.
    /// </summary>
    public class HeroCamera : MonoSingleton<HeroCamera>
    {
        public Vector3 Offset = new Vector3(0f, 9f, -7f);
        public Vector3 ChatRoomShift = new Vector3(-2f, 0f, 0f);
        public float FollowSharpness = 5f;

        private Transform hero;
        private Vector3 theaterCenter;

        public bool snap { get; set; }
        public bool IsTheaterMode { get; private set; }
        public bool IsDistortionOn { get; private set; }
        public bool IsChatRoomShown { get; private set; }

        /// <summary>Follows the main hero again (after it changed or came back).</summary>
        public void ResetHero()
        {
            Hero mainHero = Singleton<RoleManager>.Instance.MainHero();
            hero = mainHero != null ? mainHero.transform : null;
            snap = true;
        }

        public void TheaterModeOff()
        {
            IsTheaterMode = false;
        }

        /// <summary>Frames the main hero and its living enemies from now on.</summary>
        public void TheaterReSnap()
        {
            Hero mainHero = Singleton<RoleManager>.Instance.MainHero();
            if (mainHero == null)
            {
                return;
            }
            hero = mainHero.transform;
            List<RoleCpt> enemies = Singleton<RoleManager>.Instance.GetAllEnemy(mainHero);
            Vector3 sum = hero.position;
            foreach (RoleCpt enemy in enemies)
            {
                sum += enemy.transform.position;
            }
            theaterCenter = sum / (enemies.Count + 1);
            IsTheaterMode = enemies.Count > 0;
            snap = true;
        }

        public void EnableDistortion()
        {
            IsDistortionOn = true;
        }

        public void DisableDistortion()
        {
            IsDistortionOn = false;
        }

        public void OnChatRoomShow()
        {
            IsChatRoomShown = true;
        }

        public void OnChatRoomClose()
        {
            IsChatRoomShown = false;
        }

        private void LateUpdate()
        {
            if (hero == null || !hero.gameObject.activeInHierarchy)
            {
                Hero mainHero = Singleton<RoleManager>.Instance.MainHero();
                hero = mainHero != null ? mainHero.transform : null;
                if (hero == null)
                {
                    return;
                }
            }
            Vector3 focus = IsTheaterMode ? theaterCenter : hero.position;
            Vector3 goal = focus + Offset + (IsChatRoomShown ? ChatRoomShift : Vector3.zero);
            if (snap)
            {
                transform.position = goal;
                snap = false;
            }
            else
            {
                float t = Mathf.Clamp01(FollowSharpness * Time.deltaTime);
                transform.position = transform.position + (goal - transform.position) * t;
            }
            Vector3 look = focus - transform.position;
            if (look.sqrMagnitude > 0.0001f)
            {
                transform.rotation = Quaternion.LookRotation(look);
            }
        }
    }
}
