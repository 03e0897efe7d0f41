/*
 * Static helpers that turn equipment and fashion data into NGUI sprite names, localized slot names
 * and display colors, callable from Lua through the XLua attribute. Colors come from the fixed
 * per-rarity table in GetColorValue, which GetColorString turns into hex and GetColoredString
 * wraps around text as NGUI color markup.
 */
using System.Text;
using UnityEngine;
using IxdeZo.Data;

namespace IxdeZo.UI
{
	[XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public class EquipUIUtil
    {
        public static string GetEquipSpriteName(EquipInfo equip)
        {
            return equip.ID.ToString();
        }
        
        public static string GetFashionSpriteName(FashionInfo fashion)
        {
        	string heroPrefix = "";
        	// A hero type not listed here leaves the prefix empty. For an Archer with FaPosition
        	// value 2 and PosId 5, the parts passed on are h3_, 2, _ and 5.
        	switch(fashion.MatchedType) {
			case IxdeZo.Data.MatchedHeroType.Knight:
				heroPrefix = "h1_"; break;
			case IxdeZo.Data.MatchedHeroType.Warrior:
				heroPrefix = "h2_"; break;
			case IxdeZo.Data.MatchedHeroType.Archer:
				heroPrefix = "h3_"; break;
			case IxdeZo.Data.MatchedHeroType.Mage:
				heroPrefix = "h4_"; break;
			}
            return FensaVel.UI.MMUIHelper.BuildString(heroPrefix, (int)fashion.FaPosition, "_", fashion.PosId);
        }

		public static string GetFashionFrameName (FashionInfo fashion)
		{
				// Every fashion item gets the same frame sprite, whatever its data.
				return "kuang_5";
		}


        public static string GetEquipFrameSpriteName(EquipInfo equip)
        {
        	// The frame name carries the enum's numeric value, so the sprite names must follow the
        	// EquipColor values.
        	return "kuang_" + (int)equip.EquipColor;
        }

        public static string GetEquipPosString(EquipInfo equip)
        {
	        // Localization keys use the enum member name, so renaming an EquipPosition member
	        // changes the key that is looked up.
	        return Localization.Get("pos_" + equip.EquipPosition.ToString());
        }

        public static string GetFashionPosString(FashionInfo fashion)
        {
	        return Localization.Get("pos_" + fashion.FaPosition.ToString());
        }
        
        public static string GetColorString(EquipColor color) {
        	return FensaVel.UI.MMUIHelper.RGB2Hex(GetColorValue(color));
		}
		/// <summary>
		/// Wraps text in NGUI color markup: the bracketed hex code starts the color, and [-]
		/// restores the previous one.
		/// </summary>
		public static string GetColoredString (Color color, string baseString) {
			StringBuilder stringBuilder = new StringBuilder ();
			stringBuilder.Append ("[");
			stringBuilder.Append (FensaVel.UI.MMUIHelper.RGB2Hex (color));
			stringBuilder.Append ("]");
			stringBuilder.Append (baseString);
			stringBuilder.Append ("[-]");
			return stringBuilder.ToString ();
		}

        public static Color GetColorValue(EquipColor color) {
			// A color not matched below returns this default, which is transparent black.
			Color colorValue = new Color();
			//白色 1 233，235，235
			//绿色 2 86，255，53
			//蓝色 3 26，172，255
			//紫色 4 255，40，232
			//金色 5 255，204，28
			switch(color) {
			case EquipColor.White:
				// Each channel is a 0–255 value from the table above, divided by 255.
				colorValue = new Color(233f/255, 235f/255, 235f/255);
				break;
			case EquipColor.Green:
				colorValue = new Color(86f/255, 255f/255, 53f/255);
				break;
			case EquipColor.Blue:
				colorValue = new Color(26f/255, 172f/255, 255f/255);
				break;
			case EquipColor.Purple:
				colorValue = new Color(255f/255, 40f/255, 232f/255);
				break;
			case EquipColor.Gold:
				colorValue = new Color(255f/255, 204f/255, 28f/255);
				break;
			}
			return colorValue;
        }
    }
}
