/*
 * Defines serializable reward rows for individual and guild world-boss rankings. Both share one
 * shape: an ID, a rank kept as text, and two reward slots of type, amount and ID. A third class
 * holds saved module state: a medal count and a list of boss-kill prize records.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using XLua;
using LitJson;
using Pathfinding.Serialization.JsonFx;
using CodeStage.AntiCheat.ObscuredTypes;

#endregion

namespace IxdeZo.Data
{
    [Serializable]
    public class WorldBossRankRewardData
    {
        #region Public Fields

        public int ID;

        public string Rank;

        public string RewardType1;

        public int RewardNum1;

        public int RewardID1;

        public string RewardType2;

        public int RewardNum2;

        public int RewardID2;

        #endregion
    }


    [Serializable]
    public class WorldBossGuildRankRewardData
    {
        #region Public Fields

        public int ID;

        public string Rank;

        public string RewardType1;

        public int RewardNum1;

        public int RewardID1;

        public string RewardType2;

        public int RewardNum2;

        public int RewardID2;

        #endregion
    }

    #region saveData
    public class WorldBossModuleSaveData
    {
        public int MyCourageMedalNumber;

        /// <summary>
        /// The list is created with the object, so records can be added without a null check.
        /// </summary>
        public List<RewardSaveData> BossKillPrizeRecordList=new List<RewardSaveData>();

    }
    #endregion
}
