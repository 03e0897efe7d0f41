using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// Up to five reward texts shown for upgrade (rebirth) level 'level'; unused labels stay empty.
    /// </summary>
    [Serializable]
    public class UpgradeRewardLabelData
    {
        public int level;
        public string Label1;
        public string Label2;
        public string Label3;
        public string Label4;
        public string Label5;
    }
}
