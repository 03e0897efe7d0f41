/*
 * Fills a bar and a count label with the fragments of a rune that the current hero holds, measured
 * against what its next level needs. The parts are found in Awake, or in the first SetGeniusInfo
 * call if that comes before Awake.
 */
using FensaVel.UI;
using IxdeZo.Data;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// The fragment bar of a talent: fragments held over those its next level needs, full at the
    /// top level.
    /// </summary>
    public class GeniusExpUI : MonoBehaviour
    {
        private UISprite curExp;
        private UILabel label_exp;

        void Awake()
        {
            LoadContent();
        }

        private void LoadContent()
        {
            curExp = MMUIHelper.FindDeepChild<UISprite>(gameObject, "curExp");
            label_exp = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_exp");
        }

        public void SetGeniusInfo(GeniusInfo genius)
        {
            if (curExp == null)
            {
                LoadContent();
            }
            int need = genius.unlockNextLevelHonour;
            // Unlimited marks that there is no further level, so the bar shows full with the
            // top-level text.
            if (need == GeniusUnlockType.Unlimited)
            {
                curExp.fillAmount = 1f;
                label_exp.text = "满级";
                return;
            }
            CodeStage.AntiCheat.ObscuredTypes.ObscuredInt heldNum;
            // A rune with no entry in GeniusFragList counts as 0 held.
            int held = User.Me.CurHero.GeniusFragList.TryGetValue(genius.Id, out heldNum) ? (int)heldNum : 0;
            // A need of zero or less shows a full bar. Otherwise the ratio is clamped, so 15 held
            // of 10 needed fills the bar while the label still reads 15/10.
            curExp.fillAmount = need <= 0 ? 1f : Mathf.Clamp01(held * 1f / need);
            label_exp.text = MMUIHelper.BuildString(held, "/", need);
        }
    }
}
