using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// Gold exchange threshold for rebirth level Id; each level lists its thresholds in order.
    /// </summary>
    [Serializable]
    public class RebornExchangeRate
    {
        public int Id;
        public int GoldNum;
    }
}
