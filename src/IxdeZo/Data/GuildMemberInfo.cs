/*
 * Builds one guild member's read-only record from a JSON object. Required fields are parsed
 * strictly, while the upgrade count, boss damage and privilege default to zero when their keys are
 * absent.
 */
using System;
using System.Collections;
using LitJson;

namespace IxdeZo.Data
{
    /// <summary>
    /// One guild member from getGuildMemberList (guildMemberList[]). UpgradeLevel is sent as the raw
    /// upgrade count and shown rounded up, as PvpSimpleInfo does; OffLineTime is a timestamp.
    /// </summary>
    public class GuildMemberInfo
    {
        public string HeroUUID { get; private set; }
        public string UserHeroName { get; private set; }
        public HeroType HeroType { get; private set; }
        public GuildAuthor MemberAuthor { get; private set; }
        public int CurLevel { get; private set; }
        public int TotalLevel { get; private set; }
        public int FightPower { get; private set; }
        public DateTime OffLineTime { get; private set; }
        public long GuildBossDamage { get; private set; }
        public int Privilege { get; private set; }

        private int upgradeLevel;

        public int UpgradeLevel
        {
            // Halves the raw count, rounding up: 5 gives 5/2 + 5%2 = 2 + 1 = 3, and 4 gives 2.
            get { return upgradeLevel / 2 + upgradeLevel % 2; }
        }

        public GuildMemberInfo(JsonData member)
        {
            HeroUUID = member["HeroUUID"].ToString();
            UserHeroName = member["UserHeroName"].ToString();
            // Enum.Parse throws when the sent name matches no member, so an unknown hero type or
            // rank fails the whole member.
            HeroType = (HeroType)Enum.Parse(typeof(HeroType), member["HeroType"].ToString());
            MemberAuthor = (GuildAuthor)Enum.Parse(typeof(GuildAuthor), member["MemberAuthor"].ToString());
            CurLevel = int.Parse(member["CurLevel"].ToString());
            TotalLevel = int.Parse(member["TotalLevel"].ToString());
            FightPower = int.Parse(member["FightPower"].ToString());
            upgradeLevel = Optional(member, "UpgradeLevel");
            OffLineTime = TimeHelper.TimeStampToDateTime(member["OffLineTime"].ToString());
            // Parsed as a double and truncated to long, so a value sent with a fraction or an
            // exponent still loads.
            GuildBossDamage = ((IDictionary)member).Contains("GuildBossDamage") ? (long)double.Parse(member["GuildBossDamage"].ToString()) : 0;
            Privilege = Optional(member, "Privilege");
        }

        /// <summary>
        /// Returns 0 for an absent key, but a present value that is not an integer still makes
        /// int.Parse throw.
        /// </summary>
        private static int Optional(JsonData data, string key)
        {
            return ((IDictionary)data).Contains(key) ? int.Parse(data[key].ToString()) : 0;
        }
    }
}
