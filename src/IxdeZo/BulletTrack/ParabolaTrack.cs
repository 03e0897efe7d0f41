/*
 * Initialize or InitializeFxTrack sets the endpoints, and Launch turns the distance into a flight
 * time. Each Update moves the object along the straight line from start to end, lifted by a
 * parabola, and re-aims at the target while it stays active. When the flight ends, Land delivers
 * the hit only if both roles exist and the target is alive. Either way, Recycle then returns the
 * object to a pool. The flying flag gates Update, so nothing moves until one of the initializers
 * runs.
 */
using System.Collections.Generic;
using IxdeZo.Misc;
using IxdeZo.Role;
using IxdeZo.Skill;
using IxdeZo.Stage;
using IxdeZo.Utils;
using UnityEngine;

namespace IxdeZo.BulletTrack
{
    /// <summary>
    /// Flies a bullet or a skill projectile in an arc (ArcHeight at the middle, Speed units a
    /// second) to a role, or an effect to a point. On reaching its role it lands the hit: a
    /// normal attack (with the shooter's splash, as a melee hit) or, when bulletSkillData is set,
    /// that skill; then it goes back to its pool.
    /// </summary>
    public class ParabolaTrack : MonoBehaviour
    {
        public float Speed = 12f;
        public float ArcHeight = 1f;

        /// <summary>The skill this projectile carries; null for a normal attack's bullet.</summary>
        public RoleSkillData bulletSkillData;

        private RoleCpt target;
        private RoleCpt source;
        private bool isCrit;
        private Vector3 start;
        private Vector3 end;
        private float duration;
        private float elapsed;
        private bool flying;

        public void Initialize(RoleCpt targetRole, RoleCpt sourceRole, bool crit)
        {
            target = targetRole;
            source = sourceRole;
            isCrit = crit;
            // Both initializers clear the skill, so a skill projectile must have bulletSkillData
            // assigned after Initialize.
            bulletSkillData = null;
            Launch(AimOf(targetRole));
        }

        /// <summary>Flies to a point (an area skill's centre) and goes back to its pool there.</summary>
        public void InitializeFxTrack(Vector3 point)
        {
            target = null;
            source = null;
            isCrit = false;
            bulletSkillData = null;
            Launch(point);
        }

        private void Launch(Vector3 point)
        {
            start = transform.position;
            end = point;
            duration = Mathf.Max(0.05f, Vector3.Distance(start, end) / Mathf.Max(0.01f, Speed));
            elapsed = 0f;
            flying = true;
        }

        private static Vector3 AimOf(RoleCpt role)
        {
            if (role == null)
            {
                // A null role makes the projectile aim at the world origin.
                return Vector3.zero;
            }
            return role.HitedFxPos != null ? role.HitedFxPos.position : role.transform.position;
        }

        private void Update()
        {
            if (!flying)
            {
                return;
            }
            // Only the end follows the target, while start stays fixed. If the target is
            // deactivated, the last aim point is kept.
            if (target != null && target.gameObject.activeInHierarchy)
            {
                end = AimOf(target);
            }
            elapsed += Time.deltaTime;
            float t = Mathf.Clamp01(elapsed / duration);
            Vector3 position = start + (end - start) * t;
            // The lift 4·h·t·(1−t) is zero at both ends and equals ArcHeight at t = 0.5. At t =
            // 0.25 with ArcHeight 1, it is 0.75.
            position.y += 4f * ArcHeight * t * (1f - t);
            Vector3 dir = position - transform.position;
            // LookRotation needs a non-zero direction, so the rotation is left unchanged when the
            // projectile has not moved.
            if (dir.sqrMagnitude > 0.000001f)
            {
                transform.rotation = Quaternion.LookRotation(dir);
            }
            transform.position = position;
            if (t >= 1f)
            {
                // Clearing flying before Land ensures a projectile lands only once, even though
                // Land recycles it.
                flying = false;
                Land();
            }
        }

        private void Land()
        {
            // A projectile whose target died or vanished mid-flight hits nothing but is still
            // recycled.
            if (target != null && source != null && target.RoleBehaviorData != null && target.RoleBehaviorData.ALive
                && Singleton<StageShell>.Instance.RoleManagerLogic != null)
            {
                if (bulletSkillData != null)
                {
                    Config.SkillBehaviorData behavior = Config.Instance.GetSkillBehaviorData(bulletSkillData.SkillBaseData.SkillEffect);
                    float hitFxFix = behavior != null ? behavior.HitFxFixTime : 0f;
                    Singleton<StageShell>.Instance.RoleManagerLogic.ProcessSkillHit(new SkillMessage("SkillMessage", source, target, bulletSkillData, hitFxFix));
                    target.RoleFxCpt.SkillHitedEffect(bulletSkillData);
                }
                else
                {
                    Singleton<StageShell>.Instance.RoleManagerLogic.ProcessHit(new HitMessage("HitMessage", source, target, SplashOf(), isCrit, 1f));
                }
            }
            Recycle();
        }

        private List<RoleCpt> SplashOf()
        {
            List<RoleCpt> splash = new List<RoleCpt>();
            if (!source.RoleBehaviorData.HasHitAoe)
            {
                return splash;
            }
            List<RoleCpt> near;
            // The main target is left out of the splash list because the hit message already names
            // it.
            if (Singleton<RoleManager>.Instance.HasEnemyInRange(source, target.transform.position, source.RoleBehaviorData.HitAoeRange, out near, true))
            {
                foreach (RoleCpt role in near)
                {
                    if (role != target)
                    {
                        splash.Add(role);
                    }
                }
            }
            return splash;
        }

        private void Recycle()
        {
            target = null;
            source = null;
            // The object's name is its pool key. Anything that BulletObjLib does not hold is
            // handed to FxObjectLib.
            if (GameObjectLib<BulletObjLib>.Instance.ContainsObj(gameObject.name))
            {
                GameObjectLib<BulletObjLib>.Instance.Recycle(gameObject.name, gameObject);
            }
            else
            {
                GameObjectLib<FxObjectLib>.Instance.Recycle(gameObject.name, gameObject);
            }
        }
    }
}
