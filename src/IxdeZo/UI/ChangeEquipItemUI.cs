/*
 * Fills one row of the change-equipment list from an EquipInfo. SetEquipToChange looks up the
 * widgets if needed, then draws the icon, frame, colored name, level and new flag. It then sets
 * the point label and the button according to whether the piece is worn. A worn piece offers
 * taking it off. Any other piece is compared with what the current hero wears in the same
 * position, and wearing it closes ChangeEquipPopup.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// One row of the change-equipment popup, also used for the piece the slot holds now: icon, name,
    /// level, point score with its gain over the worn piece, and one button that wears the piece or
    /// takes it off.
    /// </summary>
    public class ChangeEquipItemUI : MonoBehaviour
    {
        private UISprite equipIcon;
        private UISprite equipFrame;
        private UILabel label_name;
        private UILabel label_level;
        private UILabel label_point;
        private GameObject isNew;
        private GameObject btn_change;
        private UILabel label_change;

        /// <summary>
        /// The button handlers read this field when clicked, so a reused row always acts on the
        /// piece set last.
        /// </summary>
        private EquipInfo thisEquipInfo;

        /// <summary>
        /// Loop-list payload that carries the piece for one row.
        /// </summary>
        public class ChangeEquipItemData : LoopItemData
        {
            public EquipInfo EquipData;

            public ChangeEquipItemData(EquipInfo equip)
            {
                EquipData = equip;
            }
        }

        void Awake()
        {
            LoadContent();
        }

        private void LoadContent()
        {
            // A set equipIcon marks that the lookups are done. This method runs from both Awake
            // and SetEquipToChange, so a row filled before Awake still works without repeating the
            // search.
            if (equipIcon != null)
            {
                return;
            }
            equipIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "equipIcon");
            // The frame is searched under the icon only, not the whole row.
            equipFrame = MMUIHelper.FindDeepChild<UISprite>(equipIcon.gameObject, "frame");
            label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
            label_level = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_level");
            label_point = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_point");
            isNew = MMUIHelper.FindDeepChild(gameObject, "isNew").gameObject;
            btn_change = MMUIHelper.FindDeepChild(gameObject, "btn_change").gameObject;
            label_change = MMUIHelper.FindDeepChild<UILabel>(btn_change, "label_change");
        }

        public void SetEquipToChange(EquipInfo equip)
        {
            LoadContent();
            thisEquipInfo = equip;
            equipIcon.spriteName = EquipUIUtil.GetEquipSpriteName(equip);
            equipFrame.spriteName = EquipUIUtil.GetEquipFrameSpriteName(equip);
            label_name.text = EquipUIUtil.GetColoredString(EquipUIUtil.GetColorValue(equip.EquipColor), equip.Name);
            label_level.text = "Lv" + equip.DisplayLevel;
            isNew.SetActive(equip.IsNew);
            if (equip.IsEquiped)
            {
                label_point.text = equip.Point.ToString();
                label_change.text = Localization.Get("unload");
                // Assigning onClick replaces the previous handler, so a reused row never also
                // fires the old piece's action.
                UIEventListener.Get(btn_change).onClick = delegate (GameObject go) { thisEquipInfo.OnGetOff(); };
            }
            else
            {
                EquipInfo worn;
                // An empty position leaves worn null.
                User.Me.CurHero.EquipedList.TryGetValue(equip.EquipPosition, out worn);
                // With nothing worn, the gain is the full score. Example: 120 against a worn 150
                // gives -30 and shows "120 (-30)"; with nothing worn it shows "120 (+120)". The
                // plus is added only for gains of zero or more, because a negative number brings
                // its own minus.
                int gain = worn == null ? equip.Point : equip.Point - worn.Point;
                label_point.text = MMUIHelper.BuildString(equip.Point, gain >= 0 ? " (+" : " (", gain, ")");
                label_change.text = Localization.Get(worn == null ? "load" : "change");
                UIEventListener.Get(btn_change).onClick = delegate (GameObject go)
                {
                    thisEquipInfo.OnEquiped();
                    // Only wearing closes the popup; taking a piece off leaves it open.
                    Singleton<MMUIManager>.Instance.CloseWindow("ChangeEquipPopup");
                };
            }
        }
    }
}
