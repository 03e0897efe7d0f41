/*
 * Popup that lists the pets a totem slot can take and rebuilds that list whenever a pet is placed
 * or removed. OnWindowOpen reads the totem and slot index from the window hash and fills the loop
 * scroll view. OnInitPetData fills each row's widget through AdvChangePetItemUI.SetData. From
 * InitEventListener until OnDestroy the window listens on the "Adventure" channel, and it reacts
 * only to ChangeTotemPet, which the row buttons cast.
 */
using IxdeZo.Data;
using FensaVel.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
	[LuaCallCSharp(GenFlag.No), Hotfix(HotfixFlag.Stateless)]
	public class AdvChangePetPopupUI : MMUIBaseWindow
	{
		private GameObject _btn_close;

		private LoopScrollView _petItemScrollView;

		private GameObject _noPetDes;

		private int _slotId;

		private TotemInfo _totem;

		public override void LoadContent()
		{
			base.LoadContent();
			this._btn_close = MMUIHelper.FindDeepChild(base.gameObject, "btn_close").gameObject;
			this._petItemScrollView = MMUIHelper.FindDeepChild<LoopScrollView>(base.gameObject, "changePetList");
			this._noPetDes = MMUIHelper.FindDeepChild(base.gameObject, "des_noPet").gameObject;
		}

		public override void OnInitialize()
		{
			base.OnInitialize();
			UIEventListener.Get(this._btn_close).onClick = new UIEventListener.VoidDelegate(this.Close);
		}

		public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
		{
			base.OnWindowOpen(hash, windowInfoData);
			this._totem = (hash["TotemData"] as TotemInfo);
			// The "Slot" entry is unboxed directly, so it must be present and boxed as an int.
			this._slotId = (int)hash["Slot"];
			this.RefreshChangePetItemList();
		}

		public override void InitEventListener()
		{
			Singleton<IxdeZo.Data.MessageManager>.Instance.AddListener(new IxdeZo.Data.MessageDelegate(this.DataEventHandler), "Adventure");
		}

		public override void OnDestroy()
		{
			// A fresh delegate removes the earlier one because delegates compare equal by target
			// and method.
			Singleton<IxdeZo.Data.MessageManager>.Instance.RemoveListener(new IxdeZo.Data.MessageDelegate(this.DataEventHandler), "Adventure");
			base.OnDestroy();
		}

		private void DataEventHandler(string key, Hashtable hash)
		{
			if (key == "ChangeTotemPet")
			{
				this.RefreshChangePetItemList();
			}
		}

		private void RefreshChangePetItemList()
		{
			List<LoopItemData> list = new List<LoopItemData>();
			// Candidates are the hero's pets that sit in no totem slot. The slot's current
			// occupant is then put first so it can be unloaded; with three pets, one of them in
			// this slot, the list is the occupant followed by the two free pets.
			List<PetInfo> petList = User.Me.CurHero.MyPetInfoList.FindAll((PetInfo pet) => !Singleton<TotemManager>.Instance.InsidePetIdList.Contains(pet.PetID));
			if (this._totem.InsidePetList[this._slotId] != null)
			{
				petList.Insert(0, this._totem.InsidePetList[this._slotId]);
			}
			for (int i = 0; i < petList.Count; i++)
			{
				PetInfo petInfo2 = petList[i];
				AdvChangePetItemUI.ChangePetItemData data = new AdvChangePetItemUI.ChangePetItemData(petInfo2, this._totem, this._slotId);
				list.Add(data);
			}
			// The empty hint shows only when the slot is empty and every pet is already placed.
			this._noPetDes.SetActive(list.Count == 0);
			this._petItemScrollView.CommonInitOrReset(list, new LoopScrollView.ItemInitDelegate(this.OnInitPetData));
		}

		private void OnInitPetData(LoopItemObject petObj, LoopItemData itemData)
		{
			AdvChangePetItemUI.ChangePetItemData changePetItemData = itemData as AdvChangePetItemUI.ChangePetItemData;
			AdvChangePetItemUI component = petObj.widget.GetComponent<AdvChangePetItemUI>();
			component.SetData(changePetItemData.TotemData, changePetItemData.SlotId, changePetItemData.PetData);
		}

		private void Close(GameObject btn)
		{
			Singleton<MMUIManager>.Instance.CloseWindow("AdvChangePetPopup", null);
		}
	}
}
