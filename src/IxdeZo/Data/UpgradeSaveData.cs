using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    /// <summary>
    /// The upgrade centre's save (local "_Upgrade" and the server's upgradeData): the upgrade
    /// level, whether a rebirth is pending and the talent reward kept for it.
    /// </summary>
    [Serializable]
    public class UpgradeSaveData
    {
        public ObscuredInt currentLevel;
        public bool OnReborn;
        public CommonRewardSaveData cSData;

        public UpgradeSaveData()
        {
            cSData = new CommonRewardSaveData();
        }
    }
}
