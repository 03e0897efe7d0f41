/*
 * Holds one hero's daily counters as ObscuredInt values and converts them to and from the plain
 * serializable DailyCommonSaveData. The second constructor and GetSaveData copy the same eighteen
 * fields, one in each direction. A counter added here must also be added to both methods and to
 * DailyCommonSaveData. Otherwise it is dropped on save and comes back as 0 on load.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    /// <summary>
    /// Today's counters of the current hero: what is left of the free daily allowances, and how
    /// often each paid purchase or refresh has been used today. DailyDataManager resets it each day.
    /// </summary>
    public class DailyCommonData
    {
        /// <summary>
        /// The Left* fields count down. A new day starts each one at its free allowance, and each
        /// paid purchase adds to it.
        /// </summary>
        public ObscuredInt LeftStageRushTime;
        public ObscuredInt LeftDungeonStageRushTime;
        public ObscuredInt LeftPvpRushTime;
        public ObscuredInt LeftFriCoinSendTime;
        public ObscuredInt LeftFriCoinReceiveTime;
        /// <summary>
        /// From here on, the fields count up from 0 each day. Each counts how often a paid purchase
        /// or refresh was used, and DailyDataManager compares it with the privilege limits.
        /// </summary>
        public ObscuredInt PurchaseGoldTime_Num;
        public ObscuredInt StageRushBuyTime_Num;
        public ObscuredInt DungeonStageRushBuyTime_Num;
        public ObscuredInt PvpBuyTimes_Num;
        public ObscuredInt BlackStoreTimes_Num;
        public ObscuredInt BuildTime_Num;
        public ObscuredInt FastFightTime_Num;
        public ObscuredInt RefreshPetTime_num;
        public ObscuredInt PetDrawingOnceTimes;
        public ObscuredInt GuildTaskRefreshTimes;
        public ObscuredInt GuildStoreRefreshTime;
        public ObscuredInt WorldStoreRefreshTime;
        public ObscuredInt DressStoreRefreshTime;

        /// <summary>
        /// Every counter stays at 0; DailyDataManager fills in the free allowances itself when it
        /// starts a new day.
        /// </summary>
        public DailyCommonData()
        {
        }

        /// <summary>
        /// Each assignment converts a plain int into an ObscuredInt implicitly.
        /// </summary>
        public DailyCommonData(DailyCommonSaveData data)
        {
            LeftStageRushTime = data.LeftStageRushTime;
            LeftDungeonStageRushTime = data.LeftDungeonStageRushTime;
            LeftPvpRushTime = data.LeftPvpRushTime;
            LeftFriCoinSendTime = data.LeftFriCoinSendTime;
            LeftFriCoinReceiveTime = data.LeftFriCoinReceiveTime;
            PurchaseGoldTime_Num = data.PurchaseGoldTime_Num;
            StageRushBuyTime_Num = data.StageRushBuyTime_Num;
            DungeonStageRushBuyTime_Num = data.DungeonStageRushBuyTime_Num;
            PvpBuyTimes_Num = data.PvpBuyTimes_Num;
            BlackStoreTimes_Num = data.BlackStoreTimes_Num;
            BuildTime_Num = data.BuildTime_Num;
            FastFightTime_Num = data.FastFightTime_Num;
            RefreshPetTime_num = data.RefreshPetTime_num;
            PetDrawingOnceTimes = data.PetDrawingOnceTimes;
            GuildTaskRefreshTimes = data.GuildTaskRefreshTimes;
            GuildStoreRefreshTime = data.GuildStoreRefreshTime;
            WorldStoreRefreshTime = data.WorldStoreRefreshTime;
            DressStoreRefreshTime = data.DressStoreRefreshTime;
        }

        public DailyCommonSaveData GetSaveData()
        {
            // Each ObscuredInt converts back to int implicitly, and the result is a new object, so
            // changing it leaves these counters as they are.
            return new DailyCommonSaveData
            {
                LeftStageRushTime = LeftStageRushTime,
                LeftDungeonStageRushTime = LeftDungeonStageRushTime,
                LeftPvpRushTime = LeftPvpRushTime,
                LeftFriCoinSendTime = LeftFriCoinSendTime,
                LeftFriCoinReceiveTime = LeftFriCoinReceiveTime,
                PurchaseGoldTime_Num = PurchaseGoldTime_Num,
                StageRushBuyTime_Num = StageRushBuyTime_Num,
                DungeonStageRushBuyTime_Num = DungeonStageRushBuyTime_Num,
                PvpBuyTimes_Num = PvpBuyTimes_Num,
                BlackStoreTimes_Num = BlackStoreTimes_Num,
                BuildTime_Num = BuildTime_Num,
                FastFightTime_Num = FastFightTime_Num,
                RefreshPetTime_num = RefreshPetTime_num,
                PetDrawingOnceTimes = PetDrawingOnceTimes,
                GuildTaskRefreshTimes = GuildTaskRefreshTimes,
                GuildStoreRefreshTime = GuildStoreRefreshTime,
                WorldStoreRefreshTime = WorldStoreRefreshTime,
                DressStoreRefreshTime = DressStoreRefreshTime,
            };
        }
    }
}
