using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    /// <summary>
    /// The player's guild as GuildDataManager keeps it: the guild's show data, experience, leader,
    /// the player's rank, members and log, plus the tech, donate, boss and gift parts. A new
    /// object (no guild) has empty parts; the tech part is carried over from one guild to the next.
    /// </summary>
    public class GuildStatusInfo
    {
        /// <summary>
        /// The guild level where experience stops (the donate rule in GuildDataManager pays a
        /// bonus at this level).
        /// </summary>
        public const int MaxGuildLevel = 10;

        private GuildTechInfo techInfo;

        public bool IsInGuild { get; set; }
        public GuildShowData BasicGuildData { get; private set; }
        public int CurrentGuildEXP { get; private set; }
        public int EXPNeeded { get; private set; }
        public string GuildLeaderName { get; private set; }
        public GuildAuthor MyAuthor { get; private set; }
        public string GuildDes { get; private set; }
        public GuildDonateInfo DonateInfo { get; private set; }
        public GuildBossStatusInfo BossInfo { get; set; }
        public GuildGiftInfo GiftInfo { get; private set; }
        public List<GuildMemberInfo> GuildMemberList { get; private set; }
        public List<GuildCommonLogData> GuildLogList { get; private set; }

        public GuildTechInfo TechInfo
        {
            get { return techInfo; }
            set
            {
                techInfo = value ?? new GuildTechInfo();
                techInfo.Owner = this;
            }
        }

        public bool IsMaxLevel
        {
            get { return BasicGuildData.GuildLevel >= MaxGuildLevel; }
        }

        public GuildStatusInfo()
            : this(new GuildShowData(string.Empty, 0, 0, 0, 0, 0, 0, 0, TermsOfEntry.NoNeed, 0), 0, 0, string.Empty, GuildAuthor.Member, string.Empty, null)
        {
            IsInGuild = false;
        }

        /// <summary>
        /// The status of a guild the player is in (the guild main data).
        /// </summary>
        public GuildStatusInfo(GuildShowData basicGuildData, int curExp, int needExp, string leaderName, GuildAuthor myAuthor, string guildDes, GuildTechInfo tech)
        {
            IsInGuild = true;
            BasicGuildData = basicGuildData;
            CurrentGuildEXP = curExp;
            EXPNeeded = needExp;
            GuildLeaderName = leaderName;
            MyAuthor = myAuthor;
            GuildDes = guildDes;
            TechInfo = tech;
            DonateInfo = new GuildDonateInfo();
            BossInfo = new GuildBossStatusInfo();
            GiftInfo = new GuildGiftInfo();
            GuildMemberList = new List<GuildMemberInfo>();
            GuildLogList = new List<GuildCommonLogData>();
        }
    }

    /// <summary>
    /// The player's HP and damage tech: one item per level in each tree. A learned level counts
    /// only up to the level of the guild he is in now.
    /// </summary>
    public class GuildTechInfo
    {
        public List<GuildTechItemData> HPTechDataList = new List<GuildTechItemData>();
        public List<GuildTechItemData> DMGTechDataList = new List<GuildTechItemData>();
        public int myHPTechLevel;
        public int myDMGTechLevel;

        /// <summary>
        /// The status that holds this tech now; its guild level caps the bonus.
        /// </summary>
        public GuildStatusInfo Owner;

        public float HPbonusValue
        {
            get { return SumBonus(HPTechDataList); }
        }

        public float DMGbonusValue
        {
            get { return SumBonus(DMGTechDataList); }
        }

        private float SumBonus(List<GuildTechItemData> list)
        {
            int guildLevel = Owner != null && Owner.IsInGuild ? Owner.BasicGuildData.GuildLevel : 0;
            float sum = 0f;
            foreach (GuildTechItemData item in list)
            {
                if (item.isPurchased && item.techLevel <= guildLevel)
                {
                    sum += item.value;
                }
            }
            return sum;
        }
    }

    /// <summary>
    /// Today's donate chances and level, and the guild's donate log.
    /// </summary>
    public class GuildDonateInfo
    {
        public int RemainChance;
        public int MyDonateLevelToday;
        public List<GuildDonateLogData> DonateLogDataList = new List<GuildDonateLogData>();
    }

    /// <summary>
    /// The guild boss part: this week's bosses, the player's and the guild's damage, today's
    /// chances and encouragements, and the guild damage ranking.
    /// </summary>
    public class GuildBossStatusInfo
    {
        public List<GuildBossSimpleData> GuildBossDataList = new List<GuildBossSimpleData>();
        public List<GuildBossGuildRankShowData> GuildRankDataList = new List<GuildBossGuildRankShowData>();
        public ObscuredInt EncourageCount;
        public int ChallengeChanceRemain;
        public double TotalDamage;
        public double MyGuildTotalDamage;
        public bool IsGuildBossFightAvailable;
    }

    /// <summary>
    /// The genius fragment requests open in the guild, and the player's requests left today.
    /// </summary>
    public class GuildGiftInfo
    {
        public List<GeniusGiftRequestData> RequestList = new List<GeniusGiftRequestData>();
        public ObscuredInt RequestChanceRemain;
    }
}
