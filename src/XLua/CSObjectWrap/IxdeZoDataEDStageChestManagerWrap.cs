/*
 * Exposes IxdeZo.Data.EDStageChestManager to Lua through xLua. __Register sets up six instance
 * methods, one read/write list property and a callable class table that builds instances through
 * __CreateInstance. Every callback looks up the translator for the Lua state, takes the manager
 * from stack slot 1 and any argument from slot 2, converting object arguments to their C# types,
 * then calls the member. None of the bound methods pushes a result; only the property getter
 * returns a value. Any C# exception becomes a Lua error carrying the exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    /// <summary>
    /// Contains only static callbacks plus the registration method, with no fields, so all state
    /// lives in the wrapped manager object.
    /// </summary>
    public class IxdeZoDataEDStageChestManagerWrap 	
	{
		/// <summary>
		/// Calling the class table passes the table itself as the only stack value, so a count of 1
		/// is the sole accepted form. EDStageChestManager() builds a manager; a call with any
		/// argument reaches the invalid-arguments error.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(IntPtr L)
		{
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                int gen_param_count = LuaAPI.lua_gettop(L);
                
                if (gen_param_count == 1)
                {
					IxdeZo.Data.EDStageChestManager gen_ret = new IxdeZo.Data.EDStageChestManager();
					translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Any count other than 1 ends here, because only the parameterless constructor is
            // bound.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.EDStageChestManager constructor!");
            
        }
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(IxdeZo.Data.EDStageChestManager);
			// The counts are 0 metamethods, 6 methods, 1 getter and 1 setter, matching the
			// RegisterFunc calls that follow. A new binding needs the matching count raised as
			// well.
			Utils.BeginObjectRegister(type, L, translator, 0, 6, 1, 1);
			
			// Lua reaches each method by these exact strings, so renaming one breaks Lua callers
			// even if the C# method stays the same.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitNewHeroData", _m_InitNewHeroData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UseStageChest", _m_UseStageChest);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetStageChest", _m_GetStageChest);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SaveStageChestData", _m_SaveStageChestData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadStageChestData", _m_LoadStageChestData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadStageChestDataFromServer", _m_LoadStageChestDataFromServer);
			
			
			// Pairing this getter with the setter under the same name lets Lua both read and
			// replace the CurrentStageChestInfo list.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentStageChestInfo", _g_get_CurrentStageChestInfo);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurrentStageChestInfo", _s_set_CurrentStageChestInfo);
            
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // The 1 covers the UnderlyingSystemType field registered below. No static getters or
		    // setters exist, so the class table only constructs instances.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", type);
			
			
			Utils.EndClassRegister(type, L, translator);
        }

        
        /// <summary>
        /// With mgr:InitNewHeroData(), the colon call places mgr in slot 1. The method is void, so
        /// the callback returns 0 values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_InitNewHeroData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDStageChestManager gen_to_be_invoked = (IxdeZo.Data.EDStageChestManager)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                    gen_to_be_invoked.InitNewHeroData(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_UseStageChest(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDStageChestManager gen_to_be_invoked = (IxdeZo.Data.EDStageChestManager)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    // The argument in slot 2 is converted to EDStageChestInfo before the call; a
                    // conversion or cast failure is caught and raised as a Lua error.
                    IxdeZo.Data.EDStageChestInfo _da = (IxdeZo.Data.EDStageChestInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.EDStageChestInfo));
                    
                    gen_to_be_invoked.UseStageChest( _da );
                    
                    
                    
                    // UseStageChest returns nothing to Lua, so any result of using the chest shows
                    // only through the manager's state.
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetStageChest(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDStageChestManager gen_to_be_invoked = (IxdeZo.Data.EDStageChestManager)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    // Slot 2 must hold something convertible to List<CommonRewardData>.
                    // GetStageChest is void here, so Lua gets no return value from this call.
                    System.Collections.Generic.List<IxdeZo.Data.CommonRewardData> _ICommonRewardDataList = (System.Collections.Generic.List<IxdeZo.Data.CommonRewardData>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.CommonRewardData>));
                    
                    gen_to_be_invoked.GetStageChest( _ICommonRewardDataList );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SaveStageChestData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDStageChestManager gen_to_be_invoked = (IxdeZo.Data.EDStageChestManager)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                    // SaveStageChestData and LoadStageChestData take no arguments beyond the
                    // manager in slot 1 and push nothing back.
                    gen_to_be_invoked.SaveStageChestData(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_LoadStageChestData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDStageChestManager gen_to_be_invoked = (IxdeZo.Data.EDStageChestManager)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                    gen_to_be_invoked.LoadStageChestData(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_LoadStageChestDataFromServer(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDStageChestManager gen_to_be_invoked = (IxdeZo.Data.EDStageChestManager)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    // Slot 2 is converted to a LitJson JsonData, which must therefore come from a
                    // C# JsonData object passed through Lua rather than a plain Lua table.
                    LitJson.JsonData _json = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.LoadStageChestDataFromServer( _json );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Reads the manager from slot 1 inside the try, so errors there also become Lua errors,
        /// and returns the list property as the single result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_CurrentStageChestInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.EDStageChestManager gen_to_be_invoked = (IxdeZo.Data.EDStageChestManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CurrentStageChestInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// For mgr.CurrentStageChestInfo = v, the value in slot 2 is converted to
        /// List&lt;EDStageChestInfo&gt; and assigned. The callback returns 0, as assignments push
        /// nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_CurrentStageChestInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.EDStageChestManager gen_to_be_invoked = (IxdeZo.Data.EDStageChestManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CurrentStageChestInfo = (System.Collections.Generic.List<IxdeZo.Data.EDStageChestInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.EDStageChestInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        
	}
}
