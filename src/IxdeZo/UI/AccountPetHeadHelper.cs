/*
 * Drives one pet slot head. Awake looks up the petHead sprite, the stars object and the chosen
 * mark, and Refresh then fills them from a PetInfo or hides them for null. ChooseThis switches the
 * chosen mark, which stays off while the slot holds no pet.
 */
using FensaVel.UI;
using IxdeZo.Data;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// One pet slot head on the account and hero info popups: the pet's icon, frame and stars, or
    /// an empty slot.
    /// </summary>
    public class AccountPetHeadHelper : MonoBehaviour
    {
        public PetInfo thisPet;

        private UISprite petHead;
        private GameObject stars;
        private GameObject chosen;

        void Awake()
        {
            LoadContent();
        }

        private void LoadContent()
        {
            petHead = MMUIHelper.FindDeepChild<UISprite>(gameObject, "petHead");
            stars = MMUIHelper.FindDeepChild(gameObject, "stars").gameObject;
            chosen = MMUIHelper.FindDeepChild(gameObject, "chosen").gameObject;
        }

        /// <summary>Shows the pet, or an empty slot for null.</summary>
        public void Refresh(PetInfo pet)
        {
            // If Refresh runs before Awake has looked up the children, they are found here first.
            if (petHead == null)
            {
                LoadContent();
            }
            thisPet = pet;
            // A null pet hides the icon, the stars and the chosen mark, so a reused slot keeps
            // nothing of its former pet.
            if (pet == null)
            {
                petHead.gameObject.SetActive(false);
                stars.SetActive(false);
                chosen.SetActive(false);
                return;
            }
            petHead.gameObject.SetActive(true);
            stars.SetActive(true);
            petHead.spriteName = PetUIUtil.GetPetIconName(pet);
            // The frame is a UISprite on this object itself; without one, only the icon changes.
            var frame = GetComponent<UISprite>();
            if (frame != null)
            {
                frame.spriteName = PetUIUtil.GetPetFrameName(pet);
            }
            // The stars object must carry a PetStarHelper, and it gets the star count cast to int.
            stars.GetComponent<PetStarHelper>().CreateStar((int)pet.CurrentStar);
        }

        public void ChooseThis(bool isChosen)
        {
            if (chosen == null)
            {
                LoadContent();
            }
            // The mark needs both the choice and a pet, so an empty slot never looks selected.
            chosen.SetActive(isChosen && thisPet != null);
        }
    }
}
