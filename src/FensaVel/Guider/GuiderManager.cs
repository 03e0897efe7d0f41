/*
 * Loads every guider, step and module-unlock definition from local data, decides when to start a
 * guider, and keeps the finished flags saved. Guiders are started from three places: EventHandler
 * for game messages, ListenUIEvent for pages opening and closing, and end delegates that chain one
 * guider into the next. Each start creates the shared guide panel, sets CurGuider and passes an
 * end delegate. IsInTutorial reports whether CurGuider is set, and the first-open, soft and
 * trigger checks refuse to start while it is. The end delegates clear CurGuider and call Save,
 * which writes all finished flags locally and to the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IxdeZo;
using IxdeZo.Data;
using IxdeZo.Utils;
using IxdeZo.Stage;
using LitJson;
using FensaVel.UI;
using UnityEngine;

namespace FensaVel.Guider
{
    /// <summary>
    /// 引导管理器
    /// </summary>
    public class GuiderManager : Singleton<GuiderManager>
    {
        /// <summary>
        /// 当前引导
        /// </summary>
        public BaseGuider CurGuider { get; set; }

        //是否显示过推荐战力软引导
        public bool IsRecomPowerSGShow = false;

        //是否有显示过更好的装备软引导
        public bool IsBetterEquipSGShow = false;

        public bool IsInTutorial
        {
            get
            {
                return CurGuider != null;
            }
        }

        //显示引导的UIRoot
        public Transform UIRoot { get; private set; }

        //引导面板
        public Transform GuiderPanel { get; private set; }

        public GuiderEndDelegate OnGuiderEnd;

        /// <summary>
        /// Holds every guider of all three kinds, keyed by ID. Save, Load and the per-hero reset
        /// walk this table, so IDs must be unique across the kinds.
        /// </summary>
        public Dictionary<int, BaseGuider> AllGuiderList = new Dictionary<int, BaseGuider>();

        public List<FirstOpenGuider> FOGuiderList = new List<FirstOpenGuider>();

        public List<SoftGuider> SoftGuiderList = new List<SoftGuider>();

        public List<EventTriggerGuider> EventTriggerGuiderList = new List<EventTriggerGuider>();

        /// <summary>
        /// This step table is filled before any guider is built, because guider constructors look
        /// up their step IDs here.
        /// </summary>
        public Dictionary<int, StepInfo> AllStepList = new Dictionary<int, StepInfo>();

        //Key为模块名称的字段
        public Dictionary<ModuleEnum, ModuleUnlockInfo> AllModuleUnlockData = new Dictionary<ModuleEnum, ModuleUnlockInfo>();

        //解锁的模块集合
        public List<ModuleEnum> UnlockedModuleList = new List<ModuleEnum>();

        /// <summary>
        /// Filled on the first CheckFirstOpenGuider call. CheckSoftGuider skips these IDs, so they
        /// start only through direct calls such as the GetEquip branch or TriggerSoftGuider.
        /// </summary>
        private List<int> speGuiderList = new List<int>();

        /// <summary>
        /// 添加消息监听
        /// </summary>
        /// <param name="type"></param>
        public void Register(string type)
        {
            MessageManager.Instance.AddListener(EventHandler, type);
        }

        /// <summary>
        /// 取消监听
        /// </summary>
        public void Obsolete()
        {
        }

        /// <summary>
        /// 处理消息回调
        /// </summary>
        /// <param name="hash"></param>
        /// <param name="key"></param>
        public void EventHandler(string key, Hashtable hash)
        {
            // Messages that arrive before the game has started are ignored.
            if (!GameManager.IsGameStart)
            {
                return;
            }
            if (key == "StageClear")
            {
                CheckSoftGuider();
                // Passing true lets newly unlocked modules broadcast a ModuleUnlock event.
                RefreshModuleUnlockInfo(true);
            }
			//更好的装备软引导hack
            if (key == "GetEquip")
            {
                var tEquipInfo = hash["newValue"] as EquipInfo;
                // Only new equipment counts here. The flag limits this to once per hero, because
                // InitNewHeroData resets it. The early returns leave the whole handler.
                if (tEquipInfo.IsNew)
                {
                    if (IsBetterEquipSGShow)
                    {
                        return;
                    }
                    if (MMUIManager.Instance.IsWindowOpen("OfflineBonusPopup"))
                    {
                        return;
                    }
                    // Guider 105 starts only if its related page is open and the highest stage is
                    // at most 10. This path does not check IsInTutorial.
                    var sGuider = SoftGuiderList.Find(guider => guider.GuiderId == 105);
                    if (MMUIManager.Instance.IsWindowOpen(sGuider.RelateKeyPage))
                    {
                        if (GameStatisticsData.Instance.MaxStage <= 10)
                        {
                            CreateGuiderPanel();
                            CurGuider = sGuider;
                            sGuider.Start(DefaultGuiderEndDelegate);
                            IsBetterEquipSGShow = true;
                        }
                    } 
                }
            }
			//连击引导hack
            if (key == "NormalMonsterKill")
            {
                // While stage 1 is the highest stage, the first kill starts guider 119 and the
                // third kill starts guider 121, each after FightWindow is opened.
                if (GameStatisticsData.Instance.MaxStage == 1)
                {
                    if (StageManager.Instance.mKilledInStage == 1)
                    {
                        var sGuider = SoftGuiderList.Find(guider => guider.GuiderId == 119);
                        MMUIManager.Instance.OpenWindow("FightWindow");
                        CreateGuiderPanel();
                        CurGuider = sGuider;
                        sGuider.Start(DefaultGuiderEndDelegate);
                    }
                    if (StageManager.Instance.mKilledInStage == 3)
                    {
                        var sGuider = SoftGuiderList.Find(guider => guider.GuiderId == 121);
                        MMUIManager.Instance.OpenWindow("FightWindow");
                        CreateGuiderPanel();
                        CurGuider = sGuider;
                        sGuider.Start(DefaultGuiderEndDelegate);
                    }
                } 
            }
        }

        public void ListenUIEvent(string eventName, MMUIWindowInfo window)
        {
            // Opening a page runs both the first-open check and the soft check. Closing a
            // Main-module window drops the current guider without finishing it.
            if (eventName == "OpenPage")
            {
                CheckFirstOpenGuider(window.WindowKeyName);
                CheckSoftGuider();
            }
            if (eventName == "ClosePage")
            {
                if (window.UIModule == UIModuleEnum.Main)
                {
                    HideCurGuider();
                }
            }
        }

        /// <summary>
        /// 检查首次打开的引导
        /// </summary>
        /// <param name="pageName"></param>
        private void CheckFirstOpenGuider(string pageName)
        {
            if (speGuiderList.Count == 0)
            {
                speGuiderList.Add(104);
                speGuiderList.Add(105);
                speGuiderList.Add(123);
                speGuiderList.Add(124);
            }
            //页面打开时会有个动画过程，所以要延迟到动画完成后再检查引导。
            TimeHelper.StartDelayAction( () => {
                
                // The state is read again after the delay, because a guider may have started or
                // the game may have stopped in the meantime.
                if (IsInTutorial || !GameManager.IsGameStart)
                {
                    return;
                }
                // Find returns the first guider for the page, so a second guider on the same page
                // is never picked here.
                var guiderToStart = FOGuiderList.Find(guider => guider.KeyPageName == pageName);
                if (guiderToStart != null && !guiderToStart.IsFinished)
                {
                    CreateGuiderPanel();
                    CurGuider = guiderToStart;
                    
                    guiderToStart.Start(DefaultGuiderEndDelegate);

                    
                    if (guiderToStart.GuiderId == 1) //第一步，在开始时置为完成，否则秒切步骤会无法通过判断
                    {
                        guiderToStart.SetFinishState(true);
                        Save();
                    }

                }
            }, 1);
        }

        /// <summary>
        /// 检查软引导
        /// </summary>
        private void CheckSoftGuider()
        {
            //页面打开时会有个动画过程，所以要延迟到动画完成后再检查引导。
            TimeHelper.StartDelayAction(() => {
                if (IsInTutorial || !GameManager.IsGameStart)
                {
                    return;
                }
                // A candidate needs TriggerStage strictly below CurMaxStage; for example,
                // TriggerStage 5 qualifies from CurMaxStage 6. Of the candidates, the first in
                // load order whose related page is open is started.
                var sGuideList = SoftGuiderList.FindAll(guider => guider.TriggerStage < User.Me.CurHero.CurMaxStage 
                    && !guider.IsFinished && !speGuiderList.Contains(guider.GuiderId));
                foreach (var guider in sGuideList)
                {
                    if (guider != null && MMUIManager.Instance.IsWindowOpen(guider.RelateKeyPage))
                    {
                        CreateGuiderPanel();
                        CurGuider = guider;
                        guider.Start(DefaultGuiderEndDelegate);
                        break;
                    }
                }
            }, 1);
        }

        /// <summary>
        /// 检查模块解锁
        /// </summary>
        private void RefreshModuleUnlockInfo(bool triggerEvent)
        {
            bool isDataChanged = false;
            foreach (var module in AllModuleUnlockData.Values)
            {
                // A module unlocks once the highest stage exceeds UnlockStage (UnlockStage 10
                // needs stage 11), or whenever ReBornLevel is above 1. Modules are only added to
                // the list here, never removed.
                if (GameStatisticsData.Instance.MaxStage > module.UnlockStage || UpgradeManager.Instance.ReBornLevel > 1)
                {
                    if (!UnlockedModuleList.Contains(module.ModuleName))
                    {
                        UnlockedModuleList.Add(module.ModuleName);
                        isDataChanged = true;
                    }
                }
            }
            // Refresh passes false, so it updates the list without broadcasting.
            if (isDataChanged && triggerEvent)
            {
                MessageManager.Instance.CastEvent("Data", "ModuleUnlock");
            }
        }

        /// <summary>
        /// 初始化本地数据
        /// </summary>
        [SingletonData("Init")]
        public override void InitLocalData()
        {
            // Steps load first because each guider constructor resolves its step IDs through
            // AllStepList. Dictionary.Add throws on a repeated step, module or guider ID.
            MonoSingleton<LocalData>.Instance.StepDataList.ForEach(stepData =>
            {
                this.AllStepList.Add(stepData.StepId, new StepInfo(stepData));
            });
            foreach (FirstOpenGuiderData foGuideData in MonoSingleton<LocalData>.Instance.FOGuiderDataList)
            {
                var curGuider = new FirstOpenGuider(foGuideData);
                FOGuiderList.Add(curGuider);
                AllGuiderList.Add(curGuider.GuiderId, curGuider);
            }
            foreach (ModuleUnlockData moduleUnlockData in MonoSingleton<LocalData>.Instance.ModuleUnlockDataList)
            {
                var moduleUnlock = new ModuleUnlockInfo(moduleUnlockData);
                AllModuleUnlockData.Add(moduleUnlock.ModuleName, moduleUnlock);
            }

            foreach (SoftGuiderData sgData in MonoSingleton<LocalData>.Instance.SoftGuiderDataList)
            {
                var softGuider = new SoftGuider(sgData);
                SoftGuiderList.Add(softGuider);
                AllGuiderList.Add(softGuider.GuiderId, softGuider);
            }

            foreach (var etData in MonoSingleton<LocalData>.Instance.EventTriggerGuiderDataList)
            {
                var etGuider = new EventTriggerGuider(etData);
                EventTriggerGuiderList.Add(etGuider);
                AllGuiderList.Add(etGuider.GuiderId, etGuider);
            }
        }

        /// <summary>
        /// 初始化事件监听
        /// </summary>
        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            this.Register("Data");
            this.Register("Stage");
            MMUIManager.Instance.UIWindowEvent += ListenUIEvent;
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            RefreshModuleUnlockInfo(false);
        }

        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            // Resets per-hero state: the two flags, the current guider, the unlocked modules and
            // every finished flag. The loaded definitions stay in place.
            IsRecomPowerSGShow = false;
            IsBetterEquipSGShow = false;
            CurGuider = null;
            UnlockedModuleList.Clear();
            foreach (BaseGuider guider in AllGuiderList.Values)
            {
                guider.SetFinishState(false);
            }
        }

        public void Save()
        {
            List<GuiderSaveData> saveDatas = new List<GuiderSaveData>();
            foreach (BaseGuider guider in AllGuiderList.Values)
            {
                saveDatas.Add(guider.BuildSaveData());
            }
            // The same list is written to local storage under _GuiderData and sent to the server.
            LocalSaveDataManager.Instance.SaveHeroData("_GuiderData", saveDatas);
            ServerDataManager.Instance.SaveGuiderData(saveDatas);
        }

        [SingletonData("LoadData")]
        public void Load()
        {
            // A missing or empty save leaves the current flags unchanged. Each saved ID must exist
            // in AllGuiderList, or the indexer throws.
            List<GuiderSaveData> saveData = LocalSaveDataManager.Instance.LoadHeroDataList<GuiderSaveData>("_GuiderData");
            if (saveData != null && saveData.Count > 0)
            {
                foreach (GuiderSaveData data in saveData) {
                    AllGuiderList[data.GuiderId].SetFinishState(data.IsFinished);
                }
            }
        }

        public void LoadGuiderServerData(JsonData data)
        {
            // The server payload nests the list under guiderData and then GuiderData. That node is
            // turned back into JSON text and parsed into save records.
            JsonData gData = data["guiderData"];
            JsonData gd = gData["GuiderData"];
            List<GuiderSaveData> gInfo = JsonHelper.JsonToClasses<GuiderSaveData>(gd.ToString());
            foreach (var d in gInfo)
            {
                AllGuiderList[d.GuiderId].SetFinishState(d.IsFinished);
            }
        }

        /// <summary>
        /// 创建引导面板（独立于UIRoot）
        /// </summary>
        public void CreateGuiderPanel()
        {
            // UIRoot is looked up by name once and cached. The panel is built once and reused by
            // every later call.
            if (UIRoot == null)
            {
                this.UIRoot = (GameObject.Find("UIRoot")).transform;
            }
            if (GuiderPanel == null)
            {
                UIPanel panel = new GameObject().AddComponent<UIPanel>();
                panel.depth = 2000;
                panel.name = "GuiderPanel";
                panel.gameObject.layer = LayerMask.NameToLayer("UI");
                GuiderPanel = panel.transform;
                // Local position, rotation and scale are set after SetParent, so they apply
                // relative to UIRoot.
                GuiderPanel.SetParent(this.UIRoot);
                GuiderPanel.localPosition = new Vector3(0, 0, -1500);
                GuiderPanel.localRotation = Quaternion.identity;
                GuiderPanel.localScale = Vector3.one;
            }
        }

        private void DefaultGuiderEndDelegate(BaseGuider guider)
        {
            // CurGuider is cleared first so that the chained TriggerSoftGuider call below passes
            // its IsInTutorial check.
            CurGuider = null;
            switch (guider.GuiderId)
            {
                case 6:
                    TriggerSoftGuider(117);
                    break;
              
                case 122:
                    PetManager.Instance.OpenEggWhenGuider();
                    TriggerSoftGuider(124);
                    break;
                default:
                    break;
            }
            Save();
        }

        private void TriggerSoftGuider(int guiderId)
        {
            // Does nothing if a guider is running, the game has not started, the ID is unknown or
            // the guider's related page is closed.
            if (IsInTutorial || !GameManager.IsGameStart)
            {
                return;
            }
            var sGuider = SoftGuiderList.Find(guider => guider.GuiderId == guiderId);
            if (sGuider != null && MMUIManager.Instance.IsWindowOpen(sGuider.RelateKeyPage))
            {
                CreateGuiderPanel();
                CurGuider = sGuider;
                sGuider.Start(DefaultGuiderEndDelegate);
            }
        }

        private void ChallengeBossGuiderEndDelegate(BaseGuider guider)
        {
            CurGuider = null;
            Save();
        }

        private void SkillGuiderEndDelegate(BaseGuider guider)
        {
            CurGuider = null;
            StageShell.Instance.ResumeGame();
            Save();
        }

        private void UseSkillGuiderEndDelegate(BaseGuider guider)
        {
            CurGuider = null;
            // Save runs right away, before the delayed start of guider 120.
            TimeHelper.StartDelayAction(() =>
            {
                var sGuider = SoftGuiderList.Find(g => g.GuiderId == 120);
                CreateGuiderPanel();
                CurGuider = sGuider;
                sGuider.Start(DefaultGuiderEndDelegate);
            }, 2);
            Save();
        }

        public void HideCurGuider()
        {
            if (!GameManager.IsGameStart)
            {
                return;
            }
            // Clearing CurGuider here calls no end delegate, so the guider is not marked finished
            // and nothing is saved.
            CurGuider = null;
            if (GuiderPanel != null)
            {
                GuiderPanel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 统计已完成的引导数
        /// </summary>
        /// <returns></returns>
        public int CountFiniedGuider()
        {
            int num = 0;
            foreach (BaseGuider guider in AllGuiderList.Values)
            {
                if (guider.IsFinished)
                {
                    num++;
                }
            }
            return num;
        }
    }
}
