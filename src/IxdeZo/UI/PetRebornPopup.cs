/*
 * A popup that spends one of item 45 to reborn a pet. OnWindowOpen takes the pet from the "Pet"
 * key of the open hash and shows the owned count of item 45 over 1. Confirming checks the count,
 * uses the item, asks PetManager to reborn the pet and closes the popup; cancel only closes it.
 */
using System;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
    public class PetRebornPopup : MMUIBaseWindow
    {
        private GameObject btn_confirm;
        private GameObject btn_cancel;
        private UILabel label_rebornPrice;
        /// <summary>
        /// The cost per reborn, held as an ObscuredInt from the anti-cheat library rather than a
        /// plain int.
        /// </summary>
        private ObscuredInt useNum = 1;
        private PetInfo curPet;

        public override void LoadContent()
        {
            btn_confirm = MMUIHelper.FindDeepChild(gameObject, "btn_confirm").gameObject;
            btn_cancel = MMUIHelper.FindDeepChild(gameObject, "btn_cancel").gameObject;
            label_rebornPrice = MMUIHelper.FindDeepChild<UILabel>(btn_confirm, "label_rebornPrice");
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_confirm).onClick = RebornPet;
            UIEventListener.Get(btn_cancel).onClick =
                delegate { Singleton<MMUIManager>.Instance.CloseWindow("PetRebornPopup"); };
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            if (hash.ContainsKey("Pet"))
            {
                // Without a "Pet" key, curPet keeps whatever it held from an earlier open.
                curPet = hash["Pet"] as PetInfo;
            }
            RefreshUI();
        }

        private void RefreshUI()
        {
            label_rebornPrice.text = String.Format("{0}/1",
                Singleton<ItemManager>.Instance.GetItemNumById(45));
        }

        private void RebornPet(GameObject btn)
        {
            // The item is used before RebornPetByItem is called. With fewer than useNum items,
            // only a short message is shown and the window stays open.
            if (Singleton<ItemManager>.Instance.GetItemNumById(45) >= useNum)
            {
                Singleton<ItemManager>.Instance.UseItem(45, useNum);
                Singleton<PetManager>.Instance.RebornPetByItem(curPet);
                Singleton<MMUIManager>.Instance.CloseWindow("PetRebornPopup");
            }
            else
            {
                MessageHelper.ShowShortMessage(new[] {"重生石不足"});
            }
        }
    }
}
