using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// One level of a dungeon tower. Rows of one tower share DungeonId and are listed by LevelId;
    /// the tower unlocks once the hero has passed UnlockStageId. ItemDropChance is a '#'-separated
    /// list of "itemId:chance" pairs, the chance a fraction from 0 to 1.
    /// </summary>
    [Serializable]
    public class DungeonData
    {
        public int DungeonId;
        public int LevelId;
        public string Name;
        public int UnlockStageId;
        public string SceneName;
        public int BossId;
        public int BossLevel;
        public string ModelName;
        public float ClearExp;
        public float ClearGold;
        public string ItemDropChance;
    }
}
