/*
 * Popup that uses item 34 to make one chosen pet golden. OnWindowOpen clears the selection and
 * rebuilds the content from ItemManager and PetManager. GeneratePetHead destroys the old heads,
 * sorts every pet in AllPetList and lays them out four per row. SelectPet highlights one head and
 * records its pet. GoldenPet checks the selection and the item count, uses one item, asks
 * PetManager to turn the pet golden and closes the popup. OnInitialize binds the buttons that
 * LoadContent finds, so it relies on LoadContent having run first.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using IxdeZo.Data;
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class PetColorPopupUI : MMUIBaseWindow
    {

        private GameObject btn_color;
        private GameObject btn_close;
        private UILabel label_curNum;
        private UILabel label_des;
        private UILabel label_itemName;
        private Transform petHeadBg;
        public GameObject petHeadIcon;
        private ItemInfo thisItem;
        List<GameObject> PetHeadList = new List<GameObject>();
        private PetInfo SelectedPet;

        /// <summary>
        /// Sorts by CurrentPetState from highest to lowest value, then by FightPower from lowest to
        /// highest; two pets in the same state with power 500 and 800 are placed as 500, then 800.
        /// </summary>
        public class PetWindowComparer : IComparer<PetInfo>
        {
            public int Compare(PetInfo x, PetInfo y)
            {
                if (x.CurrentPetState.CompareTo(y.CurrentPetState) == 0)
                {
                    return x.FightPower.CompareTo(y.FightPower);
                } 
                else
                {
                    // Negating the state comparison reverses it, giving descending state order.
                    return x.CurrentPetState.CompareTo(y.CurrentPetState) * -1;
                }
            }
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_color).onClick = GoldenPet;
            UIEventListener.Get(btn_close).onClick = delegate (GameObject go)
            {
                Singleton<FensaVel.UI.MMUIManager>.Instance.CloseWindow("PetColorPopup");
            };
        }

        public override void LoadContent()
        {
            btn_color = MMUIHelper.FindDeepChild(this.gameObject, "btn_color").gameObject;
            btn_close = MMUIHelper.FindDeepChild(this.gameObject, "btn_close").gameObject;
            label_curNum = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_curNum");
            label_itemName = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_itemName");
            label_des = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_des");
            petHeadBg = MMUIHelper.FindDeepChild(this.gameObject, "petHeadBg");
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            SelectedPet = null;
            RefreshUI();
        }

        public void RefreshUI()
        {
            ItemInfo item = Singleton<ItemManager>.Instance.GetItemInfoByID(34);
            label_des.text = item.Description;
            label_curNum.text = Singleton<ItemManager>.Instance.GetItemNumById(34).ToString();
            label_itemName.text = item.Name;
            GeneratePetHead();
        }

        private void GeneratePetHead()
        {
            // Old heads are destroyed and the list is cleared first, so reopening does not stack
            // duplicate heads.
            MMUIHelper.DestroyAllChildren(petHeadBg);
            PetHeadList.Clear();
            List<PetInfo> petList = new List<PetInfo>();
            foreach (var pet in Singleton<PetManager>.Instance.AllPetList)
            {
                petList.Add(pet.Value);
            }
            petList.Sort(new PetWindowComparer());
            for (int i = 0; i < petList.Count; i++)
            {
                GameObject petHeadObj = GameObject.Instantiate(petHeadIcon) as GameObject;
                petHeadObj.transform.parent = petHeadBg;
                petHeadObj.transform.localScale = Vector3.one;
                // Grid with four columns and 130-unit spacing: index 5 is column 1, row 1, placed
                // at (-70, -65).
                petHeadObj.transform.localPosition = new Vector3(-200 + (i % 4) * 130, 65  - (i / 4) * 130 , 0);
                petHeadObj.GetComponent<ColorPetHeadUI>().Refresh(petList[i]);
                // Lets drags that start on a head scroll the enclosing view.
                petHeadObj.AddComponent<UIDragScrollView>();
                PetHeadList.Add(petHeadObj);
                UIEventListener.Get(petHeadObj).onClick = this.SelectPet;
            }
        }

        public void GoldenPet(GameObject btn)
        {
            // Checks run in order: a selection, not already golden, and at least one item 34; each
            // failure shows a message and changes nothing.
            if (SelectedPet == null)
            {
                MessageHelper.ShowShortMessage("请选择一只侍宠！");
                return;
            }
            if (SelectedPet.ColorType == PetColorType.Golden)
            {
                MessageHelper.ShowShortMessage("已经是金色了！");
                return;
            }
            if (Singleton<ItemManager>.Instance.GetItemNumById(34) >0)
            {
                // The item is used before GoldenPet is called, and the popup closes right after.
                Singleton<ItemManager>.Instance.UseItem(34, 1);
                Singleton<PetManager>.Instance.GoldenPet(SelectedPet);
                MessageHelper.ShowShortMessage("染色成功！");
                Singleton<MMUIManager>.Instance.CloseWindow("PetColorPopup");
            }
            else
            {
                MessageHelper.ShowShortMessage("材料不足！");
            }
        }

        public void SelectPet(GameObject btn)
        {
            // Mix pets cannot be selected; the click is ignored and any earlier selection stays
            // highlighted.
            if (btn.GetComponent<ColorPetHeadUI>().thisPet.CurrentPetState == PetState.Mix)
            {
                return;
            }
            // Every highlight is cleared before the clicked head is marked, so only one head
            // appears selected.
            foreach (GameObject go in PetHeadList)
            {
                go.GetComponent<ColorPetHeadUI>().SetActive(false);
            }

            btn.GetComponent<ColorPetHeadUI>().SetActive(true);
            SelectedPet = btn.GetComponent<ColorPetHeadUI>().thisPet;
        }


    }
}
