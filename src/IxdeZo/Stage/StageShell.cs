/*
 * Runs one play session as a singleton. It loads the game in five chained phases and reports them
 * as one progress bar. It creates the main hero, and it tracks each kind of encounter (common
 * group, boss, dungeon boss, PVP, ghost invasions, secret stage, guild and world boss) through
 * public pending and fighting flags. Each Start method sets a pending flag, broadcasts a "Stage"
 * event and recycles the wandering ghost. OnEnemyBorn later takes the first pending flag in a
 * fixed priority, spawns enemies through GenEnemyes at points from EnemyPosList, and switches that
 * flag to its fighting one. Update ends guild and world boss fights after 30 seconds, and
 * ResetGame clears every flag and recycles all roles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using XLua;
using IxdeZo.Misc;
using IxdeZo.Role;
using IxdeZo.Data;
using IxdeZo.Map.FileMap;
using IxdeZo.UI;
using IxdeZo.Camera;
using IxdeZo.DataInterface;
using IxdeZo.Utils;
using IxdeZo.Skill;
using IxdeZo.AI;
using IxdeZo.Visual;
using IxdeZo.Fashion;
using FensaVel.UI;

namespace IxdeZo.Stage
{
    /// <summary>
    /// XLua attributes: Hotfix lets Lua patches replace these methods in stateless mode, and
    /// LuaCallCSharp exposes the class to Lua.
    /// </summary>
    [Hotfix(HotfixFlag.Stateless)]
    [LuaCallCSharp(GenFlag.No)]
    public class StageShell : Singleton<StageShell>
    {
        #region Base
        /// <summary>
        /// OnEnemyBorn and SwitchVisualScene branch on Secret; Start and ExitSecret set the type
        /// back to Normal.
        /// </summary>
        public enum StageType
        {
            Normal,
            Secret
        }

        /// <summary>
        /// Hidden from debugger variable windows; code reaches it through the RoleManagerLogic
        /// property, which Start fills with RoleDataManager when it is empty.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private IRoleManagerLogic m_RoleManagerLogic;
        /// <summary>
        /// Checks run in order, and only the first match shows its localized message before
        /// returning false. Secret mode is caught either by a pending or fighting secret flag or by
        /// the stage type itself. For guild and world bosses only the pending flags are tested
        /// here.
        /// </summary>
        public bool GetChallengeAvailable()
        {
            if (m_pendingStartSecret || m_PendingSecretBoss || m_FightingSecretBoss || m_FightingSecretMonsterGroup)
            {
                MessageHelper.ShowShortMessage(Localization.Get("pleaseQuitSecret"));
                return false;
            }

            if (CurrentStageType == StageType.Secret)
            {
                MessageHelper.ShowShortMessage(Localization.Get("pleaseQuitSecret"));
                return false;
            }

            if (m_PendingPVPEnemey || m_FightingPVPEnemey)
            {
                MessageHelper.ShowShortMessage(Localization.Get("pleaseendPvp"));
                return false;
            }

            if (m_PendingGuildBoss)
            {
                MessageHelper.ShowShortMessage(Localization.Get("pleaseQuitGuildBoss"));
                return false;
            }

            if (m_PendingWorldBoss)
            {
                MessageHelper.ShowShortMessage(Localization.Get("pleaseQuitWorldBoss"));
                return false;
            }

            return true;
        }

        public IRoleManagerLogic RoleManagerLogic
        {
            get
            {
                return  m_RoleManagerLogic;
            }
            set
            {
                m_RoleManagerLogic = value;  
            }
        }
        /// <summary>
        /// True as soon as a logic provider is assigned; ResetGame leaves RoleManagerLogic in
        /// place, so this stays true after a reset.
        /// </summary>
        public bool Playing
        {
            get
            {
                return RoleManagerLogic != null;
            }
        }

        /// <summary>
        /// Covers the non-secret pending encounters; the pending secret boss is not part of this
        /// sum.
        /// </summary>
        public bool PendingAnyBoss
        {
            get
            {
                return m_PendingPVPEnemey || m_PendingBoss || m_PendingDungeonBoss || m_PendingInvadingGhostEnemey || m_PendingGhostEnemey || m_PendingGuildBoss || m_PendingWorldBoss;
            }
        }

        public bool PendingBoss
        {
            get
            {
                return m_PendingBoss;
            }
        }
        /// <summary>
        /// Pending flags are raised by the Start methods and lowered by OnEnemyBorn when it spawns
        /// that encounter, or by ResetGame.
        /// </summary>
        public bool m_PendingSecretBoss = false;
        public bool m_PendingBoss = false;
        /// <summary>
        /// OnEnemyBorn spawns a pending encounter only while this is below 1, and each common group
        /// it spawns subtracts 1. For example, a value of 2 gives two common groups (2→1, 1→0)
        /// before the boss on the third spawn. Normal play also drives it below zero.
        /// </summary>
        public int m_PendingBossCountDown = 0;
        public bool m_PendingDungeonBoss = false;
        public bool m_PendingPVPEnemey = false;
        public bool m_PendingInvadingGhostEnemey = false;
        public bool m_PendingGhostEnemey = false;
        public bool m_PendingGuildBoss = false;
        public bool m_PendingWorldBoss = false;
        /// <summary>
        /// Candidate spawn points. GenEnemyes sorts this list in place by distance to the main hero
        /// and needs at least as many entries as roles to spawn.
        /// </summary>
        public List<Vector3> EnemyPosList = new List<Vector3>();
        /// <summary>
        /// Set at the end of Start and cleared by ResetGame; several ghost guards apply only while
        /// it is true.
        /// </summary>
        public bool IsStart = false;
        /// <summary>
        /// Mirrors the Time.timeScale set by PauseGame and ResumeGame.
        /// </summary>
        public bool GamePaused = false;


        /// <summary>
        /// One slice of the overall loading bar; a loader's own 0..1 progress is mapped linearly
        /// into StartValue..EndValue.
        /// </summary>
        private class LoadPhasePair
        {
            public float StartValue;
            public float EndValue;

            public LoadPhasePair(float start, float end)
            {
                StartValue = start;
                EndValue = end;
            }
        }

        /// <summary>
        /// Filled by Initialize with five slices, in order: map 0–0.3, role library 0.3–0.5,
        /// effects 0.5–0.65, UI preload 0.65–0.85, bullets 0.85–1.
        /// </summary>
        private List<LoadPhasePair> loadPhasePairs = new List<LoadPhasePair>();
        /// <summary>
        /// Set in Start, not in Initialize, so only Initialize calls made after a Start take the
        /// short FakeOutter path.
        /// </summary>
        private bool isInitialized = false;
        private Action<float> _loadProgressAction;
        /// <summary>
        /// Index of the slice currently loading; onMapLoadProgress advances it each time a loader
        /// reports completion.
        /// </summary>
        private int loadIndex;
        /// <summary>
        /// Raised by StartSecret and dropped by PendingExitSecret or ResetGame;
        /// GetChallengeAvailable refuses challenges while it is set.
        /// </summary>
        public bool m_pendingStartSecret = false;
        public StageType CurrentStageType;
        /// <summary>
        /// Raised by PendingExitSecret or by the last secret boss (StartSecretBossFight with
        /// isLast), and cleared by ExitSecret and ResetGame.
        /// </summary>
        public bool m_PendingExitSecrect = false;
        /// <summary>
        /// On the first run it builds the phase table, keeps the caller's callback, initializes the
        /// visual scenes and starts the map load. The remaining loaders are chained from
        /// onMapLoadProgress, so the caller only sees one progress value rising from 0 to 1.
        /// </summary>
        public void Initialize(Action<float> onLoadProgress)
        {
            MonoSingleton<KTManager>.Instance.Login();
            Debug.Log("SCENE INITIALIZE======>");
            if (isInitialized)
            {
                MonoSingleton<FakeOutter>.Instance.FakeInitilize(onLoadProgress);
                return;
            }

            loadPhasePairs.Add(new LoadPhasePair(0f, 0.3f));
            loadPhasePairs.Add(new LoadPhasePair(0.3f, 0.5f));
            loadPhasePairs.Add(new LoadPhasePair(0.5f, 0.65f));
            loadPhasePairs.Add(new LoadPhasePair(0.65f, 0.85f));
            loadPhasePairs.Add(new LoadPhasePair(0.85f, 1f));

            _loadProgressAction = onLoadProgress;

            VisualSceneMgr.Instance.Init();

            MapBuilder.Instance.InitializeMap(onMapLoadProgress);

        }

        /// <summary>
        /// Serves as the callback of every loader. Example: with loadIndex 2 and progress 0.5, the
        /// caller gets 0.5 + (0.65 − 0.5) × 0.5 = 0.575.
        /// </summary>
        private void onMapLoadProgress(float progress)
        {
            float finalProgress = loadPhasePairs[loadIndex].StartValue + (loadPhasePairs[loadIndex].EndValue - loadPhasePairs[loadIndex].StartValue) * progress;
            if (_loadProgressAction != null)
            {
                _loadProgressAction(finalProgress);
            }

            // A report of 1 or more marks this loader done and starts the next with the same
            // callback, so the loaders run strictly one after another. When the bullet loader
            // finishes, loadIndex becomes 5, no case matches, and the chain stops.
            if (progress >= 1f)
            {
                loadIndex++;

                switch (loadIndex)
                {
                    case 1:
                        MonoSingleton<RoleLib>.Instance.Init(onMapLoadProgress);
                        break;
                    case 2:
                        GameObjectLib<FxObjectLib>.Instance.Init(onMapLoadProgress);
                        break;
                    case 3:
                        MonoSingleton<UIResourcesPreload>.Instance.Init(onMapLoadProgress);
                        break;
                    case 4:
                        GameObjectLib<BulletObjLib>.Instance.Init(onMapLoadProgress);
                        break;
                }

            }
        }

        /// <summary>
        /// Falls back to RoleDataManager when no logic provider was injected. It then clears all
        /// roles, builds the main hero from GiveMeAHero at a random room's born point, and flags it
        /// as main hero before its AICpt starts.
        /// </summary>
        public void Start()
        {

            if (RoleManagerLogic == null)
            {
                RoleManagerLogic = MonoSingleton<RoleDataManager>.Instance;
            }
            isInitialized = true;
            CurrentStageType = StageType.Normal;
            //屏幕休眠时间单位秒
            UnityEngine.Screen.sleepTimeout = -1;//SleepTimeout.NeverSleep
            Singleton<RoleManager>.Instance.Reset();
            IRoleBehaviorData hd = RoleManagerLogic.GiveMeAHero();
            GameObject mianHero = Singleton<RoleManager>.Instance.CreateRole(hd);
            Vector3 bpos = MoveAPI.GetBornPointByRandomRoom();
            mianHero.transform.position = bpos;
            mianHero.GetComponent<Hero>().IsMainHero = true;
            // OnStart prepares the hero's AI, but StopHeroAI below halts every hero again, so
            // heroes stay idle until StartHeroAI is called.
            mianHero.GetComponent<AICpt>().OnStart();


            // snap is set and theater mode turned off before pets are created, which the existing
            // note on the next pet line relies on.
            MonoSingleton<HeroCamera>.Instance.snap = true;
            MonoSingleton<HeroCamera>.Instance.TheaterModeOff();

            mianHero.GetComponent<Hero>().InitializePets();//放在initializecamera下面使狗仔相机拿到petlist
            Singleton<VisualSceneMgr>.Instance.RandomVisualScene(); ;
            StopHeroAI();
            // Marks the session started; RequestAGhost, AddGhostHero, CanBeInvaded and the ghost
            // Start methods read this.
            IsStart = true;

            MonoSingleton<BGMManager>.Instance.StartANormalBGM();
            IxviVexBrige.OnBeginPlay();
        }


        /// <summary>
        /// Adds the teammate from the secret stage as a second hero. It takes element 0 of
        /// GiveMeFriendHero, so an empty list throws. The friend gets the teammate's fashion and
        /// name, has no life bar, and receives its own SkillAICpt, which starts disabled.
        /// </summary>
        public void AddFriendHero()
        {
            IRoleBehaviorData hd = RoleManagerLogic.GiveMeFriendHero()[0];

            GameObject FriendHero = Singleton<RoleManager>.Instance.CreateRole(hd);

            FriendHero.tag = "Untagged";
            FriendHero.GetComponent<FashionCpt>().SetFashion(FashionManager.Instance.GetFashionCptData(Singleton<SecretStageManager>.Instance.CurrentTeamMate), 0);
            
            var hero = FriendHero.GetComponent<Hero>();
            hero.m_LifeBarOn = false;
            hero.IsFriendHero = true;
            hero.OwnerName = Singleton<SecretStageManager>.Instance.MyTeammate.Name;
            hero.UpdateOwerName();
            SkillAICpt fhAISkill = hero.gameObject.AddComponent<SkillAICpt>();
            fhAISkill.Initialize(hero);
            fhAISkill.enabled = false;
            //目前设寻路优先级为进攻范围
            if (Singleton<RoleManager>.Instance.Me.RoleBehaviorData.ShootRange > hero.RoleBehaviorData.ShootRange)
            {
                // Reached when the player's hero has the longer shoot range. The friend becomes
                // main hero and leads, is placed one forward vector ahead, and its AICpt is told
                // to clear the previous stage's monster count. The player's hero switches to
                // following and the camera is reset. Otherwise the friend follows from one step
                // behind.
                hero.SetMainHero();
                FriendHero.GetComponent<AICpt>().OnFriendHeroCreate = true; //设置好友进入时通知AICpt清除上个关卡怪物数量
                FriendHero.GetComponent<AICpt>().pendingClearStage = true;
                Singleton<RoleManager>.Instance.MyHero().SetFollowHero();
                MonoSingleton<HeroCamera>.Instance.ResetHero();
                FriendHero.transform.position = Singleton<RoleManager>.Instance.Me.transform.position + Singleton<RoleManager>.Instance.Me.transform.forward;
            }
            else
            {
                hero.SetFollowHero();
                FriendHero.transform.position = Singleton<RoleManager>.Instance.Me.transform.position - Singleton<RoleManager>.Instance.Me.transform.forward;
            }
            hero.InitializePets();//放在initializecamera下面使狗仔相机拿到petlist
        }

        /// <summary>
        /// Only queues the secret stage: it raises the pending flag and announces
        /// PrepareEnterSecret. CurrentStageType is not changed here.
        /// </summary>
        public void StartSecret()
        {
            m_pendingStartSecret = true;
            MessageManager.Instance.CastEvent("Stage", "PrepareEnterSecret");
            RemoveCurrentGhost();
        }

        /// <summary>
        /// A pending entry is cancelled before the exit is queued, so a secret stage that has not
        /// started yet is not entered.
        /// </summary>
        public void PendingExitSecret()
        {
            if (m_pendingStartSecret)
            {
                m_pendingStartSecret = false;
            }
            m_PendingExitSecrect = true;
            MessageManager.Instance.CastEvent("Stage", "PrepareQuitSecret");
        }


        /// <summary>
        /// Returns every secret-related flag to idle. m_pendingStartSecret is not touched here;
        /// PendingExitSecret and ResetGame clear it.
        /// </summary>
        public void ExitSecret()
        {
            CurrentStageType = StageType.Normal;
            m_FightingSecretBoss = false;
            m_FightingSecretMonsterGroup = false;
            m_PendingSecretBoss = false;
            m_PendingExitSecrect = false;
            m_PendingEnemyBorn = false;
        }

        /// <summary>
        /// The component is added and initialized only once, and later calls just re-enable it. A
        /// newly added component is enabled by Unity's default.
        /// </summary>
        public void EnableAutoSkill()
        {
            if(Singleton<RoleManager>.Instance.MyHero().GetComponent<SkillAICpt>() == null)
            {
                Singleton<RoleManager>.Instance.MyHero().gameObject.AddComponent<SkillAICpt>().Initialize(Singleton<RoleManager>.Instance.MyHero());//挂载自动技能脚本
            }
            else
            {
                Singleton<RoleManager>.Instance.MyHero().GetComponent<SkillAICpt>().enabled = true; //获得挂载的自动技能脚本
            }
            
        }

        /// <summary>
        /// Does nothing when there is no hero or no SkillAICpt on it.
        /// </summary>
        public void DisableAutoSkill()
        {
            if(Singleton<RoleManager>.Instance.MyHero() != null && Singleton<RoleManager>.Instance.MyHero().GetComponent<SkillAICpt>() != null)
            Singleton<RoleManager>.Instance.MyHero().GetComponent<SkillAICpt>().enabled = false; //失能自动技能
        }
        #endregion

        #region GhostEnemy   
        /// <summary>
        /// The single wandering ghost; it is recycled rather than destroyed, so activeSelf tells
        /// whether one is currently live.
        /// </summary>
        GameObject ghostHero = null;
        IRoleBehaviorData ghostHeroData;
        string ghostUserName;
        /// <summary>
        /// Set to true by every Start method that queues a boss-like encounter.
        /// </summary>
        public bool ShowBossIntroFlag = true;
        /// <summary>
        /// The condition reads as "active ghost" OR any ghost, PVP, boss or dungeon-boss flag,
        /// because &amp;&amp; binds tighter than ||. Only when none of these hold is the server
        /// asked for an invader.
        /// </summary>
        public void RequestAGhost()
        {
            if (ghostHero != null && ghostHero.activeSelf || (m_PendingGhostEnemey || m_PendingInvadingGhostEnemey || m_InvadingGhostEnemey || m_DefendingGhostEnemey
            || m_PendingPVPEnemey || m_FightingPVPEnemey || m_PendingBoss || m_FightingBoss || m_PendingDungeonBoss || m_FightingDungeonBoss))
            {
                return;
            }
            
            InvadeDataManager.Instance.AskServerForAnInvade();
        }

        /// <summary>
        /// A failed response is ignored. The user name is stored first because AddGhostHero labels
        /// the ghost with ghostUserName.
        /// </summary>
        public void OnGetGhostResponse(GetGhostResponse res)
        {
            if (res.IsSuccess)
            {
                ghostUserName = res.UserName;//from server
                AddGhostHero(res.GhostHeroData);
            }
        }

        /// <summary>
        /// Refuses a second ghost only while one is active and the session has started. The ghost
        /// is rebuilt from the role name alone. Its AICpt is disabled so GhostAI moves it from
        /// MoveAPI._currentRoom to MoveAPI._targetRoom, read right after GetRandomRoomPoint places
        /// it.
        /// </summary>
        public void AddGhostHero(IRoleBehaviorData heroData)
        {
            if (ghostHero != null && ghostHero.activeSelf && IsStart)
            {
                return;
            }

            ghostHeroData = heroData;

            IRoleBehaviorData hd = new GhostHeroData(heroData.RoleName);

            GameObject heroGhost = Singleton<RoleManager>.Instance.CreateRole(hd);

            ghostHero = heroGhost;

            heroGhost.GetComponent<AICpt>().enabled = false;

            var hero1 = heroGhost.GetComponent<Hero>();
            hero1.IsGhostHero = true;
            hero1.OwnerName = ghostUserName;
            hero1.UpdateOwerName();

            heroGhost.transform.position = MoveAPI.GetRandomRoomPoint();
            var ghostAI = heroGhost.GetComponent<GhostAI>();
            ghostAI._currentRoom = MoveAPI._currentRoom;
            ghostAI.MoveTo(MoveAPI._targetRoom);
        }

        /// <summary>
        /// Called by every Start method for an encounter, so no ghost wanders while a fight is
        /// being set up.
        /// </summary>
        public void RemoveCurrentGhost()
        {
            if (ghostHero != null && ghostHero.activeSelf)
            {
                ghostHero.GetComponent<GhostAI>().Recycle();
            }
        }

        /// <summary>
        /// Opens the invade popup only over the fight window and only when no other popup is
        /// showing.
        /// </summary>
        public void OnGhostHeroClick()
        {
            if (MMUIManager.Instance.IsWindowOpen("FightWindow") && !MMUIManager.Instance.IsAnyPopupShow)
            {
                MMUIManager.Instance.OpenWindow("InvadeInfoPopup");
                Debug.Log("Ghost hero clicked");
            }
        }

        /// <summary>
        /// The repeat guard applies only after Start; before that, each call re-raises the flag and
        /// re-broadcasts the event.
        /// </summary>
        public void StartFightGhostEnemey()
        {
            if (m_PendingGhostEnemey && IsStart)
            {
                return;
            }
            RemoveCurrentGhost();
            m_PendingGhostEnemey = true;
            ShowBossIntroFlag = true;
            MessageManager.Instance.CastEvent("Stage", "PrepareForGhostEnemey");
        }

        /// <summary>
        /// Same guard rule as StartFightGhostEnemey, and it also shows the invasion warning through
        /// FakeOutter.
        /// </summary>
        public void StartDefendGhostEnemey()
        {
            if (m_PendingInvadingGhostEnemey && IsStart)
            {
                return;
            }
            RemoveCurrentGhost();
            m_PendingInvadingGhostEnemey = true;
            ShowBossIntroFlag = true;
            MessageManager.Instance.CastEvent("Stage", "PrepareForInvadingGhostEnemey");
            MonoSingleton<FakeOutter>.Instance.ShowInvadeWarn();
        }

        /// <summary>
        /// Invasions need a started session in a Normal stage and a current hero whose CurMaxStage
        /// is above 10.
        /// </summary>
        public bool CanBeInvaded()
        {
            return IsStart && CurrentStageType == StageType.Normal && User.Me.CurHero.CurMaxStage > 10;
        }

        #endregion

        /// <summary>
        /// Clears every pending and fighting flag and the boss countdown. RoleManagerLogic,
        /// CurrentStageType and the ghost reference are kept.
        /// </summary>
        public void ResetGame()
        {
            m_PendingSecretBoss = false;
            m_PendingBoss = false;
            m_PendingBossCountDown = 0;
            m_PendingDungeonBoss = false;
            m_PendingPVPEnemey = false;
            m_PendingInvadingGhostEnemey = false;
            m_PendingGhostEnemey = false;
            m_pendingStartSecret = false;
            m_PendingExitSecrect = false;
            m_PendingEnemyBorn = false;
            m_FightingBoss = false;
            m_FightingDungeonBoss = false;
            m_FightingPVPEnemey = false;
            m_FightingMonsterGroup = false;
            m_FightingSecretMonsterGroup = false;
            m_FightingSecretBoss = false;
            m_InvadingGhostEnemey = false;
            m_DefendingGhostEnemey = false;
            m_PendingGuildBoss = false;
            m_PendingWorldBoss = false;
            m_FightingGuildBoss = false;
            m_FightingWorldBoss = false;
            IsStart = false;

            // Roles are copied into a list first so that recycling does not iterate the live
            // collection it may change.
            List<RoleCpt> list = new List<RoleCpt>();
            foreach (RoleCpt rc in Singleton<RoleManager>.Instance.Roles())
            {
                list.Add(rc);
            }
            foreach (RoleCpt rc in list)
            {
                rc.Recycle();
            }
            MonoSingleton<HeroCamera>.Instance.ResetHero();
            MonoSingleton<BGMManager>.Instance.StartPreBGM();
            MonoSingleton<UHUD.UHUDLifeBar>.Instance.RemoveDark();
        }

        /// <summary>
        /// Seconds of the running fight, counted in Update and reset to 0 by StartGuildBossFight or
        /// StartWorldBossFight.
        /// </summary>
        private float guildBossFightTime = 0;
        private float worldBossFightTime = 0;
        /// <summary>
        /// Set by OnEnemyBorn when the guild or world boss spawns; EndGuildBossFight and
        /// EndWorldBossFight need it and its SkillAICpt.
        /// </summary>
        private RoleCpt currentGuildBossRoleCpt;
        private RoleCpt currentWorldBossRoleCpt;
        public bool m_PendingEnemyBorn = false;
        public bool m_FightingBoss = false;
        public bool m_FightingDungeonBoss = false;
        public bool m_FightingPVPEnemey = false;
        public bool m_FightingMonsterGroup = false;
        public bool m_FightingSecretMonsterGroup = false;
        public bool m_FightingSecretBoss = false;
        public bool m_InvadingGhostEnemey = false;
        public bool m_DefendingGhostEnemey = false;
        public bool m_FightingGuildBoss = false;
        public bool m_FightingWorldBoss = false;
        /// <summary>
        /// Not a Unity component, so this runs only when something calls it, and each call adds the
        /// scaled Time.deltaTime. For example, about 1875 calls at 0.016 s pass the 30-second
        /// limit. While PauseGame holds timeScale at 0, the timers do not advance.
        /// </summary>
        public void Update()
        {
            if (m_FightingGuildBoss)
            {
                guildBossFightTime += Time.deltaTime;
                if (guildBossFightTime > 30)
                {
                    EndGuildBossFight();
                }
            }
            if (m_FightingWorldBoss)
            {
                worldBossFightTime += Time.deltaTime;
                if (worldBossFightTime > 30)
                {
                    EndWorldBossFight();
                }
            }
        }

        /// <summary>
        /// A timeScale of 0 freezes everything driven by scaled time, including the boss timers in
        /// Update.
        /// </summary>
        public void PauseGame()
        {
            GamePaused = true;
            Time.timeScale = 0;
        }
        public void ResumeGame()
        {
            GamePaused = false;
            Time.timeScale = 1;
        }

        public void OnChatRoomShow()
        {
            MonoSingleton<HeroCamera>.Instance.OnChatRoomShow();
        }
        public void OnChatRoomClose()
        {
            MonoSingleton<HeroCamera>.Instance.OnChatRoomClose();
        }

        /// <summary>
        /// Each hero from AllHero is stopped, friend and ghost heroes included if RoleManager lists
        /// them.
        /// </summary>
        public void StopHeroAI()
        {
            foreach (Hero role in Singleton<RoleManager>.Instance.AllHero())
            {
                role.StopAI();
            }
        }

        public void StartHeroAI()
        {
            foreach (Hero role in Singleton<RoleManager>.Instance.AllHero())
            {
                role.StartAI();
            }
        }

        public void StopMonsterAI()
        {
            foreach (Monster m in Singleton<RoleManager>.Instance.Monsters())
            {
                m.StopAI();
            }
        }
        public void StartMonsterAI()
        {
            foreach (Monster m in Singleton<RoleManager>.Instance.Monsters())
            {
                m.StartAI();
            }
        }

        /// <summary>
        /// Triggers the skill on RoleManager's Me, whichever hero that currently is.
        /// </summary>
        public void UseHeroSkill(RoleSkillData sd)
        {
            Singleton<RoleManager>.Instance.Me.TriggerSkill(sd);
        }

        public void ClearAllMonsters()
        {
            // Copied first for the same reason as in ResetGame: Recycle may change the live
            // monster collection.
            List<Monster> list = new List<Monster>();
            foreach (Monster m in Singleton<RoleManager>.Instance.Monsters())
            {
                list.Add(m);
            }
            foreach (Monster m in list)
            {
                m.Recycle();
            }
        }

        #region Boss
        /// <summary>
        /// This is the only Start method that also refuses while its fight is already running; the
        /// others check just their pending flag.
        /// </summary>
        public void StartBossFight()
        {
            if (m_FightingBoss || m_PendingBoss)
            {
                return;
            }
            m_PendingBoss = true;
            ShowBossIntroFlag = true;
            MessageManager.Instance.CastEvent("Stage", "PrepareForBoss");
            RemoveCurrentGhost();
        }

        public void StartDungeonBossFight()
        {
            if (m_PendingDungeonBoss)
            {
                return;
            }
            m_PendingDungeonBoss = true;
            ShowBossIntroFlag = true;
            MessageManager.Instance.CastEvent("Stage", "PrepareForDungeonBoss");
            RemoveCurrentGhost();
        }

        public void StartPVPFight()
        {
            if (m_PendingPVPEnemey)
            {
                return;
            }
            m_PendingPVPEnemey = true;
            ShowBossIntroFlag = true;
            MessageManager.Instance.CastEvent("Stage", "PrepareForPVPBoss");
            RemoveCurrentGhost();
        }

        /// <summary>
        /// isLast also queues the exit, so the secret stage ends after this boss.
        /// </summary>
        public void StartSecretBossFight(bool isLast = false)
        {
            if (m_PendingSecretBoss)
            {
                return;
            }
            m_PendingSecretBoss = true;
            ShowBossIntroFlag = true;
            if (isLast)
            {
                m_PendingExitSecrect = true;
            }
            MessageManager.Instance.CastEvent("Stage", "PrepareForSecretBoss");
            RemoveCurrentGhost();
        }

        /// <summary>
        /// The timer is reset here, so the 30-second limit counts from the moment the boss spawns,
        /// because Update only counts while m_FightingGuildBoss is set.
        /// </summary>
        public void StartGuildBossFight()
        {
            if (m_PendingGuildBoss)
            {
                return;
            }
            guildBossFightTime = 0;
            m_PendingGuildBoss = true;
            ShowBossIntroFlag = true;
            MessageManager.Instance.CastEvent("Stage", "PrepareForGuildBoss");
            RemoveCurrentGhost();
        }

        public void StartWorldBossFight()
        {
            if (m_PendingWorldBoss)
            {
                return;
            }
            worldBossFightTime = 0;
            // The fight's end switches the hero's skill AI off and on (RoleCpt.ProcessEndWorldBossFight);
            // without auto skills he has none yet, so one is added switched off, as AddFriendHero does.
            RoleCpt me = Singleton<RoleManager>.Instance.MyHero();
            if (me != null && me.GetComponent<SkillAICpt>() == null)
            {
                SkillAICpt skillAI = me.gameObject.AddComponent<SkillAICpt>();
                skillAI.Initialize(me);
                skillAI.enabled = false;
            }
            m_PendingWorldBoss = true;
            ShowBossIntroFlag = true;
            MessageManager.Instance.CastEvent("Stage", "PrepareForWorldBoss");
            RemoveCurrentGhost();
        }

        /// <summary>
        /// Can dip slightly below zero on the frame the fight ends; for example, 30.01 s elapsed
        /// gives −0.01.
        /// </summary>
        public float GuildBossFightCountDown
        {
            get
            {
                return 30 - guildBossFightTime;
            }
        }

        public float WorldBossFightCountDown
        {
            get
            {
                return 30 - worldBossFightTime;
            }
        }

        /// <summary>
        /// The event name tells listeners whether a secret or a normal stage was cleared.
        /// </summary>
        public void SwitchVisualScene()
        {
            VisualSceneMgr.Instance.RandomVisualScene();
            
            if(CurrentStageType == StageType.Secret)
            {
                MessageManager.Instance.CastEvent("Stage", "SwitchSceneOnSecretStageClear");
            }
            else
            {
                MessageManager.Instance.CastEvent("Stage", "SwitchSceneOnStageClear");
            }
        }

        /// <summary>
        /// Each pet's offset to its target role is saved before the hero is moved and reapplied
        /// after, so pets keep their formation. For example, a pet at (2,0,1) with its target at
        /// the origin gets offset (2,0,1); with the hero reborn at (10,0,5), the pet goes to
        /// (12,0,6).
        /// </summary>
        public void SwitchSceneOnHeroDead()
        {
            ClearAllMonsters();
            Vector3 bpos = MoveAPI.GetBornPointByRandomRoom();            
            
            foreach (PetCpt pet in Singleton<RoleManager>.Instance.MainHero().Pets.Values)
            {
                pet.OffsetToMaster = pet.transform.position - pet.TargetRoleCpt.transform.position;
            }
            
            Singleton<RoleManager>.Instance.MainHero().transform.position = bpos;

            foreach (PetCpt pet in Singleton<RoleManager>.Instance.MainHero().Pets.Values)
            {
                pet.transform.position = pet.TargetRoleCpt.transform.position + pet.OffsetToMaster;
            }



            SwitchVisualScene();
            MessageManager.Instance.CastEvent("Stage","SwitchSceneOnHeroDead");
        }

        /// <summary>
        /// Unlike SwitchSceneOnHeroDead, pets are not repositioned and no SwitchSceneOnHeroDead
        /// event is sent.
        /// </summary>
        public void SwitchSceneOnHeroRevive()
        {
            ClearAllMonsters();
            Vector3 bpos = MoveAPI.GetBornPointByRandomRoom();
            Singleton<RoleManager>.Instance.MainHero().transform.position = bpos;

            SwitchVisualScene();
        }

        /// <summary>
        /// Stops the boss's skill AI and both sides' attacks, then lets the player's hero finish
        /// the fight.
        /// </summary>
        private void EndGuildBossFight()
        {
            m_FightingGuildBoss = false;
            currentGuildBossRoleCpt.GetComponent<SkillAICpt>().enabled = false;
            currentGuildBossRoleCpt.AttackOff();
            Singleton<RoleManager>.Instance.MyHero().AttackOff();
            Singleton<RoleManager>.Instance.MyHero().EndGuildBossFight();
        }

        private void EndWorldBossFight()
        {
            m_FightingWorldBoss = false;
            currentWorldBossRoleCpt.GetComponent<SkillAICpt>().enabled = false;
            currentWorldBossRoleCpt.AttackOff();
            Singleton<RoleManager>.Instance.MyHero().AttackOff();
            Singleton<RoleManager>.Instance.MyHero().EndWorldBossFight();
        }
        #endregion

        #region OnGotoNextRoom
        //////////////////////OnGotoNextRoom//////////////////////
        
        public void OnGotoNextRoom()
        {
            
        }

        /// <summary>
        /// Spawns the next wave. In secret mode a pending secret boss takes precedence over a
        /// secret monster group. Otherwise the first pending encounter in the order ghost, invading
        /// ghost, dungeon boss, PVP, guild boss, world boss, boss is spawned, but only while
        /// m_PendingBossCountDown is below 1. Anything else yields a common group.
        /// </summary>
        public void OnEnemyBorn()
        {
            if(CurrentStageType == StageType.Secret)
            {
                if(m_PendingSecretBoss)
                {
                    MessageManager.Instance.CastEvent("Stage", "CreateSecretBoss");
                    GenEnemyes(RoleManagerLogic.GiveMeSecretBoss(),string.Empty, true);
                    m_PendingSecretBoss = false;
                    m_FightingSecretBoss = true;
                    MonoSingleton<BGMManager>.Instance.StartABossBGM();
                    Singleton<RoleSkillAndTalentManager>.Instance.RefreshHeroSkillCD();
                }
                else
                {
                    GenEnemyes(RoleManagerLogic.GiveMeSomeSecretMonster(),string.Empty, false);
                    m_FightingSecretMonsterGroup = true;
                    MessageManager.Instance.CastEvent("Stage", "CreateSecretCommonMonster");
                }

                m_PendingEnemyBorn = false;
            }
            else
            {
                // Spawns the invader as a boss with its owner's name and fashion, an extra-HP buff
                // of 1 and a restore trigger, and its pets. The state then moves from pending to
                // invading.
                if (m_PendingGhostEnemey && m_PendingBossCountDown < 1)
                {
                    List<IRoleBehaviorData> ogl = new List<IRoleBehaviorData>();
                    ogl.Add(new RoleData(InvadeDataManager.Instance.CurInvadeHeroInfo));//new RoleData : IRoleBehaviorData
                    List<RoleCpt> boss2 = GenEnemyes(ogl, InvadeDataManager.Instance.CurInvadeHeroInfo.UserHeroName, true);
                    boss2[0].GetComponent<FashionCpt>().SetFashion(FashionManager.Instance.GetFashionCptData(InvadeDataManager.Instance.CurInvadeHeroInfo), 0);
                    MonoSingleton<RoleBuffManager>.Instance.AddABuff(boss2[0], boss2[0], RoleBuffEffect.PVPExtraHP, false, 0, 1, 0, RoleBehaviourFxEnum.None);
                    MonoSingleton<RoleBuffManager>.Instance.TriggerRestoreToFull(boss2[0], 0.3f);
                    boss2[0].InitializePets();
                    m_PendingGhostEnemey = false;
                    m_InvadingGhostEnemey = true;
                    m_PendingBossCountDown = 0;
                }
                else if (m_PendingInvadingGhostEnemey && m_PendingBossCountDown < 1)
                {
                    List<IRoleBehaviorData> ogl = new List<IRoleBehaviorData>();
                    ogl.Add(new RoleData(InvadeDataManager.Instance.CurInvaderHeroInfo));
                    List<RoleCpt> boss2 = GenEnemyes(ogl, InvadeDataManager.Instance.CurInvaderHeroInfo.UserHeroName, true);
                    boss2[0].GetComponent<FashionCpt>().SetFashion(FashionManager.Instance.GetFashionCptData(InvadeDataManager.Instance.CurInvaderHeroInfo), 0);
                    MonoSingleton<RoleBuffManager>.Instance.AddABuff(boss2[0], boss2[0], RoleBuffEffect.PVPExtraHP, false, 0, 1, 0, RoleBehaviourFxEnum.None);
                    MonoSingleton<RoleBuffManager>.Instance.TriggerRestoreToFull(boss2[0], 0.3f);
                    boss2[0].InitializePets();
                    m_PendingInvadingGhostEnemey = false;
                    m_DefendingGhostEnemey = true;
                    m_PendingBossCountDown = 0;
                }
                else if (m_PendingDungeonBoss && m_PendingBossCountDown < 1)
                {
                    GenEnemyes(RoleManagerLogic.GiveMeDungeonBoss(), string.Empty, true);
                    m_PendingDungeonBoss = false;
                    m_FightingDungeonBoss = true;
                }
                else if (m_PendingPVPEnemey && m_PendingBossCountDown < 1)
                {
                    // Unlike the ghost branches, the PVP opponent's extra-HP value is 1 plus
                    // CommonData's PVPDefenceHPBonus.
                    List<RoleCpt> pvpEnemy = GenEnemyes(RoleManagerLogic.GiveMePVPEnemey(), PvpManager.Instance.CurrentOpponent.UserHeroName, true);
                    pvpEnemy[0].GetComponent<FashionCpt>().SetFashion(FashionManager.Instance.GetFashionCptData(PvpManager.Instance.CurrentOpponent), 0);
                    MonoSingleton<RoleBuffManager>.Instance.AddABuff(pvpEnemy[0], pvpEnemy[0], RoleBuffEffect.PVPExtraHP, false, 0, 1 + CommonData.Instance.PVPDefenceHPBonus, 0, RoleBehaviourFxEnum.None);
                    MonoSingleton<RoleBuffManager>.Instance.TriggerRestoreToFull(pvpEnemy[0], 0.3f);
                    pvpEnemy[0].InitializePets();
                    m_PendingPVPEnemey = false;
                    m_FightingPVPEnemey = true;
                    m_PendingBossCountDown = 0;
                }
                else if (m_PendingGuildBoss && m_PendingBossCountDown < 1)
                {
                    List<RoleCpt> guildboss = GenEnemyes(RoleManagerLogic.GiveMeGuildBoss(), string.Empty, true);
                    guildboss[0].GetComponent<FashionCpt>().SetFashion(FashionManager.Instance.GetFashionCptData(GuildDataManager.Instance.CurSelectGuildBoss), 1);
                    var level = GuildDataManager.Instance.CurSelectGuildBoss.LevelID;
                    // LevelID is 1-based, hence level − 1. The casts make the division fractional;
                    // for example, 4000 remaining of 10000 gives a start ratio of 0.4.
                    float res = (float)GuildDataManager.Instance.MyCurrentGuildStatus.BossInfo.GuildBossDataList[level - 1].HPRemain / (float)(GuildDataManager.Instance.MyCurrentGuildStatus.BossInfo.GuildBossDataList[level - 1].totalHP);
                    guildboss[0].RoleData.CurHPRatio = res;
                    m_PendingGuildBoss = false;
                    m_FightingGuildBoss = true;
                    m_PendingBossCountDown = 0;
                    currentGuildBossRoleCpt = guildboss[0];
                }
                else if (m_PendingWorldBoss && m_PendingBossCountDown < 1)
                {
                    List<RoleCpt> worldBosses = GenEnemyes(RoleManagerLogic.GiveMeWorldBoss(), string.Empty, true);
                    // The world boss starts at its shared remaining HP ratio, divided in double
                    // precision before narrowing to float.
                    float res = (float)((double)WorldBossManager.Instance.CurWorldBossData.HPRemain / (double)WorldBossManager.Instance.CurWorldBossData.totalHP);
                    worldBosses[0].RoleData.CurHPRatio = res;
                    m_PendingWorldBoss = false;
                    m_FightingWorldBoss = true;
                    m_PendingBossCountDown = 0;
                    currentWorldBossRoleCpt = worldBosses[0];
                }
                else if (m_PendingBoss && m_PendingBossCountDown < 1)
                {
                    List<RoleCpt> boss2 = GenEnemyes(RoleManagerLogic.GiveMeBoss(),string.Empty, true);
                    m_PendingBoss = false;
                    m_FightingBoss = true;
                    m_PendingBossCountDown = 0;
                }
                else
                {
                    // Random.Range with int bounds returns 0–99, so GoldExpMonsterBornRatio acts
                    // as a percentage once CurMaxStage exceeds 8; a ratio of 20 gives a 20%
                    // chance. Range(0, 2) then picks coin or exp monsters with equal odds.
                    if (User.Me.CurHero.CurMaxStage > 8 && UnityEngine.Random.Range(0, 100) < MonoSingleton<UniData>.Instance.GoldExpMonsterBornRatio)
                    {
                        if (UnityEngine.Random.Range(0, 2) == 0)
                        {
                            GenEnemyes(RoleManagerLogic.GiveMeCoinMonster(),string.Empty, false);
                        }
                        else
                        {
                            GenEnemyes(RoleManagerLogic.GiveMeExpMonster(),string.Empty, false);
                        }
                    }
                    else
                    {
                        GenEnemyes(RoleManagerLogic.GiveMeSomeMonster(), string.Empty, false);
                    }
                    MessageManager.Instance.CastEvent("Stage", "CreateCommonMonster");
                    m_FightingMonsterGroup = true;
                    // Each common group uses up one step of the countdown that gates pending
                    // encounters.
                    m_PendingBossCountDown--;
                }

                // Cleared on every non-secret path, so every call ends with no enemy birth
                // pending.
                m_PendingEnemyBorn = false;
            }
        }


        /// <summary>
        /// Positions are sorted nearest to farthest from the main hero. Ranged roles (ShootRange
        /// &gt; 0) take spots from the far end inward, and melee roles take them from index Count −
        /// roles.Count outward. With 6 spots and 2 melee plus 1 ranged, the melee roles get indices
        /// 3 and 4 and the ranged role gets 5. The group therefore fills the farthest spots, and
        /// there must be at least as many spots as roles.
        /// </summary>
        private List<RoleCpt> GenEnemyes(List<IRoleBehaviorData> roles,string owerName = "", bool IsBoss = false)
        {
            List<Vector3> sortedPosList = SortDistance(EnemyPosList, Singleton<RoleManager>.Instance.MainHero());

            int g1 = 0; //低攻
            int g2 = 0; //高攻
            int roleCout = roles.Count;
            List<RoleCpt> Monsters = new List<RoleCpt>();
            for (int i = 0; i < roles.Count; i++)
            {
                var item = roles[i];
                GameObject g = Singleton<RoleManager>.Instance.CreateRole(item, IsBoss);

                if (item.ShootRange > 0)
                {
                    Vector3 highAP = sortedPosList[sortedPosList.Count - 1 - g2];
                    g.transform.position = highAP;
                    g2++;
                }
                else
                {
                    Vector3 lowAP = sortedPosList[g1 + (sortedPosList.Count - roleCout)];
                    g.transform.position = lowAP;
                    g1++;
                }

                var R = g.GetComponent<Monster>();
                R.LookAtHero();
                // The owner name follows the spawned Monster's own IsBoss, while pets follow the
                // IsBoss argument.
                if (R.IsBoss)
                {
                    R.OwnerName = owerName;
                    R.UpdateOwerName();
                }
                if (IsBoss)
                {
                    g.GetComponent<RoleCpt>().InitializePets();
                }
                Monsters.Add(R);
            }
            return Monsters;
        }
        /// <summary>
        /// Sorts the given list itself and returns that same list, so EnemyPosList is reordered on
        /// every spawn. Squared distances keep the order without taking square roots, and equal
        /// distances compare as 0.
        /// </summary>
        private List<Vector3> SortDistance(List<Vector3> posList, RoleCpt role)
        {
            posList.Sort(
                (Vector3 first, Vector3 next) => {
                    if ((first - role.transform.position).sqrMagnitude
                    > (next - role.transform.position).sqrMagnitude)
                    {
                        return 1;
                    }
                    else if ((first - role.transform.position).sqrMagnitude
                        < (next - role.transform.position).sqrMagnitude)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                );
            return posList;
        }
        #endregion
    }
}
