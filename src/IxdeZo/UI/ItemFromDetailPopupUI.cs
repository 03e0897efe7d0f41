namespace IxdeZo.UI
{
	using IxdeZo.Data;
	using FensaVel;
	using FensaVel.Guider;
	using FensaVel.UI;
	using System;
	using System.Collections;
	using UnityEngine;

	/// <summary>
	/// Class ItemFromDetailPopupUI.
	/// </summary>
	public class ItemFromDetailPopupUI : MMUIBaseWindow
	{

		/// <summary>
		/// The this item info.
		/// </summary>
		private ItemInfo thisItemInfo;

		/// <summary>
		/// The out bg.
		/// </summary>
		private UISprite outBg;

		/// <summary>
		/// The in bg.
		/// </summary>
		private UISprite inBg;

		/// <summary>
		/// The btn_close.
		/// </summary>
		private GameObject btn_close;

		/// <summary>
		/// The item icon.
		/// </summary>
		private UISprite itemIcon;

		/// <summary>
		/// The item frame.
		/// </summary>
		private UISprite itemFrame;

		/// <summary>
		/// The item name.
		/// </summary>
		private UILabel itemName;

		/// <summary>
		/// The item num.
		/// </summary>
		private UILabel itemNum;

		/// <summary>
		/// The label_diamond price.
		/// </summary>
		private UILabel label_diamondPrice;

		/// <summary>
		/// The label_common tip.
		/// </summary>
		private UILabel label_commonTip;

		/// <summary>
		/// The btn_common tip.
		/// </summary>
		private GameObject btn_commonTip;

		/// <summary>
		/// The from diamond tip.
		/// </summary>
		private GameObject fromDiamondTip;

		/// <summary>
		/// The from ultra card.
		/// </summary>
		private GameObject fromUltraCard;

		/// <summary>
		/// The btn_ultra card.
		/// </summary>
		private GameObject btn_ultraCard;

		/// <summary>
		/// The btn_diamond tip.
		/// </summary>
		private GameObject btn_diamondTip;

		/// <summary>
		/// Loads the content.
		/// </summary>
		public override void LoadContent()
		{
			base.LoadContent();
			this.outBg = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "bg");
			this.inBg = MMUIHelper.FindDeepChild<UISprite>(this.outBg.gameObject, "inBg");
			this.btn_close = MMUIHelper.FindDeepChild(this.outBg.gameObject, "btn_close").gameObject;
			this.itemIcon = MMUIHelper.FindDeepChild<UISprite>(this.outBg.gameObject, "itemIcon");
			this.itemFrame = MMUIHelper.FindDeepChild<UISprite>(this.itemIcon.gameObject, "iFrame");
			this.itemNum = MMUIHelper.FindDeepChild<UILabel>(this.outBg.gameObject, "label_curNum");
			this.itemName = MMUIHelper.FindDeepChild<UILabel>(this.outBg.gameObject, "label_itemName");
			this.label_diamondPrice = MMUIHelper.FindDeepChild<UILabel>(this.outBg.gameObject, "label_diamondTip");
			this.label_commonTip = MMUIHelper.FindDeepChild<UILabel>(this.outBg.gameObject, "label_commonTip");
			this.btn_commonTip = MMUIHelper.FindDeepChild(this.gameObject, "btn_commonTip").gameObject;
			this.btn_diamondTip = MMUIHelper.FindDeepChild(this.gameObject, "btn_diamondTip").gameObject;
			this.fromDiamondTip = MMUIHelper.FindDeepChild(this.gameObject, "fromDiamondTip").gameObject;
			this.fromUltraCard = MMUIHelper.FindDeepChild(this.gameObject, "fromUltraCard").gameObject;
			this.btn_ultraCard = MMUIHelper.FindDeepChild(this.gameObject, "btn_ultraCard").gameObject;
		}

		/// <summary>
		/// Handles the event of initialize.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// The listener subscribes to the "Data" channel once at initialisation. It is removed
			// only in OnDestroy, so EventHandler keeps receiving events while closed, and the
			// activeSelf check filters them.
			this.Register("Data");
			UIEventListener.Get(this.btn_close).onClick = new UIEventListener.VoidDelegate(this.ClosePage);
			UIEventListener.Get(this.btn_commonTip).onClick = new UIEventListener.VoidDelegate(this.CommonTipGo);
			UIEventListener.Get(this.btn_diamondTip).onClick = new UIEventListener.VoidDelegate(this.DiamondTipGo);
			UIEventListener.Get(this.btn_ultraCard).onClick = new UIEventListener.VoidDelegate(this.OpenUltraCard);
		}

		/// <summary>
		/// Registers the specified type.
		/// </summary>
		/// <param name="type">The type.</param>
		public void Register(string type)
		{
			Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(this.EventHandler), type);
		}

		public override void OnDestroy()
		{
			Singleton<MessageManager>.Instance.RemoveListener(new MessageDelegate(this.EventHandler), "Data");
			base.OnDestroy();
		}

		/// <summary>
		/// Events the handler.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="hash">The hash.</param>
		public void EventHandler(string key, Hashtable hash)
		{
			// Skipping inactive windows avoids refreshing with a stale or null thisItemInfo while
			// the popup is closed.
			if (base.gameObject.activeSelf)
			{
				if (key == "ItemChange")
				{
					this.RefreshUI();
				}
			}
		}

		/// <summary>
		/// Called when [window open].
		/// </summary>
		/// <param name="hash">The hash.</param>
		/// <param name="windowInfoData">The window info data.</param>
		public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
		{
			base.OnWindowOpen(hash, windowInfoData);
			// Without "ItemInfo" the previous item stays and the UI is not refreshed, so the popup
			// shows whatever it last displayed.
			if (hash.ContainsKey("ItemInfo"))
			{
				this.thisItemInfo = (hash["ItemInfo"] as ItemInfo);
				this.RefreshUI();
			}
		}

		/// <summary>
		/// Refreshes the UI.
		/// </summary>
		private void RefreshUI()
		{
			this.itemName.text = this.thisItemInfo.Name;
			// The indexer expects the item to be present in the hero's list. An item the hero has
			// never held may throw instead of showing 0.
			this.itemNum.text = User.Me.CurHero.ItemInfoList[this.thisItemInfo].ToString();
			this.itemIcon.spriteName = ItemUIUtil.GetItemSpriteName(this.thisItemInfo);
			this.itemFrame.spriteName = ItemUIUtil.GetItemFrameSpriteName(this.thisItemInfo);
			// Item ID 1 is sourced from the card panel instead of the diamond purchase panel. The
			// same ID check recurs below and in CommonTipGo and must stay consistent.
			if (this.thisItemInfo.ID == 1)
			{
				this.fromUltraCard.SetActive(true);
				this.fromDiamondTip.SetActive(false);
			}
			else
			{
				this.fromUltraCard.SetActive(false);
				this.fromDiamondTip.SetActive(true);
			}
			// The price label is filled even when the diamond panel is hidden for ID 1.
			this.label_diamondPrice.text = MMUIHelper.BuildString(new object[]
			{
				this.thisItemInfo.CommonDiamondPrice.ToString(),
				" ",
				Localization.Get("buyOne")
			});
			if (this.thisItemInfo.ID == 1)
			{
				// This text is fixed and not passed through Localization, unlike the other
				// branches.
				this.label_commonTip.text = "闯关宝箱中赠送";
			}
			else if (this.thisItemInfo.FromType == ItemFromType.InCommonStage)
			{
				this.label_commonTip.text = Localization.Get("killBossInCommonStage");
			}
			else
			{
				// "%id%" in the localized text is replaced with the dungeon ID, so the translation
				// must keep that placeholder.
				this.label_commonTip.text = Localization.Get("killBossInDungeonStage").Replace("%id%", this.thisItemInfo.FromDungeonId.ToString());
			}
		}

		/// <summary>
		/// Diamonds the tip go.
		/// </summary>
		/// <param name="button">The button.</param>
		private void DiamondTipGo(GameObject button)
		{
			// Both sides are cast to int before comparing. A hero with exactly the price can buy,
			// and the balance can reach 0 but never go negative here.
			if ((int)User.Me.CurHero.Diamond >= (int)this.thisItemInfo.CommonDiamondPrice)
			{
				HeroInfo hero = User.Me.CurHero;
				// The deduction goes through a local reference to the same hero, so it reaches
				// User.Me.CurHero.
				hero.Diamond -= (int)this.thisItemInfo.CommonDiamondPrice;
				// Exactly one item is granted per click, so repeated clicks buy one each while
				// diamonds last.
				User.Me.CurHero.AddNewItem(this.thisItemInfo, 1);
				// The log is written after the deduction, so it records the remaining balance, not
				// the starting one.
				IxviVexDataLog.LogConsumeMoney(IxviVexDataLog.MoneyType.Diamond, (int)this.thisItemInfo.CommonDiamondPrice, (int)User.Me.CurHero.Diamond, IxviVexDataLog.ConsumeChangeType.BuyItem, "0");
				// The count is read after AddNewItem, so it logs the total including the new item.
				IxviVexDataLog.LogItemProduce(this.thisItemInfo.ID, this.thisItemInfo.Name, 1, (int)User.Me.CurHero.ItemInfoList[this.thisItemInfo], RewardSourceType.DiamondBuy);
				// Broadcasting on "Data" lets other windows that listen there refresh after the
				// purchase.
				Singleton<MessageManager>.Instance.CastEvent("Data", "diamondTipsgo");
				MessageHelper.ShowShortMessage(new string[]
				{
					Localization.Get("purchaseSuccess")
				});
			}
			else
			{
				MessageHelper.ShowShortMessage(new string[]
				{
					Localization.Get("notEnoughDiamond")
				});
			}
		}

		/// <summary>
		/// Commons the tip go.
		/// </summary>
		/// <param name="button">The button.</param>
		private void CommonTipGo(GameObject button)
		{
			// The popup closes before anything else opens, including the branch that only shows a
			// message.
			this.ClosePage(this.btn_close);
			if (this.thisItemInfo.ID == 1)
			{
				// ID 1 and common-stage items lead to the same map window.
				Singleton<MMUIManager>.Instance.OpenWindow("BigMapWindow", null);
			}
			else if (this.thisItemInfo.FromType == ItemFromType.InCommonStage)
			{
				Singleton<MMUIManager>.Instance.OpenWindow("BigMapWindow", null);
			}
			else if (!Singleton<GuiderManager>.Instance.UnlockedModuleList.Contains(ModuleEnum.Artifact))
			{
				MessageHelper.ShowShortMessage(new string[]
				{
					"魔塔玩法尚未解锁!"
				});
			}
			else if (Singleton<DungeonManager>.Instance.IsDungeonUnlocked(this.thisItemInfo.FromDungeonId))
			{
				Singleton<MMUIManager>.Instance.OpenWindow("DungeonDetailWindow", MMUIHelper.Hash(new object[]
				{
					"DungeonId",
					this.thisItemInfo.FromDungeonId
				}));
			}
			else
			{
				Singleton<MMUIManager>.Instance.OpenWindow("DungeonWindow", null);
			}
		}

		/// <summary>
		/// Opens the ultra card.
		/// </summary>
		/// <param name="button">The button.</param>
		private void OpenUltraCard(GameObject button)
		{
			// Closing first keeps this popup from staying under the card window.
			this.ClosePage(this.btn_close);
			Singleton<MMUIManager>.Instance.OpenWindow("MonthCardPopup", null);
		}

		/// <summary>
		/// Closes the page.
		/// </summary>
		/// <param name="button">The button.</param>
		private void ClosePage(GameObject button)
		{
			Singleton<MMUIManager>.Instance.CloseWindow("ItemFromDetailPopup");
		}
	}
}
