/*
 * Draws one genius slot, either for the slot's current genius or as an entry in the list of
 * choices. SetGeniusInfo toggles between an empty state and a filled state, then RefreshUI fills
 * in the sprites and text and binds the action button. The button either unequips the slot or
 * equips this genius into the slot and closes the choose popup. The wrapped data class is the row
 * type the popup feeds to its loop scroll view.
 */
using UnityEngine;
using FensaVel;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class ChangeGeniusItemUI : MonoBehaviour
    {
        GameObject empty;
        GameObject equiped;

        UISprite geniusIcon;
        UISprite genius_frame;
        UILabel label_gTitle;
        UILabel label_des;

        GameObject btn_choose;
        UILabel label_choose;

        GeniusInfo thisGeniusInfo;
        int slotId;
        /// <summary>
        /// Row payload for the loop scroll view; ChooseGeniusPopupUI builds one per listed genius
        /// and reads GeniusData back when a row is bound.
        /// </summary>
        public class ChangeGeniusItemData : LoopItemData
        {
            public GeniusInfo GeniusData;

            public ChangeGeniusItemData(GeniusInfo geInfo)
            {
                GeniusData = geInfo;
            }
        }


        void Awake()
        {
            LoadContent();
        }
        /// <summary>
        /// The icon, description and button are looked up under the "equiped" child, so they are
        /// hidden along with it when the slot is empty.
        /// </summary>
        void LoadContent()
        {

            empty = MMUIHelper.FindDeepChild(gameObject, "empty").gameObject;

            genius_frame = MMUIHelper.FindDeepChild<UISprite>(gameObject, "genius_frame");


            equiped = MMUIHelper.FindDeepChild(gameObject, "equiped").gameObject;

            geniusIcon = MMUIHelper.FindDeepChild<UISprite>(equiped, "geniusIcon");
            label_des = MMUIHelper.FindDeepChild<UILabel>(equiped, "label_des");

            btn_choose = MMUIHelper.FindDeepChild(equiped, "btn_choose").gameObject;

            label_gTitle = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_gTitle");
            label_choose = MMUIHelper.FindDeepChild<UILabel>(btn_choose, "label_choose");


        }

        /// <summary>
        /// The slot id is kept even when the genius is null, because the click handlers read it
        /// later. A null genius skips RefreshUI completely, so the button keeps whatever handler it
        /// had before.
        /// </summary>
        public void SetGeniusInfo(GeniusInfo geInfo, int sId)
        {

            thisGeniusInfo = geInfo;
            slotId = sId;
            if (thisGeniusInfo == null)
            {
                empty.SetActive(true);
                equiped.SetActive(false);
            }
            else
            {
                empty.SetActive(false);
                equiped.SetActive(true);
                RefreshUI();
            }


        }

        private void RefreshUI()
        {


            geniusIcon.spriteName = GeniusUIUtil.GetGeniusIconSprite(thisGeniusInfo);

            genius_frame.spriteName = GeniusUIUtil.GetGeniusFrameSprite(thisGeniusInfo);


            // Title reads as the name, two spaces, the current level, then the localized "lv"
            // suffix.
            label_gTitle.text = MMUIHelper.BuildString(thisGeniusInfo.Name, "  ", thisGeniusInfo.CurrentLevel, Localization.Get("lv"));
            label_des.text = thisGeniusInfo.GeniusDisplayDes;

            if (thisGeniusInfo.IsEquiped)
            {
                label_choose.text = Localization.Get("unload");
                // Assigning with "=" replaces any handler from an earlier refresh, so reused rows
                // don't stack clicks. The lambda reads slotId and thisGeniusInfo at click time,
                // not at bind time.
                UIEventListener.Get(btn_choose).onClick = (GameObject obj) =>
                {

                    User.Me.CurHero.UnEquipGenius(slotId);
                };
            }
            else
            {
                // The label depends on whether the target slot already holds a genius: an empty
                // slot offers "load" and a filled one offers "change".
                if (User.Me.CurHero.GeniusSlotInfo[slotId] == null)
                {
                    label_choose.text = Localization.Get("load");
                }
                else
                {
                    label_choose.text = Localization.Get("change");
                }
                UIEventListener.Get(btn_choose).onClick = (GameObject obj) =>
                {

                    User.Me.CurHero.EquipGenius(slotId, thisGeniusInfo);

                    MMUIManager.Instance.CloseWindow("ChooseGeniusPopup");

                };
            }
        }

    }
}
