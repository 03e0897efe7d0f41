using FensaVel.UI;
using IxdeZo.Data;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// One pet head in the dye popup: icon, frame, stars and colour; a pet not yet hatched shows
    /// greyed out.
    /// </summary>
    public class ColorPetHeadUI : MonoBehaviour
    {
        public PetInfo thisPet;

        private UISprite petHead;
        private GameObject stars;
        private GameObject chosen;
        private GameObject golden;

        void Awake()
        {
            LoadContent();
        }

        private void LoadContent()
        {
            petHead = MMUIHelper.FindDeepChild<UISprite>(gameObject, "petHead");
            stars = MMUIHelper.FindDeepChild(gameObject, "stars").gameObject;
            chosen = MMUIHelper.FindDeepChild(gameObject, "chosen").gameObject;
            golden = MMUIHelper.FindDeepChild(gameObject, "golden").gameObject;
        }

        public void Refresh(PetInfo pet)
        {
            if (petHead == null)
            {
                LoadContent();
            }
            thisPet = pet;
            petHead.spriteName = PetUIUtil.GetPetIconName(pet);
            var frame = GetComponent<UISprite>();
            if (frame != null)
            {
                frame.spriteName = PetUIUtil.GetPetFrameName(pet);
            }
            stars.GetComponent<PetStarHelper>().CreateStar((int)pet.CurrentStar);
            golden.SetActive(pet.ColorType == PetColorType.Golden);
            // A pet with only fragments cannot be dyed and is shown grey.
            petHead.color = pet.CurrentPetState == PetState.Mix ? new Color(0.5f, 0.5f, 0.5f, 1f) : Color.white;
            chosen.SetActive(false);
        }

        public void SetActive(bool isChosen)
        {
            chosen.SetActive(isChosen);
        }
    }
}
