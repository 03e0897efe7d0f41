using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// A friend, a recommended player or a search result. UpgradeLevel is built from the raw
    /// upgrade count the server sends: odd steps are class upgrades, even steps rebirths
    /// (RebornLevel), as PvpSimpleInfo counts them. An empty FriendInfo carries only the UUID a
    /// caller sets, for a request or a profile look-up.
    /// </summary>
    public class FriendInfo
    {
        private int upgradeCount;

        public string UUID { get; set; }
        public string Name { get; private set; }
        public HeroType HType { get; private set; }
        public int Power { get; private set; }
        public int CurLevel { get; private set; }
        public DateTime OfflineTime { get; private set; }
        public bool IsSendToday { get; set; }
        public ReceiveState ReceiveState { get; set; }
        public int Likability { get; set; }
        /// <summary>
        /// Month card kind (0 none); HeroNameUI shows its badge.
        /// </summary>
        public int CardType { get; private set; }
        /// <summary>
        /// VIP level.
        /// </summary>
        public int Privilege { get; private set; }
        /// <summary>
        /// Set once a friend request has gone to this player.
        /// </summary>
        public bool IsApply { get; set; }

        public int UpgradeLevel
        {
            get { return upgradeCount / 2 + upgradeCount % 2; }
        }

        public int RebornLevel
        {
            get { return upgradeCount / 2; }
        }

        /// <summary>
        /// The head frame follows the upgrade level.
        /// </summary>
        public int FrameId
        {
            get { return UpgradeLevel; }
        }

        public FriendInfo()
        {
            UUID = string.Empty;
            Name = string.Empty;
        }

        /// <summary>
        /// A friend, with the coin and likability state between the two players.
        /// </summary>
        public FriendInfo(string uuid, string name, HeroType heroType, int power, int level, DateTime offlineTime,
            bool isSendToday, int receiveState, int likability, int cardType, int privilege, int upgradeLevel)
            : this(uuid, name, heroType, power, level, offlineTime, cardType, privilege, upgradeLevel)
        {
            IsSendToday = isSendToday;
            ReceiveState = (ReceiveState)receiveState;
            Likability = likability;
        }

        /// <summary>
        /// A player who is not (yet) a friend.
        /// </summary>
        public FriendInfo(string uuid, string name, HeroType heroType, int power, int level, DateTime offlineTime,
            int cardType, int privilege, int upgradeLevel)
        {
            UUID = uuid;
            Name = name;
            HType = heroType;
            Power = power;
            CurLevel = level;
            OfflineTime = offlineTime;
            CardType = cardType;
            Privilege = privilege;
            upgradeCount = upgradeLevel;
        }
    }
}
