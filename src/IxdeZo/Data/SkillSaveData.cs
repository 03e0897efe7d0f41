using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    /// <summary>
    /// One learnt skill of the hero as saved locally and in heroSkillData: its id, whether it is
    /// slotted, and its level.
    /// </summary>
    [Serializable]
    public class SkillSaveData
    {
        public int ID;
        public bool IsSelect;
        public ObscuredInt CurrentLevel;

        public SkillSaveData()
        {
        }
    }
}
