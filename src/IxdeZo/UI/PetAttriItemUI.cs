/*
 * One assist-attribute slot of a pet, shared by the wash and refine pages. Whether a slot is
 * selected is stored in the static TempAssistAttri collection of the page in use, keyed by
 * AttriSlotId. SetAttri reads that collection, and ChooseBtn writes it and then broadcasts a
 * "Data"/"SelectAttri" event. A null attribute marks the slot as locked, which hides the attribute
 * widgets. RefreshUI draws the refine progress bar and the colored description. ShowEffect and
 * ShowWashEffect play feedback after a refine or wash result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using IxdeZo.Data;
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class PetAttriItemUI : MonoBehaviour
    {
        private bool isChosen = false;
        private bool isUnlock = false;
        /// <summary>
        /// Key into the pages' TempAssistAttri collections; two slots with the same id would share
        /// one selection state.
        /// </summary>
        public int AttriSlotId = 0;
        private GameObject ActiveAttri;
        private UILabel label_lock;
        private UISprite fullFill;
        private UILabel label_fill;
        private GameObject btn_choose;
        private GameObject outer;
        /// <summary>
        /// Prefab copied by ShowWashEffect on each call.
        /// </summary>
        public GameObject WashEffect;

        private PetAssistAttriInfo thisPetAttriInfo;

        private PetInfo AttriParent;

        /// <summary>
        /// Kept so ChooseBtn knows which page's collection to change.
        /// </summary>
        private PageType CurrentPage;
    
        private GameObject label_up;

        // Use this for initialization
        void Awake()
        {
            LoadContent();
            UIEventListener.Get(btn_choose).onClick = this.ChooseBtn;
        }

        void LoadContent()
        {
            ActiveAttri = MMUIHelper.FindDeepChild(this.gameObject, "ActiveAttri").gameObject;
            label_lock = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_lock");
            fullFill = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "fullFill");
            label_fill = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_fill");
            btn_choose = MMUIHelper.FindDeepChild(this.gameObject, "btn_choose").gameObject;
            outer = MMUIHelper.FindDeepChild(this.gameObject, "outer").gameObject;
            label_up = MMUIHelper.FindDeepChild(this.gameObject, "label_up").gameObject;
        }

        public void SetAttri(PetAssistAttriInfo pet,PageType page)
        {
            thisPetAttriInfo = pet;
            CurrentPage = page;
            // Selection is rebuilt from the shared collection, so a slot refilled with new data
            // keeps the choice recorded for its id. Pages other than Wash and Refine always start
            // unchosen.
            if (page == PageType.Wash)
            {
                if (DetailPetWashPage.TempAssistAttri.Contains(AttriSlotId))
                {
                    isChosen = true;
                }
                else
                {
                    isChosen = false;
                }
            }
            else if (page == PageType.Refine)
            {
                if (DetailPetRefinePage.TempAssistAttri.Contains(AttriSlotId))
                {
                    isChosen = true;
                }
                else
                {
                    isChosen = false;
                }

            }
            else
            {
                isChosen = false;
            }

            // A null attribute locks the slot; RefreshUI then shows only label_lock and returns
            // before touching thisPetAttriInfo.
            if (pet != null)
            {
                isUnlock = true;
            }
            else
            {
                isUnlock = false;
            }
            RefreshUI();
        }

        public void RefreshUI()
        {
            label_lock.gameObject.SetActive(!isUnlock);
            ActiveAttri.SetActive(isUnlock);
            if (isUnlock == false)
            {
                return;
            }
            // Both the sprite and the button's normal sprite are set, so the button's own state
            // handling shows the same chosen or unchosen look.
            btn_choose.GetComponent<UISprite>().spriteName = isChosen == true ? "5.7_5_2" : "5.7_5_1";
            btn_choose.GetComponent<UIButton>().normalSprite = isChosen == true ? "5.7_5_2" : "5.7_5_1";

            // NextAttriRefineNum of -1 shows a full bar with the "full" text instead of a ratio.
            if (thisPetAttriInfo.NextAttriRefineNum == -1)
            {
                fullFill.fillAmount = 1;
                label_fill.text = "满";
                fullFill.spriteName = "5.7_tiao_2_4";

            }
            else
            {
                fullFill.spriteName = "5.7_tiao_2_2";
                // GetRefineNum is clamped to 0 when not positive. The bar shows progress within
                // the current level: CurrentRefineValue 150, GetRefineNum 100 and NextLevelNum 200
                // give 50/200, a fill of 0.25. The label shows the raw totals, here 150 over
                // NextAttriRefineNum.
                int currentRefine = (Singleton<PetManager>.Instance.GetRefineNum((int)thisPetAttriInfo.Level,thisPetAttriInfo.thisParent)) <= 0 ? 0 : Singleton<PetManager>.Instance.GetRefineNum((int)thisPetAttriInfo.Level,thisPetAttriInfo.thisParent);
                int remainValue = thisPetAttriInfo.CurrentRefineValue - currentRefine;
                fullFill.fillAmount = (remainValue*1.0f) / thisPetAttriInfo.NextLevelNum;
                label_fill.text = string.Format("{0}/{1}", thisPetAttriInfo.CurrentRefineValue.ToString(), thisPetAttriInfo.NextAttriRefineNum.ToString());
            }
            
            ActiveAttri.GetComponent<UILabel>().text = thisPetAttriInfo.ShowDescribe;
            ActiveAttri.GetComponent<UILabel>().color = PetUIUtil.GetPetAttriColor(thisPetAttriInfo);
        }

        public void ChooseBtn(GameObject btn)
        {
            // Unselecting removes the id only if present; on other page types only the local flag
            // changes.
            if (isChosen == true)
            {
                isChosen = false;
                if (CurrentPage == PageType.Wash)
                {
                    if (DetailPetWashPage.TempAssistAttri.Contains(AttriSlotId))
                    {
                        DetailPetWashPage.TempAssistAttri.Remove(AttriSlotId);
                    }

                }
                else if (CurrentPage == PageType.Refine)
                {
                    if (DetailPetRefinePage.TempAssistAttri.Contains(AttriSlotId))
                    {
                        DetailPetRefinePage.TempAssistAttri.Remove(AttriSlotId);
                    }

                }

            }
            else
            {
                // Adding has no Contains check, unlike the removal branch above.
                if (CurrentPage == PageType.Wash)
                {
                    DetailPetWashPage.TempAssistAttri.Add(AttriSlotId);
                }
                else if (CurrentPage == PageType.Refine)
                {
                    DetailPetRefinePage.TempAssistAttri.Add(AttriSlotId);
                }
                isChosen = true;
            }
            // Broadcast after the collection changes, so listeners read the new selection.
            Singleton<IxdeZo.Data.MessageManager>.Instance.CastEvent("Data", "SelectAttri");
            RefreshUI();
        }

        public void ShowEffect(PetAttributeResult result)
        {
            // The outer frame flashes only on a level-up, while the +RefineNum label plays on
            // every result.
            if (result.IsLevelUp == true)
            {
                TweenAlpha ta = outer.GetComponent<TweenAlpha>();
                ta.ResetToBeginning();
                ta.PlayForward();
            }
            label_up.GetComponent<UILabel>().text = "+"+result.RefineNum.ToString();
            label_up.GetComponent<TweenAlpha>().ResetToBeginning();
            label_up.GetComponent<TweenAlpha>().PlayForward();

        }

        public void ShowWashEffect()
        {
            // Each call creates a new copy parented to this slot at a fixed local offset; nothing
            // here removes it.
            GameObject effectObj = GameObject.Instantiate(WashEffect) as GameObject;
            effectObj.transform.parent = this.transform;
            effectObj.transform.localPosition = new Vector3(160, -119, 0);
            effectObj.transform.localScale = Vector3.one;
            
        }


    }



}
