/*
 * Binds one lower page of the pet cultivate window to a PetInfo. Awake looks up the optional
 * buttons, the price label and the FeedDetailUI rows, then wires the clicks. SetPet stores the
 * pet, clears the wash or refine choice list kept as a static on the detail page, and redraws.
 * RefreshUI draws either a price from that shared list or the feed rows. The action button sends a
 * copy of the shared list to PetManager together with the current pet.
 */
using System.Collections.Generic;
using FensaVel.UI;
using IxdeZo.Data;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// The lower page of the pet cultivate window for the tab whose type is ThePageType: the wash
    /// page washes the attributes chosen on DetailPetWashPage for PetWashNum diamonds each, the
    /// refine page refines those chosen on DetailPetRefinePage; any other page lists the pet
    /// feeds (one FeedDetailUI per LocalData.PetFeedItemIds entry, in order) with a one-level
    /// button and a skill button.
    /// </summary>
    public class BasePetItemPage : MonoBehaviour
    {
        public PageType ThePageType;

        /// <summary>
        /// Null until SetPet. The click handlers read this field at click time, so they act on the
        /// pet set last.
        /// </summary>
        private PetInfo thisPet;

        private GameObject btn_action;
        private UILabel label_price;
        private GameObject btn_levelUpOne;
        private GameObject btn_skillUp;
        private readonly List<FeedDetailUI> feedList = new List<FeedDetailUI>();

        void Awake()
        {
            LoadContent();
            // Each button is optional: a page without it simply gets no handler.
            if (btn_action != null)
            {
                UIEventListener.Get(btn_action).onClick = DoAction;
            }
            if (btn_levelUpOne != null)
            {
                UIEventListener.Get(btn_levelUpOne).onClick = delegate { Singleton<PetManager>.Instance.PetLevelUpOne(thisPet); };
            }
            if (btn_skillUp != null)
            {
                UIEventListener.Get(btn_skillUp).onClick = delegate { Singleton<PetManager>.Instance.PetSkillUp(thisPet); };
            }
        }

        private void LoadContent()
        {
            btn_action = FindChild("btn_action");
            btn_levelUpOne = FindChild("btn_levelUpOne");
            btn_skillUp = FindChild("btn_skillUp");
            label_price = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_price");
            // Clearing first keeps the rows from being listed twice. Passing true also collects
            // inactive rows, which RefreshUI may have hidden.
            feedList.Clear();
            feedList.AddRange(GetComponentsInChildren<FeedDetailUI>(true));
        }

        private GameObject FindChild(string childName)
        {
            var child = MMUIHelper.FindDeepChild(gameObject, childName);
            // A missing child gives null instead of throwing, which is what lets the buttons be
            // optional.
            return child == null ? null : child.gameObject;
        }

        public void SetPet(PetInfo pet)
        {
            thisPet = pet;
            if (ThePageType == PageType.Wash)
            {
                // The choice list is shared and static, so it is emptied for each new pet; choices
                // made for the previous pet never reach the price or the action.
                DetailPetWashPage.TempAssistAttri.Clear();
            }
            else if (ThePageType == PageType.Refine)
            {
                DetailPetRefinePage.TempAssistAttri.Clear();
            }
            RefreshUI();
        }

        public void RefreshUI()
        {
            if (thisPet == null)
            {
                return;
            }
            if (ThePageType == PageType.Wash)
            {
                if (label_price != null)
                {
                    // The wash price is the per-attribute cost times the number of chosen
                    // attributes, e.g. PetWashNum 20 with 3 chosen gives 60.
                    label_price.text = ((int)Singleton<PetDrawingManager>.Instance.PetWashNum * DetailPetWashPage.TempAssistAttri.Count).ToString();
                }
                return;
            }
            if (ThePageType == PageType.Refine)
            {
                if (label_price != null)
                {
                    int price = 0;
                    // Each chosen slot adds its NextLevelNum. Slots the pet lacks, or whose
                    // NextAttriRefineNum is -1, add nothing. For example, slots costing 5 and 8
                    // give 13.
                    foreach (var slot in DetailPetRefinePage.TempAssistAttri)
                    {
                        var attri = thisPet.AssistAttriInfoSlot.ContainsKey(slot) ? thisPet.AssistAttriInfoSlot[slot] : null;
                        if (attri != null && (int)attri.NextAttriRefineNum != -1)
                        {
                            price += attri.NextLevelNum;
                        }
                    }
                    label_price.text = price.ToString();
                }
                return;
            }
            var feedIds = MonoSingleton<LocalData>.Instance.PetFeedItemIds;
            // Row i shows item feedIds[i]. Rows beyond the number of ids are hidden, and ids
            // beyond the number of rows are not shown.
            for (int i = 0; i < feedList.Count; i++)
            {
                bool shown = i < feedIds.Count;
                feedList[i].gameObject.SetActive(shown);
                if (shown)
                {
                    feedList[i].SetPetFeed(Singleton<ItemManager>.Instance.AllItemDic[feedIds[i]], thisPet);
                }
            }
        }

        private void DoAction(GameObject btn)
        {
            if (ThePageType == PageType.Wash)
            {
                // A copy of the list is passed, so later changes to the shared choices do not
                // alter the request. Page types other than wash and refine do nothing here.
                Singleton<PetManager>.Instance.WashAttriButes(new List<int>(DetailPetWashPage.TempAssistAttri), thisPet);
            }
            else if (ThePageType == PageType.Refine)
            {
                Singleton<PetManager>.Instance.RefineAttributes(new List<int>(DetailPetRefinePage.TempAssistAttri), thisPet);
            }
        }
    }
}
