/*
 * Turns FLAttri and SLAttri values into display text by using each value's enum name as the
 * Localization key, and marks both helpers for XLua access.
 */
using IxdeZo.Data;
using XLua;

[LuaCallCSharp]
public class AttributeUIUtil
{

    public static string GetFLAttriString(FLAttri attri)
    {
        return Localization.Get(attri.ToString());
    }

    public static string GetSLAttriString(SLAttri attri)
    {
        return Localization.Get(attri.ToString());
    }
}
