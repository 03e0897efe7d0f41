/*
 * Popup for a businessman adventure event. The player takes the reward for free with the rob
 * button, or pays a fixed diamond price with the pay button; both paths grant the reward and
 * finish the event. OnWindowOpen must receive the event under the "CachedEvent" key, because both
 * reward paths pass that stored event to AdventureManager.FinishEvent. Closing without choosing
 * leaves the event unfinished and only asks the "Adventure" channel to refresh cached events.
 */
using IxdeZo.Data;
using FensaVel.UI;
using System.Collections;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
	[LuaCallCSharp(GenFlag.No), Hotfix(HotfixFlag.Stateless)]
	public class AdvBusinessPopupUI : MMUIBaseWindow
	{
		private GameObject _btn_rob;

		private GameObject _btn_pay;

		private GameObject _btn_close;

		private UILabel _autoWinPrice;

		private CommonRewardData _reward;

		private CachedAdvEvent _cachedEvent;

		public override void LoadContent()
		{
			base.LoadContent();
			this._btn_rob = MMUIHelper.FindDeepChild(base.gameObject, "btn_rob").gameObject;
			this._btn_pay = MMUIHelper.FindDeepChild(base.gameObject, "btn_pay").gameObject;
			this._btn_close = MMUIHelper.FindDeepChild(base.gameObject, "btn_close").gameObject;
			this._autoWinPrice = MMUIHelper.FindDeepChild<UILabel>(this._btn_pay, "valueLabel");
		}

		public override void OnInitialize()
		{
			base.OnInitialize();
			UIEventListener.Get(this._btn_rob).onClick = new UIEventListener.VoidDelegate(this.Rob);
			UIEventListener.Get(this._btn_pay).onClick = new UIEventListener.VoidDelegate(this.Pay);
			UIEventListener.Get(this._btn_close).onClick = new UIEventListener.VoidDelegate(this.Close);
			// The price label is filled once at initialization, so it shows the value UniData held
			// then and does not follow later changes.
			this._autoWinPrice.text = MonoSingleton<UniData>.Instance.AdvAutuWinPrice.ToString();
		}

		public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
		{
			base.OnWindowOpen(hash, windowInfoData);
			this._cachedEvent = (hash["CachedEvent"] as CachedAdvEvent);
		}

		private void Rob(GameObject btn)
		{
			this._reward = Singleton<AdventureManager>.Instance.CheckBusinessRobReward();
			Singleton<MMUIManager>.Instance.CloseWindow("AdvBusinessPopup", null);
			RewardHelper.ShowCommonRewardPopup(new CommonRewardData[]
			{
				this._reward
			});
			// FinishEvent runs after this window is closed and the reward popup is shown.
			// NextEvent is cast only while cached events remain, so finishing the last event ends
			// the chain.
			Singleton<AdventureManager>.Instance.FinishEvent(this._cachedEvent);
			if (Singleton<AdventureManager>.Instance.CachedEventList.Count > 0)
			{
				Singleton<IxdeZo.Data.MessageManager>.Instance.CastEvent("Adventure", "NextEvent", null);
			}
		}

		private void Pay(GameObject btn)
		{
			if (User.Me.CurHero.Diamond < MonoSingleton<UniData>.Instance.AdvAutuWinPrice)
			{
				MessageHelper.ShowShortMessage(new string[]
				{
					"元宝不足!"
				});
				return;
			}
			// Diamonds are deducted locally before the reward is computed. With a price of 50 and
			// a balance of 50 the check passes and the balance drops to 0.
			User.Me.CurHero.Diamond -= MonoSingleton<UniData>.Instance.AdvAutuWinPrice;
			this._reward = Singleton<AdventureManager>.Instance.CheckBusinessRobReward();
			Singleton<MMUIManager>.Instance.CloseWindow("AdvBusinessPopup", null);
			RewardHelper.ShowCommonRewardPopup(new CommonRewardData[]
			{
				this._reward
			});
			Singleton<AdventureManager>.Instance.FinishEvent(this._cachedEvent);
			if (Singleton<AdventureManager>.Instance.CachedEventList.Count > 0)
			{
				Singleton<IxdeZo.Data.MessageManager>.Instance.CastEvent("Adventure", "NextEvent", null);
			}
		}

		private void Close(GameObject btn)
		{
			Singleton<MMUIManager>.Instance.CloseWindow("AdvBusinessPopup", null);
			Singleton<IxdeZo.Data.MessageManager>.Instance.CastEvent("Adventure", "RefreshCachedEvents", null);
		}
	}
}
