using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// A saved fashion piece: its id (heroFashionData's BagFashionData and WearFashionData are lists
    /// of these; HeroBaseData.FSData is the worn list as JSON).
    /// </summary>
    [Serializable]
    public class FashionSaveData
    {
        public int FashionId;
    }
}
