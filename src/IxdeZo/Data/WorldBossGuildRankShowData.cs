/*
 * Holds one guild's row in a world-boss ranking display. Rank, level, power and damage are
 * obscured, with damage as a double, while the icon ID and name stay plain.
 */
#region Using Directives

using XLua;
using LitJson;
using CodeStage.AntiCheat.ObscuredTypes;

#endregion

namespace IxdeZo.Data
{
    public class WorldBossGuildRankShowData
    {
        #region Public Fields

        public ObscuredInt GuildRank;

        public int GuildIconID;

        public string GuildName;

        public ObscuredInt GuildLevel;

        public ObscuredInt TotalPower;

        public ObscuredDouble TotalDMG;

        #endregion
    }
}
