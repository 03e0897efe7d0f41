/*
 * Turns the current hero's game state into LitJson payloads and hands each one to
 * ServerManager.Send under a named message, and feeds a server reply back into the game's
 * subsystems. Each Save or Send method builds a fresh JsonData, fills fixed key names from its
 * arguments or from User.Me.CurHero, tags it with the hero's UUID and sends it. ValidateLocalData
 * checks whether the local key store looks complete. SendServerDataRequest sends a recoveryData
 * message. OnGetServerData passes a received JsonData to the hero and to a fixed sequence of
 * manager singletons. The class has no fields, so all shared state lives in User.Me, UniData,
 * LocalSaveDataManager and the other singletons.
 */
using IxdeZo.Lua;
using LitJson;
using System.Collections.Generic;
using FensaVel.Guider;
using FensaVel.Helper;
using UnityEngine;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// The XLua attributes expose the class to Lua and mark it for hotfix injection in stateless
    /// mode. Since the class keeps no instance fields, a patch has no per-instance state to carry.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    [Hotfix(HotfixFlag.Stateless)]
    public class ServerDataManager : Singleton<ServerDataManager>
    {
        /// <summary>
        /// Does no setup. Every value the methods use is read from User.Me, UniData,
        /// LocalSaveDataManager or another singleton at the time of the call.
        /// </summary>
        public ServerDataManager()
        {
        }

        #region 存储数据

        /// <summary>
        /// The expected number of local save keys, read live from UniData.LocalKeyNum on every
        /// access and never cached here. ValidateLocalData compares it with the keys actually
        /// found.
        /// </summary>
        public int TotalKeyNum
        {
            get { return MonoSingleton<UniData>.Instance.LocalKeyNum; }
        }

        #region hero单项数据保存
        //独立模块保存

        //存储Hero通用数据
        public void SaveHeroCommonData(HeroCommonSaveData commonData)
        {
            // Copies the scalar currency, level and progress fields straight from commonData. The
            // key names are the contract with the server, so renaming any of them changes what the
            // server stores and later returns to the loaders.
            JsonData json = new JsonData();
            json["BagCapacity"] = commonData.BagCapacity;
            json["CurMaxStage"] = commonData.CurMaxStage;
            json["LeftAttribute"] = commonData.LeftAttribute;
            json["CurLevel"] = commonData.CurLevel;
            json["CurExp"] = commonData.CurExp;
            json["Gold"] = commonData.Gold;
            json["MeltValue"] = commonData.MeltValue;
            json["CurrentHonour"] = commonData.CurrentHonour;
            json["TotalHonour"] = commonData.TotalHonour;
            json["FriendCoin"] = commonData.FriendCoin;
            json["Diamond"] = commonData.Diamond;
            // Power and UUID come from User.Me.CurHero, not from commonData, so commonData must
            // describe the current hero or the payload mixes two heroes. If TotalPower carries a
            // fraction, the (int) cast truncates toward zero, so 1234.9 is sent as 1234.
            json["CurrentPower"] = (int)User.Me.CurHero.TotalPower;
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            // The stage-chest list is flattened by DBHelper.GetStringFromIntList, so it travels as
            // one string value rather than as a JSON array.
            json["StageChestData"] = DBHelper.GetStringFromIntList(commonData.StageChestGetData);
            json["DiscountCount"] = commonData.DiscountCount;
            json["DiscountVersion"] = commonData.DiscountVersion;
            json["PetDiscountCount"] = commonData.PetDiscountCount;
            json["PetDiscountVersion"] = commonData.PetDiscountVersion;
            MonoSingleton<ServerManager>.Instance.Send("heroCommonData", json);
        }

        public void SaveHeroEquipData(List<EquipSaveData> epBagSaveDataList, List<EquipSaveData> epWearSaveDataList,
            List<EquipSaveData> forgeEquipDataList, string forgeCostData)
        {
            // The bag, worn and forge equipment lists are serialized separately under their own
            // keys. forgeCostData is already a string and is stored unchanged.
            JsonData json = new JsonData();
            json["BagEquipData"] = JsonHelper.Serialize(epBagSaveDataList);
            json["WearEquipData"] = JsonHelper.Serialize(epWearSaveDataList);
            json["ForgeEquipData"] = JsonHelper.Serialize(forgeEquipDataList);
            json["ForgeCostData"] = forgeCostData;
            // HeroUUID is read when this method runs, so the save must happen before
            // User.Me.CurHero is switched, or the equipment is tagged with the wrong hero.
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("heroEquipData", json);
        }

        public void SaveHeroFashionData(List<FashionSaveData> bagFashionSaveDataList, List<FashionSaveData> faWearSaveDataList)
        {
            // Bag fashion and worn fashion are kept under separate keys, the same split
            // SaveHeroEquipData uses for equipment.
            JsonData json = new JsonData();
            json["BagFashionData"] = JsonHelper.Serialize(bagFashionSaveDataList);
            json["WearFashionData"] = JsonHelper.Serialize(faWearSaveDataList);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("heroFashionData", json);
        }

        public void SaveHeroGeniusData(List<GeniusSaveData> geSaveDataList, List<GeniusSlotSaveData> gsDataList,
         List<GeniusFragSaveData> gfDataList, List<ChestGenuisInfo> cgDataList)
        {
            // All four genius collections travel in one heroGeniusData message, so a change to any
            // one of them resends the other three.
            JsonData json = new JsonData();
            json["GeniusData"] = JsonHelper.Serialize(geSaveDataList);
            json["GeniusSlotData"] = JsonHelper.Serialize(gsDataList);
            json["GeniusFragData"] = JsonHelper.Serialize(gfDataList);
            json["GeniusChestData"] = JsonHelper.Serialize(cgDataList);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("heroGeniusData", json);
        }

        public void SaveHeroSkillData(List<SkillSaveData> skillSaveDataList, List<SkillSlotSaveData> ssDataList)
        {
            // Skills and their slot assignments go in one message, so both are saved together.
            JsonData json = new JsonData();
            json["SkillData"] = JsonHelper.Serialize(skillSaveDataList);
            json["SkillSlotData"] = JsonHelper.Serialize(ssDataList);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("heroSkillData", json);
        }

        public void SaveHeroRefineData()
        {
            JsonData json = new JsonData();
            // Setting JsonType.Array up front makes the root an array even when PosRefineData has
            // no entries. Without it the root would be an untyped JsonData.
            json.SetJsonType(JsonType.Array);
            // One array element is added per value in PosRefineData, in whatever order the Values
            // collection yields, not by equipment position.
            foreach (RefineInfo info in User.Me.CurHero.PosRefineData.Values)
            {
                JsonData sp = new JsonData();
                // EquipPosition is stored as its ToString() text. If it is an enum, that text is
                // the member name, so renaming a member changes the saved value.
                sp["Position"] = info.EquipPosition.ToString();
                sp["CurrentLevel"] = info.CurLevel;
                sp["CurrentRank"] = info.CurRank;
                // The root here is an array with no object keys, so HeroUUID is repeated on every
                // element instead of appearing once at the top level.
                sp["HeroUUID"] = User.Me.CurHero.HeroUUID;
                json.Add(sp);
            }
            MonoSingleton<ServerManager>.Instance.Send("heroRefineData", json);
        }

        public void SaveHeroItemData(string itemSaveData)
        {
            // itemSaveData has already been serialized by the caller and is forwarded as a single
            // string.
            JsonData json = new JsonData();
            json["ItemData"] = itemSaveData;
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("heroItemData", json);
        }

        public void SaveHeroAttriData(FLAttribute flAttri)
        {
            // Takes the attribute values from the flAttri argument. SaveHeroTotalAttri, by
            // contrast, reads the hero's final attribute set itself.
            JsonData json = new JsonData();
            // Each value is cast to float before JsonData stores it, so the saved number has only
            // float precision.
            json["Strength"] = (float)flAttri.Strength;
            json["Spirit"] = (float)flAttri.Spirit;
            json["Intelligence"] = (float)flAttri.Intelligence;
            json["Agility"] = (float)flAttri.Agility;
            json["Stamina"] = (float)flAttri.Stamina;
            json["Luck"] = (float)flAttri.Luck;
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("heroAttriData", json);
        }

        public void SaveHeroArtifactData(List<ArtifactSaveData> atSaveData)
        {
            JsonData json = new JsonData();
            // Same array-root pattern as SaveHeroRefineData. A null atSaveData throws at the
            // foreach, before anything is sent.
            json.SetJsonType(JsonType.Array);
            // Each artifact becomes one element holding its id, its level and four activate flags
            // plus four double flags, copied one to one.
            foreach (ArtifactSaveData info in atSaveData)
            {
                JsonData sp = new JsonData();
                sp["ArtifactId"] = info.Id;
                sp["ArtifactLevel"] = info.Level;
                sp["IsActivateAttri1"] = info.IsActivateAttri1;
                sp["IsActivateAttri2"] = info.IsActivateAttri2;
                sp["IsActivateAttri3"] = info.IsActivateAttri3;
                sp["IsActivateAttri4"] = info.IsActivateAttri4;
                sp["IsDoubleAttri1"] = info.IsDoubleAttri1;
                sp["IsDoubleAttri2"] = info.IsDoubleAttri2;
                sp["IsDoubleAttri3"] = info.IsDoubleAttri3;
                sp["IsDoubleAttri4"] = info.IsDoubleAttri4;
                // HeroUUID is repeated on each element because the root is an array.
                sp["HeroUUID"] = User.Me.CurHero.HeroUUID;
                json.Add(sp);
            }
            MonoSingleton<ServerManager>.Instance.Send("heroArtifactData", json);
        }

        public void SaveHeroDungeonData(List<DungeonSaveData> saveDataList)
        {
            JsonData json = new JsonData();
            // Array root again. Each dungeon element holds its DungeonId, its PassStageId and the
            // hero UUID.
            json.SetJsonType(JsonType.Array);
            foreach (DungeonSaveData info in saveDataList)
            {
                JsonData sp = new JsonData();
                sp["DungeonId"] = info.DungeonId;
                sp["PassStageId"] = info.PassStageId;
                sp["HeroUUID"] = User.Me.CurHero.HeroUUID;
                json.Add(sp);
            }
            MonoSingleton<ServerManager>.Instance.Send("heroDungeonData", json);
        }

        #endregion

        #region 商店保存

        //存储Hero CommonShop数据
        public void SaveCommonStoreData(List<NormalStoreItemSaveData> nsList)
        {
            // The store saves share one shape: a serialized list or record under a store-specific
            // key, plus HeroUUID, sent under a store-specific message name.
            JsonData json = new JsonData();
            json["StoreItemData"] = JsonHelper.Serialize(nsList);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("commonStoreData", json);
        }

        //存储Hero DressShop数据
        public void SaveDressStoreData(List<NormalStoreItemSaveData> dList, string theTime)
        {
            JsonData json = new JsonData();
            json["DressStoreData"] = JsonHelper.Serialize(dList);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            // theTime is stored verbatim as LastRefreshTime. Its format is not checked here.
            json["LastRefreshTime"] = theTime;
            MonoSingleton<ServerManager>.Instance.Send("dressStoreData", json);
        }

        //存储Hero GeniusShop数据
        public void SaveGeniusStoreData(GeniusStoreSaveData sData)
        {
            JsonData json = new JsonData();
            // Serializes a single GeniusStoreSaveData object rather than a list.
            json["GeniusStoreData"] = JsonHelper.Serialize(sData);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("geniusStoreData", json);
        }
        //存储Hero GuildShop数据
        public void SaveGuildStoreData(List<GuildStoreSaveData> gList)
        {
            JsonData json = new JsonData();
            // Guild and world stores both use GuildStoreSaveData. Only the key and the message
            // name, guildStoreData versus worldStoreData, tell them apart on the server.
            json["GuildStoreData"] = JsonHelper.Serialize(gList);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("guildStoreData", json);
        }

        //存储Hero WorldShop数据
        public void SaveWorldStoreData(List<GuildStoreSaveData> gList)
        {
            JsonData json = new JsonData();
            json["WorldStoreData"] = JsonHelper.Serialize(gList);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("worldStoreData", json);
        }

        #endregion

        #region 任务系统保存
        public void SaveTaskData(List<AchievementTaskSaveData> aSaveList, List<DailyTaskSaveData> dSaveList, List<ChestTaskSaveData> cSaveList)
        {
            // The achievement, daily and chest task lists are sent together in one taskData
            // message.
            JsonData json = new JsonData();
            json["Achievement"] = JsonHelper.Serialize(aSaveList);
            json["Daily"] = JsonHelper.Serialize(dSaveList);
            json["Chest"] = JsonHelper.Serialize(cSaveList);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("taskData", json);
        }

        public void SaveGuildTaskData(GuildTaskCommonSaveData commonData)
        {
            JsonData json = new JsonData();
            // HeroUUID is written before the payload here. Key order inside a JSON object carries
            // no meaning, so this ordering does not matter.
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["GuildCommonData"] = JsonHelper.Serialize(commonData);
            MonoSingleton<ServerManager>.Instance.Send("guildTaskCommonData", json);
        }

        public void SaveGuildTaskList(List<GuildTaskSaveData> cList, List<GuildTaskSaveData> fList)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            // Current and finished guild tasks use the same GuildTaskSaveData type. Only the
            // CurrentData and FinishData keys separate them.
            json["CurrentData"] = JsonHelper.Serialize(cList);
            json["FinishData"] = JsonHelper.Serialize(fList);
            MonoSingleton<ServerManager>.Instance.Send("guildTaskListData", json);
        }
        #endregion

        #region 日常系統
        public void SaveServerGameStatistics(GameStatisticsSaveData ssData)
        {
            JsonData json = new JsonData();
            // Statistics and the daily reset record are separate messages, each holding one
            // serialized object under its own key.
            json["GameStatisticData"] = JsonHelper.Serialize(ssData);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("gameStatisticData", json);
        }

        public void SaveDailyResetData(DailyCommonSaveData dcData)
        {
            JsonData json = new JsonData();
            json["DailyResetData"] = JsonHelper.Serialize(dcData);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("dailyResetData", json);
        }
        #endregion

        #region 报名管理

        public void SaveSignUpData(SignUpManagerSaveData ssData)
        {
            JsonData json = new JsonData();
            json["SignUpSaveData"] = JsonHelper.Serialize(ssData);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("signUpSaveData", json);
        }
        #endregion

        #region 成长基金
        public void SaveUpgradeData(UpgradeSaveData upData)
        {
            JsonData json = new JsonData();
            // Sent as upgradeData. SaveDevelopFundData is a separate message, developFund, with
            // its own keys.
            json["UpgradeData"] = JsonHelper.Serialize(upData);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("upgradeData", json);
        }
        #endregion

        #region 七日活动保存
        public void SaveEDActivityData(EDActivityCommonSaveData edaData, List<EDActivitySaveData> theList)
        {
            JsonData json = new JsonData();
            // The common seven-day record and its per-entry list go in one activityData message.
            // The message name does not repeat the SevenDay wording of the keys.
            json["SevenDayActivity"] = JsonHelper.Serialize(edaData);
            json["SevenDayActivityInfo"] = JsonHelper.Serialize(theList);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("activityData", json);
        }
        #endregion

        /// <summary>
        /// 存储秘境数据
        /// </summary>
        public void SaveTeamSecretData(SecretStageSaveData ssdata, List<SecretSaveData> theList)
        {
            // Pairs the current secret-stage record with the full list of secret entries in one
            // message.
            JsonData json = new JsonData();
            json["TeamSecretData"] = JsonHelper.Serialize(ssdata);
            json["AllTeamSecretData"] = JsonHelper.Serialize(theList);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("teamSecretData", json);
        }

        #region 特权图
        public void SavePrivilegeData(List<PrivilegeRewardSaveData> pData)
        {
            JsonData json = new JsonData();
            // Privilege rewards and magic cards are sent as two independent messages, each holding
            // one serialized list.
            json["PrivilegeRewardData"] = JsonHelper.Serialize(pData);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("privilegeRewardData", json);
        }

        public void SaveMagicCardData(List<MagicCardSaveData> cData)
        {
            JsonData json = new JsonData();
            json["MagicCardData"] = JsonHelper.Serialize(cData);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("magicCardData", json);
        }
        #endregion

        #region 引导系统
        public void SaveGuiderData(List<GuiderSaveData> gSaveData)
        {
            JsonData json = new JsonData();
            // The whole guide progress list is resent on each call.
            json["GuiderData"] = JsonHelper.Serialize(gSaveData);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("guiderData", json);
        }

        #endregion

        #region 战力
        public void SaveHeroTotalAttri()
        {
            // Reads FinalFLAttribute from the current hero six times at call time. The float casts
            // match SaveHeroAttriData, but the source is the final attribute set rather than a
            // value supplied by the caller.
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["Strength"] = (float)User.Me.CurHero.FinalFLAttribute.Strength;
            json["Agility"] = (float)User.Me.CurHero.FinalFLAttribute.Agility;
            json["Intelligence"] = (float)User.Me.CurHero.FinalFLAttribute.Intelligence;
            json["Stamina"] = (float)User.Me.CurHero.FinalFLAttribute.Stamina;
            json["Spirit"] = (float)User.Me.CurHero.FinalFLAttribute.Spirit;
            json["Luck"] = (float)User.Me.CurHero.FinalFLAttribute.Luck;
            MonoSingleton<ServerManager>.Instance.Send("heroTotalAttri", json);
        }
        #endregion

        #region 离线奖励
        public void SaveOfflineRewardData(OffLineRewardSaveData lineData)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["OfflineRewardData"] = JsonHelper.Serialize(lineData);
            MonoSingleton<ServerManager>.Instance.Send("offlineRewardData", json);
        }
        #endregion

        #region 转盘
        public void SaveTurnPlateData(PlateRewardSaveData prData)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["PlateData"] = JsonHelper.Serialize(prData);
            MonoSingleton<ServerManager>.Instance.Send("plateData", json);
        }
        #endregion

        #region ED关卡分段领奖记录
        public void SaveStageChestData(List<EDStageChestInfoSaveData> chestData)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["EDStageChestData"] = JsonHelper.Serialize(chestData);
            MonoSingleton<ServerManager>.Instance.Send("edStageChestData", json);
        }
        #endregion

        #region 欢乐7日
        public void SaveHappySevenDayData(HappySevenDaySaveData hsData, List<HappySevenSaveData> listData)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            // The common happy-seven record and its list travel together under the message name
            // happySeven.
            json["CommonHappyData"] = JsonHelper.Serialize(hsData);
            json["HappySevenData"] = JsonHelper.Serialize(listData);
            MonoSingleton<ServerManager>.Instance.Send("happySeven", json);
        }
        #endregion

        #region 宠物系统
        public void SaveServerPetSlotData(List<PetSaveData> theList)
        {
            // Slot data and owned pets both take a List<PetSaveData>. The key and message
            // (PetSlotData/petSlot versus PetData/petData) are the only difference between this
            // method and the next.
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["PetSlotData"] = JsonHelper.Serialize(theList);
            MonoSingleton<ServerManager>.Instance.Send("petSlot", json);
        }

        public void SaveServerPetData(List<PetSaveData> theList)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["PetData"] = JsonHelper.Serialize(theList);
            MonoSingleton<ServerManager>.Instance.Send("petData", json);
        }

        public void SaveServerPetFragData(List<PetFragSaveData> theList)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["PetFragData"] = JsonHelper.Serialize(theList);
            MonoSingleton<ServerManager>.Instance.Send("petFrag", json);
        }


        public void SavePetDrawingData(List<PetDrawingSaveData> theList)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["PetDrawingData"] = JsonHelper.Serialize(theList);
            MonoSingleton<ServerManager>.Instance.Send("petDrawing", json);
        }

        public void SavePetEggData(List<PetEggSaveData> theList)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["PetEggData"] = JsonHelper.Serialize(theList);
            MonoSingleton<ServerManager>.Instance.Send("petEgg", json);
        }

        public void SavePetGiftData(List<PetEggSaveData> theList)
        {
            // Gift data reuses PetEggSaveData, so its serialized shape matches the egg payload.
            // Only the key PetGiftData and the message petGift differ.
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["PetGiftData"] = JsonHelper.Serialize(theList);
            MonoSingleton<ServerManager>.Instance.Send("petGift", json);
        }
        #endregion

        #region 购买钻石活动
        public void SavePurchaseActivityData(List<EDActivitySaveData> sumUpList, List<EDActivitySaveData> dailyList)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            // Cumulative and daily diamond-purchase entries share EDActivitySaveData and are told
            // apart only by the SumUpDiamond and DailyDiamond keys.
            json["SumUpDiamond"] = JsonHelper.Serialize(sumUpList);
            json["DailyDiamond"] = JsonHelper.Serialize(dailyList);
            MonoSingleton<ServerManager>.Instance.Send("purchaseActivityData", json);
        }

        public void SaveSevenDayDiamondData(List<SevenDayActivitySaveData> diamondList)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["PurchaseSevenDaily"] = JsonHelper.Serialize(diamondList);
            MonoSingleton<ServerManager>.Instance.Send("purchaseSevenDaily", json);
        }
        #endregion

        #region 钻石活动—成长基金
        public void SaveDevelopFundData(FundSaveClass common, List<EDActivitySaveData> theList)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            // The common fund record and its per-entry list are serialized under separate keys in
            // one developFund message.
            json["CommonFundData"] = JsonHelper.Serialize(common);
            json["CommonFundDataList"] = JsonHelper.Serialize(theList);
            MonoSingleton<ServerManager>.Instance.Send("developFund", json);
        }
        #endregion

        #region 钻石活动—限时特惠
        public void SaveTimeLimitedGiftData(CommonTimeLimitedSaveClass commonSaveData, List<TimeLimitedGiftSaveData> giftList, List<EDActivitySaveData> loginList, List<EDActivitySaveData> consumeList, List<EDActivitySaveData> purchaseList)
        {
            // One timeLimitedGift message carries five parts. These are the common record, the
            // gift list, and three EDActivitySaveData lists for login, consume and purchase
            // totals.
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["CommonTimeLimitedActivity"] = JsonHelper.Serialize(commonSaveData);
            json["PrivilegeGift"] = JsonHelper.Serialize(giftList);
            json["TotalLogin"] = JsonHelper.Serialize(loginList);
            json["TotalConsume"] = JsonHelper.Serialize(consumeList);
            json["TotalPurchase"] = JsonHelper.Serialize(purchaseList);
            MonoSingleton<ServerManager>.Instance.Send("timeLimitedGift", json);
        }
        #endregion

        #region 七天活动 总战力排行奖励记录

        public void SavePowerRankReward(List<EDActivitySaveData> theList)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["PowerRankReward"] = JsonHelper.Serialize(theList);
            MonoSingleton<ServerManager>.Instance.Send("powerRankReward", json);
        }
        #endregion

        #region 公会
        /// <summary>
        /// 公会共享数据
        /// </summary>
        public void SaveGuildData(GuildCommonSaveData sd)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            // MyGuildGold is sent as its ToString() text, so the server receives a string rather
            // than a number. The guild keys here start lowercase, unlike most keys in this class.
            json["guildGold"] = sd.MyGuildGold.ToString();
            MonoSingleton<ServerManager>.Instance.Send("saveGuildCommonData", json);
        }
        /// <summary>
        /// 公会Boss奖励数据
        /// </summary>
        public void SaveGuildBossRewardData(GuildBossRewardSaveData sd)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            // The rank prize record is stringified, while the two boss record lists are
            // serialized. killRewardRecord is also the key used by SaveWorldBossData, and only the
            // message name separates the two.
            json["guildRankRewardRecord"] = sd.GuildRankPrizeRecord.ToString();
            json["totalDamageRewardRecord"] = JsonHelper.Serialize(sd.BossTotalDamagePrizeRecordList);
            json["killRewardRecord"] = JsonHelper.Serialize(sd.BossKillPrizeRecordList);
            MonoSingleton<ServerManager>.Instance.Send("saveGuildBossRewardData", json);
        }
        #endregion

        #region 全服BOSS
        public void SaveWorldBossData(WorldBossModuleSaveData sd)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            // The courage medal count is sent as a string under the key myCourageEssence.
            json["myCourageEssence"] = sd.MyCourageMedalNumber.ToString();
            json["killRewardRecord"] = JsonHelper.Serialize(sd.BossKillPrizeRecordList);
            MonoSingleton<ServerManager>.Instance.Send("saveWorldBossData", json);
        }
        #endregion

        #region 聊天
        public void SaveBlackListData(BlackListSaveData sd)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            // The whole BlackListSaveData object goes under one blackList key.
            json["blackList"] = JsonHelper.Serialize(sd);
            MonoSingleton<ServerManager>.Instance.Send("saveBlackListData", json);
        }

        #endregion

        #region 宝石数据保存
        public void SaveAllJewelData(List<EquipJewelSaveData> theList, Dictionary<int, int> theDic)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            // Equipped jewels are a list, while bag jewels are a Dictionary<int,int>. Both pass
            // through the same JsonHelper.Serialize.
            json["EquipedJewelData"] = JsonHelper.Serialize(theList);
            json["BagJewelData"] = JsonHelper.Serialize(theDic);
            MonoSingleton<ServerManager>.Instance.Send("saveAllJewelData", json);
        }

        public void SaveJewelLevelData(Dictionary<int, bool> commonDic, Dictionary<int, bool> superDic)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            // Two Dictionary<int,bool> maps, common and super, are sent under jewelTaskData, a
            // message name that differs from the method name.
            json["CommonJewelDic"] = JsonHelper.Serialize(commonDic);
            json["SuperJewelDic"] = JsonHelper.Serialize(superDic);
            MonoSingleton<ServerManager>.Instance.Send("jewelTaskData", json);
        }
        #endregion

        #region 宠物转盘

        public void SavePetActivityData(List<EDActivitySaveData> theList, PetActivitySaveData Pdata)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["PetActivityChestData"] = JsonHelper.Serialize(theList);
            json["PetActivityData"] = JsonHelper.Serialize(Pdata);
            MonoSingleton<ServerManager>.Instance.Send("petActivityData", json);
        }

        #endregion

        #region 周活跃任务
        public void SaveWeeklyActivityData(List<WeeklyTaskSaveData> theList, WeeklyActivitySaveData Pdata)
        {
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["WeeklyActivityList"] = JsonHelper.Serialize(theList);
            json["WeeklyActivityData"] = JsonHelper.Serialize(Pdata);
            MonoSingleton<ServerManager>.Instance.Send("weeklyActivityData", json);
        }
        #endregion

        #region 单独保存数据
        public void SendDrawingResult(string drawingKey, List<CommonRewardData> RewardList)
        {
            JsonData json = new JsonData();

            // Each CommonRewardData contributes its GetJson() result to a separate JsonData. A
            // null RewardList throws at the foreach before anything is sent.
            JsonData rewardListJson = new JsonData();
            foreach (var d in RewardList)
            {
                rewardListJson.Add(d.GetJson());
            }

            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["DrawingKey"] = drawingKey;
            // Result holds rewardListJson.ToJson(), a JSON string nested inside the payload, so a
            // reader must parse it a second time to get the rewards.
            json["Result"] = rewardListJson.ToJson();

            // Logs exactly the text that goes out as Result.
            Debug.Log(rewardListJson.ToJson());
            MonoSingleton<ServerManager>.Instance.Send("recordDrawing", json);
        }


        public void SendPetActivityResult(string drawingKey, List<CommonRewardData> RewardList, int beforeScore, int afterScore, int beforeDiamond, int afterDiamond, bool isFree, int activityVersion)
        {
            // Builds Result the same way as SendDrawingResult. It then adds the before and after
            // score, the before and after diamond counts, the free flag and the activity version,
            // so each record holds both sides of the change.
            JsonData json = new JsonData();

            JsonData rewardListJson = new JsonData();
            foreach (var d in RewardList)
            {
                rewardListJson.Add(d.GetJson());
            }

            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["DrawingKey"] = drawingKey;
            json["Result"] = rewardListJson.ToJson();
            json["BeforeScore"] = beforeScore;
            json["AfterScore"] = afterScore;
            json["BeforeDiamond"] = beforeDiamond;
            json["AfterDiamond"] = afterDiamond;
            json["ActivityVersion"] = activityVersion;
            json["IsFree"] = isFree;
            // Unlike most sends here, passes a third argument equal to the message name, as
            // SendServerDataRequest does with recoveryData.
            MonoSingleton<ServerManager>.Instance.Send("recordPetActivity", json,"recordPetActivity");
        }


        #endregion

        #region 统计数

        public void SaveGameCountData(Dictionary<int, int> getDic, Dictionary<int, int> useDic, Dictionary<int,int>geniusGetDic,Dictionary<int,int> geniusUseDic, Dictionary<int,int> petGetDic, Dictionary<int, int> jewelGetDic, Dictionary<int, int> jewelUseDic, GameCountSaveData Pdata)
        {
            // Seven Dictionary<int,int> counters and one GameCountSaveData record go in one
            // saveGameCountData message. The keys are written in a different order from the
            // parameters, but each is filled from its matching parameter, e.g. GeniusGetList comes
            // from geniusGetDic.
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["ItemGetList"] = JsonHelper.Serialize(getDic);
            json["ItemUseList"] = JsonHelper.Serialize(useDic);
            json["GeniusUseList"] = JsonHelper.Serialize(geniusUseDic);
            json["GeniusGetList"] = JsonHelper.Serialize(geniusGetDic);
            json["PetGetList"] = JsonHelper.Serialize(petGetDic);
            json["JewelGetList"] = JsonHelper.Serialize(jewelGetDic);
            json["JewelUseList"] = JsonHelper.Serialize(jewelUseDic);
            json["GameCountData"] = JsonHelper.Serialize(Pdata);
            MonoSingleton<ServerManager>.Instance.Send("saveGameCountData", json);
        }
        #endregion

        #region 图腾
        public void SaveTotemData(List<TotemSaveData> totemSaveDataList)
        {
            JsonData json = new JsonData();
            json["TotemData"] = JsonHelper.Serialize(totemSaveDataList);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            // The totem, adventure and game-setting saves put the serialized data before HeroUUID.
            // Otherwise their shape matches the other single-key saves.
            MonoSingleton<ServerManager>.Instance.Send("totemData", json);
        }
        #endregion

        #region 大冒险模式

        public void SaveAdventureData(AdventureSaveData advSaveData)
        {
            JsonData json = new JsonData();
            json["AdventureData"] = JsonHelper.Serialize(advSaveData);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("adventureData", json);
        }

        #endregion

        #region 游戏设置相关数据

        public void SaveGameSettingData(GameSettingSaveData saveData)
        {
            JsonData json = new JsonData();
            json["GameSettingData"] = JsonHelper.Serialize(saveData);
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("gameSettingData", json);
        }

        #endregion

        #endregion

        /// <summary>
        /// 验证是否存在数据丢失，且本地并非无限链接
        /// </summary>
        public bool ValidateLocalData(string baseKey)
        {
            // Counts the stored keys whose names begin with baseKey. StartsWith(string) uses
            // culture-sensitive comparison by default.
            int totalkeynum = 0;
            foreach (var info in LocalSaveDataManager.Instance.DataKeyList)
            {
                if (info.StartsWith(baseKey))
                {
                    totalkeynum++;
                }
            }
            Debug.Log("totalkeynum = " + totalkeynum);
            Debug.Log("localkeynum = " + TotalKeyNum);
            // A saved flag under baseKey + "_needServerData" forces a false result whatever the
            // count is.
            bool needRecovery = PlayerPrefsX.GetBool(baseKey + "_needServerData");
            // Passes only when the expected and found counts differ by at most 5 and the flag is
            // not set. For example, TotalKeyNum 40 with 36 keys found gives 4, so true; with 34
            // found it gives 6, so false. The check is symmetric, so extra keys count the same as
            // missing ones.
            return Mathf.Abs(TotalKeyNum - totalkeynum) <= 5 && !needRecovery;
        }

        /// <summary>
        /// 向服务器请求数据
        /// </summary>
        public void SendServerDataRequest()
        {
            // The request carries the hero id under myUUID rather than HeroUUID and passes
            // recoveryData as the extra third argument.
            JsonData json = new JsonData();
            json["myUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("recoveryData", json, "recoveryData");
        }

        #region 从服务器读取数据
        public void OnGetServerData(JsonData data)
        {
            // The same JsonData goes to the hero first and then to each manager in this fixed
            // sequence. An exception in any loader stops all the later ones, which then keep
            // whatever state they had before.
            User.Me.CurHero.LoadServerData(data);
            Singleton<DailyDataManager>.Instance.LoadServerData(data);
            Singleton<StoreManager>.Instance.LoadStoreServerData(data);
            Singleton<GeniusStoreManager>.Instance.LoadServerStoreData(data);
            Singleton<EDTaskManager>.Instance.LoadServerSaveData(data);
            Singleton<SignUpManager>.Instance.LoadServerSignUpManagerData(data);
            Singleton<GameStatisticsData>.Instance.LoadServerSaveData(data);
            Singleton<EDActivityManager>.Instance.LoadServerData(data);
            Singleton<GuiderManager>.Instance.LoadGuiderServerData(data);
            Singleton<UpgradeManager>.Instance.LoadFromServer(data);
            Singleton<SecretStageManager>.Instance.LoadFromServer(data);
            Singleton<PrivilegeManager>.Instance.LoadFromServer(data);
            Singleton<MagicCardManager>.Instance.LoadFromServer(data);
            Singleton<DressStoreManager>.Instance.LoadDressStoreDataFromServer(data);
            Singleton<OffLineRewardManager>.Instance.LoadFromServer(data);
            Singleton<HappySevenDayManager>.Instance.LoadFromServer(data);
            Singleton<TurnPlateManager>.Instance.LoadFromServer(data);
            Singleton<EDStageChestManager>.Instance.LoadStageChestDataFromServer(data);
            // Some managers read several parts of the same data through separate calls.
            // PetManager, for example, loads pets, fragments and slots one after another.
            Singleton<PetManager>.Instance.LoadPetDataFromServer(data);
            Singleton<PetManager>.Instance.LoadPetFragDataFromServer(data);
            Singleton<PetManager>.Instance.LoadPetSlotDataFromServer(data);
            Singleton<PetDrawingManager>.Instance.LoadPetDrawingDataFromServer(data);
            Singleton<PetDrawingManager>.Instance.LoadPetEggDataFromServer(data);
            Singleton<PetDrawingManager>.Instance.LoadPetGiftDataFromServer(data);
            Singleton<PurchaseActivityManager>.Instance.LoadServerData(data);
            Singleton<PurchaseActivityManager>.Instance.LoadSevenDayData(data);
            Singleton<DevelopFundManager>.Instance.LoadFromServer(data);
            Singleton<TimeLimitedGiftManager>.Instance.LoadFromServer(data);
            Singleton<EDTotalRankManager>.Instance.LoadFromServer(data);
            Singleton<GuildStoreManager>.Instance.LoadFromServer(data);
            Singleton<GuildTaskManager>.Instance.LoadServer(data);
            Singleton<GuildTaskManager>.Instance.LoadListFromServer(data);
            Singleton<GuildDataManager>.Instance.LoadGuildCommonDataFromServer(data);
            Singleton<GuildDataManager>.Instance.LoadGuildBossRewardDataFromServer(data);
            Singleton<ChatRoomDataManager>.Instance.LoadBlackListFromServer(data);
            Singleton<JewelManager>.Instance.LoadEquipFromServer(data);
            Singleton<PetActivityManager>.Instance.LoadFromServer(data);
            Singleton<TotemManager>.Instance.LoadTotemDataFromServer(data);
            Singleton<AdventureManager>.Instance.LoadAdventureDataFromServer(data);
            Singleton<WeeklyActivityManager>.Instance.LoadFromServer(data);
            Singleton<GameCountManager>.Instance.LoadFromServer(data);
            Singleton<GameSetting>.Instance.LoadFromServer(data);
            Singleton<WorldBossManager>.Instance.LoadWorldBossModuleCommonDataFromServer(data);
            Singleton<WorldStoreManager>.Instance.LoadFromServer(data);
            // The Lua side runs last and receives data.ToJson(), a string, rather than the
            // JsonData object the other loaders get.
            Singleton<LuaDataManager>.Instance.LoadLuaDataFromServer(data.ToJson());
        }
        #endregion
    }
}
