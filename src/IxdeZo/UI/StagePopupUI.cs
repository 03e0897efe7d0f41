/*
 * Shows a popup for one stage: its name, the boss portrait with name and level, an icon for the
 * genius fragment the boss drops, and a rush button. LoadContent finds the child widgets, and
 * OnInitialize wires click handlers onto fields that LoadContent assigns. OnWindowOpen passes the
 * hashtable's "StageInfo" entry to SetStageData, which stores it and calls RefreshUI. The boss
 * click handler, the fragment handler and Rush all read that stored stage, so they depend on it
 * having been set.
 */
using UnityEngine;
using System.Collections;
using IxdeZo.UI;
using IxdeZo.Data;
using FensaVel.UI;

namespace IxdeZo.UI
{
	public class StagePopupUI : MMUIBaseWindow
	{
        UILabel label_stageName;
        UISprite bossIcon;
        GameObject metalIcon;
        GameObject geniusIcon;
        UILabel label_bossDetail;
        GameObject btn_rush;

		#region MMUIBaseWindow
		public StagePopupUI()
			: base()
		{
		}
		
		public override void OnInitialize()
		{
			base.OnInitialize();
            UIEventListener.Get(btn_rush).onClick = Rush;

            UIEventListener.Get(metalIcon).onClick = delegate
            {
                RewardHelper.ShowCommonRewardTips(RewardHelper.GetCommonReward(CommonRewardType.Item, 2, 1));
            };

            UIEventListener.Get(bossIcon.gameObject).onClick = delegate
            {
                // Looks up the boss when clicked, using whichever stage is stored at that moment,
                // so it follows later SetStageData calls.
                var monsterInfo = MonsterManager.Instance.MonsterList.Find(t => t.ID == thisStageInfo.BossId);
                MMUIManager.Instance.OpenWindow("ChallengeBossPopup", MMUIHelper.Hash(new object[] { "BossInfo", monsterInfo, "BOSSStage", thisStageInfo.ID }));
            };
		}
		
		public override void OnDestroy()
		{
			base.OnDestroy();
		}
		public override void LoadContent()
		{
			btn_rush = MMUIHelper.FindDeepChild(gameObject, "btn_rush").gameObject;
            label_stageName = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_stageName");
            bossIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "bossHead");
            metalIcon = MMUIHelper.FindDeepChild(gameObject, "metalIcon").gameObject;
            label_bossDetail = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_bossDetail");

            geniusIcon = MMUIHelper.FindDeepChild(gameObject, "geniusFragIcon").gameObject;
		}

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
		{
			base.OnWindowOpen(hash, windowInfoData);
			transform.localPosition = new Vector3(0,0,-50);
			// Without a "StageInfo" key the window keeps any previously stored stage and does not
			// refresh.
			if (hash.ContainsKey("StageInfo"))
			{
				SetStageData(hash["StageInfo"] as StageInfo);
			}
		}
		
		public override void OnWindowClose(Hashtable hash)
		{
			base.OnWindowClose(hash);
		}
		#endregion

        StageInfo thisStageInfo;
        public void SetStageData(StageInfo sInfo)
        {
          thisStageInfo = sInfo;
          RefreshUI();
        }

        private void RefreshUI()
        {
            // Reactivated on every refresh so a stage that hid the button earlier doesn't leave it
            // hidden for the next stage.
            btn_rush.SetActive(true);
            bossIcon.spriteName = thisStageInfo.BossIconName;
            // Setting normalSprite as well keeps the button's state changes showing this boss's
            // icon instead of a previous one.
            bossIcon.GetComponent<UIButton>().normalSprite = thisStageInfo.BossIconName;
            

            label_stageName.text = thisStageInfo.Name;
            var monsterInfo = MonsterManager.Instance.MonsterList.Find(m => m.ID == thisStageInfo.BossId);
            label_bossDetail.text = MMUIHelper.BuildString(monsterInfo.ShowName, "  Lv", thisStageInfo.MonLevel);
            geniusIcon.GetComponent<UISprite>().spriteName = GeniusUIUtil.GetGeniusIconSprite(GeniusManager.Instance.GetGeniusInfoById(thisStageInfo.BossDropGeniusId));
            geniusIcon.GetComponent<UIButton>().normalSprite = GeniusUIUtil.GetGeniusIconSprite(GeniusManager.Instance.GetGeniusInfoById(thisStageInfo.BossDropGeniusId));
            geniusIcon.FindDeepChild<UISprite>("frame").spriteName = GeniusUIUtil.GetGeniusFrameSprite(GeniusManager.Instance.GetGeniusInfoById(thisStageInfo.BossDropGeniusId));

            // Assigning onClick replaces the previous handler, so repeated refreshes don't stack
            // handlers.
            UIEventListener.Get(geniusIcon).onClick = delegate
            {
                RewardHelper.ShowCommonRewardTips(RewardHelper.GetCommonReward(CommonRewardType.GeniusFrag, thisStageInfo.BossDropGeniusId,1));
            };
            // Rush is offered only for stages strictly below the hero's max stage: with
            // CurMaxStage 5, stage 4 keeps the button and stage 5 hides it.
            if (User.Me.CurHero.CurMaxStage <= thisStageInfo.ID)
            {
                btn_rush.SetActive(false);
            }
        }

        public void Rush(GameObject btn)
        {
            // With zero or fewer rushes left, this opens a purchase of stage times and returns;
            // the rush is not retried here afterwards.
            if (DailyDataManager.Instance.LeftStageRushTime <= 0)
            {
                DailyDataManager.Instance.PurchaseTimes(PurchaseTimesType.Stage);
                return;
            }
            IxdeZo.Data.StageManager.Instance.OnRush(thisStageInfo);
        }
    }
}
