namespace IxdeZo.UI
{
	using IxdeZo.Data;
	using FensaVel.UI;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// Class FashionDetailPopupUI.
	/// </summary>
	public class FashionDetailPopupUI : MMUIBaseWindow
	{
		/// <summary>
		/// The this fashion info.
		/// </summary>
		private FashionInfo thisFashionInfo;

		/// <summary>
		/// The btn_close.
		/// </summary>
		private GameObject btn_close;

		/// <summary>
		/// The btn_change fashion.
		/// </summary>
		private GameObject btn_changeFashion;

		/// <summary>
		/// The bg.
		/// </summary>
		private UISprite bg;

		/// <summary>
		/// The attri des.
		/// </summary>
		private UISprite attriDes;

		/// <summary>
		/// The label_fashion des.
		/// </summary>
		private UILabel label_fashionDes;

		/// <summary>
		/// The label_fashion pos.
		/// </summary>
		private UILabel label_fashionPos;

		/// <summary>
		/// The label_fashion name.
		/// </summary>
		private UILabel label_fashionName;

		/// <summary>
		/// The label_match type.
		/// </summary>
		private UILabel label_matchType;

		/// <summary>
		/// The label_bonus.
		/// </summary>
		private UILabel label_bonus;

		/// <summary>
		/// The fashion icon.
		/// </summary>
		private UISprite fashionIcon;

		/// <summary>
		/// The bonus list.
		/// </summary>
		private Transform bonusList;

		/// <summary>
		/// The bonus label prefab.
		/// </summary>
		[SerializeField]
		private UILabel bonusLabelPrefab;
		/// <summary>
		/// The _start pos.
		/// </summary>
		private Vector3 _startPos = new Vector3(-207f, -69f, 0f);
		/// <summary>
		/// The _delta y.
		/// </summary>
		private float _deltaY = -28f;

		/// <summary>
		/// The change fashion_is new.
		/// </summary>
		private GameObject changeFashion_isNew;

		/// <summary>
		/// Handles the new logic change.
		/// </summary>
		/// <param name="key">The key.</param>
		public void HandleNewLogicChange(string key)
		{
			// Only this key triggers a refresh. Other NewLogicManager events pass through without
			// changing the badge.
			if (key == "NewFashionDataChange")
			{
				this.RefreshNewLogic();
			}
		}

		/// <summary>
		/// Refreshes the new logic.
		/// </summary>
		private void RefreshNewLogic()
		{
			// The badge is hidden first, so it shows only when every condition holds. A stale
			// badge from an earlier fashion never survives a refresh.
			NewLogicManager instance = Singleton<NewLogicManager>.Instance;
			this.changeFashion_isNew.SetActive(false);
			// The activeSelf check stops a hidden window from updating its badge. thisFashionInfo
			// must already be set, because the subscription in OnInitialize can fire before any
			// fashion is opened.
			if (base.gameObject.activeSelf && instance.HaveNewFashion && instance.NewFashionPos.Contains(this.thisFashionInfo.FaPosition))
			{
				this.changeFashion_isNew.SetActive(true);
			}
		}


		/// <summary>
		/// Loads the content.
		/// </summary>
		public override void LoadContent()
		{
			// Every lookup below fetches the child once by name. If the prefab renames a child,
			// the matching field is left unset and the later calls on it fail.
			base.LoadContent();
			
			this.bg = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "bg");
			this.attriDes = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "attriDes");
			this.btn_close = MMUIHelper.FindDeepChild(this.gameObject, "btn_close").gameObject;
			this.btn_changeFashion = MMUIHelper.FindDeepChild(this.gameObject, "btn_changeFashion").gameObject;
			this.fashionIcon = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "fashionIcon");
			this.label_fashionDes = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_des");
			this.label_fashionPos = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_fPos");
			this.label_fashionName = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "fashionName");
			this.label_matchType = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_matchType");
			this.label_bonus = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_bonus");
			// The "new" badge is looked up under the change button, so it shows and hides with
			// that button's layout.
			this.changeFashion_isNew = MMUIHelper.FindDeepChild(this.btn_changeFashion, "haveNew").gameObject;
			this.bonusList = MMUIHelper.FindDeepChild(this.gameObject, "bonusList");
		}

		/// <summary>
		/// Handles the event of initialize.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			UIEventListener closeListener = UIEventListener.Get(this.btn_close);
			// The close handler names its own window, so it closes this popup no matter which
			// button raised the click.
			UIEventListener.VoidDelegate closeHandler = delegate(GameObject a) 
			{
				Singleton<MMUIManager>.Instance.CloseWindow("FashionDetailPopup");
			};
			closeListener.onClick = closeHandler;
			UIEventListener.Get(this.btn_changeFashion).onClick = new UIEventListener.VoidDelegate(this.GotoChangeFashionWindow);
			// The subscription is removed in OnDestroy. While the window is hidden the activeSelf
			// check in RefreshNewLogic guards the handler.
			Singleton<NewLogicManager>.Instance.NewLogicEvent += new NewLogicManager.NewLogicEventHandler(this.HandleNewLogicChange);
		}

		public override void OnDestroy()
		{
			Singleton<NewLogicManager>.Instance.NewLogicEvent -= new NewLogicManager.NewLogicEventHandler(this.HandleNewLogicChange);
			base.OnDestroy();
		}

		/// <summary>
		/// Called when [window open].
		/// </summary>
		/// <param name="hash">The hash.</param>
		/// <param name="windowInfoData">The window info data.</param>
		public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
		{
			base.OnWindowOpen(hash, windowInfoData);
			// The caller must pass a FashionInfo under "FashionInfo". A missing or wrongly typed
			// entry leaves fashion null, and RefreshUI then fails on its first member access.
			FashionInfo fashion = hash["FashionInfo"] as FashionInfo;
			string text = hash["FromWindow"] as string;
			// Opened from the bag, the popup only shows details. Any other source, including a
			// missing "FromWindow", shows the change button.
			if (text == "Bag")
			{
				this.btn_changeFashion.SetActive(false);
			}
			else
			{
				this.btn_changeFashion.SetActive(true);
			}
			// The fashion must be set before RefreshNewLogic, because the badge check reads
			// thisFashionInfo.FaPosition.
			this.SetFashionInfo(fashion);
			this.RefreshNewLogic();
		}

		/// <summary>
		/// Sets the fashion info.
		/// </summary>
		/// <param name="fashion">The fashion.</param>
		public void SetFashionInfo(FashionInfo fashion)
		{
			this.thisFashionInfo = fashion;
			this.RefreshUI();
		}

		/// <summary>
		/// Refreshes the UI.
		/// </summary>
		private void RefreshUI()
		{
			this.fashionIcon.spriteName = EquipUIUtil.GetFashionSpriteName(this.thisFashionInfo);
			this.label_matchType.text = HeroUIUtil.GetMatchTypeDes(this.thisFashionInfo.MatchedType);
			this.label_fashionName.text = this.thisFashionInfo.FaName;
			this.label_fashionDes.text = this.thisFashionInfo.Des;
			this.label_fashionPos.text = EquipUIUtil.GetFashionPosString(this.thisFashionInfo);
			// The panel grows 27 units for each bonus after the first. For example, 3 bonuses give
			// 259 + 27 * 2 = 313, and an empty BonusDic gives 232.
			this.bg.height = 259 + 27 * (this.thisFashionInfo.BonusDic.Count - 1);
			// This uses the same 27-unit step as bg, so both backgrounds stay in step with the
			// bonus rows that SetBonusLabel adds.
			this.attriDes.height = 98 + 27 * (this.thisFashionInfo.BonusDic.Count - 1);
			this.SetBonusLabel();
		}

		/// <summary>
		/// Sets the bonus label.
		/// </summary>
		private void SetBonusLabel()
		{
			// Old rows are cleared first. Otherwise reopening the popup for another fashion would
			// stack new labels on top of the earlier ones.
			MMUIHelper.DestroyAllChildren(this.bonusList);
			int num = 0;
			Dictionary<SLAttri, float>.Enumerator enumerator = this.thisFashionInfo.BonusDic.GetEnumerator();
			while (enumerator.MoveNext())
			{
				KeyValuePair<SLAttri, float> current = enumerator.Current;
				// Rows are built in the dictionary's enumeration order, so the display order
				// follows BonusDic, not any sorting by attribute.
				UILabel uilabel = UnityEngine.Object.Instantiate<UILabel>(this.bonusLabelPrefab);
				uilabel.transform.SetParent(this.bonusList);
				uilabel.transform.localScale = Vector3.one;
				// Each row sits 28 units below the previous one. Row 0 is at (-207, -69), and row
				// 2 is at (-207, -125).
				uilabel.transform.localPosition = this._startPos + new Vector3(0f, (float)num * this._deltaY, 0f);
				// The value is a fraction shown as a whole percent. For example, 0.15 renders
				// "+15%" and 0.125 rounds to "+13%".
				uilabel.text = MMUIHelper.BuildString(new object[]
				{
					AttributeUIUtil.GetSLAttriString(current.Key),
					"+",
					string.Format("{0:0%}", current.Value)
				});
				num++;
			}
		}

		/// <summary>
		/// Gotoes the change fashion window.
		/// </summary>
		/// <param name="button">The button.</param>
		private void GotoChangeFashionWindow(GameObject button)
		{
			// Only the slot position is passed on, so the change window lists choices for that
			// slot rather than this specific fashion.
			Singleton<MMUIManager>.Instance.OpenWindow("ChangeFashionPopup", MMUIHelper.Hash(new object[]
			{
				"FashionPosition",
				this.thisFashionInfo.FaPosition
			}));
		}
	}
}
