/*
 * Drives a pet's behavior every frame while the stage is playing, using a state machine over Idle,
 * Wonder, Follow, NearTarget and PlaySkill. Each state has a check function that decides whether
 * to enter it and also does the entry work: choosing a target, starting movement and turning on
 * the run animation. Some states also have keep functions, which return whether that state's
 * condition still holds. Two movement paths take turns: MoveCpt walks to a fixed point and calls
 * back on arrival (Follow, Wonder), while PetMoveCpt with RotationCpt closes in on a target
 * (NearTarget). The chosen enemy is kept in m_EnemyNear and shared between states, and OnStart
 * builds the machine and puts it in Idle.
 */
using System.Collections.Generic;
using UnityEngine;
using BoBShell.Utils;
using System;
using IxdeZo.Map;
using IxdeZo.Role;
using IxdeZo.Animation;
using IxdeZo.Data;
using IxdeZo;
using IxdeZo.Utils;
using IxdeZo.Skill;
using IxdeZo.Stage;

namespace IxdeZo.AI
{
    /// <summary>
    /// Unity adds these five components when this one is added; the serialized fields below are
    /// expected to reference them.
    /// </summary>
    [RequireComponent(typeof(PetMoveCpt))]
    [RequireComponent(typeof(RotationCpt))]
    [RequireComponent(typeof(PetCpt))]
    [RequireComponent(typeof(MoveCpt))]
    [RequireComponent(typeof(AnimationCpt))]

    public class PetAICpt : MonoBehaviour
    {
        /// <summary>
        /// Selects the branch taken by each check and keep function. The four values differ in what
        /// the pet approaches: an enemy, the master, a point behind the master, or the centroid of
        /// the enemies.
        /// </summary>
        public enum PetSkillType
        {
            Attack = 0,
            AOE,
            Heal,
            Shooter
                    
        }


        public enum State
        {
            /// <summary>待机</summary>
            Idle = 0,
            Wonder,
            Follow,
            NearTarget,
            PlaySkill
        }




        [SerializeField]
        private MoveCpt _moveCpt;
        [SerializeField]
        private AnimationCpt _animationCpt;
        [SerializeField]
        private PetCpt _petCpt;
        [SerializeField]
        private PetMoveCpt _petMoveCpt;
        [SerializeField]
        private RotationCpt _rotationCpt;


        /// <summary>
        /// Holds the pet's behavior states; initStateMachine builds it and Think advances it once
        /// per playing frame.
        /// </summary>
        private StateMachine<State> m_StateMachine = new StateMachine<State>();
        /// <summary>
        /// Copy of the machine's state taken in Think before that frame's update, so it shows the
        /// state as of the start of the frame.
        /// </summary>
        public State CurrentState;
        
        /// <summary>搜索范围</summary>
        private float m_NearRange = 5F;

        public PetSkillType SkillType;
        float startFollowDis;
        /// <summary>
        /// Set false when a Follow move starts and true by the MoveCpt arrival callback; keepFollow
        /// reads it.
        /// </summary>
        bool arriveTarget;
        /// <summary>
        /// Set false when a Wonder walk starts and true by WonderArrive; keepWonder reads it.
        /// </summary>
        bool wonderArriveTarget;
        /// <summary>
        /// Enemy chosen by the Attack or Shooter branches or by the idle scan. It is shared across
        /// states and passed to PetCpt.SetEnemy whenever it is replaced.
        /// </summary>
        public RoleCpt m_EnemyNear;
        /// <summary>
        /// Destination computed in checkIntoNearTarget for Shooter and AOE; the AOE branch of
        /// checkIntoPlaySkill aims at this same point.
        /// </summary>
        Vector3 targetPos;

        /// <summary>
        /// Rebuilds the machine first and then forces Idle with fresh speed settings, so calling it
        /// again resets the pet.
        /// </summary>
        public void OnStart()
        {
            initStateMachine();
            InitState();
        }

        /// <summary>
        /// Returns the pet to Idle whenever the component is disabled, so it resumes from Idle when
        /// re-enabled.
        /// </summary>
        private void OnDisable()
        {
            InitState();
        }

        public void InitState()
        {
            m_StateMachine.ForceState = State.Idle;
            // Random.Range on ints excludes the upper bound, so 3 to 11 gives 0.3 to 1.1 added to
            // the threshold; for example, a threshold of 2 gives a value from 2.3 to 3.1.
            startFollowDis = _petCpt.FollowStartThreshold + UnityEngine.Random.Range(3, 12) / 10f;
            // Copies the pet's speed to MoveCpt, which drives the Follow and Wonder walks.
            _moveCpt.speed = _petCpt.Speed;

        }

        /// <summary>
        /// Registers the open transitions, then the check, keep, enter and update functions for
        /// each state. Wonder can only be reached from Idle, Follow from Idle or Wonder, and
        /// PlaySkill from Idle or NearTarget.
        /// </summary>
        private void initStateMachine()
        {
            m_StateMachine.Clear();
            m_StateMachine.ParentGO = gameObject;
            m_StateMachine.OpenTransition(State.Idle, State.Follow);
            m_StateMachine.OpenTransition(State.Follow, State.Idle);
            m_StateMachine.OpenTransition(State.Idle, State.NearTarget);
            m_StateMachine.OpenTransition(State.NearTarget, State.Idle);
            m_StateMachine.OpenTransition(State.NearTarget, State.PlaySkill);
            m_StateMachine.OpenTransition(State.Idle, State.PlaySkill);
            m_StateMachine.OpenTransition(State.PlaySkill, State.Idle);
           
            m_StateMachine.SetCheckEvent(State.NearTarget, checkIntoNearTarget, 2);
            

            m_StateMachine.SetCheckEvent(State.PlaySkill, checkIntoPlaySkill, 3);

            m_StateMachine.SetKeepEvent(State.NearTarget, keepNearTarget);

            m_StateMachine.SetKeepEvent(State.PlaySkill, keepPlaySkill);

            

            m_StateMachine.OpenTransition(State.Idle, State.Wonder);
            m_StateMachine.OpenTransition(State.Wonder, State.Idle);
            m_StateMachine.OpenTransition(State.Wonder, State.Follow);

            m_StateMachine.SetCheckEvent(State.Idle, checkIntoIdle);
            m_StateMachine.SetCheckEvent(State.Follow, checkIntoFollow, 6);
            m_StateMachine.SetCheckEvent(State.Wonder, checkIntoWonder, 5);

            m_StateMachine.SetKeepEvent(State.Follow, keepFollow);
            m_StateMachine.SetKeepEvent(State.Wonder, keepWonder);
            m_StateMachine.SetEnterEvent(State.Idle, enterIdle);

            m_StateMachine.SetUpdateEvent(State.Idle, updateIdle);


        }

        /// <summary>
        /// Idle's check always passes, so Idle can be entered whenever a transition to it is open.
        /// </summary>
        private bool checkIntoIdle()
        {
            return true;
        }

        /// <summary>
        /// Consumes PetCpt.MoveTrigger. If an enemy is within m_NearRange of the master, the
        /// trigger is dropped and Follow is refused. Otherwise it hands movement to MoveCpt toward
        /// MoveTarget and clears WonderReady.
        /// </summary>
        private bool checkIntoFollow()
        {
            if (_petCpt.MoveTrigger)
            {
                List<RoleCpt> _targets = null;
                if (Singleton<RoleManager>.Instance.HasEnemyInRange(_petCpt.TargetRoleCpt, m_NearRange, out _targets))
                {
                    _petCpt.MoveTrigger = false;
                    return false;
                }


                arriveTarget = false;
                // Switches from the chase movers to MoveCpt so only one component moves the pet.
                _petMoveCpt.enabled = false;
                _rotationCpt.enabled = false;
                _moveCpt.enabled = true;
                _moveCpt.Move2Position(_petCpt.MoveTarget, ArriveTarget);
                _animationCpt.ToggleAnimation(AnimationTypeEnum.Run, true);

                
                // Because the trigger is cleared here, keepFollow's MoveTrigger test only fails if
                // a new trigger is raised during the move.
                _petCpt.MoveTrigger = false;
                _petCpt.WonderReady = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// MoveCpt callback on reaching MoveTarget; it makes keepFollow return false.
        /// </summary>
        private void ArriveTarget()
        {
            arriveTarget = true;
        }

        
        /// <summary>
        /// Picks a random walkable point 1.0 to 1.8 units around a living chosen enemy in
        /// EnemyTargeted mode, or around the master otherwise, then starts a MoveCpt walk there.
        /// Returns false and starts nothing if PetCpt refuses or no walkable node is found.
        /// </summary>
        private bool checkIntoWonder()
        {
            if (_petCpt.CheckIntoWonder())
            {
                float ranAngle = UnityEngine.Random.Range(0, 2 * Mathf.PI);
                // Range(-4, 5) gives -4 to 4, so the radius is 1.4 ± 0.4. An angle of 0 gives
                // direction (0, 0, 1), and with no offset the point is 1.4 units along +Z.
                Vector3 ranVec = (1.4f + UnityEngine.Random.Range(-4, 5) / 10f) * new Vector3(Mathf.Sin(ranAngle), 0, Mathf.Cos(ranAngle));
                Vector3 movePosition = Vector3.zero;
                bool foundPosition = false;

                if (_petCpt.MyWonderMode == PetCpt.WonderMode.EnemyTargeted)
                {
                    if (m_EnemyNear!=null&& m_EnemyNear.gameObject.activeSelf&& m_EnemyNear.RoleBehaviorData.ALive)
                    {
                        movePosition = m_EnemyNear.transform.position + ranVec;
                        movePosition = IsPointOnMap(movePosition);
                        // IsPointOnMap returns Vector3.zero when there is no walkable node, so a
                        // zero vector counts as not found.
                        if (movePosition.sqrMagnitude > 0)
                        {
                            foundPosition = true;
                        }
                    }
                    else
                    {
                        movePosition = _petCpt.TargetRoleCpt.transform.position + ranVec;
                        movePosition = IsPointOnMap(movePosition);
                        if (movePosition.sqrMagnitude > 0)
                        {
                            foundPosition = true;
                        }
                    }

                   
                }
                // This is a separate if, not else-if, and any mode other than the two tested
                // leaves foundPosition false.
                if (_petCpt.MyWonderMode == PetCpt.WonderMode.MasterTargeted)
                {
                    movePosition = _petCpt.TargetRoleCpt.transform.position + ranVec;
                    movePosition = IsPointOnMap(movePosition);
                    if (movePosition.sqrMagnitude > 0)
                    {
                        foundPosition = true;
                    }
                }
                
                
                if (foundPosition)
                {
                    _petMoveCpt.enabled = false;
                    _rotationCpt.enabled = false;
                    _moveCpt.enabled = true;
                    wonderArriveTarget = false;
                    _moveCpt.Move2Position(movePosition, WonderArrive);
                    _animationCpt.ToggleAnimation(AnimationTypeEnum.Run, true);
                    _petCpt.WonderStart();
                }

                return foundPosition;
            }

            return false;
        }


        /// <summary>
        /// Snaps pos to the nearest A* graph node using the default path constraint with distance
        /// limiting on. It returns the node's position rather than the input point, or Vector3.zero
        /// when there is no node or the node is unwalkable.
        /// </summary>
        private Vector3 IsPointOnMap(Vector3 pos)
        {
            Pathfinding.NNConstraint nn = Pathfinding.PathNNConstraint.Default;
            nn.constrainDistance = true;

            Pathfinding.GraphNode node = AstarPath.active.GetNearest(pos, nn).node;

            if (node == null || !node.Walkable)
            {
                pos = Vector3.zero;
                return pos;
            }
            else
            {
                    pos = node.position;
                    
                    
                    return pos;
            }
        }

        /// <summary>
        /// MoveCpt callback for a Wonder walk; it makes keepWonder return false.
        /// </summary>
        private void WonderArrive()
        {
            wonderArriveTarget = true;
        }

        

        /// <summary>
        /// Requires PetCpt.CheckIntoSkill, then picks an approach by SkillType and starts
        /// PetMoveCpt toward it. Attack and Shooter chase an enemy near the master, Heal approaches
        /// the living master, and AOE approaches the centroid of nearby enemies. Returns false when
        /// there is no enemy in range, or for Heal when the master is dead.
        /// </summary>
        private bool checkIntoNearTarget()
        {
            if (!_petCpt.CheckIntoSkill())
            {
                return false;
            }
           

            if (SkillType == PetSkillType.Attack)
            {
                List<RoleCpt> _targets = null;
                if (Singleton<RoleManager>.Instance.HasEnemyInRange(_petCpt.TargetRoleCpt, m_NearRange, out _targets))
                {
                    // Re-picks only when needed, so the pet sticks to one enemy while it stays
                    // alive and near the master.
                    if (m_EnemyNear == null || !m_EnemyNear.RoleBehaviorData.ALive || !_targets.Contains(m_EnemyNear))
                    {
                        m_EnemyNear = _targets[UnityEngine.Random.Range(0, _targets.Count)];
                        _petCpt.SetEnemy(m_EnemyNear);
                    }
                    _moveCpt.enabled = false;
                    _rotationCpt.enabled = true;
                    _petMoveCpt.enabled = true;
                    // The chase stops at NearEnemyLimit, which checkIntoPlaySkill also uses as the
                    // Attack reach.
                    _petMoveCpt.MoveToTarget(m_EnemyNear.transform, _petCpt.NearEnemyLimit);
                    _animationCpt.ToggleAnimation(AnimationTypeEnum.Run, true);


                    return true;
                }

            }
            else if (SkillType == PetSkillType.Heal)
            {
                if (_petCpt.TargetRoleCpt.RoleBehaviorData.ALive)
                {
                    _moveCpt.enabled = false;
                    _rotationCpt.enabled = true;
                    _petMoveCpt.enabled = true;
                    _petMoveCpt.MoveToTarget(_petCpt.TargetRoleCpt.transform, _petCpt.SkillRange);
                    _animationCpt.ToggleAnimation(AnimationTypeEnum.Run, true);


                    return true;
                }

            }

            else if (SkillType == PetSkillType.Shooter)
            {
                List<RoleCpt> _targets = null;
                // A literal 5 is used here, the same value as m_NearRange.
                if (Singleton<RoleManager>.Instance.HasEnemyInRange(_petCpt.TargetRoleCpt, 5f, out _targets))
                {
                    if (m_EnemyNear == null || !m_EnemyNear.RoleBehaviorData.ALive || !_targets.Contains(m_EnemyNear))
                    {
                        m_EnemyNear = _targets[UnityEngine.Random.Range(0, _targets.Count)];
                        _petCpt.SetEnemy(m_EnemyNear);
                    }
                    // A point one unit from the master on the side away from the enemy. With the
                    // master at (0,0,0) and the enemy at (3,0,4), the direction is (0.6,0,0.8) and
                    // targetPos is (-0.6,0,-0.8).
                    targetPos = _petCpt.TargetRoleCpt.gameObject.transform.position - (m_EnemyNear.transform.position - _petCpt.TargetRoleCpt.gameObject.transform.position).normalized * 1f;
                    _moveCpt.enabled = false;
                    _rotationCpt.enabled = true;
                    _petMoveCpt.enabled = true;
                    _petMoveCpt.MoveToPosition(targetPos, _petCpt.SkillRange);
                    _animationCpt.ToggleAnimation(AnimationTypeEnum.Run, true);


                    return true;
                }

            }
            else if (SkillType == PetSkillType.AOE)
            {
                List<RoleCpt> _targets = null;
                if (Singleton<RoleManager>.Instance.HasEnemyInRange(_petCpt.TargetRoleCpt, 5f, out _targets))
                {
                    float targetPosXSum = 0f;
                    float targetPosZSum = 0f;
                    
                    foreach (var add in _targets)
                    {
                        targetPosXSum += add.transform.position.x;
                        targetPosZSum += add.transform.position.z;
                    }
                    // Average XZ position of the enemies, with y set to 0. Enemies at x 2 and 4, z
                    // 0 and 6 give (3,0,3), and this point is also handed to PetCpt.SetAoeCenter.
                    targetPos = new Vector3(targetPosXSum/_targets.Count, 0f, targetPosZSum/_targets.Count);
                    _petCpt.SetAoeCenter(targetPos);
                    _moveCpt.enabled = false;
                    _rotationCpt.enabled = true;
                    _petMoveCpt.enabled = true;
                    _petMoveCpt.MoveToPosition(targetPos, _petCpt.SkillRange);
                    _animationCpt.ToggleAnimation(AnimationTypeEnum.Run, true);


                    return true;
                }

            }

            return false;
        }

        /// <summary>
        /// Returns true while the approach still has a subject: a living chosen enemy for Attack, a
        /// living master for Heal, and any enemy of the master for AOE and Shooter. GetAllEnemy is
        /// not range-limited.
        /// </summary>
        private bool keepNearTarget()
        {
            if (SkillType == PetSkillType.Attack)
            {
                if (m_EnemyNear != null && m_EnemyNear.RoleBehaviorData.ALive)
                {
                    return true;
                }

            }


            else if (SkillType == PetSkillType.Heal)
            {
                if (_petCpt.TargetRoleCpt.RoleBehaviorData.ALive)
                {
                    return true;
                }
            }
            else if (SkillType == PetSkillType.AOE)
            {
                if (Singleton<RoleManager>.Instance.GetAllEnemy(_petCpt.TargetRoleCpt).Count > 0)
                {
                    
                    return true;
                }
            }

            else if (SkillType == PetSkillType.Shooter)
            {
                if (Singleton<RoleManager>.Instance.GetAllEnemy(_petCpt.TargetRoleCpt).Count > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Fires the skill only when the pet faces its subject and is close enough, then stops all
        /// three movers and may raise WonderReady. Facing is the dot product of the flattened
        /// direction to the subject and the pet's forward; 0.98 or more means within about 11.5
        /// degrees.
        /// </summary>
        private bool checkIntoPlaySkill()
        {
            if (!_petCpt.CheckIntoSkill())
            {
                return false;
            }
            if (SkillType == PetSkillType.Attack)
            {
                // Also refuses an enemy that is inactive or marked IsUnderFakeDead.
                if (m_EnemyNear == null || !m_EnemyNear.gameObject.activeSelf || !m_EnemyNear.RoleBehaviorData.ALive || m_EnemyNear.RoleData.IsUnderFakeDead)
                {
                  return false;
                }

                Vector3 a = (m_EnemyNear.transform.position - base.transform.position);
                a.y = 0;
                a = a.normalized;

                Vector3 b = base.transform.forward.normalized;


                float dot = Vector3.Dot(a, b);
                if (dot >= 0.98f && Vector3.Distance(base.transform.position, m_EnemyNear.transform.position) < _petCpt.NearEnemyLimit)
                {
                    _petCpt.TriggerSkill();
                    // Range(0, 10) yields 0 to 9, so the chance is WonderRate/10. For example,
                    // WonderRate 3 sets WonderReady on 0, 1 or 2, three times in ten.
                    if (UnityEngine.Random.Range(0, 10) < _petCpt.WonderRate)
                    {
                        _petCpt.WonderReady = true;
                    }

                    _moveCpt.enabled = false;
                    _rotationCpt.enabled = false;
                    _petMoveCpt.enabled = false;

                    return true;
                }
            }

            else if (SkillType == PetSkillType.Heal)
            {
                if (_petCpt.TargetRoleCpt.RoleBehaviorData.ALive)
                {


                    Vector3 a = (_petCpt.TargetRoleCpt.transform.position - base.transform.position);
                    a.y = 0;
                    a = a.normalized;

                    Vector3 b = base.transform.forward.normalized;


                    float dot = Vector3.Dot(a, b);
                    if (dot >= 0.98f && Vector3.Distance(base.transform.position, _petCpt.TargetRoleCpt.transform.position) < _petCpt.SkillRange)
                    {
                        _petCpt.TriggerSkill();
                        if (UnityEngine.Random.Range(0, 10) < _petCpt.WonderRate)
                        {
                            _petCpt.WonderReady = true;
                        }

                        _moveCpt.enabled = false;
                        _rotationCpt.enabled = false;
                        _petMoveCpt.enabled = false;

                        return true;
                    }
                }
                
            }else if (SkillType == PetSkillType.AOE)
            {
                // Aims at the targetPos stored when NearTarget was entered, and also requires an
                // enemy to still be within 5 of the master.
                Vector3 a = (targetPos - base.transform.position);
                a.y = 0;
                a = a.normalized;

                Vector3 b = base.transform.forward.normalized;


                float dot = Vector3.Dot(a, b);
                List<RoleCpt> _targets = null;
                if (dot >= 0.98f && Vector3.Distance(base.transform.position, targetPos) < _petCpt.SkillRange
                    && Singleton<RoleManager>.Instance.HasEnemyInRange(_petCpt.TargetRoleCpt, 5f, out _targets))
                {
                    _petCpt.TriggerSkill();
                    if (UnityEngine.Random.Range(0, 10) < _petCpt.WonderRate)
                    {
                        _petCpt.WonderReady = true;
                    }

                    _moveCpt.enabled = false;
                    _rotationCpt.enabled = false;
                    _petMoveCpt.enabled = false;

                    return true;
                }

            } else if (SkillType == PetSkillType.Shooter)
            {
                if (m_EnemyNear == null)
                {
                    return false;
                }

                Vector3 a = (m_EnemyNear.transform.position - base.transform.position);
                a.y = 0;
                a = a.normalized;

                Vector3 b = base.transform.forward.normalized;


                float dot = Vector3.Dot(a, b);
                List<RoleCpt> _targets = null;
                if (dot >= 0.98f && Vector3.Distance(base.transform.position, m_EnemyNear.transform.position) < _petCpt.SkillRange
                    && Singleton<RoleManager>.Instance.HasEnemyInRange(_petCpt.TargetRoleCpt, 5f, out _targets))
                {
                    _petCpt.TriggerSkill();
                    // Shooter's chance is lowered by 3: WonderRate 5 succeeds on 0 or 1, two times
                    // in ten, and WonderRate 3 or less never sets it.
                    if (UnityEngine.Random.Range(0, 10) < _petCpt.WonderRate-3)
                    {
                        _petCpt.WonderReady = true;
                    }

                    _moveCpt.enabled = false;
                    _rotationCpt.enabled = false;
                    _petMoveCpt.enabled = false;

                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Returns true while PetCpt.InSkill reports true; Attack also needs the chosen enemy
        /// alive. Shooter falls through to false.
        /// </summary>
        private bool keepPlaySkill()
        {
            if (SkillType == PetSkillType.Attack)
            {
                bool inSkillTime = _petCpt.InSkill();
                return inSkillTime && m_EnemyNear != null && m_EnemyNear.RoleBehaviorData.ALive;

            }else if (SkillType == PetSkillType.Heal)
            {
                return _petCpt.InSkill();
            }
            if (SkillType == PetSkillType.AOE)
            {
                return _petCpt.InSkill();
            }
            

            return false;
        }


        /// <summary>
        /// Follow ends on arrival or when a new MoveTrigger is raised.
        /// </summary>
        private bool keepFollow()
        {
            return !_petCpt.MoveTrigger && !arriveTarget;
        }

        private bool keepWonder()
        {
            return !wonderArriveTarget;
        }

        /// <summary>
        /// Stops any MoveCpt walk and the run animation each time Idle is entered.
        /// </summary>
        private void enterIdle()
        {
            _moveCpt.StopMove();
            _animationCpt.ToggleAnimation(AnimationTypeEnum.Run, false);
            
        }

        /// <summary>
        /// Each Idle frame, enemy-based types re-pick a random enemy within 5 of the master if the
        /// current one is gone, then turn toward it; Heal turns toward the master. Facing is set
        /// through RotationCpt.Velocity as a flat direction scaled to length 4, so a target 3 units
        /// along +X gives (4, 0, 0).
        /// </summary>
        private void updateIdle()
        {
            if (SkillType == PetSkillType.Attack || SkillType == PetSkillType.AOE || SkillType == PetSkillType.Shooter)
            {
                if (m_EnemyNear == null || !m_EnemyNear.gameObject.activeSelf || !m_EnemyNear.RoleBehaviorData.ALive)
                {
                    List<RoleCpt> _targets = null;
                    if (Singleton<RoleManager>.Instance.HasEnemyInRange(_petCpt.TargetRoleCpt, 5f, out _targets))
                    {

                       
                        m_EnemyNear = _targets[UnityEngine.Random.Range(0, _targets.Count)];
                        _petCpt.SetEnemy(m_EnemyNear);
                    }

                }

                if (m_EnemyNear != null && m_EnemyNear.gameObject.activeSelf && m_EnemyNear.RoleBehaviorData.ALive)
                {
                    Vector3 target = m_EnemyNear.transform.position;
                    Vector3 velocity = target - gameObject.transform.position;
                    velocity.y = 0;
                    velocity = velocity.normalized * 4f;
                    _rotationCpt.enabled = true;
                    _rotationCpt.Velocity = velocity;
                }
            }
            else if (SkillType == PetSkillType.Heal)
            {
                Vector3 target = _petCpt.TargetRoleCpt.transform.position;
                Vector3 velocity = target - gameObject.transform.position;
                velocity.y = 0;
                velocity = velocity.normalized * 4f;
                _rotationCpt.enabled = true;
                _rotationCpt.Velocity = velocity;
            }

        }

        void Start()
        {




        }

        /// <summary>
        /// Runs the AI only while StageShell reports Playing; otherwise the machine is not
        /// advanced.
        /// </summary>
        void Update()
        {

            if (Singleton<StageShell>.Instance.Playing)
            {

                Think();
            }


        }
        private void Think()
        {
            CurrentState = m_StateMachine.State;
            m_StateMachine.Update();
        }

        

        

        
    }
}
