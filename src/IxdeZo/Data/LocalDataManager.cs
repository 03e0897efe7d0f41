/*
 * Uses reflection to collect parameterless instance methods on singleton classes marked with
 * SingletonDataAttribute, grouping them by the attribute's Type string. A group runs in list
 * order, and each method's declared dependencies run first. InitDataAttri must fill
 * DataAttriClasses before InitData, InitEventListener, InitAllDataForNewHero or LoadAllData, since
 * those index the "Init", "InitEventListener", "NewHeroData" and "LoadData" groups directly and a
 * missing group throws KeyNotFoundException. Saving, refreshing and resetting call each manager
 * explicitly instead, with Lua-side data handled near the end of each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IxdeZo.AB;
using IxdeZo.Lua;
using FensaVel.Guider;
using FensaVel.UI;
using UnityEngine;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// One registered method. Target is the singleton it runs on, Type is its group, Name is the
    /// full name of its declaring class, and BasedDatas are the "Class.Method" strings it depends
    /// on within the same group.
    /// </summary>
    public class DataAttriClass
    {
        public MethodInfo Method;
        public object Target;
        public bool IsInvoked;
        public string Type;
        public string Name;

        public List<string> BasedDatas;

        public DataAttriClass(MethodInfo method, object target, string type, string name, string[] baseDatas)
        {
            Method = method;
            Target = target;
            Type = type;
            Name = name;
            BasedDatas = baseDatas.ToList();
            IsInvoked = false;
        }

        public void Invoke()
        {
            // IsInvoked makes each entry run at most once until a caller clears the flag, as
            // LoadAllData does. Because the flag is set only after the method returns, an entry
            // that throws stays not invoked, and dependency chains must not lead back to an entry
            // that is still running.
            if (IsInvoked) return;
            
            InvokeBasedDatas();
            Method.Invoke(Target, emptyParamList);
            IsInvoked = true;
        }

        public void InvokeBasedDatas()
        {
            // Dependencies are looked up only in this entry's own Type group, so a name from
            // another group is never run here.
            var datas = Singleton<LocalDataManager>.Instance.DataAttriClasses[Type];
            for (var index = 0; index < BasedDatas.Count; index++)
            {
                var based = BasedDatas[index];
                // Splits at the last dot, so "IxdeZo.Foo.Load" gives class "IxdeZo.Foo" and method
                // "Load". A string without a dot makes LastIndexOf return -1, and Substring then
                // throws.
                var lastPoint = based.LastIndexOf('.');
                var className = based.Substring(0, lastPoint);
                var methodName = based.Substring(lastPoint + 1, based.Length - lastPoint - 1);
                // Only a match that has not yet run is invoked; a name with no match is skipped
                // without any report.
                var data = datas.Find(d => d.Name == className && d.Method.Name == methodName && !d.IsInvoked);
                if (data != null)
                {
                    data.Invoke();
                }
            }
        }

        public void CheckConflict()
        {
            var datas = Singleton<LocalDataManager>.Instance.DataAttriClasses[Type];
            for (int i = 0; i < BasedDatas.Count; i++)
            {
                var name = BasedDatas[i];
                // Looks up an entry whose Name equals the whole dependency string, and only logs,
                // never throws, when that entry also lists this Name among its own dependencies.
                var data = datas.Find(d => d.Name == name);
                if(data!=null && data.BasedDatas.Contains(Name))
                    Debug.Log("conflict between " + Name +" and " + name);
            }
        }

        /// <summary>
        /// A shared zero-length argument array, since every registered method is selected for
        /// having no parameters.
        /// </summary>
        private static object[] emptyParamList = new object[0];
    }

    [LuaCallCSharp(GenFlag.No)]
    [Hotfix(HotfixFlag.Stateless)]
    public class LocalDataManager : Singleton<LocalDataManager>
    {
        /// <summary>
        /// Maps a group name from SingletonDataAttribute.Type to its entries in registration order,
        /// which is the order the group runs in when no dependency pulls an entry forward.
        /// </summary>
        public Dictionary<string, List<DataAttriClass>> DataAttriClasses;

        public LocalDataManager()
        {
            DataAttriClasses = new Dictionary<string, List<DataAttriClass>>();
        }

        public void InitDataAttri()
        {
            // The text asset holds comma-separated type names. Each must resolve through
            // Type.GetType, and its base type must expose a public static Instance property whose
            // value becomes the target of every marked method on that type.
            var classes = Resources.Load<TextAsset>("SearchClasses").ToString().Split(',');
            for (int i = 0; i < classes.Length; i++)
            {
                var type = System.Type.GetType(classes[i]);

                var instanceProperty = type.BaseType.GetProperty("Instance",
                    BindingFlags.Public | BindingFlags.Static);

                // A method qualifies only with exactly one SingletonDataAttribute, no parameters
                // and no open generic parameters; both public and non-public instance methods are
                // searched.
                var methodList = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Where(
                    m =>
                        m.GetCustomAttributes(typeof (SingletonDataAttribute), false).Length == 1 &&
                        m.GetParameters().Length == 0 && !m.ContainsGenericParameters).ToArray();

                foreach (var method in methodList)
                {
                    var attr =
                        Attribute.GetCustomAttribute(method, typeof (SingletonDataAttribute)) as
                            SingletonDataAttribute;

                    if (!DataAttriClasses.ContainsKey(attr.Type))
                    {
                        DataAttriClasses.Add(attr.Type, new List<DataAttriClass>());
                    }
                    // Instance is static, so the object passed to GetValue is ignored and the
                    // current singleton is read once per method.
                    object target = instanceProperty.GetValue(type, null);

                    // Name is the declaring type's full name, which is what dependency strings
                    // must use before their final dot.
                    DataAttriClasses[attr.Type].Add(new DataAttriClass(method, target, attr.Type, type.FullName,
                        attr.BaseDatas));
                }
            }

            // Conflicts are checked only after every listed type is registered, so a dependency
            // declared in a later type can still be found.
            CheckConflict();
        }

        public void CheckConflict()
        {
            foreach (var dataAttriClasses in DataAttriClasses.Values)
            {
                foreach (var dataAttriClase in dataAttriClasses)
                {
                    dataAttriClase.CheckConflict();
                }
            }
        }

        public void InitData()
        {
            // Both prefabs are instantiated from the data asset bundle before any Init entry runs.
            var data = (UnityEngine.GameObject)GameObject.Instantiate(AssetBundleManager.Instance.AssetBundleData.LoadAsset("localdata")); //本地配置表插入本地脚本
            var unidata = (UnityEngine.GameObject)GameObject.Instantiate(AssetBundleManager.Instance.AssetBundleData.LoadAsset("unidata")); //本地配置表插入本地脚本

            // Init flags are never cleared here, so calling InitData again instantiates the
            // prefabs again but skips entries that already ran.
            var initDataList = DataAttriClasses["Init"];

            foreach (DataAttriClass initData in initDataList)
            {
                initData.Invoke();
            }
        }

        public void InitEventListener()
        {
            //==================================
            MonoSingleton<PopupManager>.Instance.Init();
            //==================================
            var eventListenerList = DataAttriClasses["InitEventListener"];

            foreach (DataAttriClass eventListener in eventListenerList)
            {
                eventListener.Invoke();
            }
        }

        public void InitAllDataForNewHero()
        {
            // Hero data is initialised first, then the NewHeroData group runs. Its flags are not
            // cleared, so a second call in the same session skips entries that already ran.
            User.Me.CurHero.InitHeroData();

            var newHeroDataList = DataAttriClasses["NewHeroData"];

            foreach (DataAttriClass newHeroData in newHeroDataList)
            {
                newHeroData.Invoke();
            }
        }

        //数据存储
        public void SaveAllData()
        {
            // Writes each manager's state in a fixed sequence with no error handling, so an
            // exception in one call stops the rest, including the Lua save.
            User.Me.CurHero.SaveHeroData();

            StoreManager.Instance.SaveCommonStoreData();
            GeniusStoreManager.Instance.SaveGeniusStoreSaveData();
            EDTaskManager.Instance.Save();
            GameStatisticsData.Instance.Save();
            UpgradeManager.Instance.Save();
            SignUpManager.Instance.SaveSignUpManagerData();
            PrivilegeManager.Instance.Save();
            GameSetting.Instance.Save();
            DailyDataManager.Instance.Save();
            EDActivityManager.Instance.Save();
            GuiderManager.Instance.Save();
            OffLineRewardManager.Instance.Save();
            SecretStageManager.Instance.Save();
            DressStoreManager.Instance.Save();
            OffLineRewardManager.Instance.Save();
            TurnPlateManager.Instance.Save();
            HappySevenDayManager.Instance.Save();
            EDStageChestManager.Instance.SaveStageChestData();
            PetManager.Instance.SavePetData();
            PetManager.Instance.SavePetFragData();
            PetManager.Instance.SavePetSlotData();
            PetDrawingManager.Instance.SavePetDrawingData();
            PetDrawingManager.Instance.SavePetEggData();
            PurchaseActivityManager.Instance.Save();
            PurchaseActivityManager.Instance.SaveSevenDayData();
            TimeLimitedGiftManager.Instance.Save();
            DevelopFundManager.Instance.Save();
            GuildTaskManager.Instance.Save();
            GuildTaskManager.Instance.SaveTaskList();
            GuildStoreManager.Instance.Save();
            EDTotalRankManager.Instance.Save();
            GuildDataManager.Instance.SaveGuildCommonData();
            GuildDataManager.Instance.SaveGuildBossRewardData();
            ChatRoomDataManager.Instance.SaveGuildChatLastTime();
            ChatRoomDataManager.Instance.SaveBlackListData();
            WorldBossManager.Instance.SaveWorldBossModuleCommonData();
            JewelManager.Instance.SaveJewelList();
            JewelManager.Instance.SaveJewelTaskData();
            PetActivityManager.Instance.Save();
            AdventureManager.Instance.SaveAdventureData();
            TotemManager.Instance.SaveTotemData();
            WeeklyActivityManager.Instance.Save();
            GameCountManager.Instance.Save();
            WorldStoreManager.Instance.Save();

            LuaDataManager.Instance.SaveLuaData();
        }

        //数据加载
        public void LoadAllData()
        {
            User.Me.CurHero.LoadHeroData();

            var loadDataList = DataAttriClasses["LoadData"];

            // Clearing every flag first makes each load rerun all LoadData entries, including
            // those run by an earlier load.
            loadDataList.ForEach(t => {
                t.IsInvoked = false;
            });

            foreach (DataAttriClass loadData in loadDataList)
            {
                try
                {
                    loadData.Invoke();
                }
                catch (Exception ex)
                {
                    var code = "异常class and function = " + loadData.Name + "." + loadData.Method.Name;
                    UnityEngine.Debug.Log(code);
                    UnityEngine.Debug.Log(ex.ToString());

                     MonoSingleton<AntiCheat.AntiCheatManager>.Instance.SendSuspection(code + "  ----- ex = " + ex.ToString());
                    continue;
                }
            }

            // Lua data loads after every C# LoadData entry has been tried.
            LuaDataManager.Instance.LoadLuaData();
        }

        public void Refresh()
        {
            User.Me.CurHero.RefreshData();
            GuiderManager.Instance.Refresh();
            EDTaskManager.Instance.RefreshData();
            UpgradeManager.Instance.RefreshData();
            StageManager.Instance.Refresh();
            // Several calls feed a setter a value read back from the same manager or from the
            // hero, such as ActivityDay or CurLevel, cast to int.
            EDActivityManager.Instance.SetActivityValue((int)EDActivityManager.Instance.ActivityDay);
            PurchaseActivityManager.Instance.SetSumUpValue((int)PurchaseActivityManager.Instance.PurchaseActivitySumValue);
            HappySevenDayManager.Instance.RefreshData();
            PetManager.Instance.RefreshPetSlot(); //把宠物槽按钮状态刷新放到所有数据刷新后。因为里面要判断关卡数据
            NewLogicManager.Instance.Refresh();
            StageStateManager.Instance.Refresh();
            DevelopFundManager.Instance.SetFundValue((int)User.Me.CurHero.CurLevel);//开服基金

            EDTotalRankManager.Instance.RefreshPowerFight();
            GuildTaskManager.Instance.RefreshData();
            AdventureManager.Instance.RefreshData();

            GameCountManager.Instance.RefreshData();

            LuaDataManager.Instance.RefreshLuaData();

            // The refresh event is cast only after every manager and the Lua data have refreshed.
            MessageManager.Instance.CastEvent("TotalPower", "RefreshAll");
        }

        /// <summary>
        /// Resets each listed manager to its new-hero state in sequence. Unlike
        /// InitAllDataForNewHero it does not go through the registry, so only the managers named
        /// here are reset.
        /// </summary>
        public void ResetData()
        {
            //普通挑战重置数据
            StageStateManager.Instance.InitNewHeroData();
            //每日任务重置
            EDTaskManager.Instance.InitNewHeroData();
            //神秘宝物重置
            StoreManager.Instance.InitNewHeroData();
            //活动时间刷新
            EDActivityManager.Instance.InitNewHeroData();
            //重置月卡
            MonthCardManager.Instance.InitNewHeroData();
            // 重置时装状态
            DressStoreManager.Instance.ReSetHeroData();
            //重置天赋
            GeniusStoreManager.Instance.InitNewHeroData();
            // 重置神秘关卡
            SecretStageManager.Instance.InitNewHeroData();

            //游戏次数统计数据的初始化
            GameStatisticsData.Instance.InitNewHeroData();
            //总特权的初始化
            PrivilegeManager.Instance.InitNewHeroData();
            DailyDataManager.Instance.InitNewHeroData();
            // 魔卡重置
            MagicCardManager.Instance.InitNewHeroData();
            //升级中心
            UpgradeManager.Instance.InitNewHeroData();
            //转盘抽奖
            TurnPlateManager.Instance.InitNewHeroData();
            //新手引导
            GuiderManager.Instance.InitNewHeroData();
            //重置按牌的关卡信息
            MMUIManager.Instance.ResetUIWindow();
            //关卡宝箱数据
            EDStageChestManager.Instance.InitNewHeroData();
            //竞技场
            PvpManager.Instance.InitNewHeroData();
            //重置魔宠数据
            PetManager.Instance.InitNewHeroData();
            //魔宠图鉴
            PetDrawingManager.Instance.ResetPetDrawing();
            //限购商品
            PurchaseActivityManager.Instance.InitNewHeroData();
            //限时直购
            TimeLimitedGiftManager.Instance.InitNewHeroData();
            //七天乐
            HappySevenDayManager.Instance.InitNewHeroData();
            //开服基金
            DevelopFundManager.Instance.InitNewHeroData();
            //重置工会商店
            GuildStoreManager.Instance.InitNewHeroData();
            //重置工会任务
            GuildTaskManager.Instance.InitNewHeroData();
            //总战力排行
            EDTotalRankManager.Instance.InitNewHeroData();
            //关卡
            StageManager.Instance.InitNewHeroData();
            //魔晶
            JewelManager.Instance.InitNewHeroData();
            //离线奖励
            OfflineBonusManager.Instance.InitNewHeroData();
            //重置工会数据
            GuildDataManager.Instance.InitNewHeroData();
            //世界BOSS
            WorldBossManager.Instance.InitNewHeroData();
            //全局排行榜
            EDTotalRankManager.Instance.ResetRankData();
            //游戏次数限制控制器
            GameCountManager.Instance.InitNewHeroData();

            LuaDataManager.Instance.ResetLuaData();

            ChatRoomDataManager.Instance.InitNewHeroData();
        }

        public void OnNewDataCreated()
        {
            // Order matters: defaults are built first, then written through each manager, then the
            // local cache is flushed. SaveImmediately writes nothing while the game has not
            // started or is blocked.
            InitAllDataForNewHero();
            SaveAllData();

            LocalCacheDataManager.Instance.SaveImmediately();//这里手动存储一次，真正的存储放在成功安装好
        }

        public void SetHeroBasedData(HeroType type)
        {
            // Picks the equipment and refine tables that match the given hero type.
            EquipManager.Instance.SetTableToUseBasedOnCurHero(type);
            EquipRefineManager.Instance.SetRefineTableToUseBasedOnCurHero(type);
        }
    }
}
