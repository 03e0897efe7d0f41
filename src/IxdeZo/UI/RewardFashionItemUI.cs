using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// A fashion piece in the reward popups: the reward icon plus a badge when the hero did not have
    /// the piece yet.
    /// </summary>
    public class RewardFashionItemUI : FashionItemUI
    {
        private GameObject isNew;

        protected override void LoadContent()
        {
            base.LoadContent();
            if (isNew == null)
            {
                isNew = MMUIHelper.FindDeepChild(gameObject, "isNew").gameObject;
            }
        }

        public override void SetFashionItemInfo(FashionInfo fashion)
        {
            base.SetFashionItemInfo(fashion);
            isNew.SetActive(fashion.IsNew);
        }
    }
}
