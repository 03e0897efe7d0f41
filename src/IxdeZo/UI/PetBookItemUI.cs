/*
 * One entry in a pet list that shows a pet's icon, frame, stars and a state-specific action
 * button. SetPet stores the pet and redraws. RefreshUI branches on CurrentPetState. A Mix pet
 * shows fragment progress from PetManager.PetFragDic against NextStarUnlockNum, and its button
 * either generates the pet or opens its details. Other pets show level and fight power; an
 * Available pet gets a deploy button, and any other state shows label_done. A click on the whole
 * entry opens a detail or cultivate window depending on the state.
 */
using UnityEngine;
using IxdeZo.Data;
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class PetBookItemUI : MonoBehaviour
    {
        private UILabel label_gTitle;
        private GameObject btn_detail;
        private UILabel label_detail;
        private UILabel label_power;
        private GameObject exp;
        private UISprite curExp;
        private UILabel label_exp;
        private GameObject petIcon;
        private GameObject haveNew;

        private UISprite genius_background;
        private GameObject label_done;
        private GameObject stars;


        private PetInfo thisPet;

        // Use this for initialization
        void Awake()
        {
            LoadContent();
            // Clicks on the entry itself always go to ShowPet, apart from the state-dependent
            // button.
            UIEventListener.Get(gameObject).onClick = ShowPet;
        }

        void LoadContent()
        {
            label_gTitle = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_gTitle");
            btn_detail = MMUIHelper.FindDeepChild(this.gameObject, "btn_detail").gameObject;
            label_detail = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_detail");
            label_power = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_power");
            exp = MMUIHelper.FindDeepChild(this.gameObject, "exp").gameObject;
            // These lookups search under exp and petIcon, not the whole entry.
            curExp = MMUIHelper.FindDeepChild<UISprite>(exp, "curExp");
            label_exp = MMUIHelper.FindDeepChild<UILabel>(exp, "label_exp");
            petIcon = MMUIHelper.FindDeepChild(this.gameObject, "petIcon").gameObject;
            haveNew = MMUIHelper.FindDeepChild(this.gameObject, "haveNew").gameObject;

            genius_background = MMUIHelper.FindDeepChild<UISprite>(petIcon, "genius_background");
            label_done = MMUIHelper.FindDeepChild(this.gameObject, "label_done").gameObject;
            stars = MMUIHelper.FindDeepChild(petIcon, "stars").gameObject;
        }

        public void SetPet(PetInfo pet)
        {
            thisPet = pet;
            RefreshUI();
        }

        public void RefreshUI()
        {
            petIcon.GetComponent<UISprite>().spriteName = PetUIUtil.GetPetIconName(thisPet);
            // The new-content marker shows if any one of the star, level or skill flags is set.
            if (thisPet.IsPetStarAvailable == true || thisPet.IsPetLevelAvailable == true || thisPet.IsPetSkillAvailable == true)
            {
                haveNew.SetActive(true);
            }
            else
            {
                haveNew.SetActive(false);
            }
            genius_background.spriteName = PetUIUtil.GetPetFrameName(thisPet);
            stars.GetComponent<PetStarHelper>().CreateStar((int)thisPet.CurrentStar);
            if (thisPet.CurrentPetState == PetState.Mix)
            {
                label_gTitle.text = thisPet.PetName;
                exp.SetActive(true);
                // Shows owned fragments over those needed for the next star, for example "12/30".
                label_exp.text = string.Format("{0}/{1}", Singleton<PetManager>.Instance.PetFragDic[thisPet].ToString(), thisPet.NextStarUnlockNum.ToString());
                label_power.gameObject.SetActive(false);
                btn_detail.SetActive(true);
                label_done.SetActive(false);
                // With enough fragments, for example 30 of 30, the bar is filled and the button
                // switches to generating the pet.
                if (Singleton<PetManager>.Instance.PetFragDic[thisPet]>=thisPet.NextStarUnlockNum)
                {
                    curExp.fillAmount = 1;
                    label_detail.text = "召唤";
                    btn_detail.GetComponent<UISprite>().spriteName = "tianfutujian_button_2";
                    btn_detail.GetComponent<UIButton>().normalSprite = "tianfutujian_button_2";
                    // onClick is reassigned on each refresh, so the button runs only the action
                    // matching the pet's current state.
                    UIEventListener.Get(btn_detail).onClick = this.GeneratePet;
                }
                else
                {
                    // Partial progress: 12 fragments of 30 give a fill of 0.4, and the button
                    // opens the details.
                    curExp.fillAmount = Singleton<PetManager>.Instance.PetFragDic[thisPet] * 1.0f / thisPet.NextStarUnlockNum;
                    label_detail.text = "查看";
                    btn_detail.GetComponent<UISprite>().spriteName = "tianfutujian_button_1";
                    btn_detail.GetComponent<UIButton>().normalSprite = "tianfutujian_button_1";
                    UIEventListener.Get(btn_detail).onClick = this.ShowPet;
                }
            }
            else
            {
                label_gTitle.text = thisPet.PetName + "   Lv." + thisPet.CurrentLevel.ToString();
                exp.SetActive(false);
                label_power.gameObject.SetActive(true);
                label_power.text = "战力： " + thisPet.FightPower.ToString();
                // Only Available pets get the deploy button; any other non-Mix state hides it and
                // shows label_done.
                if (thisPet.CurrentPetState == PetState.Available)
                {
                    btn_detail.SetActive(true);
                    label_detail.text = "出阵";
                    label_done.SetActive(false);
                    btn_detail.GetComponent<UISprite>().spriteName = "5.7_button_3";
                    btn_detail.GetComponent<UIButton>().normalSprite = "5.7_button_3";
                    UIEventListener.Get(btn_detail).onClick = this.upPet;
                }
                else
                {
                    btn_detail.SetActive(false);
                    label_done.SetActive(true);
                }
                
            }


        }

        public void GeneratePet(GameObject btn)
        {
            // Hands the pet to PetManager; this entry is not redrawn here.
            Singleton<PetManager>.Instance.GeneratePet(thisPet);            
        }

        private void upPet(GameObject btn)
        {
            Singleton<PetManager>.Instance.UpPet(thisPet);
        }

        private void ShowPet(GameObject btn)
        {
            // Mix pets open the detail popup and all others open the cultivate window; both get
            // the pet under the "PetInfo" key.
            if (thisPet.CurrentPetState == PetState.Mix)
            {
                Singleton<FensaVel.UI.MMUIManager>.Instance.OpenWindow("PetDetailPopup", MMUIHelper.Hash(new object[] { "PetInfo", thisPet }));
            }
            else
            {
                Singleton<FensaVel.UI.MMUIManager>.Instance.OpenWindow("PetCultivateWindow", MMUIHelper.Hash(new object[] { "PetInfo", thisPet }));
            }
            
        }
    }
}
