/*
 * Plays animations as timers in code rather than through an animator. Callers toggle or trigger
 * states, and Update advances the howl, cast and attack timers each frame and sends the clip
 * events through SendMessage. Toggled states sit in one set, while attack, cast and howl also keep
 * their own flags and timers, which IsPlayAnimation reads for those types. Turning Dead or Stuned
 * on cancels attack, cast and howl, and a cast cancels attack and run. The attack timer is
 * compared with atkInterval every frame, so SetAtkInterval also reshapes an attack already under
 * way.
 */
using System.Collections.Generic;
using IxdeZo.Data;
using IxdeZo.Misc;
using IxdeZo.Role;
using IxdeZo.Utils;
using UnityEngine;

namespace IxdeZo.Animation
{
    /// <summary>
    /// Plays a role's or a pet's animations and sends their clip events to the object, as the
    /// animator would: an attack sends its strike (OnHit, or OnShoot for a role that has a
    /// bullet) at HitPoint of the attack interval and AttackOnceEnd at its end; a skill cast sends
    /// OnSkill at SkillEventPoint of its cast time; a howl plays for the time it is given. Run,
    /// Dead and Stuned are states that stay until turned off.
    /// </summary>
    public class AnimationCpt : MonoBehaviour
    {
        /// <summary>The attack's strike event; empty: OnShoot for roles with a bullet, else OnHit.</summary>
        public string AttackEvent = string.Empty;
        /// <summary>
        /// Fractions of the attack interval and of the cast time: with an interval of 1.2 and
        /// HitPoint 0.5, the strike goes out at 0.6 seconds.
        /// </summary>
        public float HitPoint = 0.5f;
        public float SkillEventPoint = 0.5f;

        /// <summary>
        /// Holds each state currently on; for Atk and Crit, IsPlayAnimation also needs the
        /// attacking flag.
        /// </summary>
        private readonly HashSet<AnimationTypeEnum> states = new HashSet<AnimationTypeEnum>();

        private float atkInterval = 1f;
        private float atkTimer;
        private bool attacking;
        /// <summary>
        /// Makes the strike go out once per attack, however many frames pass after HitPoint.
        /// </summary>
        private bool strikeSent;

        private bool casting;
        private float castTimer;
        private float castTime;
        private bool skillEventSent;

        /// <summary>
        /// Seconds of howl left; zero or below means no howl.
        /// </summary>
        private float howlTimer;

        public float runAnimationiSpeedMutiplier { get; set; }

        /// <summary>Play speed of the run animation: the move speed times the hero's factor.</summary>
        public float RunAnimationSpeed { get; private set; }

        /// <summary>The animation (clip) id of the skill being cast.</summary>
        public int CastAnimationID { get; private set; }

        private void Awake()
        {
            // A factor of zero or less would stop the run animation, so it becomes 1.
            if (runAnimationiSpeedMutiplier <= 0f)
            {
                runAnimationiSpeedMutiplier = 1f;
            }
            RunAnimationSpeed = 1f;
        }

        private void OnDisable()
        {
            // A re-enabled object starts with no state on, Run, Dead and Stuned included.
            states.Clear();
            attacking = false;
            casting = false;
            howlTimer = 0f;
        }

        public void ToggleAnimation(AnimationTypeEnum type, bool on)
        {
            if (on)
            {
                states.Add(type);
            }
            else
            {
                states.Remove(type);
            }
            switch (type)
            {
                case AnimationTypeEnum.Atk:
                case AnimationTypeEnum.Crit:
                    // Turning Atk or Crit on restarts the attack from zero; turning one off keeps
                    // the attack going while the other is still on.
                    if (on)
                    {
                        attacking = true;
                        atkTimer = 0f;
                        strikeSent = false;
                    }
                    else if (!states.Contains(AnimationTypeEnum.Atk) && !states.Contains(AnimationTypeEnum.Crit))
                    {
                        attacking = false;
                    }
                    break;
                case AnimationTypeEnum.Dead:
                case AnimationTypeEnum.Stuned:
                    // Cancelled actions send no pending OnHit, OnSkill or AttackOnceEnd; turning
                    // the state off restores nothing.
                    if (on)
                    {
                        StopActions();
                    }
                    break;
                case AnimationTypeEnum.Cast:
                    if (!on)
                    {
                        casting = false;
                    }
                    break;
                case AnimationTypeEnum.Howl:
                    if (!on)
                    {
                        howlTimer = 0f;
                    }
                    break;
            }
        }

        /// <summary>Plays a one-off animation for `time` seconds (a skill cast, a howl).</summary>
        public void TriggerAnimation(AnimationTypeEnum type, int animationId, float time)
        {
            if (type == AnimationTypeEnum.Howl)
            {
                // The floor keeps a zero time counted as a howl until the next Update.
                howlTimer = Mathf.Max(0.01f, time);
                states.Add(type);
                return;
            }
            if (type == AnimationTypeEnum.Cast)
            {
                // The interrupted attack is dropped without its AttackOnceEnd.
                attacking = false;
                states.Remove(AnimationTypeEnum.Atk);
                states.Remove(AnimationTypeEnum.Crit);
                states.Remove(AnimationTypeEnum.Run);
                CastAnimationID = animationId;
                casting = true;
                castTimer = 0f;
                // With time 0, OnSkill goes out on the first Update. The cast never ends by
                // itself: it lasts until SkillAnimationEnd, Cast toggled off, or Dead or Stuned.
                castTime = Mathf.Max(0f, time);
                skillEventSent = false;
                states.Add(type);
                return;
            }
            ToggleAnimation(type, true);
        }

        public void SkillAnimationEnd()
        {
            casting = false;
            states.Remove(AnimationTypeEnum.Cast);
        }

        public bool IsPlayAnimation(AnimationTypeEnum type)
        {
            switch (type)
            {
                case AnimationTypeEnum.Howl:
                    return howlTimer > 0f;
                case AnimationTypeEnum.Cast:
                    return casting;
                case AnimationTypeEnum.Atk:
                case AnimationTypeEnum.Crit:
                    return attacking && states.Contains(type);
                default:
                    return states.Contains(type);
            }
        }

        public void SetAnimationSpeed(AnimationTypeEnum type, float speed)
        {
            if (type == AnimationTypeEnum.Run)
            {
                // With a speed of 3 and a factor of 1.2, the run plays at 3.6; other types are
                // ignored.
                RunAnimationSpeed = speed * runAnimationiSpeedMutiplier;
            }
        }

        /// <summary>The attack animation lasts one attack interval.</summary>
        public void SetAtkInterval(float interval)
        {
            // An interval of 0 becomes 0.05, so the attack still ends.
            atkInterval = Mathf.Max(0.05f, interval);
        }

        private void StopActions()
        {
            attacking = false;
            casting = false;
            howlTimer = 0f;
            states.Remove(AnimationTypeEnum.Atk);
            states.Remove(AnimationTypeEnum.Crit);
            states.Remove(AnimationTypeEnum.Cast);
            states.Remove(AnimationTypeEnum.Howl);
        }

        private void Update()
        {
            float dt = Time.deltaTime;
            if (howlTimer > 0f)
            {
                howlTimer -= dt;
                if (howlTimer <= 0f)
                {
                    states.Remove(AnimationTypeEnum.Howl);
                }
            }
            if (casting)
            {
                castTimer += dt;
                // With a cast time of 2 and SkillEventPoint 0.5, OnSkill goes out at 1 second.
                if (!skillEventSent && castTimer >= castTime * SkillEventPoint)
                {
                    skillEventSent = true;
                    Send("OnSkill");
                }
            }
            if (attacking)
            {
                atkTimer += dt;
                // A long frame can pass both HitPoint and the end, sending the strike and
                // AttackOnceEnd in the same Update.
                if (!strikeSent && atkTimer >= atkInterval * HitPoint)
                {
                    strikeSent = true;
                    Send(StrikeEvent());
                }
                // SendMessage runs the receivers at once, and the strike's receiver may already
                // have ended the attack, for instance by turning Dead on.
                if (attacking && atkTimer >= atkInterval)
                {
                    attacking = false;
                    states.Remove(AnimationTypeEnum.Crit);
                    Send("AttackOnceEnd");
                    states.Remove(AnimationTypeEnum.Atk);
                }
            }
        }

        private string StrikeEvent()
        {
            if (!string.IsNullOrEmpty(AttackEvent))
            {
                return AttackEvent;
            }
            RoleCpt role = GetComponent<RoleCpt>();
            // A role with a BulletPos but no bullet registered under its object name plus
            // "_Bullet" still gets OnHit.
            if (role != null && role.BulletPos != null && GameObjectLib<BulletObjLib>.Instance.ContainsObj(gameObject.name + "_Bullet"))
            {
                return "OnShoot";
            }
            return "OnHit";
        }

        private void Send(string eventName)
        {
            // Objects with no handler for the event take it without an error.
            gameObject.SendMessage(eventName, null, SendMessageOptions.DontRequireReceiver);
        }
    }
}
