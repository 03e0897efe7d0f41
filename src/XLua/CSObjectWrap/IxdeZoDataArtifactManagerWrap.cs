/*
 * Binds IxdeZo.Data.ArtifactManager for Lua through xLua. It covers a no-argument constructor,
 * InitLocalData, GetArtifactByDungeonId, and an ArtifactDic property keyed by int that Lua can
 * both read and assign. Registration fills the method, getter and setter tables and then the class
 * table. Each callback finds the ObjectTranslator for the Lua state, takes the manager from stack
 * index 1, and turns an exception raised inside its try block into a Lua error.
 */
using System;
using System.Collections.Generic;
using IxdeZo.Data;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class IxdeZoDataArtifactManagerWrap 
    {
        public IxdeZoDataArtifactManagerWrap()
        {
        }
		
        
        public static void __Register(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// Counts 0, 2, 1, 1 mean two methods, one getter and one setter, matching the
			// registrations below.
			Utils.BeginObjectRegister(typeof(IxdeZo.Data.ArtifactManager), L, translator, 0, 2, 1, 1, -1);
			
			Utils.RegisterFunc(L, -3, "InitLocalData", _m_InitLocalData);
			Utils.RegisterFunc(L, -3, "GetArtifactByDungeonId", _m_GetArtifactByDungeonId);
            
			Utils.RegisterFunc(L, -2, "ArtifactDic", _g_get_ArtifactDic);
            
			Utils.RegisterFunc(L, -1, "ArtifactDic", _s_set_ArtifactDic);
            
			Utils.EndObjectRegister(typeof(IxdeZo.Data.ArtifactManager), L, translator, null, null, 
			    null, null, null);

		    Utils.BeginClassRegister(typeof(IxdeZo.Data.ArtifactManager), L, __CreateInstance, 1, 0, 0);
			
			Utils.RegisterObject(L, translator, -4, "UnderlyingSystemType", typeof(IxdeZo.Data.ArtifactManager));
			
			Utils.EndClassRegister(typeof(IxdeZo.Data.ArtifactManager), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                int gen_param_count = LuaAPI.lua_gettop(L);
                // When Lua calls ArtifactManager() with no arguments, only the class table is on
                // the stack, so the count is 1.
                if(gen_param_count == 1)
                {
                    
                    IxdeZo.Data.ArtifactManager gen_ret = new IxdeZo.Data.ArtifactManager();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.ArtifactManager constructor!");
            
        }
        
		
        
		
        
        /// <summary>
        /// Takes nothing beyond the receiver and returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitLocalData(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.ArtifactManager gen_to_be_invoked = (IxdeZo.Data.ArtifactManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                
                {
                    
                    gen_to_be_invoked.InitLocalData(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Example: manager:GetArtifactByDungeonId(12) puts 12 at index 2. The ArtifactInfo
        /// returned is pushed through the translator as the one result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetArtifactByDungeonId(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.ArtifactManager gen_to_be_invoked = (IxdeZo.Data.ArtifactManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    int _dungeonId = LuaAPI.xlua_tointeger(L, 2);
                    
                        IxdeZo.Data.ArtifactInfo gen_ret = gen_to_be_invoked.GetArtifactByDungeonId( _dungeonId );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        /// <summary>
        /// Pushes the dictionary through the translator as a single object result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ArtifactDic(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.ArtifactManager gen_to_be_invoked = (IxdeZo.Data.ArtifactManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ArtifactDic);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// Replaces ArtifactDic with the value at index 2, converted to Dictionary&lt;int,
        /// ArtifactInfo&gt; by the translator. The dictionary is swapped whole, and no entries are
        /// merged.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ArtifactDic(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.ArtifactManager gen_to_be_invoked = (IxdeZo.Data.ArtifactManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.ArtifactDic = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.ArtifactInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.ArtifactInfo>));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
		
		
		
		
    }
}
