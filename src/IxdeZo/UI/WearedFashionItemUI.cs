/*
 * SetFashionInfo binds the child widgets the first time it runs. It then reads the current hero's
 * BodyFashionList at this slot's position and shows either the worn piece's icon and frame or the
 * empty marker. It also sets the badge from the NewLogicManager's new-fashion state. The tap
 * handler looks the slot up again when tapped, and the piece found then decides which popup opens.
 */
using System;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// One fashion slot of the hero window; the object's name is the slot (a FashionPos name). It
    /// shows the worn piece or the empty slot and the red dot of a new piece; a tap opens the worn
    /// piece's details, or the change popup for an empty slot.
    /// </summary>
    public class WearedFashionItemUI : MonoBehaviour
    {
        private UISprite fashionIcon;
        private UISprite fashionFrame;
        private GameObject empty;
        private GameObject isNew;

        /// <summary>
        /// Parsed from the GameObject's name in LoadContent; a name that is not a FashionPos member
        /// makes Enum.Parse throw.
        /// </summary>
        private FashionPos thisFashionPos;

        void Awake()
        {
            LoadContent();
        }

        private void LoadContent()
        {
            // fashionIcon serves as the loaded flag, so Awake and every SetFashionInfo call bind
            // the children and the click handler only once.
            if (fashionIcon != null)
            {
                return;
            }
            thisFashionPos = (FashionPos)Enum.Parse(typeof(FashionPos), gameObject.name);
            fashionIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "fashionIcon");
            // The frame is searched under the icon, so hiding the icon for an empty slot hides the
            // frame too.
            fashionFrame = MMUIHelper.FindDeepChild<UISprite>(fashionIcon.gameObject, "frame");
            empty = MMUIHelper.FindDeepChild(gameObject, "empty").gameObject;
            isNew = MMUIHelper.FindDeepChild(gameObject, "isNew").gameObject;
            // Assigning onClick replaces any click handler already set on this object's listener.
            UIEventListener.Get(gameObject).onClick = OnClickSlot;
        }

        public void SetFashionInfo()
        {
            // Unity skips Awake on an object that was never active, so SetFashionInfo loads the
            // widgets itself before using them.
            LoadContent();
            FashionInfo fashion;
            // TryGetValue leaves fashion null when the slot is missing, so an absent key and a
            // null entry both show the empty slot.
            User.Me.CurHero.BodyFashionList.TryGetValue(thisFashionPos, out fashion);
            if (fashion == null)
            {
                empty.SetActive(true);
                fashionIcon.gameObject.SetActive(false);
            }
            else
            {
                empty.SetActive(false);
                fashionIcon.gameObject.SetActive(true);
                fashionIcon.spriteName = EquipUIUtil.GetFashionSpriteName(fashion);
                fashionFrame.spriteName = EquipUIUtil.GetFashionFrameName(fashion);
            }
            NewLogicManager newLogic = Singleton<NewLogicManager>.Instance;
            // The badge needs both the global new-fashion flag and this slot's position in
            // NewFashionPos.
            isNew.SetActive(newLogic.HaveNewFashion && newLogic.NewFashionPos.Contains(thisFashionPos));
        }

        private void OnClickSlot(GameObject button)
        {
            FashionInfo fashion;
            // The lookup is repeated at tap time, so the popup follows what the hero wears now
            // even if the slot's display is stale.
            User.Me.CurHero.BodyFashionList.TryGetValue(thisFashionPos, out fashion);
            if (fashion != null)
            {
                Singleton<MMUIManager>.Instance.OpenWindow("FashionDetailPopup", MMUIHelper.Hash("FashionInfo", fashion, "FromWindow", "HeroDetail"));
            }
            else
            {
                Singleton<MMUIManager>.Instance.OpenWindow("ChangeFashionPopup", MMUIHelper.Hash("FashionPosition", thisFashionPos));
            }
        }
    }
}
