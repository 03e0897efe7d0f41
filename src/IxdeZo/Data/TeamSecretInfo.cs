using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    /// <summary>
    /// One team secret realm (TeamStageData row) and the player's run in it: the layer reached
    /// (0 before today's run starts), the boss rolled for that layer, whether today's run is
    /// finished, and whether the realm was ever cleared to the top (which decides egg or gift).
    /// A default-built info has ID 0 and stands for "no run picked".
    /// </summary>
    public class TeamSecretInfo
    {
        public int ID { get; private set; }
        public string SecretTitle { get; private set; }
        public int TotalLayer { get; private set; }
        public int OpenLevel { get; private set; }
        public int EggDropId { get; private set; }
        public int GiftDropId { get; private set; }

        public ObscuredInt CurrentLayer { get; set; }
        public int CurrentBossID { get; set; }
        public int CurrentBossLevel { get; set; }
        public bool IsFinished { get; set; }
        public bool HasAllPass { get; set; }

        public TeamSecretInfo()
        {
            SecretTitle = string.Empty;
        }

        public TeamSecretInfo(TeamStageData data)
        {
            ID = data.ID;
            SecretTitle = data.SecretTitle;
            TotalLayer = data.TotalLayer;
            OpenLevel = data.OpenLevel;
            EggDropId = data.EggDropId;
            GiftDropId = data.GiftDropId;
        }

        public TeamSecretInfo GetCopy()
        {
            return (TeamSecretInfo)MemberwiseClone();
        }

        /// <summary>
        /// The daily reset: today's run starts over from no layer and no boss. HasAllPass stays.
        /// </summary>
        public void ResetSecret()
        {
            CurrentLayer = 0;
            CurrentBossID = 0;
            CurrentBossLevel = 0;
            IsFinished = false;
        }

        public void SetBossIDandLevel(int bossId, int bossLevel)
        {
            CurrentBossID = bossId;
            CurrentBossLevel = bossLevel;
        }

        public SecretSaveData GetSecretSaveData()
        {
            return new SecretSaveData
            {
                ID = ID,
                CurrentLayer = CurrentLayer,
                BossID = CurrentBossID,
                BossLevel = CurrentBossLevel,
                IsFinished = IsFinished,
                HasAllPass = HasAllPass,
            };
        }

        /// <summary>
        /// Applies a saved run onto this realm; the table fields stay as they are.
        /// </summary>
        public void LoadSaveData(SecretSaveData data)
        {
            if (data == null)
            {
                return;
            }
            CurrentLayer = data.CurrentLayer;
            CurrentBossID = data.BossID;
            CurrentBossLevel = data.BossLevel;
            IsFinished = data.IsFinished;
            HasAllPass = data.HasAllPass;
        }

        /// <summary>"Title 第N层", as the account page shows the current run.</summary>
        public override string ToString()
        {
            return string.Format("{0}第{1}层", SecretTitle, CurrentLayer.ToString());
        }
    }
}
