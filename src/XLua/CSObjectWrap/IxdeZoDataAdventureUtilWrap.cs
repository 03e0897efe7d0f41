/*
 * Publishes the static helpers of IxdeZo.Data.AdventureUtil to Lua through xLua. The object-side
 * tables are registered empty, so Lua instances get no methods or properties. The class table
 * carries the two static functions plus UnderlyingSystemType, and calling it with no arguments
 * creates an instance. The static callbacks read their single argument from stack index 1, since
 * there is no receiver, and push the returned string.
 */
using System;
using UnityEngine;
using IxdeZo.Data;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class IxdeZoDataAdventureUtilWrap 
    {
        public IxdeZoDataAdventureUtilWrap()
        {
        }
		
        
        public static void __Register(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// All counts are zero because no instance methods, getters or setters are registered
			// between Begin and End.
			Utils.BeginObjectRegister(typeof(IxdeZo.Data.AdventureUtil), L, translator, 0, 0, 0, 0, -1);
			
			
            
			
            
			
			Utils.EndObjectRegister(typeof(IxdeZo.Data.AdventureUtil), L, translator, null, null, 
			    null, null, null);

		    // The count 3 covers the two static functions and UnderlyingSystemType, all registered
		    // at -4.
		    Utils.BeginClassRegister(typeof(IxdeZo.Data.AdventureUtil), L, __CreateInstance, 3, 0, 0);
			Utils.RegisterFunc(L, -4, "GetTotemMatSpriteName", _m_GetTotemMatSpriteName_xlua_st_);
            Utils.RegisterFunc(L, -4, "GetAttriBonusDes", _m_GetAttriBonusDes_xlua_st_);
            
			Utils.RegisterObject(L, translator, -4, "UnderlyingSystemType", typeof(IxdeZo.Data.AdventureUtil));
			
			Utils.EndClassRegister(typeof(IxdeZo.Data.AdventureUtil), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                int gen_param_count = LuaAPI.lua_gettop(L);
                // A count of 1 means only the class table itself is on the stack, as in
                // AdventureUtil() with no arguments; any other count ends in the invalid-arguments
                // error.
                if(gen_param_count == 1)
                {
                    
                    IxdeZo.Data.AdventureUtil gen_ret = new IxdeZo.Data.AdventureUtil();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.AdventureUtil constructor!");
            
        }
        
		
        
		
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetTotemMatSpriteName_xlua_st_(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                {
                    // The item is read from index 1, not 2, because this is called as
                    // AdventureUtil.GetTotemMatSpriteName(item) with no self argument.
                    IxdeZo.Data.ItemInfo _item = (IxdeZo.Data.ItemInfo)translator.GetObject(L, 1, typeof(IxdeZo.Data.ItemInfo));
                    
                        string gen_ret = IxdeZo.Data.AdventureUtil.GetTotemMatSpriteName( _item );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetAttriBonusDes_xlua_st_(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                {
                    // Same layout as GetTotemMatSpriteName: one TotemInfo at index 1 and one
                    // string result.
                    IxdeZo.Data.TotemInfo _totem = (IxdeZo.Data.TotemInfo)translator.GetObject(L, 1, typeof(IxdeZo.Data.TotemInfo));
                    
                        string gen_ret = IxdeZo.Data.AdventureUtil.GetAttriBonusDes( _totem );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
		
		
		
		
    }
}
