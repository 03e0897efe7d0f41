/*
 * Drives a guild boss reward popup with three tabs: total-damage rewards, boss-kill rewards and
 * rank rewards. LoadContent finds the child widgets by name, and OnInitialize then hooks the click
 * handlers onto them, so LoadContent must run first. curTagMode picks the tab, and RefreshUI
 * rebuilds that tab's list from LocalData tables checked against GuildDataManager state. The
 * receive-all paths grant every unclaimed reward the guild qualifies for. They mark each claimed
 * row in GuildDataManager's record lists, save, and then redraw.
 */
using System.Collections;
using FensaVel.UI;
using IxdeZo.Data;
using System.Collections.Generic;
using System;
using UnityEngine;


namespace IxdeZo.UI {
	/// <summary>
	/// Popup window whose visible tab, list contents and receive-all behaviour all follow
	/// curTagMode.
	/// </summary>
	[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
	[XLua.LuaCallCSharp(XLua.GenFlag.No)]
	public class GuildBossLootPopupUI : MMUIBaseWindow
	{
		public GameObject TotalDMGRewardColumnPrefeb;
		public GameObject KillRewardColumnPrefeb;
		/// <summary>
		/// Row prefab instantiated once per entry of LocalData.Instance.GuildBossRankPrizeDataList
		/// when the rank tab is drawn.
		/// </summary>
		public GameObject GuildRankColumnPrefeb;

		private GameObject closeBtn;
		private GameObject receiveAllBtn;

		private GameObject damageRewardPart;
		private GameObject killRewardPart;
		private GameObject rankRewardPart;

		private GameObject optionTag1;
		private GameObject optionTag2;
		private GameObject optionTag3;

		private GameObject emptyFlag;

		/// <summary>
		/// Shown only while the rank tab is active; RefreshUI hides it on the other two tabs.
		/// </summary>
		private GameObject RankIns;

		/// <summary>
		/// The "haveNew" badges inside the first two tags, switched by HandleNewLogicChange; the
		/// rank tag has no badge.
		/// </summary>
		private GameObject 	tag1New;
		private GameObject 	tag2New;


		private UIScrollView damageRewardScroll;
		private UIScrollView killRewardScroll;
		private UIScrollView rankRewardScroll;

		private UILabel 	myTotalDamageLabel;

		/// <summary>
		/// 1 is the total-damage tab and 2 the kill tab. RefreshUI treats any other value as the
		/// rank tab. The value is not reset when the window opens, so a reopened instance shows the
		/// tab it had last.
		/// </summary>
		public int curTagMode=1;

		//------------------------ from UIBaseWindow ---------------------
		public override void OnInitialize()
		{
			base.OnInitialize();

			// Subscribes to the "Data" channel and to NewLogicEvent. OnDestroy removes both.
			Register("Data");

			// closeBtn and the tag objects are assigned only in LoadContent, so these handlers
			// attach correctly only after it has run.
			UIEventListener.Get(closeBtn).onClick = OnCloseBtnClick;
			UIEventListener.Get(receiveAllBtn).onClick = OnReceiveAllBtnClick;

			UIEventListener.Get(optionTag1).onClick = OnTag1Click;
			UIEventListener.Get(optionTag2).onClick = OnTag2Click;
			UIEventListener.Get(optionTag3).onClick = OnTag3Click;
		}

		//接取数据，打开界面
		public override void OnWindowOpen( Hashtable hash,MMUIWindowInfo windowInfoData)
		{
			base.OnWindowOpen(hash,windowInfoData);

			// Redraws whichever tab curTagMode names at the moment the window opens.
			RefreshUI();
		}


		//加载
		public override void LoadContent()
		{
			closeBtn = MMUIHelper.FindDeepChild(gameObject, "CloseButton").gameObject;
			receiveAllBtn = MMUIHelper.FindDeepChild(gameObject, "RecieveAllButton").gameObject;

			damageRewardPart = MMUIHelper.FindDeepChild(gameObject, "totalDMGReward").gameObject;
			killRewardPart = MMUIHelper.FindDeepChild(gameObject, "KillReward").gameObject;
			rankRewardPart = MMUIHelper.FindDeepChild(gameObject, "rankReward").gameObject;

			optionTag1 = MMUIHelper.FindDeepChild(gameObject, "tag1state").gameObject;
			tag1New = MMUIHelper.FindDeepChild(optionTag1, "haveNew").gameObject;
			optionTag2 = MMUIHelper.FindDeepChild(gameObject, "tag2state").gameObject;
			tag2New = MMUIHelper.FindDeepChild(optionTag2, "haveNew").gameObject;
			optionTag3 = MMUIHelper.FindDeepChild(gameObject, "tag3state").gameObject;

			emptyFlag = MMUIHelper.FindDeepChild(gameObject, "EmptyInfo").gameObject;

			damageRewardScroll =  MMUIHelper.FindDeepChild(gameObject, "totalDMGScroll").gameObject.GetComponent<UIScrollView>();
			killRewardScroll =  MMUIHelper.FindDeepChild(gameObject, "killScroll").gameObject.GetComponent<UIScrollView>();
			rankRewardScroll =  MMUIHelper.FindDeepChild(gameObject, "rankScroll").gameObject.GetComponent<UIScrollView>();

			myTotalDamageLabel = MMUIHelper.FindDeepChild(gameObject, "CurTotalDMG").gameObject.GetComponent<UILabel>();

			RankIns=MMUIHelper.FindDeepChild(gameObject,"rankIns").gameObject;
		}




//------------- EventHandle  相关 --------------
	
		public void Register(string type)
		{
			// EventHandler receives every message on the given channel, and HandleNewLogicChange
			// receives every NewLogicEvent.
			MessageManager.Instance.AddListener(EventHandler, type);
			NewLogicManager.Instance.NewLogicEvent += HandleNewLogicChange;

		}

		/// <summary>
		/// Detaches only the NewLogicEvent handler; the MessageManager listener stays registered.
		/// </summary>
		public void Obsolete()
		{
			NewLogicManager.Instance.NewLogicEvent -= HandleNewLogicChange;
		}

		public override void OnDestroy()
		{
			MessageManager.Instance.RemoveListener(EventHandler, "Data");
			NewLogicManager.Instance.NewLogicEvent -= HandleNewLogicChange;
			base.OnDestroy();
		}

		public void EventHandler(string key, Hashtable hash)
		{
			// Only the "refreshGuildLoot" key triggers a redraw, and only while this window's
			// object is active.
			if(gameObject.activeSelf && key == "refreshGuildLoot")
			{
				RefreshUI();
			}

		}

		public void HandleNewLogicChange(string key)
		{
			// Badges are updated only for the "NewGuild" key. Each badge mirrors its
			// NewLogicManager flag, so the badge hides again when its flag is cleared.
			if(key == "NewGuild")
			{
				if(NewLogicManager.Instance.IsNewGuildBossTotalDamageReward)
					tag1New.SetActive(true);
				else
					tag1New.SetActive(false);

				if(NewLogicManager.Instance.IsNewGuildBossKillReward)
					tag2New.SetActive(true);
				else
					tag2New.SetActive(false);
			}
		}


//------------EVENT--------------
		private void OnCloseBtnClick(GameObject btn)
		{
			MMUIManager.Instance.CloseWindow("GuildBossLootPopup");
		}

		private void OnReceiveAllBtnClick(GameObject btn)
		{
			// The rank tab has nothing to claim, and RefreshUI hides this button there, so mode 3
			// returns without acting.
			if (curTagMode==1) {
				ReceiveAllDamageReward ();
			} else if (curTagMode==2) {
				ReceiveAllKillReward ();
			} else {
				return;
			}

		}

		/// <summary>
		/// The three tag handlers share one pattern. They give all tags one sprite name and then
		/// the clicked tag the other, hide all three panels and show one, and set curTagMode before
		/// RefreshUI so the right list is built.
		/// </summary>
		private void OnTag1Click(GameObject btn){

			optionTag1.GetComponent<UISprite>().spriteName="4.1_button_2_2";
			optionTag2.GetComponent<UISprite>().spriteName="4.1_button_2_2";
			optionTag3.GetComponent<UISprite>().spriteName="4.1_button_2_2";


			optionTag1.GetComponent<UISprite>().spriteName="4.1_button_2_1";

			damageRewardPart.SetActive (false);
			killRewardPart.SetActive (false);
			rankRewardPart.SetActive (false);

			damageRewardPart.SetActive (true);
			curTagMode=1;
			RefreshUI ();
		}

		private void OnTag2Click(GameObject btn){

			optionTag1.GetComponent<UISprite>().spriteName="4.1_button_2_2";
			optionTag2.GetComponent<UISprite>().spriteName="4.1_button_2_2";
			optionTag3.GetComponent<UISprite>().spriteName="4.1_button_2_2";


			optionTag2.GetComponent<UISprite>().spriteName="4.1_button_2_1";

			damageRewardPart.SetActive (false);
			killRewardPart.SetActive (false);
			rankRewardPart.SetActive (false);

			killRewardPart.SetActive (true);
			curTagMode=2;
			RefreshUI ();
		}

		private void OnTag3Click(GameObject btn){

			optionTag1.GetComponent<UISprite>().spriteName="4.1_button_2_2";
			optionTag2.GetComponent<UISprite>().spriteName="4.1_button_2_2";
			optionTag3.GetComponent<UISprite>().spriteName="4.1_button_2_2";


			optionTag3.GetComponent<UISprite>().spriteName="4.1_button_2_1";

			damageRewardPart.SetActive (false);
			killRewardPart.SetActive (false);
			rankRewardPart.SetActive (false);

			rankRewardPart.SetActive (true);
			curTagMode=3;
			RefreshUI();
		}
// ---------------Private & Protected--------------

		public void RefreshUI()
		{
			if (curTagMode ==1) {
				// The accumulated-damage label is written only on the damage tab.
				myTotalDamageLabel.text = "累计伤害: " + GuildDataManager.Instance.MyCurrentGuildStatus.BossInfo.TotalDamage.ToString();
				receiveAllBtn.SetActive (true);
				RankIns.SetActive (false);
				RefreshDamageRewardScroll ();

			} else if (curTagMode ==2) {
				receiveAllBtn.SetActive (true);
				RankIns.SetActive (false);
				RefreshKillRewardScroll ();
			} else {
				receiveAllBtn.SetActive (false);
				RankIns.SetActive (true);
				RefreshRankRewardScroll ();
			}

			// The cast key differs from the "refreshGuildLoot" key that EventHandler acts on, so
			// this broadcast does not loop back into RefreshUI.
			MessageManager.Instance.CastEvent ("Data", "RefreshGuildBossLootUI");
		}

		//总伤害奖励表现
		private void RefreshDamageRewardScroll()
		{
			// Every total-damage reward row is listed, with no filtering. Whether a row counts as
			// reached is decided per item in OnInitMemberDRewardData.
			List<GuildBossTotalDamageRewardDataObscured> damageRewardScrollDataList = new List<GuildBossTotalDamageRewardDataObscured>();
			foreach (GuildBossTotalDamageRewardData data in LocalData.Instance.GuildBossTotalDamageRewardDataList) {
				GuildBossTotalDamageRewardDataObscured cdata = new GuildBossTotalDamageRewardDataObscured (data);
				damageRewardScrollDataList.Add (cdata);
			}

			emptyFlag.SetActive (false);
			// The shared EmptyInfo flag is reset first and shown only when the table has no rows.
			if (damageRewardScrollDataList.Count == 0) {
				emptyFlag.SetActive (true);
			}

			List<LoopItemData> btnDatalist = new List<LoopItemData>();
			foreach(GuildBossTotalDamageRewardDataObscured data in damageRewardScrollDataList)
			{
				GuildBossDamageRewardScrollData scrollData = new GuildBossDamageRewardScrollData (data);
				btnDatalist.Add(scrollData);
			}

			// The loop view is given the full item list and calls OnInitMemberDRewardData for each
			// row it displays.
			damageRewardScroll.gameObject.GetComponent<LoopScrollView>().CommonInitOrReset(btnDatalist, OnInitMemberDRewardData);
		}

		private void OnInitMemberDRewardData(LoopItemObject member, LoopItemData itemData)
		{
			GuildBossDamageRewardScrollData trueItemData = itemData as GuildBossDamageRewardScrollData;
			MailColumnUI column = member.widget.GetComponent<MailColumnUI>();

			// The row is drawn as reached when its threshold, cast to int, is below the guild's
			// total damage. For example, a threshold of 5000 with a total of 6000 passes true.
			if ((int)trueItemData.rdata.DamageValue < Singleton<IxdeZo.Data.GuildDataManager>.Instance.MyCurrentGuildStatus.BossInfo.TotalDamage)
			{
				column.InitializeMailColumn(trueItemData.rdata,true);
			}
			else
			{
				column.InitializeMailColumn(trueItemData.rdata, false);
			}			
		}

		public void RefreshKillRewardScroll()
		{
			List<GuildBossData> killRewardScrollDataList = new List<GuildBossData>();

			// Every boss row is listed. Whether that boss is defeated is checked per item in
			// OnInitMemberKRewardData.
			foreach (GuildBossData data in LocalData.Instance.GuildBossDataList) {
				killRewardScrollDataList.Add (data);
			}

			emptyFlag.SetActive (false);
			if (killRewardScrollDataList.Count == 0) {
				emptyFlag.SetActive (true);
			}

			List<LoopItemData> btnDatalist = new List<LoopItemData>();
			foreach(GuildBossData data in killRewardScrollDataList)
			{
				GuildBossKillRewardScrollData scrollData = new GuildBossKillRewardScrollData (data);
				btnDatalist.Add(scrollData);
			}

			killRewardScroll.gameObject.GetComponent<LoopScrollView>().CommonInitOrReset(btnDatalist, OnInitMemberKRewardData);
		}

		private void OnInitMemberKRewardData(LoopItemObject member, LoopItemData itemData)
		{
			GuildBossKillRewardScrollData trueItemData = itemData as GuildBossKillRewardScrollData;
			GuildBossKillRewardColumn column = member.widget.GetComponent<GuildBossKillRewardColumn>();

			// The row is matched to guild status by BossID equal to LevelID. With no match the
			// column is left uninitialized, and with several matches the last one decides the
			// flag.
			foreach (GuildBossSimpleData data in GuildDataManager.Instance.MyCurrentGuildStatus.BossInfo.GuildBossDataList) {
				if (data.BossID == trueItemData.bdata.LevelID) {
					if (data.IsDefeated) {
						
						column.InitializeMailColumn (trueItemData.bdata,true);
					} else {
						column.InitializeMailColumn (trueItemData.bdata, false);
					}
				}
			}

		}

		private void RefreshRankRewardScroll()
		{
			// The rank tab never shows the empty flag, even if the prize table is empty.
			emptyFlag.SetActive (false);

			GameObject parent = rankRewardScroll.transform.FindChild ("ItemParent").gameObject;
			// Old rows are destroyed before new ones are added, so repeated refreshes do not stack
			// duplicate rows.
			parent.transform.DestroyAllChildren ();

			for (int i = 0; i < LocalData.Instance.GuildBossRankPrizeDataList.Count; i++) {
				GuildBossRankRewardData data = LocalData.Instance.GuildBossRankPrizeDataList [i];

				GameObject line = GameObject.Instantiate (GuildRankColumnPrefeb);
				line.transform.parent = parent.transform;
				line.transform.localScale = new Vector3 (1, 1, 1);
				// Rows are laid out manually, 58 units apart and moving downward. Row 0 sits at
				// y=395 and row 2 at 395 - 2*58 = 279.
				line.transform.localPosition = new Vector3 (-155, 395 - i * 58, 0f);


				line.GetComponent<GuildBossRankPrizeLine>().Init(data,i);
			}
		}

		private void ReceiveAllDamageReward()
		{
			List<CommonRewardData> awardList = new List<CommonRewardData>();
			List<GuildBossTotalDamageRewardDataObscured> damageRewardScrollDataList = new List<GuildBossTotalDamageRewardDataObscured>();
			foreach (GuildBossTotalDamageRewardData data in LocalData.Instance.GuildBossTotalDamageRewardDataList) {
				// Unlike the on-screen check, a row qualifies here when its threshold is at most
				// the guild's total damage.
				if (data.DamageValue <= Singleton<IxdeZo.Data.GuildDataManager>.Instance.MyCurrentGuildStatus.BossInfo.TotalDamage)
				{
					GuildBossTotalDamageRewardDataObscured cdata = new GuildBossTotalDamageRewardDataObscured (data);
					damageRewardScrollDataList.Add (cdata);
				}
			}

			foreach (GuildBossTotalDamageRewardDataObscured data in damageRewardScrollDataList) {
				// The reward ID is used as a 1-based index into the claim record list, so ID 1
				// maps to slot 0.
				int index = (int)data.ID;
				if (!Singleton<IxdeZo.Data.GuildDataManager>.Instance.BossTotalDamagePrizeRecordList [index - 1]) {
					if (data.PrizeValue1 != 0) {
						// Enum.Parse throws if the PrizeType string is not a CommonRewardType
						// member name. Each of the three prize slots is granted, logged and added
						// to the popup list only when its value is nonzero.
						CommonRewardData reward = new CommonRewardData ((CommonRewardType)System.Enum.Parse 
							(typeof(CommonRewardType), data.PrizeType1),data.PrizeID1,data.PrizeValue1);
						awardList.Add (reward);
						IxdeZo.Data.RewardHelper.GetReward (reward,RewardSourceType.Guild);
						IxdeZo.Data.RewardHelper.RewardFigureOut ("领取帮会首领奖励",IxviVexDataLog.ChangeType.GuildBossReward, reward);
					}
					if (data.PrizeValue2 != 0) {
						CommonRewardData reward2 = new CommonRewardData ((CommonRewardType)System.Enum.Parse 
							(typeof(CommonRewardType), data.PrizeType2),data.PrizeID2,data.PrizeValue2);
						awardList.Add (reward2);
						IxdeZo.Data.RewardHelper.GetReward (reward2,RewardSourceType.Guild);
						IxdeZo.Data.RewardHelper.RewardFigureOut ("领取帮会首领奖励",IxviVexDataLog.ChangeType.GuildBossReward, reward2);
					}
					if (data.PrizeValue3 != 0) {
						CommonRewardData reward3 = new CommonRewardData ((CommonRewardType)System.Enum.Parse 
							(typeof(CommonRewardType), data.PrizeType3),data.PrizeID3,data.PrizeValue3);
						awardList.Add (reward3);
						IxdeZo.Data.RewardHelper.GetReward (reward3,RewardSourceType.Guild);
						IxdeZo.Data.RewardHelper.RewardFigureOut ("领取帮会首领奖励",IxviVexDataLog.ChangeType.GuildBossReward, reward3);
					}

					// The row is marked claimed and saved right after its prizes are granted. A
					// row whose three values are all zero is still marked but adds nothing to
					// awardList.
					Singleton<IxdeZo.Data.GuildDataManager>.Instance.BossTotalDamagePrizeRecordList [index - 1] = true;
					Singleton<IxdeZo.Data.GuildDataManager>.Instance.SaveGuildBossRewardData ();
				}
			}
			// The list is redrawn and the popup shown only if something was granted. Otherwise a
			// short "nothing to claim" message appears.
			if (awardList.Count > 0) {
                RefreshDamageRewardScroll ();
				IxdeZo.Data.RewardHelper.ShowCommonRewardPopup (awardList, 0, 0);
			} else {
				MessageHelper.ShowShortMessage (new string[] {"没有可领取的奖励"});
			}
		}

		private void ReceiveAllKillReward()
		{
			List<CommonRewardData> awardList = new List<CommonRewardData>();

			//是否可以领取
			List<GuildBossData> killRewardScrollDataList = new List<GuildBossData>();
			foreach (GuildBossData data in LocalData.Instance.GuildBossDataList) {
				int bossid = data.LevelID;
				// A boss qualifies only when the guild status has a matching BossID flagged as
				// defeated. If it matches twice it is listed twice, but the claim record set in
				// the first pass stops a second grant.
				foreach(GuildBossSimpleData guildBossData in Singleton<IxdeZo.Data.GuildDataManager>.Instance.MyCurrentGuildStatus.BossInfo.GuildBossDataList)
				{
					if(guildBossData.BossID == bossid && guildBossData.IsDefeated)
					{
						killRewardScrollDataList.Add (data);
					}
				}
			}

			foreach (GuildBossData data in killRewardScrollDataList) {
				// LevelID serves as the 1-based index into BossKillPrizeRecordList, so LevelID 3
				// reads slot 2.
				int index = (int)data.LevelID;
				if (!Singleton<IxdeZo.Data.GuildDataManager>.Instance.BossKillPrizeRecordList [index - 1]) {
					if (data.PrizeValue1 != 0) {
						CommonRewardData reward = new CommonRewardData ((CommonRewardType)System.Enum.Parse 
							(typeof(CommonRewardType), data.PrizeType1),data.PrizeID1,data.PrizeValue1);
						awardList.Add (reward);
						IxdeZo.Data.RewardHelper.GetReward (reward,RewardSourceType.Guild);
						IxdeZo.Data.RewardHelper.RewardFigureOut ("领取帮会首领奖励",IxviVexDataLog.ChangeType.GuildBossReward, reward);
					}
					if (data.PrizeValue2 != 0) {
						CommonRewardData reward2 = new CommonRewardData ((CommonRewardType)System.Enum.Parse 
							(typeof(CommonRewardType), data.PrizeType2),data.PrizeID2,data.PrizeValue2);
						awardList.Add (reward2);
						IxdeZo.Data.RewardHelper.GetReward (reward2,RewardSourceType.Guild);
						IxdeZo.Data.RewardHelper.RewardFigureOut ("领取帮会首领奖励",IxviVexDataLog.ChangeType.GuildBossReward, reward2);
					}
					if (data.PrizeValue3 != 0) {
						CommonRewardData reward3 = new CommonRewardData ((CommonRewardType)System.Enum.Parse 
							(typeof(CommonRewardType), data.PrizeType3),data.PrizeID3,data.PrizeValue3);
						awardList.Add (reward3);
						IxdeZo.Data.RewardHelper.GetReward (reward3,RewardSourceType.Guild);
						IxdeZo.Data.RewardHelper.RewardFigureOut ("领取帮会首领奖励",IxviVexDataLog.ChangeType.GuildBossReward, reward3);
					}
					Singleton<IxdeZo.Data.GuildDataManager>.Instance.BossKillPrizeRecordList [index - 1] = true;
					Singleton<IxdeZo.Data.GuildDataManager>.Instance.SaveGuildBossRewardData ();
				}
			}
			// Here the popup is shown before the kill list is redrawn.
			if (awardList.Count > 0) {
				IxdeZo.Data.RewardHelper.ShowCommonRewardPopup (awardList, 0, 0);
                RefreshKillRewardScroll ();
			} else {
				MessageHelper.ShowShortMessage (new string[] {"没有可领取的奖励"});
			}
		}
	}
}
