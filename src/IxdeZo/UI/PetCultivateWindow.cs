/*
 * Drives the pet cultivation window: a row of owned-pet heads, the chosen pet's 3D model and
 * header, and tabbed pairs of item and detail pages selected by PageType. OnWindowOpen rebuilds
 * the heads from PetManager.CurrentPetList, selects a pet with ChoosePet, then resets to the first
 * tab with ChoosePage. ChoosePet and ChoosePage both hand CurrentPet to the item and detail page
 * whose type equals CurrentType. Events on the "Data" channel redraw the header and the active
 * pages and play effects, and NewLogicManager events refresh the badge. The listeners added in
 * OnInitialize are removed in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using com.alriro.lib.core;
using System.Collections.Generic;
using IxdeZo.Data;
using FensaVel;
using FensaVel.UI;
using FensaVel.Guider;

namespace IxdeZo.UI
{
    public class PetCultivateWindow : MMUIBaseWindow
    {
        GameObject btn_back;
        UILabel label_petName;
        UILabel label_power;
        GameObject stars;
        Transform PetList;
        Wellavia.DragModel petBg;
        Transform contentBg;

        [SerializeField]
        GameObject haveNew;
        [SerializeField]
        GameObject SkillHaveNew;

        /// <summary>
        /// Tab pages. Each carries a BasePetItemPage or BasePetDetailPage whose type is matched
        /// against CurrentType, so a tab shows at most one page of each kind.
        /// </summary>
        [SerializeField]
        GameObject[] itemPages;
        [SerializeField]
        GameObject[] detailPages;
        /// <summary>
        /// Tab buttons. Each carries a PetButtonToggle whose TheButtonType selects the pages, and
        /// buttons[0] is the tab shown on every open.
        /// </summary>
        [SerializeField]
        GameObject[] buttons;
        [SerializeField]
        GameObject[] pets;

        /// <summary>
        /// Model instances keyed by PetID and parented under petBg, reused across pet switches.
        /// </summary>
        Dictionary<int, GameObject> PetsModelDic = new Dictionary<int, GameObject>();

        [SerializeField]
        GameObject washLock;
        [SerializeField]
        GameObject refineLock;
        GameObject btn_reborn;

        [SerializeField]
        AudioSource levelUpSound;

        /// <summary>
        /// Head objects in the same order as CurrentPetList, which RefreshUI relies on when it
        /// rebinds them by index.
        /// </summary>
        List<GameObject> PetHeadList = new List<GameObject>();

        /// <summary>
        /// Pet whose model, header and pages are shown; only ChoosePet assigns it.
        /// </summary>
        IxdeZo.Data.PetInfo CurrentPet;
        /// <summary>
        /// Tab type set by ChoosePage; event refreshes and ChoosePet update only the pages of this
        /// type.
        /// </summary>
        PageType CurrentType;

        [SerializeField]
        GameObject PetHead;

        [SerializeField]
        GameObject LevelUpEffect;

        /// <summary>
        /// Subscribes EventHandler on the given channel. OnInitialize uses "Data", the same key
        /// that OnDestroy removes.
        /// </summary>
        public void Register(string type)
        {
            MessageManager.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {
        }

        /// <summary>
        /// Handles data events. All work is skipped while the window object is inactive, so changes
        /// made while it is hidden appear only after the next open or selection.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            if (gameObject.activeSelf == true)
            {
                if (key == "PetUpOneLevel" )
                {
                    ShowLevelUp();
                }

				// Star-up plays the level-up effect, then shows the before and after PetInfo taken
				// from the "oldValue" and "newValue" keys.
				if (key == "PetStarUp")
				{

					ShowLevelUp();
                    PetUIUtil.ShowPetStarUp((IxdeZo.Data.PetInfo) hash["oldValue"], (IxdeZo.Data.PetInfo)hash["newValue"]);

				}

if (key == "WashPetAttribute" || key == "RefinePetAttribute")
                {
                    levelUpSound.Play();
                    
                }

                // Each listed key redraws the header and head row, then only the item and detail
                // page of the current tab. PetStarUp, WashPetAttribute, RefinePetAttribute and
                // PetSkillUp also have their own branches, so they get both the effect and the
                // redraw.
                if (key == "PetStarUp" || key == "GeneratePet" || key == "SelectAttri" || key == "WashPetAttribute" || key == "RefinePetAttribute" || key == "PetSkillUp" || key == "PetLevelUp" || key == "PetLevelUpOne" || key == "RebornPet" || key =="BuyFeed")
                {
                    RefreshUI();
                    foreach (GameObject go in itemPages)
                    {
                        if (go.GetComponent<BasePetItemPage>().ThePageType == CurrentType)
                        {
                            go.GetComponent<BasePetItemPage>().RefreshUI();
                        }
                    }

                    foreach (GameObject detail in detailPages)
                    {
                        if (detail.GetComponent<BasePetDetailPage>().thePageType == CurrentType)
                        {
                            detail.GetComponent<BasePetDetailPage>().RefreshUI();
                        }
                    }
                }

                // Runs after the redraw above, so the skill badge reflects the updated pet; the
                // old and new PetSkillInfo come from the event hash.
                if (key == "PetSkillUp")
				{
                    SkillHaveNew.SetActive(CurrentPet.IsPetSkillAvailable);
                    PetUIUtil.ShowPetSkillUp((IxdeZo.Data.PetSkillInfo) hash["oldValue"], (IxdeZo.Data.PetSkillInfo)hash["newValue"]);
				}
            }

        }
      
        public override void OnInitialize()
        {
            base.OnInitialize();

            foreach (GameObject button in buttons)
            { 
                // Every tab button shares ChoosePage, which reads the tab type from the clicked
                // button.
                UIEventListener.Get(button).onClick = this.ChoosePage;            
            }

            UIEventListener.Get(btn_back).onClick = this.ClosePage;
            Register("Data");
            // Paired with the removal in OnDestroy, so the manager does not keep calling a
            // destroyed window.
            NewLogicManager.Instance.NewLogicEvent += RefreshNewLogic;
            UIEventListener.Get(btn_reborn).onClick = RebornPet;
        }

        public override void OnDestroy()
        {
            MessageManager.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
            NewLogicManager.Instance.NewLogicEvent -= RefreshNewLogic;
        }

        public override void LoadContent()
        {
            btn_back = MMUIHelper.FindDeepChild(gameObject, "btn_back").gameObject;
            label_petName = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_petName");
            label_power = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_power");
            stars = MMUIHelper.FindDeepChild(gameObject, "stars").gameObject;
            PetList = MMUIHelper.FindDeepChild(gameObject, "PetList");
            petBg = MMUIHelper.FindDeepChild<Wellavia.DragModel>(gameObject, "petBg");
            contentBg = MMUIHelper.FindDeepChild(gameObject, "contentBg");
            btn_reborn = MMUIHelper.FindDeepChild(gameObject, "btn_reborn").gameObject;
        }

        public override void OnWindowOpen(Hashtable hash, FensaVel.UI.MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // Heads must be rebuilt before a pet can be chosen, because ChoosePet works on
            // PetHeadList entries.
            RefreshPetIcon();
            if (hash.Contains("PetInfo"))
            {
                IxdeZo.Data.PetInfo enterPet = hash["PetInfo"] as IxdeZo.Data.PetInfo;
                for(int i = 0; i < PetHeadList.Count; i++)
                {
                    // Heads are matched by PetID rather than by reference; if no head matches,
                    // CurrentPet keeps its earlier value.
                    if(PetHeadList[i].GetComponent<PetHeadUI>().thisPet.PetID == enterPet.PetID)
                    {
                        ChoosePet(PetHeadList[i]);
                        break;
                    }
                }
            }
            else
            {
                // Without a "PetInfo" key the first head is chosen, which needs at least one owned
                // pet.
                ChoosePet(PetHeadList[0]);
            }

            // Each lock cover shows while its module is absent from UnlockedModuleList, and its
            // label names the unlock stage from AllModuleUnlockData.
            washLock.SetActive(!GuiderManager.Instance.UnlockedModuleList.Contains(ModuleEnum.PetWash));
            refineLock.SetActive(!GuiderManager.Instance.UnlockedModuleList.Contains(ModuleEnum.PetRefine));
            washLock.transform.FindChild("label").GetComponent<UILabel>().text = "通过第" + GuiderManager.Instance.AllModuleUnlockData[ModuleEnum.PetWash].UnlockStage.ToString() + "关";
            refineLock.transform.FindChild("label").GetComponent<UILabel>().text = "通过第" + GuiderManager.Instance.AllModuleUnlockData[ModuleEnum.PetRefine].UnlockStage.ToString() + "关";

            // Runs after ChoosePet, so the first tab's pages receive the newly chosen pet.
            ChoosePage(buttons[0]);
            RefreshUI();
            // The top badge covers level and star availability; skills have their own badge.
            haveNew.SetActive(CurrentPet.IsPetLevelAvailable || CurrentPet.IsPetStarAvailable);
            SkillHaveNew.SetActive(CurrentPet.IsPetSkillAvailable);
        }

        /// <summary>
        /// 刷新列表
        /// </summary>
        public void RefreshPetIcon()
        {
            // Old heads are destroyed and the list is cleared before rebuilding, so heads never
            // double up across opens.
            MMUIHelper.DestroyAllChildren(PetList);
            PetHeadList.Clear();

            if (PetManager.Instance.CurrentPetList.Count == 0)
            {
                return;
            }

            for (int i = 0; i < PetManager.Instance.CurrentPetList.Count; i++)
            {
                GameObject petHeadItem = GameObject.Instantiate(PetHead) as GameObject;
                petHeadItem.transform.parent = PetList;
                petHeadItem.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                // Heads step 120 to the right from x -266: the first sits at -266 and the sixth at
                // 334.
                petHeadItem.transform.localPosition = new Vector3(-266, 0, 0) + new Vector3(120 * i, 0, 0);

                // UIButton, a BoxCollider sized to the widget and UIDragScrollView are added at
                // runtime, so the head is clickable and dragging on it scrolls the list.
                petHeadItem.AddComponent<UIButton>();
                BoxCollider boxCollider = petHeadItem.AddComponent<BoxCollider>();
                UIWidget widget = petHeadItem.GetComponent<UIWidget>();
                boxCollider.size = new Vector3(widget.width * 1f, widget.height * 1f, 0);
                petHeadItem.AddComponent<UIDragScrollView>();
                petHeadItem.GetComponent<PetHeadUI>().SetPet(PetManager.Instance.CurrentPetList[i]);
                UIEventListener.Get(petHeadItem).onClick = this.ChoosePet;
                PetHeadList.Add(petHeadItem);
            }

            // With fewer than six heads the scroll view is switched off and the row stays fixed;
            // six or more heads can scroll.
            if (PetHeadList.Count < 6) { PetList.GetComponent<UIScrollView>().enabled = false; }
            else { PetList.GetComponent<UIScrollView>().enabled = true;}

        }


        public void RefreshUI()
        {
            label_petName.text = CurrentPet.PetName;
            label_power.text = "战力: " + CurrentPet.FightPower;
            stars.GetComponent<PetStarHelper>().CreateStar((int)CurrentPet.CurrentStar);

            /* 更新排序 */
            if (PetHeadList.Count > 0 && PetHeadList != null)
            {
                // Rebinds each head to the pet at the same index of CurrentPetList, so the heads
                // follow the manager's current order. The chosen highlight stays on the same head
                // object, and CurrentPet is not changed. The head count must not exceed the list
                // length.
                for (int i = 0; i < PetHeadList.Count; i++)
                {
                    PetHeadList[i].GetComponent<PetHeadUI>().SetPet(PetManager.Instance.CurrentPetList[i]);
                }            
            }
        }

        /// <summary>
        /// Turns every toggle and page off, then turns on the clicked toggle and the first matching
        /// item and detail page, passing CurrentPet to each.
        /// </summary>
        public void ChoosePage(GameObject btn)
        {
            foreach (GameObject button in buttons)
            {
                button.GetComponent<PetButtonToggle>().SetActive(false);
            }

            foreach (GameObject page in itemPages)
            {
                page.SetActive(false);
            }

            foreach (GameObject page in detailPages)
            {
                page.SetActive(false);
            }
          


            btn.GetComponent<PetButtonToggle>().SetActive(true);

            // The clicked button's TheButtonType becomes CurrentType, which later event refreshes
            // also use.
            CurrentType = btn.GetComponent<PetButtonToggle>().TheButtonType;

            foreach (GameObject detailPage in detailPages)
            {

                if (detailPage.GetComponent<BasePetDetailPage>().thePageType == CurrentType)
                {
                    if (detailPage.activeSelf == false)
                    {
                        detailPage.SetActive(true);
                    }

                    detailPage.GetComponent<BasePetDetailPage>().SetPet(CurrentPet);
                    break;
                }
            }

            foreach (GameObject itemPage in itemPages)
            {
                if (itemPage.GetComponent<BasePetItemPage>().ThePageType == CurrentType)
                {
                    if (itemPage.activeSelf == false)
                    {
                        itemPage.SetActive(true);
                    }

                    itemPage.GetComponent<BasePetItemPage>().SetPet(CurrentPet);
                    break;
                }
            }
        }

        /// <summary>
        /// Selecting a head clears every highlight and makes that head's pet current. It then swaps
        /// the visible model, redraws the header, re-feeds the current tab's pages and updates both
        /// badges.
        /// </summary>
        public void ChoosePet(GameObject btn)
        {
            foreach (GameObject button in PetHeadList)
            {
                button.GetComponent<PetHeadUI>().SetActive(false);
            }


            CurrentPet = btn.GetComponent<PetHeadUI>().thisPet;
            btn.GetComponent<PetHeadUI>().SetActive(true);

            // Hides all cached models so that, once ShowPet activates the chosen one, it is the
            // only one visible.
            foreach (KeyValuePair<int,GameObject> keyValue in PetsModelDic)
            {
                keyValue.Value.SetActive(false);
            }
            GameObject showPet = ShowPet(CurrentPet);
            // DragModel rotates whichever model it is given, so it is repointed on every switch.
            petBg.DragedModel = showPet;
            showPet.GetComponent<PetMaterialCpt>().SetMaterial((int)CurrentPet.ColorType);
			// Land pets face -180 degrees around Y and all others face 150; the angle is reset on
			// every selection.
			if (CurrentPet.PetMoveType == Data.PetMoveType.Land)
			{
				showPet.transform.localEulerAngles = new Vector3(0, -180, 0);
			}
			else
			{
				showPet.transform.localEulerAngles = new Vector3(0, 150, 0);
			}
            RefreshUI();

            foreach (GameObject detailPage in detailPages)
            {

                if (detailPage.GetComponent<BasePetDetailPage>().thePageType == CurrentType)
                {
                    if (detailPage.activeSelf == false)
                    {
                        detailPage.SetActive(true);
                    }

                    detailPage.GetComponent<BasePetDetailPage>().SetPet(CurrentPet);
                    break;
                }
            }

            foreach (GameObject itemPage in itemPages)
            {
                if (itemPage.GetComponent<BasePetItemPage>().ThePageType == CurrentType)
                {
                    if (itemPage.activeSelf == false)
                    {
                        itemPage.SetActive(true);
                    }

                    itemPage.GetComponent<BasePetItemPage>().SetPet(CurrentPet);
                    break;
                }
            }
            haveNew.SetActive(CurrentPet.IsPetLevelAvailable || CurrentPet.IsPetStarAvailable);
            SkillHaveNew.SetActive(CurrentPet.IsPetSkillAvailable);
        }

        /// <summary>
        /// Reuses the cached model for the PetID when a live one exists. Otherwise it loads
        /// "PetModel\p" + PetID, moves the model to layer 5 (Unity's UI layer) and parents it under
        /// petBg.
        /// </summary>
        private GameObject ShowPet(IxdeZo.Data.PetInfo thisPet)
        {
			if (PetsModelDic.ContainsKey(thisPet.PetID) && PetsModelDic[thisPet.PetID]!=null)
            {
                PetsModelDic[thisPet.PetID].SetActive(true);
            }
            else
            {
               
                string path = "PetModel\\p" + thisPet.PetID;
                GameObject tempPet = GameObject.Instantiate(ResourcesGetHelper.GetResource(path)) as GameObject;

                MMUIHelper.SetLayer(tempPet, 5);
                tempPet.transform.SetParent(petBg.transform);
                // Fly pets go to (0, -170, -300) at scale 400 and others to (0, -160, -100) at
                // scale 350, in petBg's local space.
                if (thisPet.PetMoveType == Data.PetMoveType.Fly)
                {
                    tempPet.transform.localPosition = new Vector3(0, -170, -300);
                    tempPet.transform.localScale = new Vector3(400, 400, 400);
                }
                else
                {
                    tempPet.transform.localPosition = new Vector3(0, -160, -100);
                    tempPet.transform.localScale = new Vector3(350, 350, 350);
                }
                PetsModelDic.Add(thisPet.PetID, tempPet);
            }

            return PetsModelDic[thisPet.PetID];
        }


        /// <summary>
        /// Going back closes this window and opens PetWindow.
        /// </summary>
        public void ClosePage(GameObject btn)
        {
            MMUIManager.Instance.CloseWindow("PetCultivateWindow");
            MMUIManager.Instance.OpenWindow("PetWindow");
        }

        /// <summary>
        /// On the "NewPet" key only the level and star badge is recomputed; other keys are ignored.
        /// </summary>
        public void RefreshNewLogic(string key)
        {
            if (key == "NewPet")
            {
                haveNew.SetActive(CurrentPet.IsPetLevelAvailable || CurrentPet.IsPetStarAvailable);
            }
        }

        /// <summary>
        /// The reborn popup gets the pet under the "Pet" key; nothing opens until a pet has been
        /// chosen.
        /// </summary>
        private void RebornPet(GameObject btn)
        {
            if (CurrentPet == null)
            {
                return;
            }
            MMUIManager.Instance.OpenWindow("PetRebornPopup", MMUIHelper.Hash("Pet", CurrentPet));
        }


        #region EffectShow
        [Button]
        public void ShowLevelUp()
        {

            // Each call instantiates the effect prefab under contentBg at (0, -50, 0) with unit
            // scale and plays the shared sound.
            GameObject go = GameObject.Instantiate(LevelUpEffect) as GameObject;
            go.transform.parent = contentBg.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(0, -50, 0);
            levelUpSound.Play();
        }

        #endregion
    }
}
