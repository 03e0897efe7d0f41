/*
 * Shows one pet slot in one of three states: locked, empty, or holding a pet. SetPet stores the
 * pet and calls RefreshUI, which applies isLocked and the pet's data to the child objects found in
 * Awake. A filled slot's icon opens PetCultivateWindow for that pet, and its out button sends
 * PetSlotId to PetManager.BackPet.
 */
using UnityEngine;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class PetDicItemUI : MonoBehaviour
    {
        GameObject locked;
        GameObject unlocked;
        GameObject petIcon;
        GameObject haveNew;
        GameObject emptyNew;
        UISprite petIconFrame;
        UILabel label_sTitle;
        GameObject btn_out;
        UILabel label_power;
        UISprite skillIcon;
        GameObject empty;
        GameObject equiped;

        IxdeZo.Data.PetInfo thePet;

        /// <summary>
        /// Checked before the pet, so a locked slot shows only the locked root whatever pet it
        /// holds.
        /// </summary>
        public bool isLocked;

        /// <summary>
        /// Slot index passed to PetManager.BackPet.
        /// </summary>
        public int PetSlotId;

        void Awake()
        {
            LoadContent();
        }

        private void LoadContent()
        {
            locked = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "locked").gameObject;
            unlocked = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "unlocked").gameObject;
            petIcon = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "petIcon").gameObject;
            petIconFrame = FensaVel.UI.MMUIHelper.FindDeepChild<UISprite>(petIcon, "frame");
            haveNew = FensaVel.UI.MMUIHelper.FindDeepChild(petIcon, "haveNew").gameObject;
            label_sTitle = FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_sTitle");
            btn_out = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "btn_out").gameObject;
            label_power = FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_power");
            skillIcon = FensaVel.UI.MMUIHelper.FindDeepChild<UISprite>(gameObject, "skillIcon");
            empty = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "empty").gameObject;
            equiped = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "equiped").gameObject;
            emptyNew = FensaVel.UI.MMUIHelper.FindDeepChild(empty, "haveNew").gameObject;
        }

        public void SetPet(IxdeZo.Data.PetInfo pet)
        {
            thePet = pet;
            RefreshUI();
        }

        public void RefreshUI()
        {
            // locked and unlocked are exclusive roots, and the early return leaves the rest of the
            // item untouched while the slot is locked.
            if (isLocked)
            {
                locked.SetActive(true);
                unlocked.SetActive(false);
                return;
            }
            else
            {
                locked.SetActive(false);
                unlocked.SetActive(true);
            }

            // A null pet means an empty slot, whose badge follows NewLogicManager.HasAvailablePet.
            if (thePet == null)
            {
                empty.SetActive(true);
                emptyNew.SetActive(NewLogicManager.Instance.HasAvailablePet);

                equiped.SetActive(false);

                return;
            }
            else
            {

                // emptyNew lives under the empty object, which is hidden below for a filled slot.
                emptyNew.SetActive(NewLogicManager.Instance.HasAvailablePet);


                petIcon.GetComponent<UISprite>().spriteName = PetUIUtil.GetPetIconName(thePet);
                petIcon.GetComponent<UIButton>().normalSprite = PetUIUtil.GetPetIconName(thePet);
                skillIcon.GetComponent<UISprite>().spriteName = PetUIUtil.GetPetSkillName(thePet);
                // Handlers are assigned with = on each refresh, so they replace rather than stack.
                // The lambda reads the thePet field at click time, so it opens whichever pet the
                // slot holds then.
                UIEventListener.Get(petIcon).onClick = (GameObject go) => { FensaVel.UI.MMUIManager.Instance.OpenWindow("PetCultivateWindow", FensaVel.UI.MMUIHelper.Hash("PetInfo", thePet)); };

                // This badge covers star and level availability, not skills.
                if (thePet.IsPetStarAvailable || thePet.IsPetLevelAvailable)
                {
                    haveNew.SetActive(true);
                }
                else
                {
                    haveNew.SetActive(false);
                }

                petIconFrame.spriteName = PetUIUtil.GetPetFrameName(thePet);
                FensaVel.UI.MMUIHelper.FindDeepChild<PetStarHelper>(petIcon, "stars").CreateStar((int)thePet.CurrentStar);
                empty.SetActive(false);
                equiped.SetActive(true);

                // The name and level are joined with three spaces, giving text such as "Name
                // Lv.5".
                label_sTitle.text = thePet.PetName + "   Lv." + thePet.CurrentLevel;
				label_power.text = "战力： " + thePet.FightPower;
                UIEventListener.Get(btn_out).onClick = this.BackPet;
            }
        }


        public void BackPet(GameObject btn)
        {
            PetManager.Instance.BackPet(PetSlotId);
        }
    }
}
