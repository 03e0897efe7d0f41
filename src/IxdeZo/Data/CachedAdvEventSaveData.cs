/*
 * Serializable form of a CachedAdvEvent, holding the grid type as its enum name.
 */
namespace IxdeZo.Data
{
    using System;

    [Serializable]
    public class CachedAdvEventSaveData
    {
        public string GridType;
        public bool NeedDiamond;
        public int Price;
        public AdvQuestionInfo CachedQuestionInfo;
    }
}
