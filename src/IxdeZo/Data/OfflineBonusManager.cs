/*
 * Computes and grants rewards for time spent away from the game and for fast fights.
 * ProcessOfflineBonus measures the minutes since LastQuitTime against server time and builds a
 * bonus through GetOfflineBonus. It grants that bonus through GetBonusReward only when the gap
 * exceeds one minute, then updates VigorousTime. GetFastFightBonus reuses the same calculation
 * with a fixed minute count and opens a popup showing the result. Rewards scale with the current
 * stage's per-minute rates and with pet and genius multipliers.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.DataInterface;
using LitJson;
using FensaVel.UI;
using UnityEngine;
using XLua;

namespace IxdeZo.Data
{
    [LuaCallCSharp(GenFlag.No)]
    public class OfflineBonusInfo
    {
        public float totalMin;
        public int hour;
        public int min;
        public int Exp;
        public int Gold;
        public List<EquipInfo> EquipList = new List<EquipInfo>();
    }

    [Hotfix(HotfixFlag.Stateless), LuaCallCSharp(GenFlag.No)]
    public class OfflineBonusManager : Singleton<OfflineBonusManager>
    {
        public System.DateTime LastQuitTime = System.DateTime.MinValue;
        public System.DateTime LastBonusGetTime = System.DateTime.MinValue;
        public OfflineBonusInfo CachedOfflineBonus;
        public float VigorousTime;

        /// <summary>
        /// 处理离线奖励
        /// 包括获取的金币、经验和掉落的装备，以及活力时间
        /// </summary>
        public double ProcessOfflineBonus()
        {
            double offLineMin;
            offLineMin = (MonoSingleton<ServerManager>.Instance.CurrentServerTime - LastQuitTime).TotalMinutes;
            // The bonus, including its random equipment, is built before the one-minute check, so
            // CachedOfflineBonus is refreshed even when nothing is granted.
            CachedOfflineBonus = GetOfflineBonus(offLineMin);
            Debug.Log("尝试获取离线奖励, 当前时间:" + MonoSingleton<ServerManager>.Instance.CurrentServerTime + " 上次离线时间:" + LastQuitTime);
            MonoSingleton<ServerManager>.Instance.UserBehavior("尝试获取离线奖励", "当前时间:" + MonoSingleton<ServerManager>.Instance.CurrentServerTime + " 上次离线时间:" + LastQuitTime);
            if (offLineMin > 1)
            {
                Debug.Log("获取离线奖励, 离线时间:" + offLineMin);
                MonoSingleton<ServerManager>.Instance.UserBehavior("获取离线奖励", "离线时间:" + offLineMin);
                GetBonusReward(CachedOfflineBonus);
                LastBonusGetTime = MonoSingleton<ServerManager>.Instance.CurrentServerTime;
            }

            // Adds one unit per 15 offline minutes to the stored value, caps the total at 15 and
            // sets anything below 1 to 0. A stored 2 with 60 minutes gives 6, and with 300 minutes
            // gives 15. A stored 0 with 10 minutes gives 0.67, which becomes 0.
            VigorousTime = PlayerPrefs.GetFloat(User.Me.CurHero.BaseKey + "_VigorousTime", 0f) + ((float) offLineMin) / 15f;
            VigorousTime = VigorousTime >= 15f ? 15f : VigorousTime;
            VigorousTime = VigorousTime < 1f ? 0f : VigorousTime;
            PlayerPrefs.Save();

            return offLineMin;
        }

        /// <summary>
        /// 获取快速战斗奖励
        /// </summary>
        public void GetFastFightBonus()
        {
            // Minutes are the fast-fight count capped at 120, plus 120, so the range is 120 to
            // 240. A count of 30 gives 150 minutes.
            int maxFastFightMin = (int)Singleton<GameStatisticsData>.Instance.TotalFastFightNum >= 120 ? 120 : (int)Singleton<GameStatisticsData>.Instance.TotalFastFightNum;
            var bonus = GetOfflineBonus(maxFastFightMin + 120);
            GetBonusReward(bonus);

            Singleton<MessageManager>.Instance.CastEvent("Data", "FastFight");

            Singleton<MMUIManager>.Instance.OpenWindow("OfflineBonusPopup", MMUIHelper.Hash(
                new object[]
                {
                    "BonusData", bonus,
                    "Title", Localization.Get("fastFightBonus")
                }));
        }

        public override void InitNewHeroData()
        {
            VigorousTime = 0;
        }

        /// <summary>
        /// 获取可得离线奖励
        /// </summary>
        public OfflineBonusInfo GetOfflineBonus(double totalMin)
        {
            var curStage = Singleton<StageManager>.Instance.CurrentStage;

            var gold = 0f;
            var offlineBonus = new OfflineBonusInfo();

            //经验
            offlineBonus.Exp = (int)(totalMin * curStage.ExpPerMin * (1 + Singleton<PetManager>.Instance.RefreshExpNum));
            //金币
            offlineBonus.Gold = (int)(totalMin * curStage.GoldPerMin);
            //掠夺加成
            var plunder = User.Me.CurHero.MyGeniusList.Find(g => g.GeniusType == GeniusType.Plunder);
            if (plunder != null)
            {
                gold = plunder.GeniusValue;
            }
            gold += Singleton<PetManager>.Instance.AddMoneyNum;
            // Gold is truncated twice: first minutes times rate, then again after multiplying by 1
            // plus the Plunder genius value plus the pet bonus. For 60 minutes at 10 per minute
            // with 0.2 and 0.1, that is 600 times 1.3, giving 780.
            offlineBonus.Gold = (int)(offlineBonus.Gold * (1 + gold));

            foreach (var item in curStage.EquipDropNumDic)
            {
                var quality = item.Key;
                // Each quality's count is rate times minutes times a random factor from 0.7 to 1.3
                // times 1 plus the pet drop bonus, truncated. A small expected count can therefore
                // round to zero items.
                var num = (int)(item.Value * totalMin * Random.Range(0.7f, 1.3f) * (1 + Singleton<PetManager>.Instance.AddEquipDrop));

                for (int i = 0; i < num; i++)
                {
                    offlineBonus.EquipList.Add(Singleton<EquipManager>.Instance.CreateEquip(curStage.EDropLevel, quality, true));
                }
            }

            // Splits the minutes for display: 135.8 gives hour 2 and min 15, dropping the
            // fraction.
            offlineBonus.hour = (int)(totalMin / 60);
            offlineBonus.min = (int)(totalMin - offlineBonus.hour * 60);
            offlineBonus.totalMin = (float)totalMin;

            return offlineBonus;
        }

        /// <summary>
        /// 获取奖励
        /// </summary>
        private void GetBonusReward(OfflineBonusInfo bonus)
        {
            // Gold, experience and equipment go to the current hero. Equipment and the local cache
            // are then saved immediately so the grant persists.
            var hero = User.Me.CurHero;
            hero.Gold += bonus.Gold;
            User.Me.CurHero.AddExp(bonus.Exp);
            bonus.EquipList.ForEach((equip)=> { User.Me.CurHero.AddNewEquipToBag(equip, false); });
            User.Me.CurHero.SaveEquipData();

            MonoSingleton<LocalCacheDataManager>.Instance.SaveImmediately();
        }
    }
}
