/*
 * A plain-int, serializable mirror of DailyCommonData. It has the same eighteen fields under the
 * same names, so the two conversion methods and JSON deserialization can pair them field by field.
 */
using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// DailyCommonData as saved locally ("_DailyCommonData") and sent in dailyResetData.
    /// </summary>
    [Serializable]
    public class DailyCommonSaveData
    {
        public int LeftStageRushTime;
        public int LeftDungeonStageRushTime;
        public int LeftPvpRushTime;
        public int LeftFriCoinSendTime;
        public int LeftFriCoinReceiveTime;
        public int PurchaseGoldTime_Num;
        public int StageRushBuyTime_Num;
        public int DungeonStageRushBuyTime_Num;
        public int PvpBuyTimes_Num;
        public int BlackStoreTimes_Num;
        public int BuildTime_Num;
        public int FastFightTime_Num;
        public int RefreshPetTime_num;
        public int PetDrawingOnceTimes;
        public int GuildTaskRefreshTimes;
        public int GuildStoreRefreshTime;
        public int WorldStoreRefreshTime;
        public int DressStoreRefreshTime;
    }
}
