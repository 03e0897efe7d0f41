/*
 * Renders one friend as a teammate candidate in a scrolling list and wires up its buttons. Awake
 * caches the child widgets and binds the attribute-help button. SetThisFriendInfo stores the
 * friend, paints the row through RefreshUI and rebinds the click handlers to that friend. The
 * nested TeamPlayerItemData carries a FriendInfo into the list, and FriendComparer orders the
 * candidates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using FensaVel.UI;
using IxdeZo;
using IxdeZo.Data;

namespace IxdeZo.UI
{
	public class TeamPlayerItemInfo : MonoBehaviour
	{
		private UISprite headIcon;

		private UISprite headFrame;

		protected GameObject HeroName;

		protected UILabel label_privilege;

		protected GameObject privilege;

		private UILabel label_heroType;

		private UILabel label_power;

		private UILabel label_likability;
		
		private UILabel label_pro;

		private UISprite attr_add;

		private GameObject btn_go;
		
		private GameObject btn_attrIntro;

		private FriendInfo thisFriendInfo;

		void Awake()
		{
			LoadContent();

			// This must follow LoadContent, because btn_attrIntro is null until the lookup has
			// run.
			UIEventListener.Get(btn_attrIntro).onClick = ShowAttriIntro;
		}

		void LoadContent()
		{
			headIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "headIcon");
            headFrame = MMUIHelper.FindDeepChild<UISprite>(gameObject, "headFrame");

			HeroName = MMUIHelper.FindDeepChild(gameObject, "HeroName").gameObject;

			label_heroType = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_heroType");

			label_power = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_power");

			label_likability = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_likability");

			attr_add = MMUIHelper.FindDeepChild<UISprite>(gameObject, "attr_add");

			btn_go = MMUIHelper.FindDeepChild(gameObject, "btn_go").gameObject;
			
			btn_attrIntro = MMUIHelper.FindDeepChild(gameObject,"btn_attrIntro").gameObject;

			label_pro = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_pro");
			
			label_privilege = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_privilege");
			
			privilege = MMUIHelper.FindDeepChild(gameObject, "privilege").gameObject;
		}

		void Start()
		{
		
		}

		void Update()
		{
		
		}
		
		/// <summary>
		/// Handlers are assigned with "=", so reusing this row for another friend replaces the
		/// earlier closures instead of adding to them.
		/// </summary>
		public void SetThisFriendInfo(FriendInfo friend)
		{
			thisFriendInfo = friend;

			RefreshUI();

			// 如果是推荐好友，点击按钮显示info面板
			if (this.GetComponent<UIButton>()!=null)
			{
				UIEventListener.Get(this.gameObject).onClick = (go)=>
				{
					Singleton<FriendsManager>.Instance.ShowSimpleInfo(thisFriendInfo);
				};
			}

			var spr_rec = gameObject.FindDeepChild("spr_rec");
			
			if (spr_rec != null)
			{
				// The spr_rec marker is optional. When it exists, it shows only for people who are
				// not yet in the friends list.
				spr_rec.gameObject.SetActive(!Singleton<FriendsManager>.Instance.FriendsList.Contains(thisFriendInfo));
			}

			UIEventListener.Get(btn_go).onClick = (go) =>
			{
				Singleton<SecretStageManager>.Instance.SelectTeamMate(thisFriendInfo);
			};
		}

		public void RefreshUI()
		{
			headIcon.spriteName = HeroUIUtil.GetHeroHeadIconName(thisFriendInfo.HType);
			headFrame.spriteName = HeroUIUtil.GetHeadFrameSpriteName(thisFriendInfo.FrameId);
			
			HeroName.GetComponent<HeroNameUI>().RefreshName(thisFriendInfo.Name, thisFriendInfo.RebornLevel,thisFriendInfo.CardType,thisFriendInfo.CurLevel);
			
			// The type description receives the sum of the upgrade and rebirth levels, so 10 plus
			// 2 gives 12.
			label_heroType.text = Localization.Get("occupation") + ": " + HeroUIUtil.GetHeroTypeDes(thisFriendInfo.HType, thisFriendInfo.UpgradeLevel + thisFriendInfo.RebornLevel);//12转战士
		    label_power.text = Localization.Get("heroPower") + ": " + thisFriendInfo.Power;// 战力: 128195
		    label_likability.text = "亲密度" + ": " + thisFriendInfo.Likability;// 亲密度
		    // One likability fraction drives both the bar fill and the text, so 0.856 fills 85.6%
		    // of the bar and reads "85.6%".
		    attr_add.fillAmount = LikabilityHelper.LikabilityToPro(thisFriendInfo.Likability); // 亲密度进度条
			label_pro.text = LikabilityHelper.LikabilityToPro(thisFriendInfo.Likability).ToString("0.0%"); // 亲密度比例值
			label_privilege.text = "VIP" + thisFriendInfo.Privilege;
			// The VIP badge is hidden for a privilege of 0 or below.
			privilege.SetActive(thisFriendInfo.Privilege > 0);
		}

		public void ShowAttriIntro(GameObject btn)
		{
			string content =
				"1.新结交的好友进入组队秘境时，属性为真实属性的[6DF144FF]80%[-]" +
				"\r\n" +
				"2.随着好友亲密度的提升，组队秘境中的好友属性可提升至[6DF144FF]100%[-]";
			MessageHelper.ShowNormalText(content, "属性加成说明");
		}

		#region ILoopItemData Implemented Members
		/// <summary>
		/// The item data.
		/// </summary>
		public class TeamPlayerItemData : LoopItemData
		{
			/// <summary>
			/// The friend that this list entry stands for, read back by the popup when a row is
			/// bound.
			/// </summary>
			public FriendInfo thisFriend;

			public TeamPlayerItemData(FriendInfo friend)
			{
				thisFriend = friend;
			}

		}

		#endregion

		#region IComparer Implemented Members

		public class FriendComparer : IComparer<FriendInfo>
		{

			/// <summary>
			/// Orders by likability descending, then by power descending. Likability 5 against 3
			/// returns -1. With equal likability, power 100 against 200 gives -(-1) = 1, so the
			/// stronger friend comes first.
			/// </summary>
			public int Compare(FriendInfo x, FriendInfo y)
			{
				// 亲密度
				if (x.Likability > y.Likability)
				{
					return -1;
				}
				else if (x.Likability == y.Likability)
				{
					// 亲密度相等 & 战力
					return -x.Power.CompareTo(y.Power);
				}
				else
				{
					return 1;
				}
			}
		}

		#endregion
		
	}
}
