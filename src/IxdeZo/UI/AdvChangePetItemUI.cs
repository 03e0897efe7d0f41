/*
 * List row widget for choosing which pet sits in one slot of a totem. The popup hands each row a
 * ChangePetItemData, and SetData stores the totem, slot and pet and fills the icon, name, power
 * and bonus labels. The button's action depends on membership in TotemManager.InsidePetIdList: a
 * pet that is already placed is removed from the slot, and any other pet is placed into it.
 * ChangeTotemPet is then cast on the "Adventure" channel so the list can rebuild.
 */
using IxdeZo.Data;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
	[LuaCallCSharp(GenFlag.No), Hotfix(HotfixFlag.Stateless)]
	public class AdvChangePetItemUI : MonoBehaviour
	{
		/// <summary>
		/// Row payload for the loop scroll view. It carries everything SetData needs, so a recycled
		/// widget can be refilled.
		/// </summary>
		public class ChangePetItemData : FensaVel.UI.LoopItemData
		{
			public PetInfo PetData;

			public TotemInfo TotemData;

			public int SlotId;

			public ChangePetItemData(PetInfo petData, TotemInfo totemData, int slotId)
			{
				this.PetData = petData;
				this.TotemData = totemData;
				this.SlotId = slotId;
			}
		}

		private UISprite _petIcon;

		private UISprite _petFrame;

		private UILabel _label_name;

		private UILabel _label_power;

		private GameObject _btn_loadOrUnload;

		private UILabel _label_load;

		private UILabel _label_bonus;

		private PetInfo _petInfo;

		private TotemInfo _totem;

		private int _slotId;

		private void Awake()
		{
			// Children must be resolved before the click handler is attached, because the handler
			// is bound to the button found there.
			this.LoadContent();
			UIEventListener.Get(this._btn_loadOrUnload).onClick = new UIEventListener.VoidDelegate(this.ChangePet);
		}

		private void LoadContent()
		{
			this._petIcon = FensaVel.UI.MMUIHelper.FindDeepChild<UISprite>(base.gameObject, "petIcon");
			this._petFrame = FensaVel.UI.MMUIHelper.FindDeepChild<UISprite>(base.gameObject, "frame");
			this._label_name = FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(base.gameObject, "label_name");
			this._label_power = FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(base.gameObject, "label_power");
			this._btn_loadOrUnload = FensaVel.UI.MMUIHelper.FindDeepChild(base.gameObject, "btn_loadOrUnload").gameObject;
			this._label_load = FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(this._btn_loadOrUnload, "label");
			this._label_bonus = FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(base.gameObject, "label_bonus");
		}

		public void SetData(TotemInfo totem, int slotId, PetInfo pet)
		{
			this._totem = totem;
			this._petInfo = pet;
			this._slotId = slotId;
			// With a null pet the stored fields still change, but every label and sprite keeps its
			// previous value.
			if (this._petInfo != null)
			{
				this._petIcon.spriteName = PetUIUtil.GetPetIconName(this._petInfo);
				this._petFrame.spriteName = PetUIUtil.GetPetFrameName(this._petInfo);
				this._label_name.text = this._petInfo.PetName;
				this._label_power.text = "战斗力 " + this._petInfo.FightPower;
				// The bonus is formatted as a whole percent, so 0.25 becomes "25%".
				this._label_bonus.text = "额外加成 +" + string.Format("{0:0%}", Singleton<TotemManager>.Instance.GetPetTotemBonus(this._petInfo, this._slotId));
				if (Singleton<TotemManager>.Instance.InsidePetIdList.Contains(this._petInfo.PetID))
				{
					this._label_load.text = "卸下";
					this._btn_loadOrUnload.GetComponent<UIButton>().normalSprite = "6.1_button_1";
					this._btn_loadOrUnload.GetComponent<UISprite>().spriteName = "6.1_button_1";
				}
				else
				{
					this._label_load.text = "入驻";
					this._btn_loadOrUnload.GetComponent<UIButton>().normalSprite = "4.1_button_1_1";
					this._btn_loadOrUnload.GetComponent<UISprite>().spriteName = "4.1_button_1_1";
				}
			}
		}

		private void ChangePet(GameObject btn)
		{
			// Membership is tested against every placed pet, not just this slot. The popup lists
			// only unplaced pets plus this slot's current pet, so a placed pet seen here is the
			// one in this slot.
			if (Singleton<TotemManager>.Instance.InsidePetIdList.Contains(this._petInfo.PetID))
			{
				this._totem.ChangePet(this._slotId, null);
			}
			else
			{
				this._totem.ChangePet(this._slotId, this._petInfo);
			}
			Singleton<IxdeZo.Data.MessageManager>.Instance.CastEvent("Adventure", "ChangeTotemPet", null);
		}
	}
}
