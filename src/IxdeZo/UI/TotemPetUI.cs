/*
 * Shows one pet slot of a totem as locked, empty or occupied. SetTotemInfo stores the totem and
 * slot id and then calls RefreshUI, which hides all three state nodes and shows one. The slot is
 * locked when the totem's level is below TotemManager's unlock level for that slot, full when
 * InsidePetList has a pet there, and empty otherwise. Both the add button and the pet icon open
 * AdvChangePetPopup with the totem and slot; nothing here refreshes the view afterwards, but
 * RefreshUI is public so callers can run it again.
 */
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
    [Hotfix(HotfixFlag.Stateless)]
    [LuaCallCSharp]
    public class TotemPetUI : MonoBehaviour
    {
        GameObject _full;
        GameObject _empty;
        GameObject _locked;
        GameObject _btn_addPet;

        GameObject _pet_icon;
        UISprite _pet_frame;
        UILabel _label_petPower;
        UILabel _label_extraBonus;

        UILabel _label_unlock;

        TotemInfo _totem;
        int _slotId;

        void Awake()
        {
            LoadContent();

            UIEventListener.Get(_btn_addPet).onClick = OpenChangePetWindow;
            UIEventListener.Get(_pet_icon).onClick = OpenChangePetWindow;
        }

        void LoadContent()
        {
            _full = MMUIHelper.FindDeepChild(this.gameObject, "full").gameObject;
            _empty = MMUIHelper.FindDeepChild(this.gameObject, "empty").gameObject;
            _locked = MMUIHelper.FindDeepChild(this.gameObject, "locked").gameObject;
            // Lookups are scoped to their state node, so each child name only needs to be unique
            // inside that node.
            _btn_addPet = MMUIHelper.FindDeepChild(_empty, "addPet").gameObject;

            _pet_icon = MMUIHelper.FindDeepChild(_full, "petIcon").gameObject;
            _pet_frame = MMUIHelper.FindDeepChild<UISprite>(_pet_icon, "frame");
            _label_petPower = MMUIHelper.FindDeepChild<UILabel>(_full, "label1");
            _label_extraBonus = MMUIHelper.FindDeepChild<UILabel>(_full, "label2");

            _label_unlock = MMUIHelper.FindDeepChild<UILabel>(_locked, "label");
        }

        public void SetTotemInfo(TotemInfo totem, int slotId)
        {
            _totem = totem;
            _slotId = slotId;
            RefreshUI();
        }

        public void RefreshUI()
        {
            // Everything is hidden first so that exactly one state node ends up visible.
            _full.SetActive(false);
            _empty.SetActive(false);
            _locked.SetActive(false);

            // _slotId indexes both SlotUnlockLevel and InsidePetList, so it must be in range for
            // both.
            int lv = TotemManager.Instance.SlotUnlockLevel[_slotId];

            // Reaching the level exactly unlocks the slot; for example, unlock level 10 with totem
            // level 10 shows the slot as open.
            if (_totem.CurLevel >= lv)
            {
                if (_totem.InsidePetList[_slotId] != null)
                {
                    _full.SetActive(true);
                    var pet = _totem.InsidePetList[_slotId];
                    _label_petPower.text = "战力" + pet.FightPower;
                    _label_extraBonus.text = "额外加成" + string.Format("{0:0%}", TotemManager.Instance.GetPetTotemBonus(pet, _slotId));

                    // Both the sprite and the button's normalSprite are set, so the NGUI button
                    // shows the pet icon again when it returns to its normal state.
                    _pet_icon.GetComponent<UISprite>().spriteName = PetUIUtil.GetPetIconName(pet);
                    _pet_icon.GetComponent<UIButton>().normalSprite = PetUIUtil.GetPetIconName(pet);
                    _pet_frame.spriteName = PetUIUtil.GetPetFrameName(pet);
                }
                else
                {
                    _empty.SetActive(true);
                }
            }
            else
            {
                _locked.SetActive(true);
                // The text shows the level required for this slot.
                _label_unlock.text = "槽位" + lv + "级开启";
            }
        }

        void OpenChangePetWindow(GameObject btn)
        {
            // Passes the same TotemInfo object and the slot index as keyed parameters to the
            // popup.
            MMUIManager.Instance.OpenWindow("AdvChangePetPopup", MMUIHelper.Hash("TotemData", _totem, "Slot", _slotId));
        }
    }
}
