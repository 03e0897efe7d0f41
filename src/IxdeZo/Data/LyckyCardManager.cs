/*
 * Models a two-step reward card: the first opening grants Reward1 for free, the second grants
 * Reward2 only after a 50-diamond cost check, and OpenTimes counts how far the card has been
 * opened. Each OpenMagicCard call ends by saving the whole card list through MagicCardManager.
 */
using BestHTTP.JSON;
using CodeStage.AntiCheat.Detectors;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.Data;
using LitJson;
using FensaVel.UI;
using XLua;

namespace IxdeZo.Data
{
    public class LyckyCardRewardInfo
    {
    }

    /// <summary>
    /// The persisted form of a card keeps only its two rewards.
    /// </summary>
    public class MagicCardSaveData
    {
        public CommonRewardSaveData Reward1;
        public CommonRewardSaveData Reward2;
    }

    public class MagicCardInfo
    {
        public int ID;
        public CommonRewardData Reward1;
        public CommonRewardData Reward2;

        /// <summary>
        /// 是否已经打开过 0，1，2（已打开到第几张）
        /// </summary>
        public int OpenTimes;

        /// <summary>
        /// A Gold reward with Value 0 is filled from hero level at creation; level 20 gives 2000 +
        /// 14000 + 1500 = 17500.
        /// </summary>
        public MagicCardInfo(CommonRewardData reward1, CommonRewardData reward2)
        {
            Reward1 = reward1;
            Reward2 = reward2;
            //如果是空金币，用等级计算出来
            if(Reward1.RewardType == CommonRewardType.Gold && Reward1.Value == 0)
            {
                var heroLevel = (int)User.Me.CurHero.CurLevel;
                var availableGold = 5 * heroLevel * heroLevel + 700 * heroLevel + 1500;//根据角色等级动态计算
                Reward1.Value = (ObscuredInt)availableGold;
            }
            if (Reward2.RewardType == CommonRewardType.Gold && Reward2.Value == 0)
            {
                var heroLevel = (int)User.Me.CurHero.CurLevel;
                var availableGold = 5 * heroLevel * heroLevel + 700 * heroLevel + 1500;//根据角色等级动态计算
                Reward2.Value = (ObscuredInt)availableGold;
            }
            OpenTimes = 0;
        }

        /// <summary>
        /// Rebuilds rewards from save data without the empty-gold fill; OpenTimes is not saved, so
        /// it starts at 0.
        /// </summary>
        public MagicCardInfo(MagicCardSaveData data)
        {
            Reward1 = new CommonRewardData(data.Reward1);
            Reward2 = new CommonRewardData(data.Reward2);
        }

        /// <summary>
        /// Reward from the latest opening: Reward1 after one, Reward2 after two, null before any.
        /// </summary>
        public CommonRewardData CurrentReward
        {
            get
            {
                if (OpenTimes == 1)
                    return Reward1;
                if (OpenTimes == 2)
                    return Reward2;
                return null;
            }
        }

        /// <summary>
        /// A call at OpenTimes 2, or one where the diamond check fails, grants nothing but still
        /// saves.
        /// </summary>
        public void OpenMagicCard()
        {
            if (OpenTimes == 0)
            {
                RewardHelper.GetReward(Reward1, RewardSourceType.TeamSecret);
                OpenTimes++;
            }
            else if (OpenTimes == 1)
            {
                if (RewardHelper.IsCostAvailable(UsedItemType.Diamond, 50,"秘境翻牌", IxviVexDataLog.ConsumeChangeType.TurnMagicCard))
                {
                    RewardHelper.GetReward(Reward2, RewardSourceType.TeamSecret);
                    OpenTimes++;
                }
            }
            Singleton<MagicCardManager>.Instance.Save();
        }
        public MagicCardSaveData GetSaveData()
        {
            return new MagicCardSaveData()
            {
                Reward1 = Reward1.GetSaveData(),
                Reward2 = Reward2.GetSaveData(),
            };
        }
    }
}
