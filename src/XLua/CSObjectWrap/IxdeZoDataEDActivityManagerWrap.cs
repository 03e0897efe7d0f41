/*
 * Exposes the instance members of IxdeZo.Data.EDActivityManager to Lua, plus a class table whose
 * call builds a new manager. __Register runs once per Lua state and fills the instance method,
 * getter and setter tables and the class table with the static callbacks below, so it must run
 * before any script touches the type. Every callback first looks up the ObjectTranslator for the
 * state through the shared pool. It then takes the manager from stack slot 1, converts later slots
 * to C# arguments, calls the manager, pushes any result and turns a thrown C# exception into a Lua
 * error. The class keeps no state of its own.
 */
using System;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Binds IxdeZo.Data.EDActivityManager to Lua. Each callback reads its arguments from fixed
    /// stack slots and returns how many values it left on the Lua stack.
    /// </summary>
    public class IxdeZoDataEDActivityManagerWrap
    {
        
		/// <summary>
		/// Instances of the binding class hold nothing; all work happens in the static callbacks,
		/// which Lua reaches through the tables __Register builds.
		/// </summary>
		public IxdeZoDataEDActivityManagerWrap()
		{
		}
		
		/// <summary>
		/// Takes the raw Lua state and builds one metatable layout for EDActivityManager instances
		/// and one class table for the type. Begin and End calls must stay paired in this order for
		/// both registrations.
		/// </summary>
		public static void __Register(RealStatePtr L)
		{
			// The translator tied to this state converts values between Lua and C#; every callback
			// repeats this lookup because callbacks receive only the state pointer.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The trailing numbers are size hints that match the registrations below: no
			// metamethods, 23 methods, 20 getters and 7 setters. Keep them in step when a binding
			// is added or removed.
			Utils.BeginObjectRegister(typeof(IxdeZo.Data.EDActivityManager), L, translator, 0, 23, 20, 7);
			
			// Each string is the exact name Lua scripts use, so it must match the call site
			// character for character, including the spelling of GetFristBuyReward further down.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Register", _m_Register);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EventHandler", _m_EventHandler);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetActDiscountValue2", _m_GetActDiscountValue2);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetActLimitCount", _m_GetActLimitCount);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetSevenDayLogin", _m_ResetSevenDayLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitLocalData", _m_InitLocalData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitNewHeroData", _m_InitNewHeroData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitEventListener", _m_InitEventListener);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SendChangeCode", _m_SendChangeCode);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HandleChangeCode", _m_HandleChangeCode);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SortActivityList", _m_SortActivityList);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GoRefreshActivityDaily", _m_GoRefreshActivityDaily);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetReward", _m_GetReward);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetActivityValue", _m_SetActivityValue);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetFristBuyReward", _m_GetFristBuyReward);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetKeyFromServer", _m_GetKeyFromServer);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetActivityReward", _m_SetActivityReward);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetRewardData", _m_SetRewardData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetShowActivity", _m_GetShowActivity);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetActivityInfo", _m_GetActivityInfo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Save", _m_Save);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Load", _m_Load);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadServerData", _m_LoadServerData);
			
			// Getters let Lua read members with plain field syntax, for example local d =
			// mgr.ActivityDay, which runs _g_get_ActivityDay with the manager in slot 1.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "ActivityDay", _g_get_ActivityDay);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HasNewActivity", _g_get_HasNewActivity);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsInGeniusActivity", _g_get_IsInGeniusActivity);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GeniusDiscount", _g_get_GeniusDiscount);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GeniusDiscountEx", _g_get_GeniusDiscountEx);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LimitCount", _g_get_LimitCount);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsInPetActivity", _g_get_IsInPetActivity);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PetDiscount", _g_get_PetDiscount);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsMakeEquipActivity", _g_get_IsMakeEquipActivity);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MakeDiscount", _g_get_MakeDiscount);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsDungeonRewardDouble", _g_get_IsDungeonRewardDouble);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsPvpRewardDouble", _g_get_IsPvpRewardDouble);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsSecretRewardDouble", _g_get_IsSecretRewardDouble);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsFirstBuyGet", _g_get_IsFirstBuyGet);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "activityKey", _g_get_activityKey);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ActivityKeyList", _g_get_ActivityKeyList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AllActivityDic", _g_get_AllActivityDic);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FirstBuyActivity", _g_get_FirstBuyActivity);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SevenDayLogInActivityDic", _g_get_SevenDayLogInActivityDic);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FirstBuyRewardList", _g_get_FirstBuyRewardList);
            
			// Only seven of the twenty readable members get a setter here, so Lua can assign just
			// these names: ActivityDay, activityKey and the five collections or objects that
			// follow.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "ActivityDay", _s_set_ActivityDay);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "activityKey", _s_set_activityKey);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ActivityKeyList", _s_set_ActivityKeyList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AllActivityDic", _s_set_AllActivityDic);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FirstBuyActivity", _s_set_FirstBuyActivity);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "SevenDayLogInActivityDic", _s_set_SevenDayLogInActivityDic);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FirstBuyRewardList", _s_set_FirstBuyRewardList);
            
			// Closes the instance registration without supplying any extra index, new-index,
			// base-type or array handlers, so instances resolve only through the tables filled
			// above.
			Utils.EndObjectRegister(typeof(IxdeZo.Data.EDActivityManager), L, translator, null, null,
			    null, null, null);

		    // __CreateInstance becomes the handler for calling the class table from Lua. The
		    // counts reserve one class field and no static getters or setters, matching the single
		    // RegisterObject call below.
		    Utils.BeginClassRegister(typeof(IxdeZo.Data.EDActivityManager), L, __CreateInstance, 1, 0, 0);
			// The one class field gives Lua the System.Type of the manager under the name
			// UnderlyingSystemType.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.EDActivityManager));

			
			// Finishes the class table; after this the type is usable from Lua scripts bound to
			// this state.
			Utils.EndClassRegister(typeof(IxdeZo.Data.EDActivityManager), L, translator);
		}
		
		/// <summary>
		/// The attribute marks the method as a native callback target, which ahead-of-time builds
		/// need before a static method can be handed to the Lua runtime as a function pointer.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            try {
                // A call on the class table puts the class table itself in slot 1, so a top of
                // exactly 1 means the script passed no arguments. For example, EDActivityManager()
                // gives top 1 and succeeds, while EDActivityManager(5) gives top 2 and reaches the
                // error below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    // Only the parameterless constructor is bound. The new manager is pushed
                    // through the translator, and the return of 1 tells Lua one result is on the
                    // stack.
                    IxdeZo.Data.EDActivityManager gen_ret = new IxdeZo.Data.EDActivityManager();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                // A constructor exception becomes a Lua error whose message carries the exception
                // text, so no C# exception crosses back into the native Lua call.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for any argument count other than zero, so the script receives a Lua error
            // instead of an object.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.EDActivityManager constructor!");
            
        }
		
		
        /// <summary>
        /// Binding for Register; Lua calls it as mgr:Register(key), which places the manager in
        /// slot 1 and the key in slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 must hold the manager, so Lua must use colon syntax. With mgr.Register(key),
            // the key would land in slot 1 instead.
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    // lua_tostring also accepts a Lua number and hands over its text form. For
                    // example, mgr:Register(12) passes the string "12".
                    string _actKey = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.Register( _actKey );
                    
                    
                    
                    // Register returns void, so no values are pushed and the count is 0.
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                // Every method callback catches exceptions thrown by the manager call and raises
                // them as Lua errors carrying the C# exception text; luaL_error does not return to
                // Lua normally, and its value is returned only by convention.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Binding for EventHandler: an event key string from slot 2 and a Hashtable from slot 3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_EventHandler(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    string _eventKey = LuaAPI.lua_tostring(L, 2);
                    // The third argument must already be a C# Hashtable, or something the
                    // translator can turn into one, because the cast targets
                    // System.Collections.Hashtable exactly.
                    System.Collections.Hashtable _param = (System.Collections.Hashtable)translator.GetObject(L, 3, typeof(System.Collections.Hashtable));
                    
                    gen_to_be_invoked.EventHandler( _eventKey, _param );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Binding for GetActDiscountValue2, which returns one float to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetActDiscountValue2(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    // The key string comes from slot 2, as in the other single-string bindings.
                    string keystring = LuaAPI.lua_tostring(L, 2);
                    
                        float gen_ret = gen_to_be_invoked.GetActDiscountValue2( keystring );
                        // The float is widened to a Lua number. For example, 0.8f arrives in Lua
                        // as about 0.800000011920929, so exact equality tests in scripts against
                        // 0.8 fail.
                        LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    // One value was pushed, so the count is 1.
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Binding for GetActLimitCount; the int result goes back to Lua as an integer instead of
        /// through the generic object path.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetActLimitCount(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    string keystring = LuaAPI.lua_tostring(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.GetActLimitCount( keystring );
                        // xlua_pushinteger keeps the int as a Lua integer value, so a count such
                        // as 3 stays 3 rather than 3.0 where the Lua version tells integers apart.
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Binding for ResetSevenDayLogin. It takes only the manager in slot 1, and any extra Lua
        /// arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ResetSevenDayLogin(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
            try {
            
                
                {
                    
                    // Zero-argument void call; the callback pushes nothing and returns 0.
                    gen_to_be_invoked.ResetSevenDayLogin(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Binding for InitLocalData, another zero-argument void call on the manager in slot 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_InitLocalData(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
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
        /// Binding for InitNewHeroData, same shape: the manager from slot 1, no arguments and no
        /// results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_InitNewHeroData(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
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
        /// Binding for InitEventListener, same shape as the other zero-argument initialisers above.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_InitEventListener(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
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
        /// Binding for SendChangeCode; slot 2 supplies the string argument.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SendChangeCode(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    // The local takes the name of the bound parameter; slot 2 is read with
                    // lua_tostring, so numbers arrive as their text form.
                    string testStr = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.SendChangeCode( testStr );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Binding for HandleChangeCode; slot 2 must hold a LitJson.JsonData object already living
        /// on the C# side.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_HandleChangeCode(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    // GetObject converts slot 2 toward JsonData. A plain Lua table is not
                    // JsonData, so scripts pass an object that came from C#.
                    LitJson.JsonData retCodeObject = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.HandleChangeCode( retCodeObject );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Binding for SortActivityList; the list argument comes from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SortActivityList(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    // The list is typed as List of BaseActivityInfo, so slot 2 must resolve to
                    // that exact generic list type for the cast to succeed.
                    System.Collections.Generic.List<IxdeZo.Data.BaseActivityInfo> activityInfoList = (System.Collections.Generic.List<IxdeZo.Data.BaseActivityInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.BaseActivityInfo>));
                    
                    gen_to_be_invoked.SortActivityList( activityInfoList );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Binding for GoRefreshActivityDaily, a zero-argument void call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GoRefreshActivityDaily(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
            try {
            
                
                {
                    
                    gen_to_be_invoked.GoRefreshActivityDaily(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Binding for GetReward; slot 2 carries a BaseActivityInfo instance.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetReward(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    // The argument is converted to BaseActivityInfo, so derived activity info
                    // objects pushed from C# can be passed as well.
                    IxdeZo.Data.BaseActivityInfo _info = (IxdeZo.Data.BaseActivityInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.BaseActivityInfo));
                    
                    gen_to_be_invoked.GetReward( _info );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Binding for SetActivityValue; the single argument is read as an int.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetActivityValue(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    // xlua_tointeger turns the Lua number in slot 2 into a C# int before the call.
                    int _value = LuaAPI.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.SetActivityValue( _value );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Binding for GetFristBuyReward, called with no arguments and producing no results for
        /// Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetFristBuyReward(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
            try {
            
                
                {
                    
                    gen_to_be_invoked.GetFristBuyReward(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Binding for GetKeyFromServer; slot 2 holds a LitJson.JsonData value, as in
        /// HandleChangeCode.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetKeyFromServer(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    // The JsonData reaches the manager as the translator hands it over; the
                    // binding does no parsing of its own.
                    LitJson.JsonData news = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.GetKeyFromServer( news );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Binding for SetActivityReward, again taking one JsonData from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetActivityReward(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    // Same conversion as the other JsonData bindings: slot 2 goes through
                    // GetObject and a cast.
                    LitJson.JsonData rewardJson = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.SetActivityReward( rewardJson );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Binding for SetRewardData; slot 2 holds an ActivityRewardData object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetRewardData(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    // The cast target is IxdeZo.Data.ActivityRewardData, so slot 2 must hold that
                    // type or one derived from it.
                    IxdeZo.Data.ActivityRewardData _awardData = (IxdeZo.Data.ActivityRewardData)translator.GetObject(L, 2, typeof(IxdeZo.Data.ActivityRewardData));
                    
                    gen_to_be_invoked.SetRewardData( _awardData );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Binding for GetShowActivity, which returns a List of ActivityInfo to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetShowActivity(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
            try {
            
                
                {
                    
                        System.Collections.Generic.List<IxdeZo.Data.ActivityInfo> gen_ret = gen_to_be_invoked.GetShowActivity(  );
                        // The list goes back through the translator's general object push rather
                        // than a numeric or boolean push; the count of 1 below tells Lua one
                        // result is waiting.
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Binding for GetActivityInfo: a string key in slot 2, one ActivityInfo result out.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetActivityInfo(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    // The key is read with lua_tostring, so a numeric key such as 7 is looked up
                    // as the string "7".
                    string _key = LuaAPI.lua_tostring(L, 2);
                    
                        IxdeZo.Data.ActivityInfo gen_ret = gen_to_be_invoked.GetActivityInfo( _key );
                        // The returned ActivityInfo is pushed through the translator, and the
                        // callback reports one result.
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Binding for Save, a zero-argument void call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Save(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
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
        /// Binding for Load, a zero-argument void call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Load(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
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
        /// Binding for LoadServerData; slot 2 supplies a JsonData value, as in GetKeyFromServer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_LoadServerData(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    // Converted through GetObject and a cast to JsonData, like the other JSON
                    // bindings.
                    LitJson.JsonData news = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.LoadServerData( news );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Getter callbacks run when Lua reads a registered field name, for example
        /// mgr.ActivityDay, with the manager in slot 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_ActivityDay(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Unlike the method bindings, the getters fetch the manager inside the try block,
                // so a failure in that lookup also comes back as a Lua error.
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                // ActivityDay goes through the translator's general push; the setter below shows
                // it is an obscured integer type rather than a plain int.
                translator.Push(L, gen_to_be_invoked.ActivityDay);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Getters always report exactly one value on success.
            return 1;
        }
        
        /// <summary>
        /// Boolean properties such as HasNewActivity use lua_pushboolean, so Lua receives true or
        /// false directly.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_HasNewActivity(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                // Pushes the bool as a Lua boolean value.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.HasNewActivity);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_IsInGeniusActivity(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsInGeniusActivity);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// GeniusDiscount, and GeniusDiscountEx, LimitCount, PetDiscount and MakeDiscount below,
        /// all go through translator.Push, so each value reaches Lua in whatever form the
        /// translator gives its C# type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_GeniusDiscount(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                // General push of the property value; this getter returns 1 on success, like every
                // other getter.
                translator.Push(L, gen_to_be_invoked.GeniusDiscount);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_GeniusDiscountEx(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.GeniusDiscountEx);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_LimitCount(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LimitCount);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_IsInPetActivity(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsInPetActivity);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_PetDiscount(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.PetDiscount);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_IsMakeEquipActivity(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsMakeEquipActivity);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_MakeDiscount(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.MakeDiscount);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_IsDungeonRewardDouble(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsDungeonRewardDouble);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_IsPvpRewardDouble(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsPvpRewardDouble);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_IsSecretRewardDouble(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsSecretRewardDouble);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_IsFirstBuyGet(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsFirstBuyGet);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// activityKey is an int, since it is pushed with xlua_pushinteger here and read back with
        /// xlua_tointeger in its setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_activityKey(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.activityKey);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// ActivityKeyList, a List of strings according to its setter, is pushed through the
        /// translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_ActivityKeyList(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ActivityKeyList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// AllActivityDic is a Dictionary from string keys to ActivityInfo, per its setter, and is
        /// pushed through the translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_AllActivityDic(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AllActivityDic);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_FirstBuyActivity(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.FirstBuyActivity);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_SevenDayLogInActivityDic(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.SevenDayLogInActivityDic);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_FirstBuyRewardList(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.FirstBuyRewardList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Setter callbacks run when Lua assigns a registered name, for example mgr.ActivityDay =
        /// 3: the manager is in slot 1 and the new value in slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_ActivityDay(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                // translator.Get with an out parameter converts slot 2 into the obscured integer
                // type, so a plain Lua number can be assigned to this property.
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.ActivityDay = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for activityKey; the new value in slot 2 must be a Lua number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_activityKey(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                // The Lua number is converted to int before assignment.
                gen_to_be_invoked.activityKey = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for ActivityKeyList; it replaces the list reference on the manager instead of
        /// changing entries in it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_ActivityKeyList(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                // Slot 2 must resolve to a List of strings for the cast to succeed.
                gen_to_be_invoked.ActivityKeyList = (System.Collections.Generic.List<string>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<string>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for AllActivityDic; assigning it replaces the manager's whole dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_AllActivityDic(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                // Slot 2 must resolve to a Dictionary keyed by string with ActivityInfo values.
                gen_to_be_invoked.AllActivityDic = (System.Collections.Generic.Dictionary<string, IxdeZo.Data.ActivityInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, IxdeZo.Data.ActivityInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for FirstBuyActivity; slot 2 must resolve to a FirstBuyActivityInfo instance.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_FirstBuyActivity(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.FirstBuyActivity = (IxdeZo.Data.FirstBuyActivityInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.FirstBuyActivityInfo));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for SevenDayLogInActivityDic; unlike AllActivityDic, this dictionary is keyed by
        /// int.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_SevenDayLogInActivityDic(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                // Slot 2 must resolve to a Dictionary from int to EDActivityInfo before it
                // replaces the current one.
                gen_to_be_invoked.SevenDayLogInActivityDic = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.EDActivityInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.EDActivityInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for FirstBuyRewardList, which takes a List of CommonRewardData from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_FirstBuyRewardList(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDActivityManager gen_to_be_invoked = (IxdeZo.Data.EDActivityManager)translator.FastGetCSObj(L, 1);
                // The assignment replaces the list reference on the manager.
                gen_to_be_invoked.FirstBuyRewardList = (System.Collections.Generic.List<IxdeZo.Data.CommonRewardData>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.CommonRewardData>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters push nothing, so they return 0.
            return 0;
        }
        
	}
}
