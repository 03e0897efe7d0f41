/*
 * Shows a summary of one totem. Awake binds an icon and three labels by child name, and
 * SetTotemInfo fills them from a TotemInfo; those widgets are null until Awake has run.
 */
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
    [Hotfix(HotfixFlag.Stateless)]
    [LuaCallCSharp]
    public class TotemItemUI : MonoBehaviour
    {
        UISprite _icon;
        UILabel _label_name;
        UILabel _label_bonus;
        UILabel _label_petBonus;

        TotemInfo _totem = null;

        void Awake()
        {
            LoadContent();
        }

        void LoadContent()
        {
            _icon = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "icon");
            _label_name = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_name");
            _label_bonus = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_bonus");
            _label_petBonus = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_petBonus");
        }

        public void SetTotemInfo(TotemInfo totem)
        {
            _totem = totem;
            // The icon name is a fixed prefix plus the integer value of GridType.
            _icon.spriteName = "5.9_11_" + (int)_totem.GridType;
            _label_name.text = _totem.TotemName + "  Lv." + _totem.CurLevel;
            // The bonus value comes from the current-level attribute set, looked up by the totem's
            // own bonus type, and is followed by that type's text suffix.
            _label_bonus.text = "雕像效果加成 +" + _totem.GetCurBonusAttri().GetAttri(_totem.BonusAttriType) + AttributeUIUtil.GetSLAttriString(_totem.BonusAttriType);
            // The {0:0%} format multiplies by 100 and shows a whole percent; for example, 0.256
            // shows as 26%.
            _label_petBonus.text = "侍宠入驻加成 +" + string.Format("{0:0%}", _totem.GetPetBonusRate());
        }
    }
}
