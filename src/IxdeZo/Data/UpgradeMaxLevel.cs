using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// Extra hero level cap granted by rebirth stage Id; UpgradeManager adds up the rows from 1 to
    /// the current rebirth level.
    /// </summary>
    [Serializable]
    public class UpgradeMaxLevel
    {
        public int Id;
        public int MaxLevel;
    }
}
