/*
 * Lists the current hero's skills that are not yet selected in a looping scroll view, so that one
 * can be picked for a given slot. LoadContent finds the scroll view and the close button, and
 * OnInitialize wires the close button. OnWindowOpen reads "SlotId" from the open hash into
 * skillSlot and then builds the list. While the window is active, an "EquipSkill" message on the
 * "Data" channel rebuilds the list, so a skill that has just been selected drops out. Each row
 * receives skillSlot through OnInitSkillData.
 */
using FensaVel.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IxdeZo.Data;
using IxdeZo.UI;

namespace IxdeZo.UI
{
	public class ChooseSkillPopup : MMUIBaseWindow
	{
		LoopScrollView skillLoopScrollView;
		GameObject btn_close;

		/// <summary>
		/// Passed to every row. It is set only when the open hash contains "SlotId"; otherwise it
		/// keeps the value from an earlier opening, which is 0 by default.
		/// </summary>
		int skillSlot;

		public override void LoadContent()
		{
			base.LoadContent();
			skillLoopScrollView = MMUIHelper.FindDeepChild<LoopScrollView>(gameObject, "contentPanel");
			btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
		}
		public override void OnInitialize()
		{
			base.OnInitialize();

			UIEventListener.Get(btn_close).onClick = delegate(GameObject a)
			{
				MMUIManager.Instance.CloseWindow("ChooseSkillPopup");
			};
		}
        
		public override void InitEventListener()
		{
			base.InitEventListener();
			MessageManager.Instance.AddListener(EventHandler, "Data");
		}
        
		public override void RemoveEventListener()
		{
			base.RemoveEventListener();
			MessageManager.Instance.RemoveListener(EventHandler, "Data");
		}

		public void EventHandler(string key, Hashtable hash)
		{
			// The activeSelf check skips rebuilding while the popup is hidden. A hidden popup is
			// rebuilt on its next OnWindowOpen, but only if that call carries a SlotId.
			if (key == "EquipSkill" && gameObject.activeSelf)
			{
				RefreshAvailableSkill();
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}
        
		public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
		{
			base.OnWindowOpen(hash, windowInfoData);

			if (hash.ContainsKey("SlotId"))
			{
				skillSlot = (int)hash["SlotId"];
				RefreshAvailableSkill();
			}
		}

		public void RefreshAvailableSkill()
		{
			List<LoopItemData> itemList = new List<LoopItemData>();
			//取出所有可选择的技能
			List<SkillInfo> skillList = User.Me.CurHero.SkillList.FindAll(skill => !skill.IsSelect);

			for(int i=0; i<skillList.Count; i++)
			{
				SkillInfo skillInfo = skillList[i];
				
				LoopItemData itemData = new SkillItemUI.SkillItemUIData(skillInfo);
				itemList.Add(itemData);
			}
			// OnInitSkillData is handed over as the callback that fills each row widget from its
			// item data.
			skillLoopScrollView.CommonInitOrReset(itemList, OnInitSkillData);
		}

		void OnInitSkillData(LoopItemObject skillObj, LoopItemData itemData)
		{
			// The cast relies on RefreshAvailableSkill adding nothing but SkillItemUIData to the
			// list.
			SkillItemUI.SkillItemUIData skillItemUIData = itemData as SkillItemUI.SkillItemUIData;
			SkillItemUI skillUI = skillObj.widget.GetComponent<SkillItemUI>();
			skillUI.SetSkillData(skillItemUIData.SkillData, skillSlot);
		}
	}

}
