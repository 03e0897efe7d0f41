// Stand-in for xLua's native Lua API (XLua.LuaDLL.Lua, the lua_CSFunction callback type, XLua.LuaTypes).
// There is no Lua VM in this build, so every Lua state is empty: reads find no value (nil/0/false/null,
// lua_type answers LUA_TNONE), pushes go nowhere, and luaL_error raises the error as an exception, since
// a Lua error never returns to its caller.
using System;

namespace XLua
{
    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
    }
}

namespace XLua.LuaDLL
{
    /// <summary>A C# function Lua can call: reads its arguments from the stack of L, returns the number of results pushed.</summary>
    public delegate int lua_CSFunction(IntPtr L);

    public static class Lua
    {
        public static int lua_gettop(IntPtr L)
        {
            return 0;
        }

        public static LuaTypes lua_type(IntPtr L, int index)
        {
            return LuaTypes.LUA_TNONE;
        }

        public static bool lua_isnil(IntPtr L, int index)
        {
            return lua_type(L, index) == LuaTypes.LUA_TNIL;
        }

        public static int xlua_tointeger(IntPtr L, int index)
        {
            return 0;
        }

        public static double lua_tonumber(IntPtr L, int index)
        {
            return 0;
        }

        public static bool lua_toboolean(IntPtr L, int index)
        {
            return false;
        }

        public static string lua_tostring(IntPtr L, int index)
        {
            return null;
        }

        public static IntPtr lua_tolstring(IntPtr L, int index, out IntPtr strLen)
        {
            strLen = IntPtr.Zero;
            return IntPtr.Zero;
        }

        public static void lua_pushboolean(IntPtr L, bool value)
        {
        }

        public static void xlua_pushinteger(IntPtr L, int value)
        {
        }

        public static void lua_pushnumber(IntPtr L, double value)
        {
        }

        public static void lua_pushstring(IntPtr L, string value)
        {
        }

        /// <summary>Raises a Lua error; it does not return (the int result only fits the lua_CSFunction convention).</summary>
        public static int luaL_error(IntPtr L, string message)
        {
            throw new InvalidOperationException(message);
        }
    }
}
