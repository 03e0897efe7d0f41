// Stand-in for xLua's configuration attributes and flags (XLua.LuaCallCSharp, Hotfix, CSharpCallLua,
// MonoPInvokeCallback, GenFlag, HotfixFlag). They only mark code for xLua's generator; here they hold
// their arguments and change nothing at run time.
using System;

namespace XLua
{
    public enum GenFlag
    {
        No = 0,
    }

    public enum HotfixFlag
    {
        Stateless = 0,
    }

    /// <summary>Marks a type or a type list whose members Lua may call.</summary>
    public class LuaCallCSharpAttribute : Attribute
    {
        public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No)
        {
            LuaCallCSharpFlag = flag;
        }

        public GenFlag LuaCallCSharpFlag { get; set; }
    }

    /// <summary>Marks a type whose methods a Lua patch may replace.</summary>
    public class HotfixAttribute : Attribute
    {
        public HotfixAttribute(HotfixFlag flag = HotfixFlag.Stateless)
        {
            Flag = flag;
        }

        public HotfixFlag Flag { get; private set; }
    }

    /// <summary>Marks a delegate type (or a type list) that Lua functions may be bound to.</summary>
    public class CSharpCallLuaAttribute : Attribute
    {
    }

    /// <summary>Marks a static method handed to native Lua as a callback of the given delegate type.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; private set; }
    }
}
