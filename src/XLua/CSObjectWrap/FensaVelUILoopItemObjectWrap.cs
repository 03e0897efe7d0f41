/*
 * Exposes the LoopItemObject class to Lua through xLua. __Register installs a constructor and
 * getters and setters for widget and dataIndex on a Lua state. Each callback looks up the
 * ObjectTranslator for that state, reads its arguments from the Lua stack, and turns any C#
 * exception into a Lua error. __Register has to run before Lua code uses the type, because the
 * callbacks can only be reached through the tables it fills.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    public class FensaVelUILoopItemObjectWrap 
    {
		public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The object registration is sized for two getters and two setters, which matches the
			// four RegisterFunc calls below. No methods or metamethods are added.
			Utils.BeginObjectRegister(typeof(FensaVel.UI.LoopItemObject), L, translator, 0, 0, 2, 2, -1);
			// Index -2 is the getter table and -1 is the setter table, so each field name is
			// registered once in each.
			Utils.RegisterFunc(L, -2, "widget", _g_get_widget);
            Utils.RegisterFunc(L, -2, "dataIndex", _g_get_dataIndex);
            Utils.RegisterFunc(L, -1, "widget", _s_set_widget);
            Utils.RegisterFunc(L, -1, "dataIndex", _s_set_dataIndex);
            
			Utils.EndObjectRegister(typeof(FensaVel.UI.LoopItemObject), L, translator, null, null, null, null, null);

		    // Class-level registration makes the type callable from Lua, and those calls go to
		    // __CreateInstance.
		    Utils.BeginClassRegister(typeof(FensaVel.UI.LoopItemObject), L, __CreateInstance, 1, 0, 0);
			Utils.RegisterObject(L, translator, -4, "UnderlyingSystemType", typeof(FensaVel.UI.LoopItemObject));
			
			Utils.EndClassRegister(typeof(FensaVel.UI.LoopItemObject), L, translator);
        }
		
		
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
				// Only a stack holding exactly one value builds an object, so any extra argument
				// falls through to the invalid-arguments error below.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					FensaVel.UI.LoopItemObject gen_ret = new FensaVel.UI.LoopItemObject();
					translator.Push(L, gen_ret);
					return 1;
				}
				
			}
			catch(System.Exception gen_e) {
				// The whole exception, not just its message, goes into the Lua error text.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to FensaVel.UI.LoopItemObject constructor!");
            
        }
        
		
        
		
        
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_widget(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Stack slot 1 holds the Lua-side object, which is mapped back to its C# instance.
                // A value of another type makes the cast throw, and the catch reports it as a Lua
                // error.
                FensaVel.UI.LoopItemObject gen_to_be_invoked = (FensaVel.UI.LoopItemObject)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.widget);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // One value, the pushed widget, is returned to Lua.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_dataIndex(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                FensaVel.UI.LoopItemObject gen_to_be_invoked = (FensaVel.UI.LoopItemObject)translator.FastGetCSObj(L, 1);
                // dataIndex is pushed as a Lua integer.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.dataIndex);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_widget(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                FensaVel.UI.LoopItemObject gen_to_be_invoked = (FensaVel.UI.LoopItemObject)translator.FastGetCSObj(L, 1);
                // Slot 2 holds the new value, which is converted to UIWidget before it is stored.
                gen_to_be_invoked.widget = (UIWidget)translator.GetObject(L, 2, typeof(UIWidget));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // A setter leaves nothing on the stack for Lua, so it reports zero results.
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_dataIndex(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                FensaVel.UI.LoopItemObject gen_to_be_invoked = (FensaVel.UI.LoopItemObject)translator.FastGetCSObj(L, 1);
                // Slot 2 is read as an integer and stored directly into dataIndex.
                gen_to_be_invoked.dataIndex = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
    }
}
