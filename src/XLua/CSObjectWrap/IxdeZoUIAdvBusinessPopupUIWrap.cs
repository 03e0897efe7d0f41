/*
 * Exposes AdvBusinessPopupUI to Lua with a no-argument constructor and three instance methods:
 * LoadContent, OnInitialize and OnWindowOpen. __Register must run for a Lua state before scripts
 * can create or call the type there. Each method callback takes the receiver from stack slot 1 and
 * the arguments from the following slots, in Lua order. It calls the matching C# method and
 * reports zero results, or turns a caught exception into a Lua error. The wrapper imposes no order
 * on these three calls, so any required sequence is left to the Lua caller.
 */
using System;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class IxdeZoUIAdvBusinessPopupUIWrap
    {
        public IxdeZoUIAdvBusinessPopupUIWrap()
        {
        }

        public static void __Register(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            // The trailing counts mean 0 metamethods, 3 methods and no properties, matching the
            // three method registrations that follow.
            Utils.BeginObjectRegister(typeof(IxdeZo.UI.AdvBusinessPopupUI), L, me, 0, 3, 0, 0);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadContent", _m_LoadContent);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnInitialize", _m_OnInitialize);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnWindowOpen", _m_OnWindowOpen);
            Utils.EndObjectRegister(typeof(IxdeZo.UI.AdvBusinessPopupUI), L, me, null, null, null, null, null);
            Utils.BeginClassRegister(typeof(IxdeZo.UI.AdvBusinessPopupUI), L, __CreateInstance, 1, 0, 0);
            // Stores the C# Type under UnderlyingSystemType in the class table, the single class
            // field counted in BeginClassRegister.
            Utils.RegisterObject(L, me, -4, "UnderlyingSystemType", typeof(IxdeZo.UI.AdvBusinessPopupUI));
            Utils.EndClassRegister(typeof(IxdeZo.UI.AdvBusinessPopupUI), L, me);
        }

        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // The stack count is 1 when Lua passes no arguments, because the class table
                // occupies slot 1. Any other count ends in the invalid-arguments error.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    IxdeZo.UI.AdvBusinessPopupUI gen_ret = new IxdeZo.UI.AdvBusinessPopupUI();
                    me.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.UI.AdvBusinessPopupUI constructor!");
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_LoadContent(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            // The receiver is taken before the try, so only the call below is inside the exception
            // translation.
            IxdeZo.UI.AdvBusinessPopupUI gen_to_be_invoked = (IxdeZo.UI.AdvBusinessPopupUI)me.FastGetCSObj(L, 1);
            
            
            
            try {
                
                gen_to_be_invoked.LoadContent(  );
                
                
                
                return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_OnInitialize(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.UI.AdvBusinessPopupUI gen_to_be_invoked = (IxdeZo.UI.AdvBusinessPopupUI)me.FastGetCSObj(L, 1);
            
            
            
            try {
                
                // OnInitialize takes no arguments from Lua.
                gen_to_be_invoked.OnInitialize(  );
                
                
                
                return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_OnWindowOpen(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.UI.AdvBusinessPopupUI gen_to_be_invoked = (IxdeZo.UI.AdvBusinessPopupUI)me.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    // The arguments are positional: slot 2 is converted to a Hashtable and slot 3
                    // to MMUIWindowInfo, and both are then passed straight to the C# method.
                    System.Collections.Hashtable _data = (System.Collections.Hashtable)me.GetObject(L, 2, typeof(System.Collections.Hashtable));
                    FensaVel.UI.MMUIWindowInfo _windowInfo = (FensaVel.UI.MMUIWindowInfo)me.GetObject(L, 3, typeof(FensaVel.UI.MMUIWindowInfo));
                    
                    gen_to_be_invoked.OnWindowOpen( _data, _windowInfo );
                    
                    
                    
                    // OnWindowOpen reports no results to Lua.
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        

		
		
    }
}
