#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using System;
using XLua;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    public class IxdeZoDataDungeonManagerWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(IxdeZo.Data.DungeonManager), L, translator, 0, 5, 2, 2);
            
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitLocalData", _m_InitLocalData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsDungeonUnlocked", _m_IsDungeonUnlocked);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDungeonStageClear", _m_OnDungeonStageClear);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDungeonRush", _m_OnDungeonRush);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetFarthestDungeonName", _m_GetFarthestDungeonName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurSelect", _g_get_CurSelect);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AllDungeonList", _g_get_AllDungeonList);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurSelect", _s_set_CurSelect);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AllDungeonList", _s_set_AllDungeonList);
            
			Utils.EndObjectRegister(typeof(IxdeZo.Data.DungeonManager), L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(typeof(IxdeZo.Data.DungeonManager), L, __CreateInstance, 1, 0, 0);
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.DungeonManager));
			
			Utils.EndClassRegister(typeof(IxdeZo.Data.DungeonManager), L, translator);
        }
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			try {
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					IxdeZo.Data.DungeonManager gen_ret = new IxdeZo.Data.DungeonManager();
					translator.Push(L, gen_ret);
					return 1;
				}
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.DungeonManager constructor!");
            
        }
        
		
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_InitLocalData(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.DungeonManager gen_to_be_invoked = (IxdeZo.Data.DungeonManager)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    gen_to_be_invoked.InitLocalData(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_IsDungeonUnlocked(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.DungeonManager gen_to_be_invoked = (IxdeZo.Data.DungeonManager)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    int _dungeonID = LuaAPI.xlua_tointeger(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.IsDungeonUnlocked( _dungeonID );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnDungeonStageClear(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.DungeonManager gen_to_be_invoked = (IxdeZo.Data.DungeonManager)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    gen_to_be_invoked.OnDungeonStageClear(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnDungeonRush(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.DungeonManager gen_to_be_invoked = (IxdeZo.Data.DungeonManager)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    gen_to_be_invoked.OnDungeonRush(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetFarthestDungeonName(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.DungeonManager gen_to_be_invoked = (IxdeZo.Data.DungeonManager)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    
                        var gen_ret = gen_to_be_invoked.GetFarthestDungeonName(  );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_CurSelect(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.DungeonManager gen_to_be_invoked = (IxdeZo.Data.DungeonManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CurSelect);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_AllDungeonList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.DungeonManager gen_to_be_invoked = (IxdeZo.Data.DungeonManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AllDungeonList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_CurSelect(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
			    IxdeZo.Data.DungeonManager gen_to_be_invoked = (IxdeZo.Data.DungeonManager)translator.FastGetCSObj(L, 1);
				gen_to_be_invoked.CurSelect = (IxdeZo.Data.DungeonInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.DungeonInfo));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_AllDungeonList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
			    IxdeZo.Data.DungeonManager gen_to_be_invoked = (IxdeZo.Data.DungeonManager)translator.FastGetCSObj(L, 1);
				gen_to_be_invoked.AllDungeonList = (System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<IxdeZo.Data.DungeonInfo>>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<IxdeZo.Data.DungeonInfo>>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
    }
}
