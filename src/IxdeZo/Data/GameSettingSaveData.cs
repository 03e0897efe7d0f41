using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// The saved form of GameSetting (local hero save and the server's gameSettingData).
    /// </summary>
    [Serializable]
    public class GameSettingSaveData
    {
        public float BgmVolumn = 1f;
        public float AudioVolumn = 1f;
    }
}
