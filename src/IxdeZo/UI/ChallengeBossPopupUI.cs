/*
 * Shows the boss of one stage (head, name, stage level, recommended power and the hero's own
 * power) and lets the hero fight it only when that stage equals the hero's CurMaxStage.
 * OnWindowOpen takes the boss and stage ID from the hash, finds the stage, and calls RefreshUI,
 * which sets the labels and the challenge button. OnInitialize and OnWindowOpen use the widgets
 * that LoadContent finds, so LoadContent must run first. Challenge checks the stage again, then
 * hands control to FightWindow and StageShell.
 */
using UnityEngine;
using System.Collections;
using IxdeZo.Data;
using FensaVel.UI;

namespace IxdeZo.UI
{
    /// <summary>
    /// The boss of a stage, opened from StagePopup's boss head with "BossInfo" (MonsterInfo) and
    /// "BOSSStage" (the stage ID). Only the boss of the stage the hero stands on can be challenged;
    /// a cleared stage is swept from StagePopup, a later one is still locked.
    /// </summary>
    public class ChallengeBossPopupUI : MMUIBaseWindow
    {
        UISprite bossHead;
        UILabel label_bossName;
        UILabel label_bossLevel;
        UILabel label_recomPower;
        UILabel label_myPower;
        UILabel label_tips;
        GameObject btn_challenge;
        GameObject btn_close;

        MonsterInfo thisBoss;
        StageInfo thisStage;

        public override void LoadContent()
        {
            base.LoadContent();
            bossHead = MMUIHelper.FindDeepChild<UISprite>(gameObject, "bossHead");
            label_bossName = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_bossName");
            label_bossLevel = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_bossLevel");
            label_recomPower = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_recomPower");
            label_myPower = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_myPower");
            label_tips = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_tips");
            btn_challenge = MMUIHelper.FindDeepChild(gameObject, "btn_challenge").gameObject;
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_challenge).onClick = Challenge;
            UIEventListener.Get(btn_close).onClick = delegate
            {
                MMUIManager.Instance.CloseWindow("ChallengeBossPopup");
            };
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            thisBoss = hash["BossInfo"] as MonsterInfo;
            // The value must be a boxed int or the cast throws. The ID must also match an entry in
            // StageInfoList, because RefreshUI reads thisStage without a null check.
            int stageId = (int)hash["BOSSStage"];
            thisStage = Singleton<StageManager>.Instance.StageInfoList.Find(s => s.ID == stageId);
            RefreshUI();
        }

        private void RefreshUI()
        {
            bossHead.spriteName = thisStage.BossIconName;
            // An empty title gives the bare name; otherwise the title and the name are joined by a
            // space.
            label_bossName.text = string.IsNullOrEmpty(thisBoss.Title) ? thisBoss.ShowName : MMUIHelper.BuildString(thisBoss.Title, " ", thisBoss.ShowName);
            label_bossLevel.text = MMUIHelper.BuildString(thisStage.Name, "  Lv", thisStage.MonLevel);
            label_recomPower.text = MMUIHelper.BuildString("推荐战力 ", thisStage.RecomPower);
            // TotalPower is cut to an int for display, so 1234.9 shows as 1234.
            label_myPower.text = MMUIHelper.BuildString("我的战力 ", (int)User.Me.CurHero.TotalPower);
            int curMax = (int)User.Me.CurHero.CurMaxStage;
            // With curMax 12, stage 12 shows the button and an empty tip, stage 11 the cleared
            // tip, and stage 13 the locked tip.
            btn_challenge.SetActive(thisStage.ID == curMax);
            if (thisStage.ID < curMax)
            {
                label_tips.text = "已通关，可在关卡中扫荡";
            }
            else if (thisStage.ID > curMax)
            {
                label_tips.text = "通过前一关后才能挑战";
            }
            else
            {
                label_tips.text = "";
            }
        }

        /// <summary>
        /// The same challenge as the fight window's boss button: the boss of the current stage comes
        /// out as soon as the fight allows it.
        /// </summary>
        private void Challenge(GameObject btn)
        {
            // Both checks are made at click time, so the click does nothing unless the stage is
            // still the current one and StageShell allows a challenge.
            if (thisStage.ID != (int)User.Me.CurHero.CurMaxStage || !IxdeZo.Utils.Singleton<IxdeZo.Stage.StageShell>.Instance.GetChallengeAvailable())
            {
                return;
            }
            // Both popups close before FightWindow opens, and the boss fight starts last.
            MMUIManager.Instance.CloseWindow("ChallengeBossPopup");
            MMUIManager.Instance.CloseWindow("StagePopup");
            MMUIManager.Instance.OpenWindow("FightWindow");
            IxdeZo.Utils.Singleton<IxdeZo.Stage.StageShell>.Instance.StartBossFight();
        }
    }
}
