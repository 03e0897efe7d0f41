using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// The saved refine state of one equipment position (heroRefineData sends the same three fields).
    /// </summary>
    [Serializable]
    public class RefineAttriSaveData
    {
        public string Position;
        public int CurrentLevel;
        public int CurrentRank;

        public RefineAttriSaveData()
        {
        }
    }
}
