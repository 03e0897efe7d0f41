using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    /// <summary>
    /// GameCountManager's totals kept beside its per-id lists (local "GameCountData" and the
    /// server's saveGameCountData): diamonds gained and spent, and whether the account check is on.
    /// </summary>
    [Serializable]
    public class GameCountSaveData
    {
        public ObscuredInt UseDiamond;
        public ObscuredInt GetDiamond;
        public bool AccountEnable;
        public bool OldAccountEnable;

        public GameCountSaveData()
        {
        }
    }
}
