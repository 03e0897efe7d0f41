using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// Progress of one dungeon tower: PassStageId is the next level to play (1 before the first
    /// clear). Saved locally and sent in heroDungeonData.
    /// </summary>
    [Serializable]
    public class DungeonSaveData
    {
        public int DungeonId;
        public int PassStageId;
    }
}
