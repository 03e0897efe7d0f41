/*
 * Runs a companion pet for a master role. Each frame Update counts down the cast, skill-cooldown
 * and Wonder timers. TriggerSkill starts the cast animation for the pet's first skill. A later
 * OnSkill call runs a coroutine that spawns effects and sends skill messages to the stage's
 * role-manager logic. OnStart must come first: it stores the master, starts the AI component and
 * applies passive skills. curSkillData is the state that TriggerSkill prepares and OnSkill
 * consumes, so the two must be called in that order. Recycle removes the passive effects again
 * before handing the pet back to the role manager.
 */
using IxdeZo.AI;
using IxdeZo.Animation;
using IxdeZo.BulletTrack;
using IxdeZo.Data;
using IxdeZo.DataInterface;
using IxdeZo.Misc;
using IxdeZo.Skill;
using IxdeZo.Stage;
using IxdeZo.Utils;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IxdeZo.Role
{
    /// <summary>
    /// 宠物可控制的表现逻辑组件.
    /// </summary>
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public class PetCpt : MonoBehaviour
    {
        /// <summary>
        /// 动画组件.
        /// </summary>
        [SerializeField] private AnimationCpt m_Animation = null;

        /// <summary>
        /// 伙伴宠物技能开火位置.
        /// </summary>
        public Transform BulletPosition = null;

        public int WonderRate = 7;
        public float ShootRange = 1;
        public float SkillRange = 2;
        public float Speed = 6;
        /// <summary>
        /// Seconds left until WonderReady is raised; Update reloads it to 6 after each expiry.
        /// </summary>
        private float WonderCD = 6;

        /// <summary>
        /// 宠物的主人的RoleCpt.
        /// </summary>
        [HideInInspector]
        public RoleCpt TargetRoleCpt = null;

        /// <summary>
        /// AI组件.
        /// </summary>
        private PetAICpt m_AICpt = null;

        /// <summary>
        /// 宠物技能cd
        /// </summary>
        public float SkillCDTimer = 0;

        [HideInInspector]
        public Vector3 OffsetToMaster;

        /// <summary>
        /// Raised by Update when WonderCD runs out, reported by CheckIntoWonder and cleared only by
        /// WonderStart.
        /// </summary>
        [HideInInspector]
        public bool WonderReady = false;

        public WonderMode MyWonderMode = WonderMode.EnemyTargeted;

        /// <summary>
        /// Must be assigned before OnStart; its skill list feeds TriggerSkill (first entry only)
        /// and the passive-skill methods.
        /// </summary>
        public IPetData MyPetData = null;

        private PetMaterialCpt m_petMaterialCpt = null;

        /// <summary>
        /// Set together with MoveTarget by StartMove; this class never reads or clears either.
        /// </summary>
        public bool MoveTrigger = false;
        public Vector3 MoveTarget = Vector3.zero;

        /// <summary>
        /// Enemy given by SetEnemy; targeted hits prefer it while it is alive and not faking death,
        /// and otherwise fall back to a nearby search.
        /// </summary>
        private RoleCpt m_EnemyRoleCpt = null;

        /// <summary>
        /// Seconds left in the current cast; InSkill reports it as positive, and Update ends the
        /// skill animation when it crosses zero.
        /// </summary>
        private float CastSkillTime = 0;

        /// <summary>
        /// Built fresh by each TriggerSkill from the first skill in the list and handed by OnSkill
        /// to the effect coroutine.
        /// </summary>
        private RoleSkillData curSkillData;
        private bool isCastingSkill = false;
        /// <summary>
        /// Ground point for targeted-AoE skills, set by SetAoeCenter; the bullet arc, the landing
        /// effect and the hit search all read it.
        /// </summary>
        private Vector3 aoeCenter;

        #region Public属性
        /// <summary>
        /// A constant 0 regardless of any state.
        /// </summary>
        public float FollowStartThreshold
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Shooting range plus the nearest enemy's scaled model radius, e.g. ShootRange 1, radius
        /// 0.5 and scale 2 give 2. It reads m_AICpt directly rather than through _petAICpt, so the
        /// component must already be cached (OnStart does this) and m_EnemyNear must be set.
        /// </summary>
        public float NearEnemyLimit
        {
            get
            {
                return ShootRange + m_AICpt.m_EnemyNear.RoleData.ModelRadius * m_AICpt.m_EnemyNear.RoleData.ModelScale;
            }
        }
        #endregion

        /// <summary>
        /// AICpt.
        /// </summary>
        private PetAICpt _petAICpt
        {
            get
            {
                // Looks the component up on first use and caches it for later calls.
                if (m_AICpt == null)
                    m_AICpt = GetComponent<PetAICpt>();
                return m_AICpt;
            }
        }

        /// <summary>
        /// 材质改变组件.
        /// </summary>
        private PetMaterialCpt _petMaterialCpt
        {
            get
            {
                // Same lazy lookup and caching as the AI component.
                if (m_petMaterialCpt == null)
                    m_petMaterialCpt = GetComponent<PetMaterialCpt>();
                return m_petMaterialCpt;
            }
        }

        /// <summary>
        /// 开始控制该宠物.
        /// </summary>
        public void OnStart(RoleCpt _roleCpt)
        {
            // Order matters: master first, then AI start, then passive skills; GetAllPetBuffs
            // reads MyPetData, so that must already be assigned.
            TargetRoleCpt = _roleCpt;
            _petAICpt.OnStart();

            GetAllPetBuffs();
        }

        public void SetMaterial(int id)
        {
            _petMaterialCpt.SetMaterial(id);
        }

        /// <summary>
        /// Per frame logic update.
        /// </summary>
        private void Update()
        {
            // When the cast timer crosses zero this frame, the skill animation is ended exactly
            // once; the timer then stays at or below zero until the next TriggerSkill.
            if (CastSkillTime > 0)
            {
                CastSkillTime -= Time.deltaTime;
                if (CastSkillTime <= 0)
                {
                    m_Animation.SkillAnimationEnd();
                }
            }
            //skill cd update
            if (SkillCDTimer >= 0)
            {
                // The timer keeps counting while at or above zero, so it settles just below zero
                // (0.01 minus a 0.016 frame gives -0.006), which CheckIntoSkill treats as ready.
                SkillCDTimer -= Time.deltaTime;
            }

            if (WonderCD > 0)
            {
                WonderCD -= Time.deltaTime;
                // On expiry the flag is raised and the countdown reloads to 6 seconds, so the flag
                // comes back every 6 seconds.
                if (WonderCD < 0)
                {
                    WonderReady = true;
                    WonderCD = 6;
                }
            }
        }

        /// <summary>
        /// Only records the request; nothing in this class moves the pet.
        /// </summary>
        public void StartMove(Vector3 pos)
        {
            MoveTrigger = true;
            MoveTarget = pos;
        }

        public void SetEnemy(RoleCpt enemyCpt)
        {
            m_EnemyRoleCpt = enemyCpt;
        }

        #region Skill

        /// <summary>
        /// True while the cast time set by the last TriggerSkill has not run out.
        /// </summary>
        public bool InSkill()
        {
            return CastSkillTime > 0;
        }

        /// <summary>
        /// Ready only once the cooldown is below zero; a timer at exactly 0 is not ready yet, and
        /// Update pushes it below zero on the next frame.
        /// </summary>
        public bool CheckIntoSkill()
        {

            if (SkillCDTimer < 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reports the flag set by Update; WonderStart is what consumes it.
        /// </summary>
        public bool CheckIntoWonder()
        {
            if (WonderReady)
            {
                return true;
            }

            return false;
        }

        public void WonderStart()
        {
            WonderReady = false;

        }

        /// <summary>
        /// Always uses the pet's first skill. Both timers are set before the range check, so a
        /// targeted skill with no enemy in range still starts its cooldown and makes InSkill true,
        /// but plays no animation. Effects run only when OnSkill is called later, which
        /// PetSkillEventListener forwards.
        /// </summary>
        public void TriggerSkill()
        {
            curSkillData = new RoleSkillData();
            // An empty skill list makes this index throw, so the pet needs at least one skill
            // here.
            curSkillData.Init(MyPetData.MySkillList[0]);

            Config.SkillBehaviorData curSkillBehaviorData = Config.Instance.GetSkillBehaviorData(curSkillData.SkillBaseData.SkillEffect);

            if (curSkillBehaviorData == null)
            {
                // An unknown effect id returns before either timer is touched, so the cooldown is
                // not started.
                Debug.LogError("Get Skill Fail： " + curSkillData.SkillBaseData.SkillEffect);
                return;
            }

            CastSkillTime = curSkillBehaviorData.CastTime;
            SkillCDTimer = curSkillData.SkillCDInGame;

            if (curSkillBehaviorData.IsTargeted)
            {
                List<RoleCpt> _enemies;
                // Searches around the master with the behaviour's SkillRange; only the yes/no
                // result is used here.
                if (!IxdeZo.Utils.Singleton<RoleManager>.Instance.HasEnemyInRange(TargetRoleCpt, curSkillBehaviorData.SkillRange, out _enemies, false))
                {
                    return;
                }
            }

            // Switches off the run animation before starting the cast animation for CastTime
            // seconds.
            m_Animation.ToggleAnimation(AnimationTypeEnum.Run, false);
            m_Animation.TriggerAnimation(AnimationTypeEnum.Cast, curSkillBehaviorData.AnimationID, curSkillBehaviorData.CastTime);
        }

        /// <summary>
        /// Starts the effect coroutine with the data from the latest TriggerSkill; a second call
        /// while one is still running starts another coroutine alongside it.
        /// </summary>
        public void OnSkill()
        {
            Debug.Log(gameObject.name + "Play A Skill Effect");

            StartCoroutine(ProcessSkillEffect(curSkillData));
        }

        public void SetAoeCenter(Vector3 center)
        {
            aoeCenter = center;
        }

        /// <summary>
        /// Runs RepeatCount rounds. Each round may spawn the self effect and sends a self message,
        /// then runs the AoE, targeted-AoE and targeted parts the behaviour enables, in that order.
        /// waitedTime sums the waits inside a round, and the pause between rounds subtracts it to
        /// keep round starts RepeatInterval apart. E.g. interval 3, HitDelay 0.5 and two AoE hits 1
        /// second apart give waitedTime 1.5 and a 1.5-second pause.
        /// </summary>
        IEnumerator ProcessSkillEffect(RoleSkillData _skillData)
        {
            isCastingSkill = true;

            Config.SkillBehaviorData curSkillBehaviorData = Config.Instance.GetSkillBehaviorData(_skillData.SkillBaseData.SkillEffect);

            // For non-looping skills the manager is notified once per cast, before any round, and
            // the data's remaining cooldown is reset to its in-game cooldown.
            if (!curSkillBehaviorData.isAnimationLoop)
            {
                Singleton<RoleSkillAndTalentManager>.Instance.TriggerMonsterAISH(_skillData);

                _skillData.SkillCDRemain = _skillData.SkillCDInGame;
            }

            Debug.Log(gameObject.name + "Start Process" + curSkillBehaviorData.SkillName);

            // A RepeatCount of zero or less skips every round, leaving only the steps above.
            int repeatCount = curSkillBehaviorData.RepeatCount;

            // With RepeatEffectOnce the self effect spawns only in the first round; otherwise it
            // spawns in every round.
            bool firstAddFxName = curSkillBehaviorData.RepeatEffectOnce;
            while (repeatCount > 0)
            {
                float waitedTime = 0;
                if (firstAddFxName || !curSkillBehaviorData.RepeatEffectOnce)
                {
                    if (!string.IsNullOrEmpty(curSkillBehaviorData.FxName))
                    {

                        GameObject tempBuffFx = GameObjectLib<FxObjectLib>.Instance.Apply(curSkillBehaviorData.FxName);
                        // The effect starts at the pet's position and, below, takes its facing.
                        tempBuffFx.transform.position = transform.position;

                        //buff绑定方式
                        BetterList<string> specialAddFxName = new BetterList<string>();

                        specialAddFxName.Add("Pet_RoarFx");
                        specialAddFxName.Add("Swordance_Chick_selfFx");
                        specialAddFxName.Add("Pet_MKBMashFx");
                        specialAddFxName.Add("Pet_WhaleWaveFx");

                        // The listed effects stay in world space where they spawned; any other
                        // effect is parented to the pet and follows it.
                        if (!specialAddFxName.Contains(curSkillBehaviorData.FxName))
                        {
                            tempBuffFx.transform.parent = transform;
                        }

                        tempBuffFx.transform.eulerAngles = transform.eulerAngles;
                    }

                    firstAddFxName = false;
                }

                // The self message uses the master as both source and target, and passes 0 where
                // hits pass HitFxFixTime.
                IxdeZo.Utils.Singleton<StageShell>.Instance.RoleManagerLogic.ProcessSkillSelf(new SkillMessage("SkillMessage", TargetRoleCpt, TargetRoleCpt, _skillData, 0));

                // Hits every enemy within AoeRange of the master AoeCount times, waiting
                // AoeInterval only between hits and not after the last.
                if (curSkillBehaviorData.IsAoe)
                {
                    yield return new WaitForSeconds(curSkillBehaviorData.HitDelay);
                    waitedTime += curSkillBehaviorData.HitDelay;

                    int aoeCount = curSkillBehaviorData.AoeCount;
                    while (aoeCount > 0)
                    {
                        //get nears
                        List<RoleCpt> rolesInNear = null;
                        if (IxdeZo.Utils.Singleton<RoleManager>.Instance.HasEnemyInRange(TargetRoleCpt, curSkillBehaviorData.AoeRange, out rolesInNear, false))
                        {
                            foreach (RoleCpt temp in rolesInNear)
                            {
                                IxdeZo.Utils.Singleton<StageShell>.Instance.RoleManagerLogic.ProcessSkillHit(new SkillMessage("SkillMessage", TargetRoleCpt, temp, _skillData, curSkillBehaviorData.HitFxFixTime));
                            }
                        }

                        aoeCount--;
                        if (aoeCount > 0)
                        {
                            yield return new WaitForSeconds(curSkillBehaviorData.AoeInterval);
                            waitedTime += curSkillBehaviorData.AoeInterval;
                        }
                    }
                }

                // Arcs the bullet effect from BulletPosition to aoeCenter, waits TADelay, shows
                // the landing effect at aoeCenter and waits HitDelay. It then hits TACount times,
                // TAInterval apart, so aoeCenter must be set through SetAoeCenter beforehand.
                if (curSkillBehaviorData.IsTargetedAoe)
                {
                    if (!string.IsNullOrEmpty(curSkillBehaviorData.SkillBulletFxName))
                    {
                        GameObject skilltempFxObj = GameObjectLib<FxObjectLib>.Instance.Apply(curSkillBehaviorData.SkillBulletFxName);
                        skilltempFxObj.transform.position = BulletPosition.position;
                        skilltempFxObj.GetComponent<ParabolaTrack>().InitializeFxTrack(aoeCenter);
                    }

                    yield return new WaitForSeconds(curSkillBehaviorData.TADelay);
                    waitedTime += curSkillBehaviorData.TADelay;

                    if (!string.IsNullOrEmpty(curSkillBehaviorData.TAFxName))
                    {
                        GameObject skilltempFxObj = GameObjectLib<FxObjectLib>.Instance.Apply(curSkillBehaviorData.TAFxName);
                        skilltempFxObj.transform.position = aoeCenter;
                    }

                    yield return new WaitForSeconds(curSkillBehaviorData.HitDelay);
                    waitedTime += curSkillBehaviorData.HitDelay;

                    int aoeCount = curSkillBehaviorData.TACount;
                    while (aoeCount > 0)
                    {
                        //get nears
                        List<RoleCpt> rolesToBeHit = null;
                        // This overload searches around aoeCenter instead of around the master.
                        if (IxdeZo.Utils.Singleton<RoleManager>.Instance.HasEnemyInRange(TargetRoleCpt, aoeCenter, curSkillBehaviorData.AoeRange, out rolesToBeHit, false))
                        {
                            foreach (RoleCpt temp in rolesToBeHit)
                            {
                                IxdeZo.Utils.Singleton<StageShell>.Instance.RoleManagerLogic.ProcessSkillHit(new SkillMessage("SkillMessage", TargetRoleCpt, temp, _skillData, curSkillBehaviorData.HitFxFixTime));
                            }
                        }

                        aoeCount--;
                        if (aoeCount > 0)
                        {
                            Debug.Log(gameObject.name + "Repeat Skill" + curSkillBehaviorData.SkillName);
                            yield return new WaitForSeconds(curSkillBehaviorData.TAInterval);
                            waitedTime += curSkillBehaviorData.TAInterval;
                        }
                    }
                }

                // With a bullet effect, the bullet is aimed and the coroutine ends at once,
                // skipping later rounds, and the hit is left to the ParabolaTrack that receives
                // the skill data. Without one, the hit lands directly after HitDelay.
                if (curSkillBehaviorData.IsTargeted)
                {
                    if (!string.IsNullOrEmpty(curSkillBehaviorData.SkillBulletFxName))
                    {
                        GameObject skilltempFxObj = GameObjectLib<FxObjectLib>.Instance.Apply(curSkillBehaviorData.SkillBulletFxName);
                        skilltempFxObj.transform.position = BulletPosition.position;

                        //锁定敌人方式
                        List<RoleCpt> rolesInNear = null;
                        // Prefers the enemy from SetEnemy while it is alive and not faking death;
                        // otherwise uses the first enemy within a fixed 4 units of the master.
                        if (m_EnemyRoleCpt != null && m_EnemyRoleCpt.RoleBehaviorData.ALive && !m_EnemyRoleCpt.RoleData.IsUnderFakeDead)
                        {
                            skilltempFxObj.GetComponent<ParabolaTrack>().Initialize(m_EnemyRoleCpt, TargetRoleCpt, false);
                            skilltempFxObj.GetComponent<ParabolaTrack>().bulletSkillData = _skillData;
                        }
                        else if (IxdeZo.Utils.Singleton<RoleManager>.Instance.HasEnemyInRange(TargetRoleCpt, 4.0f, out rolesInNear, false))
                        {
                            if (rolesInNear.Count > 0)
                            {
                                skilltempFxObj.GetComponent<ParabolaTrack>().Initialize(rolesInNear[0], TargetRoleCpt, false);
                                skilltempFxObj.GetComponent<ParabolaTrack>().bulletSkillData = _skillData;
                            }
                        }
                        else
                        {
                            // With no target found, the bullet effect is handed straight back
                            // through Recycle.
                            GameObjectLib<FxObjectLib>.Instance.Recycle(skilltempFxObj.name, skilltempFxObj);
                        }

                        // Cleared here because yield break skips the reset at the end of the
                        // coroutine.
                        isCastingSkill = false;
                        yield break;
                    }
                    else
                    {
                        yield return new WaitForSeconds(curSkillBehaviorData.HitDelay);
                        waitedTime += curSkillBehaviorData.HitDelay;

                        List<RoleCpt> rolesInNear = null;
                        if (m_EnemyRoleCpt != null && m_EnemyRoleCpt.RoleBehaviorData.ALive && !m_EnemyRoleCpt.RoleData.IsUnderFakeDead)
                        {
                            IxdeZo.Utils.Singleton<StageShell>.Instance.RoleManagerLogic.ProcessSkillHit(new SkillMessage("SkillMessage", TargetRoleCpt, m_EnemyRoleCpt, _skillData, curSkillBehaviorData.HitFxFixTime));
                        }
                        else if (IxdeZo.Utils.Singleton<RoleManager>.Instance.HasEnemyInRange(TargetRoleCpt, curSkillBehaviorData.SkillRange, out rolesInNear, false))
                        {
                            if (rolesInNear.Count > 0)
                            {
                                IxdeZo.Utils.Singleton<StageShell>.Instance.RoleManagerLogic.ProcessSkillHit(new SkillMessage("SkillMessage", TargetRoleCpt, rolesInNear[0], _skillData, curSkillBehaviorData.HitFxFixTime));
                            }
                        }
                    }
                }

                repeatCount--;
                if (repeatCount > 0)
                {
                    // Subtracts the time already waited this round so the next round starts about
                    // RepeatInterval after this one began.
                    yield return new WaitForSeconds(curSkillBehaviorData.RepeatInterval - waitedTime);
                }
            }

            isCastingSkill = false;
        }

        #endregion

        #region pet passive
        /// <summary>
        /// Re-applies each passive skill one at a time, removing its effect before adding it again;
        /// each call gets its own freshly built RoleSkillData.
        /// </summary>
        public void ResetPetBuff()
        {
            if (MyPetData.MySkillList.Count != 0)
            {
                foreach (ISkillData temp in MyPetData.MySkillList)
                {
                    if (temp.SkillType == SkillType.Passive)
                    {
                        RoleSkillData tempData = new RoleSkillData();
                        tempData.Init(temp);
                        Singleton<RoleSkillAndTalentManager>.Instance.LosePetPassiveEffect(tempData, this);
                        Singleton<RoleSkillAndTalentManager>.Instance.GetPetPassiveEffect(tempData, this);
                    }
                }
            }
        }

        /// <summary>
        /// Applies passive skills only, leaving active ones to TriggerSkill; an empty list does
        /// nothing.
        /// </summary>
        public void GetAllPetBuffs()
        {
            if (MyPetData.MySkillList.Count != 0)
            {
                foreach (ISkillData temp in MyPetData.MySkillList)
                {
                    if (temp.SkillType == SkillType.Passive)
                    {
                        RoleSkillData tempData = new RoleSkillData();
                        tempData.Init(temp);
                        Singleton<RoleSkillAndTalentManager>.Instance.GetPetPassiveEffect(tempData, this);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the same passive effects that GetAllPetBuffs applies.
        /// </summary>
        public void LoseAllPetBuffs()
        {
            if (MyPetData.MySkillList.Count != 0)
            {
                foreach (ISkillData temp in MyPetData.MySkillList)
                {
                    if (temp.SkillType == SkillType.Passive)
                    {
                        RoleSkillData tempData = new RoleSkillData();
                        tempData.Init(temp);
                        Singleton<RoleSkillAndTalentManager>.Instance.LosePetPassiveEffect(tempData, this);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Passive effects are removed first, while the pet data is still in place, and the pet is
        /// then handed to the role manager.
        /// </summary>
        public void Recycle()
        {
            LoseAllPetBuffs();

            IxdeZo.Utils.Singleton<RoleManager>.Instance.RecyclePet(this);
        }

        /// <summary>
        /// The value held in MyWonderMode, which defaults to EnemyTargeted; this class never reads
        /// it.
        /// </summary>
        public enum WonderMode { EnemyTargeted, MasterTargeted }

    }

}
