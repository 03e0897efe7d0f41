/*
 * Exposes an OffLineRewardManager to Lua scripts through xLua. __Register fills per-object tables
 * of methods, getters and setters, and then a class table whose constructor is __CreateInstance.
 * Every callback finds the ObjectTranslator bound to the calling Lua state, reads its inputs by
 * stack position, forwards them to the C# member and pushes zero or one result. The wrapper holds
 * no state of its own, so all data lives in the manager instance found at stack slot 1. Scripts
 * can reach the type only after __Register has run for their Lua state.
 */
using System;
using System.Collections.Generic;

using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Binds IxdeZo.Data.OffLineRewardManager to Lua. Each callback reads the target object from
    /// stack slot 1 and any arguments from slot 2 onward. A C# exception is turned into a Lua
    /// error, so script callers see a failure instead of a crash.
    /// </summary>
    public class IxdeZoDataOffLineRewardManagerWrap 
    {
        /// <summary>
        /// Runs once per Lua state before scripts use the type. The object-level registrations sit
        /// between BeginObjectRegister and EndObjectRegister, and the class-level ones sit between
        /// BeginClassRegister and EndClassRegister, so each RegisterFunc lands in the table that
        /// its surrounding pair is building.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The 10, 6 and 3 equal the number of methods, getters and setters registered below.
            // Adding or removing a member changes those tallies.
            Utils.BeginObjectRegister(typeof(IxdeZo.Data.OffLineRewardManager), L, translator, 0, 10, 6, 3, -1);
            
			
			// Each string is the key a script indexes on an instance, and each key maps to a
			// static callback that unwraps slot 1 as the target object.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitEventListener", _m_InitEventListener);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitLocalData", _m_InitLocalData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnServerMessage", _m_OnServerMessage);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HandleLoginOrRefreshEvent", _m_HandleLoginOrRefreshEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitNewHeroData", _m_InitNewHeroData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Save", _m_Save);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Load", _m_Load);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadFromServer", _m_LoadFromServer);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TimeCountGetReward", _m_TimeCountGetReward);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetOfflineReward", _m_GetOfflineReward);
			
			
			// A getter runs when a script reads the field, for example mgr.TodayGetTimes, with the
			// manager as the only stack value.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "NextRefreshTime", _g_get_NextRefreshTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsOfflineOpen", _g_get_IsOfflineOpen);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsRewardAvailable", _g_get_IsRewardAvailable);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TodayGetTimes", _g_get_TodayGetTimes);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LastGetTime", _g_get_LastGetTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "OffLineRewardDic", _g_get_OffLineRewardDic);
            
			// Only three of the six properties get a setter. Scripts can therefore read
			// NextRefreshTime, IsOfflineOpen and IsRewardAvailable, but no assignment handler is
			// registered for them here.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "TodayGetTimes", _s_set_TodayGetTimes);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LastGetTime", _s_set_LastGetTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "OffLineRewardDic", _s_set_OffLineRewardDic);
            
			Utils.EndObjectRegister(typeof(IxdeZo.Data.OffLineRewardManager), L, translator, null, null, null, null, null);

            // The 1 matches the single class-level field, UnderlyingSystemType, registered on the
            // next line. The two zeros mean no static getters or setters are added.
            Utils.BeginClassRegister(typeof(IxdeZo.Data.OffLineRewardManager), L, __CreateInstance, 1, 0, 0);
			// Lets a script get the System.Type that backs this class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.OffLineRewardManager));
			
            
			
            
            
            
			Utils.EndClassRegister(typeof(IxdeZo.Data.OffLineRewardManager), L, translator);
        }

        /// <summary>
        /// The attribute marks the static method as a native Lua callback. Ahead-of-time compiled
        /// builds need this mark to call the method from native code.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Only a call that leaves exactly one value on the stack builds an instance. For
                // example, a call that leaves two values skips this block and falls through to the
                // invalid-arguments error below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    IxdeZo.Data.OffLineRewardManager gen_ret = new IxdeZo.Data.OffLineRewardManager();
					// The new manager is pushed as the single result, which is why the block
					// returns 1.
					translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                // luaL_error raises a Lua error and does not return normally. The returned int
                // only satisfies the callback signature, and the exception text ends up in the Lua
                // error message.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count check above fails without throwing.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.OffLineRewardManager constructor!");
            
        }
        
		
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_InitEventListener(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The target comes from slot 1, so a script must call mgr:InitEventListener() with
            // colon syntax, or pass the manager as the first argument.
            IxdeZo.Data.OffLineRewardManager gen_to_be_invoked = (IxdeZo.Data.OffLineRewardManager)translator.FastGetCSObj(L, 1);
            try {
            
                    
                    gen_to_be_invoked.InitEventListener(  );
                    
                    
                    
                    // Returning 0 tells Lua that nothing was pushed, so the script call yields no
                    // values.
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_InitLocalData(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Like every method wrapper, this reads the manager before entering try and then calls
            // a parameterless member.
            IxdeZo.Data.OffLineRewardManager gen_to_be_invoked = (IxdeZo.Data.OffLineRewardManager)translator.FastGetCSObj(L, 1);
            try {
            
                    
                    gen_to_be_invoked.InitLocalData(  );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_OnServerMessage(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.OffLineRewardManager gen_to_be_invoked = (IxdeZo.Data.OffLineRewardManager)translator.FastGetCSObj(L, 1);
            try {
                {
                    // Arguments start at slot 2 because slot 1 holds the manager. Slot 2 is read
                    // as a string and slot 3 is converted to LitJson.JsonData, with no count or
                    // type check first.
                    string _interfaceName = LuaAPI.lua_tostring(L, 2);
                    LitJson.JsonData _jsonData = (LitJson.JsonData)translator.GetObject(L, 3, typeof(LitJson.JsonData));
                    
                    // Any exception thrown by the call is caught below and raised as a Lua error
                    // instead of reaching native code.
                    gen_to_be_invoked.OnServerMessage( _interfaceName, _jsonData );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_HandleLoginOrRefreshEvent(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.OffLineRewardManager gen_to_be_invoked = (IxdeZo.Data.OffLineRewardManager)translator.FastGetCSObj(L, 1);
            try {
                {
                    // The value at slot 2 is converted to JsonData and passed on unchanged. A
                    // script calls this as mgr:HandleLoginOrRefreshEvent(reply).
                    LitJson.JsonData _initReply = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.HandleLoginOrRefreshEvent( _initReply );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_InitNewHeroData(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.OffLineRewardManager gen_to_be_invoked = (IxdeZo.Data.OffLineRewardManager)translator.FastGetCSObj(L, 1);
            try {
            
                    
                    // Takes no arguments, so only slot 1 is read and any extra Lua arguments are
                    // ignored.
                    gen_to_be_invoked.InitNewHeroData(  );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Save(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.OffLineRewardManager gen_to_be_invoked = (IxdeZo.Data.OffLineRewardManager)translator.FastGetCSObj(L, 1);
            try {
            
                    
                    // Save reads nothing beyond slot 1, and Load below has the same shape.
                    gen_to_be_invoked.Save(  );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Load(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.OffLineRewardManager gen_to_be_invoked = (IxdeZo.Data.OffLineRewardManager)translator.FastGetCSObj(L, 1);
            try {
            
                    
                    gen_to_be_invoked.Load(  );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_LoadFromServer(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.OffLineRewardManager gen_to_be_invoked = (IxdeZo.Data.OffLineRewardManager)translator.FastGetCSObj(L, 1);
            try {
                {
                    // Follows the same positional rule: slot 2 must hold the reply that is
                    // converted to JsonData.
                    LitJson.JsonData _reply = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.LoadFromServer( _reply );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_TimeCountGetReward(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.OffLineRewardManager gen_to_be_invoked = (IxdeZo.Data.OffLineRewardManager)translator.FastGetCSObj(L, 1);
            try {
            
                    
                    // Called with no arguments, and it returns nothing to the script.
                    gen_to_be_invoked.TimeCountGetReward(  );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetOfflineReward(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.OffLineRewardManager gen_to_be_invoked = (IxdeZo.Data.OffLineRewardManager)translator.FastGetCSObj(L, 1);
            try {
            
                    
                    // Like the other void methods, this pushes no result.
                    gen_to_be_invoked.GetOfflineReward(  );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_NextRefreshTime(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // In getters, the target is fetched inside try, so a failure while reading slot 1
                // is also turned into a Lua error.
                IxdeZo.Data.OffLineRewardManager gen_to_be_invoked = (IxdeZo.Data.OffLineRewardManager)translator.FastGetCSObj(L, 1);
                    // Pushes the value through the translator, which chooses the Lua
                    // representation from the property's runtime type. Exactly one value is
                    // pushed, hence the return of 1 after the try.
                    translator.Push(L, gen_to_be_invoked.NextRefreshTime);
                } catch(Exception gen_e) {
                    return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
                }
                return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_IsOfflineOpen(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.OffLineRewardManager gen_to_be_invoked = (IxdeZo.Data.OffLineRewardManager)translator.FastGetCSObj(L, 1);
                    // lua_pushboolean gives the script a native Lua boolean, so it can be used
                    // directly in conditions.
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsOfflineOpen);
                } catch(Exception gen_e) {
                    return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
                }
                return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_IsRewardAvailable(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.OffLineRewardManager gen_to_be_invoked = (IxdeZo.Data.OffLineRewardManager)translator.FastGetCSObj(L, 1);
                    // Pushed the same way as IsOfflineOpen, as a plain Lua boolean.
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsRewardAvailable);
                } catch(Exception gen_e) {
                    return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
                }
                return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_TodayGetTimes(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.OffLineRewardManager gen_to_be_invoked = (IxdeZo.Data.OffLineRewardManager)translator.FastGetCSObj(L, 1);
                    // xlua_pushinteger hands the count to Lua as an integer, and the setter below
                    // reads it back the same way.
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.TodayGetTimes);
                } catch(Exception gen_e) {
                    return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
                }
                return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_LastGetTime(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.OffLineRewardManager gen_to_be_invoked = (IxdeZo.Data.OffLineRewardManager)translator.FastGetCSObj(L, 1);
                    // A DateTime has no Lua primitive form, so it goes through the translator and
                    // reaches the script as a C# value rather than a number.
                    translator.Push(L, gen_to_be_invoked.LastGetTime);
                } catch(Exception gen_e) {
                    return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
                }
                return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_OffLineRewardDic(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.OffLineRewardManager gen_to_be_invoked = (IxdeZo.Data.OffLineRewardManager)translator.FastGetCSObj(L, 1);
                    // Pushes the dictionary through the translator, so scripts index it as a C#
                    // object and not as a native Lua table.
                    translator.Push(L, gen_to_be_invoked.OffLineRewardDic);
                } catch(Exception gen_e) {
                    return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
                }
                return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_TodayGetTimes(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Setters expect the manager at slot 1 and the new value at slot 2, which matches
                // how xLua calls a setter for obj.Field = value.
                IxdeZo.Data.OffLineRewardManager gen_to_be_invoked = (IxdeZo.Data.OffLineRewardManager)translator.FastGetCSObj(L, 1);
                // xlua_tointeger converts the Lua number at slot 2 to an int before the property
                // is written.
                gen_to_be_invoked.TodayGetTimes = LuaAPI.xlua_tointeger(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Assignment yields no value to the script, so zero results are returned.
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_LastGetTime(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.OffLineRewardManager gen_to_be_invoked = (IxdeZo.Data.OffLineRewardManager)translator.FastGetCSObj(L, 1);
                // The out-parameter Get turns slot 2 into a DateTime first, and only then is the
                // property written. If the conversion throws, the property is left untouched and
                // the error goes to Lua.
                System.DateTime gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.LastGetTime = gen_value;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_OffLineRewardDic(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.OffLineRewardManager gen_to_be_invoked = (IxdeZo.Data.OffLineRewardManager)translator.FastGetCSObj(L, 1);
                // Replaces the whole dictionary with the object at slot 2, after converting it to
                // Dictionary<int, List<CommonRewardData>>. The entries the manager held before are
                // not merged with the new ones.
                gen_to_be_invoked.OffLineRewardDic = (System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<IxdeZo.Data.CommonRewardData>>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<IxdeZo.Data.CommonRewardData>>));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // As with the other setters, nothing is pushed, so the return is 0.
            return 0;
        }
        
		
		
		
		
    }
}
