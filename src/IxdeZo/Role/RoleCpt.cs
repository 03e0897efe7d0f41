/*
 * Runs one battle role in the scene, either a hero or a monster. Awake looks up or adds the
 * sibling components it needs. OnStart applies talents, passive skills and team buffs, and Update
 * counts down the attack, cast and stun timers. TriggerSkill only checks whether a skill may
 * start, then begins its cast animation and timer; the effect itself runs when OnSkill starts the
 * ProcessSkillEffect coroutine, which sends hits to RoleManagerLogic or fires bullets. The enemy,
 * the current skill and the crit flag are kept in fields, so SetEnemy, AttackOnceStart or
 * TriggerSkill must run before OnHit, OnShoot or OnSkill read them. On death, heroes go through
 * ProcessHeroDead to end the current fight mode and be restored, while monsters drop coins,
 * experience and boxes and are recycled a second later.
 */
using System;
using Pathfinding;
using UHUD;
using IxdeZo.DataInterface;
using IxdeZo.Utils;
using IxdeZo.Data;
using System.Collections;
using System.Collections.Generic;
using IxdeZo.Skill;
using IxdeZo.AI;
using UnityEngine;
using XLua;
using IxdeZo.Stage;

namespace IxdeZo.Role
{
	/// <summary>
	/// Abstract base for heroes and monsters; subclasses supply TeamID. Much of the behavior
	/// branches on `this is Hero` or on RoleBehaviorData.RoleType, so a new subclass falls into the
	/// monster branches unless it derives from Hero. The XLua LuaCallCSharp attribute exposes the
	/// class to Lua.
	/// </summary>
	[LuaCallCSharp(GenFlag.No)]	public abstract class RoleCpt : MonoBehaviour {
        public Transform LifeBarPos;
        public Transform HitedFxPos;
        /// <summary>
        /// CCenterPos derives its point from this transform, so it must be assigned.
        /// </summary>
        public Transform HeadPos;
        /// <summary>
        /// Spawn point for both normal attack bullets and skill bullets.
        /// </summary>
        public Transform BulletPos;
        /// <summary>
        /// Optional; StartMove and StopMove null-check it before playing or stopping.
        /// </summary>
        public ParticleSystem FootSmokeFx;
        /// <summary>
        /// Not null-checked anywhere in this class, so it must be assigned in the inspector. It is
        /// turned on in OnStart and ShowBody and off on death and in HideBody.
        /// </summary>
        [SerializeField]
        private GameObject Shadow;

        public  RoleModeSize ModelSize = RoleModeSize.Small;

        private struct AttackPosPair
        {
            public Vector3 Pos;
            public bool Occupied;

            public AttackPosPair(Vector3 pos, bool occupied)
            {
                Pos = pos;
                Occupied = occupied;
            }
        }

        private List<AttackPosPair> enemyPosList = new List<AttackPosPair>();

        /// <summary>
        /// Awake fills only m_AI for heroes and only monsterAICpt for other roles, so the other
        /// field stays null. Every use of either field first branches on role type.
        /// </summary>
        private AI.AICpt m_AI;
        private MonsterAICpt monsterAICpt = null;
        private Animation.AnimationCpt m_Animation;
        private Map.MoveCpt m_Move;
        private RotationCpt m_Rotation = null;
        private NearMoveCpt m_NearMove = null;
        private Sound.SoundCpt m_Sound = null;
        private RoleFxCpt m_RoleFx;
        private Fashion.FashionCpt m_FashionCpt;

        /// <summary>
        /// Null until SetLifeBar is called. UpdateOwerName returns early while it is null.
        /// </summary>
        private ULifeBar _uLifeBar;
        [HideInInspector]
        public bool IsStuned = false;

        /// <summary>
        /// Rolled once per attack in AttackOnceStart. OnHit, OnShoot and skill bullets then reuse
        /// this cached value, so the crit decision stays the same across one attack.
        /// </summary>
        private bool c_IsCrit;
        /// <summary>
        /// Read through LifeBarOn. Death, fake death and HideBody turn it off; OnStart, EnterIdle,
        /// ShowBody and the end of the restore sequences turn it back on.
        /// </summary>
        public bool m_LifeBarOn = false;

        /// <summary>
        /// Written only through SetEnemy, which keeps RoleBehaviorData's enemy in step with this
        /// field.
        /// </summary>
        private RoleCpt m_EnemyRoleCpt;
        /// <summary>
        /// Set by TriggerSkill or TriggerDirectSkill and read later by OnSkill. Stun and death also
        /// broadcast it, so listeners know which cast was cut off.
        /// </summary>
        private RoleSkillData curSkillData;
        /// <summary>
        /// Seconds left in the attack lockout. A value above zero makes InAttacking true, and
        /// onUpdate lowers it each frame.
        /// </summary>
        private float CurAtkTime = 0;
        /// <summary>
        /// Seconds left in the current cast, counted down in onUpdate. Any value above zero blocks
        /// a new TriggerSkill.
        /// </summary>
        private float CastSkillTime = 0;
        /// <summary>
        /// Copied from the skill's isAnimationLoop flag. Only looping casts show the progress bar.
        /// </summary>
        private bool showSkillProgress = false;
        /// <summary>
        /// Full length of the current cast, used as the divisor of the progress ratio in onUpdate.
        /// </summary>
        private float totalSkillCastTime = 0.0f;
        /// <summary>
        /// Raised at the start of ProcessSkillEffect and lowered when its repeat loop finishes or
        /// when the component is disabled.
        /// </summary>
        private bool processingSkill;
        /// <summary>
        /// Starts at -1 so that the first stun is allowed. TriggerStun sets it to 2 seconds and
        /// onUpdate counts it down.
        /// </summary>
        private float stunCD = -1f;
        /// <summary>
        /// Keyed by pet ID. AddPet refuses duplicate keys, and UpdatePets keeps this dictionary in
        /// step with RoleData.Mydata.MyPetList.
        /// </summary>
        public  Dictionary<int, PetCpt> Pets = new Dictionary<int, PetCpt>();
        public abstract int TeamID { get; }

        /// <summary>
        /// A* nearest-node query settings reused by every knock-back step. ForceRoleBack turns on
        /// constrainDistance before each query.
        /// </summary>
        private NNConstraint nnConstraint = PathNNConstraint.Default;
        /// <summary>
        /// Toggled by AttackOn and AttackOff. CheckIsAIOn reports this flag, not the state of an AI
        /// component.
        /// </summary>
        private bool canAttack = true;

        protected RoleCpt(){
        }


        /// <summary>
        /// Keeps the head's x and z and scales its world-space y by 0.7. For example, a head at (1,
        /// 2, 3) gives (1, 1.4, 3).
        /// </summary>
        public Vector3 CenterPos
        {
            get
            {
                return new Vector3(HeadPos.position.x, HeadPos.position.y * 0.7f, HeadPos.position.z);
            }
        }
        /// <summary>
        /// 是否自动战斗
        /// </summary>
        /// <value><c>true</c> if this instance is AI on; otherwise, <c>false</c>.</value>
        public bool IsAIOn
        {
            get
            {
                // Branches on RoleType rather than on the subclass, so it relies on heroes having
                // RoleType Hero in order to match the component that Awake chose.
                if(RoleBehaviorData.RoleType == RoleTypeEnum.Hero)
                    return m_AI.enabled;
                else
                    return monsterAICpt.enabled;
            }
        }

        public RoleFxCpt RoleFxCpt
        {
            get
            {
                return m_RoleFx;
            }
        }

        /// <summary>
        /// Sum of this role's scaled model radius, the enemy's scaled radius, 0.25 and this role's
        /// ShootRange; with no enemy, 0.2 replaces the enemy's radius. Example: own radius 0.5 at
        /// scale 1, enemy radius 0.4 at scale 2 and ShootRange 1 give 0.5 + 0.8 + 0.25 + 1 = 2.55,
        /// or 1.95 with no enemy.
        /// </summary>
        public float NearLimit
        {
            get
            {
                if (EnemyRoleCpt != null)
                    return RoleBehaviorData.ModelRadius * RoleData.ModelScale
                        + EnemyRoleCpt.RoleBehaviorData.ModelRadius * EnemyRoleCpt.RoleData.ModelScale
                        + 0.25f + RoleBehaviorData.ShootRange;
                else
                    return RoleBehaviorData.ModelRadius * RoleData.ModelScale
                        + 0.2f
                        + 0.25f + RoleBehaviorData.ShootRange;
            }
        }

        public float FollowNearLimit
        {
            get
            {
                return 1f;
            }
        }

        public int BlockID { get; set; }

        public bool LifeBarOn
        {
            get
            {
                return m_LifeBarOn;
            }
        }

        public IRoleBehaviorData RoleBehaviorData { get; set; }

        /// <summary>
        /// Uses an `as` cast, so this is null whenever the behavior data is another
        /// IRoleBehaviorData implementation. Only some callers check for that null.
        /// </summary>
        public RoleData RoleData
        {
            get
            {
                return RoleBehaviorData as RoleData;
            }
        }

        public RoleCpt EnemyRoleCpt
        {
            get
            {
                return m_EnemyRoleCpt;
            }
        }

        /// <summary>
        /// Order matters here. The life bar and the data-to-component link are set up first, then
        /// hero-only speed settings. Ghost roles return early, so they skip talents, passive
        /// skills, team buffs, the shadow and the material reset.
        /// </summary>
        public virtual void OnStart() {
            canAttack = true;
            MonoSingleton<UHUDLifeBar>.Instance.NewLifeBar(this);
            RoleBehaviorData.SetRoleCpt(this);
            if (RoleBehaviorData.RoleType == RoleTypeEnum.Hero)
            {
                m_LifeBarOn = true;
                // Assumes a hero's Mydata is a HeroInfo. The run-animation speed multiplier comes
                // from that hero type's config.
                HeroInfo hero = this.RoleData.Mydata as HeroInfo;
                Config.Hero config = Config.Instance.GetHeroConfig(hero.HeroType);
                m_Animation.runAnimationiSpeedMutiplier = config.RunAnimationSpeedMutilplier;
            }
            else
            {
                m_LifeBarOn = true;
            }
            if (RoleBehaviorData.RoleType == RoleTypeEnum.Ghost)
                return;
            // Each talent entry is applied once through the talent manager, with this role as the
            // target.
            if (this.RoleData != null && this.RoleData.Mydata.MyGeniusList.Count > 0)
            {
                foreach (IGeniusData _talent in this.RoleData.Mydata.MyGeniusList)
                {
                    RoleSkillAndTalentManager.Instance.GetTalentEffect(_talent, this);
                }
            }
            if (this.RoleBehaviorData.Skills.Count > 0)
            {
                foreach (RoleSkillData _skillData in RoleBehaviorData.Skills)
                {
                    // Only passive skills are applied at start. Active skills run later through
                    // TriggerSkill or TriggerDirectSkill.
                    if (_skillData.SkillBaseData.SkillType == Data.SkillType.Passive)
                    {
                        RoleSkillAndTalentManager.Instance.GetPassiveSkillEffect(_skillData, this);
                    }
                }
            }
            MonoSingleton<RoleBuffManager>.Instance.GetAllCurrentTeamBuffs(this);
            Shadow.SetActive(true);
            // MaterialCpt is optional. When present, it is reset to material 0.
            if (GetComponent<MaterialCpt>() != null)
            {
                GetComponent<MaterialCpt>().SetMaterial(0);
            }
        }

        /// <summary>
        /// Creates a pet for each entry in the role's pet list. Because AddPet skips IDs it already
        /// holds, calling this again does not create duplicates.
        /// </summary>
        public void InitializePets()
        {
            foreach (var pet in RoleData.Mydata.MyPetList)
            {
                AddPet(pet);
            }
        }

        /// <summary>
        /// Creates the pet through RoleManager, places it on the owner's position and registers its
        /// PetCpt under the pet ID.
        /// </summary>
        private void AddPet(IPetData petData)
        {
            if (Pets.ContainsKey(petData.PetID))
            {
                return;
            }
            var newPetObj = Singleton<RoleManager>.Instance.CreatePet(petData, this);
            newPetObj.transform.position = transform.position;
            Pets.Add(petData.PetID, newPetObj.GetComponent<PetCpt>());
        }

        /// <summary>
        /// An unknown ID is a no-op. Otherwise the pet is recycled before its entry is removed.
        /// </summary>
        private void RemovePet(int petID)
        {
            if(!Pets.ContainsKey(petID))
            {
                return;
            }
            var petCpt = Pets[petID];
            petCpt.Recycle();
            Pets.Remove(petID);
        }

        /// <summary>
        /// Syncs the dictionary with the data in three passes. Known pets get their buff reset and
        /// material refreshed, missing ones are created, and then IDs no longer in the data are
        /// removed. Example: held {1, 2} and data {2, 3} refreshes 2, adds 3 and removes 1.
        /// </summary>
        public void UpdatePets()
        {
            List<int> petIdListNow = new List<int>();
            foreach (var pet in RoleData.Mydata.MyPetList)
            {
                if(Pets.ContainsKey(pet.PetID))
                {
                    Pets[pet.PetID].ResetPetBuff();
                    Pets[pet.PetID].SetMaterial(pet.MaterialID);
                }
                else
                {
                    AddPet(pet);
                }
                petIdListNow.Add(pet.PetID);
            }
            // Stale IDs are collected first and removed in a separate loop, because removing from
            // a Dictionary while enumerating it throws.
            List<int> petIdNeedToRemoveList = new List<int>();
            foreach (var pair in Pets)
            {
                if (!petIdListNow.Contains(pair.Key))
                {
                    petIdNeedToRemoveList.Add(pair.Key);
                }
            }
            foreach (var petId in petIdNeedToRemoveList)
            {
                RemovePet(petId);
            }
        }
        
        /// <summary>
        /// Turns to face the main hero on the horizontal plane only. y is zeroed so the rotation is
        /// a pure yaw, and the same direction is handed to RotationCpt so it does not turn the role
        /// back.
        /// </summary>
        public void LookAtHero()
        {
            Vector3 heroPos = Singleton<RoleManager>.Instance.MainHero().transform.position;
            Vector3 dir = heroPos- this.transform.position;
            dir.y = 0;
            m_Rotation.Velocity = dir;
            this.transform.rotation = Quaternion.LookRotation(dir);
        }
        /// <summary>
        /// Starts a 2-second window during which CanTriggerStun returns false. onUpdate counts the
        /// window down.
        /// </summary>
        public void TriggerStun()
        {
            stunCD = 2f;
        }

        public bool CanTriggerStun()
        {
            return stunCD <= 0f;
        }

        /// <summary>
        /// Pushes this role directly away from the source. If both stand on the same point,
        /// Normalize gives a zero vector and the role does not move.
        /// </summary>
        public void ForceBack(RoleCpt source, float castTime, float distance)
        {
            Vector3 dir = gameObject.transform.position - source.gameObject.transform.position;
            dir.Normalize();
            StartCoroutine(ForceRoleBack(dir, castTime, distance));
        }

        /// <summary>
        /// Knock-back runs in fixed 0.03 s steps, with speed starting at about twice the average
        /// and falling by the same amount each step until it nears zero, so the steps add up to the
        /// distance. For time 0.3 and distance 1 that is 10 steps, start speed about 6.06, so the
        /// steps move about 0.182, 0.164, ... 0.018. If time is under 0.03 there are no steps and
        /// the role does not move.
        /// </summary>
        public IEnumerator ForceRoleBack(Vector3 direction, float time, float distance)
        {
            int reTime = (int) (time / 0.03f);
            float initspeed = 2 * distance / ((reTime + 1) * 0.03f);
            // When reTime is 0 this divides by zero, giving infinity, but the loop below then runs
            // no steps, so the value is never used.
            float speedDelta = initspeed / reTime;
            for (int i = 0; i < reTime; i++)
            {
                // The step is tested against the A* graph before it is applied. An unwalkable or
                // missing node ends the whole knock-back at once rather than skipping one step,
                // which keeps roles from being pushed off the walkable area.
                Vector3 nextPos = gameObject.transform.position + direction * initspeed * 0.03f;
                nnConstraint.constrainDistance = true;
                GraphNode node_ = AstarPath.active.GetNearest(nextPos, nnConstraint).node;
                if (node_ == null || !node_.Walkable)
                    yield break;
                gameObject.transform.position += direction * initspeed * 0.03f;
                initspeed -= speedDelta;
                yield return new WaitForSeconds(0.03f);
            }
        }

        /// <summary>
        /// Same fixed-step motion as ForceBack, but along this role's own facing. The source's
        /// position plays no part.
        /// </summary>
        public void ForceFoward(RoleCpt source, float castTime, float distance)
        {
            Vector3 dir = transform.forward.normalized;
            StartCoroutine(ForceRoleBack(dir, castTime, distance));
        }

        /// <summary>
        /// Pulls this role toward a point 0.25 in front of the source, covering 75% of the gap.
        /// Example: standing 4 units from that point moves the role 3 units toward it; the
        /// direction is negated because dir points away from the point.
        /// </summary>
        public void ForceCenter(RoleCpt source, float castTime)
        {
            Vector3 dir = gameObject.transform.position - (source.gameObject.transform.position + source.gameObject.transform.forward.normalized * 0.25f);
            float distance = dir.magnitude * 0.75f;
            dir.Normalize();
            StartCoroutine(ForceRoleBack(-dir, castTime, distance));
        }

        /// <summary>
        /// Runs AfterUseForceBack after the given delay. Invoke finds it by its string name, so
        /// renaming that method silently breaks this call.
        /// </summary>
        public void UseForceBackSkill(float time)
        {
            Invoke("AfterUseForceBack", time);
        }

        /// <summary>
        /// Re-snaps the theater camera once the knock-back delay has passed, but only if MyHero
        /// still has enemies.
        /// </summary>
        private void AfterUseForceBack()
        {
            List<RoleCpt> enemys = Singleton<RoleManager>.Instance.GetAllEnemy(Singleton<RoleManager>.Instance.MyHero());
            if (enemys.Count > 0)
            {
                MonoSingleton<IxdeZo.Camera.HeroCamera>.Instance.TheaterReSnap();
                Debug.Log("Theater Snap");
            }
        }

        /// <summary>
        /// The RebornReady buff's value is read as the fraction of HP to restore. The buff is then
        /// removed, so a single buff grants only one fake death.
        /// </summary>
        public void TriggerFakeDead(float lastTime)
        {
            float restoreHP = MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.RebornReady, this).BuffValue;
            MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.RebornReady, this));
            StartCoroutine(FakeDead(lastTime, restoreHP));
        }

        /// <summary>
        /// Marks the role as fake-dead for lastTime seconds, then heals it and clears the flags 0.5
        /// seconds later. Targeted skills skip roles with IsUnderFakeDead set.
        /// </summary>
        public IEnumerator FakeDead(float lastTime, float restoreHP)
        {
            this.RoleData.IsUnderFakeDead = true;
            yield return new WaitForSeconds(lastTime);
            this.RoleData.IsReborning = true;
            //播放复活的效果
            this.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.RebornFx, 0f);
            RoleHealData rebornHeal = new RoleHealData();
            // Heal is MaxHP times both max-HP ratios times the buff fraction. Example: MaxHP 1000,
            // both ratios 1 and a fraction of 0.3 heal 300.
            rebornHeal.HealAmount = this.RoleData.Mydata.MaxHP * this.RoleData.GameModeMaxHPRatio * this.RoleData.CurMaxHPRatio * restoreHP;
            rebornHeal.HealSource = this;
            MonoSingleton<RoleDataManager>.Instance.DealHealWithAmount(rebornHeal, this);
            yield return new WaitForSeconds(0.5f);
            this.RoleData.IsReborning = false;
            this.RoleData.IsUnderFakeDead = false;
            Singleton<MessageManager>.Instance.CastEvent("Stage", "NoteReborn");
        }
        public void SetLifeBar(ULifeBar _lifeBar)
        {
            _uLifeBar = _lifeBar;
        }

        /// <summary>
        /// Friend and ghost heroes show their owner's name in angle brackets, and ghost heroes also
        /// get a ghost-styled bar. Other heroes show no name. Monsters show an owner name only when
        /// one is set.
        /// </summary>
        public void UpdateOwerName ()
        {
            if (_uLifeBar == null)
                return;

            if (this is Hero)
            {
                if( (this as Hero).IsFriendHero || ( this as Hero ).IsGhostHero )
                {
                    _uLifeBar.Name.text = "<"+( this as Hero ).OwnerName +">";
                    if(( this as Hero ).IsGhostHero)
                    {
                        MonoSingleton<UHUDLifeBar>.Instance.SetGhostHero(_uLifeBar);
                    }
                }
                else
                {
                    _uLifeBar.Name.text = string.Empty;
                }

            }
            else if (this is Monster)
            {
                if (string.IsNullOrEmpty((this as Monster).OwnerName))
                {
                    _uLifeBar.Name.text = string.Empty;
                }
                else
                {
                    _uLifeBar.Name.text ="<"+( this as Monster ).OwnerName +">";
                }
            }
        }
        /// <summary>
        /// Heroes get an AICpt, added if missing, and look up a FashionCpt, which is not added.
        /// Other roles get a MonsterAICpt, added if missing.
        /// </summary>
        void Awake()
        {
            if (this is Hero)
            {

                m_AI = GetComponent<AICpt>();
                if (null == m_AI)
                {
                    m_AI = this.gameObject.AddComponent<AICpt>();
                }
                m_FashionCpt = GetComponent<Fashion.FashionCpt>();
            }
            else
            {
                monsterAICpt = GetComponent<MonsterAICpt>();
                if (monsterAICpt == null)
                {
                    monsterAICpt = this.gameObject.AddComponent<MonsterAICpt>();
                }
            }
            // MoveCpt is only looked up; StopAI and StartAI check it for null.
            m_Move = GetComponent<Map.MoveCpt>();
            m_Animation = GetComponent<Animation.AnimationCpt>();
            if (null == m_Animation)
            {
                m_Animation = this.gameObject.AddComponent<Animation.AnimationCpt>();
            }

            m_Rotation = GetComponent<RotationCpt>();
            if (null == m_Rotation)
            {
                m_Rotation = this.gameObject.AddComponent<RotationCpt>();
                // A RotationCpt added here starts disabled, so the role does not rotate by itself
                // until something enables it. The NearMoveCpt below is treated the same way.
                m_Rotation.enabled = false;
            }
            m_RoleFx = GetComponent<RoleFxCpt>();
            if (null == m_RoleFx)
            {
                m_RoleFx = this.gameObject.AddComponent<RoleFxCpt>();
            }
            m_NearMove = GetComponent<NearMoveCpt>();
            if (null == m_NearMove)
            {
                m_NearMove = this.gameObject.AddComponent<NearMoveCpt>();
                m_NearMove.enabled = false;
            }
            m_Sound = GetComponent<Sound.SoundCpt>();
        }

        void Start() {
        }

        /// <summary>
        /// Timers count down by frame time and may dip slightly below zero; every check uses &gt; 0
        /// or &lt;= 0, so that overshoot does no harm.
        /// </summary>
        protected virtual void onUpdate()
        {

            if (CurAtkTime > 0) CurAtkTime -= Time.deltaTime;
            if (CastSkillTime > 0)
            {
                CastSkillTime -= Time.deltaTime;
                if (showSkillProgress)
                {
                    // The ratio falls from 1 toward 0. Example: 3 seconds left of a 4-second cast
                    // gives 0.75.
                    RoleFxCpt.ShowSkillProgressBar(CastSkillTime / totalSkillCastTime, CastSkillTime);
                }
                // Only reached while a cast is running, so the skill animation is ended exactly
                // once, in the frame when the timer crosses zero.
                if (CastSkillTime <= 0)
                {
                    m_Animation.SkillAnimationEnd();
                }
            }
            if (stunCD > 0)
                stunCD -= Time.deltaTime;
            // Skill cooldowns for every skill the role has are advanced each frame through the
            // manager.
            if (RoleData != null && RoleData.Skills.Count > 0)
            {
                RoleSkillAndTalentManager.Instance.UpdateSkillCD(RoleData.Skills);
            }
        }

        /// <summary>
        /// Stores the target here and in the behavior data so that the two stay in step.
        /// </summary>
        public void SetEnemy(RoleCpt enemyCpt)
        {
            m_EnemyRoleCpt = enemyCpt;
            RoleBehaviorData.SetEnemy(m_EnemyRoleCpt);
        }

        public void AttackOn()
        {
            canAttack = true;
        }
        public void AttackOff()
        {
            canAttack = false;
        }
        public bool CheckIsAIOn()
        {
            return canAttack;
        }

        /// <summary>
        /// The run animation's speed follows the role's MoveSpeed, and footstep sound and foot
        /// smoke start with it.
        /// </summary>
        public void StartMove()
        {
            m_Animation.ToggleAnimation(AnimationTypeEnum.Run, true);
            m_Animation.SetAnimationSpeed(AnimationTypeEnum.Run, RoleBehaviorData.MoveSpeed);
            if (FootSmokeFx != null)
                FootSmokeFx.Play();
            m_Sound.PlaySound(SoundTypeEnum.Foot);
        }

        public void StopMove()
        {
            m_Animation.ToggleAnimation(AnimationTypeEnum.Run, false);
            if (FootSmokeFx != null)
                FootSmokeFx.Stop();
            m_Sound.StopSound(SoundTypeEnum.Foot);
        }

        public void StartHowl()
        {
            m_Sound.PlaySound(SoundTypeEnum.Hawl);
            m_Animation.TriggerAnimation(AnimationTypeEnum.Howl, 1, 1f);
        }

        public bool IsHowling()
        {
            return m_Animation.IsPlayAnimation(AnimationTypeEnum.Howl);
        }
        /// <summary>
        /// 是否正在攻击,包括硬直时间,这段时间不能重复攻击,也不能移动
        /// </summary>
        /// <returns><c>true</c>, if attacking was inned, <c>false</c> otherwise.</returns>
        public bool InAttacking()
        {
            return CurAtkTime > 0;
        }

        /// <summary>
        /// 播放完一次攻击动画
        /// </summary>
        public void AttackOnceStart()
        {
            if (!EnemyRoleCpt.RoleBehaviorData.ALive) return;
            // Starts the lockout that InAttacking reports, and passes the same interval to the
            // animation so that the two match.
            CurAtkTime = RoleBehaviorData.AttackInterval;
            m_Animation.SetAtkInterval(RoleBehaviorData.AttackInterval);
    
            // The crit roll decides whether the crit animation or the normal attack animation
            // plays.
            c_IsCrit = RoleBehaviorData.IsCrit;
            if (c_IsCrit)
                m_Animation.ToggleAnimation(AnimationTypeEnum.Crit, true);
            else
                m_Animation.ToggleAnimation(AnimationTypeEnum.Atk, true);
            // Random.Range with integer bounds excludes its upper bound, so this picks from 0, 1
            // or 2 and monsters roar on about one attack in three.
            if (RoleBehaviorData.RoleType == RoleTypeEnum.Monster && UnityEngine.Random.Range(0, 3) == 0)
            {
                m_Sound.PlaySound(SoundTypeEnum.Hawl);
            }
        }

        /// <summary>
        /// Turns off only the Atk animation. The Crit toggle set by AttackOnceStart is left as it
        /// is.
        /// </summary>
        public void AttackOnceEnd()
        {
            m_Animation.ToggleAnimation(AnimationTypeEnum.Atk, false);
        }

        /// <summary>
        /// 触发技能
        /// </summary>
        /// <param name="skillData">Skill data.</param>
        public void TriggerSkill(RoleSkillData skillData)
        {

            //判断玩家状态
            if (!RoleBehaviorData.ALive && (this is Hero)&& !(this as Hero).IsFriendHero)
            {
                MessageHelper.ShowShortMessage("死亡中");
            }

            if (IsStuned)
            {
                if ((this is Hero) && !(this as Hero).IsFriendHero)
                {
                    MessageHelper.ShowShortMessage("晕眩中");
                }
            }else if (CastSkillTime > 0.0f)
            {
                if ((this is Hero) && !(this as Hero).IsFriendHero)
                {
                    MessageHelper.ShowShortMessage("施法中");
                }
            }

            // Blocks a new cast while one is running, while stunned, while dead, or while a hero's
            // AI is waiting on a boss.
            if (CastSkillTime > 0.0f || IsStuned || !RoleBehaviorData.ALive || ((this is Hero) &&(m_AI.WaitingBoss)))
                return;
            curSkillData = skillData;
            // Behavior config is looked up by the skill's effect. A missing entry logs an error
            // and cancels the cast.
            Config.SkillBehaviorData config_skillData = Config.Instance.GetSkillBehaviorData(curSkillData.SkillBaseData.SkillEffect);
            if (config_skillData == null)
            {
                Debug.LogError("Get Skill Fail： " + curSkillData.SkillBaseData.SkillEffect);
                return;
            }
            // Targeted skills need at least one enemy within 4 units. Without one the cast is
            // cancelled before any animation or event.
            if (config_skillData.IsTargeted)
            {
                List<RoleCpt> rolesNearHero;
                if (!Singleton<RoleManager>.Instance.HasEnemyInRange(this, 4f, out rolesNearHero))
                {
                    if ((this is Hero) && !(this as Hero).IsFriendHero)
                    {
                        MessageHelper.ShowShortMessage("周围没有合适的目标!");
                    }
                    return;
                }
            }
            Debug.Log(this.gameObject.name + "Trigger Skill" + config_skillData.SkillName);
            m_Animation.ToggleAnimation(AnimationTypeEnum.Run, false);

            Singleton<MessageManager>.Instance.CastEvent("Data", null, curSkillData, "StartCastingSkill");
            // Looping casts pass RepeatInterval to the animation; other casts pass CastTime.
            if (!config_skillData.isAnimationLoop)
            {
                m_Animation.TriggerAnimation(AnimationTypeEnum.Cast, config_skillData.AnimationID, config_skillData.CastTime);
            }
            else
            {
                m_Animation.TriggerAnimation(AnimationTypeEnum.Cast, config_skillData.AnimationID, config_skillData.RepeatInterval);
            }

            // Both timers are set together. onUpdate counts the first down and uses the second to
            // compute the progress ratio.
            CastSkillTime = config_skillData.CastTime;
            totalSkillCastTime = config_skillData.CastTime;
            showSkillProgress = config_skillData.isAnimationLoop;
            // Looping skills start their cooldown and fire the rage, gem and monster-AI hooks
            // here. Non-looping skills do this later, inside ProcessSkillEffect.
            if (showSkillProgress)
            {
                MonoSingleton<RoleBuffManager>.Instance.TriggerRageCast(this);
                MonoSingleton<RoleBuffManager>.Instance.TriggerGem_Sun(this);
                Singleton<RoleSkillAndTalentManager>.Instance.TriggerMonsterAISH(skillData);
                skillData.SkillCDRemain = skillData.SkillCDInGame;
            }
        }

        /// <summary>
        /// Skips every check in TriggerSkill as well as the cast animation and timer, and runs the
        /// effect at once.
        /// </summary>
        public void TriggerDirectSkill(RoleSkillData skillData)
        {
            curSkillData = skillData;
            OnSkill();
        }

        public bool IsCastingSkill()
        {
            return CastSkillTime > 0;
        }
        /// <summary>
        /// 对于触发接受怪物，进入等待状态
        /// </summary>
        public void EnterIdle()
        {
            m_Animation.ToggleAnimation(AnimationTypeEnum.Dead, false);
            m_LifeBarOn = true;
        }

        /// <summary>
        /// Only the visual and audio side of fake death: timers, life bar, effects, shadow and the
        /// dead animation. The data flags are set by the FakeDead coroutine.
        /// </summary>
        public void FakeDead()
        {
            CurAtkTime = 0;
            CastSkillTime = 0;
            m_LifeBarOn = false;
            m_RoleFx.ClearAllFx();
            m_Animation.ToggleAnimation(AnimationTypeEnum.Stuned, false);
            m_Animation.ToggleAnimation(AnimationTypeEnum.Dead, true);
            Shadow.SetActive(false);
            m_Sound.PlaySound(SoundTypeEnum.Die);
        }

        /// <summary>
        /// 角色死亡
        /// </summary>
        public void Dead()
        {
            CurAtkTime = 0;
            CastSkillTime = 0;

            m_LifeBarOn = false;
            m_RoleFx.ClearAllFx();
            m_Animation.ToggleAnimation(AnimationTypeEnum.Stuned, false);
            Singleton<MessageManager>.Instance.CastEvent("Data", null, curSkillData, "SkillCastStuned");
            if (RoleBehaviorData.RoleType == RoleTypeEnum.Hero)
            {
                m_Animation.ToggleAnimation(AnimationTypeEnum.Dead, true);
                StartCoroutine(ProcessHeroDead());
            }
            else
            {
                Shadow.SetActive(false);
                m_Animation.ToggleAnimation(AnimationTypeEnum.Dead, true);
                StartCoroutine(ProcessMonsterDead());
                // Monsters are recycled one second after death. Invoke finds Recycle by its string
                // name.
                Invoke("Recycle", 1f);

                // Non-summoned bosses get a slow-motion and distortion effect and drop 5 to 7
                // coins and 2 experience. Coin monsters drop 8 to 10 coins, Exp monsters drop 8 to
                // 10 experience, and others drop 3 to 4 coins and 1 experience; Random.Range's
                // integer upper bound is exclusive.
                if (this is Monster && (this as Monster).IsBoss && !this.RoleData.IsSummonedRole)
                {
                    MonoSingleton<FakeOutter>.Instance.SlowTime(0.25f, 0.45f);
                    MonoSingleton<FakeOutter>.Instance.CameraDistortion(0.45f);
                    StartCoroutine(DropEffect(UnityEngine.Random.Range(5, 8), 2));
                }
                else if (this is Monster && (this as Monster).ExtraFx == Monster.MonsterExtraFx.Coin)
                {
                    StartCoroutine(DropEffect(UnityEngine.Random.Range(8, 11), 0));
                }
                else if (this is Monster && (this as Monster).ExtraFx == Monster.MonsterExtraFx.Exp)
                {
                    StartCoroutine(DropEffect(0, UnityEngine.Random.Range(8, 11)));
                }
                else
                {
                    StartCoroutine(DropEffect(UnityEngine.Random.Range(3, 5), 1));
                }
            }
            m_Sound.PlaySound(SoundTypeEnum.Die);
        }

        /// <summary>
        /// OnMonsterDead is always called. An equipment box drops 0.5 seconds later only for
        /// non-summoned monsters that returned equipment. The last wait just stretches the
        /// coroutine to one second in total.
        /// </summary>
        private IEnumerator ProcessMonsterDead()
        {
            float waitTime = 1f;

            EquipInfo _equipInfo= this.RoleData.OnMonsterDead();
            if (!this.RoleData.IsSummonedRole && _equipInfo != null)
            {
                yield return new WaitForSeconds(0.5f);
                waitTime = waitTime - 0.5f;
                DropBox(_equipInfo);
            }
            yield return new WaitForSeconds(waitTime); 
        }
        /// <summary>
        /// Spreads all drops evenly over 0.35 seconds, coins first. Example: 4 coins and 1
        /// experience wait 0.07 seconds between effects. With zero of both, neither loop runs, so
        /// the division is never used.
        /// </summary>
        private IEnumerator DropEffect(int coinNum, int expNum)
        {
            float waitTime = 0.35f /(coinNum + expNum);
            for (int i = 0; i < coinNum; i++)
            {
                this.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.Coin, 0f);
                yield return new WaitForSeconds(waitTime);
            }
            for (int i = 0; i < expNum; i++)
            {
                this.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.Exp, 0f);
                yield return new WaitForSeconds(waitTime);
            }
        }

        public void DropCoinAndRxp(int coinNum, int expNum = 0)
        {
            StartCoroutine(DropEffect(coinNum, expNum));
        }

        private void DropBox(EquipInfo _equipInfo)
        {
            this.RoleFxCpt.TriggerDropFx(_equipInfo.EquipPosition, _equipInfo.MatchedType);
        }
        /// <summary>
        /// 被晕眩
        /// </summary>
        public void Stuned()
        {
            IsStuned = true;
            Singleton<MessageManager>.Instance.CastEvent("Data", null, curSkillData, "SkillCastStuned");
            CastSkillTime = 0;
            CurAtkTime = 0;
            m_Animation.SkillAnimationEnd();
            
            m_Animation.ToggleAnimation(AnimationTypeEnum.Stuned, true);
        }

        public void StunedEnd()
        {
            m_Animation.ToggleAnimation(AnimationTypeEnum.Stuned, false);
            IsStuned = false;
        }

        /// <summary>
        /// Needs a SkinnedMeshRenderer on this object and m_FashionCpt, which Awake looks up only
        /// for heroes. ShowBody below has the same needs.
        /// </summary>
        public void HideBody()
        {
            m_LifeBarOn = false;
            Shadow.SetActive(false);
            gameObject.GetComponent<SkinnedMeshRenderer>().enabled = false;
            m_FashionCpt.HideBody();
            this.RoleFxCpt.HideAllFx();
        }

        public void ShowBody()
        {
            m_LifeBarOn = true;
            Shadow.SetActive(true);
            gameObject.GetComponent<SkinnedMeshRenderer>().enabled = true;
            m_FashionCpt.ShowBody();
            this.RoleFxCpt.ShowAllFx();
        }
        /// <summary>
        /// 清除并回收
        /// </summary>
        public void Recycle()
        {
            m_RoleFx.ClearAllFx();
            if (RoleBehaviorData.RoleType != RoleTypeEnum.Ghost)
            {
                MonoSingleton<RoleBuffManager>.Instance.LoseAllBuffs(this);
                Singleton<RoleSkillAndTalentManager>.Instance.ClearTalentEffect(this);
                foreach (PetCpt _pet in Pets.Values)
                {
                    _pet.Recycle();
                }
                Pets.Clear();
            }

            Singleton<RoleManager>.Instance.RecycleRole(this);
        }

        /// <summary>
        /// 英雄死亡
        /// </summary>
        public void Reborn()
        {
            StartCoroutine(ProcessHeroDead());
        }

        /// <summary>
        /// Casts this to Hero without a check, so only heroes should reach this coroutine.
        /// </summary>
        private IEnumerator ProcessHeroDead()
        {
            bool secretFail = false;
            // In a Secret stage, no remaining heroes marks the run as failed. Otherwise, if the
            // main hero died, the first follower becomes main hero, its AI is told a friend hero
            // was created, and the camera follows it.
            if (Singleton<StageShell>.Instance.CurrentStageType == StageShell.StageType.Secret)
            {
                if (Singleton<RoleManager>.Instance.AllHeroes().Count == 0)
                {
                    secretFail = true;
                    Singleton<StageShell>.Instance.m_FightingSecretBoss = false;
                }
                else if ((this as Hero).IsMainHero)
                {
                    var heroList = Singleton<RoleManager>.Instance.GetFollowHeros();
                    if (heroList.Count > 0)
                    {
                        heroList[0].SetMainHero();
                        heroList[0].GetComponent<AI.AICpt>().OnFriendHeroCreate = true;
                        (this as Hero).SetFollowHero();
                        MonoSingleton<Camera.HeroCamera>.Instance.ResetHero();
                    }
                }
            }
            //延迟1秒让怪物播放一会攻击动画。
            yield return new WaitForSeconds(1f);


            // Secret stage after the 1-second wait. A failed run quits the Secret stage; if the
            // dead hero was a friend hero, MyHero is made main and restored and this hero is
            // recycled. A run that has not failed recycles friend heroes or hides the player's own
            // hero, and there is no restore. A failed run with the player's own hero falls through
            // to the general restore below.
            if (Singleton<StageShell>.Instance.CurrentStageType == StageShell.StageType.Secret)
            {
                if (secretFail)
                {
                    Singleton<MessageManager>.Instance.CastEvent("Stage", "QuitSecretOnDead");
                    if ((this as Hero).IsFriendHero)
                    {
                        Singleton<RoleManager>.Instance.MyHero().SetMainHero();
                        Singleton<RoleManager>.Instance.MyHero().Reborn();
                        MonoSingleton<BGMManager>.Instance.StartANormalBGM();
                        Recycle();
                        yield break;
                    }

                }
                else
                {
                    if ((this as Hero).IsFriendHero)
                    {
                        Recycle();
                    }
                    else
                    {
                        HideBody();
                    }
                    yield break;
                }

            }


            // Each active fight flag reports the loss to its manager or as an event, then clears
            // itself and restores normal background music. More than one flag can be handled in
            // the same pass.
            if (Singleton<StageShell>.Instance.m_FightingBoss || Singleton<StageShell>.Instance.m_FightingDungeonBoss)
            {
                if (Singleton<StageShell>.Instance.m_FightingBoss)
                {
                    Singleton<MessageManager>.Instance.CastEvent("Stage", "StageFail");
                }
                if (Singleton<StageShell>.Instance.m_FightingDungeonBoss)
                {
                    Singleton<MessageManager>.Instance.CastEvent("Stage", "DungeonFail");
                }
                Singleton<StageShell>.Instance.m_FightingBoss = false;
                Singleton<StageShell>.Instance.m_FightingDungeonBoss = false;
                MonoSingleton<BGMManager>.Instance.StartANormalBGM();
            }

            if (Singleton<StageShell>.Instance.m_FightingPVPEnemey)
            {
                Singleton<PvpManager>.Instance.EndPvp(Singleton<PvpManager>.Instance.CurrentOpponent, false);
                Singleton<StageShell>.Instance.m_FightingPVPEnemey = false;
                MonoSingleton<BGMManager>.Instance.StartANormalBGM();
            }

            if (Singleton<StageShell>.Instance.m_InvadingGhostEnemey)
            {
                Singleton<InvadeDataManager>.Instance.FightLose();
                Singleton<StageShell>.Instance.m_InvadingGhostEnemey = false;
                MonoSingleton<BGMManager>.Instance.StartANormalBGM();
                Singleton<MessageManager>.Instance.CastEvent("Stage", "LoseInvade");
            }

            if (Singleton<StageShell>.Instance.m_DefendingGhostEnemey)
            {
                Singleton<InvadeDataManager>.Instance.DefenseLose();
                Singleton<StageShell>.Instance.m_DefendingGhostEnemey = false;
                MonoSingleton<BGMManager>.Instance.StartANormalBGM();
                Singleton<MessageManager>.Instance.CastEvent("Stage", "LoseInvade");
            }

            if (Singleton<StageShell>.Instance.m_FightingGuildBoss)
            {
                Singleton<GuildDataManager>.Instance.EndGuildBossFight();
                Singleton<StageShell>.Instance.m_FightingGuildBoss = false;
                MonoSingleton<BGMManager>.Instance.StartANormalBGM();
                Singleton<MessageManager>.Instance.CastEvent("Stage", "LoseFightGuildBoss");
            }
            if (Singleton<StageShell>.Instance.m_FightingWorldBoss)
            {
                Singleton<WorldBossManager>.Instance.EndWorldBossFight();
                Singleton<StageShell>.Instance.m_FightingWorldBoss = false;
                MonoSingleton<BGMManager>.Instance.StartANormalBGM();
                Singleton<MessageManager>.Instance.CastEvent("Stage", "LoseFightWorldBoss");
            }
            Singleton<StageShell>.Instance.m_FightingMonsterGroup = false;

            // Common restore sequence: fade out, drop the death pose, hold the AI with
            // pendingClearStage, restore full HP, switch scene, reset the camera and show the
            // body. After 2 more seconds the life bar returns and the AI is released.
            MonoSingleton<UHUDLifeBar>.Instance.FadeToDark(0.5f, "正在疗伤");
            yield return new WaitForSeconds(1f);
            m_Animation.ToggleAnimation(AnimationTypeEnum.Dead, false);
            m_AI.pendingClearStage = true;
            yield return new WaitForSeconds(0.8f);
            MonoSingleton<RoleDataManager>.Instance.RebornAndRestoreAllHP(this);
            Singleton<StageShell>.Instance.SwitchSceneOnHeroDead();
            MonoSingleton<Camera.HeroCamera>.Instance.TheaterModeOff();
            MonoSingleton<Camera.HeroCamera>.Instance.ResetHero();
            MonoSingleton<Camera.HeroCamera>.Instance.snap = true;
            ShowBody();
            yield return new WaitForSeconds(2f);
            m_LifeBarOn = true;
            MonoSingleton<UHUDLifeBar>.Instance.RemoveDark();
            m_AI.pendingClearStage = false;
        }

        public void EndGuildBossFight()
        {
            StartCoroutine(ProcessEndGuildBossFight());
        }

        public void EndWorldBossFight()
        {
            StartCoroutine(ProcessEndWorldBossFight());
        }
        /// <summary>
        /// SkillAICpt must be on this object. It stays disabled for the whole sequence and is
        /// enabled again only once the hero is restored. The world-boss version below follows the
        /// same order.
        /// </summary>
        private IEnumerator ProcessEndGuildBossFight()
        {
            GetComponent<SkillAICpt>().enabled = false;
            yield return new WaitForSeconds(1.5f);
            Singleton<GuildDataManager>.Instance.EndGuildBossFight();
            MonoSingleton<BGMManager>.Instance.StartANormalBGM();
            Singleton<MessageManager>.Instance.CastEvent("Stage", "EndFightGuildBoss");
            yield return new WaitForSeconds(1f);

            MonoSingleton<UHUDLifeBar>.Instance.FadeToDark(0.5f, "正在疗伤");
            yield return new WaitForSeconds(1f);
            m_Animation.ToggleAnimation(AnimationTypeEnum.Dead, false);
            m_AI.pendingClearStage = true;
            yield return new WaitForSeconds(0.8f);
            MonoSingleton<RoleDataManager>.Instance.RebornAndRestoreAllHP(this);
            Singleton<StageShell>.Instance.SwitchSceneOnHeroDead();
            MonoSingleton<Camera.HeroCamera>.Instance.TheaterModeOff();
            MonoSingleton<Camera.HeroCamera>.Instance.ResetHero();
            MonoSingleton<Camera.HeroCamera>.Instance.snap = true;
            ShowBody();
            AttackOn();
            GetComponent<SkillAICpt>().enabled = true;
            yield return new WaitForSeconds(2f);
            m_LifeBarOn = true;
            MonoSingleton<UHUDLifeBar>.Instance.RemoveDark();
            m_AI.pendingClearStage = false;
        }
        private IEnumerator ProcessEndWorldBossFight()
        {
            GetComponent<SkillAICpt>().enabled = false;
            yield return new WaitForSeconds(1.5f);
            Singleton<WorldBossManager>.Instance.EndWorldBossFight();
            MonoSingleton<BGMManager>.Instance.StartANormalBGM();
            Singleton<MessageManager>.Instance.CastEvent("Stage", "EndFightWorldBoss");
            yield return new WaitForSeconds(1f);

            MonoSingleton<UHUDLifeBar>.Instance.FadeToDark(0.5f, "正在疗伤");
            yield return new WaitForSeconds(1f);
            m_Animation.ToggleAnimation(AnimationTypeEnum.Dead, false);
            m_AI.pendingClearStage = true;
            yield return new WaitForSeconds(0.8f);
            MonoSingleton<RoleDataManager>.Instance.RebornAndRestoreAllHP(this);
            Singleton<StageShell>.Instance.SwitchSceneOnHeroDead();
            MonoSingleton<Camera.HeroCamera>.Instance.TheaterModeOff();
            MonoSingleton<Camera.HeroCamera>.Instance.ResetHero();
            MonoSingleton<Camera.HeroCamera>.Instance.snap = true;
            ShowBody();
            AttackOn();
            GetComponent<SkillAICpt>().enabled = true;
            yield return new WaitForSeconds(2f);
            m_LifeBarOn = true;
            MonoSingleton<UHUDLifeBar>.Instance.RemoveDark();
            m_AI.pendingClearStage = false;
        }
        public void DeadAnimationOff()
        {
            m_Animation.ToggleAnimation(AnimationTypeEnum.Dead, false);
        }

        /// <summary>
        /// 击中目标
        /// </summary>
        public void OnHit()
        {
            // Dead or ghost roles deal no hit.
            if (!RoleBehaviorData.ALive || RoleBehaviorData.RoleType == RoleTypeEnum.Ghost) return;
            List<RoleCpt> enemysInAoe = new List<RoleCpt>();
            // Splash targets are enemies within HitAoeRange, excluding the main target, which
            // ProcessHit receives separately. The splash effect plays even if no extra enemy was
            // found.
            if (RoleBehaviorData.HasHitAoe)
            {
                List<RoleCpt> roleInAoeRange;
                if (Singleton<RoleManager>.Instance.HasEnemyInRange(this, RoleBehaviorData.HitAoeRange, out roleInAoeRange, true))
                {
                    foreach (var role in roleInAoeRange)
                    {
                        if (role.Equals(EnemyRoleCpt))
                            continue;
                        enemysInAoe.Add(role);
                    }
                }
                this.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.HitAoe, 0f);
            }
            
            // Uses the crit flag rolled in the last AttackOnceStart.
            Singleton<StageShell>.Instance.RoleManagerLogic.ProcessHit(new HitMessage("HitMessage", this, EnemyRoleCpt, enemysInAoe, c_IsCrit,
                1f));
        }

        /// <summary>
        /// 发射子弹
        /// </summary>
        public void OnShoot()
        {
            if (!RoleBehaviorData.ALive || RoleBehaviorData.RoleType == RoleTypeEnum.Ghost) return;
            // The bullet pool is looked up by this object's name plus "_Bullet", so each role
            // needs a matching pool entry.
            GameObject bullet = GameObjectLib<Misc.BulletObjLib>.Instance.Apply(gameObject.name + "_Bullet");
            bullet.transform.position = BulletPos.position;
            bullet.GetComponent<BulletTrack.ParabolaTrack>().Initialize(EnemyRoleCpt, this, c_IsCrit);
        }

        /// <summary>
        /// 技能触发特效
        /// </summary>
        public void OnSkill()
        {
            // Reads curSkillData at the moment of the call, so a later TriggerSkill before this
            // call replaces the skill that runs.
            if (!RoleBehaviorData.ALive || RoleBehaviorData.RoleType == RoleTypeEnum.Ghost) return;
            Debug.Log(gameObject.name + "Play A Skill Effect");
            StartCoroutine(ProcessSkillEffect(curSkillData));
        }

        /// <summary>
        /// Chain skills hand off to RoleFxCpt.ChainFx and stop. Other skills run RepeatCount
        /// rounds; each round applies the self effect, then any self-centered waves, then either
        /// immediate hits or a bullet. waitedTime tracks the delays within a round so that rounds
        /// keep a fixed spacing.
        /// </summary>
        private IEnumerator ProcessSkillEffect(RoleSkillData _skillData)
        {
            Singleton<MessageManager>.Instance.CastEvent("Data", null, _skillData, "SkillCastSuccess");
            if (_skillData.SkillBaseData.SkillEffect == RoleSkillEffect.MagicAOE_Blizzard)
            {
                //暴风雪特效由BUFF代理执行
            }
            else
            {
                RoleFxCpt.ShowBuffHUDText(_skillData.SkillBaseData.SkillEffect);
            }
            processingSkill = true;
            Config.SkillBehaviorData skillBehaviorData = Config.Instance.GetSkillBehaviorData(_skillData.SkillBaseData.SkillEffect);
            if (skillBehaviorData.IsChainEffect)
            {
                RoleFxCpt.ChainFx(_skillData, skillBehaviorData);
                yield break;
            }

            //启动CD计时
            if (!skillBehaviorData.isAnimationLoop)
            {
                MonoSingleton<RoleBuffManager>.Instance.TriggerRageCast(this);
                MonoSingleton<RoleBuffManager>.Instance.TriggerGem_Sun(this);
                Singleton<RoleSkillAndTalentManager>.Instance.TriggerMonsterAISH(_skillData);
                _skillData.SkillCDRemain = _skillData.SkillCDInGame;
            }


            Debug.Log(gameObject.name + "Start Process" + skillBehaviorData.SkillName);
            int repeatCount = skillBehaviorData.RepeatCount;
            bool firstAddFxName = skillBehaviorData.RepeatEffectOnce;
            while (repeatCount > 0)
            {
                float waitedTime = 0;
                // With RepeatEffectOnce the cast effect spawns only in the first round; otherwise
                // it spawns in every round.
                if (firstAddFxName || !skillBehaviorData.RepeatEffectOnce)
                {
                    if (!string.IsNullOrEmpty(skillBehaviorData.FxName))
                    {
                        var fx = GameObjectLib<Misc.FxObjectLib>.Instance.Apply(skillBehaviorData.FxName);
                        fx.transform.position = transform.position;

                        BetterList<string> whiteListNames = new BetterList<string>();
                        whiteListNames.Add("Warrior_LDZJ");
                        whiteListNames.Add("Knight_LYZ");
                        whiteListNames.Add("Acher_KFJ");
                        whiteListNames.Add("Ultra_LDZJ");
                        whiteListNames.Add("Ultra_LYZ");
                        whiteListNames.Add("Ultra_KFJ");
                        whiteListNames.Add("Gem_Fog_Fx");
                        whiteListNames.Add("Mage_KJBH_self");
                        whiteListNames.Add("Archer_HSJ_SelfFx");
                        whiteListNames.Add("Knight_XWZL");
                        whiteListNames.Add("Warrior_TuciFx");

                        // Effects in the list stay where they spawned. All other effects become
                        // children of this role and move with it.
                        if (!whiteListNames.Contains(skillBehaviorData.FxName))
                        {
                            fx.transform.parent = this.transform;
                        }
                        fx.transform.eulerAngles = transform.eulerAngles;
                    }
                    firstAddFxName = false;
                }
                // The self effect is applied in every round, before any hits.
                Singleton<StageShell>.Instance.RoleManagerLogic.ProcessSkillSelf(new SkillMessage("SkillMessage", this, this, _skillData, 0));
                //如果是AOE技能
                if (skillBehaviorData.IsAoe)
                {
                    yield return new WaitForSeconds(skillBehaviorData.HitDelay);
                    waitedTime += skillBehaviorData.HitDelay;
                    int aoeCount = skillBehaviorData.AoeCount;
                    while (aoeCount > 0)
                    {
                        List<RoleCpt> rolesInNear = null;
                        if (Singleton<RoleManager>.Instance.HasEnemyInRange(this, skillBehaviorData.AoeRange, out rolesInNear))
                        {
                            foreach (var enemyCpt in rolesInNear)
                            {
                                Singleton<StageShell>.Instance.RoleManagerLogic.ProcessSkillHit(new SkillMessage("SkillMessage", this, enemyCpt, _skillData, skillBehaviorData.HitFxFixTime));
                            }
                        }
                        aoeCount--;
                        if (aoeCount > 0)
                        {
                            yield return new WaitForSeconds(skillBehaviorData.AoeInterval);
                            waitedTime += skillBehaviorData.AoeInterval;
                        }
                    }
                }

                if (string.IsNullOrEmpty(skillBehaviorData.SkillBulletFxName))
				{
					//如果没有子弹特效则直接处理伤害
					//如果是对单AOE的处理
					if (skillBehaviorData.IsTargetedAoe) {
						if (skillBehaviorData.TADelay > 0f) {
							yield return new WaitForSeconds (skillBehaviorData.TADelay);
							waitedTime += skillBehaviorData.TADelay;
						}
						Vector3 centerPos = m_EnemyRoleCpt.transform.position;
						if(!string.IsNullOrEmpty(skillBehaviorData.TAFxName))
						{
							GameObject fx = GameObjectLib<Misc.FxObjectLib>.Instance.Apply(skillBehaviorData.TAFxName);
							fx.transform.position = centerPos;
							if (skillBehaviorData.TAFxName == "WorldBossThunder_Fx" || skillBehaviorData.TAFxName == "WorldBossBlizzard_Fx") {
								fx.transform.localRotation = this.gameObject.transform.localRotation;
							}
						}
						yield return new WaitForSeconds (skillBehaviorData.HitDelay);
						waitedTime += skillBehaviorData.HitDelay;

                        //如果技能是一次释放的，那就给个抖屏效果
                        if (skillBehaviorData.RepeatCount < 2)
                        {
                            ThinksquirrelSoftware.Utilities.CameraShake.instance.DoShake();
                        }

						int aoeCount = skillBehaviorData.TACount;
						while(aoeCount > 0)
						{
							List<RoleCpt> rolesToBeHit = null;
                            if (Singleton<RoleManager>.Instance.HasEnemyInRange(this, centerPos, skillBehaviorData.AoeRange, out rolesToBeHit))
                            {
                                foreach (var _hitRole in rolesToBeHit)
                                {
                                    Singleton<StageShell>.Instance.RoleManagerLogic.ProcessSkillHit(new SkillMessage("SkillMessage", this, _hitRole, _skillData, skillBehaviorData.HitFxFixTime));
                                    _hitRole.RoleFxCpt.SkillHitedEffect(_skillData);
                                }
                            }
							aoeCount--;
							if (aoeCount > 0)
							{
                                Debug.Log(gameObject.name + "Repeat Skill" + skillBehaviorData.SkillName);
								yield return new WaitForSeconds(skillBehaviorData.TAInterval);
								waitedTime += skillBehaviorData.TAInterval;
							}
						}

					}
					// A skill that is both targeted-AoE and targeted waits HitDelay again here.
					// The hit goes to the current enemy if it is alive and not fake-dead,
					// otherwise to the first enemy within 4 units.
					if (skillBehaviorData.IsTargeted)
					{
						yield return new WaitForSeconds (skillBehaviorData.HitDelay);
						waitedTime += skillBehaviorData.HitDelay;
                        List<RoleCpt> rolesInNear;
						if (m_EnemyRoleCpt != null && m_EnemyRoleCpt.RoleBehaviorData.ALive && !m_EnemyRoleCpt.RoleData.IsUnderFakeDead)
						{
							Singleton<StageShell>.Instance.RoleManagerLogic.ProcessSkillHit(new SkillMessage("SkillMessage", this, m_EnemyRoleCpt, _skillData, skillBehaviorData.HitFxFixTime));
						}
                        else if (Singleton<RoleManager>.Instance.HasEnemyInRange(this, 4, out rolesInNear) && rolesInNear.Count > 0)
                        {
							Singleton<StageShell>.Instance.RoleManagerLogic.ProcessSkillHit(new SkillMessage("SkillMessage", this, rolesInNear[0], _skillData, skillBehaviorData.HitFxFixTime));
						}
					}
				}
                else
                {
					//如果有子弹特效则，发出子弹，等到子弹伤害
					if (skillBehaviorData.IsTargeted)
					{
						if (skillBehaviorData.TADelay > 0f) {
							yield return new WaitForSeconds (skillBehaviorData.TADelay);
							waitedTime += skillBehaviorData.TADelay;
						}
						GameObject skillBullet = GameObjectLib<Misc.FxObjectLib>.Instance.Apply(skillBehaviorData.SkillBulletFxName);
						skillBullet.transform.position = BulletPos.position;
                        List<RoleCpt> rolesInNear;
                        if (m_EnemyRoleCpt != null && m_EnemyRoleCpt.RoleBehaviorData.ALive && !m_EnemyRoleCpt.RoleData.IsUnderFakeDead)
						{
							skillBullet.GetComponent<BulletTrack.ParabolaTrack>().Initialize(EnemyRoleCpt, this, c_IsCrit);
							skillBullet.GetComponent<BulletTrack.ParabolaTrack>().bulletSkillData = _skillData;
						}
                        else if (Singleton<RoleManager>.Instance.HasEnemyInRange(this, 4, out rolesInNear))
                        {
                            if (rolesInNear.Count > 0)
                            {
                                skillBullet.GetComponent<BulletTrack.ParabolaTrack>().Initialize(rolesInNear[0], this, c_IsCrit);
                                skillBullet.GetComponent<BulletTrack.ParabolaTrack>().bulletSkillData = _skillData;
                            }
						}
						else
						{
							GameObjectLib<Misc.FxObjectLib>.Instance.Recycle(skillBullet.name, skillBullet);
						}
					}
				}
                //如果有重复次数，则等指定的CD和受击时间之后进入下一轮
                repeatCount--;
                if (repeatCount > 0)
                {
                    // Each round begins RepeatInterval after the previous one began. Example:
                    // RepeatInterval 2 with 1.2 already waited leaves 0.8.
                    yield return new WaitForSeconds(skillBehaviorData.RepeatInterval - waitedTime);
                }
            }
            processingSkill = false;
        }
        /// <summary>
        /// GenPosBehindRole is asked for one position per summoned role, 3 units behind this role,
        /// and each new role is placed on its position by index.
        /// </summary>
        public void SummonRolesAround(List<IRoleBehaviorData> roleBehaviorDatas)
        {
            List<Vector3> summonPos = RoleManager.Instance.GenPosBehindRole(this, 3.0f, roleBehaviorDatas.Count);
            for (var i = 0; i < roleBehaviorDatas.Count; i++)
            {
                GameObject go = RoleManager.Instance.CreateRole(roleBehaviorDatas[i]);
                go.transform.position = summonPos[i];
                if (roleBehaviorDatas[i].RoleName == "Monster_7_1")
                {
                    go.GetComponent<RoleCpt>().RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.Monster_MurlocSummon, 0f);
                }
            }
        }

        /// <summary>
        /// The sound callbacks are ignored while the role is dead or a ghost.
        /// </summary>
        public void OnFootSound()
        {
            if (!RoleBehaviorData.ALive || RoleBehaviorData.RoleType == RoleTypeEnum.Ghost) return;
            m_Sound.PlaySound(SoundTypeEnum.Foot);
        }

        public void OnAttackSound1()
        {
            if (!RoleBehaviorData.ALive || RoleBehaviorData.RoleType == RoleTypeEnum.Ghost) return;
            m_Sound.PlaySound(SoundTypeEnum.Attack_1);
        }

        public void OnAttackSound2()
        {
            if (!RoleBehaviorData.ALive || RoleBehaviorData.RoleType == RoleTypeEnum.Ghost) return;
            m_Sound.PlaySound(SoundTypeEnum.Attack_2);
        }

        public void OnCriticalSound()
        {
            if (!RoleBehaviorData.ALive || RoleBehaviorData.RoleType == RoleTypeEnum.Ghost) return;
            m_Sound.PlaySound(SoundTypeEnum.Critical);
        }
        /// <summary>
        /// Disables whichever AI component this role type uses and pauses movement if a MoveCpt
        /// exists. StartAI reverses both.
        /// </summary>
        public void StopAI()
        {
            if (this is Hero)
            {
                m_AI.enabled = false;
            }
            else
            {
                monsterAICpt.enabled = false;
            }
            if (m_Move != null)
            {
                m_Move.PauseMove();
            }
        }

        public void StartAI()
        {
            if (this is Hero)
            {
                m_AI.enabled = true;
            }
            else
            {
                monsterAICpt.enabled = true;
            }
            if (m_Move != null)
            {
                m_Move.ResumeMove();
            }
        }

        // Update is called once per frame
        void Update() {
            // Timers and cooldowns stay frozen until the stage's RoleManagerLogic exists.
            if (Singleton<StageShell>.Instance.RoleManagerLogic == null) return;
            onUpdate();
        }
        /// <summary>
        /// Stopping all coroutines cuts off any knock-back, skill round, fake death or restore
        /// sequence partway through. Skill cooldowns are then refreshed through the manager, and
        /// the processing flag is cleared.
        /// </summary>
        void OnDisable()
        {
            MonoSingleton<UHUDLifeBar>.Instance.RemoveLifeBar(_uLifeBar);
            StopAllCoroutines();
            m_Rotation.enabled = false;
            m_NearMove.enabled = false;
            processingSkill = false;
            Singleton<RoleSkillAndTalentManager>.Instance.RefreshAllSkillCD(this);
        }

        void OnEnable()
        {
            
        }
    }
}
