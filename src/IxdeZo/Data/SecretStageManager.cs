/*
 * Tracks the team secret stage mode: per-stage progress records built from local table data, the
 * stage being challenged now, and a snapshot taken at the last reset. Server messages, the daily
 * refresh, login and stage-state events all feed into it. Choosing a stage runs through
 * ChooseSecret, then StartSecret, then GoSecretFight, which sets the layer and a random boss.
 * During play, OnSecretMonsterClear counts waves and OnSecretBossClear grants rewards and advances
 * the layer. Save writes progress to local hero data and the server, and Load or LoadFromServer
 * restores it by matching IDs in AllSecretInfoList, so InitLocalData must have filled that list
 * first.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using System;
using System.Collections.Generic;
using IxdeZo.Stage;
using IxdeZo.Utils;
using UnityEngine;
using XLua;

namespace IxdeZo.Data
{
    [Hotfix]
    [LuaCallCSharp]
    public class SecretStageManager : Singleton<SecretStageManager>
    {
        /// <summary>
        /// Holds one entry per row of TeamStageDataList, rebuilt by InitLocalData. Load and
        /// LoadFromServer write saved progress into these entries by ID.
        /// </summary>
        public List<TeamSecretInfo> AllSecretInfoList = new List<TeamSecretInfo>();

        /// <summary>
        /// Copy of CurrentSecretInfo taken at reset. ID 0 means there is no earlier run. Its
        /// CurrentLayer is the base for the layer jump in JumpToLayer.
        /// </summary>
        public TeamSecretInfo LastTimeSecretInfo = new TeamSecretInfo();

        /// <summary>
        /// ID 0 means no stage has been chosen since the last reset. After a load it is the same
        /// object as the matching AllSecretInfoList entry, so layer and boss changes here also
        /// change that entry.
        /// </summary>
        public TeamSecretInfo CurrentSecretInfo = new TeamSecretInfo();

        /// <summary>
        /// Counts cleared monster waves on the current layer. OnSecretMonsterClear sets it back to
        /// 0 after two waves, and it is also zeroed on quit.
        /// </summary>
        public int CurrentMonsterWaves;
        /// <summary>
        /// Set when a reset arrives while the player is inside a secret stage, so the reset is held
        /// back. HandlerLoginOrRefresh then runs the reset again without checking the server flag.
        /// </summary>
        public bool IsResetAvailable;

        /// <summary>
        /// StartSecret treats null or Power 0 as no teammate and opens the teammate picker instead
        /// of starting.
        /// </summary>
        public FriendInfo MyTeammate = new FriendInfo();

        /// <summary>
        /// Teammate ID restored by Load. ChooseSecret uses it to ask the server for the same
        /// teammate again.
        /// </summary>
        private string MyTeammateUUID;

        /// <summary>
        /// Built from the server reply in HandlerChooseFriend. Save persists its HeroUUID as the
        /// teammate ID.
        /// </summary>
        public TeamPlayerInfo CurrentTeamMate;

        /// <summary>
        /// One-shot callback set by JumpToLayer. It runs on the EnterSecret stage event and sets
        /// itself back to null.
        /// </summary>
        public Action ShowJumpToReward;

        [SingletonData("Init")]
        public override void InitLocalData()
        {
            // Clearing first keeps repeated calls, such as from InitNewHeroData, from adding
            // duplicate entries.
            AllSecretInfoList.Clear();
            for (int i = 0; i < LocalData.Instance.TeamStageDataList.Count; i++)
            {
                AllSecretInfoList.Add(new TeamSecretInfo(LocalData.Instance.TeamStageDataList[i]));
            }
        }

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            ServerManager.Instance.OnServerMessageEvent += OnServerMessage;
            // The daily server refresh resets progress directly. The account reset event goes
            // through HandlerLoginOrRefresh, which checks the held-back flag and the server flag.
            ServerManager.Instance.DailyCommonRefreshServer += ResetSecretData;
            AccountManager.Instance.ResetEvent += HandlerLoginOrRefresh;
            StageStateManager.Instance.StageStateEvent += HandleStageStateEvent;
        }

        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            // Returns every field to a blank state. Rebuilding the list also drops any per-stage
            // progress loaded into the old entries.
            InitLocalData();
            LastTimeSecretInfo = new TeamSecretInfo();
            CurrentSecretInfo = new TeamSecretInfo();
            CurrentMonsterWaves = 0;
            IsResetAvailable = false;
            MyTeammate = new FriendInfo();
            MyTeammateUUID = string.Empty;
            CurrentTeamMate = null;
        }

        private void HandleStageStateEvent(string key)
        {
            if (key == "QuitSecret")
            {
                // On quitting, if the teammate is not in the friend list, a popup offers to send
                // that teammate a friend request.
                CurrentMonsterWaves = 0;
                var friend = FriendsManager.Instance.FriendsList.Find(t => t.UUID == MyTeammate.UUID);
                if (friend == null)
                {
                    FensaVel.UI.MMUIManager.Instance.OpenWindow("FriendApplyPopup", FensaVel.UI.MMUIHelper.Hash(new object[]
                    {
                        "friend",
                        MyTeammate
                    }));
                }
            }

            if (key == "EnterSecret")
            {
                // Only JumpToLayer assigns this callback, so the callback runs only after an
                // automatic layer jump.
                if (ShowJumpToReward != null)
                {
                    ShowJumpToReward.Invoke();
                }
            }
        }

        public void OnServerMessage(string key, JsonData json)
        {
            // Only the chooseTeammate reply is handled here; it answers the request sent by
            // StartChooseTeammate.
            if (key == "chooseTeammate")
            {
                HandlerChooseFriend(json);
            }
        }

        public void HandlerLoginOrRefresh(JsonData data)
        {
            // A reset held back earlier runs whatever the server says. Otherwise the reset depends
            // on the needRefreshCommonData flag in the login or refresh data.
            if (IsResetAvailable)
            {
                ResetSecretData();
            }
            else
            {
                var tempBool = (bool)data["needRefreshCommonData"];
                if (tempBool)
                {
                    ResetSecretData();
                }
            }
        }

        public void ResetSecretData()
        {
            // Inside a secret stage the progress is not wiped. Only the flag is set, listeners are
            // told and the state is saved, so a later login or refresh can finish the reset.
            if (Singleton<StageShell>.Instance.CurrentStageType == StageShell.StageType.Secret)
            {
                IsResetAvailable = true;
                MessageManager.Instance.CastEvent("Data", "ResetSecret");
                Save();
            }
            else
            {
                // The snapshot must be taken before the reset, so that the next GoSecretFight on
                // the same stage ID can jump layers.
                LastTimeSecretInfo = CurrentSecretInfo.GetCopy();
                foreach (var t in AllSecretInfoList)
                {
                    t.ResetSecret();
                }

                IsResetAvailable = false;
                // A fresh info with ID 0 lets ChooseSecret accept any stage again.
                CurrentSecretInfo = new TeamSecretInfo();
                MessageManager.Instance.CastEvent("Data", "ResetSecret");
                Save();
            }
        }

        public void SelectTeamMate(FriendInfo friend)
        {
            StartChooseTeammate(friend);
        }

        private void StartChooseTeammate(FriendInfo friend)
        {
            // A friend with an empty UUID sends no request.
            if (string.IsNullOrEmpty(friend.UUID))
            {
                return;
            }

            var jsonData = new JsonData();
            jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
            jsonData["teammateUUID"] = friend.UUID;
            // The reply comes back through OnServerMessage under the same key and is handled by
            // HandlerChooseFriend.
            ServerManager.Instance.Send("chooseTeammate", jsonData, "chooseTeammate");
        }

        private void HandlerChooseFriend(JsonData data)
        {
            var isSuccess = bool.Parse(data["isSuccess"].ToString());
            if (isSuccess)
            {
                var teammate = data["teammate"];
                // The hero type is parsed by enum name from the reply. A copy of that hero's
                // template is then overwritten with the teammate's own data.
                var heroType = (HeroType)Enum.Parse(typeof(HeroType), teammate["HeroType"].ToString());
                var player = new TeamPlayerInfo(HeroManager.Instance.HeroTypeDic[heroType].GetCopy());
                player.RefreshTeamData(teammate);

                var upgradeLv = int.Parse(teammate["UpgradeLevel"].ToString());
                var cardType = int.Parse(teammate["CardType"].ToString());
                var privilege = int.Parse(teammate["Privilege"].ToString());
                var power = int.Parse(teammate["Power"].ToString());
                this.CurrentTeamMate = player;
                // An existing friend-list entry is preferred. If none matches, a FriendInfo is
                // built from the reply fields, stamped with the current time.
                MyTeammate = FriendsManager.Instance.FriendsList.Find(t => t.UUID == CurrentTeamMate.HeroUUID);
                if (MyTeammate == null)
                {
                    MyTeammate = new FriendInfo(CurrentTeamMate.HeroUUID, CurrentTeamMate.UserHeroName, CurrentTeamMate.HeroType, power, (int)CurrentTeamMate.CurLevel, DateTime.Now, cardType, privilege, upgradeLv);
                }

                // Keeping the ID lets ChooseSecret request the same teammate again later.
                MyTeammateUUID = MyTeammate.UUID;
                MessageManager.Instance.CastEvent("Data", "selectTeamMate");
            }
            else
            {
                // On failure, the server's error text is shown as a short message.
                MessageHelper.ShowShortMessage(new[] {data["error"].ToString()});
            }
        }

        public void ChooseSecret(TeamSecretInfo secretStage)
        {
            // Once a stage is chosen since the last reset, only that stage can be picked. For
            // example, with current ID 3, picking 5 shows a message naming the current stage's
            // title and returns, while picking 3 goes on.
            if (secretStage.ID != CurrentSecretInfo.ID && CurrentSecretInfo.ID != 0)
            {
                var content = "今天只能继续挑战{0}哦！";
                content = string.Format(content, CurrentSecretInfo.SecretTitle);
                MessageHelper.ShowShortMessage(new[] {content});
                return;
            }

            // If the player is already in a secret stage or about to enter one, the fight window
            // opens instead of the choose popup.
            if (Singleton<StageShell>.Instance.CurrentStageType == StageShell.StageType.Secret || Singleton<StageStateManager>.Instance.CurStageState == StageState.PrepairForEnterSecret)
            {
                FensaVel.UI.MMUIManager.Instance.OpenWindow("FightWindow");
                return;
            }

            // The saved teammate is requested from the server again before the popup opens. The
            // friend-list entry is preferred when it still exists, and a teammate with Power 0 is
            // skipped.
            if (!string.IsNullOrEmpty(MyTeammateUUID))
            {
                var tempFriend = FriendsManager.Instance.FriendsList.Find(t => t.UUID == MyTeammateUUID);
                if (tempFriend != null)
                {
                    MyTeammate = tempFriend;
                }

                if (MyTeammate != null && MyTeammate.Power != 0)
                {
                    StartChooseTeammate(MyTeammate);
                }
            }

            FensaVel.UI.MMUIManager.Instance.OpenWindow("ChooseSecretPopup", FensaVel.UI.MMUIHelper.Hash(new object[]
            {
                "SecretInfo",
                secretStage
            }));
        }

        public void GoSecretFight(TeamSecretInfo secretStage)
        {
            // For example, current 0 and last 0 starts at layer 1. Current 0 with last ID 4 jumps
            // layers when stage 4 is picked and starts at layer 1 for any other stage. A current
            // stage whose boss ID is 0 restarts at layer 1; otherwise its progress is kept as is.
            if (CurrentSecretInfo.ID == 0)
            {
                if (LastTimeSecretInfo.ID == 0)
                {
                    CurrentSecretInfo = secretStage;
                    SelectSecretFromBegin();
                }
                else
                {
                    if (secretStage.ID == LastTimeSecretInfo.ID)
                    {
                        JumpToLayer(secretStage);
                    }
                    else
                    {
                        CurrentSecretInfo = secretStage;
                        SelectSecretFromBegin();
                    }
                }
            }
            else
            {
                if (CurrentSecretInfo.CurrentBossID == 0)
                {
                    SelectSecretFromBegin();
                }
            }
        }

        public void PendingQuitSecret()
        {
            Singleton<StageShell>.Instance.PendingExitSecret();
        }

        private void JumpToLayer(TeamSecretInfo secret)
        {
            // Unity's integer Range excludes the upper bound, so the roll is 1 to 5. For example,
            // last layer 8 with a roll of 3 gives layer 5, and last layer 4 with a roll of 5 gives
            // -1, which starts from layer 1.
            var randNum = UnityEngine.Random.Range(1, 6);
            var layerID = LastTimeSecretInfo.CurrentLayer - randNum;
            CurrentSecretInfo = secret;
            // The lambda below captures this list and fills it when the callback runs, so the
            // popup shows the rewards granted then.
            var tempList = new List<CommonRewardData>();
            if (layerID <= 0)
            {
                SelectSecretFromBegin();
            }
            else
            {
                CurrentSecretInfo.CurrentLayer = layerID;
                GetRandomBossID(CurrentSecretInfo);
            }

            var content = "亲爱的勇士：\r\n根据你昨天的战绩我们自动把你的挑战秘境的层数设置到了第{0}层";
            content = string.Format(content, CurrentSecretInfo.CurrentLayer.ToString());
            // Rewards for the skipped layers are not granted here. They are granted when the
            // EnterSecret event invokes this callback, which then clears itself so it runs at most
            // once.
            ShowJumpToReward = () =>
            {
                // The callback reads CurrentSecretInfo when it runs, not when it was created.
                tempList = GetAllCommonReward(CurrentSecretInfo);
                if (tempList != null && tempList.Count > 0)
                {
                    tempList.ForEach(item => { RewardHelper.GetReward(item, RewardSourceType.TeamSecret); });
                }

                Save();
                MessageHelper.ShowNormalText(content, "自动跳层", () => { RewardHelper.ShowCommonRewardPopup(tempList); });
                ShowJumpToReward = null;
            };
        }

        public void QuitSecret()
        {
            CurrentMonsterWaves = 0;
            Singleton<StageShell>.Instance.ExitSecret();
        }

        public List<CommonRewardData> GetCommonReward(TeamSecretInfo secret)
        {
            var rewardList = new List<CommonRewardData>();
            // The reward row is found by stage ID together with the current layer. Callers must
            // therefore use this before advancing the layer.
            var data = LocalData.Instance.SecretStageDataList.Find(t => t.ID == secret.ID && t.LayerID == secret.CurrentLayer);
            var goldNum = data.RewardGoldNum;
            rewardList.Add(new CommonRewardData(CommonRewardType.Gold, goldNum));
            var itemId = data.RewardItemID;
            var itemChance = data.ItemChance;
            // ItemChance is scaled by 100 to a percent here and compared against a roll of 0 to
            // 99.
            var percent = (int)(100 * itemChance);
            var randNum = UnityEngine.Random.Range(0, 100);
            if (randNum < percent)
            {
                var count = 1;
                // During the double-reward activity the item is granted as a stack of two.
                if (Singleton<EDActivityManager>.Instance.IsSecretRewardDouble)
                {
                    count = 2;
                }

                rewardList.Add(new CommonRewardData(CommonRewardType.Item, ItemManager.Instance.AllItemDic[itemId], count));
            }

            // Cards are handed straight to MagicCardManager here and are not part of the returned
            // list. Both drop IDs are rolled even though only the first is checked.
            if (data.Card1RandomID != 0)
            {
                var card1 = PetDropManager.Instance.GetRandomDrop(data.Card1RandomID).TheReward.GetCopy();
                var card2 = PetDropManager.Instance.GetRandomDrop(data.Card2RandomID).TheReward.GetCopy();
                if (Singleton<EDActivityManager>.Instance.IsSecretRewardDouble)
                {
                    // The value is unwrapped to int, doubled and wrapped back into ObscuredInt.
                    card1.Value = (ObscuredInt)((int)(card1.Value) * 2);
                    card2.Value = (ObscuredInt)((int)(card2.Value) * 2);
                }

                MagicCardManager.Instance.GetNewMagicCard(new MagicCardInfo(card1, card2));
            }

            return rewardList;
        }

        /// <summary>
        /// Uses the same percent roll as GetCommonReward but returns the item alone.
        /// GetAllCommonReward adds it with a count of 1 and no doubling.
        /// </summary>
        private ItemInfo GetRewardItem(SecretStageData data)
        {
            var itemId = data.RewardItemID;
            var itemChance = data.ItemChance;
            var percent = (int)(100 * itemChance);
            var randNum = UnityEngine.Random.Range(0, 100);
            if (randNum < percent)
            {
                return ItemManager.Instance.AllItemDic[itemId];
            }

            return null;
        }

        public List<CommonRewardData> GetAllCommonReward(TeamSecretInfo secret)
        {
            // Selects every layer strictly below the current one, meaning the layers skipped by a
            // jump. For example, current layer 5 selects layers 1 to 4.
            var dataList = LocalData.Instance.SecretStageDataList.FindAll(t => t.ID == secret.ID && t.LayerID < secret.CurrentLayer);
            if (dataList == null)
            {
                return null;
            }

            // Gold from all selected layers is merged into one entry, and a total of 0 adds no
            // gold entry.
            var allGold = 0;
            foreach (var data in dataList)
            {
                allGold += data.RewardGoldNum;
            }

            var rewardList = new List<CommonRewardData>();
            if (allGold > 0)
            {
                rewardList.Add(new CommonRewardData(CommonRewardType.Gold, allGold));
            }

            // Each layer rolls its own item chance, so several items can drop.
            foreach (var data in dataList)
            {
                var item = GetRewardItem(data);
                if (item != null)
                {
                    rewardList.Add(new CommonRewardData(CommonRewardType.Item, item, 1));
                }
            }

            // As in GetCommonReward, card drops are granted directly and are not returned in the
            // list.
            foreach (var data in dataList)
            {
                if (data.Card1RandomID != 0)
                {
                    var card1 = PetDropManager.Instance.GetRandomDrop(data.Card1RandomID).TheReward.GetCopy();
                    var card2 = PetDropManager.Instance.GetRandomDrop(data.Card2RandomID).TheReward.GetCopy();
                    if (Singleton<EDActivityManager>.Instance.IsSecretRewardDouble)
                    {
                        card1.Value = (ObscuredInt)((int)(card1.Value) * 2);
                        card2.Value = (ObscuredInt)((int)(card2.Value) * 2);
                    }

                    MagicCardManager.Instance.GetNewMagicCard(new MagicCardInfo(card1, card2));
                }
            }

            return rewardList;
        }

        private void SelectSecretFromBegin()
        {
            // Starting over means layer 1, a newly rolled boss and an immediate save.
            CurrentSecretInfo.CurrentLayer = 1;
            GetRandomBossID(CurrentSecretInfo);
            Save();
        }

        private void StartSecretStage()
        {
            FensaVel.UI.MMUIManager.Instance.OpenWindow("FightWindow");
        }

        private void GetRandomBossID(TeamSecretInfo info)
        {
            var data = LocalData.Instance.SecretStageDataList.Find(t => t.ID == info.ID && t.LayerID == info.CurrentLayer);
            // BossIDArray holds '#'-separated IDs, and one is chosen uniformly. For example,
            // "101#102#103" gives an index of 0 to 2.
            var bossIDList = data.BossIDArray.Split('#');
            var index = UnityEngine.Random.Range(0, bossIDList.Length);
            var bossID = int.Parse(bossIDList[index]);
            // The level comes from the layer's MonsterLevel, not from the boss entry.
            info.SetBossIDandLevel(bossID, data.MonsterLevel);
        }

        public bool TryGetIn()
        {
            // Entry is allowed only from the Null, ChallengeBoss or PrepairForBoss states. Any
            // other state shows a short wait message and returns false.
            if (Singleton<StageStateManager>.Instance.CurStageState == StageState.Null || Singleton<StageStateManager>.Instance.CurStageState == StageState.ChallengeBoss || Singleton<StageStateManager>.Instance.CurStageState == StageState.PrepairForBoss)
            {
                return true;
            }

            MessageHelper.ShowShortMessage(new[] {"请稍候"});
            return false;
        }

        public void StartSecret(TeamSecretInfo secret)
        {
            if (MyTeammate == null || MyTeammate.Power == 0)
            {
                FensaVel.UI.MMUIManager.Instance.OpenWindow("TeamPlayerPopup");
                return;
            }

            // GoSecretFight must set the layer and boss before the stage starts, since
            // GetSomeMonsters and GetSecretBoss read them.
            GoSecretFight(secret);
            StartSecretStage();
            Singleton<StageShell>.Instance.StartSecret();
        }

        public List<MonsterInfo> GetSomeMonsters()
        {
            var currentStageData = LocalData.Instance.SecretStageDataList.Find(t => t.ID == CurrentSecretInfo.ID && t.LayerID == CurrentSecretInfo.CurrentLayer);
            var monsterList = new List<MonsterInfo>();
            // The total is 3 to 5. The first type gets 1 to total minus 1, so both types appear at
            // least once. For example, a total of 4 and a roll of 3 gives three of the first
            // monster and one of the second.
            var secretMonstersNum = UnityEngine.Random.Range(3, 6);
            var monster1Num = UnityEngine.Random.Range(1, secretMonstersNum);
            var monster2Num = secretMonstersNum - monster1Num;
            var firstMonster = Singleton<MonsterManager>.Instance.MonsterList.Find(m => m.ID == currentStageData.MonsterID1);
            var secondMonster = Singleton<MonsterManager>.Instance.MonsterList.Find(m => m.ID == currentStageData.MonsterID2);
            for (var i = 0; i < monster1Num; i++)
            {
                // Copies are levelled so that the MonsterManager templates are left unchanged.
                var tempMonster = firstMonster.GetCopy();
                tempMonster.SetLevel(currentStageData.MonsterLevel);
                monsterList.Add(tempMonster);
            }

            for (var j = 0; j < monster2Num; j++)
            {
                var tempMonster = secondMonster.GetCopy();
                tempMonster.SetLevel(currentStageData.MonsterLevel);
                monsterList.Add(tempMonster);
            }

            return monsterList;
        }

        public List<MonsterInfo> GetSecretBoss()
        {
            var bossList = new List<MonsterInfo>();
            bossList.Clear();
            // The boss comes from the ID and level stored by GetRandomBossID or by a load.
            var bossInfo = Singleton<MonsterManager>.Instance.MonsterList.Find(m => m.ID == CurrentSecretInfo.CurrentBossID);
            var tempBoss = bossInfo.GetCopy();
            tempBoss.SetLevel(CurrentSecretInfo.CurrentBossLevel);
            bossList.Add(tempBoss);
            return bossList;
        }

        public void OnSecretMonsterClear()
        {
            // After two cleared waves the boss fight starts. The true argument is passed when the
            // current layer is the top layer or higher.
            CurrentMonsterWaves++;
            if (CurrentMonsterWaves == 2)
            {
                CurrentMonsterWaves = 0;
                if (CurrentSecretInfo.CurrentLayer >= CurrentSecretInfo.TotalLayer)
                {
                    Singleton<StageShell>.Instance.StartSecretBossFight(true);
                }
                else
                {
                    Singleton<StageShell>.Instance.StartSecretBossFight();
                }
            }
        }

        public void OnSecretBossClear()
        {
            // Rewards are computed before the layer advances, so they match the layer just
            // cleared.
            var rewardList = GetCommonReward(CurrentSecretInfo);

            // Below the top layer, the layer advances and a new boss is rolled. At the top, the
            // first full clear gives an egg and sets HasAllPass, and later clears give a gift.
            // Either way IsFinished is set, and the chest is shown 0.5 seconds later.
            if (CurrentSecretInfo.CurrentLayer < CurrentSecretInfo.TotalLayer)
            {
                CurrentSecretInfo.CurrentLayer++;
                GetRandomBossID(CurrentSecretInfo);
            }
            else if (CurrentSecretInfo.CurrentLayer == CurrentSecretInfo.TotalLayer)
            {
                if (CurrentSecretInfo.HasAllPass == false)
                {
                    Singleton<PetDrawingManager>.Instance.AddPetEgg(CurrentSecretInfo.EggDropId);
                    CurrentSecretInfo.HasAllPass = true;
                    MessageManager.Instance.CastEvent("Data", "ClearAllSecret");
                    TimeHelper.StartDelayAction(() =>
                    {
                        var eggList = Singleton<PetDrawingManager>.Instance.UsePetEgg();
                        RewardHelper.ShowPetChest(eggList, "PetEgg");
                    }, 0.5f);
                }
                else
                {
                    Singleton<PetDrawingManager>.Instance.AddPetGift(CurrentSecretInfo.GiftDropId);

                    TimeHelper.StartDelayAction(() =>
                    {
                        var giftList = Singleton<PetDrawingManager>.Instance.UsePetGift();
                        RewardHelper.ShowPetChest(giftList, "PetGift");
                    }, 0.5f);
                }

                CurrentSecretInfo.IsFinished = true;
            }

            //领取奖励
            foreach (var item in rewardList)
            {
                // Rewards are granted after the layer update, and the popup, event and save follow
                // in that order.
                RewardHelper.GetReward(item, RewardSourceType.TeamSecret);
            }

            RewardHelper.ShowCommonRewardPopup(rewardList, 0f, 4f);
            MessageManager.Instance.CastEvent("Data", "SecretLayerClear");
            Save();
        }

        public void Save()
        {
            var ssData = new SecretStageSaveData();
            ssData.lastTimeData = LastTimeSecretInfo.GetSecretSaveData();
            ssData.currentData = CurrentSecretInfo.GetSecretSaveData();
            // The teammate ID is written only when a teammate was chosen through the server reply.
            if (CurrentTeamMate != null)
            {
                ssData.TeammateUUID = CurrentTeamMate.HeroUUID;
            }

            ssData.IsResetAvailable = IsResetAvailable;
            var allData = new List<SecretSaveData>();
            foreach (var t in AllSecretInfoList)
            {
                allData.Add(t.GetSecretSaveData());
            }

            // The same two snapshots go to local storage under two keys and to the server.
            LocalSaveDataManager.Instance.SaveHeroData("_SecretTeamData", ssData);
            LocalSaveDataManager.Instance.SaveHeroData("_AllSecretData", allData);
            Singleton<ServerDataManager>.Instance.SaveTeamSecretData(ssData, allData);
        }

        [SingletonData("LoadData")]
        public void Load()
        {
            // Resetting first means that when no saved current stage matches, CurrentSecretInfo
            // stays with ID 0.
            CurrentSecretInfo = new TeamSecretInfo();

            var ssData = LocalSaveDataManager.Instance.LoadHeroData<SecretStageSaveData>("_SecretTeamData");
            var allData = LocalSaveDataManager.Instance.LoadHeroDataList<SecretSaveData>("_AllSecretData");
            if (allData != null)
            {
                // Each saved record is applied to the list entry with the same ID.
                allData.ForEach(t => { AllSecretInfoList.Find(m => m.ID == t.ID).LoadSaveData(t); });
            }

            if (ssData != null)
            {
                IsResetAvailable = ssData.IsResetAvailable;
                var tempLastTime = AllSecretInfoList.Find(t => t.ID == ssData.lastTimeData.ID);
                if (tempLastTime != null)
                {
                    // The last-time info is a detached copy, while the current info below is the
                    // list entry itself.
                    LastTimeSecretInfo = tempLastTime.GetCopy();
                    LastTimeSecretInfo.CurrentLayer = ssData.lastTimeData.CurrentLayer;
                }

                var tempCurrent = AllSecretInfoList.Find(t => t.ID == ssData.currentData.ID);
                if (tempCurrent != null)
                {
                    CurrentSecretInfo = tempCurrent;
                    CurrentSecretInfo.CurrentLayer = ssData.currentData.CurrentLayer;
                    CurrentSecretInfo.CurrentBossID = ssData.currentData.BossID;
                    CurrentSecretInfo.CurrentBossLevel = ssData.currentData.BossLevel;
                    CurrentSecretInfo.IsFinished = ssData.currentData.IsFinished;
                    CurrentSecretInfo.HasAllPass = ssData.currentData.HasAllPass;
                }

                if (!string.IsNullOrEmpty(ssData.TeammateUUID))
                {
                    MyTeammateUUID = ssData.TeammateUUID;
                }
            }
        }

        /// <summary>
        /// Mirrors Load but reads JSON from the server. Unlike Load, it does not reset
        /// CurrentSecretInfo first, so without a matching saved ID the previous current stage
        /// stays.
        /// </summary>
        public void LoadFromServer(JsonData data)
        {
            var teamSecretData = data["teamSecretData"];
            if (teamSecretData != null)
            {
                // Per-stage records are read from AllTeamSecretData and the shared state from
                // TeamSecretData, the same two parts that Save sends.
                var allData = JsonHelper.JsonToClasses<SecretSaveData>(teamSecretData["AllTeamSecretData"].ToString());
                if (allData != null)
                {
                    allData.ForEach(t => { AllSecretInfoList.Find(m => m.ID == t.ID).LoadSaveData(t); });
                }

                var ssData = JsonHelper.Deserialize<SecretStageSaveData>(teamSecretData["TeamSecretData"].ToString());
                IsResetAvailable = ssData.IsResetAvailable;
                var tempLastTime = AllSecretInfoList.Find(t => t.ID == ssData.lastTimeData.ID);
                if (tempLastTime != null)
                {
                    LastTimeSecretInfo = tempLastTime.GetCopy();
                    LastTimeSecretInfo.CurrentLayer = ssData.lastTimeData.CurrentLayer;
                }

                var tempCurrent = AllSecretInfoList.Find(t => t.ID == ssData.currentData.ID);
                if (tempCurrent != null)
                {
                    CurrentSecretInfo = tempCurrent;
                    CurrentSecretInfo.CurrentLayer = ssData.currentData.CurrentLayer;
                    CurrentSecretInfo.CurrentBossID = ssData.currentData.BossID;
                    CurrentSecretInfo.CurrentBossLevel = ssData.currentData.BossLevel;
                    CurrentSecretInfo.IsFinished = ssData.currentData.IsFinished;
                    CurrentSecretInfo.HasAllPass = ssData.currentData.HasAllPass;
                }

                if (!string.IsNullOrEmpty(ssData.TeammateUUID))
                {
                    MyTeammateUUID = ssData.TeammateUUID;
                }
            }
        }
    }
}
