/*
 * Runs the unlock-skill popup: a looping scroll list of every skill of the current hero's type
 * that the hero does not yet own, plus close and get-honour buttons. The list is rebuilt each time
 * the window opens. It is also rebuilt whenever a "GainSkill" message arrives on the "Data"
 * channel while the popup is active, so a skill leaves the list once it is gained.
 */
using FensaVel.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IxdeZo.Data;

namespace IxdeZo.UI{
    public class UnlockSkillPopupUI : MMUIBaseWindow
	{
        private UILabel label_title;
        private GameObject btn_close;

		private LoopScrollView unlockSkillLoopSrollView;
		
		private GameObject btn_getHonour;
		
			#region implemented abstract members of MMUIBaseWindow

		public override void OnInitialize ()
		{
			base.OnInitialize ();
			UIEventListener.Get (btn_close).onClick = delegate(GameObject a) {
				FensaVel.UI.MMUIManager.Instance.CloseWindow ("UnlockSkillPopup");
			};
			UIEventListener.Get (btn_getHonour).onClick = delegate(GameObject a) {
				FensaVel.UI.MMUIManager.Instance.OpenWindow ("HonourTipsPopup");
			};
		}
		
			public override void InitEventListener ()
			{
					base.InitEventListener ();
					Singleton<MessageManager>.Instance.AddListener (EventHandler, "Data");
			}
			
			public override void RemoveEventListener ()
			{
					base.RemoveEventListener ();
					Singleton<MessageManager>.Instance.RemoveListener (EventHandler, "Data");
			}

        public override void LoadContent ()
		{
			base.LoadContent ();
			this.label_title = this.gameObject.FindDeepChild<UILabel> ("label_title");
			this.btn_close = this.gameObject.FindDeepChild ("btn_close").gameObject;
			this.unlockSkillLoopSrollView = this.gameObject.FindDeepChild<LoopScrollView> ("contentPanel");
			this.btn_getHonour = this.gameObject.FindDeepChild ("btn_getHonour").gameObject;
		}
		
        public override void OnDestroy ()
		{
			base.OnDestroy();
		}

        public override void OnWindowOpen (System.Collections.Hashtable hash, MMUIWindowInfo windowInfoData)
		{
			base.OnWindowOpen (hash, windowInfoData);
			RefreshUnlockedSkills ();
		}
		
		#endregion
		
		public void EventHandler (string key, Hashtable hash)
		{
						if (key == "GainSkill" && this.gameObject.activeSelf) {
								RefreshUnlockedSkills ();
						}
			
		}
		
		public void RefreshUnlockedSkills ()
		{
			// Builds the rows in four steps: drop owned skills, sort with SkillUnlockComparer,
			// wrap each skill in UnlockSkillData, and flag the final one as last. If every skill
			// is owned, the scroll view gets an empty list.
			List<LoopItemData> itemDataList = new List<LoopItemData> ();
			
			List<SkillInfo> allSkillList = Singleton<SkillManager>.Instance.GetHeroAllSkillList (User.Me.CurHero.HeroType);
			List<SkillInfo> _lockedSkillList = new List<SkillInfo>();
			foreach(SkillInfo s in allSkillList)
			{
				if(!User.Me.CurHero.ContainsSkill(s))
				{
					_lockedSkillList.Add(s);
				}
			}
			
			_lockedSkillList.Sort(new SkillUnlockComparer());
			
			for (int i = 0; i < _lockedSkillList.Count; i++) {
				UnlockSkillItemUI.UnlockSkillData _itemData = new UnlockSkillItemUI.UnlockSkillData(_lockedSkillList[i]);	
				// The flag is set after sorting because it depends on position. With 4 locked
				// skills, only index 3 is marked.
				_itemData.IsLast = (i==_lockedSkillList.Count-1);
				itemDataList.Add(_itemData);
			}

			this.unlockSkillLoopSrollView.CommonInitOrReset (itemDataList, OnInitSkillData);
		}
		
			/// <summary>
			/// Called by the scroll view when it binds a row. It casts the item data back to
			/// UnlockSkillData and hands it to the row's UnlockSkillItemUI component.
			/// </summary>
			private void OnInitSkillData (LoopItemObject skillObj, LoopItemData itemData)
			{
				UnlockSkillItemUI.UnlockSkillData _itemData = itemData as UnlockSkillItemUI.UnlockSkillData;
				UnlockSkillItemUI _item=skillObj.widget.GetComponent<UnlockSkillItemUI> ();
				_item.SetSkillInfo(_itemData.SkillData, _itemData.IsLast);
			}
}
}
