/*
 * Gathers small activity types for the limited-time events. The ActivityInfo subclasses keep no
 * version of their own: ActivityVersion reads and writes a matching field on the
 * TimeLimitedGiftManager singleton, so all instances of one type share one value. The
 * BaseActivityInfo subclasses are built from EDActivityData and add reset methods that clear the
 * claimed flag. CommonTimeLimitedSaveClass is the flat record of running totals and version
 * numbers.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    /// <summary>
    /// 限时特权礼包活动
    /// </summary>
    public class PrivilegeGiftInfo : ActivityInfo
    {
        public override int ActivityVersion
        {
            // Writing through any instance changes the manager field, and so the value that every
            // other PrivilegeGiftInfo reads.
            get { return Singleton<TimeLimitedGiftManager>.Instance.PrivilegeGiftVersion; }
            set { Singleton<TimeLimitedGiftManager>.Instance.PrivilegeGiftVersion = value; }
        }
    }
    /// <summary>
    /// 限时累计登陆活动
    /// </summary>
    public class TimeLimitedLoginActivity : ActivityInfo
    {
        public override int ActivityVersion
        {
            get { return Singleton<TimeLimitedGiftManager>.Instance.LoginVersion; }
            set { Singleton<TimeLimitedGiftManager>.Instance.LoginVersion = value; }
        }
    }
    /// <summary>
    /// 限时累计消费活动
    /// </summary>
    public class TimeLimitedCostActivity : ActivityInfo
    {
        public override int ActivityVersion
        {
            get { return Singleton<TimeLimitedGiftManager>.Instance.CostDiamondVersion; }
            set { Singleton<TimeLimitedGiftManager>.Instance.CostDiamondVersion = value; }
        }
    }
    /// <summary>
    /// 限时累计充值
    /// </summary>
    public class TimeLimitedPurchaseActivity : ActivityInfo
    {
        public override int ActivityVersion
        {
            get { return Singleton<TimeLimitedGiftManager>.Instance.MoneyVersion; }
            set { Singleton<TimeLimitedGiftManager>.Instance.MoneyVersion = value; }
        }
    }

    public class TimeLimitedPvpAccoutActivity : ActivityInfo
    {
        public override int ActivityVersion
        {
            get { return Singleton<TimeLimitedGiftManager>.Instance.PvpAccountVersion; }
            set { Singleton<TimeLimitedGiftManager>.Instance.PvpAccountVersion = value; }
        }
    }

    public class PowerRankAcitvity : ActivityInfo
    {
        public override int ActivityVersion
        {
            get { return Singleton<TimeLimitedGiftManager>.Instance.PowerRankVersion; }
            set { Singleton<TimeLimitedGiftManager>.Instance.PowerRankVersion = value; }
        }
    }


    /// <summary>
    /// 限时登陆礼包领取部分
    /// </summary>
    public class TimeLimitedLoginInfo : BaseActivityInfo
    {

        /// <summary>
        /// All state comes from the base constructor; this class adds only Reset.
        /// </summary>
        public TimeLimitedLoginInfo(EDActivityData data)
            : base(data)
        {
        }

        public void Reset()
        {
            // Clearing the flag lets the same reward be claimed again.
            IsReceived = false;
        }
    }

    public class TimeLimitedConsumeInfo : BaseActivityInfo
    {
        public TimeLimitedConsumeInfo(EDActivityData data) : base(data)
        {
        }

        public override string ActivitySource
        {
            get
            {
                return "限时元宝消费返还";
            }
        }

        /// <summary>
        /// Does what Reset does in the sibling classes, under a different name: it clears the
        /// claimed flag.
        /// </summary>
        public void ResetCost()
        {
            IsReceived = false;
        }

        public override void GetReward()
        {
            // Reward handling is the base behaviour unchanged; this class changes only the source
            // text.
            base.GetReward();
        }
    }
    public class TimeLimitedPurchaseInfo : BaseActivityInfo
    {
        public TimeLimitedPurchaseInfo(EDActivityData data) : base(data)
        {
        }

        public void Reset()
        {
            IsReceived = false;
        }
    }

    /// <summary>
    /// Flat save record holding running totals for login days, diamonds spent, money and PVP, plus
    /// one version number per activity; TotalPvpAccount is the only float.
    /// </summary>
    public class CommonTimeLimitedSaveClass
    {
        public int PrivilegeGiftVersion;
        public float TotalPvpAccount;
        public int TotalLoginDays;
        public int TotalCostDiamond;
        public int TotalMoney;
        public int PvpAccountVersion;
        public int LoginVersion;
        public int CostDiamondVersion;
        public int MoneyVersion;
        public int PowerRankVersion;
        public int SumupDiamondVersion;
        public int DiamondPlateVersion;
        public int SevenDayLoginVersion;
    }
}
