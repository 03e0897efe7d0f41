using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// One team (secret) stage: TotalLayer layers, whose bosses and rewards are the
    /// SecretStageData rows with the same ID. It opens at hero level OpenLevel; EggDropId and
    /// GiftDropId name its drops on completion.
    /// </summary>
    [Serializable]
    public class TeamStageData
    {
        public int ID;
        public string SecretTitle;
        public int TotalLayer;
        public int OpenLevel;
        public int EggDropId;
        public int GiftDropId;
    }
}
