/*
 * Builds a table of extra-exp and extra-gold bonuses. Every read of BonusDic rebuilds the table
 * from scratch, so callers see the current pet, genius and VigorousTime state rather than a stored
 * result.
 */
using System.Collections.Generic;
using IxdeZo.Data;
using IxdeZo.DataInterface;

namespace IxdeZo
{
    public class BonusManager
    {
        private static Dictionary<BonusEnum, float> _bonusDic = new Dictionary<BonusEnum, float>();

        /// <summary>
        /// Each get clears and refills the one shared static dictionary and returns that same
        /// instance, so a reference kept from an earlier read changes on the next read.
        /// </summary>
        public static Dictionary<BonusEnum, float> BonusDic
        {
            get
            {
                UpdateBonusDic();
                return _bonusDic;
            }
        }

        static void UpdateBonusDic()
        {
            _bonusDic.Clear();
            float extraExp = 0;
            float extraGold = 0;
            //Pet Exp Gain
            extraExp += PetManager.Instance.RefreshExpNum;

            // An active VigorousTime adds a flat 1 to each bonus. For example, a pet exp value of
            // 0.5 with VigorousTime running gives ExtraExp 1.5.
            if (OfflineBonusManager.Instance.VigorousTime > 0)
            {
                extraExp++;
            }

            SetBonus(BonusEnum.ExtraExp, extraExp);
            //Pet Gold Gain
            extraGold += PetManager.Instance.AddMoneyNum;

            //Genius Gold addition
            IGeniusData geniusData = User.Me.CurHero.MyGeniusList.Find(g => g.GeniusType == GeniusType.MasterCollect);
            if (geniusData != null)
            {
                extraGold += geniusData.GeniusValue;
            }

            if (OfflineBonusManager.Instance.VigorousTime > 0)
            {
                extraGold++;
            }

            SetBonus(BonusEnum.ExtraGold, extraGold);
        }

        /// <summary>
        /// Updates or inserts, so repeated sets of one key keep only the last value.
        /// </summary>
        static void SetBonus(BonusEnum bonusType, float value)
        {
            if (_bonusDic.ContainsKey(bonusType))
            {
                _bonusDic[bonusType] = value;
            }
            else
            {
                _bonusDic.Add(bonusType, value);
            }
        }
    }
}
