using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// Fragments a genius of quality Quality (its QualityLevel as a number) needs to reach Level.
    /// A quality has one row per level, so its row count is its level cap.
    /// </summary>
    [Serializable]
    public class GeniusUpgradeData
    {
        public int Quality;
        public int Level;
        public int FragNeed;
    }
}
