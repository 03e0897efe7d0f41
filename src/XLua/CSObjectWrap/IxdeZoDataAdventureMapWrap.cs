/*
 * Exposes IxdeZo.Data.AdventureMap to Lua through xLua. __Register builds the type's method,
 * getter and setter tables, plus a class table whose call creates instances through
 * __CreateInstance. Each other static callback is reached from Lua: it looks up the
 * ObjectTranslator for the calling Lua state, reads arguments off the Lua stack, forwards to the
 * AdventureMap, and pushes any result back. Instance callbacks take the map itself at stack index
 * 1 and their arguments from index 2. A C# exception raised inside a try block becomes a Lua error
 * carrying the exception text.
 */
using System;
using System.Collections.Generic;
using IxdeZo.Data;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class IxdeZoDataAdventureMapWrap 
    {
        public IxdeZoDataAdventureMapWrap()
        {
        }
		
        
        /// <summary>
        /// Must run for a Lua state before Lua code uses AdventureMap there. Between
        /// BeginObjectRegister and EndObjectRegister, the methods table sits at stack index -3,
        /// getters at -2 and setters at -1, which is why each RegisterFunc below uses those
        /// offsets.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The counts 0, 3, 4, 4 are metamethods, methods, getters and setters, and they match
			// the registrations that follow, so keep them in step when a member is added or
			// removed.
			Utils.BeginObjectRegister(typeof(IxdeZo.Data.AdventureMap), L, translator, 0, 3, 4, 4, -1);
			
			Utils.RegisterFunc(L, -3, "AddNewGrid", _m_AddNewGrid);
			Utils.RegisterFunc(L, -3, "GetGridGroups", _m_GetGridGroups);
			Utils.RegisterFunc(L, -3, "GetMissedEventGridGroups", _m_GetMissedEventGridGroups);
            
			// Each property is registered under the same name in both the getter and the setter
			// table, so Lua reads and assigns map.MapId as if it were a plain field.
			Utils.RegisterFunc(L, -2, "MapId", _g_get_MapId);
            Utils.RegisterFunc(L, -2, "MapName", _g_get_MapName);
            Utils.RegisterFunc(L, -2, "MapBgName", _g_get_MapBgName);
            Utils.RegisterFunc(L, -2, "GridMap", _g_get_GridMap);
            
			Utils.RegisterFunc(L, -1, "MapId", _s_set_MapId);
            Utils.RegisterFunc(L, -1, "MapName", _s_set_MapName);
            Utils.RegisterFunc(L, -1, "MapBgName", _s_set_MapBgName);
            Utils.RegisterFunc(L, -1, "GridMap", _s_set_GridMap);
            
			Utils.EndObjectRegister(typeof(IxdeZo.Data.AdventureMap), L, translator, null, null, 
			    null, null, null);

		    // The class table holds one field, UnderlyingSystemType, registered at -4. Calling the
		    // class table from Lua runs __CreateInstance.
		    Utils.BeginClassRegister(typeof(IxdeZo.Data.AdventureMap), L, __CreateInstance, 1, 0, 0);
			
			Utils.RegisterObject(L, translator, -4, "UnderlyingSystemType", typeof(IxdeZo.Data.AdventureMap));
			
			Utils.EndClassRegister(typeof(IxdeZo.Data.AdventureMap), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
		    // Find maps the raw Lua state pointer to its translator. The callbacks are static, so
		    // each one repeats this lookup on every call.
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                int gen_param_count = LuaAPI.lua_gettop(L);
                // Lua calls the class table, so index 1 holds the class itself and the constructor
                // arguments start at index 2, and a count of 4 means exactly three arguments.
                // Example: AdventureMap(7, "name", nil) passes, because the id is a number and nil
                // is allowed for both strings, and builds a map with mapId 7. Any other count or
                // type mix skips this block.
                if(gen_param_count == 4 && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING) && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                {
                    int _mapId = LuaAPI.xlua_tointeger(L, 2);
                    string _mapName = LuaAPI.lua_tostring(L, 3);
                    string _mapBg = LuaAPI.lua_tostring(L, 4);
                    
                    IxdeZo.Data.AdventureMap gen_ret = new IxdeZo.Data.AdventureMap(_mapId, _mapName, _mapBg);
                    // Push leaves the new object on the Lua stack, and returning 1 tells Lua there
                    // is one result.
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                // luaL_error raises a Lua error and does not return normally; its int is returned
                // only to satisfy the callback signature.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the count or type check fails without any exception being thrown.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.AdventureMap constructor!");
            
        }
        
		
        
		
        
        /// <summary>
        /// Called as map:AddNewGrid(grid). The receiver is fetched before the try, so only failures
        /// while converting the grid or inside AddNewGrid are turned into Lua errors here.
        /// Returning 0 means Lua gets no results.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddNewGrid(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AdventureMap gen_to_be_invoked = (IxdeZo.Data.AdventureMap)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    // GetObject converts whatever Lua value is at index 2 into an AdventureGrid,
                    // and the cast asserts that type.
                    IxdeZo.Data.AdventureGrid _AdGrid = (IxdeZo.Data.AdventureGrid)translator.GetObject(L, 2, typeof(IxdeZo.Data.AdventureGrid));
                    
                    gen_to_be_invoked.AddNewGrid( _AdGrid );
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Called as map:GetGridGroups(gridType). The integer at index 2 is passed through, and the
        /// returned List&lt;AdventureGrid&gt; is pushed through the translator as the single
        /// result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetGridGroups(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AdventureMap gen_to_be_invoked = (IxdeZo.Data.AdventureMap)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    int _gridType = LuaAPI.xlua_tointeger(L, 2);
                    
                        System.Collections.Generic.List<IxdeZo.Data.AdventureGrid> gen_ret = gen_to_be_invoked.GetGridGroups( _gridType );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Expects map:GetMissedEventGridGroups(startId, endId, eventList): two integers at indexes
        /// 2 and 3, and a List&lt;int&gt; at index 4 converted by the translator. The resulting
        /// grid list is pushed as one result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetMissedEventGridGroups(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AdventureMap gen_to_be_invoked = (IxdeZo.Data.AdventureMap)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    int _startId = LuaAPI.xlua_tointeger(L, 2);
                    int _endId = LuaAPI.xlua_tointeger(L, 3);
                    System.Collections.Generic.List<int> _eventList = (System.Collections.Generic.List<int>)translator.GetObject(L, 4, typeof(System.Collections.Generic.List<int>));
                    
                        System.Collections.Generic.List<IxdeZo.Data.AdventureGrid> gen_ret = gen_to_be_invoked.GetMissedEventGridGroups( _startId, _endId, _eventList );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        /// <summary>
        /// Each getter takes the object at index 1 and pushes exactly one value. Integers go
        /// through xlua_pushinteger, strings through lua_pushstring, and the GridMap dictionary
        /// through the translator as an object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MapId(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.AdventureMap gen_to_be_invoked = (IxdeZo.Data.AdventureMap)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.MapId);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MapName(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.AdventureMap gen_to_be_invoked = (IxdeZo.Data.AdventureMap)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.MapName);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MapBgName(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.AdventureMap gen_to_be_invoked = (IxdeZo.Data.AdventureMap)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.MapBgName);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_GridMap(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.AdventureMap gen_to_be_invoked = (IxdeZo.Data.AdventureMap)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.GridMap);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// Setters receive the object at index 1 and the new value at index 2, and push no results.
        /// MapId is read with xlua_tointeger and the two name properties with lua_tostring.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MapId(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.AdventureMap gen_to_be_invoked = (IxdeZo.Data.AdventureMap)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.MapId = LuaAPI.xlua_tointeger(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MapName(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.AdventureMap gen_to_be_invoked = (IxdeZo.Data.AdventureMap)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.MapName = LuaAPI.lua_tostring(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MapBgName(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.AdventureMap gen_to_be_invoked = (IxdeZo.Data.AdventureMap)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.MapBgName = LuaAPI.lua_tostring(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Assigning GridMap replaces the whole dictionary with the converted value from index 2;
        /// existing entries are not merged.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_GridMap(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.AdventureMap gen_to_be_invoked = (IxdeZo.Data.AdventureMap)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.GridMap = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.AdventureGrid>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.AdventureGrid>));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
		
		
		
		
    }
}
