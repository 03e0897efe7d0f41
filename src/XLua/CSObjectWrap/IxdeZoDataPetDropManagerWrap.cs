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
    public class IxdeZoDataPetDropManagerWrap 
    {
        public IxdeZoDataPetDropManagerWrap()
        {
        }

        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(IxdeZo.Data.PetDropManager), L, translator, 0, 2, 2, 2, -1);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitLocalData", _m_InitLocalData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRandomDrop", _m_GetRandomDrop);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "TheDropList", _g_get_TheDropList);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "AllDropEvent", _g_get_AllDropEvent);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "TheDropList", _s_set_TheDropList);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "AllDropEvent", _s_set_AllDropEvent);
            Utils.EndObjectRegister(typeof(IxdeZo.Data.PetDropManager), L, translator, null, null, 
                null, null, null);

            Utils.BeginClassRegister(typeof(IxdeZo.Data.PetDropManager), L, __CreateInstance, 1, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.PetDropManager));

            
            Utils.EndClassRegister(typeof(IxdeZo.Data.PetDropManager), L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    IxdeZo.Data.PetDropManager gen_ret = new IxdeZo.Data.PetDropManager();
					translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.PetDropManager constructor!");
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_InitLocalData(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDropManager gen_to_be_invoked = (IxdeZo.Data.PetDropManager)translator.FastGetCSObj(L, 1);
		    try {
            
			    gen_to_be_invoked.InitLocalData(  );
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetRandomDrop(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDropManager gen_to_be_invoked = (IxdeZo.Data.PetDropManager)translator.FastGetCSObj(L, 1);
		    try {
            
			
                    int gen_in_nextRate = LuaAPI.xlua_tointeger(L, 2);
                    
                        IxdeZo.Data.PetDropInfo gen_ret = gen_to_be_invoked.GetRandomDrop( gen_in_nextRate );
                        translator.Push(L, gen_ret);
                    
            return 1;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_TheDropList(RealStatePtr L)
        {
		    try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                IxdeZo.Data.PetDropManager gen_to_be_invoked = (IxdeZo.Data.PetDropManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TheDropList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_AllDropEvent(RealStatePtr L)
        {
		    try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                IxdeZo.Data.PetDropManager gen_to_be_invoked = (IxdeZo.Data.PetDropManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AllDropEvent);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_TheDropList(RealStatePtr L)
        {
		    try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                IxdeZo.Data.PetDropManager gen_to_be_invoked = (IxdeZo.Data.PetDropManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.TheDropList = (System.Collections.Generic.List<IxdeZo.Data.PetDropInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.PetDropInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_AllDropEvent(RealStatePtr L)
        {
		    try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                IxdeZo.Data.PetDropManager gen_to_be_invoked = (IxdeZo.Data.PetDropManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.AllDropEvent = (System.Collections.Generic.List<IxdeZo.Data.PetDropEventInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.PetDropEventInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
		
		
		
		
    }
}
