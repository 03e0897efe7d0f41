/*
 * Builds one world-boss participant entry from a LitJson member object. It reads each field by key
 * and parses numbers and the hero type from their text form.
 */
#region Using Directives

using LitJson;
using System;
using System.Data.Common;
using CodeStage.AntiCheat.ObscuredTypes;

#endregion

namespace IxdeZo.Data
{
    public class WorldAttenderInfo : PvpSimpleInfo
    {
        #region Public Fields
        public string guildName;
        /// <summary>
        /// The constructor does not set this, so each entry keeps rank 1 until something else
        /// assigns it.
        /// </summary>
        public int damageRank=1;
        public ObscuredInt WorldBossDamage = 100;

        #endregion

        #region Public Constructors

        public WorldAttenderInfo(JsonData eachmemberdata)
        {
            // Each key must be present, and int.Parse throws FormatException on text that isn't an
            // integer, so one bad field stops the whole entry.
            HeroUUID = eachmemberdata["HeroUUID"].ToString();
            FightPower = int.Parse(eachmemberdata["Power"].ToString());
            UserHeroName = eachmemberdata["Name"].ToString();
            HeroType = (HeroType)Enum.Parse(typeof(HeroType), eachmemberdata["HeroType"].ToString());
            CurLevel = int.Parse(eachmemberdata["CurLevel"].ToString());
            CardType = (int.Parse(eachmemberdata["CardType"].ToString()));
            Privilege = int.Parse(eachmemberdata["Privilege"].ToString());
            upgradeLevel = int.Parse(eachmemberdata["UpgradeLevel"].ToString());
            // The parsed int converts implicitly to ObscuredInt and replaces the default of 100.
            WorldBossDamage = int.Parse(eachmemberdata["WorldBossDamage"].ToString());
            guildName= eachmemberdata["GuildName"].ToString();
        }

        #endregion
    }
}
