/*
 * Keeps the current hero's DailyCommonData in memory behind properties whose setters save it
 * locally and send it to the server. What is still allowed today is worked out as the privilege
 * limit minus the used count. Life cycle hooks start a fresh day, load from local storage or the
 * server JSON, and reset on a new day. The new day is signalled by the AccountManager reply or the
 * server push. A reset only marks refreshPending, and ConfirmRefresh writes the new counters.
 * Purchases and refreshes check what is left, charge diamonds through RewardHelper, advance the
 * counters and save.
 */
using System;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;

namespace IxdeZo.Data
{
    /// <summary>
    /// The current hero's daily counters (DailyCommonData): the free sweeps, dungeon sweeps, arena
    /// fights and friend-coin gifts left today, and how often each paid purchase or refresh was used
    /// today. How many purchases a day allows comes from the player's privilege row. The server says
    /// when a new day has begun (needRefreshCommonData in the login/refresh reply, or the
    /// needRefreshCommonData push); the counters then start again and ConfirmRefresh saves them.
    /// </summary>
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    public class DailyDataManager : Singleton<DailyDataManager>
    {
        /// <summary>
        /// The key passed to SaveHeroData and LoadHeroData.
        /// </summary>
        private const string SaveKey = "_DailyCommonData";

        // The free allowances each day starts with.
        private const int DailyStageRushTime = 10;
        private const int DailyDungeonStageRushTime = 3;
        private const int DailyPvpRushTime = 5;
        private const int DailyFriCoinSendTime = 20;
        private const int DailyFriCoinReceiveTime = 20;

        // What one purchase adds.
        private const int StageRushTimesPerPurchase = 10;
        /// <summary>
        /// Added to the matching Left* allowance on each purchase; for example, a dungeon purchase
        /// adds 1 sweep and an arena purchase adds 5 fights.
        /// </summary>
        private const int DungeonStageRushTimesPerPurchase = 1;
        private const int PvpRushTimesPerPurchase = 5;

        /// <summary>
        /// Set by a daily reset and cleared by ConfirmRefresh, which saves the reset counters.
        /// </summary>
        private bool refreshPending;

        public DailyDataManager()
        {
            // Starts with a full new day, so DailyCommonData is not null even before any load or
            // init hook runs.
            DailyCommonData = NewDayData();
        }

        /// <summary>
        /// This instance is replaced whole on reset and load, and every counter property reads and
        /// writes through whichever instance is current.
        /// </summary>
        public DailyCommonData DailyCommonData { get; set; }

        /// <summary>
        /// The player's privilege row; it sets today's purchase and refresh limits.
        /// </summary>
        public PrivilegeDataInfo PrivilegeData
        {
            // Read on each access, so every limit check uses the privilege row as it is at that
            // moment.
            get { return Singleton<PrivilegeManager>.Instance.Privilege; }
        }

        #region counters

        /// <summary>
        /// Each setter writes the value and then calls Save. So every single change is stored
        /// locally and sent to the server, unless no hero is selected.
        /// </summary>
        public ObscuredInt LeftStageRushTime
        {
            get { return DailyCommonData.LeftStageRushTime; }
            set { DailyCommonData.LeftStageRushTime = value; Save(); }
        }

        public ObscuredInt LeftDungeonStageRushTime
        {
            get { return DailyCommonData.LeftDungeonStageRushTime; }
            set { DailyCommonData.LeftDungeonStageRushTime = value; Save(); }
        }

        public ObscuredInt LeftPvpRushTime
        {
            get { return DailyCommonData.LeftPvpRushTime; }
            set { DailyCommonData.LeftPvpRushTime = value; Save(); }
        }

        public ObscuredInt LeftFriCoinSendTime
        {
            get { return DailyCommonData.LeftFriCoinSendTime; }
            set { DailyCommonData.LeftFriCoinSendTime = value; Save(); }
        }

        public ObscuredInt LeftFriCoinReceiveTime
        {
            get { return DailyCommonData.LeftFriCoinReceiveTime; }
            set { DailyCommonData.LeftFriCoinReceiveTime = value; Save(); }
        }

        public ObscuredInt PurchaseGoldTime_Num
        {
            get { return DailyCommonData.PurchaseGoldTime_Num; }
            set { DailyCommonData.PurchaseGoldTime_Num = value; Save(); }
        }

        public ObscuredInt StageRushBuyTime_Num
        {
            get { return DailyCommonData.StageRushBuyTime_Num; }
            set { DailyCommonData.StageRushBuyTime_Num = value; Save(); }
        }

        public ObscuredInt DungeonStageRushBuyTime_Num
        {
            get { return DailyCommonData.DungeonStageRushBuyTime_Num; }
            set { DailyCommonData.DungeonStageRushBuyTime_Num = value; Save(); }
        }

        public ObscuredInt PvpBuyTimes_Num
        {
            get { return DailyCommonData.PvpBuyTimes_Num; }
            set { DailyCommonData.PvpBuyTimes_Num = value; Save(); }
        }

        public ObscuredInt BlackStoreTimes_Num
        {
            get { return DailyCommonData.BlackStoreTimes_Num; }
            set { DailyCommonData.BlackStoreTimes_Num = value; Save(); }
        }

        public ObscuredInt BuildTime_Num
        {
            get { return DailyCommonData.BuildTime_Num; }
            set { DailyCommonData.BuildTime_Num = value; Save(); }
        }

        public ObscuredInt FastFightTime_Num
        {
            get { return DailyCommonData.FastFightTime_Num; }
            set { DailyCommonData.FastFightTime_Num = value; Save(); }
        }

        public ObscuredInt RefreshPetTime_num
        {
            get { return DailyCommonData.RefreshPetTime_num; }
            set { DailyCommonData.RefreshPetTime_num = value; Save(); }
        }

        public ObscuredInt PetDrawingOnceTimes
        {
            get { return DailyCommonData.PetDrawingOnceTimes; }
            set { DailyCommonData.PetDrawingOnceTimes = value; Save(); }
        }

        public ObscuredInt GuildTaskRefreshTimes
        {
            get { return DailyCommonData.GuildTaskRefreshTimes; }
            set { DailyCommonData.GuildTaskRefreshTimes = value; Save(); }
        }

        public ObscuredInt GuildStoreRefreshTime
        {
            get { return DailyCommonData.GuildStoreRefreshTime; }
            set { DailyCommonData.GuildStoreRefreshTime = value; Save(); }
        }

        public ObscuredInt WorldStoreRefreshTime
        {
            get { return DailyCommonData.WorldStoreRefreshTime; }
            set { DailyCommonData.WorldStoreRefreshTime = value; Save(); }
        }

        public ObscuredInt DressStoreRefreshTime
        {
            get { return DailyCommonData.DressStoreRefreshTime; }
            set { DailyCommonData.DressStoreRefreshTime = value; Save(); }
        }

        #endregion

        #region what is left today

        /// <summary>
        /// Each value in this region is computed on every read from the privilege row and today's
        /// used count; none of them is stored.
        /// </summary>
        public ObscuredInt LeftPurchaseGoldTime
        {
            get { return Left(PrivilegeData.PurchaseGoldTime, PurchaseGoldTime_Num); }
        }

        public ObscuredInt LeftStageRushBuyTime
        {
            get { return Left(PrivilegeData.StageRushBuyTime, StageRushBuyTime_Num); }
        }

        public ObscuredInt LeftDungeonStageRushBuyTime
        {
            get { return Left(PrivilegeData.DungeonStageRushBuyTime, DungeonStageRushBuyTime_Num); }
        }

        public ObscuredInt LeftPvpBuyTime
        {
            get { return Left(PrivilegeData.PvpBuyTime, PvpBuyTimes_Num); }
        }

        public ObscuredInt LeftBlackStoreTime
        {
            get { return Left(PrivilegeData.BlackStoreRefreshTime, BlackStoreTimes_Num); }
        }

        public ObscuredInt LeftBuildTime
        {
            get { return Left(PrivilegeData.BuildTime, BuildTime_Num); }
        }

        public ObscuredInt LeftFastFightTime
        {
            get { return Left(PrivilegeData.FastFightTime, FastFightTime_Num); }
        }

        public ObscuredInt LeftGuildStoreRefresh
        {
            get { return Left(PrivilegeData.GuildStoreRefreshTime, GuildStoreRefreshTime); }
        }

        /// <summary>
        /// The privilege table has one store-refresh limit; the world store shares the guild store's.
        /// </summary>
        public ObscuredInt LeftWorldStoreRefresh
        {
            get { return Left(PrivilegeData.GuildStoreRefreshTime, WorldStoreRefreshTime); }
        }

        /// <summary>
        /// Example: a limit of 3 with 2 used gives 1, and with 5 used gives 0 instead of -2, so
        /// callers can test left &lt;= 0.
        /// </summary>
        private static int Left(int limit, int used)
        {
            return Math.Max(0, limit - used);
        }

        #endregion

        #region life cycle

        [SingletonData("Init")]
        public override void InitLocalData()
        {
            // Resets in memory only; nothing is saved here.
            DailyCommonData = NewDayData();
        }

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            // The account reply handler checks its flag first, while the server push resets
            // without any check.
            Singleton<AccountManager>.Instance.ResetEvent += HandleResetEvent;
            MonoSingleton<ServerManager>.Instance.DailyCommonRefreshServer += ResetDailyData;
        }

        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            // A newly created hero starts with full allowances, and that state is saved at once.
            DailyCommonData = NewDayData();
            Save();
        }

        /// <summary>
        /// The create/select/refresh reply says whether a new day has begun since the last visit.
        /// </summary>
        private void HandleResetEvent(JsonData data)
        {
            // The key is checked first, so a reply without it leaves the counters unchanged.
            if (((IDictionary)data).Contains("needRefreshCommonData") && (bool)data["needRefreshCommonData"])
            {
                ResetDailyData();
            }
        }

        /// <summary>
        /// A new day: every allowance is full again and no purchase has been used.
        /// </summary>
        public void ResetDailyData()
        {
            // Replaces the counters without saving, and refreshPending lets the next
            // ConfirmRefresh write them. Any counter setter called before that would also save
            // them, since every setter saves.
            DailyCommonData = NewDayData();
            refreshPending = true;
        }

        /// <summary>
        /// Called once the reply or push that began the new day has been handled: the reset
        /// counters are saved locally and on the server.
        /// </summary>
        public void ConfirmRefresh()
        {
            // With no pending reset this returns at once, so a repeated call writes nothing and
            // casts no event.
            if (!refreshPending)
            {
                return;
            }
            refreshPending = false;
            Save();
            // Casts the same event that a successful purchase casts.
            Singleton<MessageManager>.Instance.CastEvent("Data", "purchaseTimeSuccess");
        }

        /// <summary>
        /// Only the five Left* allowances get values; every used count stays at 0 from the default
        /// constructor.
        /// </summary>
        private static DailyCommonData NewDayData()
        {
            return new DailyCommonData
            {
                LeftStageRushTime = DailyStageRushTime,
                LeftDungeonStageRushTime = DailyDungeonStageRushTime,
                LeftPvpRushTime = DailyPvpRushTime,
                LeftFriCoinSendTime = DailyFriCoinSendTime,
                LeftFriCoinReceiveTime = DailyFriCoinReceiveTime,
            };
        }

        public void Save()
        {
            // Nothing to save before a hero is chosen.
            if (User.Me.CurHero == null || string.IsNullOrEmpty(User.Me.CurHero.HeroUUID))
            {
                return;
            }
            // Converted once, and the same object goes to both local storage and the server.
            var data = DailyCommonData.GetSaveData();
            LocalSaveDataManager.Instance.SaveHeroData(SaveKey, data);
            Singleton<ServerDataManager>.Instance.SaveDailyResetData(data);
        }

        [SingletonData("LoadData")]
        public void Load()
        {
            var data = LocalSaveDataManager.Instance.LoadHeroData<DailyCommonSaveData>(SaveKey);
            // With no local save, a fresh day is used, so counters from an earlier load never
            // carry over.
            DailyCommonData = data != null ? new DailyCommonData(data) : NewDayData();
        }

        public void LoadServerData(JsonData serverJsonData)
        {
            // If the server JSON has no dailyResetData, the counters start as a fresh day.
            if (!((IDictionary)serverJsonData).Contains("dailyResetData"))
            {
                DailyCommonData = NewDayData();
                return;
            }
            JsonData saved = serverJsonData["dailyResetData"];
            // The inner DailyResetData value is turned to text with ToString and deserialized. If
            // that inner key is missing, data is null and a fresh day is used too.
            var data = ((IDictionary)saved).Contains("DailyResetData")
                ? JsonHelper.Deserialize<DailyCommonSaveData>(saved["DailyResetData"].ToString())
                : null;
            DailyCommonData = data != null ? new DailyCommonData(data) : NewDayData();
        }

        #endregion

        #region purchases

        /// <summary>
        /// Buys more sweeps, dungeon sweeps or arena fights for diamonds, after the player confirms
        /// the price in the purchase popup; when today's purchases are used up, says so instead.
        /// </summary>
        public void PurchaseTimes(PurchaseTimesType type)
        {
            // used selects the price tier and left counts the remaining purchases; any other type
            // returns without a message.
            int used;
            int left;
            switch (type)
            {
                case PurchaseTimesType.Stage:
                    used = StageRushBuyTime_Num;
                    left = LeftStageRushBuyTime;
                    break;
                case PurchaseTimesType.Dungeon:
                    used = DungeonStageRushBuyTime_Num;
                    left = LeftDungeonStageRushBuyTime;
                    break;
                case PurchaseTimesType.Pvp:
                    used = PvpBuyTimes_Num;
                    left = LeftPvpBuyTime;
                    break;
                default:
                    return;
            }
            if (left <= 0)
            {
                MessageHelper.ShowTimesUsedUpMessage(type);
                return;
            }
            // The price depends on how many purchases of this type were already made today; for
            // example, the first purchase is priced with used = 0.
            int price = Singleton<CommonData>.Instance.GetTimesDiamondPrice(type, used);
            MessageHelper.ShowPurchaseTimesMessage(type, used, left, price, delegate
            {
                // The price of this purchase, whatever the popup showed.
                ObscuredInt cost = Singleton<CommonData>.Instance.GetTimesDiamondPrice(type, PurchasedTimes(type));
                // The counts are read again inside the callback, because the popup is confirmed
                // later than it was opened. A confirm after the limit is reached shows the used-up
                // message and changes nothing.
                if (PurchasedLeft(type) <= 0)
                {
                    MessageHelper.ShowTimesUsedUpMessage(type);
                    return;
                }
                // If the diamonds are not available, no counter changes.
                if (!RewardHelper.IsCostAvailable(UsedItemType.Diamond, cost, "购买次数" + type))
                {
                    return;
                }
                // Fields are changed on DailyCommonData directly, not through the saving setters,
                // so the used count and the allowance both change before the single Save below.
                // Example: a Stage purchase moves used from 0 to 1 and sweeps left from 2 to 12.
                switch (type)
                {
                    case PurchaseTimesType.Stage:
                        DailyCommonData.StageRushBuyTime_Num++;
                        DailyCommonData.LeftStageRushTime += StageRushTimesPerPurchase;
                        break;
                    case PurchaseTimesType.Dungeon:
                        DailyCommonData.DungeonStageRushBuyTime_Num++;
                        DailyCommonData.LeftDungeonStageRushTime += DungeonStageRushTimesPerPurchase;
                        break;
                    case PurchaseTimesType.Pvp:
                        DailyCommonData.PvpBuyTimes_Num++;
                        DailyCommonData.LeftPvpRushTime += PvpRushTimesPerPurchase;
                        break;
                }
                Save();
                User.Me.CurHero.SaveCommonData();
                // The popup closes and the success event is cast only after both saves.
                FensaVel.UI.MMUIManager.Instance.CloseWindow("NormalPurchasePopup");
                Singleton<MessageManager>.Instance.CastEvent("Data", "purchaseTimeSuccess");
            });
        }

        /// <summary>
        /// Any type other than Stage or Dungeon is counted as Pvp; PurchaseTimes reaches these
        /// helpers only with one of its three types.
        /// </summary>
        private int PurchasedTimes(PurchaseTimesType type)
        {
            switch (type)
            {
                case PurchaseTimesType.Stage: return StageRushBuyTime_Num;
                case PurchaseTimesType.Dungeon: return DungeonStageRushBuyTime_Num;
                default: return PvpBuyTimes_Num;
            }
        }

        private int PurchasedLeft(PurchaseTimesType type)
        {
            switch (type)
            {
                case PurchaseTimesType.Stage: return LeftStageRushBuyTime;
                case PurchaseTimesType.Dungeon: return LeftDungeonStageRushBuyTime;
                default: return LeftPvpBuyTime;
            }
        }

        /// <summary>
        /// A paid refresh (forge list, guild, world or dress store): true when today's limit allows
        /// one more and its diamond price has been paid. The guild, world and dress store refreshes
        /// are counted here; the forge counts its own (BuildTime_Num).
        /// </summary>
        public bool IsRefreshTimeAvailable(PurchaseTimesType refreshType)
        {
            // Same check-then-charge order as PurchaseTimes, but with no popup: the check, the
            // charge and the count all happen in this one call.
            int used;
            int left;
            switch (refreshType)
            {
                case PurchaseTimesType.Build:
                    used = BuildTime_Num;
                    left = LeftBuildTime;
                    break;
                case PurchaseTimesType.GuildStore:
                    used = GuildStoreRefreshTime;
                    left = LeftGuildStoreRefresh;
                    break;
                case PurchaseTimesType.WorldStore:
                    used = WorldStoreRefreshTime;
                    left = LeftWorldStoreRefresh;
                    break;
                case PurchaseTimesType.BlackStore:
                    used = BlackStoreTimes_Num;
                    left = LeftBlackStoreTime;
                    break;
                case PurchaseTimesType.DressStore:
                    used = DressStoreRefreshTime;
                    // The dress store has no remaining-count property of its own; here its limit
                    // is the black store refresh limit.
                    left = Left(PrivilegeData.BlackStoreRefreshTime, DressStoreRefreshTime);
                    break;
                default:
                    return false;
            }
            // When the limit is used up, the used-up message is shown and nothing is charged.
            if (left <= 0)
            {
                MessageHelper.ShowTimesUsedUpMessage(refreshType);
                return false;
            }
            // Priced by today's used count for this type, read before the count is increased.
            ObscuredInt price = Singleton<CommonData>.Instance.GetTimesDiamondPrice(refreshType, used);
            if (!RewardHelper.IsCostAvailable(UsedItemType.Diamond, price, "刷新" + refreshType))
            {
                return false;
            }
            // Only the guild, world and dress store counters are advanced here, through setters
            // that save. Build and BlackStore counts are not changed by this method.
            switch (refreshType)
            {
                case PurchaseTimesType.GuildStore:
                    GuildStoreRefreshTime++;
                    break;
                case PurchaseTimesType.WorldStore:
                    WorldStoreRefreshTime++;
                    break;
                case PurchaseTimesType.DressStore:
                    DressStoreRefreshTime++;
                    break;
            }
            User.Me.CurHero.SaveCommonData();
            // True only after the charge went through; unknown types, a used-up limit or a failed
            // payment return false.
            return true;
        }

        #endregion
    }
}
