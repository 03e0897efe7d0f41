using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// GameStatisticsData as saved locally ("_GameStatistics") and sent in gameStatisticData.
    /// </summary>
    [Serializable]
    public class GameStatisticsSaveData
    {
        public int MaxStage;
        public int RefineNum;
        public int MeltEquipNum;
        public int FastFightNum;
        public int TotalFastFightNum;
        public int DuelNum;
        public int BuildEquipNum;
        public int PurchaseGoldNum;
    }
}
