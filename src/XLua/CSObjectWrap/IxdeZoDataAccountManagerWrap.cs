/*
 * Exposes IxdeZo.Data.AccountManager to Lua through XLua: methods, two events and a read-only
 * DeviceId property. __Register must run before Lua uses the type. It fills the instance metatable
 * with the method, event and getter callbacks, then builds the class table with the constructor
 * and UnderlyingSystemType. Each callback looks up the ObjectTranslator for the Lua state, reads
 * the target object from stack slot 1, and converts the later slots to C# arguments. It then calls
 * the matching AccountManager member and turns any thrown exception into a Lua error carrying the
 * exception text.
 */
using System;
using XLua;
using LitJson;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class IxdeZoDataAccountManagerWrap
    {
		public IxdeZoDataAccountManagerWrap()
		{
        }
        
        /// <summary>
        /// Lua needs this only once per state. The object part must be opened and closed before the
        /// class part begins, because the Begin/End pairs work on the stack in that order.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The counts 0, 11, 1, 0 match what follows: no metamethods, eleven METHOD_IDX entries
			// (nine methods plus two event accessors) and one getter with no setters. Adding or
			// removing a registration means updating these numbers too.
			Utils.BeginObjectRegister(typeof(IxdeZo.Data.AccountManager), L, translator, 0, 11, 1, 0, -1);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnServerDataEvent", _m_OnServerDataEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnResetEvent", _m_OnResetEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitEventListener", _m_InitEventListener);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Login", _m_Login);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreateHero", _m_CreateHero);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SelectHero", _m_SelectHero);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AskForChangeName", _m_AskForChangeName);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckWaitingStatus", _m_CheckWaitingStatus);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnServerMessage", _m_OnServerMessage);
			
			// Events are registered as callable methods, not fields. Lua subscribes with
			// obj:ServerDataEvent("+", fn) and unsubscribes with "-"; see _e_ServerDataEvent.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ServerDataEvent", _e_ServerDataEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetEvent", _e_ResetEvent);
            
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "DeviceId", _g_get_DeviceId);
			
			
			Utils.EndObjectRegister(typeof(IxdeZo.Data.AccountManager), L, translator, null, null, 
			    null, null, null);

		    // The single class field is UnderlyingSystemType, registered just below; there are no
		    // static getters or setters.
		    Utils.BeginClassRegister(typeof(IxdeZo.Data.AccountManager), L, __CreateInstance, 1, 0, 0);
			
			
            
			
			
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.AccountManager));
            
            Utils.EndClassRegister(typeof(IxdeZo.Data.AccountManager), L, translator);
        }
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		
            try {
				if(LuaAPI.lua_gettop(L) == 1)
				{
					IxdeZo.Data.AccountManager gen_ret = new IxdeZo.Data.AccountManager();
					translator.Push(L, gen_ret);
				    
					return 1;
				}
				
			} catch(System.Exception gen_e) {
				// Appending the exception to the string uses its ToString text, so the Lua error
				// shows the type, the message and the C# stack trace.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.AccountManager constructor!");
            
        }
		
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnServerDataEvent(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AccountManager gen_to_be_invoked = (IxdeZo.Data.AccountManager)translator.FastGetCSObj(L, 1);
            
		    try {
			    
			    {
				    // GetObject converts by the requested type, so the value in slot 2 must be
				    // something the translator can map to JsonData.
				    LitJson.JsonData msg = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
				    gen_to_be_invoked.OnServerDataEvent( msg );
                    
				    
				    
				    
				    return 0;
			    }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnResetEvent(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AccountManager gen_to_be_invoked = (IxdeZo.Data.AccountManager)translator.FastGetCSObj(L, 1);
            
		    try {
			    
			    {
				    // Same shape as OnServerDataEvent: slot 1 is the manager and slot 2 the
				    // JsonData payload.
				    LitJson.JsonData json = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
				    gen_to_be_invoked.OnResetEvent( json );
                    
				    
				    
				    
				    return 0;
			    }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_InitEventListener(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AccountManager gen_to_be_invoked = (IxdeZo.Data.AccountManager)translator.FastGetCSObj(L, 1);
            
		    try {
			    
			    
                
                    gen_to_be_invoked.InitEventListener(  );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Login(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AccountManager gen_to_be_invoked = (IxdeZo.Data.AccountManager)translator.FastGetCSObj(L, 1);
            
		    try {
			    
			    {
				    // lua_tostring turns a Lua number into its text, so 42 arrives as "42". A nil
				    // or table comes through as null, not as an error.
				    string Token = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.Login( Token );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CreateHero(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AccountManager gen_to_be_invoked = (IxdeZo.Data.AccountManager)translator.FastGetCSObj(L, 1);
            
		    try {
			    
			    {
				    // The translator's Get overload for HeroType reads slot 2 into the enum value.
				    IxdeZo.Data.HeroType type;translator.Get(L, 2, out type);
				    string name = LuaAPI.lua_tostring(L, 3);
                    
                    gen_to_be_invoked.CreateHero( type, name );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SelectHero(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AccountManager gen_to_be_invoked = (IxdeZo.Data.AccountManager)translator.FastGetCSObj(L, 1);
            
		    try {
			    
			    {
				    // Slot 2 must hold an object the translator can give back as
				    // IxdeZo.HeroBaseData.
				    IxdeZo.HeroBaseData hero = (IxdeZo.HeroBaseData)translator.GetObject(L, 2, typeof(IxdeZo.HeroBaseData));
                    
                    gen_to_be_invoked.SelectHero( hero );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AskForChangeName(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AccountManager gen_to_be_invoked = (IxdeZo.Data.AccountManager)translator.FastGetCSObj(L, 1);
            
		    try {
			    
			    {
				    // Same string rule as Login: numbers become text, and values that are neither
				    // string nor number give null.
				    string name = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.AskForChangeName( name );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CheckWaitingStatus(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AccountManager gen_to_be_invoked = (IxdeZo.Data.AccountManager)translator.FastGetCSObj(L, 1);
            
		    try {
			    
			    {
				    // lua_toboolean follows Lua truth rules: only nil and false map to false.
				    // Passing 0 or an empty string therefore gives isshow = true.
				    bool isshow = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.CheckWaitingStatus( isshow );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnServerMessage(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AccountManager gen_to_be_invoked = (IxdeZo.Data.AccountManager)translator.FastGetCSObj(L, 1);
            
		    try {
			    
			    {
				    string ret = LuaAPI.lua_tostring(L, 2);
				    LitJson.JsonData jsonData = (LitJson.JsonData)translator.GetObject(L, 3, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.OnServerMessage( ret, jsonData );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_DeviceId(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
			    IxdeZo.Data.AccountManager gen_to_be_invoked = (IxdeZo.Data.AccountManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.DeviceId);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_ServerDataEvent(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            IxdeZo.Data.AccountManager gen_to_be_invoked = (IxdeZo.Data.AccountManager)translator.FastGetCSObj(L, 1);
		    try {
                
                // The delegate is fetched and checked before the argument count. A missing or
                // wrong third argument reports "#3 need ..." even when the count is also wrong.
                IxdeZo.Data.AccountManager.ServerDataEventHandler gen_delegate = translator.GetDelegate<IxdeZo.Data.AccountManager.ServerDataEventHandler>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need IxdeZo.Data.AccountManager.ServerDataEventHandler!");
                }
                
                if(gen_param_count == 3) 
                {
                    IntPtr strlen;
                    // lua_tolstring gives the raw buffer and its byte length. Only a one-byte
                    // string is accepted, so "+" works but "++" or "add" falls through to the
                    // invalid-arguments error.
                    IntPtr strbuff = LuaAPI.lua_tolstring(L, 2, out strlen);
                    if (strbuff != IntPtr.Zero && strlen.ToInt32() == 1) {
                        // Only the first byte is read, which is enough once the length is known to
                        // be 1. Any byte other than '+' or '-' also falls through.
                        switch(System.Runtime.InteropServices.Marshal.ReadByte(strbuff)) {
						    case (byte)'+':
						        gen_to_be_invoked.ServerDataEvent += gen_delegate;
					            return 0;
						    
						    case (byte)'-':
						        gen_to_be_invoked.ServerDataEvent -= gen_delegate;
					            return 0;
						    
					    }
                    }
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the count is not 3, slot 2 is not a one-byte string, or the byte is not
            // a known operator.
            LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.AccountManager.ServerDataEvent!");
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_ResetEvent(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            IxdeZo.Data.AccountManager gen_to_be_invoked = (IxdeZo.Data.AccountManager)translator.FastGetCSObj(L, 1);
		    try {
                
                // The third slot must convert to ResetEventHandler, or the call stops with the "#3
                // need ..." error.
                IxdeZo.Data.AccountManager.ResetEventHandler gen_delegate = translator.GetDelegate<IxdeZo.Data.AccountManager.ResetEventHandler>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need IxdeZo.Data.AccountManager.ResetEventHandler!");
                }
                
                if(gen_param_count == 3) 
                {
                    IntPtr strlen;
                    IntPtr strbuff = LuaAPI.lua_tolstring(L, 2, out strlen);
                    // As with ServerDataEvent, the operator string must be exactly one byte long
                    // before its value is examined.
                    if (strbuff != IntPtr.Zero && strlen.ToInt32() == 1) {
                        switch(System.Runtime.InteropServices.Marshal.ReadByte(strbuff)) {
						    case (byte)'+':
						        gen_to_be_invoked.ResetEvent += gen_delegate;
					            return 0;
						    
						    case (byte)'-':
						        gen_to_be_invoked.ResetEvent -= gen_delegate;
					            return 0;
						    
					    }
                    }
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Covers every rejected combination: a wrong argument count, a non-string or
            // multi-byte operator, or an unknown operator byte.
            LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.AccountManager.ResetEvent!");
            return 0;
        }
    }
}
