/*
 * Tracks which battle phase the player is in and turns stage messages into that phase plus outward
 * notifications. StageStateManager subscribes DataEventHandler to the "Stage" channel of
 * MessageManager. Each recognised key may update CurStageState, raise StageStateEvent with a key
 * of its own, and send a user-behavior log, analytics calls and begin/end timing marks for the
 * fight. Other code reads CurStageState or IsInPrepareStage, or subscribes to StageStateEvent.
 * Every member first checks its XLua DelegateBridge field; when a Lua patch is installed, the call
 * goes to that patch and the C# body is skipped. WorldBossData is a plain serializable record of
 * world-boss fields that WorldBossInfo copies.
 */
namespace IxdeZo.Data
{
    using IxdeZo.Stage;
    using IxdeZo.Utils;
    using System;
    using System.Collections;

    /// <summary>
    /// Singleton holding the current StageState. The setter is private, so only this class changes
    /// it: InitNewHeroData and Refresh reset it to Normal, and DataEventHandler moves it between
    /// phases.
    /// </summary>
    [XLua.LuaCallCSharp(XLua.GenFlag.No), XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    public class StageStateManager : Singleton<StageStateManager>
    {
        /// <summary>
        /// Backing delegate for StageStateEvent. It is null while nobody is subscribed, which is
        /// why InvokeStageStateEvent tests it before calling.
        /// </summary>
        private StageStateEventHandler onStageStateEvent;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private StageState curStageState;
        /// <summary>
        /// Static XLua patch slots, one per member. Each stays null until a Lua patch is installed,
        /// and while it is null the member runs its C# body.
        /// </summary>
        private static XLua.DelegateBridge _c__Hotfix0_ctor;
        private static XLua.DelegateBridge __Hotfix0_add_StageStateEvent;
        private static XLua.DelegateBridge __Hotfix0_remove_StageStateEvent;
        private static XLua.DelegateBridge __Hotfix0_InvokeStageStateEvent;
        private static XLua.DelegateBridge __Hotfix0_get_IsInPrepareStage;
        private static XLua.DelegateBridge __Hotfix0_InitNewHeroData;
        private static XLua.DelegateBridge __Hotfix0_get_CurStageState;
        private static XLua.DelegateBridge __Hotfix0_set_CurStageState;
        private static XLua.DelegateBridge __Hotfix0_InitEventListener;
        private static XLua.DelegateBridge __Hotfix0_Refresh;
        private static XLua.DelegateBridge __Hotfix0_DataEventHandler;

        /// <summary>
        /// The constructor has no C# body of its own. It only runs a patched constructor when one
        /// is installed.
        /// </summary>
        public StageStateManager()
        {
            XLua.DelegateBridge bridge = _c__Hotfix0_ctor;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp9(this);
            }
        }

        public event StageStateEventHandler StageStateEvent
        {
            // Adds a handler without a lock. It combines the new handler into a snapshot of the
            // delegate and publishes the result with CompareExchange only if the field still holds
            // that snapshot. If another thread changed the field in between, the loop retries with
            // the newer value, so neither update is lost.
            add
            {
                StageStateEventHandler handler;
                XLua.DelegateBridge bridge = __Hotfix0_add_StageStateEvent;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp10(this, value);
                }
                else
                {
                    StageStateEventHandler stageStateEvent = this.onStageStateEvent;
                    do
                    {
                        handler = stageStateEvent;
                        StageStateEventHandler handler3 = (StageStateEventHandler) Delegate.Combine(handler, value);
                        stageStateEvent = System.Threading.Interlocked.CompareExchange<StageStateEventHandler>(ref this.onStageStateEvent, handler3, handler);
                    }
                    while (stageStateEvent != handler);
                }
            }
            // Uses the same retry loop as add, but with Delegate.Remove. Removing a handler that
            // is not subscribed leaves the delegate unchanged, and removing the last one sets the
            // field back to null.
            remove
            {
                StageStateEventHandler handler;
                XLua.DelegateBridge bridge = __Hotfix0_remove_StageStateEvent;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp10(this, value);
                }
                else
                {
                    StageStateEventHandler stageStateEvent = this.onStageStateEvent;
                    do
                    {
                        handler = stageStateEvent;
                        StageStateEventHandler handler3 = (StageStateEventHandler) Delegate.Remove(handler, value);
                        stageStateEvent = System.Threading.Interlocked.CompareExchange<StageStateEventHandler>(ref this.onStageStateEvent, handler3, handler);
                    }
                    while (stageStateEvent != handler);
                }
            }
        }

        /// <summary>
        /// Raises StageStateEvent with the given key. DataEventHandler calls this after any state
        /// change in the same branch, so subscribers that read CurStageState already see the new
        /// phase.
        /// </summary>
        public void InvokeStageStateEvent(string key)
        {
            XLua.DelegateBridge bridge = __Hotfix0_InvokeStageStateEvent;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp10(this, key);
            }
            else if (this.onStageStateEvent != null)
            {
                this.onStageStateEvent(key);
            }
        }

        public bool IsInPrepareStage
        {
            get
            {
                XLua.DelegateBridge bridge = __Hotfix0_get_IsInPrepareStage;
                if (bridge != null)
                {
                    return bridge.__Gen_Delegate_Imp15(this);
                }
                // True for exactly six preparation states. PrepareForWorldBoss and
                // PrepairForQuitSecret are not among them, so they count as not preparing here,
                // and the clear branches of DataEventHandler will replace them with Normal.
                return (((((this.CurStageState == StageState.PrepairForBoss) || (this.CurStageState == StageState.PrepairForDungeonBoss)) || ((this.CurStageState == StageState.PrepairForEnterSecret) || (this.CurStageState == StageState.PrepairForInvade))) || (this.CurStageState == StageState.PrepairForPVPBoss)) || (this.CurStageState == StageState.PrepaireForGuildBoss));
            }
        }

        /// <summary>
        /// Resets the phase to Normal when new hero data is initialised. StageStateEvent is not
        /// raised, so listeners are not told.
        /// </summary>
        public override void InitNewHeroData()
        {
            XLua.DelegateBridge bridge = __Hotfix0_InitNewHeroData;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp9(this);
            }
            else
            {
                this.CurStageState = StageState.Normal;
            }
        }

        /// <summary>
        /// The phase that the rest of the game reads. Outside this class it can only be read.
        /// </summary>
        public StageState CurStageState
        {
            get
            {
                XLua.DelegateBridge bridge = __Hotfix0_get_CurStageState;
                if (bridge != null)
                {
                    return bridge.__Gen_Delegate_Imp252(this);
                }
                return this.curStageState;
            }
            private set
            {
                XLua.DelegateBridge bridge = __Hotfix0_set_CurStageState;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp253(this, value);
                }
                else
                {
                    this.curStageState = value;
                }
            }
        }

        /// <summary>
        /// Subscribes DataEventHandler to the "Stage" message channel, which is how stage messages
        /// reach it.
        /// </summary>
        [SingletonData("InitEventListener", new string[0])]
        public override void InitEventListener()
        {
            XLua.DelegateBridge bridge = __Hotfix0_InitEventListener;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp9(this);
            }
            else
            {
                Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(this.DataEventHandler), "Stage");
            }
        }

        /// <summary>
        /// Same reset to Normal as InitNewHeroData, also without raising an event.
        /// </summary>
        public void Refresh()
        {
            XLua.DelegateBridge bridge = __Hotfix0_Refresh;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp9(this);
            }
            else
            {
                this.CurStageState = StageState.Normal;
            }
        }

        /// <summary>
        /// Dispatches on key through a chain of independent if blocks rather than else-if. The
        /// compared keys are distinct strings, so at most one block runs per call, and an unknown
        /// key does nothing. The hash payload is never read. The outgoing event key can differ from
        /// the incoming one: for example, CreateBoss raises ChallengeBoss and PvpClear raises
        /// PvpStageClear.
        /// </summary>
        public void DataEventHandler(string key, Hashtable hash)
        {
            int dungeonId;
            int levelId;
            string str;
            string str2;
            string str3;
            string str4;
            string str5;
            string str6;
            string str7;
            XLua.DelegateBridge bridge = __Hotfix0_DataEventHandler;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp12(this, key, hash);
            }
            else
            {
                // Behavior logs all use the same battle-event category string. Normal-stage
                // messages append the hero's CurMaxStage cast to int, so a hero at stage 25 gets
                // 25 at the end of the text.
                if (key == "PrepareForBoss")
                {
                    this.CurStageState = StageState.PrepairForBoss;
                    this.InvokeStageStateEvent("PrepareForBoss");
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "准备挑战普通关卡" + ((int) User.Me.CurHero.CurMaxStage));
                }
                if (key == "PrepareForDungeonBoss")
                {
                    this.CurStageState = StageState.PrepairForDungeonBoss;
                    this.InvokeStageStateEvent("PrepareForDungeonBoss");
                    // The dungeon label joins DungeonId and LevelId with a dot; dungeon 3, level
                    // 12 gives "3.12". The same label is rebuilt in the dungeon create, clear and
                    // fail branches.
                    dungeonId = Singleton<DungeonManager>.Instance.CurSelect.DungeonId;
                    string dungeonText = dungeonId.ToString();
                    levelId = Singleton<DungeonManager>.Instance.CurSelect.LevelId;
                    str = string.Format("{0}.{1}", dungeonText, levelId.ToString());
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "准备挑战魔塔" + str);
                }
                if (key == "PrepareForPVPBoss")
                {
                    this.CurStageState = StageState.PrepairForPVPBoss;
                    this.InvokeStageStateEvent("PrepareForPVPBoss");
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "准备挑战比武场对手");
                }
                // Starting a normal boss fight sends the level-begin analytics call and switches
                // to ChallengeBoss. It also stores the BossFight Begin mark, which StageClear and
                // StageFail later measure against.
                if (key == "CreateBoss")
                {
                    DataAnalysisManager.SharedInstance.OnLevelBegin((int) User.Me.CurHero.CurMaxStage);
                    this.CurStageState = StageState.ChallengeBoss;
                    this.InvokeStageStateEvent("ChallengeBoss");
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "开始挑战普通关卡" + ((int) User.Me.CurHero.CurMaxStage));
                    TimeDebugHelper.Insert("BossFight", "Begin");
                }
                if (key == "CreateDungeonBoss")
                {
                    this.CurStageState = StageState.ChallengeDungeonBoss;
                    this.InvokeStageStateEvent("ChallengeDungeonBoss");
                    dungeonId = Singleton<DungeonManager>.Instance.CurSelect.DungeonId;
                    string dungeonText = dungeonId.ToString();
                    levelId = Singleton<DungeonManager>.Instance.CurSelect.LevelId;
                    str5 = string.Format("{0}.{1}", dungeonText, levelId.ToString());
                    // Dungeon begin and fail analytics are keyed by the dotted label, not by the
                    // hero's stage number.
                    DataAnalysisManager.SharedInstance.OnDungeonBegin(str5);
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "开始挑战魔塔" + str5);
                    TimeDebugHelper.Insert("DungeonBossFight", "Begin");
                }
                if (key == "CreatePVPBoss")
                {
                    // The PVP HP buff is applied before the state changes and is withdrawn in
                    // PvpClear. The two invade fights apply the same buff and withdraw it in
                    // DefeatInvadeEnemey or LoseInvade.
                    Singleton<RoleSkillAndTalentManager>.Instance.DealPVPHPBuff();
                    this.CurStageState = StageState.ChallengePVPBoss;
                    DataAnalysisManager.SharedInstance.OnPVPBegin();
                    this.InvokeStageStateEvent("ChallengePVPBoss");
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "开始挑战比武场对手");
                    TimeDebugHelper.Insert("PVPFight", "Begin");
                }
                if (key == "PrepareEnterSecret")
                {
                    this.CurStageState = StageState.PrepairForEnterSecret;
                    this.InvokeStageStateEvent("PrepareForEnterSecret");
                    // The secret label is the secret's title followed by its current layer in the
                    // pattern 第{1}层, so layer 4 gives the title plus 第4层.
                    str = string.Format("{0}第{1}层", Singleton<SecretStageManager>.Instance.CurrentSecretInfo.SecretTitle, Singleton<SecretStageManager>.Instance.CurrentSecretInfo.CurrentLayer.ToString());
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "准备进入秘境" + str);
                }
                if (key == "EnterSecret")
                {
                    this.CurStageState = StageState.ChallengeSecret;
                    this.InvokeStageStateEvent("EnterSecret");
                    str2 = string.Format("{0}第{1}层", Singleton<SecretStageManager>.Instance.CurrentSecretInfo.SecretTitle, Singleton<SecretStageManager>.Instance.CurrentSecretInfo.CurrentLayer.ToString());
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "进入秘境" + str2);
                }
                // Unlike the other boss preparations, this branch sets ChallengeSecret rather than
                // a preparation state, so IsInPrepareStage stays false while the secret boss is
                // being prepared.
                if (key == "PrepareForSecretBoss")
                {
                    this.CurStageState = StageState.ChallengeSecret;
                    this.InvokeStageStateEvent("PrepareForSecretBoss");
                    str3 = string.Format("{0}第{1}层", Singleton<SecretStageManager>.Instance.CurrentSecretInfo.SecretTitle, Singleton<SecretStageManager>.Instance.CurrentSecretInfo.CurrentLayer.ToString());
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "准备挑战秘境" + str3 + "bossId" + Singleton<SecretStageManager>.Instance.CurrentSecretInfo.CurrentBossID.ToString());
                }
                if (key == "CreateSecretBoss")
                {
                    this.CurStageState = StageState.ChallengeSecret;
                    this.InvokeStageStateEvent("ChallengeSecretBoss");
                    str4 = string.Format("{0}第{1}层", Singleton<SecretStageManager>.Instance.CurrentSecretInfo.SecretTitle, Singleton<SecretStageManager>.Instance.CurrentSecretInfo.CurrentLayer.ToString());
                    // The boss log also appends the current secret boss ID after the label.
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "开始挑战秘境" + str4 + "bossId" + Singleton<SecretStageManager>.Instance.CurrentSecretInfo.CurrentBossID.ToString());
                    TimeDebugHelper.Insert("SecretBossFight", "Begin");
                }
                if (key == "SwitchSceneOnHeroDead")
                {
                    // A preparation state that is already set is kept rather than reset, so a
                    // prepare message handled just before this one is not undone. Any other state
                    // returns to Normal. The clear branches below use the same guard.
                    if (!this.IsInPrepareStage)
                    {
                        this.CurStageState = StageState.Normal;
                    }
                    this.InvokeStageStateEvent("SwitchSceneOnHeroDead");
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "英雄死亡");
                }
                if (key == "StageClear")
                {
                    if (!this.IsInPrepareStage)
                    {
                        this.CurStageState = StageState.Normal;
                    }
                    this.InvokeStageStateEvent("StageClear");
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "挑战普通关卡" + ((int) User.Me.CurHero.CurMaxStage) + "成功");
                    // The End mark must be stored before GetTime reads the span from Begin to End.
                    // The result flag passed to LogScene is 1 in the clear branches and 0 in the
                    // fail branches.
                    TimeDebugHelper.Insert("BossFight", "End");
                    IxviVexDataLog.LogScene(IxviVexDataLog.SceneType.Normal, 1, TimeDebugHelper.GetTime("BossFight", "Begin", "End"));
                }
                if (key == "DungeonStageClear")
                {
                    if (!this.IsInPrepareStage)
                    {
                        this.CurStageState = StageState.Normal;
                    }
                    this.InvokeStageStateEvent("DungeonStageClear");
                    dungeonId = Singleton<DungeonManager>.Instance.CurSelect.DungeonId;
                    string dungeonText = dungeonId.ToString();
                    levelId = Singleton<DungeonManager>.Instance.CurSelect.LevelId;
                    str6 = string.Format("{0}.{1}", dungeonText, levelId.ToString());
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "挑战魔塔" + str6 + "成功");
                    TimeDebugHelper.Insert("DungeonBossFight", "End");
                    IxviVexDataLog.LogScene(IxviVexDataLog.SceneType.Dungeon, 1, TimeDebugHelper.GetTime("DungeonBossFight", "Begin", "End"));
                }
                if (key == "PvpClear")
                {
                    // The PVP buff is cancelled first, whatever state the guard below finds.
                    Singleton<RoleSkillAndTalentManager>.Instance.CancelPVPHPBuff();
                    if (!this.IsInPrepareStage)
                    {
                        this.CurStageState = StageState.Normal;
                    }
                    this.InvokeStageStateEvent("PvpStageClear");
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "挑战比武场对手成功");
                    TimeDebugHelper.Insert("PVPFight", "End");
                    IxviVexDataLog.LogScene(IxviVexDataLog.SceneType.PVP, 1, TimeDebugHelper.GetTime("PVPFight", "Begin", "End"));
                }
                // A wave of normal monsters starts the normal stage, where kills count toward its boss.
                if (key == "CreateCommonMonster" && this.CurStageState == StageState.Normal)
                {
                    // No event is raised for this switch. Because of the Normal check, a boss or
                    // preparation state is never replaced here.
                    this.CurStageState = StageState.NormalStage;
                }
                if (key == "PrepareQuitSecret")
                {
                    this.CurStageState = StageState.PrepairForQuitSecret;
                    this.InvokeStageStateEvent("PrepareQuitSecret");
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "准备退出秘境");
                }
                // Leaving a secret, whether by quitting or on death, calls ExitSecret first and
                // then forces Normal without the preparation guard.
                if (key == "QuitSecret" || key == "QuitSecretOnDead")
                {
                    Singleton<StageShell>.Instance.ExitSecret();
                    this.CurStageState = StageState.Normal;
                    this.InvokeStageStateEvent("QuitSecret");
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "退出秘境");
                }
                if (key == "SwitchSceneOnStageClear")
                {
                    if (!this.IsInPrepareStage)
                    {
                        this.CurStageState = StageState.Normal;
                    }
                    this.InvokeStageStateEvent("SwitchSceneOnStageClear");
                }
                // Attacking and being invaded share the PrepairForInvade state and the
                // PrepareInvade event; only the log text tells them apart. The two create branches
                // below likewise share ChallengeInvade and StartInvadeFight.
                if (key == "PrepareForGhostEnemey")
                {
                    this.CurStageState = StageState.PrepairForInvade;
                    this.InvokeStageStateEvent("PrepareInvade");
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "准备入侵别的玩家");
                }
                if (key == "PrepareForInvadingGhostEnemey")
                {
                    this.CurStageState = StageState.PrepairForInvade;
                    this.InvokeStageStateEvent("PrepareInvade");
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "准备被别的玩家入侵");
                }
                if (key == "CreateGhostBoss")
                {
                    this.CurStageState = StageState.ChallengeInvade;
                    Singleton<RoleSkillAndTalentManager>.Instance.DealPVPHPBuff();
                    this.InvokeStageStateEvent("StartInvadeFight");
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "开始入侵战斗");
                }
                if (key == "CreateInvadingGhostBoss")
                {
                    this.CurStageState = StageState.ChallengeInvade;
                    Singleton<RoleSkillAndTalentManager>.Instance.DealPVPHPBuff();
                    this.InvokeStageStateEvent("StartInvadeFight");
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "开始防御战斗");
                }
                if (key == "DefeatInvadeEnemey")
                {
                    Singleton<RoleSkillAndTalentManager>.Instance.CancelPVPHPBuff();
                    this.CurStageState = StageState.Normal;
                    this.InvokeStageStateEvent("InvadeFightEnd");
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "入侵或防御战斗成功");
                }
                // A lost invade fight only removes the buff and logs. The state is left as it was,
                // and no event is raised.
                if (key == "LoseInvade")
                {
                    Singleton<RoleSkillAndTalentManager>.Instance.CancelPVPHPBuff();
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "入侵或防御战斗失败");
                }
                // A failed normal stage raises StageFail but leaves CurStageState unchanged.
                // DungeonFail below neither changes the state nor raises an event; it only records
                // analytics, the log and timing.
                if (key == "StageFail")
                {
                    DataAnalysisManager.SharedInstance.OnLevelFailed((int) User.Me.CurHero.CurMaxStage);
                    this.InvokeStageStateEvent("StageFail");
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "挑战普通关卡" + ((int) User.Me.CurHero.CurMaxStage) + "失败");
                    TimeDebugHelper.Insert("BossFight", "End");
                    IxviVexDataLog.LogScene(IxviVexDataLog.SceneType.Normal, 0, TimeDebugHelper.GetTime("BossFight", "Begin", "End"));
                }
                if (key == "DungeonFail")
                {
                    dungeonId = Singleton<DungeonManager>.Instance.CurSelect.DungeonId;
                    string dungeonText = dungeonId.ToString();
                    levelId = Singleton<DungeonManager>.Instance.CurSelect.LevelId;
                    str7 = string.Format("{0}.{1}", dungeonText, levelId.ToString());
                    DataAnalysisManager.SharedInstance.OnDungeonFailed(str7);
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "挑战魔塔" + str7 + "失败");
                    TimeDebugHelper.Insert("DungeonBossFight", "End");
                    IxviVexDataLog.LogScene(IxviVexDataLog.SceneType.Dungeon, 0, TimeDebugHelper.GetTime("DungeonBossFight", "Begin", "End"));
                }
                // The guild and world boss preparations raise an event but send no behavior log.
                if (key == "PrepareForGuildBoss")
                {
                    this.CurStageState = StageState.PrepaireForGuildBoss;
                    this.InvokeStageStateEvent("PrepareForGuildBoss");
                }
                if (key == "CreateGuildBoss")
                {
                    // The encourage buff is sized by the guild boss's stored EncourageCount cast
                    // to int and is cancelled in GuildBossClear. The world boss branch does the
                    // same with WorldBossManager's count and WorldBossClear.
                    Singleton<RoleSkillAndTalentManager>.Instance.DealEncourageBuff((int) Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.BossInfo.EncourageCount);
                    this.CurStageState = StageState.ChallengeGuildBoss;
                    this.InvokeStageStateEvent("ChallengeGuildBoss");
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "开始帮会首领");
                    TimeDebugHelper.Insert("GuildBossFight", "Begin");
                }
                if (key == "PrepareForWorldBoss")
                {
                    this.CurStageState = StageState.PrepareForWorldBoss;
                    this.InvokeStageStateEvent("PrepareForWorldBoss");
                }
                if (key == "CreateWorldBoss")
                {
                    Singleton<RoleSkillAndTalentManager>.Instance.DealEncourageBuff((int) Singleton<WorldBossManager>.Instance.EncourageCount);
                    this.CurStageState = StageState.ChanllengeWorldBoss;
                    this.InvokeStageStateEvent("ChallengeWorldBoss");
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "开始魔魂首领");
                    TimeDebugHelper.Insert("WorldBossFight", "Begin");
                }
                if (key == "GuildBossClear")
                {
                    Singleton<RoleSkillAndTalentManager>.Instance.CancelEncourageBuff();
                    if (!this.IsInPrepareStage)
                    {
                        this.CurStageState = StageState.Normal;
                    }
                    this.InvokeStageStateEvent("GuildBossClear");
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "挑战帮会BOSS成功");
                    TimeDebugHelper.Insert("GuildBossFight", "End");
                    IxviVexDataLog.LogScene(IxviVexDataLog.SceneType.Guild, 1, TimeDebugHelper.GetTime("GuildBossFight", "Begin", "End"));
                }
                if (key == "WorldBossClear")
                {
                    Singleton<RoleSkillAndTalentManager>.Instance.CancelEncourageBuff();
                    if (!this.IsInPrepareStage)
                    {
                        this.CurStageState = StageState.Normal;
                    }
                    this.InvokeStageStateEvent("WorldBossClear");
                    MonoSingleton<ServerManager>.Instance.UserBehavior("战斗事件", "挑战世界BOSS成功");
                    TimeDebugHelper.Insert("WorldBossFight", "End");
                    IxviVexDataLog.LogScene(IxviVexDataLog.SceneType.Guild, 1, TimeDebugHelper.GetTime("WorldBossFight", "Begin", "End"));
                }
            }
        }

        /// <summary>
        /// Handler signature for StageStateEvent. The argument is the outgoing key chosen in
        /// DataEventHandler, not necessarily the message key that was received.
        /// </summary>
        public delegate void StageStateEventHandler(string key);
    }

    /// <summary>
    /// Serializable public fields for one world boss. WorldBossInfo copies each of them into its
    /// own property and turns the two prize values into ObscuredInt.
    /// </summary>
    [Serializable]
    public class WorldBossData
    {
        public int LevelID;
        public int BossIDInAllList;
        public int BossLevel;
        public string PrizeType1;
        public int PrizeValue1;
        public int PrizeID1;
        public string PrizeType2;
        public int PrizeValue2;
        public int PrizeID2;
        public int UltraID;
    }
}
