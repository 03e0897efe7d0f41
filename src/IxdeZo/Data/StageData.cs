using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// One stage row. A stage with a nonzero BossId is a boss stage. EquipDropNum is a
    /// '#'-separated list of "EquipColor:count" pairs.
    /// </summary>
    [Serializable]
    public class StageData
    {
        public int ID;
        public string Name;
        public int SceneID;
        public int MonId1;
        public int MonId2;
        public int MonLevel;
        public int MinMonNum;
        public int MaxMonNum;
        public int BossId;
        public string BossIconName;
        public int RecomPower;
        public int ExpPerMin;
        public int GoldPerMin;
        public float ClearExpBonus;
        public float ClearGoldBonus;
        public int EDropLevel;
        public string EquipDropNum;
        public int BossDropMetalNum;
        public int BossDropGeniusId;
        public float BossDropGeniusChance;
        public int DropRewardID1;
        public int DropRewardID2;
        public int DropRewardID3;
    }
}
