/*
 * Button for one cached adventure event. SetEventInfo picks the icon, title and price from the
 * event's grid type. A click checks and spends the diamond price when one is needed, and then
 * CheckEvent closes the ten-reward popup and opens the window for that event type. That window
 * receives the event under "CachedEvent", or for totems the matching totem under "TotemInfo".
 * Every click that reaches CheckEvent then asks the "Adventure" channel to refresh cached events.
 */
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
	[LuaCallCSharp(GenFlag.No), Hotfix(HotfixFlag.Stateless)]
	public class AdvEventBtnUI : MonoBehaviour
	{
		private UILabel _label_title;

		private UISprite _icon;

		private GameObject _price;

		private UILabel _label_price;

		private CachedAdvEvent _cachedAdvEvent;

		private void Awake()
		{
			this.LoadContent();
		}

		private void LoadContent()
		{
			this._label_title = MMUIHelper.FindDeepChild<UILabel>(base.gameObject, "name");
			this._icon = MMUIHelper.FindDeepChild<UISprite>(base.gameObject, "icon");
			this._price = MMUIHelper.FindDeepChild(base.gameObject, "priceIcon").gameObject;
			this._label_price = MMUIHelper.FindDeepChild<UILabel>(base.gameObject, "value");
		}

		public void SetEventInfo(CachedAdvEvent eventInfo)
		{
			this._cachedAdvEvent = eventInfo;
			// The icon name is the prefix followed by the grid type's integer value, so every grid
			// type needs a sprite of that name.
			this._icon.spriteName = "5.9_11_" + (int)this._cachedAdvEvent.GridType;
			// The price label is always filled; only the price icon depends on NeedDiamond.
			this._price.SetActive(this._cachedAdvEvent.NeedDiamond);
			this._label_price.text = this._cachedAdvEvent.Price.ToString();
			// Grid types not listed keep whatever title the label already had.
			switch (this._cachedAdvEvent.GridType)
			{
			case AdvGridType.Totem_HP:
			case AdvGridType.Totem_Attack:
			case AdvGridType.Totem_Hit:
			case AdvGridType.Totem_Dodge:
			case AdvGridType.Totem_Critical:
			case AdvGridType.Totem_Tenacity:
				this._label_title.text = "雕像";
				break;
			case AdvGridType.Businessman:
				this._label_title.text = "商人";
				break;
			case AdvGridType.Question:
				this._label_title.text = "答题";
				break;
			case AdvGridType.Fight:
				this._label_title.text = "战斗";
				break;
			}
		}

		/// <summary>
		/// No listener is registered for this method here; NGUI delivers clicks to it as an OnClick
		/// message. It does nothing until SetEventInfo has run.
		/// </summary>
		private void OnClick()
		{
			if (this._cachedAdvEvent != null)
			{
				if (this._cachedAdvEvent.NeedDiamond)
				{
					if (User.Me.CurHero.Diamond < this._cachedAdvEvent.Price)
					{
						MessageHelper.ShowShortMessage(new string[]
						{
							"元宝不足"
						});
					}
					else
					{
						// When the price is affordable, the purchase goes through AdventureManager
						// before the event window opens. When diamonds are short, only a message
						// appears.
						Singleton<AdventureManager>.Instance.BuyMissEvent(this._cachedAdvEvent);
						this.CheckEvent();
					}
				}
				else
				{
					this.CheckEvent();
				}
			}
		}

		private void CheckEvent()
		{
			Singleton<MMUIManager>.Instance.CloseWindow("AdvTenRewardPopup", null);
			switch (this._cachedAdvEvent.GridType)
			{
			case AdvGridType.Question:
				Singleton<MMUIManager>.Instance.OpenWindow("QuestionPopup", MMUIHelper.Hash(new object[]
				{
					"QuestionInfo",
					this._cachedAdvEvent.CachedQuestionInfo,
					"CachedEvent",
					this._cachedAdvEvent
				}));
				break;
			case AdvGridType.Fight:
				Singleton<MMUIManager>.Instance.OpenWindow("AdvFightPopup", MMUIHelper.Hash(new object[]
				{
					"CachedEvent",
					this._cachedAdvEvent
				}));
				break;
			case AdvGridType.Businessman:
				Singleton<MMUIManager>.Instance.OpenWindow("AdvBusinessPopup", MMUIHelper.Hash(new object[]
				{
					"CachedEvent",
					this._cachedAdvEvent
				}));
				break;
			case AdvGridType.Totem_HP:
			case AdvGridType.Totem_Attack:
			case AdvGridType.Totem_Hit:
			case AdvGridType.Totem_Dodge:
			case AdvGridType.Totem_Critical:
			case AdvGridType.Totem_Tenacity:
			{
				// The first totem whose grid type matches the event is passed; if none matches,
				// the popup receives null.
				TotemInfo totemInfo = User.Me.CurHero.MyTotemInfo.Find((TotemInfo t) => t.GridType == this._cachedAdvEvent.GridType);
				Singleton<MMUIManager>.Instance.OpenWindow("TotemPopup", MMUIHelper.Hash(new object[]
				{
					"TotemInfo",
					totemInfo
				}));
				break;
			}
			}
			Singleton<IxdeZo.Data.MessageManager>.Instance.CastEvent("Adventure", "RefreshCachedEvents", null);
		}
	}
}
