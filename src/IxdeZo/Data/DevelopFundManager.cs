/*
 * Runs the growth fund: level goals built from the DevelopFundList rows, a one-time diamond
 * purchase that needs a minimum VIP level, and saving of the purchase flag together with each
 * goal's saved state. The constructor registers the fund's ActivityInfo with EDActivityManager, so
 * the server's activity list can open it by its button name. Progress arrives on the "Data"
 * channel: each LevelUp event, and the purchase itself, push the current hero level into every
 * goal. A goal counts as completed only while the fund is bought.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// One level goal of the growth fund: once the fund is bought, reaching the hero level
    /// TargetValue gives the reward.
    /// </summary>
    public class DevelopFundInfo : BaseActivityInfo
    {
        public DevelopFundInfo(EDActivityData data)
            : base(data)
        {
        }

        public override string ActivitySource
        {
            get { return "成长基金"; }
        }

        /// <summary>
        /// A goal reached before purchase is not completed. For example, CurrentValue 30 against
        /// TargetValue 20 still gives false until IsFundPurchase turns true.
        /// </summary>
        public override ObscuredBool IsCompleted
        {
            get { return Singleton<DevelopFundManager>.Instance.IsFundPurchase && CurrentValue >= TargetValue; }
        }
    }

    /// <summary>
    /// Saved fund state, locally as "_CommonFundData" and in "developFund" (CommonFundData).
    /// </summary>
    public class FundSaveClass
    {
        public bool IsFundPurchase;
    }

    /// <summary>
    /// The growth fund ("btn_fund"): bought once with diamonds by a VIP of level
    /// NeedPrivilege or more, it pays out at hero levels (rows of DevelopFundList).
    /// </summary>
    [LuaCallCSharp]
    [Hotfix(HotfixFlag.Stateless)]
    public class DevelopFundManager : Singleton<DevelopFundManager>
    {
        /// <summary>
        /// PurchaseFund compares PrivilegeManager.UserPrivilege against this value. A player at 1
        /// is offered the top-up window, while a player at 2 or more goes on to the diamond check.
        /// </summary>
        public const int NeedPrivilege = 2;

        private readonly ActivityInfo fundActivity;

        public DevelopFundManager()
        {
            AllDevelopFundInfo = new Dictionary<int, DevelopFundInfo>();
            // This entry is added to the hub in the constructor, so the server list can open it
            // under "btn_fund". The hub's HasNewActivity checks HasNewFund only while that entry
            // is open. AddActivity keeps the first entry registered under a button name.
            fundActivity = new ActivityInfo();
            fundActivity.ButtonName = "btn_fund";
            fundActivity.ActivityName = "成长基金";
            Singleton<EDActivityManager>.Instance.AddActivity(fundActivity);
        }

        public bool IsFundPurchase { get; private set; }

        public ObscuredInt FundPrice
        {
            get { return MonoSingleton<UniData>.Instance.DevelopFundPrice; }
        }

        public Dictionary<int, DevelopFundInfo> AllDevelopFundInfo { get; private set; }

        /// <summary>
        /// A goal is reached and not taken.
        /// </summary>
        public bool HasNewFund
        {
            get { return BaseActivityInfo.HasClaimable(AllDevelopFundInfo.Values); }
        }

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, "Data");
        }

        public void EventHandler(string key, Hashtable hash)
        {
            if (key == "LevelUp" && User.Me != null && User.Me.CurHero != null)
            {
                // The level is read from the current hero, not from the event's hash, so every
                // goal's CurrentValue becomes the hero's current level.
                SetFundValue((int)User.Me.CurHero.CurLevel);
            }
        }

        [SingletonData("Init", "IxdeZo.Data.ItemManager.InitLocalData",
            "IxdeZo.Data.EquipManager.InitLocalData",
            "IxdeZo.Data.GeniusManager.InitLocalData",
            "IxdeZo.Data.JewelManager.InitLocalData",
            "IxdeZo.Data.PetManager.InitLocalData")]
        public override void InitLocalData()
        {
            BaseActivityInfo.Fill(AllDevelopFundInfo, MonoSingleton<LocalData>.Instance.DevelopFundList, row => new DevelopFundInfo(row));
        }

        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            // A new hero starts with the fund unbought and every goal unclaimed at 0. Nothing is
            // saved at this step.
            IsFundPurchase = false;
            foreach (var info in AllDevelopFundInfo.Values)
            {
                info.ResetReceived();
                info.CurrentValue = 0;
            }
        }

        /// <summary>
        /// Pushes the hero level into every goal.
        /// </summary>
        public void SetFundValue(int level)
        {
            BaseActivityInfo.SetAllCurrentValue(AllDevelopFundInfo.Values, level);
        }

        /// <summary>
        /// Buys the fund with diamonds; needs VIP NeedPrivilege.
        /// </summary>
        public void PurchaseFund()
        {
            // The checks run in order: already bought, then VIP level, then diamond cost. The
            // purchase goes on only when RewardHelper.IsCostAvailable returns true.
            if (IsFundPurchase)
            {
                MessageHelper.ShowShortMessage("已经购买过成长基金！");
                return;
            }
            if (Singleton<PrivilegeManager>.Instance.UserPrivilege < NeedPrivilege)
            {
                Action go = () => { Singleton<FensaVel.UI.MMUIManager>.Instance.OpenWindow("EDPurchasePopup"); };
                MessageHelper.ShowNormalMessage("VIP等级不足，是否前往充值？", go);
                return;
            }
            if (!RewardHelper.IsCostAvailable(UsedItemType.Diamond, FundPrice, "成长基金"))
            {
                return;
            }
            IsFundPurchase = true;
            if (User.Me != null && User.Me.CurHero != null)
            {
                // Goal values are pushed right after buying, so levels the hero has already passed
                // count as completed without waiting for the next LevelUp.
                SetFundValue((int)User.Me.CurHero.CurLevel);
            }
            // The flag and the goals are saved before PurchaseDevelopFund is cast.
            Save();
            Singleton<MessageManager>.Instance.CastEvent("Data", "PurchaseDevelopFund");
        }

        public void Save()
        {
            FundSaveClass common = new FundSaveClass() { IsFundPurchase = IsFundPurchase };
            List<EDActivitySaveData> list = BaseActivityInfo.SaveList(AllDevelopFundInfo.Values);
            // The two local keys and the server copy are written from the same two objects, so all
            // three hold the same state.
            LocalSaveDataManager.Instance.SaveHeroData("_CommonFundData", common);
            LocalSaveDataManager.Instance.SaveHeroData("_CommonFundDataList", list);
            Singleton<ServerDataManager>.Instance.SaveDevelopFundData(common, list);
        }

        private void SetSaveData(FundSaveClass common, List<EDActivitySaveData> list)
        {
            if (common != null)
            {
                // When no common record was saved, IsFundPurchase keeps its current value. The
                // goal list still goes to LoadList.
                IsFundPurchase = common.IsFundPurchase;
            }
            BaseActivityInfo.LoadList(AllDevelopFundInfo, list);
        }

        [SingletonData("LoadData")]
        public void Load()
        {
            SetSaveData(LocalSaveDataManager.Instance.LoadHeroData<FundSaveClass>("_CommonFundData"),
                LocalSaveDataManager.Instance.LoadHeroDataList<EDActivitySaveData>("_CommonFundDataList"));
        }

        public void LoadFromServer(JsonData data)
        {
            // Without a "developFund" field nothing changes. Inside that field either part may be
            // missing, and a missing part reaches SetSaveData as null.
            if (!((IDictionary)data).Contains("developFund"))
            {
                return;
            }
            JsonData saved = data["developFund"];
            FundSaveClass common = null;
            List<EDActivitySaveData> list = null;
            if (((IDictionary)saved).Contains("CommonFundData"))
            {
                common = JsonHelper.Deserialize<FundSaveClass>(saved["CommonFundData"].ToString());
            }
            if (((IDictionary)saved).Contains("CommonFundDataList"))
            {
                list = JsonHelper.JsonToClasses<EDActivitySaveData>(saved["CommonFundDataList"].ToString());
            }
            SetSaveData(common, list);
        }
    }
}
