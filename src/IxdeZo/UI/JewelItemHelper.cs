/*
 * One socket cell. SetThisJewel stores the jewel, equipment position and socket id, then shows
 * either the empty marker or the icon with its frame and name. A tap opens ChooseJewelPopup with
 * the three stored values, so the cell must be set before it is tapped. LoadContent runs from
 * Awake and again from SetThisJewel; a guard keeps the lookups and click wiring to one run, even
 * if SetThisJewel comes first.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// One socket of the jewel detail popup: the jewel in it, or an empty socket. A tap opens the
    /// choose-jewel popup for this socket.
    /// </summary>
    public class JewelItemHelper : MonoBehaviour
    {
        private UISprite jewelIcon;
        private UISprite jewelFrame;
        private UILabel label_name;
        private GameObject empty;

        private JewelBaseInfo thisJewel;
        private EquipPos thisPos;
        private int thisPosId;

        void Awake()
        {
            LoadContent();
        }

        private void LoadContent()
        {
            // jewelIcon doubles as the loaded flag: once it is found, later calls return at once.
            if (jewelIcon != null)
            {
                return;
            }
            jewelIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "jewelIcon");
            // The frame is looked up under the icon, so hiding the icon for an empty socket hides
            // the frame too.
            jewelFrame = MMUIHelper.FindDeepChild<UISprite>(jewelIcon.gameObject, "frame");
            label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
            empty = MMUIHelper.FindDeepChild(gameObject, "empty").gameObject;
            UIEventListener.Get(gameObject).onClick = ChooseJewel;
        }

        public void SetThisJewel(JewelBaseInfo jewel, EquipPos pos, int posId)
        {
            LoadContent();
            thisJewel = jewel;
            thisPos = pos;
            thisPosId = posId;
            if (jewel == null)
            {
                empty.SetActive(true);
                jewelIcon.gameObject.SetActive(false);
                label_name.text = string.Empty;
            }
            else
            {
                empty.SetActive(false);
                jewelIcon.gameObject.SetActive(true);
                jewelIcon.spriteName = JewelUIUtil.GetJewelSpriteName(jewel);
                jewelFrame.spriteName = JewelUIUtil.GetJewelFrameName(jewel);
                label_name.text = jewel.Name;
            }
        }

        private void ChooseJewel(GameObject button)
        {
            // For an empty socket thisJewel is null, and it is passed as null under "Jewel".
            Singleton<MMUIManager>.Instance.OpenWindow("ChooseJewelPopup", MMUIHelper.Hash("EquipPos", thisPos, "PosId", thisPosId, "Jewel", thisJewel));
        }
    }
}
