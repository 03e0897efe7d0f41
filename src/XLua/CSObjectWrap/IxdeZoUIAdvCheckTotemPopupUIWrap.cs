/*
 * Exposes AdvCheckTotemPopupUI to Lua with a no-argument constructor and three instance methods:
 * LoadContent, OnInitialize and OnWindowOpen. __Register records the method callbacks in the
 * instance table, and the constructor and UnderlyingSystemType in the class table. Each method
 * callback takes the receiver from stack slot 1 and reads any further arguments from the following
 * slots. It then calls into C# and reports zero results, or a Lua error that carries the text of a
 * caught exception.
 */
using System;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class IxdeZoUIAdvCheckTotemPopupUIWrap
    {
        public IxdeZoUIAdvCheckTotemPopupUIWrap()
        {
        }

        public static void __Register(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            // The trailing counts mean 0 metamethods, 3 methods and no properties, matching the
            // three method registrations that follow.
            Utils.BeginObjectRegister(typeof(IxdeZo.UI.AdvCheckTotemPopupUI), L, me, 0, 3, 0, 0);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadContent", _m_LoadContent);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnInitialize", _m_OnInitialize);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnWindowOpen", _m_OnWindowOpen);
            Utils.EndObjectRegister(typeof(IxdeZo.UI.AdvCheckTotemPopupUI), L, me, null, null, null, null, null);
            // __CreateInstance handles calls made on the class table; the 1 counts its single
            // field, registered on the next line.
            Utils.BeginClassRegister(typeof(IxdeZo.UI.AdvCheckTotemPopupUI), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, me, -4, "UnderlyingSystemType", typeof(IxdeZo.UI.AdvCheckTotemPopupUI));
            Utils.EndClassRegister(typeof(IxdeZo.UI.AdvCheckTotemPopupUI), L, me);
        }

        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // The class table fills slot 1, so 1 is the count for a call with no arguments.
                // Any other count gives the invalid-arguments error.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    IxdeZo.UI.AdvCheckTotemPopupUI gen_ret = new IxdeZo.UI.AdvCheckTotemPopupUI();
                    me.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.UI.AdvCheckTotemPopupUI constructor!");
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_LoadContent(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            // The receiver is read before the try, so only the forwarded call is covered by the
            // catch.
            IxdeZo.UI.AdvCheckTotemPopupUI gen_to_be_invoked = (IxdeZo.UI.AdvCheckTotemPopupUI)me.FastGetCSObj(L, 1);
            
            
            
            try {
                
                gen_to_be_invoked.LoadContent(  );
                
                
                
                // LoadContent returns nothing, so zero results are reported to Lua.
                return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_OnInitialize(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.UI.AdvCheckTotemPopupUI gen_to_be_invoked = (IxdeZo.UI.AdvCheckTotemPopupUI)me.FastGetCSObj(L, 1);
            
            
            
            try {
                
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
            IxdeZo.UI.AdvCheckTotemPopupUI gen_to_be_invoked = (IxdeZo.UI.AdvCheckTotemPopupUI)me.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    // The arguments are positional: slot 2 is converted to a Hashtable and slot 3
                    // to MMUIWindowInfo.
                    System.Collections.Hashtable _data = (System.Collections.Hashtable)me.GetObject(L, 2, typeof(System.Collections.Hashtable));
                    FensaVel.UI.MMUIWindowInfo _windowInfo = (FensaVel.UI.MMUIWindowInfo)me.GetObject(L, 3, typeof(FensaVel.UI.MMUIWindowInfo));
                    
                    // Both values are forwarded unchanged to the popup's OnWindowOpen.
                    gen_to_be_invoked.OnWindowOpen( _data, _windowInfo );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        

		
		
    }
}
