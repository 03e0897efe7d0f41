/*
 * Serializable config rows: name fragments whose Type picks a pool, and forbidden name entries.
 */
using System;
namespace IxdeZo.Data
{
    /// <summary>
    /// 随机名字配置文件
    /// </summary>
    [Serializable]
    public class RandomNameData
    {
        public int ID;
        public string Name;
        /// <summary>
        /// Compared with NameType values in RandomNameManager; rows with any other Type are
        /// skipped.
        /// </summary>
        public int Type;
    }

    /// <summary>
    /// 违禁词名字配置
    /// </summary>
    [Serializable]
    public class ForbiddenNameData
    {
        public int ID;
        public string Name;
    }
}
