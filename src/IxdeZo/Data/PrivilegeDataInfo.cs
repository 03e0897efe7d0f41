/*
 * Copies one privilege config row into a runtime object. Every field except ID uses the Anti-Cheat
 * Toolkit's obscured types, which keep values encoded in memory.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    public class PrivilegeDataInfo
    {
        public int ID;
        public ObscuredInt TargetDiamond;
        public ObscuredFloat OffLineProfit;
        public ObscuredInt FastFightTime;
        public ObscuredInt PurchaseGoldTime;
        public ObscuredInt StageRushBuyTime;
        public ObscuredInt DungeonStageRushBuyTime;
        public ObscuredInt PvpBuyTime;
        public ObscuredInt BlackStoreRefreshTime;
        public ObscuredInt BuildTime;
        public ObscuredFloat PurchaseGoldProfit;
        public ObscuredInt GuildStoreRefreshTime;
        public ObscuredInt DiamondPlateTime;
        public ObscuredInt ThrowTimes;
        /// <summary>
        /// Each value is read once here and no reference to data is kept, so later edits to the
        /// config row do not reach this object.
        /// </summary>
        public PrivilegeDataInfo(PrivilegeData data)
        {
            this.ID = data.ID;
            this.TargetDiamond = data.TargetDiamond;
            this.OffLineProfit = data.OffLineProfit;
            this.FastFightTime = data.FastFightTime;
            this.PurchaseGoldTime = data.PurchaseGoldTime;
            this.StageRushBuyTime = data.StageRushBuyTime;
            this.DungeonStageRushBuyTime = data.DungeonStageRushBuyTime;
            this.BlackStoreRefreshTime = data.BlackStoreRefreshTime;
            this.PvpBuyTime = data.PvpBuyTime;
            this.BuildTime = data.BuildTime;
            this.PurchaseGoldProfit = data.PurchaseGoldProfit;
            this.GuildStoreRefreshTime = data.GuildStoreRefreshTime;
            this.DiamondPlateTime = data.DiamondPlateTime;
            this.ThrowTimes = data.ThrowTimes;
        }
    }
}
