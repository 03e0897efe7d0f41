/*
 * Keeps the player's current stage, its equipment drop pool and the stage chest definitions, and
 * turns stage events into kill counts, automatic boss fights, mission reports and rewards.
 * InitLocalData fills StageInfoList and StageChestRewardList from LocalData, and InitNewHeroData
 * later selects the stage whose ID equals the hero's CurMaxStage, so it needs those lists filled
 * first. DataEventHandler, registered on both the "Stage" and "Data" channels, counts normal-stage
 * kills and starts the boss fight at ten while auto challenge is on. OnStageClear grants rewards
 * or a chest, raises CurMaxStage, broadcasts StageClear and only then moves CurrentStage forward,
 * while OnRush grants sweep rewards without advancing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using XLua;

namespace IxdeZo.Data
{
    [LuaCallCSharp(GenFlag.No)]
    [Hotfix(HotfixFlag.Stateless)]
    public class StageManager : Singleton<StageManager>
    {
        /// <summary>
        /// Stages are looked up by their ID, not by position, but the list's Count also caps how
        /// far CurMaxStage can rise in OnStageClear.
        /// </summary>
        public List<StageInfo> StageInfoList;

        public List<EquipInfo> CurDropList;

        public List<StageChestInfo> StageChestRewardList;

        /// <summary>
        /// Kills counted in the current normal stage; reaching ten can trigger the boss fight,
        /// reborn and clear reset it to zero, and failure pins it at ten.
        /// </summary>
        public int mKilledInStage;

        /// <summary>
        /// Starts true in the constructor and for a new hero; a stage failure turns it off and the
        /// next StageClear turns it back on.
        /// </summary>
        public bool isAutoChallenge;

        private StageInfo currentStage;

        private Dictionary<string, string> reYunDic = new Dictionary<string, string>();

        public StageInfo CurrentStage
        {
            get
            {
                return currentStage;
            }
            private set
            {
                currentStage = value;
            }
        }

        public StageManager()
        {
            StageInfoList = new List<StageInfo>();
            CurDropList = new List<EquipInfo>();
            StageChestRewardList = new List<StageChestInfo>();
            isAutoChallenge = true;
        }

        [SingletonData("Init")]
        public override void InitLocalData()
        {
            // ForEach only appends, so running this twice would duplicate entries, and the ID
            // lookups would then return the first match.
            MonoSingleton<LocalData>.Instance.StageDataList.ForEach(delegate (StageData sData)
            {
                StageInfoList.Add(new StageInfo(sData));
            });
            MonoSingleton<LocalData>.Instance.StageChestDataList.ForEach(delegate (StageChestData scData)
            {
                StageChestRewardList.Add(new StageChestInfo(scData));
            });
        }

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            // The same handler listens on both channels and only looks at the key, so a key does
            // the same thing whichever channel sends it.
            Singleton<MessageManager>.Instance.AddListener(DataEventHandler, "Stage");
            Singleton<MessageManager>.Instance.AddListener(DataEventHandler, "Data");
        }

        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            mKilledInStage = 0;
            isAutoChallenge = true;
            // Resets the kill state before selecting the hero's stage, so a new hero starts with
            // auto challenge on and no kills counted.
            Refresh();
        }

        public void DataEventHandler(string key, Hashtable hash)
        {
            if (key == "NormalMonsterKill" && Singleton<StageStateManager>.Instance.CurStageState == StageState.NormalStage)
            {
                mKilledInStage++;
                // The check is >= rather than ==, so after a failure pins the count at ten, the
                // next normal kill starts the boss fight as soon as auto challenge is on again.
                if (mKilledInStage >= 10 && isAutoChallenge)
                {
                    IxdeZo.Utils.Singleton<IxdeZo.Stage.StageShell>.Instance.StartBossFight();
                }
            }
            // StageClear also reaches the branch further down; this branch only clears the kill
            // count.
            if (key == "Reborn_hero" || key == "StageClear")
            {
                mKilledInStage = 0;
            }
            if (key == "StageFail")
            {
                isAutoChallenge = false;
                // Leaving the count at the threshold means the boss fight is not earned again by
                // ten more kills; turning auto challenge back on is enough.
                mKilledInStage = 10;
                int iD = CurrentStage.ID;
                // Result code 0 reports a failure, and the clear branch below reports 1 for the
                // same stage ID.
                IxviVexBrige.OnMissionCallBack(iD.ToString(), 0);
            }
            // The mission report uses the current ID because OnStageClear casts StageClear before
            // GotoNextStage moves CurrentStage. By the time this handler runs, CurrentStage is
            // still the cleared stage.
            if (key == "StageClear")
            {
                isAutoChallenge = true;
                int num = CurrentStage.ID;
                IxviVexBrige.OnMissionCallBack(num.ToString(), 1);
            }
        }

        public void Refresh()
        {
            SetStageData((int)User.Me.CurHero.CurMaxStage);
        }

        public void SetStageData(int stageId)
        {
            // List.Find gives the first stage with this ID, or null when no stage matches.
            CurrentStage = StageInfoList.Find((StageInfo stage) => stage.ID == stageId);
            UpdateStageData();
        }

        public void UpdateStageData()
        {
            // The drop pool is rebuilt on every call as a new list of equipment whose QualityLevel
            // equals the stage's EDropLevel.
            CurDropList = Singleton<EquipManager>.Instance.EquipList.FindAll((EquipInfo equip) => equip.QualityLevel == CurrentStage.EDropLevel);
        }

        public bool OnStageClear()
        {
            // Experience is the base bonus scaled by the ExtraExp bonus; for example, 100 with a
            // bonus of 0.2 gives 120.
            User.Me.CurHero.AddExp(CurrentStage.ClearExpBonus * (1f + BonusManager.BonusDic[BonusEnum.ExtraExp]));
            // CurMaxStage has not been raised yet here; below the statistics maximum, rewards are
            // granted and shown at once, otherwise the stage chest is used instead.
            if ((int)User.Me.CurHero.CurMaxStage < (int)Singleton<GameStatisticsData>.Instance.MaxStage)
            {
                List<CommonRewardData> list = new List<CommonRewardData>();
                // The scaled gold is truncated by the int cast; for example, 33 with a bonus of
                // 0.1 is 36.3, which becomes 36.
                list.Add(new CommonRewardData(CommonRewardType.Gold, (int)((float)CurrentStage.ClearGoldBonus * (1f + BonusManager.BonusDic[BonusEnum.ExtraGold]))));
                int num = CurrentStage.BossDropMetalNum;
                // A Plunder genius adds its truncated GeniusValue to the boss metal count.
                IxdeZo.DataInterface.IGeniusData geniusData = User.Me.CurHero.MyGeniusList.Find((IxdeZo.DataInterface.IGeniusData g) => g.GeniusType == GeniusType.Plunder);
                if (geniusData != null)
                {
                    num += (int)geniusData.GeniusValue;
                }
                list.Add(new CommonRewardData(CommonRewardType.Item, Singleton<ItemManager>.Instance.AllItemDic[2], num));
                GeniusInfo geniusInfo = CurrentStage.TryGetBossDropGeniusFrag(true);
                if (geniusInfo != null)
                {
                    list.Add(new CommonRewardData(CommonRewardType.GeniusFrag, geniusInfo, 1));
                }
                RewardHelper.GetReward(list, RewardSourceType.NormalStage);
                RewardHelper.RewardFigureOut("过关奖励", list, IxviVexDataLog.ChangeType.StageReward);
                RewardHelper.ShowCommonRewardPopup(list, 1f, 5f);
            }
            else
            {
                GetStageChest(CurrentStage);
            }
            // Read before GotoNextStage replaces CurrentStage, so the return value describes the
            // stage just cleared.
            bool isBossStage = CurrentStage.IsBossStage;
            DataAnalysisManager.SharedInstance.OnLevelCompleted((int)User.Me.CurHero.CurMaxStage);
            DataAnalysisManager.SharedInstance.SetCurrentMaxLevel((int)User.Me.CurHero.CurMaxStage);
            // The cap keeps CurMaxStage at the last stage, so clearing the final stage selects
            // that same stage again.
            if ((int)User.Me.CurHero.CurMaxStage < StageInfoList.Count)
            {
                User.Me.CurHero.CurMaxStage++;
            }
            // Listeners receive the cleared stage under "newValue", because CurrentStage only
            // moves on the next line.
            Singleton<MessageManager>.Instance.CastEvent("Stage", "StageClear", FensaVel.UI.MMUIHelper.Hash("newValue", CurrentStage));
            GotoNextStage();
            return isBossStage;
        }

        public bool OnRush(StageInfo stage)
        {
            bool result = false;
            // The daily rush count is decremented with no check here, so any check that rushes
            // remain has to be made before the call.
            Singleton<DailyDataManager>.Instance.LeftStageRushTime--;
            List<CommonRewardData> list = new List<CommonRewardData>();
            // Passing false here, unlike the true in OnStageClear, asks for a fragment for a rush;
            // getting one is what makes the method return true.
            GeniusInfo geniusInfo = stage.TryGetBossDropGeniusFrag(false);
            if (geniusInfo != null)
            {
                list.Add(new CommonRewardData(CommonRewardType.GeniusFrag, geniusInfo, 1));
                result = true;
            }
            int num = CurrentStage.BossDropMetalNum;
            IxdeZo.DataInterface.IGeniusData geniusData = User.Me.CurHero.MyGeniusList.Find((IxdeZo.DataInterface.IGeniusData g) => g.GeniusType == GeniusType.MasterCollect);
            if (geniusData != null)
            {
                num += (int)geniusData.GeniusValue;
            }
            ItemInfo itemInfo = Singleton<ItemManager>.Instance.AllItemDic[2];
            list.Add(new CommonRewardData(CommonRewardType.Item, itemInfo, num));
            // The reward list is only passed to the popup; the metal, experience and gold are
            // added directly here and in the lines below.
            User.Me.CurHero.AddNewItem(itemInfo, stage.BossDropMetalNum);
            IxviVexDataLog.LogItemProduce(itemInfo.ID, itemInfo.Name, stage.BossDropMetalNum, (int)User.Me.CurHero.ItemInfoList[itemInfo], RewardSourceType.NormalStage);
            list.Add(new CommonRewardData(CommonRewardType.Gold, (int)CurrentStage.ClearGoldBonus));
            User.Me.CurHero.AddExp(CurrentStage.ClearExpBonus);
            User.Me.CurHero.Gold += CurrentStage.ClearGoldBonus;
            RewardHelper.ShowCommonRewardPopup(list, 0f, 0f);
            Singleton<MessageManager>.Instance.CastEvent("Stage", "RushStage");
            MonoSingleton<ServerManager>.Instance.UserBehavior("扫荡普通关卡", "关卡ID:" + stage.ID.ToString() + " 掉落碎片ID:" + stage.BossDropGeniusId.ToString());
            return result;
        }

        public void GotoNextStage()
        {
            // Reselects the stage from CurMaxStage and saves the hero, so after a clear the raised
            // CurMaxStage picks the next stage.
            SetStageData((int)User.Me.CurHero.CurMaxStage);
            User.Me.CurHero.SaveCommonData();
        }

        public void GetStageChest(StageInfo stage)
        {
            List<CommonRewardData> list = new List<CommonRewardData>();
            // The random drop is rolled first and then replaced by fixed equipment for stage IDs
            // 1, 2 and 3.
            CommonRewardData commonRewardData = GetStageRandomReward(stage.DropRewardID1);
            if (stage.ID == 1)
            {
                commonRewardData = new CommonRewardData(CommonRewardType.Equip, Singleton<EquipManager>.Instance.CreateEquip(stage.EDropLevel, EquipColor.Purple, false, EquipPos.Armour));
            }
            else if (stage.ID == 2)
            {
                commonRewardData = new CommonRewardData(CommonRewardType.Equip, Singleton<EquipManager>.Instance.CreateEquip(stage.EDropLevel, EquipColor.Purple, false, EquipPos.OHWeapon));
            }
            else if (stage.ID == 3)
            {
                commonRewardData = new CommonRewardData(CommonRewardType.Equip, Singleton<EquipManager>.Instance.CreateEquip(5, EquipColor.Gold, false, EquipPos.Weapon));
            }
            if (commonRewardData != null)
            {
                list.Add(commonRewardData);
            }
            CommonRewardData commonRewardData2;
            // Only boss stages roll their second and third drop tables, and the assignment inside
            // the condition skips rolls that return null.
            if (stage.IsBossStage && (commonRewardData2 = GetStageRandomReward(stage.DropRewardID2)) != null)
            {
                list.Add(commonRewardData2);
            }
            // This reads CurrentStage rather than the parameter; OnStageClear passes CurrentStage,
            // so there the two are the same stage.
            int num = CurrentStage.BossDropMetalNum;
            IxdeZo.DataInterface.IGeniusData geniusData = User.Me.CurHero.MyGeniusList.Find((IxdeZo.DataInterface.IGeniusData g) => g.GeniusType == GeniusType.MasterCollect);
            if (geniusData != null)
            {
                num += (int)geniusData.GeniusValue;
            }
            list.Add(new CommonRewardData(CommonRewardType.Item, Singleton<ItemManager>.Instance.AllItemDic[2], num));
            CommonRewardData commonRewardData3;
            if (stage.IsBossStage && (commonRewardData3 = GetStageRandomReward(stage.DropRewardID3)) != null)
            {
                list.Add(commonRewardData3);
            }
            list.Add(new CommonRewardData(CommonRewardType.Gold, (int)stage.ClearGoldBonus));
            // The chest manager gets the whole list, so these rewards are not granted in this
            // method.
            Singleton<EDStageChestManager>.Instance.GetStageChest(list);
        }

        private CommonRewardData GetStageRandomReward(int randomId)
        {
            // An ID of zero or below means the table has no drop, and the null result is filtered
            // out by the callers.
            if (randomId > 0)
            {
                return Singleton<EDDropManager>.Instance.GetRandomDrop(randomId);
            }
            return null;
        }
    }
}
