/*
 * Shows a popup for one pet: a rotatable 3D model, fragment progress toward the next star, the
 * first skill, and one tip row for each source the pet comes from. LoadContent caches child
 * widgets by name, and OnInitialize wires the close and action buttons. OnWindowOpen takes the pet
 * from the "PetInfo" key, then calls RefreshUI and CreateTips. Loaded models are kept per PetID in
 * PetsModelDic and reused across openings, with only the current one active. The action button
 * either stars up an owned pet or asks PetManager to generate an unowned one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FensaVel.UI;
using IxdeZo.Data;
using UnityEngine;
using FensaVel;

namespace IxdeZo.Data
{
    public class PetDetailPopupUI : MMUIBaseWindow
    {

        UILabel label_title;
        GameObject btn_close;
        GameObject petBg;
        UISprite fullFillSprite;
        UILabel label_fill;
        GameObject btn_starUp;
        UILabel label_starUp;
        UILabel label_skillEffect;
        UISprite PetSkillIcon;
        UILabel label_skillName;
        UILabel label_skillType;

        UIWidget contentBg;

        Transform tipsPanel;

        /// <summary>
        /// Pet being shown. It is replaced only when the open hash carries "PetInfo"; otherwise the
        /// previous one stays.
        /// </summary>
        PetInfo ThisPetInfo;

        /// <summary>
        /// Prefab cloned once per source row in CreateTips.
        /// </summary>
        [SerializeField]
        GameObject tips;

        /// <summary>
        /// Model instances keyed by PetID, created on first display and parented under petBg; no
        /// entry is removed in this class.
        /// </summary>
        Dictionary<int, GameObject> PetsModelDic = new Dictionary<int, GameObject>();
        public override void LoadContent()
        {
            label_title = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_title");
            label_fill = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_fill");
            label_skillEffect = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_skillEffect");
            label_skillName = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_skillName");
            label_skillType = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_skillType");
            fullFillSprite = MMUIHelper.FindDeepChild<UISprite>(gameObject, "fullFillSprite");
            PetSkillIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "PetSkillIcon");

            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            petBg = MMUIHelper.FindDeepChild(gameObject, "petBg").gameObject;
            btn_starUp = MMUIHelper.FindDeepChild(gameObject, "btn_starUp").gameObject;
            label_starUp = MMUIHelper.FindDeepChild<UILabel>(btn_starUp, "Label");

            contentBg = MMUIHelper.FindDeepChild<UIWidget>(gameObject, "contentBg");
            tipsPanel = MMUIHelper.FindDeepChild(gameObject, "tipsPanel");
        }

        public override void OnInitialize()
        {
            base.OnInitialize();

            UIEventListener.Get(btn_close).onClick = this.ClosePage;
            UIEventListener.Get(btn_starUp).onClick = this.GeneratePet;

        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
           

            if (hash.Contains("PetInfo"))
            {
                ThisPetInfo = hash["PetInfo"] as PetInfo;
            }

            RefreshUI();
            CreateTips();

            base.transform.localPosition = new Vector3(0, 0, -370);
        }

        public void RefreshUI()
        {

            UIWidget bg = MMUIHelper.FindDeepChild<UIWidget>(gameObject, "bg");

            // The background grows by 74 per source row on a base of 61; three sources give 61 + 3
            // * 74 = 283.
            contentBg.height = 61 + 74 * ThisPetInfo.PetComeFrom.Count;

            // Hides every cached model first, so only the pet about to be shown stays visible.
            foreach (KeyValuePair<int, GameObject> keyValue in PetsModelDic)
            {
                keyValue.Value.SetActive(false);
            }
            GameObject showPet = ShowPet(ThisPetInfo);
            showPet.GetComponent<PetMaterialCpt>().SetMaterial((int)ThisPetInfo.ColorType);
            // DragModel is pointed at the shown model so drag input rotates this pet rather than
            // one shown earlier.
            petBg.GetComponent<Wellavia.DragModel>().DragedModel = showPet;

			// Land pets face -180 degrees around Y, and all others face 150.
			if (ThisPetInfo.PetMoveType == PetMoveType.Land)
			{
				showPet.transform.localEulerAngles = new Vector3(0, -180, 0);
			}
			else
			{
				showPet.transform.localEulerAngles = new Vector3(0, 150, 0);
			}

            label_title.text = ThisPetInfo.PetName;
            // The fragment count comes from PetManager.PetFragDic, keyed by the PetInfo itself;
            // the label reads as held/needed, such as 12/30.
            label_fill.text = PetManager.Instance.PetFragDic[ThisPetInfo] + "/" + ThisPetInfo.NextStarUnlockNum;
            // Both values are cast to int and the count is scaled by 1f so the division is
            // floating point: 12 of 30 fills the bar to 0.4.
            fullFillSprite.fillAmount = (int)PetManager.Instance.PetFragDic[ThisPetInfo] * 1f / (int)ThisPetInfo.NextStarUnlockNum;

            // Only the first skill in PetSkillList is shown, so the list must hold at least one
            // entry.
            label_skillEffect.text = "技能效果: " + ThisPetInfo.PetSkillList[0].ShowDescribe;
            label_skillName.text = ThisPetInfo.PetSkillList[0].SkillName;
            label_skillType.text = "类型: " + ThisPetInfo.PetSkillList[0].TheSkillType;
            PetSkillIcon.spriteName = PetUIUtil.GetPetSkillName(ThisPetInfo);

            // The button caption depends on ownership: one caption for pets in CurrentPetList and
            // another otherwise, matching the two branches of GeneratePet.
            if (PetManager.Instance.CurrentPetList.Contains(ThisPetInfo)) {label_starUp.text = "升星"; }
            else { label_starUp.text = "召唤"; }
        }

        /// <summary>
        /// Returns the cached model for the pet's ID after activating it, or else loads the
        /// "PetModel\p" + PetID resource; for ID 12 the path is PetModel\p12.
        /// </summary>
        private GameObject ShowPet(PetInfo thisPet)
        {


            // The cached model is reused only when the entry exists and still refers to a live
            // Unity object.
            if (PetsModelDic.ContainsKey(thisPet.PetID) && PetsModelDic[thisPet.PetID] != null)
            {
                PetsModelDic[thisPet.PetID].SetActive(true);
            }
            else
            {
                string path = "PetModel\\p" + thisPet.PetID;
                GameObject tempPet = GameObject.Instantiate(ResourcesGetHelper.GetResource(path)) as GameObject;

                // Moves the model to layer 5, Unity's built-in UI layer.
                MMUIHelper.SetLayer(tempPet, 5);
                tempPet.transform.SetParent(petBg.transform);
                // Flying pets sit higher and larger (scale 400 at y -95) than other pets (scale
                // 350 at y -137), in petBg's local space.
                if (thisPet.PetMoveType == PetMoveType.Fly)
                {
                    tempPet.transform.localPosition = new Vector3(-17, -95, -123);
                    tempPet.transform.localScale = new Vector3(400, 400, 400);
                }
                else
                {
                    tempPet.transform.localPosition = new Vector3(0, -137, -123);
                    tempPet.transform.localScale = new Vector3(350, 350, 350);
                }
                PetsModelDic.Add(thisPet.PetID, tempPet);
            }

            return PetsModelDic[thisPet.PetID];
        }

        private void CreateTips()
        {
            // Clears earlier rows first, so reopening the popup for another pet does not stack
            // rows.
            MMUIHelper.DestroyAllChildren(tipsPanel);

            List<PetSourceType> tipList = ThisPetInfo.PetComeFrom;

            for (int i = 0; i < tipList.Count; i++)
            {
                GameObject go = GameObject.Instantiate(tips) as GameObject;
                go = RewardHelper.AddPrefab(tipsPanel, go, Vector3.one, Vector3.zero);
                // Rows step down by 79 from y 44: the first sits at 44, the second at -35 and the
                // third at -114.
                go.transform.localPosition = new Vector3(0, 44 - 79 * (i), 0);
                go.GetComponent<PetTipsItemUI>().SetThisPetSource(tipList[i]);
            }
        }

        public void ClosePage(GameObject btn)
        {
            MMUIManager.Instance.CloseWindow("PetDetailPopup");
        }

        public void GeneratePet(GameObject btn)
        {
            // Owned pets go through star-up, and unowned ones are summoned.
            if (PetManager.Instance.CurrentPetList.Contains(ThisPetInfo))
            {
                // The shortage test runs before the full-star test; when NextStarUnlockNum is -1,
                // any count of at least -1 passes here and the next check shows its message.
                if (PetManager.Instance.PetFragDic[ThisPetInfo] < ThisPetInfo.NextStarUnlockNum)
                {
                    MessageHelper.ShowShortMessage("碎片不足");
                    return;
                }

                if (ThisPetInfo.NextStarUnlockNum == -1)
                {
                    MessageHelper.ShowShortMessage("已经满星");
                    return;
                }
                // StarUp is called on the PetInfo itself; the popup is not redrawn in this method.
                ThisPetInfo.StarUp();
            }
            else
            {
                // The popup closes only when GeneratePet returns true; on false it stays open.
                if (PetManager.Instance.GeneratePet(ThisPetInfo))
                {
                    ClosePage(btn);
                }
            }

           
        }
    }
}
