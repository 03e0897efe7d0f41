/*
 * Shows a pet's star-up page: final attack and HP, a fragment progress bar toward the next star,
 * and the four assist-attribute slots with either their description or an unlock hint. LoadContent
 * finds the labels and fills AttriDeslabel with keys 1 to 4, so RefreshUI can index it by slot
 * number. The star-up button calls StarUp, which takes one of three paths: it reports that the pet
 * has no further star, opens PetDetailPopup when fragments fall short, or calls StarUp on the pet.
 * A NextStarUnlockNum of -1 marks a pet with no further star in both StarUp and RefreshUI.
 */
using System;
using System.Collections.Generic;
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
    public class DetailLevelUpPage : BasePetDetailPage
    {
        private UILabel label_attriLife;
        private UILabel label_attriattack;
        private UISprite fullFillSprite;
        private UILabel label_fill;
        private GameObject btn_starUp;
        private GameObject haveNew;

        /// <summary>
        /// Maps a slot number (1 to 4) to the label that describes that assist-attribute slot.
        /// LoadContent rebuilds it.
        /// </summary>
        private Dictionary<int, UILabel> AttriDeslabel = new Dictionary<int, UILabel>();

        private UILabel attri1;
        private UILabel attri2;
        private UILabel attri3;
        private UILabel attri4;

        protected override void Awake()
        {
            base.Awake();
            UIEventListener.Get(btn_starUp).onClick = StarUp;
        }

        public override void LoadContent()
        {
            base.LoadContent();
            label_attriLife = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_attriLife");
            label_attriattack = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_attriattack");
            fullFillSprite = MMUIHelper.FindDeepChild<UISprite>(gameObject, "fullFillSprite");
            label_fill = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_fill");
            btn_starUp = MMUIHelper.FindDeepChild(gameObject, "btn_starUp").gameObject;
            haveNew = MMUIHelper.FindDeepChild(btn_starUp, "haveNew").gameObject;
            attri1 = MMUIHelper.FindDeepChild<UILabel>(gameObject, "attri1");
            attri2 = MMUIHelper.FindDeepChild<UILabel>(gameObject, "attri2");
            attri3 = MMUIHelper.FindDeepChild<UILabel>(gameObject, "attri3"); 
            attri4 = MMUIHelper.FindDeepChild<UILabel>(gameObject, "attri4");
            // Clearing first stops a second LoadContent call from throwing on duplicate keys
            // passed to Add.
            AttriDeslabel.Clear();
            AttriDeslabel.Add(1, attri1);
            AttriDeslabel.Add(2, attri2);
            AttriDeslabel.Add(3, attri3);
            AttriDeslabel.Add(4, attri4);
        }

        public void StarUp(GameObject btn)
        {
            if (ThisPetInfo.NextStarUnlockNum == -1)
            {
                MessageHelper.ShowShortMessage(new[]{"已经满星"});
                return;
            }
            // Compares the fragments held for this pet in PetManager.PetFragDic with the count the
            // next star needs. If the pet is short by any amount, the popup opens with the pet
            // under the "PetInfo" key and no upgrade happens.
            if (Singleton<PetManager>.Instance.PetFragDic[ThisPetInfo] < (int)ThisPetInfo.NextStarUnlockNum)
            {
                Singleton<MMUIManager>.Instance.OpenWindow("PetDetailPopup",
                                                            MMUIHelper.Hash("PetInfo", ThisPetInfo));
            }
            else
            {
                ThisPetInfo.StarUp();
            }
        }

        public override void RefreshUI()
        {
            // Both stats go through float and then int, so the fractional part is truncated: 123.9
            // shows as 123.
            label_attriattack.text = ((int)(float)ThisPetInfo.FinalAttack).ToString();
            label_attriLife.text = ((int)(float)ThisPetInfo.FinalHp).ToString();
            if (ThisPetInfo.IsPetStarAvailable)
            {
                haveNew.SetActive(true);
            }
            else
            {
                haveNew.SetActive(false);
            }
            if (ThisPetInfo.NextStarUnlockNum == -1)
            {
                fullFillSprite.fillAmount = 1;
                label_fill.text = "满星";
            }
            else
            {
                // Multiplying the integer fragment count by 1f forces float division. For example,
                // 30 fragments held of 50 needed gives a fill of 0.6 and a label of 30/50.
                fullFillSprite.fillAmount = (int)Singleton<PetManager>.Instance.PetFragDic[ThisPetInfo] * 1f / (int)ThisPetInfo.NextStarUnlockNum;
                label_fill.text = String.Format("{0}/{1}", Singleton<PetManager>.Instance.PetFragDic[ThisPetInfo],
                                                             (int)ThisPetInfo.NextStarUnlockNum);
            }
            Dictionary<int, PetAssistAttriInfo> theAssistAttriInfoSlot = ThisPetInfo.AssistAttriInfoSlot;
            // Runs from 1 to the slot dictionary's count, so slot keys are expected to be
            // 1..Count, and each one needs a matching label in AttriDeslabel.
            for (int i = 1; i <= theAssistAttriInfoSlot.Count; i++)
            {
                if (theAssistAttriInfoSlot[i] == null)
                {
                    // An empty slot shows the unlock hint filled with i + 1 (slot 2 shows 3) in a
                    // fixed colour. A filled slot shows its description in the colour PetUIUtil
                    // picks for it.
                    int index = i + 1;
                    AttriDeslabel[i].text = String.Format("{0}星之后解锁", index);
                    AttriDeslabel[i].color = new Color(147/255f, 147/255f, 198/255f);
                }
                else
                {
                    AttriDeslabel[i].text = theAssistAttriInfoSlot[i].ShowDescribe;
                    AttriDeslabel[i].color = PetUIUtil.GetPetAttriColor(theAssistAttriInfoSlot[i]);
                }
            }
        }
    }
}
