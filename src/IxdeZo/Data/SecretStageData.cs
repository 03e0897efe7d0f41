/*
 * Plain data for secret stages: SecretStageData is one configuration row per stage, and
 * SecretStageSaveData keeps the previous and current run plus a reset flag and the teammate's
 * UUID.
 */
using BestHTTP.JSON;
using IxdeZo.Data;
using LitJson;
using System;
using XLua;

namespace IxdeZo.Data
{
    [Serializable]
    public class SecretStageData
    {
        public int ID;
        public int LayerID;
        public string BossIDArray;
        public int MonsterID1;
        public int MonsterID2;
        public int MonsterLevel;
        /// <summary>
        /// 黄金数目
        /// </summary>
        public int RewardGoldNum;
        public int RewardItemID;
        public float ItemChance;
        public int RewardItemNum;
        public int Card1RandomID;
        public int Card2RandomID;
    }

    public class SecretStageSaveData
    {
        public SecretSaveData lastTimeData;
        public SecretSaveData currentData;
        public bool IsResetAvailable;
        public string TeammateUUID;//对手的UUID
    }
}
