/*
 * Exposes AdvChangePetPopupUI to Lua with a no-argument constructor and four instance methods:
 * LoadContent, OnInitialize, OnWindowOpen and InitEventListener. __Register must run for a Lua
 * state before scripts there can use the type. Each method callback gets the translator for the
 * state and takes the receiver from slot 1. It then reads any further arguments from later slots,
 * calls the C# method and reports zero results. A caught C# exception is instead raised as a Lua
 * error carrying the exception text. The wrapper does not enforce any order between these calls,
 * so the Lua side must sequence them itself.
 */
using System;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class IxdeZoUIAdvChangePetPopupUIWrap
    {
        public IxdeZoUIAdvChangePetPopupUIWrap()
        {
        }

        public static void __Register(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            // The trailing counts mean 0 metamethods, 4 methods and no properties, matching the
            // four method registrations below; keep them in step.
            Utils.BeginObjectRegister(typeof(IxdeZo.UI.AdvChangePetPopupUI), L, me, 0, 4, 0, 0);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadContent", _m_LoadContent);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnInitialize", _m_OnInitialize);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnWindowOpen", _m_OnWindowOpen);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitEventListener", _m_InitEventListener);
            Utils.EndObjectRegister(typeof(IxdeZo.UI.AdvChangePetPopupUI), L, me, null, null, null, null, null);
            // The constructor callback goes in the class table, along with one class field,
            // UnderlyingSystemType.
            Utils.BeginClassRegister(typeof(IxdeZo.UI.AdvChangePetPopupUI), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, me, -4, "UnderlyingSystemType", typeof(IxdeZo.UI.AdvChangePetPopupUI));
            Utils.EndClassRegister(typeof(IxdeZo.UI.AdvChangePetPopupUI), L, me);
        }

        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // A count of 1 means just the class table is on the stack, which is the
                // no-argument call. Anything more reaches the invalid-arguments error.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    IxdeZo.UI.AdvChangePetPopupUI gen_ret = new IxdeZo.UI.AdvChangePetPopupUI();
                    me.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.UI.AdvChangePetPopupUI constructor!");
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_LoadContent(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            // The receiver is fetched before the try, so the catch below wraps only the forwarded
            // call.
            IxdeZo.UI.AdvChangePetPopupUI gen_to_be_invoked = (IxdeZo.UI.AdvChangePetPopupUI)me.FastGetCSObj(L, 1);
            
            
            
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
            IxdeZo.UI.AdvChangePetPopupUI gen_to_be_invoked = (IxdeZo.UI.AdvChangePetPopupUI)me.FastGetCSObj(L, 1);
            
            
            
            try {
                
                // OnInitialize is called with no arguments beyond the receiver.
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
            IxdeZo.UI.AdvChangePetPopupUI gen_to_be_invoked = (IxdeZo.UI.AdvChangePetPopupUI)me.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    // Window data is read from slot 2 as a Hashtable and window info from slot 3
                    // as MMUIWindowInfo, in the order OnWindowOpen expects.
                    System.Collections.Hashtable _data = (System.Collections.Hashtable)me.GetObject(L, 2, typeof(System.Collections.Hashtable));
                    FensaVel.UI.MMUIWindowInfo _windowInfo = (FensaVel.UI.MMUIWindowInfo)me.GetObject(L, 3, typeof(FensaVel.UI.MMUIWindowInfo));
                    
                    gen_to_be_invoked.OnWindowOpen( _data, _windowInfo );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_InitEventListener(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            // The receiver comes from slot 1, the object the method was called on in Lua.
            IxdeZo.UI.AdvChangePetPopupUI gen_to_be_invoked = (IxdeZo.UI.AdvChangePetPopupUI)me.FastGetCSObj(L, 1);
            
            
            
            try {
                
                // InitEventListener takes no arguments and returns nothing, so zero results are
                // reported.
                gen_to_be_invoked.InitEventListener(  );
                
                
                
                return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        

		
		
    }
}
