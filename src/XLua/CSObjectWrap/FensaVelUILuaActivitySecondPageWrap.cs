/*
 * Exposes a FensaVel.UI.LuaActivitySecondPage to Lua through xLua. __Register builds the instance
 * metatable with three methods and a read/write UIKeyName property, then builds the class table
 * with a constructor and an UnderlyingSystemType field. Each callback looks up the
 * ObjectTranslator bound to the calling Lua state, reads its arguments from fixed stack slots,
 * forwards them to the C# object, and returns how many values it pushed. A C# exception caught
 * inside a try becomes a Lua error carrying the exception text, which Lua code can catch with
 * pcall.
 */
using System;
using XLua;
using UnityEngine.UI;
using DG.Tweening;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class FensaVelUILuaActivitySecondPageWrap
    {
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The counts 0, 3, 1, 1 size the metamethod, method, getter and setter tables,
			// matching the three methods, one getter and one setter registered before
			// EndObjectRegister.
			Utils.BeginObjectRegister(typeof(FensaVel.UI.LuaActivitySecondPage), L, translator, 0, 3, 1, 1, -1);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnInitialize", _m_OnInitialize);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetActivityTips", _m_SetActivityTips);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshUI", _m_RefreshUI);
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "UIKeyName", _g_get_UIKeyName);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "UIKeyName", _s_set_UIKeyName);
            
			Utils.EndObjectRegister(typeof(FensaVel.UI.LuaActivitySecondPage), L, translator, null, null, 
			    null, null, null);

            // The class table gets one field, UnderlyingSystemType, registered just below, so the
            // field count is 1 and the static getter and setter counts are 0.
            Utils.BeginClassRegister(typeof(FensaVel.UI.LuaActivitySecondPage), L, __CreateInstance, 1, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(FensaVel.UI.LuaActivitySecondPage));
			
			
			Utils.EndClassRegister(typeof(FensaVel.UI.LuaActivitySecondPage), L, translator);
        }

		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
				// When Lua calls the class table as a constructor, that table is the first stack
				// value, so exactly one value means no constructor arguments. Any other count
				// falls through to the invalid-arguments error.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					FensaVel.UI.LuaActivitySecondPage gen_ret = new FensaVel.UI.LuaActivitySecondPage();
					translator.Push(L, gen_ret);
                    
					return 1;
				}
				
			}
			catch(Exception gen_e) {
				// luaL_error raises a Lua error and does not return normally; the return exists
				// only to satisfy the C# signature.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to FensaVel.UI.LuaActivitySecondPage constructor!");
            
        }
        
		
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnInitialize(System.IntPtr L)
        {
            
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                // Slot 1 holds the receiver because Lua calls these methods with colon syntax.
                // This lookup sits outside the try, so only exceptions thrown by the call itself
                // are turned into Lua errors here.
                FensaVel.UI.LuaActivitySecondPage gen_to_be_invoked = (FensaVel.UI.LuaActivitySecondPage)translator.FastGetCSObj(L, 1);
            
            try {
                    
                    {
                        gen_to_be_invoked.OnInitialize(  );
                    }
                    
                    
                    
                    // Returning zero tells Lua that the call produced no results.
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e.ToString());
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetActivityTips(System.IntPtr L)
        {
            
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                FensaVel.UI.LuaActivitySecondPage gen_to_be_invoked = (FensaVel.UI.LuaActivitySecondPage)translator.FastGetCSObj(L, 1);
            
            try {
                
                    {
                        // Slot 2 is the first real argument after the receiver. lua_tostring also
                        // accepts a Lua number and converts it to its string form.
                        string _activityTips = LuaAPI.lua_tostring(L, 2);
                        
                        gen_to_be_invoked.SetActivityTips( _activityTips );
                    }
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e.ToString());
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RefreshUI(System.IntPtr L)
        {
            
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                FensaVel.UI.LuaActivitySecondPage gen_to_be_invoked = (FensaVel.UI.LuaActivitySecondPage)translator.FastGetCSObj(L, 1);
            
            try {
                    
                    {
                        gen_to_be_invoked.RefreshUI(  );
                    }
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e.ToString());
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_UIKeyName(System.IntPtr L)
        {
            
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                FensaVel.UI.LuaActivitySecondPage gen_to_be_invoked = (FensaVel.UI.LuaActivitySecondPage)translator.FastGetCSObj(L, 1);
                // Reading page.UIKeyName in Lua lands here; the pushed string is the single result
                // announced by the return of 1 below.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.UIKeyName);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_UIKeyName(System.IntPtr L)
        {
            
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                FensaVel.UI.LuaActivitySecondPage gen_to_be_invoked = (FensaVel.UI.LuaActivitySecondPage)translator.FastGetCSObj(L, 1);
                // An assignment such as page.UIKeyName = "x" arrives with the object in slot 1 and
                // the new value in slot 2.
                gen_to_be_invoked.UIKeyName = LuaAPI.lua_tostring(L, 2);
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
    }
}
