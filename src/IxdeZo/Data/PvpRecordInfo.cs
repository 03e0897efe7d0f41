/*
 * Holds one PvP encounter record. The opponent's identity, power, hero type and level are
 * read-only properties. The meeting time, result, rank change, card type and privilege are public
 * fields that the constructor fills and that stay writable. The raw upgrade level is private and
 * read only through two derived counts.
 */
using System;

namespace IxdeZo.Data
{
    public class PvpRecordInfo
    {
        public PvpRecordInfo(string uuId, int fightPower, string name, HeroType heroType, int curLevel, 
            DateTime pvpMeetTime, bool isWin, int rankDelta ,int cardType,int privilege ,int upgradeLevel)
        {
            UUID = uuId;
            FightPower = fightPower;
            Name = name;
            HeroType = heroType;
            CurLevel = curLevel;
            PvpMeetTime = pvpMeetTime;
            IsWin = isWin;
            RankDelta = rankDelta;
            CardType = cardType;
            Privilege = privilege;
            this.upgradeLevel = upgradeLevel;
        }


        /// <summary>
        ///     人物UUID
        /// </summary>
        public string UUID { get; private set; }

        /// <summary>
        ///     人物战力
        /// </summary>
        public int FightPower { get; private set; }

        /// <summary>
        ///     人物名称
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        ///     人物类型
        /// </summary>
        public HeroType HeroType { get; private set; }

        /// <summary>
        /// The constructor does not set this, so it stays 0 until assigned.
        /// </summary>
        public int FrameId { get; set; }

        /// <summary>
        ///     当前等级
        /// </summary>
        public int CurLevel { get; private set; }
        /// <summary>
        /// Raw combined value: UpgradeLevel rounds half of it up and RebornLevel rounds half of it
        /// down.
        /// </summary>
        private int upgradeLevel;
        //重生次数
        public int UpgradeLevel
        {
            // Half rounded up: raw 5 gives 2 + 1 = 3, and raw 4 gives 2 + 0 = 2.
            get { return upgradeLevel / 2 + upgradeLevel % 2; }
        }
        //重生等级
        public int RebornLevel{
            // Half rounded down: raw 5 gives 2, so this is one less than UpgradeLevel whenever the
            // raw value is odd.
            get { return upgradeLevel/2; }
        }

        /// <summary>
        ///     遭遇时间
        /// </summary>
        public DateTime PvpMeetTime;

        /// <summary>
        ///     胜负
        /// </summary>
        public bool IsWin;

        /// <summary>
        ///     本局排名变化
        /// </summary>
        public int RankDelta;

        /// <summary>
        /// 飞行卡类型
        /// </summary>
        public int CardType;

        /// <summary>
        /// 大佬加成
        /// </summary>
        public int Privilege;
    }
}
