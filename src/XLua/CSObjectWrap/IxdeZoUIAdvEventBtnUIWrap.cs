/*
 * Exposes AdvEventBtnUI to Lua with a no-argument constructor and one instance method,
 * SetEventInfo. The SetEventInfo callback reads a CachedAdvEvent from stack slot 2, passes it to
 * the receiver in slot 1 and reports zero results. A caught exception is raised as a Lua error
 * instead.
 */
using System;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class IxdeZoUIAdvEventBtnUIWrap
    {
        public IxdeZoUIAdvEventBtnUIWrap()
        {
        }

        public static void __Register(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            // The trailing counts mean 0 metamethods, 1 method and no properties, matching the
            // single registration below.
            Utils.BeginObjectRegister(typeof(IxdeZo.UI.AdvEventBtnUI), L, me, 0, 1, 0, 0);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetEventInfo", _m_SetEventInfo);
            Utils.EndObjectRegister(typeof(IxdeZo.UI.AdvEventBtnUI), L, me, null, null, null, null, null);
            Utils.BeginClassRegister(typeof(IxdeZo.UI.AdvEventBtnUI), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, me, -4, "UnderlyingSystemType", typeof(IxdeZo.UI.AdvEventBtnUI));
            Utils.EndClassRegister(typeof(IxdeZo.UI.AdvEventBtnUI), L, me);
        }

        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // The class table occupies slot 1, so only a call with no arguments matches. Any
                // other count ends in the invalid-arguments error.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    IxdeZo.UI.AdvEventBtnUI gen_ret = new IxdeZo.UI.AdvEventBtnUI();
                    me.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.UI.AdvEventBtnUI constructor!");
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_SetEventInfo(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            // The receiver is fetched before the try, so the catch covers only the argument read
            // and the call.
            IxdeZo.UI.AdvEventBtnUI gen_to_be_invoked = (IxdeZo.UI.AdvEventBtnUI)me.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    // The event is the first argument after the receiver, converted from slot 2 to
                    // CachedAdvEvent.
                    IxdeZo.Data.CachedAdvEvent _data = (IxdeZo.Data.CachedAdvEvent)me.GetObject(L, 2, typeof(IxdeZo.Data.CachedAdvEvent));
                    
                    gen_to_be_invoked.SetEventInfo( _data );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        

		
		
    }
}
