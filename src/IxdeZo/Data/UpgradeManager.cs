/*
 * Tracks a hero's progress through alternating upgrade and reborn steps. Progress is stored as one
 * counter, and the counter's parity selects the next step. InitLocalData builds per-level task
 * lists, a task key set and reward-label tables from LocalData; Load or LoadFromServer then
 * restores the counter and any pending reborn reward. GoUpgrade checks the target level's tasks
 * and then does one of two things: it advances the counter and sends upgradeHero, or it asks for
 * confirmation and then builds and sends the full revivalHeroNew payload. Once InitEventListener
 * has subscribed HandlerServerEvent, that handler reacts to those replies by refreshing tasks and
 * UI or by logging the character out.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.UI;
using LitJson;
using FensaVel;
using FensaVel.Helper;
using FensaVel.UI;
using Org.BouncyCastle.Utilities.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using XLua;
using Object = UnityEngine.Object;

namespace IxdeZo.Data
{
    [Hotfix]
    [LuaCallCSharp]
    public class UpgradeManager : Singleton<UpgradeManager>
    {
        /// <summary>
        /// Number of upgrade and reborn steps finished; 0 for a new hero. Even values mean the next
        /// step is an upgrade and odd values mean a reborn, and every level property below is
        /// derived from it.
        /// </summary>
        public ObscuredInt currentLevel = 0;

        public bool OnRebornSaveCommonData;

        public bool OnReborn;

        public CommonRewardData RebornGenius;

        /// <summary>
        /// Keyed by target level and filled by InitLabelDic, whose Add throws if two label rows
        /// share a level.
        /// </summary>
        public Dictionary<int, UpgradeRewardLabelData> UpgradeRewardLabelDic= new Dictionary<int, UpgradeRewardLabelData>();

        /// <summary>
        /// For each hero type, the labels for every level; lookups search by the Level field, not
        /// by list index.
        /// </summary>
        public Dictionary<HeroType, List<HeroTypeRewadLabel>> HeroTypeRewardLabelDic= new Dictionary<HeroType, List<HeroTypeRewadLabel>>();

        //所有转职任务 按Level进行区分
        public Dictionary<int, List<UpgradeTaskInfo>> AllUpgradeTaskDic= new Dictionary<int, List<UpgradeTaskInfo>>();

        /// <summary>
        /// Every data key named by any upgrade task across all levels, collected at the end of
        /// InitLocalData.
        /// </summary>
        public HashSet UpgradeTaskKeys=new HashSet();

        /// <summary>
        /// Level whose tasks are in play now, one past the finished steps, so a counter of 0 gives
        /// target 1.
        /// </summary>
        public ObscuredInt TargetLevel
        {
            get { return currentLevel + 1; }
        }


        public ObscuredInt UpgradeLevel
        {
            get
            {

                // Finished upgrade steps, half the counter rounded up: 3 gives 1 + 1 = 2, and 4
                // gives 2 + 0 = 2.
                return currentLevel / 2 + currentLevel % 2;
            }
        }

        public ObscuredInt ReBornLevel
        {
            get
            {
                // Finished reborn steps, half the counter rounded down: 3 gives 1, and 4 gives 2.
                return currentLevel / 2;
            }
        }

        /// <summary>
        /// Highest level key among the task lists, or 0 when none are loaded; the keys are scanned
        /// again on each read.
        /// </summary>
        public int MaxLevel
        {
            get
            {
                int result = 0;
                foreach (KeyValuePair<int, List<UpgradeTaskInfo>> pair in AllUpgradeTaskDic)
                {
                    if (pair.Key > result)
                    {
                        result = pair.Key;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// True once the counter has passed the last configured level; for example, currentLevel 6
        /// with tasks up to level 6 gives target 7 &gt; 6.
        /// </summary>
        public bool IsMax
        {
            get { return TargetLevel > MaxLevel; }
        }

        /// <summary>
        /// True only if every task in the current list is received; an empty list counts as ready.
        /// </summary>
        public bool IsUpgradeAvailable
        {
            get
            {
                foreach (var upgradeTaskInfo in CurrentUpgradeTaskList)
                {
                    if (!upgradeTaskInfo.IsReceived)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Next step kind from the counter's parity: 0, 2 and 4 lead to an upgrade, while 1, 3 and
        /// 5 lead to a reborn.
        /// </summary>
        public UpgradeType TargetType
        {
            get
            {
                if (currentLevel % 2 == 0)
                {
                    return UpgradeType.Upgrade;//升级
                }
                else
                {
                    return UpgradeType.Reborn;//转生
                }
            }
        }

        /// <summary>
        /// Kind of the step last finished, the opposite parity of TargetType; a counter of 0
        /// reports Reborn as well.
        /// </summary>
        public UpgradeType CurrentType
        {
            get
            {
                if (currentLevel % 2 == 1)
                {
                    return UpgradeType.Upgrade;//目标是升级
                }
                else
                {
                    return UpgradeType.Reborn;//目标是转生
                }
            }
        }

        /// <summary>
        /// This property and the next two look up the current hero type's label whose Level equals
        /// TargetLevel. The dictionary indexer is used directly, so the hero type must have
        /// entries.
        /// </summary>
        public string CurrentHeroRewardLabel
        {
            get
            {
                var label =
                    HeroTypeRewardLabelDic[User.Me.CurHero.HeroType].Find(
                        t => t.Level == TargetLevel);
                return label.Label1;
            }
        }

        public string CurrentHeroNickName
        {
            get
            {
                var label =
                    HeroTypeRewardLabelDic[User.Me.CurHero.HeroType].Find(
                        t => t.Level == TargetLevel);
                return label.NickName;
            }
        }

        public SkillInfo CurrentRewardSkill
        {
            get
            {
                var label =
                    HeroTypeRewardLabelDic[User.Me.CurHero.HeroType].Find(
                        t => t.Level == TargetLevel);
                return label.RewardSkill;
            }
        }

        /// <summary>
        /// Name for a hero of the given type after upgradeLevel steps. A value of 0 or less returns
        /// the base type text; higher values are clamped to 6 before the label lookup, so 9 reads
        /// the level 6 nickname.
        /// </summary>
        public string GetHeroNickName(HeroType type, int upgradeLevel)
        {
            if (upgradeLevel <= 0)
            {
                return HeroUIUtil.GetHeroTypeDes(type);
            }

            var level = upgradeLevel;

            if (level > 6)
            {
                level = 6;
            }

            var label =
                HeroTypeRewardLabelDic[type].Find(
                    t => t.Level == level);

            return label.NickName;
        }

        public List<string> RewardLabelList
        {
            get
            {
                // Up to five reward labels for the target level, with null or empty ones dropped;
                // an unknown level gives an empty list.
                var resultList = new List<string>();
                if (UpgradeRewardLabelDic.ContainsKey(TargetLevel))
                {
                    resultList.Add(UpgradeRewardLabelDic[TargetLevel].Label1);
                    resultList.Add(UpgradeRewardLabelDic[TargetLevel].Label2);
                    resultList.Add(UpgradeRewardLabelDic[TargetLevel].Label3);
                    resultList.Add(UpgradeRewardLabelDic[TargetLevel].Label4);
                    resultList.Add(UpgradeRewardLabelDic[TargetLevel].Label5);
                }
                return resultList.FindAll(t => !string.IsNullOrEmpty(t));
            }
        }

        /// <summary>
        /// Calls GetData(null, string.Empty) on each task in the current list. HandlerServerEvent
        /// calls this after an upgrade, when the counter has already moved to the new target level.
        /// </summary>
        public void RefreshData()
        {
            var currentList = CurrentUpgradeTaskList;
            foreach (var upgradeTaskInfo in currentList)
            {
                upgradeTaskInfo.GetData(null, string.Empty);
            }
        }

        /// <summary>
        /// Builds both label tables from LocalData. InitLocalData calls it once at its end; a
        /// second call would hit duplicate keys in UpgradeRewardLabelDic.
        /// </summary>
        public void InitLabelDic()
        {
            foreach (var labelData in MonoSingleton<LocalData>.Instance.UpgradeReawrdLabelDataList)
            {
                UpgradeRewardLabelDic.Add(labelData.level, labelData);
            }

            foreach (var labelData in MonoSingleton<LocalData>.Instance.UpgradeHeroTypeDataList)
            {
                var info = new HeroTypeRewadLabel(labelData);
                // Groups rows by hero type, creating the list on the first row of each type.
                if (HeroTypeRewardLabelDic.ContainsKey(info.TheHeroType))
                {
                    HeroTypeRewardLabelDic[info.TheHeroType].Add(info);
                }
                else
                {
                    var labelList = new List<HeroTypeRewadLabel>();
                    labelList.Add(info);
                    HeroTypeRewardLabelDic.Add(info.TheHeroType, labelList);
                }
            }
        }

        /// <summary>
        /// Sums MaxLevel over the UpgradeMaxLevel rows whose Id lies in 1..ReBornLevel. With
        /// ReBornLevel 2 the rows with Id 1 and 2 are added; with 0 the result is 0.
        /// </summary>
        public int RebornAsMaxLevel
        {
            get
            {
                int num = 0;
                foreach (UpgradeMaxLevel upgradeMaxLevel in MonoSingleton<LocalData>.Instance.UpgradeMaxLevelList)
                {
                    if (upgradeMaxLevel.Id > 0 && upgradeMaxLevel.Id <= (int)this.ReBornLevel)
                    {
                        num += upgradeMaxLevel.MaxLevel;
                    }
                }
                return num;
            }
        }

        /// <summary>
        /// Tasks for TargetLevel, or those of the highest level once the target passes the table,
        /// so the list stays readable at max. It relies on InitLocalData having filled the table.
        /// </summary>
        public List<UpgradeTaskInfo> CurrentUpgradeTaskList
        {
            get
            {
                if (AllUpgradeTaskDic.ContainsKey(TargetLevel))
                {
                    return AllUpgradeTaskDic[TargetLevel];
                }
                else
                {
                    return AllUpgradeTaskDic[MaxLevel];
                }
            }
        }

        /// <summary>
        /// Groups task rows by level, then collects their keys, then builds the label tables.
        /// </summary>
        [SingletonDataAttribute("Init")]
        public override void InitLocalData()
        {
            foreach (UpgradeTaskData upgradeTask in MonoSingleton<LocalData>.Instance.UpgradeTaskDataList)
            {
                UpgradeTaskInfo taskInfo = new UpgradeTaskInfo(upgradeTask);
                // A new list is opened only when the row's level is larger than the number of
                // levels seen so far; otherwise the row joins an existing list. With rows at
                // levels 1, 1, 2: 0 < 1 opens level 1, 1 < 1 fails so the row is appended, and 1 <
                // 2 opens level 2. A row whose level is not above the count and not yet present is
                // not added.
                if (AllUpgradeTaskDic.Keys.Count < taskInfo.Level)
                {
                    List<UpgradeTaskInfo> list = new List<UpgradeTaskInfo>();
                    list.Add(taskInfo);
                    AllUpgradeTaskDic.Add(taskInfo.Level, list);
                }
                else
                {
                    int level = taskInfo.Level;
                    if (AllUpgradeTaskDic.ContainsKey(level))
                    {
                        AllUpgradeTaskDic[level].Add(taskInfo);
                    }
                }
            }
            // Keys are gathered after all grouping is done, so the set covers every stored task.
            foreach (var item in AllUpgradeTaskDic.Values)
            {
                foreach (var item2 in item)
                {
                    foreach (var key in item2.dataKeyArray)
                    {
                        UpgradeTaskKeys.Add(key);
                    }
                }
            }
            InitLabelDic();
        }

        /// <summary>
        /// Subscribes HandlerServerEvent; the upgrade and reborn replies are handled only after
        /// this has run.
        /// </summary>
        [SingletonDataAttribute("InitEventListener")]
        public override void InitEventListener()
        {
            MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += HandlerServerEvent;
        }

        /// <summary>
        /// 将重生奖励加入队列
        /// 需要等到battle结束后弹出
        /// </summary>
        public void AddQueue()
        {
            // Passes RebornGenius under the "Reward" key, so it must already be set by
            // WhenRebornSuccess, Load or LoadFromServer.
            Singleton<MMUIManager>.Instance.EnqueueNewPopup("RebornPopup",
                MMUIHelper.Hash("Reward", RebornGenius));
        }

        /// <summary>
        /// 处理和服务器交互
        /// </summary>
        /// <param name="eventName">逻辑事件名字</param>
        /// <param name="data">对应的数据</param>
        public void HandlerServerEvent(string eventName, JsonData data)
        {
            // Reply to SendRevivalRequest; the character is logged out with
            // LogoutCharacter(false).
            if (eventName == "revivalHeroNew")
            {
                //转生成功了 ，游戏需要重新登陆
                MonoSingleton<MMSDKBrige>.Instance.LogoutCharacter(false);
            }

            // Reply to WhenUpgradeSuccess, which has already raised currentLevel, so RefreshData
            // and the popup's UpgradeLevel both see the new level.
            if (eventName == "upgradeHero")
            {
               
                Singleton<PetManager>.Instance.RefreshPetSlot();
                //强制保存
                Singleton<MessageManager>.Instance.CastEvent("Data", null, currentLevel, "Upgrade_hero");
                MonoSingleton<ServerManager>.Instance.UserBehavior("人物转职", "转职到" + User.Me.CurHero.UpgradeLevel);
                //转职成功
                //清空Task(Data)记录 包括刷新Task
                RefreshData();
                Singleton<MMUIManager>.Instance.OpenWindow("UpgradePopup", MMUIHelper.Hash("UpgradeLevel", UpgradeLevel));
                Singleton<FashionManager>.Instance.RefreshMyselfRoleFashion();
            }
        }

        [SingletonDataAttribute("NewHeroData")]
        public override void InitNewHeroData()
        {
            // A fresh hero starts with a counter of 0; OnReborn and RebornGenius are not touched
            // here.
            currentLevel = 0;
        }

        public override void InitClassData()
        {
            base.InitClassData();
        }

        /// <summary>
        /// Checks max level first, then the target level's tasks; the parity then decides between
        /// an immediate upgrade and the reborn confirmation.
        /// </summary>
        public void GoUpgrade()
        {
            if (IsMax)
            {
                var messageList = new List<string>();
                messageList.Add(Localization.Get("reachMaxLevel"));
                Singleton<MMUIManager>.Instance.OpenWindow("ShortPopUpWindow", MMUIHelper.Hash("MessageList", messageList));
                return;
            }

            if (IsUpgradeAvailable)
            {
                if (TargetType == UpgradeType.Upgrade)
                {
                    //升级
                    WhenUpgradeSuccess();
                }
                else
                {
                    //转生
                    ShowRevivalPopup();
                }
            }
            else
            {
                var messageList = new List<string>();
                messageList.Add(Localization.Get("unfinishTask"));
                Singleton<MMUIManager>.Instance.OpenWindow("ShortPopUpWindow", MMUIHelper.Hash("MessageList", messageList));
            }
        }

        public void WhenUpgradeSuccess()
        {
            // The counter rises before anything is saved or sent, so Save and the payload already
            // hold the new level; the upgradeHero reply does not change it again.
            currentLevel++;
            Singleton<GameStatisticsData>.Instance.ResetWhenUpgradeOrRevive();//重置角色战斗统计数据
            // Writes the new counter to local storage and to the server data manager before the
            // request is built.
            Save();
            JsonData jsonData = new JsonData();
            jsonData["HeroUUID"] = User.Me.CurHero.HeroUUID;
            var upgradeData = new UpgradeSaveData()
            {
                currentLevel = currentLevel,
                OnReborn = OnReborn
            };


            // The reward save data goes in only while a reborn reward is pending; otherwise an
            // empty CommonRewardSaveData is sent. Save, SendRevivalRequest and this method all
            // build UpgradeSaveData the same way.
            if (OnReborn)
            {
                upgradeData.cSData = RebornGenius.GetSaveData();
            }
            else
            {
                upgradeData.cSData = new CommonRewardSaveData();
            }
            jsonData["UpgradeData"] = JsonHelper.Serialize(upgradeData);
            //这些需要在回调函数中回调,因为会有矛盾发生，而角色等级需要等到用户获取到转职奖励后才算升级            
            var gSData = Singleton<GameStatisticsData>.Instance.Save();
            // Statistics are saved after the reset above, so the server receives the reset values.
            jsonData["GameStatisticData"] = JsonHelper.Serialize(gSData);

            // The local cache is flushed before the request, so the local copy already holds the
            // raised level.
            MonoSingleton<LocalCacheDataManager>.Instance.SaveImmediately();
            MonoSingleton<ServerManager>.Instance.Send("upgradeHero", jsonData, "upgradeHero");
        }

        /// <summary>
        /// Draws the reborn reward and marks it pending. The counter is not changed here, so the
        /// ReBornLevel logged below is the value before the reborn.
        /// </summary>
        public void WhenRebornSuccess()
        {
            GeniusInfo info;
            // Warrior and Archer draw from the physical pool and every other type from the magic
            // pool; the first argument 3 is passed through unchanged.
            if (User.Me.CurHero.HeroType == HeroType.Warrior || User.Me.CurHero.HeroType == HeroType.Archer)
            {
                info = Singleton<GeniusManager>.Instance.GetRandomGenius(3, GeniusOccupationType.Physical);
            }
            else
            {
                info = Singleton<GeniusManager>.Instance.GetRandomGenius(3, GeniusOccupationType.Magic);
            }
            int count = 0;
            // An already owned genius pays ChangeFragNum fragments, while a new one pays
            // unlockNextLevelHonour.
            if (User.Me.CurHero.ContainsGenius(info))
            {
                count = info.ChangeFragNum;
            }
            else
            {
                count = info.unlockNextLevelHonour;
            }

            CommonRewardData rewardData = new CommonRewardData(CommonRewardType.GeniusFrag, info, count);

            // Stored so that SendRevivalRequest, Save and AddQueue can reuse the same reward.
            RebornGenius = rewardData;

            OnReborn = true;
            //(转生)会在转生创建角色后才保存数据
            OnRebornSaveCommonData = true;
            List<CommonRewardData> rewardDatas = new List<CommonRewardData>();
            rewardDatas.Add(rewardData);
            Singleton<ServerDataManager>.Instance.SendDrawingResult("RebornGift", rewardDatas);

            MonoSingleton<ServerManager>.Instance.UserBehavior("人物转生", "转生到" + ReBornLevel + "阶段");

            Singleton<MessageManager>.Instance.CastEvent("Data", null, currentLevel, "Reborn_hero");
        }

        /// <summary>
        /// The confirm action runs WhenRebornSuccess before SendRevivalRequest. The reverse order
        /// would send the payload before OnReborn and RebornGenius are set, leaving the reward out
        /// of UpgradeData.
        /// </summary>
        public void ShowRevivalPopup()
        {
            System.Action action =
                () =>
                {
                    this.WhenRebornSuccess();
                    this.SendRevivalRequest();
                };
            string message =
                "转生将：重置人物等级、闯关进度等，保留[00FF00FF]符文数据[-](详见转生说明)并[FF0000FF]登出游戏[-]，是否转生？";
            
            Singleton<MMUIManager>.Instance.OpenWindow("NormalMessagePopup",
                MMUIHelper.Hash("content", message, "action_yes", action));
            
        }

        /// <summary>
        /// Snapshots the current hero into one revivalHeroNew request: common values, attributes,
        /// equipment, skills, items, statistics, pets, store, genius, jewels and counters. The hero
        /// is cleared with RebornHero only after Send, because every field above is read from it.
        /// </summary>
        public void SendRevivalRequest()
        {
            JsonData jsonData = new JsonData();
            jsonData["HeroUUID"] = User.Me.CurHero.HeroUUID;

            var data = User.Me.CurHero.SaveCommonData();
            jsonData["BagCapacity"] = data.BagCapacity;
            jsonData["CurMaxStage"] = data.CurMaxStage;
            jsonData["LeftAttribute"] = data.LeftAttribute;
            jsonData["CurLevel"] = data.CurLevel;
            // CurExp and Gold are cast to double so they go in as a numeric kind that LitJson's
            // JsonData accepts.
            jsonData["CurExp"] = (double)data.CurExp;
            jsonData["Gold"] = (double)data.Gold;
            jsonData["MeltValue"] = data.MeltValue;
            jsonData["CurrentHonour"] = data.CurrentHonour;
            jsonData["TotalHonour"] = data.TotalHonour;
            jsonData["FriendCoin"] = data.FriendCoin;
            jsonData["Diamond"] = data.Diamond;

            // Total power is truncated to an int.
            jsonData["CurrentPower"] = (int)User.Me.CurHero.TotalPower;

            jsonData["StageChestData"] = DBHelper.GetStringFromIntList(data.StageChestGetData);
            jsonData["DiscountCount"]=data.DiscountCount;
            jsonData["DiscountVersion"] =data.DiscountVersion;
            jsonData["PetDiscountCount"] = data.PetDiscountCount;
            jsonData["PetDiscountVersion"] = data.PetDiscountVersion;
            //转生数据，转生要保留之前的边框
            //    用户名，用户头像不需要保存 
            UpgradeSaveData upgradeData = new UpgradeSaveData()
            {
                currentLevel = currentLevel,
                OnReborn = OnReborn,
            };
            if (OnReborn)
            {
                upgradeData.cSData = RebornGenius.GetSaveData();
            }
            else
            {
                upgradeData.cSData = new CommonRewardSaveData();
            }
            jsonData["UpgradeData"] = JsonHelper.Serialize(upgradeData);

            //Role属性数据
            UserAttriSaveData attriData = new UserAttriSaveData();
            User.Me.CurHero.SaveAttriData(out attriData);
            jsonData["Strength"] =(double)attriData.Strength;
            jsonData["Spirit"] =(double)attriData.Spirit;
            jsonData["Intelligence"] =(double)attriData.Intelligence;
            jsonData["Agility"] =(double)attriData.Agility;
            jsonData["Stamina"] =(double)attriData.Stamina;
            jsonData["Luck"] =(double)attriData.Luck;

            List<EquipSaveData> bagEquipData = new List<EquipSaveData>();
            List<EquipSaveData> wearEquipData = new List<EquipSaveData>();
            List<EquipSaveData> forgeEquipData = new List<EquipSaveData>();
            string forgeCost = string.Empty;
            User.Me.CurHero.SaveEquipData(out bagEquipData, out wearEquipData, out forgeEquipData, out forgeCost);
            jsonData["BagEquipData"] = JsonHelper.Serialize(bagEquipData);
            jsonData["WearEquipData"] = JsonHelper.Serialize(wearEquipData);
            jsonData["ForgeEquipData"] = JsonHelper.Serialize(forgeEquipData);
            jsonData["ForgeCostData"] = forgeCost;

            List<SkillSaveData> skillData;
            List<SkillSlotSaveData> skillSlotData;
            User.Me.CurHero.SaveSkillData(out skillData, out skillSlotData);
            jsonData["SkillData"] = JsonHelper.Serialize(skillData);
            jsonData["SkillSlotData"] = JsonHelper.Serialize(skillSlotData);
            int skillHonour = 0;
            // Adds up GetTotalHonourNum at each skill's current level.
            foreach (var SkillInfo in User.Me.CurHero.SkillList)
            {
                skillHonour += SkillInfo.GetTotalHonourNum((int)SkillInfo.CurrentLevel);
            }
            jsonData["SkillHonour"] = skillHonour;


            string itemData = string.Empty;
            User.Me.CurHero.SaveItemData(out itemData);
            jsonData["ItemData"] = itemData;

            var gSData = Singleton<GameStatisticsData>.Instance.Save();
            jsonData["GameStatisticData"] = JsonHelper.Serialize(gSData);

            //保存宠物数据
            List<PetSaveData> petData = new List<PetSaveData>();
            List<PetSaveData> petSlotData = new List<PetSaveData>();
            Singleton<PetManager>.Instance.SavePetData(out petData);
            Singleton<PetManager>.Instance.SavePetSlotData(out petSlotData);
            jsonData["PetData"] = JsonHelper.Serialize(petData);
            jsonData["PetSlotData"] = JsonHelper.Serialize(petSlotData);

            //保存商店物品数据
            var storeData = new List<NormalStoreItemSaveData>();
            Singleton<StoreManager>.Instance.SaveCommonStoreData(out storeData);
            jsonData["StoreItemData"] = JsonHelper.Serialize(storeData);

            //保存基因剩余数据
            List<GeniusSaveData> geniusData = new List<GeniusSaveData>();
            foreach (var info in User.Me.CurHero.GeniusList)
            {
                geniusData.Add(info.GetSaveData());
            }
            jsonData["GeniusData"] = JsonHelper.Serialize(geniusData);
            //保存基因槽数据
            List<GeniusSlotSaveData> geniusSlotData = new List<GeniusSlotSaveData>();
            foreach (var slotData in User.Me.CurHero.GeniusSlotInfo)
            {
                // Empty slots are skipped; filled ones are stored as the slot key and the genius
                // Id.
                if (slotData.Value != null)
                {
                    geniusSlotData.Add(new GeniusSlotSaveData(slotData.Key, slotData.Value.Id));
                }
            }
            jsonData["GeniusSlotData"] = JsonHelper.Serialize(geniusSlotData);
            //保存基因碎片数据
            List<GeniusFragSaveData> geniusFragData = new List<GeniusFragSaveData>();
            foreach (var fragInfo in User.Me.CurHero.GeniusFragList)
            {
                geniusFragData.Add(new GeniusFragSaveData(fragInfo.Key, fragInfo.Value));
            }
            jsonData["GeniusFragData"] = JsonHelper.Serialize(geniusFragData);

            //基因宝箱档位
            jsonData["GeniusChestData"] = "[]";

            //保存当前佩戴的宝石
            List<EquipJewelSaveData> equipedJewelDatas = new List<EquipJewelSaveData>();
            Singleton<JewelManager>.Instance.SaveEquipedList(out equipedJewelDatas);
            jsonData["EquipedJewelData"] = JsonHelper.Serialize(equipedJewelDatas);

            //保存背包的宝石
            Dictionary<int, int> bagJewelData = new Dictionary<int, int>();
            // Copies the jewel bag pairs into a plain dictionary before serializing.
            foreach (var jewelPair in Singleton<JewelManager>.Instance.JewelsBag)
            {
                bagJewelData.Add(jewelPair.Key, jewelPair.Value);
            }
            jsonData["BagJewelData"] = JsonHelper.Serialize(bagJewelData);


      //保存统计数据
      GameCountSaveData saveData = new GameCountSaveData();
      Dictionary<int, int> itemUseList = new Dictionary<int, int>();
      Dictionary<int, int> itemGetList = new Dictionary<int, int>();
      Dictionary<int, int> geniusUseList = new Dictionary<int, int>();
      Dictionary<int, int> geniusGetList = new Dictionary<int, int>();
      Dictionary<int, int> petGetList = new Dictionary<int, int>();
      Dictionary<int, int> jewelGetList = new Dictionary<int, int>();
      Dictionary<int, int> jewelUseList = new Dictionary<int, int>();

      // One call fills the count record and seven per-kind dictionaries, and each is serialized
      // under its own key below.
      Singleton<GameCountManager>.Instance.SaveWhenReborn(out saveData, out itemGetList, out itemUseList, out geniusGetList,
         out geniusUseList, out petGetList, out jewelGetList, out jewelUseList);

      jsonData["ItemGetList"] = JsonHelper.Serialize(itemGetList);
      jsonData["ItemUseList"] = JsonHelper.Serialize(itemUseList);
      jsonData["GeniusUseList"] = JsonHelper.Serialize(geniusUseList);
      jsonData["GeniusGetList"] = JsonHelper.Serialize(geniusGetList);
      jsonData["PetGetList"] = JsonHelper.Serialize(petGetList);
      jsonData["JewelGetList"] = JsonHelper.Serialize(jewelGetList);
      jsonData["JewelUseList"] = JsonHelper.Serialize(jewelUseList);
      jsonData["GameCountData"] = JsonHelper.Serialize(saveData);

      // The server's revivalHeroNew reply triggers the logout in HandlerServerEvent.
      MonoSingleton<ServerManager>.Instance.Send("revivalHeroNew", jsonData, "revivalHeroNew");

            //清除原来的角色数据
            User.Me.CurHero.RebornHero();
        }

        /// <summary>
        /// Persists the counter, OnReborn and the pending reward under "_Upgrade", both locally and
        /// through ServerDataManager.
        /// </summary>
        public void Save()
        {
            UpgradeSaveData saveData = new UpgradeSaveData()
            {
                currentLevel = currentLevel,
                OnReborn = OnReborn
            };
            if (OnReborn)
            {
                saveData.cSData = RebornGenius.GetSaveData();
            }
            else
            {
                saveData.cSData = new CommonRewardSaveData();
            }

            LocalSaveDataManager.Instance.SaveHeroData("_Upgrade", saveData);
            Singleton<ServerDataManager>.Instance.SaveUpgradeData(saveData);
        }

        [SingletonDataAttribute("LoadData")]
        public void Load()
        {
            // Restores from the "_Upgrade" local record. RebornGenius is rebuilt only when
            // OnReborn is true; otherwise it keeps its previous value.
            UpgradeSaveData saveData = LocalSaveDataManager.Instance.LoadHeroData<UpgradeSaveData>("_Upgrade");
            currentLevel = saveData.currentLevel;
            OnReborn = saveData.OnReborn;
            if (OnReborn)
            {
                RebornGenius = new CommonRewardData(saveData.cSData);
            }
        }

        public void LoadFromServer(JsonData data)
        {
            // The server record nests the save as a JSON string under upgradeData.UpgradeData, so
            // it is turned back into text and deserialized into the same UpgradeSaveData shape
            // that Save writes.
            JsonData upgradeData = data["upgradeData"];         
            var saveData = JsonHelper.Deserialize<UpgradeSaveData>(upgradeData["UpgradeData"].ToString());
            currentLevel = saveData.currentLevel;
            OnReborn = saveData.OnReborn;
            if (OnReborn)
            {
                RebornGenius = new CommonRewardData(saveData.cSData);
            }
        }
    }
}
