/*
 * Pairs an encouragement count with its cost in a serializable row. A second class copies both
 * values into ObscuredInt fields.
 */
#region Using Directives

using System;
using XLua;
using LitJson;
using CodeStage.AntiCheat.ObscuredTypes;
using Pathfinding.Serialization.JsonFx;

#endregion

namespace IxdeZo.Data
{
    [Serializable]
    public class WorldBossEncourageCostData
    {
        #region Public Fields

        public int CurEncourageTime;

        public int CurCost;
        #endregion
    }
    public class WorldBossEncourageCostDataObscured
    {
        #region Public Fields

        public ObscuredInt CurEncourageTime;

        public ObscuredInt CurCost;
        /// <summary>
        /// Both values are ints and are copied by value, so later changes to the source row do not
        /// reach this object.
        /// </summary>
        public WorldBossEncourageCostDataObscured(WorldBossEncourageCostData data)
        {
            CurEncourageTime = data.CurEncourageTime;
            CurCost = data.CurCost;
        }
        #endregion
    }
}
