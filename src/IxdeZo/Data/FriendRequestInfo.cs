/*
 * Holds one incoming friend request with the requester's profile, all set once in the constructor
 * and read-only afterwards; the upgrade and rebirth levels are derived on each read from one
 * stored count.
 */
using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// A friend request waiting for this player's answer; FriendRequestId names it to addFriend
    /// and ignoreFriend. UpgradeLevel is the raw upgrade count, counted as in FriendInfo.
    /// </summary>
    public class FriendRequestInfo
    {
        /// <summary>
        /// Both level properties derive from this count, so they cannot disagree with each other.
        /// </summary>
        private int upgradeCount;

        public string FriendRequestId { get; private set; }
        public string UUID { get; private set; }
        public string Name { get; private set; }
        public HeroType HType { get; private set; }
        public int Power { get; private set; }
        public int CurLevel { get; private set; }
        public DateTime OfflineTime { get; private set; }
        public int CardType { get; private set; }
        public int Privilege { get; private set; }

        public int UpgradeLevel
        {
            // E.g. a count of 5 gives 5/2 + 5%2 = 3 here, and RebornLevel gives 5/2 = 2.
            get { return upgradeCount / 2 + upgradeCount % 2; }
        }

        public int RebornLevel
        {
            get { return upgradeCount / 2; }
        }

        public FriendRequestInfo(string friendRequestId, string uuid, string name, HeroType heroType, int power, int level,
            DateTime offlineTime, int cardType, int privilege, int upgradeLevel)
        {
            FriendRequestId = friendRequestId;
            UUID = uuid;
            Name = name;
            HType = heroType;
            Power = power;
            CurLevel = level;
            OfflineTime = offlineTime;
            CardType = cardType;
            Privilege = privilege;
            // The upgradeLevel argument is the raw count, not the derived UpgradeLevel.
            upgradeCount = upgradeLevel;
        }
    }
}
