/*
 * Shows a fashion icon that subclasses can extend: LoadContent and SetFashionItemInfo are virtual,
 * and the widgets and bound piece are protected. A tap opens FashionDetailPopup with the piece and
 * "Bag" as the source window.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// One fashion piece as a reward icon: icon, frame and name. A tap shows its details.
    /// </summary>
    public class FashionItemUI : MonoBehaviour
    {
        protected UISprite fashionIcon;
        protected UISprite fashionFrame;
        protected UILabel label_name;

        protected FashionInfo thisFashionInfo;

        void Awake()
        {
            LoadContent();
        }

        protected virtual void LoadContent()
        {
            // fashionIcon is the loaded flag; an override that calls the base version keeps the
            // lookups from running twice.
            if (fashionIcon != null)
            {
                return;
            }
            fashionIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "fashionIcon");
            fashionFrame = MMUIHelper.FindDeepChild<UISprite>(fashionIcon.gameObject, "frame");
            label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
        }

        public virtual void SetFashionItemInfo(FashionInfo fashion)
        {
            LoadContent();
            thisFashionInfo = fashion;
            fashionIcon.spriteName = EquipUIUtil.GetFashionSpriteName(fashion);
            fashionFrame.spriteName = EquipUIUtil.GetFashionFrameName(fashion);
            label_name.text = fashion.FaName;
            // ShowDetail reads thisFashionInfo when tapped, so rebinding the icon is enough to
            // change what opens.
            UIEventListener.Get(fashionIcon.gameObject).onClick = ShowDetail;
        }

        private void ShowDetail(GameObject button)
        {
            Singleton<MMUIManager>.Instance.OpenWindow("FashionDetailPopup", MMUIHelper.Hash("FashionInfo", thisFashionInfo, "FromWindow", "Bag"));
        }
    }
}
