namespace IxdeZo.UI
{
	using IxdeZo.Data;
	using IxdeZo.Fashion;
	using Wellavia;
	using FensaVel.UI;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// Class FashionShowPopupUI.
	/// </summary>
	public class FashionShowPopupUI : MMUIBaseWindow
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
		/// The equip detail bg.
		/// </summary>
		private UISprite EquipDetailBg;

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
		/// The drag hero model.
		/// </summary>
		private DragModel DragHeroModel;

		/// <summary>
		/// The hero models.
		/// </summary>
		[SerializeField]
		private GameObject[] HeroModels;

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
		/// Loads the content.
		/// </summary>
		public override void LoadContent()
		{
			base.LoadContent();
			// The lookups run once per window instance. The fields are then reused every time the
			// popup opens.
			this.EquipDetailBg = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "EquipDetailBg");
			this.btn_close = MMUIHelper.FindDeepChild(this.gameObject, "btn_close").gameObject;
			this.btn_changeFashion = MMUIHelper.FindDeepChild(this.gameObject, "btn_changeFashion").gameObject;
			this.fashionIcon = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "fashionIcon");
			this.label_fashionDes = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_des");
			this.label_fashionPos = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_fPos");
			this.label_fashionName = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "fashionName");
			this.label_matchType = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_matchType");
			this.label_bonus = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_bonus");
			this.bonusList = MMUIHelper.FindDeepChild(this.gameObject, "bonusList");
			// The drag component sits on "HeroModelBg". RefreshUI points it at whichever hero
			// model is active, so dragging rotates the right one.
			this.DragHeroModel = MMUIHelper.FindDeepChild<DragModel>(this.gameObject, "HeroModelBg");
		}

		/// <summary>
		/// Handles the event of initialize.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			UIEventListener closeListener = UIEventListener.Get(this.btn_close);
			UIEventListener.VoidDelegate closeHandler = delegate(GameObject a) 
			{
				// The close handler names this window, so it closes the show popup specifically.
				Singleton<MMUIManager>.Instance.CloseWindow("FashionShowPopup");
			};
			closeListener.onClick = closeHandler;
		}

		/// <summary>
		/// Called when [window open].
		/// </summary>
		/// <param name="hash">The hash.</param>
		/// <param name="windowInfoData">The window info data.</param>
		public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
		{
			base.OnWindowOpen(hash, windowInfoData);
			// The caller must supply "FashionInfo". A null value makes RefreshUI fail as soon as
			// it reads the fashion.
			this.SetFashionInfo(hash["FashionInfo"] as FashionInfo);
		}

		/// <summary>
		/// Refreshes the UI.
		/// </summary>
		private void RefreshUI()
		{
			// The preview always uses the current hero, whatever hero the fashion came from.
			HeroInfo curHero = User.Me.CurHero;
			GameObject[] heroModels = this.HeroModels;
			for (int i = 0; i < heroModels.Length; i++)
			{
				GameObject gameObject = heroModels[i];
				// HeroModels are matched by object name, "Hero_" plus the numeric HeroType, for
				// example "Hero_2". A model named any other way stays hidden, and if none matches,
				// no model is shown and DragedModel keeps its old target.
				if (gameObject.name == "Hero_" + (int)curHero.HeroType)
				{
					gameObject.SetActive(true);
					// The rotation is reset on every refresh, so a model turned by dragging faces
					// the same way again each time the popup opens.
					gameObject.transform.localEulerAngles = new Vector3(0f, -180f, 0f);
					this.DragHeroModel.DragedModel = gameObject;
					FashionCptData fashionCptData = Singleton<FashionManager>.Instance.GetFashionCptData(curHero, this.thisFashionInfo);
					// bodyID is overwritten with the hero's UpgradeLevel after the manager builds
					// the data. The preview's body therefore follows the hero's level, not
					// whatever the manager set.
					fashionCptData.bodyID = curHero.UpgradeLevel;
					gameObject.GetComponent<FashionCpt>().SetFashion(fashionCptData, 0);
				}
				else
				{
					gameObject.SetActive(false);
				}
			}
			// The text fields are filled after the model, and they do not depend on it.
			this.fashionIcon.spriteName = EquipUIUtil.GetFashionSpriteName(this.thisFashionInfo);
			this.label_matchType.text = HeroUIUtil.GetMatchTypeDes(this.thisFashionInfo.MatchedType);
			this.label_fashionName.text = this.thisFashionInfo.FaName;
			this.label_fashionDes.text = this.thisFashionInfo.Des;
			this.label_fashionPos.text = EquipUIUtil.GetFashionPosString(this.thisFashionInfo);
			this.SetBonusLabel();
		}

		/// <summary>
		/// Sets the bonus label.
		/// </summary>
		private void SetBonusLabel()
		{
			// Old labels are cleared before rebuilding, so refreshing never duplicates rows.
			MMUIHelper.DestroyAllChildren(this.bonusList);
			int num = 0;
			Dictionary<SLAttri, float>.Enumerator enumerator = this.thisFashionInfo.BonusDic.GetEnumerator();
			while (enumerator.MoveNext())
			{
				KeyValuePair<SLAttri, float> current = enumerator.Current;
				UILabel uilabel = UnityEngine.Object.Instantiate<UILabel>(this.bonusLabelPrefab);
				uilabel.transform.SetParent(this.bonusList);
				uilabel.transform.localScale = Vector3.one;
				// Unlike the detail popup, bonuses run horizontally here, 180 units apart. Row 0
				// is at x = -207, and row 2 is at x = 153. The background is not resized, so many
				// bonuses can run past the panel.
				uilabel.transform.localPosition = this._startPos + new Vector3((float)num * 180f, 0f, 0f);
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
		/// Sets the fashion info.
		/// </summary>
		/// <param name="fashion">The fashion.</param>
		public void SetFashionInfo(FashionInfo fashion)
		{
			this.thisFashionInfo = fashion;
			this.RefreshUI();
		}
	}
}
