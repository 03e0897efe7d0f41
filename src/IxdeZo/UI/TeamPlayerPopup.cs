/*
 * Lets the player pick a friend for a team secret stage. It shows the player's own card, the
 * current teammate or an empty slot, and a sorted scroll list of candidates. OnInitialize
 * subscribes to the "Data" message channel, and OnDestroy removes that same subscription. A
 * "selectTeamMate" message received while the window is active repaints the top cards. Each list
 * row is a TeamPlayerItemInfo filled through OnInitFriendslData.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using FensaVel.UI;
using DG.Tweening;
using IxdeZo.Data;

namespace IxdeZo.UI
{
	public class TeamPlayerPopup : MMUIBaseWindow
	{
		private LoopScrollView friendPanel;
		
		private GameObject btn_close;

		private GameObject myItem;

		private GameObject myTeamMateItem;

		private GameObject emptyTeammate;
		
		#region  消息广播

		//注册消息 
		public void Register(string type)
		{
			Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
		}
		public void Obsolete()
		{
		}

		public void EventHandler(string key, Hashtable hash)
		{
			// 如果页面是打开的 才接收消息
			if (gameObject.activeSelf == false)
			{
				return;
			}
			// 选择了好友的消息
			if (key == "selectTeamMate")
			{
				RefreshUI();
			}
		}
		#endregion

		#region 初始化开始
		public override void LoadContent()
		{
			friendPanel = gameObject.FindDeepChild<LoopScrollView>("friendPanel");
			btn_close = gameObject.FindDeepChild ("btn_close").gameObject;
			myItem = gameObject.FindDeepChild ("myItem").gameObject;
			myTeamMateItem = gameObject.FindDeepChild ("myTeamMateItem").gameObject;
			emptyTeammate = gameObject.FindDeepChild ("emptyTeammate").gameObject;
		}

		public override void OnInitialize()
		{
			base.OnInitialize();

			Register("Data");
			
			UIEventListener.Get(btn_close).onClick = ClosePage;
		}

		void ClosePage(GameObject btn)
		{
			Singleton<MMUIManager>.Instance.CloseWindow("TeamPlayerPopup");
		}
		public override void OnDestroy()
		{
			Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
			base.OnDestroy();
		}


		public override void OnWindowOpen(Hashtable hash,MMUIWindowInfo windowInfoData)
		{
			base.OnWindowOpen(hash,windowInfoData);

			RefreshUI();
			RefreshFriends();
		}

		public void RefreshUI()
		{
			// Builds a FriendInfo for the local hero, so it can be shown with the same card widget
			// as friends. The month card type is reduced by one before it is passed in.
			FriendInfo friend = new FriendInfo(User.Me.CurHero.HeroUUID,
				User.Me.CurHero.UserHeroName,
				User.Me.CurHero.HeroType,
				(int)(User.Me.CurHero.TotalPower),
				(int)(User.Me.CurHero.CurLevel),
				System.DateTime.Now
				, (int) Singleton<MonthCardManager>.Instance.CurrentUserType -1
				, (int) Singleton<PrivilegeManager>.Instance.UserPrivilege
				, (int)(Singleton<UpgradeManager>.Instance.currentLevel)
				);

			myItem.GetComponent<MyTeamItemUI>().SetThisFriendInfo(friend);

			// A teammate with power 0 counts as no teammate, and the empty placeholder is shown
			// instead.
			if (
				Singleton<SecretStageManager>.Instance.MyTeammate == null
				|| Singleton<SecretStageManager>.Instance.MyTeammate.Power == 0
			)
			{
				myTeamMateItem.SetActive(false);
				emptyTeammate.gameObject.SetActive(true);
			}
			else
			{
				emptyTeammate.SetActive(false);
				myTeamMateItem.SetActive(true);
				myTeamMateItem.GetComponent<MyTeamItemUI>().SetThisFriendInfo(Singleton<SecretStageManager>.Instance.MyTeammate);
			}
		}
		
		#endregion

		/// <summary>
		/// 刷新好友列表
		/// </summary>
		public void RefreshFriends()
		{
			List<LoopItemData> itemDatas = new List<LoopItemData>();
			List<FriendInfo> filterList = new List<FriendInfo>();
			// Candidates are capped at the hero's level plus 10, so a level 40 hero sees friends
			// up to level 50.
			var teamList = Singleton<FriendsManager>.Instance.FriendsList.FindAll(t=>t.CurLevel <= (int)User.Me.CurHero.CurLevel + 10);
			// When no friend is in range, the list falls back to all in-range recommendations.
			// Otherwise at most three recommendations are appended after the friends.
			if (teamList == null || teamList.Count == 0)
			{
				filterList = Singleton<FriendsManager>.Instance.
					RecommendFriendList.FindAll(t=>t.CurLevel <= (int)User.Me.CurHero.CurLevel + 10);
			}
			else
			{
				filterList = teamList;
				var recList = Singleton<FriendsManager>.Instance.
					RecommendFriendList.FindAll(t=>t.CurLevel <= (int)User.Me.CurHero.CurLevel + 10);
				for (int i = 0; i < (recList.Count >= 3? 3: recList.Count); i++)
				{
					filterList.Add(recList[i]);
				}
			}

			// Sorting happens after merging, so recommendations are mixed with friends by
			// likability and power.
			filterList.Sort(new TeamPlayerItemInfo.FriendComparer());
			for (int i = 0; i < filterList.Count; i++)
			{
				var data = new TeamPlayerItemInfo.TeamPlayerItemData(filterList[i]);
				itemDatas.Add(data);
			}

			// The scroll view receives one item per candidate and calls OnInitFriendslData to bind
			// rows to their data.
			friendPanel.CommonInitOrReset(itemDatas, OnInitFriendslData);
		}

		void OnInitFriendslData(LoopItemObject friend, LoopItemData itemData)
		{
			var data = itemData as TeamPlayerItemInfo.TeamPlayerItemData;
			var info = friend.widget.GetComponent<TeamPlayerItemInfo>();

			info.SetThisFriendInfo(data.thisFriend);
		}
	}
}
