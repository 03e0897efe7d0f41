using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// Saved state of one team secret run (TeamSecretInfo.GetSecretSaveData): the layer reached,
    /// the rolled boss of that layer, and the finished and all-passed flags.
    /// </summary>
    [Serializable]
    public class SecretSaveData
    {
        public int ID;
        public int CurrentLayer;
        public int BossID;
        public int BossLevel;
        public bool IsFinished;
        public bool HasAllPass;
    }
}
