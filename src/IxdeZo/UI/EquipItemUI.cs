/*
 * Shows an equipment icon. SetEquipItemInfo fills the widgets from an EquipInfo and wires a tap to
 * open EquipDetailPopup for that piece, with "Bag" as the source window. SetDepth restacks the
 * widgets for drawing order. Both call LoadContent first, which finds the children only once.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// One piece of equipment as an icon (the melt page's six pieces): icon, colour frame, level and a
    /// "better" badge. A tap opens its details.
    /// </summary>
    public class EquipItemUI : MonoBehaviour
    {
        private UISprite equipIcon;
        private UISprite equipFrame;
        private UILabel label_level;
        private GameObject isNew;

        private EquipInfo thisEquipInfo;

        void Awake()
        {
            LoadContent();
        }

        private void LoadContent()
        {
            // equipIcon serves as the loaded flag, so repeated calls skip the lookups.
            if (equipIcon != null)
            {
                return;
            }
            equipIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "equipIcon");
            equipFrame = MMUIHelper.FindDeepChild<UISprite>(equipIcon.gameObject, "frame");
            label_level = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_level");
            isNew = MMUIHelper.FindDeepChild(gameObject, "isNew").gameObject;
        }

        public void SetEquipItemInfo(EquipInfo equip)
        {
            LoadContent();
            thisEquipInfo = equip;
            equipIcon.spriteName = EquipUIUtil.GetEquipSpriteName(equip);
            equipFrame.spriteName = EquipUIUtil.GetEquipFrameSpriteName(equip);
            label_level.text = "Lv" + equip.DisplayLevel;
            isNew.SetActive(equip.IsNew);
            // Rewired on every bind; ShowDetail reads thisEquipInfo at tap time, so a reused icon
            // always opens the piece it shows now.
            UIEventListener.Get(equipIcon.gameObject).onClick = ShowDetail;
        }

        /// <summary>
        /// Icon at depth, frame above it, texts above both.
        /// </summary>
        public void SetDepth(int depth)
        {
            LoadContent();
            // With depth 10 the icon draws at 10, the frame at 11, the level at 12 and the badge
            // at 13, each over the one before; the badge is only set if it carries a UIWidget.
            equipIcon.depth = depth;
            equipFrame.depth = depth + 1;
            label_level.depth = depth + 2;
            UIWidget badge = isNew.GetComponent<UIWidget>();
            if (badge != null)
            {
                badge.depth = depth + 3;
            }
        }

        private void ShowDetail(GameObject button)
        {
            Singleton<MMUIManager>.Instance.OpenWindow("EquipDetailPopup", MMUIHelper.Hash("FromWindow", "Bag", "EquipInfo", thisEquipInfo));
        }
    }
}
