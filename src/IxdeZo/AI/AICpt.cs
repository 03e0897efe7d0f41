using System.Collections.Generic;
using IxdeZo.Data;
using IxdeZo.Map;
using IxdeZo.Map.FileMap;
using IxdeZo.Role;
using IxdeZo.Stage;
using UnityEngine;

namespace IxdeZo.AI
{
    /// <summary>
    /// A hero's fight AI. Every hero chases the nearest living enemy to its reach (NearLimit) and
    /// attacks it whenever its attack is ready. When no enemy is left, the main hero drives the
    /// stage: it settles the fight just won (stage, dungeon, PvP, invasion, secret stage, guild and
    /// world boss), walks to the next room of the map, and there has the next wave (or the pending
    /// boss) born around it (StageShell.OnEnemyBorn). The other heroes follow the main hero.
    /// Nothing moves while the stage is not started, the hero is dead, stunned, casting, or
    /// recovering (pendingClearStage).
    /// </summary>
    public class AICpt : MonoBehaviour
    {
        /// <summary>Distance from the hero of the places where a wave is born.</summary>
        public float EnemyRingRadius = 4.5f;
        public int EnemyPosCount = 12;
        /// <summary>Pause between the end of a fight and the walk to the next room.</summary>
        public float WaveInterval = 1f;
        /// <summary>How far behind the main hero its followers keep.</summary>
        public float FollowDistance = 1.5f;

        protected RoleCpt role;
        protected MoveCpt move;
        private bool running;
        private bool walkingToRoom;
        private float restTimer;

        /// <summary>Set while the hero recovers from death: the AI stands still.</summary>
        public bool pendingClearStage { get; set; }

        /// <summary>Set when a team mate joins or takes the lead: the stage walk starts afresh.</summary>
        public bool OnFriendHeroCreate { get; set; }

        /// <summary>True while a boss fight is pending and its boss not born yet (no skills then).</summary>
        public bool WaitingBoss { get; private set; }

        protected virtual void Awake()
        {
            role = GetComponent<RoleCpt>();
            move = GetComponent<MoveCpt>();
            if (move == null)
            {
                move = gameObject.AddComponent<MoveCpt>();
            }
        }

        public void OnStart()
        {
            if (role == null)
            {
                Awake();
            }
            StopRunning();
            walkingToRoom = false;
            restTimer = 0f;
            WaitingBoss = false;
        }

        protected virtual void OnDisable()
        {
            StopRunning();
            walkingToRoom = false;
        }

        protected virtual void Update()
        {
            if (role == null || role.RoleBehaviorData == null)
            {
                return;
            }
            StageShell shell = Singleton<StageShell>.Instance;
            if (shell.RoleManagerLogic == null || !shell.IsStart || shell.GamePaused)
            {
                return;
            }
            if (OnFriendHeroCreate)
            {
                OnFriendHeroCreate = false;
                walkingToRoom = false;
                StopRunning();
            }
            if (!role.RoleBehaviorData.ALive || role.IsStuned || pendingClearStage || role.IsCastingSkill())
            {
                // The stop drops the walk's arrival too: the walk to the room starts afresh.
                StopRunning();
                walkingToRoom = false;
                return;
            }
            RoleCpt enemy = ChooseEnemy();
            if (enemy != null)
            {
                walkingToRoom = false;
                Fight(enemy);
                return;
            }
            NoEnemy();
        }

        #region fight

        protected RoleCpt ChooseEnemy()
        {
            RoleCpt current = role.EnemyRoleCpt;
            if (IsTarget(current))
            {
                return current;
            }
            RoleCpt nearest = null;
            float best = float.MaxValue;
            foreach (RoleCpt enemy in Singleton<RoleManager>.Instance.GetAllEnemy(role))
            {
                if (!IsTarget(enemy))
                {
                    continue;
                }
                float d = GroundDistance(enemy.transform.position);
                if (d < best)
                {
                    best = d;
                    nearest = enemy;
                }
            }
            return nearest;
        }

        private bool IsTarget(RoleCpt enemy)
        {
            return enemy != null && enemy.gameObject.activeInHierarchy && enemy.TeamID != role.TeamID
                && enemy.RoleBehaviorData != null && enemy.RoleBehaviorData.ALive
                && enemy.RoleBehaviorData.RoleType != RoleTypeEnum.Ghost
                && (enemy.RoleData == null || !enemy.RoleData.IsUnderFakeDead);
        }

        /// <summary>Closes in to the role's reach, then attacks whenever the attack is ready.</summary>
        protected void Fight(RoleCpt enemy)
        {
            if (role.EnemyRoleCpt != enemy)
            {
                role.SetEnemy(enemy);
            }
            if (GroundDistance(enemy.transform.position) > role.NearLimit)
            {
                RunTo(enemy.transform.position, null);
                return;
            }
            StopRunning();
            Face(enemy.transform.position);
            if (!role.InAttacking() && role.CheckIsAIOn() && !role.IsHowling())
            {
                role.AttackOnceStart();
            }
        }

        #endregion

        #region without enemies

        protected virtual void NoEnemy()
        {
            Hero hero = role as Hero;
            if (hero == null)
            {
                StopRunning();
                return;
            }
            Hero mainHero = Singleton<RoleManager>.Instance.MainHero();
            if (mainHero == hero)
            {
                DriveStage();
            }
            else
            {
                Follow(mainHero);
            }
        }

        private void Follow(Hero leader)
        {
            if (leader == null || !leader.gameObject.activeInHierarchy)
            {
                StopRunning();
                return;
            }
            Vector3 back = -leader.transform.forward;
            back.y = 0f;
            Vector3 place = leader.transform.position + back.normalized * FollowDistance;
            if (GroundDistance(place) > FollowDistance)
            {
                RunTo(place, null);
            }
            else if (!move.IsMoving)
            {
                StopRunning();
            }
        }

        /// <summary>The main hero's round: settle the fight, rest, walk to the next room, have the wave born.</summary>
        private void DriveStage()
        {
            StageShell shell = Singleton<StageShell>.Instance;
            SettleFight(shell);
            WaitingBoss = shell.PendingAnyBoss || shell.m_PendingSecretBoss;
            if (walkingToRoom)
            {
                return;
            }
            StopRunning();
            if (restTimer < WaveInterval)
            {
                restTimer += Time.deltaTime;
                return;
            }
            restTimer = 0f;
            if (MoveAPI.IsInitialized)
            {
                walkingToRoom = true;
                RunTo(MoveAPI.GetNextRoomPoint(), ArriveRoom);
            }
            else
            {
                // A map without rooms: the waves are born where the hero stands.
                BornEnemies(shell);
            }
        }

        private void ArriveRoom()
        {
            walkingToRoom = false;
            StopRunning();
            MoveAPI.ArriveTargetRoom();
            if (MoveAPI._currentRoom != null)
            {
                role.BlockID = MoveAPI._currentRoom.ID;
            }
            StageShell shell = Singleton<StageShell>.Instance;
            shell.OnGotoNextRoom();
            BornEnemies(shell);
        }

        /// <summary>Enters or leaves the secret stage as asked, then has the next wave or boss born.</summary>
        private void BornEnemies(StageShell shell)
        {
            if (shell.m_pendingStartSecret)
            {
                shell.m_pendingStartSecret = false;
                shell.CurrentStageType = StageShell.StageType.Secret;
                Singleton<MessageManager>.Instance.CastEvent("Stage", "EnterSecret");
            }
            else if (shell.CurrentStageType == StageShell.StageType.Secret && shell.m_PendingExitSecrect
                && !shell.m_PendingSecretBoss && !shell.m_FightingSecretBoss)
            {
                shell.ExitSecret();
                Singleton<MessageManager>.Instance.CastEvent("Stage", "QuitSecret");
            }
            shell.EnemyPosList.Clear();
            shell.EnemyPosList.AddRange(EnemyPlaces());
            bool pendingBoss = shell.m_PendingBoss, pendingDungeon = shell.m_PendingDungeonBoss, pendingPvp = shell.m_PendingPVPEnemey;
            bool pendingGhost = shell.m_PendingGhostEnemey, pendingInvader = shell.m_PendingInvadingGhostEnemey;
            bool pendingGuild = shell.m_PendingGuildBoss, pendingWorld = shell.m_PendingWorldBoss;
            shell.m_PendingEnemyBorn = true;
            shell.OnEnemyBorn();
            WaitingBoss = false;
            if (pendingGhost && shell.m_InvadingGhostEnemey)
            {
                CastStage("CreateGhostBoss");
            }
            else if (pendingInvader && shell.m_DefendingGhostEnemey)
            {
                CastStage("CreateInvadingGhostBoss");
            }
            else if (pendingDungeon && shell.m_FightingDungeonBoss)
            {
                CastStage("CreateDungeonBoss");
            }
            else if (pendingPvp && shell.m_FightingPVPEnemey)
            {
                CastStage("CreatePVPBoss");
            }
            else if (pendingGuild && shell.m_FightingGuildBoss)
            {
                CastStage("CreateGuildBoss");
            }
            else if (pendingWorld && shell.m_FightingWorldBoss)
            {
                CastStage("CreateWorldBoss");
            }
            else if (pendingBoss && shell.m_FightingBoss)
            {
                CastStage("CreateBoss");
                MonoSingleton<BGMManager>.Instance.StartABossBGM();
            }
        }

        /// <summary>Places on two rings in front of the hero (the near one for melee, the far one for ranged).</summary>
        private List<Vector3> EnemyPlaces()
        {
            List<Vector3> places = new List<Vector3>();
            Vector3 center = role.transform.position;
            Vector3 forward = role.transform.forward;
            forward.y = 0f;
            if (forward.sqrMagnitude < 0.0001f)
            {
                forward = Vector3.forward;
            }
            float baseAngle = (float)System.Math.Atan2(forward.x, forward.z);
            int half = Mathf.Max(1, EnemyPosCount / 2);
            for (int i = 0; i < EnemyPosCount; i++)
            {
                bool far = i >= half;
                int slot = far ? i - half : i;
                // Spread over the half circle in front of the hero.
                float angle = baseAngle + Mathf.PI * ((slot + 0.5f) / half - 0.5f);
                float radius = far ? EnemyRingRadius * 1.5f : EnemyRingRadius;
                places.Add(center + new Vector3(Mathf.Sin(angle), 0f, Mathf.Cos(angle)) * radius);
            }
            return places;
        }

        /// <summary>Ends the fight that was just won: its manager gives the rewards and moves on.</summary>
        private void SettleFight(StageShell shell)
        {
            if (shell.m_FightingBoss)
            {
                shell.m_FightingBoss = false;
                Singleton<StageManager>.Instance.OnStageClear();
                MonoSingleton<BGMManager>.Instance.StartANormalBGM();
                shell.SwitchVisualScene();
            }
            if (shell.m_FightingDungeonBoss)
            {
                shell.m_FightingDungeonBoss = false;
                Singleton<DungeonManager>.Instance.OnDungeonStageClear();
                MonoSingleton<BGMManager>.Instance.StartANormalBGM();
                shell.SwitchVisualScene();
            }
            if (shell.m_FightingPVPEnemey)
            {
                shell.m_FightingPVPEnemey = false;
                Singleton<PvpManager>.Instance.EndPvp(Singleton<PvpManager>.Instance.CurrentOpponent, true);
                MonoSingleton<BGMManager>.Instance.StartANormalBGM();
            }
            if (shell.m_InvadingGhostEnemey || shell.m_DefendingGhostEnemey)
            {
                shell.m_InvadingGhostEnemey = false;
                shell.m_DefendingGhostEnemey = false;
                CastStage("DefeatInvadeEnemey");
                MonoSingleton<BGMManager>.Instance.StartANormalBGM();
            }
            if (shell.m_FightingGuildBoss)
            {
                shell.m_FightingGuildBoss = false;
                role.AttackOff();
                role.EndGuildBossFight();
            }
            if (shell.m_FightingWorldBoss)
            {
                shell.m_FightingWorldBoss = false;
                role.AttackOff();
                role.EndWorldBossFight();
            }
            if (shell.m_FightingSecretBoss)
            {
                shell.m_FightingSecretBoss = false;
                Singleton<SecretStageManager>.Instance.OnSecretBossClear();
                MonoSingleton<BGMManager>.Instance.StartANormalBGM();
                shell.SwitchVisualScene();
            }
            if (shell.m_FightingSecretMonsterGroup)
            {
                shell.m_FightingSecretMonsterGroup = false;
                Singleton<SecretStageManager>.Instance.OnSecretMonsterClear();
            }
            if (shell.m_FightingMonsterGroup)
            {
                shell.m_FightingMonsterGroup = false;
            }
        }

        private static void CastStage(string key)
        {
            Singleton<MessageManager>.Instance.CastEvent("Stage", key);
        }

        #endregion

        #region moving

        protected void RunTo(Vector3 position, System.Action onArrive)
        {
            move.speed = role.RoleBehaviorData.MoveSpeed;
            if (!move.IsMoving || onArrive != null || (move.Target - position).sqrMagnitude > 0.01f)
            {
                move.Move2Position(position, onArrive);
            }
            if (!running)
            {
                running = true;
                role.StartMove();
            }
        }

        protected void StopRunning()
        {
            if (move != null)
            {
                move.StopMove();
            }
            if (running)
            {
                running = false;
                if (role != null)
                {
                    role.StopMove();
                }
            }
        }

        private void Face(Vector3 position)
        {
            Vector3 d = position - transform.position;
            d.y = 0f;
            if (d.sqrMagnitude > 0.0001f)
            {
                transform.rotation = Quaternion.LookRotation(d);
            }
        }

        private float GroundDistance(Vector3 position)
        {
            Vector3 d = position - transform.position;
            d.y = 0f;
            return d.magnitude;
        }

        #endregion
    }
}
