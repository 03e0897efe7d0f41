using System;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;

namespace IxdeZo.Data
{
    /// <summary>
    /// Counts of what the player has done with the current hero, read by the tasks, the guides and
    /// the price and reward formulas. MaxStage is the furthest stage ever cleared and survives an
    /// upgrade or rebirth; the other counts start again then (ResetWhenUpgradeOrRevive), except the
    /// lifetime fast-fight and gold-purchase totals.
    /// </summary>
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    public class GameStatisticsData : Singleton<GameStatisticsData>
    {
        private const string SaveKey = "_GameStatistics";

        private ObscuredInt maxStage;
        private ObscuredInt refineNum;
        private ObscuredInt meltEquipNum;
        private ObscuredInt fastFightNum;
        private ObscuredInt totalFastFightNum;
        private ObscuredInt duelNum;
        private ObscuredInt buildEquipNum;
        private ObscuredInt purchaseGoldNum;

        /// <summary>
        /// The furthest stage reached; it follows the current hero's CurMaxStage upwards.
        /// </summary>
        public ObscuredInt MaxStage
        {
            get
            {
                if (User.Me.CurHero != null && (int)User.Me.CurHero.CurMaxStage > (int)maxStage)
                {
                    maxStage = User.Me.CurHero.CurMaxStage;
                }
                return maxStage;
            }
        }

        public ObscuredInt RefineNum { get { return refineNum; } }
        public ObscuredInt MeltEquipNum { get { return meltEquipNum; } }
        public ObscuredInt FastFightNum { get { return fastFightNum; } }
        public ObscuredInt TotalFastFightNum { get { return totalFastFightNum; } }
        public ObscuredInt DuelNum { get { return duelNum; } }
        public ObscuredInt BuildEquipNum { get { return buildEquipNum; } }
        public ObscuredInt PurchaseGoldNum { get { return purchaseGoldNum; } }

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            Singleton<MessageManager>.Instance.AddListener(OnDataEvent, "Data");
        }

        /// <summary>
        /// Counts the actions the other managers announce on the "Data" channel.
        /// </summary>
        private void OnDataEvent(string keyName, Hashtable hash)
        {
            switch (keyName)
            {
                case "FastFight":
                    fastFightNum++;
                    totalFastFightNum++;
                    break;
                case "BuildAEquip":
                    buildEquipNum++;
                    break;
                case "endPvp":
                    duelNum++;
                    break;
                case "buyGoldOnce":
                    purchaseGoldNum++;
                    break;
                case "buyGoldFive":
                    purchaseGoldNum += 5;
                    break;
                case "Refine":
                case "OneKeyRefine":
                case "QuickRefine":
                    refineNum++;
                    break;
                case "Melt":
                    meltEquipNum++;
                    break;
                default:
                    return;
            }
            Save();
        }

        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            maxStage = 0;
            refineNum = 0;
            meltEquipNum = 0;
            fastFightNum = 0;
            totalFastFightNum = 0;
            duelNum = 0;
            buildEquipNum = 0;
            purchaseGoldNum = 0;
        }

        /// <summary>
        /// An upgrade or rebirth starts the hero's run again: the per-run counts go back to 0.
        /// </summary>
        public void ResetWhenUpgradeOrRevive()
        {
            // Take the stage reached so far into MaxStage before the hero's stage goes back.
            maxStage = MaxStage;
            refineNum = 0;
            meltEquipNum = 0;
            fastFightNum = 0;
            duelNum = 0;
            buildEquipNum = 0;
        }

        private GameStatisticsSaveData GetSaveData()
        {
            return new GameStatisticsSaveData
            {
                MaxStage = MaxStage,
                RefineNum = refineNum,
                MeltEquipNum = meltEquipNum,
                FastFightNum = fastFightNum,
                TotalFastFightNum = totalFastFightNum,
                DuelNum = duelNum,
                BuildEquipNum = buildEquipNum,
                PurchaseGoldNum = purchaseGoldNum,
            };
        }

        private void SetSaveData(GameStatisticsSaveData data)
        {
            if (data == null)
            {
                return;
            }
            maxStage = data.MaxStage;
            refineNum = data.RefineNum;
            meltEquipNum = data.MeltEquipNum;
            fastFightNum = data.FastFightNum;
            totalFastFightNum = data.TotalFastFightNum;
            duelNum = data.DuelNum;
            buildEquipNum = data.BuildEquipNum;
            purchaseGoldNum = data.PurchaseGoldNum;
        }

        /// <summary>
        /// Saves locally and to the server, and returns what was saved (the upgrade and rebirth
        /// requests carry it too).
        /// </summary>
        public GameStatisticsSaveData Save()
        {
            var data = GetSaveData();
            LocalSaveDataManager.Instance.SaveHeroData(SaveKey, data);
            Singleton<ServerDataManager>.Instance.SaveServerGameStatistics(data);
            return data;
        }

        [SingletonData("LoadData")]
        public void Load()
        {
            SetSaveData(LocalSaveDataManager.Instance.LoadHeroData<GameStatisticsSaveData>(SaveKey));
        }

        public void LoadServerSaveData(JsonData data)
        {
            if (!((IDictionary)data).Contains("gameStatisticData"))
            {
                return;
            }
            JsonData saved = data["gameStatisticData"];
            if (((IDictionary)saved).Contains("GameStatisticData"))
            {
                SetSaveData(JsonHelper.Deserialize<GameStatisticsSaveData>(saved["GameStatisticData"].ToString()));
            }
        }
    }
}
