/*
 * Shows one artifact of the current hero at a time: its sprite, its name, the refine level of
 * eight equipment slots and four attribute bonus rows. Left and right buttons step through
 * User.Me.CurHero.ArtifactList. OnWindowOpen picks the starting artifact and index,
 * RefreshWindowUI redraws everything from thisArtifactInfo, and UpdateBtnState hides an arrow at
 * each end of the list. The window listens on the "Data" message channel and redraws on
 * "ArtifactActivate" or "Refine". ActivateAttri never redraws by itself, so the view changes only
 * when such a message arrives.
 */
using System;
using System.Collections;
using UnityEngine;
using IxdeZo.Data;
using FensaVel.UI;
using XLua;

namespace IxdeZo.UI
{
    public class ArtifactWindowUI : MMUIBaseWindow
    {
        /// <summary>
        /// The four rows are given attribute ids 1 to 4 in RefreshWindowUI.
        /// </summary>
        AttriBonusItemUI attriBonus1;
        AttriBonusItemUI attriBonus2;
        AttriBonusItemUI attriBonus3;
        AttriBonusItemUI attriBonus4;

        UISprite artifactModel;

        UILabel label_name;

        UILabel label_helmet;
        UILabel label_armour;
        UILabel label_weapon;
        UILabel label_ohWeapon;
        UILabel label_gloves;
        UILabel label_boots;
        UILabel label_ring;
        UILabel label_necklace;

        GameObject btn_activate;
        GameObject btn_back;
        GameObject btn_rule;
        GameObject btn_left;
        GameObject btn_right;

        /// <summary>
        /// The artifact being shown; it is replaced whenever the arrows move curIndex.
        /// </summary>
        ArtifactInfo thisArtifactInfo;

        /// <summary>
        /// curIndex is the shown artifact's position in ArtifactList and maxIndex is Count - 1. The
        /// arrow handlers keep curIndex within 0..maxIndex.
        /// </summary>
        int curIndex;
        int maxIndex;
        /// <summary>
        /// Widgets are found under three containers (modelDisplay, contentBg, bottomButtons), with
        /// refineInfo nested inside contentBg. The attriBonus children must carry an
        /// AttriBonusItemUI component.
        /// </summary>
        public override void LoadContent()
        {
            base.LoadContent();
            GameObject modelDisplay = this.gameObject.FindDeepChild("modelDisplay").gameObject;
            artifactModel = modelDisplay.FindDeepChild<UISprite>("model");
            btn_left = modelDisplay.FindDeepChild("btn_left").gameObject;
            btn_right = modelDisplay.FindDeepChild("btn_right").gameObject;
            GameObject contentBg = this.gameObject.FindDeepChild("contentBg").gameObject;
            attriBonus1 = contentBg.FindDeepChild<AttriBonusItemUI>("attriBonus1");
            attriBonus2 = contentBg.FindDeepChild<AttriBonusItemUI>("attriBonus2");
            attriBonus3 = contentBg.FindDeepChild<AttriBonusItemUI>("attriBonus3");
            attriBonus4 = contentBg.FindDeepChild<AttriBonusItemUI>("attriBonus4");
            label_name = contentBg.FindDeepChild<UILabel>("label_name");
            GameObject refineInfo = contentBg.FindDeepChild("refineInfo").gameObject;
            label_helmet = refineInfo.FindDeepChild<UILabel>("label_helmet");
            label_armour = refineInfo.FindDeepChild<UILabel>("label_armour");
            label_weapon = refineInfo.FindDeepChild<UILabel>("label_weapon");
            label_ohWeapon = refineInfo.FindDeepChild<UILabel>("label_ohWeapon");
            label_gloves = refineInfo.FindDeepChild<UILabel>("label_gloves");
            label_boots = refineInfo.FindDeepChild<UILabel>("label_boots");
            label_ring = refineInfo.FindDeepChild<UILabel>("label_ring");
            label_necklace = refineInfo.FindDeepChild<UILabel>("label_necklace");
            GameObject bottomButtons = this.gameObject.FindDeepChild("bottomButtons").gameObject;
            btn_activate = bottomButtons.FindDeepChild("btn_activate").gameObject;
            btn_back = bottomButtons.FindDeepChild("btn_back").gameObject;
            btn_rule = bottomButtons.FindDeepChild("btn_rule").gameObject;
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(this.btn_activate).onClick = ActivateAttri;
            UIEventListener.Get(this.btn_back).onClick = BackToLastPage;
            UIEventListener.Get(this.btn_rule).onClick = OpenRulePage;
            UIEventListener.Get(this.btn_right).onClick = GotoNextArtifact;
            UIEventListener.Get(this.btn_left).onClick = GotoLastArtifact;

            // Registering here, once per initialization, pairs with the single "Data" removal in
            // OnDestroy.
            Register("Data");
        }

        /// <summary>
        /// OnDestroy removes only the "Data" registration, so a listener added here for any other
        /// type stays registered.
        /// </summary>
        public void Register(string type)
        {
            MessageManager.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {
        }

        /// <summary>
        /// Does nothing while the window's GameObject is inactive, so a hidden window is not
        /// redrawn. It is redrawn again when OnWindowOpen receives an ArtifactInfo.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            if (this.gameObject.activeSelf)
            {
                if (key == "ArtifactActivate"
                    || key == "Refine")
                {
                    RefreshWindowUI();
                }

            }

        }

        public override void OnDestroy()
        {
            MessageManager.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        /// <summary>
        /// Without an "ArtifactInfo" entry nothing is drawn. The index starts at the passed
        /// artifact's position in the list, or at the last artifact if it is not in the list.
        /// </summary>
        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            if (hash.ContainsKey("ArtifactInfo"))
            {
                thisArtifactInfo = hash["ArtifactInfo"] as ArtifactInfo;
                // With five artifacts, maxIndex is 4.
                maxIndex = User.Me.CurHero.ArtifactList.Count - 1;
                // IndexOf compares with Equals, so the passed object is found only if it matches
                // an element of the hero's list.
                curIndex = User.Me.CurHero.ArtifactList.IndexOf(thisArtifactInfo);
                if (curIndex < 0)
                {
                    curIndex = maxIndex;
                }
                RefreshWindowUI();
                UpdateBtnState();
            }
        }

        /// <summary>
        /// Reads all values fresh from thisArtifactInfo and User.Me.CurHero. PosRefineData must
        /// hold an entry for each of the eight EquipPos values. A CurLevel of 7 shows as "+7".
        /// </summary>
        private void RefreshWindowUI()
        {
            artifactModel.spriteName = ArtifactUIUtil.GetArtifactSpriteName(thisArtifactInfo);
            label_name.text = thisArtifactInfo.Name;
            label_helmet.text = "+" + User.Me.CurHero.PosRefineData[EquipPos.Helmet].CurLevel;
            label_armour.text = "+" + User.Me.CurHero.PosRefineData[EquipPos.Armour].CurLevel;
            label_weapon.text = "+" + User.Me.CurHero.PosRefineData[EquipPos.Weapon].CurLevel;
            label_ohWeapon.text = "+" + User.Me.CurHero.PosRefineData[EquipPos.OHWeapon].CurLevel;
            label_gloves.text = "+" + User.Me.CurHero.PosRefineData[EquipPos.Glove].CurLevel;
            label_boots.text = "+" + User.Me.CurHero.PosRefineData[EquipPos.Boots].CurLevel;
            label_ring.text = "+" + User.Me.CurHero.PosRefineData[EquipPos.Ring].CurLevel;
            label_necklace.text = "+" + User.Me.CurHero.PosRefineData[EquipPos.Necklace].CurLevel;
            attriBonus1.SetAttriData(thisArtifactInfo, 1);
            attriBonus2.SetAttriData(thisArtifactInfo, 2);
            attriBonus3.SetAttriData(thisArtifactInfo, 3);
            attriBonus4.SetAttriData(thisArtifactInfo, 4);
        }

        /// <summary>
        /// With maxIndex 4, index 0 hides left, index 4 hides right and index 2 shows both. A
        /// single artifact (maxIndex 0) hides both.
        /// </summary>
        private void UpdateBtnState()
        {
            if (curIndex == 0)
            {
                this.btn_left.SetActive(false);
            }
            else
            {
                this.btn_left.SetActive(true);
            }
            if (curIndex == maxIndex)
            {
                this.btn_right.SetActive(false);
            }
            else
            {
                this.btn_right.SetActive(true);
            }
        }

        /// <summary>
        /// Changes only the artifact data; the redraw comes through the "ArtifactActivate" message
        /// handled in EventHandler.
        /// </summary>
        private void ActivateAttri(GameObject button)
        {
            this.thisArtifactInfo.ActivateAttribute();
        }

        /// <summary>
        /// Goes back by opening HeroDetailWindow by name.
        /// </summary>
        private void BackToLastPage(GameObject button)
        {
            MMUIManager.Instance.OpenWindow("HeroDetailWindow");
        }

        private void OpenRulePage(GameObject button)
        {
            MMUIManager.Instance.OpenWindow("ArtifactRulePopup");
        }

        /// <summary>
        /// The bound check keeps the index from passing the end, even if the click arrives from a
        /// hidden button. The artifact is swapped before the redraw, and the arrows are updated
        /// last for the new index.
        /// </summary>
        private void GotoNextArtifact(GameObject button)
        {
            if (curIndex < maxIndex)
            {
                curIndex++;
                thisArtifactInfo = User.Me.CurHero.ArtifactList[curIndex];
                RefreshWindowUI();
                UpdateBtnState();
            }
        }

        /// <summary>
        /// Mirror of GotoNextArtifact: it stops at index 0.
        /// </summary>
        private void GotoLastArtifact(GameObject button)
        {
            if (curIndex > 0)
            {
                curIndex--;
                thisArtifactInfo = User.Me.CurHero.ArtifactList[curIndex];
                RefreshWindowUI();
                UpdateBtnState();
            }
        }
    }
}
