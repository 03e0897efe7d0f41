/*
 * Binds one hero-window slot to the current hero's equipment at that slot. LoadContent reads the
 * slot from the object's name and finds the widgets once. SetEquipInfo redraws from
 * User.Me.CurHero and NewLogicManager each time it is called. The click handler looks the piece up
 * again on each tap instead of caching it, so a tap acts on whatever is worn at that moment.
 */
using System;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// One equipment slot of the hero window; the object's name is the slot (an EquipPos name). It
    /// shows the worn piece with its refine level, or the empty slot, and the red dot of a better
    /// piece. A tap opens the worn piece's details, or the change popup for an empty slot.
    /// </summary>
    public class WearedEquipItemUI : MonoBehaviour
    {
        private UISprite equipIcon;
        private UISprite equipFrame;
        private UILabel label_refine;
        private GameObject empty;
        private GameObject isNew;

        private EquipPos thisEquipPos;

        void Awake()
        {
            LoadContent();
        }

        private void LoadContent()
        {
            // The guard on equipIcon makes the lookup run once, whether Awake or SetEquipInfo gets
            // here first.
            if (equipIcon != null)
            {
                return;
            }
            // Enum.Parse throws if the object's name is not an EquipPos member, for example after
            // the slot object is renamed.
            thisEquipPos = (EquipPos)Enum.Parse(typeof(EquipPos), gameObject.name);
            equipIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "equipIcon");
            // The frame is searched under the icon, so it is hidden together with the icon on an
            // empty slot.
            equipFrame = MMUIHelper.FindDeepChild<UISprite>(equipIcon.gameObject, "frame");
            label_refine = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_refine");
            empty = MMUIHelper.FindDeepChild(gameObject, "empty").gameObject;
            isNew = MMUIHelper.FindDeepChild(gameObject, "isNew").gameObject;
            UIEventListener.Get(gameObject).onClick = OnClickSlot;
        }

        public void SetEquipInfo()
        {
            LoadContent();
            HeroInfo hero = User.Me.CurHero;
            EquipInfo equip;
            hero.EquipedList.TryGetValue(thisEquipPos, out equip);
            RefineInfo refine;
            // A slot missing from PosRefineData, or holding a null entry, counts as level 0, which
            // shows no refine label.
            int refineLevel = hero.PosRefineData.TryGetValue(thisEquipPos, out refine) && refine != null ? refine.CurLevel : 0;
            if (equip == null)
            {
                empty.SetActive(true);
                equipIcon.gameObject.SetActive(false);
                label_refine.text = string.Empty;
            }
            else
            {
                empty.SetActive(false);
                equipIcon.gameObject.SetActive(true);
                equipIcon.spriteName = EquipUIUtil.GetEquipSpriteName(equip);
                equipFrame.spriteName = EquipUIUtil.GetEquipFrameSpriteName(equip);
                label_refine.text = refineLevel > 0 ? "+" + refineLevel : string.Empty;
            }
            NewLogicManager newLogic = Singleton<NewLogicManager>.Instance;
            // The badge needs both the global HaveNewEquip flag and this slot in NewEquipPosList.
            isNew.SetActive(newLogic.HaveNewEquip && newLogic.NewEquipPosList.Contains(thisEquipPos));
        }

        private void OnClickSlot(GameObject button)
        {
            EquipInfo equip;
            User.Me.CurHero.EquipedList.TryGetValue(thisEquipPos, out equip);
            if (equip != null)
            {
                Singleton<MMUIManager>.Instance.OpenWindow("EquipDetailPopup", MMUIHelper.Hash("FromWindow", "HeroDetail", "EquipInfo", equip));
            }
            else
            {
                Singleton<MMUIManager>.Instance.OpenWindow("ChangeEquipPopup", MMUIHelper.Hash("EquipPosition", thisEquipPos.ToString()));
            }
        }
    }
}
