using System;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// The refine state of one equipment position: its level ("+N" before the piece's name) and the
    /// rank reached towards the next level. Refining stays with the position when the piece changes.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class RefineInfo
    {
        public RefineInfo(RefineAttriSaveData data)
        {
            EquipPosition = (EquipPos)Enum.Parse(typeof(EquipPos), data.Position);
            CurLevel = data.CurrentLevel;
            CurRank = data.CurrentRank;
        }

        public EquipPos EquipPosition { get; private set; }

        public int CurLevel { get; set; }

        public int CurRank { get; set; }

        /// <summary>
        /// What this position's refine level adds, by the current hero's refine table.
        /// </summary>
        public SLAttribute RefineAttribute
        {
            get { return Singleton<EquipRefineManager>.Instance.GetRefineAttribute(EquipPosition, CurLevel); }
        }

        public RefineAttriSaveData GetSaveData()
        {
            RefineAttriSaveData data = new RefineAttriSaveData();
            data.Position = EquipPosition.ToString();
            data.CurrentLevel = CurLevel;
            data.CurrentRank = CurRank;
            return data;
        }
    }
}
