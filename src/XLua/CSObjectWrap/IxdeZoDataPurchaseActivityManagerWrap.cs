/*
 * Exposes PurchaseActivityManager to Lua scripts running under XLua. __Register builds the
 * Lua-side tables that map member names to the static callbacks below, and each callback moves
 * values between the Lua stack and the C# object. Every instance callback takes the manager from
 * stack slot 1, reads any arguments from slot 2 onward, invokes the matching member and pushes at
 * most one result. Exceptions thrown by the manager's members are caught and re-raised as Lua
 * errors whose message starts with "c# exception:". __Register must run for a Lua state before Lua
 * code can index a manager object or call the class as a constructor. The callbacks keep no state
 * of their own and look up the translator for the state on each call.
 */
using System;
using System.Collections.Generic;
using XLua;
using IxdeZo.Data;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static callbacks plus the registration routine; the class itself has no fields,
    /// so nothing is shared between Lua states except what the translator pool keeps.
    /// </summary>
    public class IxdeZoDataPurchaseActivityManagerWrap 
    {
        /// <summary>
        /// The empty instance constructor is not used by any callback here; all entry points are
        /// static.
        /// </summary>
        public IxdeZoDataPurchaseActivityManagerWrap() {
        }
        
        /// <summary>
        /// Builds two sets of tables for the Lua state L: the object side, used when Lua indexes a
        /// manager instance, and the class side, used when Lua calls or indexes the type itself.
        /// The Begin and End calls on each side must stay paired and in this order, with the
        /// registrations between them.
        /// </summary>
        public static void __Register(System.IntPtr L) {
            // Each Lua state has its own translator; it is fetched from the pool so registration
            // writes into the tables of this state only.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The trailing counts 0, 16, 16 and 7 give the number of metamethods, methods, getters
            // and setters registered below, and -1 means no explicit type id. The counts match the
            // RegisterFunc calls that follow, so adding or removing a member means updating them
            // too.
            Utils.BeginObjectRegister(typeof(IxdeZo.Data.PurchaseActivityManager), L, translator, 0, 16, 16, 7, -1);
            // Each string is the exact key Lua code uses after a colon call, such as
            // mgr:Register(name). It must match character for character, including any unusual
            // spelling, or Lua will not find the callback.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Register", _m_Register);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Obsolete", _m_Obsolete);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EventHandler", _m_EventHandler);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitEventListener", _m_InitEventListener);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetDiamondPlate", _m_ResetDiamondPlate);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitLocalData", _m_InitLocalData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitNewHeroData", _m_InitNewHeroData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetDailyData", _m_ResetDailyData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetSumUpDiamond", _m_ResetSumUpDiamond);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSumUpValue", _m_SetSumUpValue);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetDailySumUpValue", _m_SetDailySumUpValue);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Save", _m_Save);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SaveSevenDayData", _m_SaveSevenDayData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Load", _m_Load);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadServerData", _m_LoadServerData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadSevenDayData", _m_LoadSevenDayData);
            // Sixteen properties get a getter, and only the seven listed after them also get a
            // setter. The nine without a setter, such as HasNewSumUp, MaxTimes, LeftTime and
            // CurrentCost, can be read from Lua but have no registered way to be assigned.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HasNewSumUp", IxdeZoDataPurchaseActivityManagerWrap._g_get_HasNewSumUp);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsInSumUpDiamond", IxdeZoDataPurchaseActivityManagerWrap._g_get_IsInSumUpDiamond);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HasNewDailyDiamond", IxdeZoDataPurchaseActivityManagerWrap._g_get_HasNewDailyDiamond);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HasNewPrivilegePlate", IxdeZoDataPurchaseActivityManagerWrap._g_get_HasNewPrivilegePlate);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PurchaseActivitySumValue", IxdeZoDataPurchaseActivityManagerWrap._g_get_PurchaseActivitySumValue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DailyPurchaseSumValue", IxdeZoDataPurchaseActivityManagerWrap._g_get_DailyPurchaseSumValue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MaxTimes", IxdeZoDataPurchaseActivityManagerWrap._g_get_MaxTimes);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LeftTime", IxdeZoDataPurchaseActivityManagerWrap._g_get_LeftTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "NextAvailablePrivilege", IxdeZoDataPurchaseActivityManagerWrap._g_get_NextAvailablePrivilege);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentCost", IxdeZoDataPurchaseActivityManagerWrap._g_get_CurrentCost);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentPlateTime", IxdeZoDataPurchaseActivityManagerWrap._g_get_CurrentPlateTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentRewardInfoList", IxdeZoDataPurchaseActivityManagerWrap._g_get_CurrentRewardInfoList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SumUpAcitvityList", IxdeZoDataPurchaseActivityManagerWrap._g_get_SumUpAcitvityList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DailyDiamondList", IxdeZoDataPurchaseActivityManagerWrap._g_get_DailyDiamondList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AllRewardInfoDic", IxdeZoDataPurchaseActivityManagerWrap._g_get_AllRewardInfoDic);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AllSevenDayDic", IxdeZoDataPurchaseActivityManagerWrap._g_get_AllSevenDayDic);
            // Setters are keyed by the same property names as their getters; a Lua assignment like
            // mgr.DailyPurchaseSumValue = 5 is routed here.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PurchaseActivitySumValue", IxdeZoDataPurchaseActivityManagerWrap._s_set_PurchaseActivitySumValue);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DailyPurchaseSumValue", IxdeZoDataPurchaseActivityManagerWrap._s_set_DailyPurchaseSumValue);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurrentPlateTime", IxdeZoDataPurchaseActivityManagerWrap._s_set_CurrentPlateTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "SumUpAcitvityList", IxdeZoDataPurchaseActivityManagerWrap._s_set_SumUpAcitvityList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DailyDiamondList", IxdeZoDataPurchaseActivityManagerWrap._s_set_DailyDiamondList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AllRewardInfoDic", IxdeZoDataPurchaseActivityManagerWrap._s_set_AllRewardInfoDic);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AllSevenDayDic", IxdeZoDataPurchaseActivityManagerWrap._s_set_AllSevenDayDic);
            // The five null arguments mean no custom metamethods or index and newindex handlers
            // are added beyond the tables filled above.
            Utils.EndObjectRegister(typeof(IxdeZo.Data.PurchaseActivityManager), L, translator, null, null, null, null, null);
            // Passing __CreateInstance makes the class callable from Lua as a constructor. The
            // counts 1, 0 and 0 match the one class field registered below and the absence of
            // static getters and setters.
            Utils.BeginClassRegister(typeof(IxdeZo.Data.PurchaseActivityManager), L, __CreateInstance, 1, 0, 0);
			
			
            // Gives Lua access to the System.Type of the manager through the class table, and is
            // the single class field counted in BeginClassRegister.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.PurchaseActivityManager));
            
			// Closes the class-side registration; until this runs, the class table for this state
			// is incomplete.
			Utils.EndClassRegister(typeof(IxdeZo.Data.PurchaseActivityManager), L, translator);
        }
        
        /// <summary>
        /// Called when Lua invokes the class table, for example PurchaseActivityManager(). It
        /// returns 1 when it has pushed the new instance; any other call shape ends in a Lua error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L) {
            // The translator converts C# objects into Lua values for this state, so it is looked
            // up before anything is pushed.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // When the class table is called from Lua, the table itself occupies slot 1, so a
                // stack of exactly one slot means the call had no arguments. A call such as
                // PurchaseActivityManager(3) has two slots and falls through to the
                // invalid-arguments error below.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    // Only the parameterless constructor is offered to Lua; there is no overload
                    // taking arguments.
                    IxdeZo.Data.PurchaseActivityManager gen_ret = new IxdeZo.Data.PurchaseActivityManager();
                    // The new manager is handed to the translator, which makes it a Lua value
                    // carrying the object-side members registered above.
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // An exception from the constructor is turned into a Lua error with the exception
                // text appended, so Lua code sees it as an ordinary error it can catch with pcall.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count is not one; no instance is created.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.PurchaseActivityManager constructor!");
        }
        
        /// <summary>
        /// Lua calls this as mgr:Register(name). Slot 1 holds the manager and slot 2 the name, and
        /// nothing is pushed back, so the call yields no values in Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Register(System.IntPtr L) {
            
            // Fetched per call because a callback may serve several Lua states, each with its own
            // translator.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // FastGetCSObj resolves the Lua value at slot 1 to the C# object it stands for; this
            // is why the call must use a colon so that the manager is passed as the first
            // argument.
            IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                {
                    // Reads slot 2 as a string; a Lua number there is converted to its string
                    // form, while nil gives a null string that is passed on unchanged.
                    string eventName = LuaAPI.lua_tostring(L, 2);
                    
                    // There is a single overload, so no argument count or type check is made
                    // before the call.
                    gen_to_be_invoked.Register( eventName );
                    
                    
                    
                    // Returning 0 tells Lua the function produced no results.
                    return 0;
                }
            } catch (System.Exception gen_e) {
                // Converts any exception from Register into a Lua error whose message is the
                // prefix followed by the exception's text.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls Obsolete with no arguments beyond the manager itself; any extra Lua arguments are
        /// ignored because nothing past slot 1 is read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Obsolete(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.Obsolete(  );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua calls this as mgr:EventHandler(name, param), with the event name at slot 2 and a
        /// Hashtable at slot 3. Both are passed straight to the manager and no value is returned to
        /// Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EventHandler(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                {
                    // As in Register, a nil name arrives as null and a numeric name arrives as its
                    // string form.
                    string eventName = LuaAPI.lua_tostring(L, 2);
                    // GetObject converts slot 3 toward Hashtable; if it yields null, the cast
                    // passes null through, and if it yields some other type the cast throws, which
                    // the catch below reports as a Lua error.
                    System.Collections.Hashtable eventParam = (System.Collections.Hashtable)translator.GetObject(L, 3, typeof(System.Collections.Hashtable));
                    
                    // The name and table are handed over together in one call; the order of the
                    // two arguments follows the C# signature, not the Lua argument names.
                    gen_to_be_invoked.EventHandler( eventName, eventParam );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Takes no arguments; Lua must call it with a colon so that slot 1 holds the manager.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitEventListener(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.InitEventListener(  );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Same shape as the other argument-free wrappers: manager from slot 1, call, no results
        /// pushed.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ResetDiamondPlate(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.ResetDiamondPlate(  );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Argument-free wrapper; the manager's own code decides what local data it reads, and
        /// nothing is returned to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitLocalData(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.InitLocalData(  );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Argument-free wrapper around InitNewHeroData; any exception it throws is surfaced in Lua
        /// with the "c# exception:" prefix.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitNewHeroData(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.InitNewHeroData(  );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Argument-free wrapper around ResetDailyData; it yields no values to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ResetDailyData(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.ResetDailyData(  );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Argument-free wrapper around ResetSumUpDiamond; it yields no values to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ResetSumUpDiamond(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.ResetSumUpDiamond(  );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua calls this as mgr:SetSumUpValue(n) with an integer at slot 2; the call returns
        /// nothing to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetSumUpValue(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                {
                    // xlua_tointeger reads slot 2 as an integer without first checking that it is
                    // a number, because there is only one overload to choose from.
                    int __gen_arg_id_2 = LuaAPI.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.SetSumUpValue( __gen_arg_id_2 );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Same pattern as SetSumUpValue but forwards to SetDailySumUpValue: one integer from slot
        /// 2 and no result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetDailySumUpValue(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                {
                    // The integer is taken from slot 2 because slot 1 is the manager from the
                    // colon call.
                    int __gen_arg_id_2 = LuaAPI.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.SetDailySumUpValue( __gen_arg_id_2 );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Argument-free wrapper around Save; nothing it may return is passed back to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Save(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.Save(  );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Argument-free wrapper around SaveSevenDayData; it yields no values to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SaveSevenDayData(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.SaveSevenDayData(  );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Argument-free wrapper around Load; it yields no values to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Load(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.Load(  );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua calls this as mgr:LoadServerData(data), where data must already be a LitJson
        /// JsonData object known to the translator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LoadServerData(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                {
                    // GetObject converts slot 2 toward JsonData; nil gives null, which is passed
                    // on, while a value of another type makes the cast throw and end in a Lua
                    // error.
                    LitJson.JsonData data = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.LoadServerData( data );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Same shape as LoadServerData but forwards the JsonData to LoadSevenDayData.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LoadSevenDayData(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                {
                    // The JsonData argument is read from slot 2, after the manager in slot 1.
                    LitJson.JsonData data = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.LoadSevenDayData( data );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        
        /// <summary>
        /// Getter callbacks receive the manager at slot 1; each pushes exactly one value and
        /// returns 1 so Lua sees the property's value as the result of the index.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_HasNewSumUp(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                // Boolean properties are pushed directly as Lua booleans rather than through the
                // translator.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.HasNewSumUp);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the push succeeded; the error path returns through luaL_error
            // instead.
            return 1;
        }
        
        /// <summary>
        /// Pushes IsInSumUpDiamond as a Lua boolean; this property has a getter only.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsInSumUpDiamond(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsInSumUpDiamond);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes HasNewDailyDiamond as a Lua boolean; this property has a getter only.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_HasNewDailyDiamond(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.HasNewDailyDiamond);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes HasNewPrivilegePlate as a Lua boolean; this property has a getter only.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_HasNewPrivilegePlate(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.HasNewPrivilegePlate);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Reads PurchaseActivitySumValue, which unlike the boolean properties is pushed through
        /// the translator so its C# type decides how it appears in Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_PurchaseActivitySumValue(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                // translator.Push chooses the Lua form from the value's runtime type, so the Lua
                // side sees whatever representation the translator gives the property's type.
                translator.Push(L, gen_to_be_invoked.PurchaseActivitySumValue);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for DailyPurchaseSumValue; pushed through the translator and paired with a setter
        /// further down.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_DailyPurchaseSumValue(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.DailyPurchaseSumValue);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for MaxTimes; read-only from Lua because no setter is registered for it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MaxTimes(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.MaxTimes);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for LeftTime; read-only from Lua because no setter is registered for it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LeftTime(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LeftTime);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for NextAvailablePrivilege; read-only from Lua because no setter is registered
        /// for it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_NextAvailablePrivilege(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.NextAvailablePrivilege);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for CurrentCost; read-only from Lua because no setter is registered for it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentCost(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CurrentCost);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for CurrentPlateTime, which also has a setter below.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentPlateTime(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CurrentPlateTime);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for CurrentRewardInfoList; the list object is handed to the translator and there
        /// is no setter for it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentRewardInfoList(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CurrentRewardInfoList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for SumUpAcitvityList; the key must be spelled exactly as registered when indexed
        /// from Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_SumUpAcitvityList(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.SumUpAcitvityList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for DailyDiamondList, paired with a setter further down.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_DailyDiamondList(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.DailyDiamondList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for AllRewardInfoDic, whose values are lists of PlateRewardInfo keyed by int.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AllRewardInfoDic(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AllRewardInfoDic);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for AllSevenDayDic, paired with a setter further down.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AllSevenDayDic(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AllSevenDayDic);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Setter callbacks receive the manager at slot 1 and the new value at slot 2, assign it
        /// and return 0, because an assignment yields nothing to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_PurchaseActivitySumValue(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
				// The local has the property's own declared type, so the assignment below needs no
				// further conversion.
				CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;
				// The translator's generic Get fills the local from slot 2 by its out parameter; a
				// conversion failure throws and is reported as a Lua error.
				translator.Get(L, 2, out gen_value);
				// The assignment runs the property's own setter on the manager, so any logic
				// inside it runs exactly as it would for a C# caller.
				gen_to_be_invoked.PurchaseActivitySumValue = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returning 0 means no values are pushed back for the assignment.
            return 0;
        }
        
        /// <summary>
        /// Same as the PurchaseActivitySumValue setter, reading slot 2 through the translator into
        /// the property's type before assigning DailyPurchaseSumValue.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_DailyPurchaseSumValue(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
				CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;
				translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.DailyPurchaseSumValue = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Same pattern for CurrentPlateTime: slot 2 is read into the property's type and then
        /// assigned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CurrentPlateTime(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
				CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;
				translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.CurrentPlateTime = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces the whole SumUpAcitvityList dictionary with the object at slot 2, rather than
        /// merging entries into the existing one.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_SumUpAcitvityList(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                // GetObject converts slot 2 toward Dictionary<int, PurchaseActivityInfo>; nil
                // gives null, which is assigned as is, and a value of another type makes the cast
                // throw and end in a Lua error.
                gen_to_be_invoked.SumUpAcitvityList = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.PurchaseActivityInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.PurchaseActivityInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces DailyDiamondList with the dictionary at slot 2; the same null and cast rules as
        /// the other dictionary setters apply.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_DailyDiamondList(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.DailyDiamondList = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.DailyDiamondActivityInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.DailyDiamondActivityInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces AllRewardInfoDic with the object at slot 2, which must convert to a dictionary
        /// from int to a list of PlateRewardInfo, or the cast throws.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_AllRewardInfoDic(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.AllRewardInfoDic = (System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<IxdeZo.Data.PlateRewardInfo>>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<IxdeZo.Data.PlateRewardInfo>>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces AllSevenDayDic with the object at slot 2, which must convert to a dictionary
        /// from int to SevenDayDiamondActivityInfo, or the cast throws and Lua receives the error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_AllSevenDayDic(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseActivityManager gen_to_be_invoked = (IxdeZo.Data.PurchaseActivityManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.AllSevenDayDic = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.SevenDayDiamondActivityInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.SevenDayDiamondActivityInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
