/*
 * Lists dungeon bosses nine to a page in the dbList item slots, with _curIndex as the page number.
 * Opening resets to the first page, the left and right buttons step the page, and each step
 * redraws both the page buttons and the slots. Clicking a slot opens the detail window for its
 * dungeon when that dungeon is unlocked, and otherwise shows a short message. The add button buys
 * more rush attempts, and the count label refreshes when the Data channel later reports
 * purchaseTimeSuccess.
 */
using System.Collections.Generic;

namespace IxdeZo.UI {
	using System;
	using System.Collections;
	using UnityEngine;
	using FensaVel.UI;
	using IxdeZo.Data;
		
	public class DungeonWindowUI : FensaVel.UI.MMUIBaseWindow {
		
		private GameObject btn_back;

		private UILabel label_leftTime;
		private GameObject btn_addLeftTime;
		private Transform dbItemList;

		private GameObject btn_left;
		private GameObject btn_right;

		/// <summary>
		/// Slots are assigned in the inspector; at most nine can be filled, since a page holds at
		/// most nine dungeons.
		/// </summary>
		[SerializeField]
		private DungeonBossItemUI[] dbList;

		/// <summary>
		/// Zero-based page number; page p covers dungeon positions p*9 through p*9+8.
		/// </summary>
		private int _curIndex;

		public DungeonWindowUI () {
			
		}

		// 添加Data消息注册
		public void Register (string type) {
			// EventHandler receives every message sent on this type; OnInitialize registers it for
			// Data.
			Singleton<MessageManager>.Instance.AddListener (EventHandler, type);    
		}
		
		public void Obsolete () {
		}
		
		public void EventHandler (string key, Hashtable hash) {
			// Messages that arrive while the window is hidden are dropped; OnWindowOpen refreshes
			// the label anyway.
			if (!gameObject.activeSelf) return;
			switch (key) {
			case "purchaseTimeSuccess":
				RefreshUI ();
				break;
			}
		}

		/// <summary>
		/// 读取prefab中的UI对象
		/// </summary>
		public override void LoadContent () {
			base.LoadContent ();
			
			btn_back = MMUIHelper.FindDeepChild (this.gameObject, "btn_back").gameObject;

			GameObject leftTimeGo = MMUIHelper.FindDeepChild (this.gameObject, "leftTime").gameObject;
			label_leftTime = MMUIHelper.FindDeepChild<UILabel> (leftTimeGo, "valueLabel");
			btn_addLeftTime = MMUIHelper.FindDeepChild (leftTimeGo, "add").gameObject;
			dbItemList = MMUIHelper.FindDeepChild (this.gameObject, "dbItemList");

			btn_left = MMUIHelper.FindDeepChild (this.gameObject, "btn_left").gameObject;
			btn_right = MMUIHelper.FindDeepChild (this.gameObject, "btn_right").gameObject;
			
		}
		
		/// <summary>
		/// 初始化窗体数据
		/// </summary>
		public override void OnInitialize() {
			base.OnInitialize();

			Register ("Data");

			UIEventListener.Get (btn_back).onClick = BackToCastleWindow;
			UIEventListener.Get (btn_addLeftTime).onClick = AddRushTime;
			// RefreshUI hides the left button on page 0, so clicking cannot take the index below
			// zero.
			UIEventListener.Get (btn_left).onClick = delegate(GameObject button) {
				_curIndex--;
				RefreshUI();
				RefreshDungeonBossUI();
			};
			UIEventListener.Get (btn_right).onClick = delegate(GameObject button) {
				_curIndex++;
				RefreshUI();
				RefreshDungeonBossUI();
			};

		}
		
		/// <summary>
		/// 销毁窗体
		/// </summary>
		public override void OnDestroy() {
			base.OnDestroy();
		}

		/// <summary>
		/// 打开窗体响应事件
		/// </summary>
		/// <param name="hash">数据信息hash</param>
		/// <param name="windowInfoData">窗体配置数据</param>
		public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData) {
			base.OnWindowOpen(hash, windowInfoData);
					
			// 更新界面显示信息
			_curIndex = 0;
			// Slots are redrawn for page 0 before RefreshUI sets the page buttons.
			RefreshDungeonBossUI();
			RefreshUI ();

			// 记录用户行为 - beginning
			MonoSingleton<ServerManager>.Instance.UserBehavior("打开菜单", "魔塔");
			// 记录用户行为 - end
		}

		/// <summary>
		/// 刷新界面
		/// </summary>
		public void RefreshUI () {
			label_leftTime.text = Singleton<DailyDataManager>.Instance.LeftDungeonStageRushTime.ToString ();
			// Example with 20 dungeons: page 1 shows the right button since 20 > 18, and page 2
			// hides it since 20 is not above 27; on page 0 the right button is always shown.
			if (_curIndex == 0) {
				btn_left.SetActive(false);
				btn_right.SetActive(true);
			}
			else {
				btn_left.SetActive(true);
				if (Singleton<DungeonManager>.Instance.AllDungeonList.Keys.Count > ((_curIndex+1) * 9)) {
					btn_right.SetActive(true);
				}
				else {
					btn_right.SetActive(false);
				}
			}
		}
		/// <summary>
		/// 刷新Boss界面
		/// </summary>
		private void RefreshDungeonBossUI() {
			List<int> list = new List<int> ();
			// Collects the positions for this page, capped both by the dungeon count and by nine;
			// with 20 dungeons, page 2 yields positions 18 and 19.
			for (int i = _curIndex*9; i < Singleton<DungeonManager>.Instance.AllDungeonList.Keys.Count && i < _curIndex*9+9; i++) {
				list.Add (i);
			}
			for (int i = 0; i < dbList.Length; i++) {
				if (i < list.Count) {
					dbList [i].gameObject.SetActive (true);
					// Dungeon ids are taken as position plus one, so positions 18 and 19 become
					// ids 19 and 20; they are not read from the keys of AllDungeonList.
					dbList [i].SetDungeonId (list[i] + 1);
					
					// Assigning with = replaces any earlier handler, so redrawing a page does not
					// stack click handlers.
					UIEventListener.Get (dbList [i].gameObject).onClick = OpenDungeonDetailWindow;
				} else {
					dbList [i].gameObject.SetActive (false);
				}
			}
		}

		#region 按钮处理
		
		/// <summary>
		/// 打开副本详情界面
		/// </summary>
		/// <param name="button">按钮对象</param>
		private void OpenDungeonDetailWindow(GameObject button) {
			// The clicked slot carries the id that SetDungeonId gave it during the last redraw.
			int id = button.GetComponent<DungeonBossItemUI>().dungeonId;
			
			if (Singleton<DungeonManager>.Instance.IsDungeonUnlocked(id)) {
				Singleton<MMUIManager>.Instance.OpenWindow ("DungeonDetailWindow",
				                                 MMUIHelper.Hash("DungeonId", id));
			} else {
				MessageHelper.ShowShortMessage(new string[]{Localization.Get("dungeonNotOpen")});
			}
		}

		/// <summary>
		/// 返回城堡界面
		/// </summary>
		/// <param name="button">按钮对象</param>
		private void BackToCastleWindow(GameObject button) {
			Singleton<MMUIManager>.Instance.OpenWindow ("CastleWindow");
		}

		/// <summary>
		/// 增加扫荡时间
		/// </summary>
		/// <param name="button">按钮对象</param>
		private void AddRushTime(GameObject button) {
			// Only sends the purchase; the label updates when purchaseTimeSuccess arrives through
			// EventHandler.
			Singleton<DailyDataManager>.Instance.PurchaseTimes(PurchaseTimesType.Dungeon);
		}

		#endregion

	}
}
