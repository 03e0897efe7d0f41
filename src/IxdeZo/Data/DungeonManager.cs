/*
 * Keeps every dungeon's level definitions, grouped by dungeon id, and applies the results of
 * clearing or rushing the level in CurSelect to the current hero. InitLocalData fills
 * AllDungeonList from LocalData.DungeonDataList. IsDungeonUnlocked and GetFarthestDungeonName read
 * that table against the hero's progress. OnDungeonStageClear and OnDungeonRush both need
 * CurSelect set first, and both pay out through GetDungeonClearReward. Each member first checks
 * its static DelegateBridge: when it is set, the XLua hotfix runs instead of the C# body.
 */
namespace IxdeZo.Data
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using XLua;

    [XLua.Hotfix(XLua.HotfixFlag.Stateless), XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public class DungeonManager : Singleton<DungeonManager>
    {
        // Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DungeonInfo curSelect;
        /// <summary>
        /// Key is a dungeon id from 1 up to the highest id in LocalData, and each value holds the
        /// DungeonInfo entries for that dungeon's levels. An id with no data rows still gets a key,
        /// with an empty list.
        /// </summary>
        public Dictionary<int, List<DungeonInfo>> AllDungeonList;

        /// <summary>
        /// One hotfix bridge per member. A null bridge means the C# body below runs.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_get_CurSelect;
        private static DelegateBridge __Hotfix0_set_CurSelect;
        private static DelegateBridge __Hotfix0_InitLocalData;
        private static DelegateBridge __Hotfix0_IsDungeonUnlocked;
        private static DelegateBridge __Hotfix0_OnDungeonStageClear;
        private static DelegateBridge __Hotfix0_OnDungeonRush;
        private static DelegateBridge __Hotfix0_GetDungeonClearReward;
        private static DelegateBridge __Hotfix0_GetFarthestDungeonName;

        /// <summary>
        /// Unlike the methods, the constructor always runs its own body, then calls the bridge
        /// afterwards, so hotfix code receives an already created AllDungeonList.
        /// </summary>
        public DungeonManager()
        {
            this.AllDungeonList = new Dictionary<int, List<DungeonInfo>>();
            DelegateBridge bridge = _c__Hotfix0_ctor;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp9(this);
            }
        }

        /// <summary>
        /// Call this once per instance. A second call makes Dictionary.Add throw, because keys 1
        /// and up already exist.
        /// </summary>
        [SingletonData("Init", new string[] { "IxdeZo.Data.ItemManager.InitLocalData" })]
        public override void InitLocalData()
        {
            DelegateBridge bridge = __Hotfix0_InitLocalData;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp9(this);
            }
            else
            {
                // Takes the last row's DungeonId as the highest id, which relies on
                // DungeonDataList ending with the highest dungeon. An empty list gives index -1,
                // and the indexer below throws.
                int index = MonoSingleton<LocalData>.Instance.DungeonDataList.Count - 1;
                for (int i = 1; i <= MonoSingleton<LocalData>.Instance.DungeonDataList[index].DungeonId; i++)
                {
                    // Example: rows with DungeonId 2 at levels 1–5 give AllDungeonList[2] five
                    // DungeonInfo entries, in list order.
                    List<DungeonData> list = MonoSingleton<LocalData>.Instance.DungeonDataList.FindAll(d => d.DungeonId == i);
                    List<DungeonInfo> duInfoList = new List<DungeonInfo>();
                    list.ForEach(duData => duInfoList.Add(new DungeonInfo(duData)));
                    this.AllDungeonList.Add(i, duInfoList);
                }
            }
        }

        public bool IsDungeonUnlocked(int duId)
        {
            DelegateBridge bridge = __Hotfix0_IsDungeonUnlocked;
            // The comparison is strict, and it uses the unlock stage of the first level in the
            // list. With UnlockStageId 10, the hero needs CurMaxStage 11 or more. An unknown duId
            // throws KeyNotFoundException, and an empty list throws at [0].
            return ((bridge != null) ? bridge.__Gen_Delegate_Imp248(this, duId) : (User.Me.CurHero.CurMaxStage > this.AllDungeonList[duId][0].UnlockStageId));
        }

        public void OnDungeonRush()
        {
            DelegateBridge bridge = __Hotfix0_OnDungeonRush;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp9(this);
            }
            else
            {
                // The daily rush count is spent before the reward is granted. It is not checked
                // against zero here.
                Singleton<DailyDataManager>.Instance.LeftDungeonStageRushTime--;
                this.GetDungeonClearReward();
                Singleton<MessageManager>.Instance.CastEvent("Stage", "DungeonStageRush");
                // Reads CurSelect after the reward, so it still has to refer to the rushed level
                // at this point.
                MonoSingleton<ServerManager>.Instance.UserBehavior("扫荡魔塔", "魔塔ID:" + this.CurSelect.DungeonId.ToString() + " 等级ID:" + this.CurSelect.LevelId.ToString());
            }
        }

        /// <summary>
        /// Shared by clear and rush. Rolls each item drop, then adds bonus-scaled exp and gold to
        /// the current hero, and shows everything gained in one popup.
        /// </summary>
        private void GetDungeonClearReward()
        {
            DelegateBridge bridge = __Hotfix0_GetDungeonClearReward;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp9(this);
            }
            else
            {
                List<CommonRewardData> rewardList = new List<CommonRewardData>();
                foreach (KeyValuePair<ItemInfo, float> pair in this.CurSelect.ItemDropChanceDic)
                {
                    ItemInfo itemInfo = pair.Key;
                    float randomSeed = pair.Value;
                    // Unity's integer Random.Range excludes its maximum, so this yields 1 to 100.
                    int randomValue = UnityEngine.Random.Range(1, 0x65);
                    // A drop chance of 0.25 gives a threshold of 25, and 25 of the 100 possible
                    // rolls pass, so 25%. A chance of 1 or more always passes.
                    if (randomValue <= (randomSeed * 100f))
                    {
                        User.Me.CurHero.AddNewItem(itemInfo, 1);
                        rewardList.Add(new CommonRewardData(CommonRewardType.Item, itemInfo, 1));
                        // The logged count is the hero's total for that item after the AddNewItem
                        // above.
                        IxviVexDataLog.LogItemProduce(itemInfo.ID, itemInfo.Name, 1, (int)User.Me.CurHero.ItemInfoList[itemInfo], RewardSourceType.DungeonStage);
                    }
                }
                // Example: ClearExp 50 with ExtraExp 0.1 adds 55 exp.
                User.Me.CurHero.AddExp(this.CurSelect.ClearExp * (1f + BonusManager.BonusDic[BonusEnum.ExtraExp]));
                // Example: ClearGold 100 with ExtraGold 0.25 gives 125 gold. The hero gets the
                // float amount, but the popup shows it truncated by the int cast.
                float goldNum = this.CurSelect.ClearGold * (1f + BonusManager.BonusDic[BonusEnum.ExtraGold]);
                HeroInfo curHero = User.Me.CurHero;
                curHero.Gold = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)(curHero.Gold + goldNum);
                rewardList.Add(new CommonRewardData(CommonRewardType.Gold, (int)goldNum));
                RewardHelper.ShowCommonRewardPopup(rewardList, 0f, 0f);
            }
        }

        /// <summary>
        /// Returns the name of the last unlocked dungeon in DungeonPassList enumeration order, or
        /// an empty string when none is unlocked.
        /// </summary>
        public string GetFarthestDungeonName()
        {
            DelegateBridge bridge = __Hotfix0_GetFarthestDungeonName;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp24(this);
            }
            string farthestDungeonName = string.Empty;
            // DungeonPassList maps a dungeon id to the level stored by OnDungeonStageClear, which
            // is the cleared level plus one.
            using (Dictionary<int, int>.Enumerator enumerator = User.Me.CurHero.DungeonPassList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<int, int> current = enumerator.Current;
                    if (this.IsDungeonUnlocked(current.Key))
                    {
                        List<DungeonInfo> list = this.AllDungeonList[current.Key];
                        DungeonInfo dungeonInfo = list.Find(dungeon => dungeon.LevelId == current.Value);
                        // After the final level is cleared, the stored value points past the list.
                        // Example: a dungeon with levels 1–5 stores 6, no entry matches, and the
                        // last entry is used instead.
                        if (dungeonInfo == null)
                        {
                            dungeonInfo = list[list.Count - 1];
                        }
                        farthestDungeonName = dungeonInfo.Name;
                    }
                }
            }
            return farthestDungeonName;
        }

        /// <summary>
        /// Applies a first-time or repeat clear of CurSelect: it advances progress, grants rewards,
        /// raises events and saves. Rewards are paid even on a replay that does not advance
        /// progress.
        /// </summary>
        public void OnDungeonStageClear()
        {
            DelegateBridge bridge = __Hotfix0_OnDungeonStageClear;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp9(this);
            }
            else
            {
                // Progress only moves forward. Replaying level 2 while 4 is stored changes nothing
                // here, and a missing dungeon key throws KeyNotFoundException.
                if (User.Me.CurHero.DungeonPassList[this.CurSelect.DungeonId] <= this.CurSelect.LevelId)
                {
                    // Only the first clear of level 1 (stored value still 1) unlocks the dungeon's
                    // artifact. That stored value becomes 2 in the next step, so the unlock cannot
                    // repeat.
                    if ((this.CurSelect.LevelId == 1) && (User.Me.CurHero.DungeonPassList[this.CurSelect.DungeonId] == 1))
                    {
                        User.Me.CurHero.UnlockArtifact(this.CurSelect.DungeonId);
                    }
                    User.Me.CurHero.DungeonPassList[this.CurSelect.DungeonId] = this.CurSelect.LevelId + 1;
                }
                // Level 5 alone raises the CheckArtifact event, on every clear of that level.
                if (this.CurSelect.LevelId == 5)
                {
                    Singleton<MessageManager>.Instance.CastEvent("Data", "CheckArtifact");
                }
                this.GetDungeonClearReward();
                // The analytics key joins dungeon and level ids with a dot, for example "3.2".
                DataAnalysisManager.SharedInstance.OnDungeonCompleted(string.Format("{0}.{1}", this.CurSelect.DungeonId.ToString(), this.CurSelect.LevelId.ToString()));
                Singleton<MessageManager>.Instance.CastEvent("Stage", "DungeonStageClear");
                // Saving runs last, so the stored data includes the progress and rewards applied
                // above.
                User.Me.CurHero.SaveDungeonData();
            }
        }

        /// <summary>
        /// Null until set by a caller. OnDungeonStageClear, OnDungeonRush and GetDungeonClearReward
        /// all dereference it.
        /// </summary>
        public DungeonInfo CurSelect
        {
            get
            {
                DelegateBridge bridge = __Hotfix0_get_CurSelect;
                return ((bridge != null) ? bridge.__Gen_Delegate_Imp247(this) : this.curSelect);
            }
            set
            {
                DelegateBridge bridge = __Hotfix0_set_CurSelect;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp10(this, value);
                }
                else
                {
                    this.curSelect = value;
                }
            }
        }
    }
}
