/*
 * Holds a pending adventure event (grid type, diamond flag, price, question) and converts it to
 * and from CachedAdvEventSaveData. The grid type is saved as its enum name, so GetSaveData's
 * ToString and the loading constructor's Enum.Parse round-trip it.
 */
namespace IxdeZo.Data
{
    using CodeStage.AntiCheat.ObscuredTypes;
    using System;

    public class CachedAdvEvent
    {
        public AdvGridType GridType;
        public bool NeedDiamond;
        public ObscuredInt Price;
        public AdvQuestionInfo CachedQuestionInfo;

        public CachedAdvEvent()
        {
        }

        public CachedAdvEvent(CachedAdvEventSaveData saveData)
        {
            // Enum.Parse throws if the saved string is not an AdvGridType name.
            this.GridType = (AdvGridType) Enum.Parse(typeof(AdvGridType), saveData.GridType);
            this.NeedDiamond = saveData.NeedDiamond;
            this.Price = saveData.Price;
            this.CachedQuestionInfo = saveData.CachedQuestionInfo;
        }

        public CachedAdvEventSaveData GetSaveData() => 
            new CachedAdvEventSaveData { 
                GridType = this.GridType.ToString(),
                NeedDiamond = this.NeedDiamond,
                Price = this.Price,
                CachedQuestionInfo = this.CachedQuestionInfo
            };

        /// <summary>
        /// Each call raises Price by MissEventDeltaCost from UniData, e.g. 100 with a delta of 20
        /// becomes 120, then 140.
        /// </summary>
        public void UpdateCost()
        {
            this.Price += (int) MonoSingleton<UniData>.Instance.MissEventDeltaCost;
        }
    }
}
