/*
 * Plain serializable data holders: a chest reward entry pairing an ID with a count, a
 * quality-to-value row for talent power, and a hero's growth rate for each attribute; none has any
 * behaviour beyond construction.
 */
using System;

namespace IxdeZo.Data
{
    #region 宝箱数据
    // 宝箱信息
    [Serializable]
    public class ChestGenuisInfo
    {
        public int GeniusID;
        public int Num;

        public ChestGenuisInfo(int id, int num)
        {
            this.GeniusID = id;
            this.Num = num;
        }

        /// <summary>
        /// The empty constructor leaves both fields at 0, for code that fills them in after
        /// creation.
        /// </summary>
        public ChestGenuisInfo()
        {
        }
    }
    #endregion

    #region 天赋数据
    [Serializable]
    public class GeniusPowerData
    {
        public int QualityLevel;
        public int Value;
    }
    #endregion

    /// <summary>
    /// 英雄数据
    /// </summary>
    [Serializable]
    public class HeroData
    {
        public int ID;
        public string Name;
        public string HeroType;
        public float StrGrowth;
        public float AgiGrowth;
        public float IntGrowth;
        public float SpiGrowth;
        public float StaGrowth;
        public float LuckGrowth;
    }
}
