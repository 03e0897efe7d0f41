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

        public int CurLevel { get; private set; }

        public int CurRank { get; private set; }

        /// <summary>
        /// What this position's refine level adds, by the current hero's refine table.
        /// </summary>
        public SLAttribute FinalAttribute
        {
            get { return Singleton<EquipRefineManager>.Instance.GetRefineAttribute(EquipPosition, CurLevel); }
        }

        /// <summary>
        /// A next level exists and the hero has the gold for one step towards it.
        /// </summary>
        public bool IsRefineAvailable
        {
            get
            {
                RefineData next = Singleton<EquipRefineManager>.Instance.GetRefineData(EquipPosition, CurLevel + 1);
                return next != null && (float)User.Me.CurHero.Gold >= next.GoldCost;
            }
        }

        /// <summary>
        /// Pays one step in gold and advances the rank; the last rank of a level raises the level.
        /// The caller saves.
        /// </summary>
        public void Refine()
        {
            RefineData next = Singleton<EquipRefineManager>.Instance.GetRefineData(EquipPosition, CurLevel + 1);
            if (next == null || !RewardHelper.IsCostAvailable(UsedItemType.Gold, next.GoldCost, "精炼"))
            {
                return;
            }
            CurRank++;
            if (CurRank >= next.RankNum)
            {
                CurLevel++;
                CurRank = 0;
            }
        }

    }
}
