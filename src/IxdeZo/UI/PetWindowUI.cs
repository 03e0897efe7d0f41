/*
 * The main pet window shows up to three slotted pets and a grid of every owned pet, sorted so pets
 * ready for a star or level come first. OnInitialize builds one grid item per entry in
 * PetManager.AllPetList, wires the cultivate and draw buttons, and listens on the "Data" channel.
 * After that, GeneratePet, BackPet and UpPet events re-run RefreshPet while the window is active.
 * OnWindowOpen fills the slots, locks slots beyond the slot count and calls RefreshPet, which
 * assigns the sorted pets to the existing grid items; only GenerateAllPet creates grid items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;
using System.Linq;

namespace IxdeZo.UI
{
    public class PetWindowUI : MMUIBaseWindow
    {
        private GameObject btn_petDrawing;
        private GameObject btn_petCultivate;
        private GameObject Pet1;
        private GameObject Pet2;
        private GameObject Pet3;
        private Transform petPanel;
        [SerializeField]
        private GameObject PetItemPrefab;
        private List<GameObject> PetItemList = new List<GameObject>();
        /// <summary>
        /// Maps a slot number (1 to 3) to its slot object; LoadContent fills it.
        /// </summary>
        private Dictionary<int, GameObject> PetSlotDic = new Dictionary<int, GameObject>();

        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {

        }

        public void EventHandler(string key, Hashtable hash)
        {
            if (this.gameObject.activeSelf == true)
            {
                if (key == "GeneratePet" || key == "BackPet" || key == "UpPet")
                {
                    RefreshPet();
                }
            }
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            GenerateAllPet();
            UIEventListener.Get(btn_petCultivate).onClick = delegate (GameObject go)
            {
                // Cultivation is blocked with a short message when CurrentPetList is empty.
                if (Singleton<PetManager>.Instance.CurrentPetList.Count == 0)
                {
                    MessageHelper.ShowShortMessage(new string[1] { "还没有侍宠！" });
                    return;
                }
                Singleton<MMUIManager>.Instance.OpenWindow("PetCultivateWindow");
            };
            UIEventListener.Get(btn_petDrawing).onClick = delegate (GameObject go)
            {
                // The store opens on its pet page, with this window named as the source.
                Singleton<MMUIManager>.Instance.OpenWindow("StoreWindow", MMUIHelper.Hash("Page", "Pet", "Source", "PetWindow"));
            };
            Register("Data");
        }

        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        public override void LoadContent()
        {
            btn_petDrawing = MMUIHelper.FindDeepChild(gameObject, "btn_petDrawing").gameObject;
            btn_petCultivate = MMUIHelper.FindDeepChild(gameObject, "btn_petCultivate").gameObject;
            Pet1 = MMUIHelper.FindDeepChild(gameObject, "pet1").gameObject;
            Pet2 = MMUIHelper.FindDeepChild(gameObject, "pet2").gameObject;
            Pet3 = MMUIHelper.FindDeepChild(gameObject, "pet3").gameObject;
            petPanel = MMUIHelper.FindDeepChild(gameObject, "petPanel");
            PetSlotDic.Add(1, Pet1);
            PetSlotDic.Add(2, Pet2);
            PetSlotDic.Add(3, Pet3);
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            foreach (KeyValuePair<int, PetInfo> item in Singleton<PetManager>.Instance.CurrentPetSlot)
            {
                PetSlotDic[item.Key].GetComponent<PetDicItemUI>().SetPet(item.Value);
            }
            foreach (KeyValuePair<int, GameObject> item1 in PetSlotDic)
            {
                // Slots numbered up to CurrentPetSlot's count are unlocked. With 2 slotted
                // entries, slots 1 and 2 unlock and slot 3 locks.
                if (item1.Key <= Singleton<PetManager>.Instance.CurrentPetSlot.Count)
                {
                    item1.Value.GetComponent<PetDicItemUI>().isLocked = false;
                }
                else
                {
                    item1.Value.GetComponent<PetDicItemUI>().isLocked = true;
                }
                item1.Value.GetComponent<PetDicItemUI>().RefreshUI();
            }
            RefreshPet();
        }

        public void GenerateAllPet()
        {
            if (PetItemList.Count > 0)
            {
                for (int i = 0; i < PetItemList.Count; i++)
                {
                    Destroy(PetItemList[i]);
                }
            }
            for (int i = 0; i < Singleton<PetManager>.Instance.AllPetList.Count; i++)
            {
                GameObject item = (GameObject)Instantiate(PetItemPrefab);
                item.transform.parent = petPanel;
                item.transform.localScale = Vector3.one;
                // Items sit in two columns 340 apart and rows 170 apart, starting from (-170,
                // -273). For example, i = 3 lands at (170, -443).
                item.transform.localPosition = new Vector3(-170, -273, 0) + new Vector3(i % 2 * 340, -(i / 2 * 170), 0);
                // UIDragScrollView lets a drag that starts on an item scroll the containing panel.
                item.AddComponent<UIDragScrollView>();
                PetItemList.Add(item);
            }
        }

        /// <summary>
        /// Orders pets for the grid: star-ready first, then level-ready, then higher
        /// CurrentPetState, then lower ThisQuality. Bools compare false below true, so negating the
        /// result puts true ahead.
        /// </summary>
        public class PetWindowComparer : IComparer<PetInfo>
        {
            public int Compare(PetInfo x, PetInfo y)
            {
                if (x.IsPetStarAvailable.CompareTo(y.IsPetStarAvailable) != 0)
                {
                    return -x.IsPetStarAvailable.CompareTo(y.IsPetStarAvailable);
                }
                if (x.IsPetLevelAvailable.CompareTo(y.IsPetLevelAvailable) != 0)
                {
                    return -x.IsPetLevelAvailable.CompareTo(y.IsPetLevelAvailable);
                }
                if (x.CurrentPetState.CompareTo(y.CurrentPetState) != 0)
                {
                    return -(x.CurrentPetState.CompareTo(y.CurrentPetState));
                }
                return x.ThisQuality.CompareTo(y.ThisQuality);
            }
        }

        public void RefreshPet()
        {
            foreach (KeyValuePair<int, PetInfo> item in Singleton<PetManager>.Instance.CurrentPetSlot)
            {
                PetSlotDic[item.Key].GetComponent<PetDicItemUI>().SetPet(item.Value);
            }
            List<PetInfo> tempPetlist = new List<PetInfo>();
            foreach (KeyValuePair<int,PetInfo> item in Singleton<PetManager>.Instance.AllPetList)
            {
                tempPetlist.Add(item.Value);
            }
            // Sorting a copy leaves the order of AllPetList itself unchanged.
            tempPetlist.Sort(new PetWindowComparer());
            // Sorted pets are assigned to grid items by position, so tempPetlist must have at
            // least as many entries as PetItemList.
            for (int i = 0; i < PetItemList.Count; i++)
            {
                PetItemList[i].GetComponent<PetBookItemUI>().SetPet(tempPetlist[i]);
            }
        }

        /// <summary>
        /// Closes this window and returns to CastleWindow.
        /// </summary>
        public void ClosePage(GameObject btn)
        {
            Singleton<MMUIManager>.Instance.CloseWindow("PetWindow");
            Singleton<MMUIManager>.Instance.OpenWindow("CastleWindow");
        }
    }
}
