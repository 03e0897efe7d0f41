/*
 * Lets Lua create and drive IxdeZo.Data.AnnouncementManager through xLua. __Register installs
 * three instance methods and three getters but no setters, so Lua can read IsAnnouncementLoaded,
 * AnnouncementContent and AnnouncementTitle but has no setter to assign them. Each callback
 * fetches the manager at stack index 1 and forwards the call to it. An exception raised inside the
 * try block becomes a Lua error with the exception text. The three methods push nothing back, so
 * Lua code reads any resulting state through the getters.
 */
using System;
using IxdeZo.Data;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class IxdeZoDataAnnouncementManagerWrap 
    {
        public IxdeZoDataAnnouncementManagerWrap()
        {
        }
		
        
        public static void __Register(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// Counts 0, 3, 3, 0 mean three methods, three getters and no setters, matching the
			// calls below.
			Utils.BeginObjectRegister(typeof(IxdeZo.Data.AnnouncementManager), L, translator, 0, 3, 3, 0, -1);
			
			Utils.RegisterFunc(L, -3, "InitEventListener", _m_InitEventListener);
			Utils.RegisterFunc(L, -3, "GetAnnoucement", _m_GetAnnoucement);
			Utils.RegisterFunc(L, -3, "GetAnnouncementWhenLogin", _m_GetAnnouncementWhenLogin);
            
			Utils.RegisterFunc(L, -2, "IsAnnouncementLoaded", _g_get_IsAnnouncementLoaded);
            Utils.RegisterFunc(L, -2, "AnnouncementContent", _g_get_AnnouncementContent);
            Utils.RegisterFunc(L, -2, "AnnouncementTitle", _g_get_AnnouncementTitle);
            
			
            
			
			Utils.EndObjectRegister(typeof(IxdeZo.Data.AnnouncementManager), L, translator, null, null, 
			    null, null, null);

		    // The class table has one field, UnderlyingSystemType. __CreateInstance is the code
		    // that runs when Lua calls the class.
		    Utils.BeginClassRegister(typeof(IxdeZo.Data.AnnouncementManager), L, __CreateInstance, 1, 0, 0);
			
			Utils.RegisterObject(L, translator, -4, "UnderlyingSystemType", typeof(IxdeZo.Data.AnnouncementManager));
			
			Utils.EndClassRegister(typeof(IxdeZo.Data.AnnouncementManager), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                int gen_param_count = LuaAPI.lua_gettop(L);
                // A stack count of 1 is just the class table, so only a call with no arguments
                // builds a manager.
                if(gen_param_count == 1)
                {
                    
                    IxdeZo.Data.AnnouncementManager gen_ret = new IxdeZo.Data.AnnouncementManager();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.AnnouncementManager constructor!");
            
        }
        
		
        
		
        
        /// <summary>
        /// Takes only the receiver and returns 0, so Lua gets no result from
        /// manager:InitEventListener().
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitEventListener(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AnnouncementManager gen_to_be_invoked = (IxdeZo.Data.AnnouncementManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                
                {
                    
                    gen_to_be_invoked.InitEventListener(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// The Lua name is the string passed to RegisterFunc, so Lua calls this as
        /// manager:GetAnnoucement(). It takes no arguments beyond the receiver and returns no
        /// results.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetAnnoucement(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AnnouncementManager gen_to_be_invoked = (IxdeZo.Data.AnnouncementManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                
                {
                    
                    gen_to_be_invoked.GetAnnoucement(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Takes a LitJson.JsonData at index 2, converted by the translator, and hands it to the
        /// manager. No results are pushed.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetAnnouncementWhenLogin(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AnnouncementManager gen_to_be_invoked = (IxdeZo.Data.AnnouncementManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    LitJson.JsonData _data = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.GetAnnouncementWhenLogin( _data );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        /// <summary>
        /// Pushed as a Lua boolean, so Lua sees true or false rather than a number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsAnnouncementLoaded(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.AnnouncementManager gen_to_be_invoked = (IxdeZo.Data.AnnouncementManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsAnnouncementLoaded);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// Content and title are both pushed with lua_pushstring. Each getter leaves one value on
        /// the stack and returns 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AnnouncementContent(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.AnnouncementManager gen_to_be_invoked = (IxdeZo.Data.AnnouncementManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.AnnouncementContent);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AnnouncementTitle(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.AnnouncementManager gen_to_be_invoked = (IxdeZo.Data.AnnouncementManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.AnnouncementTitle);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
		
		
		
		
    }
}
