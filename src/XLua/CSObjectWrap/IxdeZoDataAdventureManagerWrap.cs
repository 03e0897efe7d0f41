/*
 * Exposes IxdeZo.Data.AdventureManager to Lua through xLua. __Register fills the instance
 * metatable with 28 method callbacks, 18 property getters and 16 property setters, then builds the
 * class table, whose constructor is __CreateInstance. Each callback looks up the ObjectTranslator
 * for the calling Lua state, takes the managed object from stack slot 1, reads any further
 * arguments from slot 2 and up, and calls the matching member. It then pushes any result and
 * returns how many values Lua receives. Exceptions thrown inside the try blocks become Lua errors
 * whose text starts with "c# exception:", and all mutable state lives in the AdventureManager
 * instance being called.
 */
namespace XLua.CSObjectWrap {
    using System;
    using LuaAPI = XLua.LuaDLL.Lua;
    
    
    /// <summary>
    /// Holds only static callbacks and the registration routine, so it keeps no per-object or
    /// per-state data of its own.
    /// </summary>
    public class IxdeZoDataAdventureManagerWrap {
        
        /// <summary>
        /// Must run against a Lua state before Lua code can use AdventureManager objects there.
        /// RegisterFunc writes into the method, getter or setter table picked by METHOD_IDX,
        /// GETTER_IDX or SETTER_IDX, and those tables are only in place between BeginObjectRegister
        /// and EndObjectRegister. Any new registration line therefore has to sit between that pair.
        /// </summary>
        public static void __Register(IntPtr L) {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The last four numbers size the meta, method, getter and setter tables: 0 meta
			// entries, 28 methods, 18 getters and 16 setters, matching the RegisterFunc lines
			// below. If a member is added or removed, these counts should be changed with it.
			Utils.BeginObjectRegister(typeof(IxdeZo.Data.AdventureManager), L, translator, 0, 28, 18, 16);
			
			
			// Each Lua-visible name is bound to the static callback that forwards to the managed
			// method of the same name, so a Lua call mgr:InitLocalData() lands in
			// _m_InitLocalData.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitLocalData", _m_InitLocalData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitNewHeroData", _m_InitNewHeroData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitEventListener", _m_InitEventListener);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SaveAdventureData", _m_SaveAdventureData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadAdventureData", _m_LoadAdventureData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadAdventureDataFromServer", _m_LoadAdventureDataFromServer);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshData", _m_RefreshData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshCounter", _m_RefreshCounter);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SingleThrow", _m_SingleThrow);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TenThrow", _m_TenThrow);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SpecialThrow", _m_SpecialThrow);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTenThrowNums", _m_GetTenThrowNums);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckEnd", _m_CheckEnd);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "FinishEvent", _m_FinishEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BuyMissEvent", _m_BuyMissEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckAllMissedEvents", _m_CheckAllMissedEvents);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckQuestionReward", _m_CheckQuestionReward);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckFightReward", _m_CheckFightReward);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckBusinessRobReward", _m_CheckBusinessRobReward);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckBusinessPayReward", _m_CheckBusinessPayReward);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SendRefreshRequest", _m_SendRefreshRequest);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Server_SingleThrow", _m_Server_SingleThrow);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Server_TenThrow", _m_Server_TenThrow);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Server_SpecialThrow", _m_Server_SpecialThrow);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RecoverThrowTime", _m_RecoverThrowTime);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UseRecoverItem", _m_UseRecoverItem);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DragonWish", _m_DragonWish);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnServerMessage", _m_OnServerMessage);
			
			// Getters are registered for 18 properties, but only 16 of them get setters below.
			// CurMap and IsThrowTimeFull can be read from Lua, yet an assignment to them finds no
			// setter entry.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurMap", _g_get_CurMap);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsThrowTimeFull", _g_get_IsThrowTimeFull);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "MapList", _g_get_MapList);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "LeftThrowTime", _g_get_LeftThrowTime);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "TimeToNextRecover", _g_get_TimeToNextRecover);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "ThrowCounter", _g_get_ThrowCounter);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurGridId", _g_get_CurGridId);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurMapId", _g_get_CurMapId);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "CachedSingleResult", _g_get_CachedSingleResult);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "NextRecoverCost", _g_get_NextRecoverCost);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "DragonBallNum", _g_get_DragonBallNum);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "RecoverTimeToday", _g_get_RecoverTimeToday);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "ThrowTimeToday", _g_get_ThrowTimeToday);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "CachedTenResultList", _g_get_CachedTenResultList);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "CachedEventList", _g_get_CachedEventList);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "CachedTenThrowResult", _g_get_CachedTenThrowResult);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "EventGridTypes", _g_get_EventGridTypes);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "TotemGridTypes", _g_get_TotemGridTypes);
			
			// Setter names must match the property names used in Lua assignments, for example
			// mgr.LeftThrowTime = 5 is routed to _s_set_LeftThrowTime.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "MapList", _s_set_MapList);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "LeftThrowTime", _s_set_LeftThrowTime);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "TimeToNextRecover", _s_set_TimeToNextRecover);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "ThrowCounter", _s_set_ThrowCounter);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurGridId", _s_set_CurGridId);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurMapId", _s_set_CurMapId);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "CachedSingleResult", _s_set_CachedSingleResult);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "NextRecoverCost", _s_set_NextRecoverCost);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "DragonBallNum", _s_set_DragonBallNum);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "RecoverTimeToday", _s_set_RecoverTimeToday);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "ThrowTimeToday", _s_set_ThrowTimeToday);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "CachedTenResultList", _s_set_CachedTenResultList);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "CachedEventList", _s_set_CachedEventList);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "CachedTenThrowResult", _s_set_CachedTenThrowResult);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "EventGridTypes", _s_set_EventGridTypes);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "TotemGridTypes", _s_set_TotemGridTypes);
			
			
			// Closes the instance registration and passes null for every remaining hook, so no
			// extra indexer or base-type callbacks are attached beyond the named entries above.
			Utils.EndObjectRegister(typeof(IxdeZo.Data.AdventureManager), L, translator, null, null,
			    null, null, null);

			// Opens the class table with __CreateInstance as its constructor, 1 class-level field,
			// 0 static getters and 0 static setters. The 1 corresponds to the single
			// RegisterObject call that follows.
			Utils.BeginClassRegister(typeof(IxdeZo.Data.AdventureManager), L, __CreateInstance, 1, 0, 0);
			// Stores the System.Type of AdventureManager on the class table under the name
			// UnderlyingSystemType, so Lua code can reach the managed type object.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.AdventureManager));
			
			
			// Finishes the class table; after this, Lua can call the class to construct instances
			// through __CreateInstance.
			Utils.EndClassRegister(typeof(IxdeZo.Data.AdventureManager), L, translator);
        }
        
        /// <summary>
        /// Constructor callback used when Lua calls the class table. The attribute marks the static
        /// method as callable from native code, which ahead-of-time compiled platforms require for
        /// delegates handed to the Lua runtime.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L) {
            // Every callback starts by finding the translator bound to this Lua state, because
            // object handles on the Lua stack are only meaningful to the translator that pushed
            // them.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // A call from Lua such as AdventureManager() puts the class table itself in slot
                // 1, so a top of 1 means no real arguments were given. A call such as
                // AdventureManager(5) has a top of 2 and falls through to the invalid-arguments
                // error.
                if(XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    // Only the parameterless constructor is offered. The new object is pushed as
                    // the single return value, hence the return of 1.
                    IxdeZo.Data.AdventureManager gen_ret = new IxdeZo.Data.AdventureManager();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // A throwing constructor is reported as a Lua error carrying the exception text
                // after the "c# exception:" prefix, rather than letting the managed exception
                // cross into native code.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count does not match, giving Lua code a message that
            // names the constructor.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to IxdeZo.Data.AdventureManager constructor!");
            
        }
        
        /// <summary>
        /// Backs mgr:InitLocalData(). The colon form puts mgr in slot 1 and nothing else is read,
        /// and returning 0 tells Lua the call yields no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitLocalData(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// FastGetCSObj resolves slot 1 to the managed object and the cast assumes it is an
			// AdventureManager. Calling with a dot instead of a colon leaves slot 1 holding
			// something other than the manager.
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                    // The managed call runs inside the try, so any exception it throws is caught
                    // below and turned into a Lua error.
                    gen_to_be_invoked.InitLocalData(  );
                    
                return 0;
            } catch(System.Exception gen_e) {
                // The error text is "c# exception:" followed by the exception's string form, which
                // carries its type, message and stack trace.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:InitNewHeroData(); it takes no arguments besides the receiver in slot 1 and
        /// returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitNewHeroData(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                    gen_to_be_invoked.InitNewHeroData(  );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:InitEventListener(); like the other zero-argument methods it reads only slot 1
        /// and returns 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitEventListener(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                    // Calling this more than once simply repeats the managed call, because nothing
                    // on this side tracks whether it already ran.
                    gen_to_be_invoked.InitEventListener(  );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:SaveAdventureData(); it takes no arguments and returns no values, so Lua
        /// learns of a failure only through the raised error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SaveAdventureData(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                    gen_to_be_invoked.SaveAdventureData(  );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:LoadAdventureData(); the receiver in slot 1 is the only stack value used.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LoadAdventureData(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                    gen_to_be_invoked.LoadAdventureData(  );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:LoadAdventureDataFromServer(json), where the JsonData object is expected at
        /// slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LoadAdventureDataFromServer(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                // GetObject converts slot 2 using typeof(LitJson.JsonData) and the cast narrows
                // the object it returns. A Lua value of another type makes the conversion or the
                // cast throw, which the catch below reports.
                LitJson.JsonData _jsonData = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                
                
                    // The converted JsonData is handed on as-is, and no values are returned to
                    // Lua.
                    gen_to_be_invoked.LoadAdventureDataFromServer( _jsonData );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:RefreshData(); the receiver is the only input and the call returns nothing to
        /// Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RefreshData(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                    gen_to_be_invoked.RefreshData(  );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:RefreshCounter(); it takes no arguments, and any effect shows up only through
        /// properties such as ThrowCounter read later.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RefreshCounter(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                    gen_to_be_invoked.RefreshCounter(  );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:SingleThrow(). No result is pushed, so Lua has to read properties such as
        /// CachedSingleResult to see an outcome.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SingleThrow(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                    gen_to_be_invoked.SingleThrow(  );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:TenThrow(count); the colon call mgr:TenThrow(10) puts mgr in slot 1 and 10 in
        /// slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_TenThrow(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                // Slot 2 is read as an integer with no range check here, so the value reaches
                // TenThrow exactly as given: mgr:TenThrow(3) passes 3 despite the method's name.
                int count = LuaAPI.xlua_tointeger(L, 2);
                
                    gen_to_be_invoked.TenThrow( count );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:SpecialThrow(id), taking the integer id from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SpecialThrow(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                // The id is read with the same integer conversion as TenThrow's count; no
                // validation happens here, so whatever number Lua supplies is passed through.
                int id = LuaAPI.xlua_tointeger(L, 2);
                
                    gen_to_be_invoked.SpecialThrow( id );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:GetTenThrowNums(); unlike the void methods it returns one value to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetTenThrowNums(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                
                    // The int array is pushed through the translator as a single value, so Lua
                    // receives one result and the return count is 1.
                    int[] gen_ret = gen_to_be_invoked.GetTenThrowNums(  );
                    translator.Push(L, gen_ret);
                    
                return 1;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:CheckEnd(); the receiver is the only input and nothing is returned to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CheckEnd(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                    gen_to_be_invoked.CheckEnd(  );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:FinishEvent(evt), with the CachedAdvEvent at slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_FinishEvent(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                // Slot 2 is converted with typeof(CachedAdvEvent). Lua code would normally pass an
                // event object it got from C#, for example an element of the CachedEventList
                // property.
                IxdeZo.Data.CachedAdvEvent evt = (IxdeZo.Data.CachedAdvEvent)translator.GetObject(L, 2, typeof(IxdeZo.Data.CachedAdvEvent));
                
                    gen_to_be_invoked.FinishEvent( evt );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:BuyMissEvent(evt); it takes the same single CachedAdvEvent argument at slot 2
        /// as FinishEvent.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_BuyMissEvent(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                // Conversion and casting work as in FinishEvent: a mismatched slot 2 value ends in
                // the catch and becomes a Lua error.
                IxdeZo.Data.CachedAdvEvent evt = (IxdeZo.Data.CachedAdvEvent)translator.GetObject(L, 2, typeof(IxdeZo.Data.CachedAdvEvent));
                
                    gen_to_be_invoked.BuyMissEvent( evt );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:CheckAllMissedEvents(); no arguments beyond the receiver, and no values
        /// returned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CheckAllMissedEvents(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                    gen_to_be_invoked.CheckAllMissedEvents(  );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:CheckQuestionReward(questionId, info), the only wrapper here that reads two
        /// arguments and also returns a value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CheckQuestionReward(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                // For mgr:CheckQuestionReward("q1", info), slot 2 holds "q1" and is read as a
                // string by lua_tostring.
                string questionId = LuaAPI.lua_tostring(L, 2);
                // Slot 3 holds the question info and is converted with typeof(AdvQuestionInfo).
                // The order of the two reads mirrors the parameter order of the managed method.
                IxdeZo.Data.AdvQuestionInfo adventureQuestionInfo = (IxdeZo.Data.AdvQuestionInfo)translator.GetObject(L, 3, typeof(IxdeZo.Data.AdvQuestionInfo));
                
                    // The CommonRewardData result is pushed as the single return value, hence the
                    // return of 1.
                    IxdeZo.Data.CommonRewardData gen_ret = gen_to_be_invoked.CheckQuestionReward( questionId, adventureQuestionInfo );
                    translator.Push(L, gen_ret);
                    
                return 1;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:CheckFightReward(result), converting slot 2 to a FightResult and returning one
        /// CommonRewardData to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CheckFightReward(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                IxdeZo.Data.FightResult result = (IxdeZo.Data.FightResult)translator.GetObject(L, 2, typeof(IxdeZo.Data.FightResult));
                
                    // Whatever the managed method returns, including a null reward, is pushed
                    // unchanged through the translator.
                    IxdeZo.Data.CommonRewardData gen_ret = gen_to_be_invoked.CheckFightReward( result );
                    translator.Push(L, gen_ret);
                    
                return 1;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:CheckBusinessRobReward(); it reads no arguments but returns one
        /// CommonRewardData value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CheckBusinessRobReward(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                
                    // The result is pushed without inspection, and the return of 1 tells Lua
                    // exactly one value sits on top of the stack.
                    IxdeZo.Data.CommonRewardData gen_ret = gen_to_be_invoked.CheckBusinessRobReward(  );
                    translator.Push(L, gen_ret);
                    
                return 1;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:CheckBusinessPayReward(); it has the same shape as the rob-reward wrapper,
        /// with no arguments and one pushed result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CheckBusinessPayReward(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                
                    IxdeZo.Data.CommonRewardData gen_ret = gen_to_be_invoked.CheckBusinessPayReward(  );
                    translator.Push(L, gen_ret);
                    
                return 1;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:SendRefreshRequest(); the call returns nothing to Lua, so any answer has to
        /// arrive by other means, such as OnServerMessage.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SendRefreshRequest(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                    gen_to_be_invoked.SendRefreshRequest(  );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:Server_SingleThrow(); it takes no arguments and returns no values, matching
        /// the plain SingleThrow wrapper.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Server_SingleThrow(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                    gen_to_be_invoked.Server_SingleThrow(  );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:Server_TenThrow(). Unlike TenThrow, it reads no count from slot 2, so any
        /// extra argument Lua passes is ignored.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Server_TenThrow(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                    gen_to_be_invoked.Server_TenThrow(  );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:Server_SpecialThrow(id), mirroring SpecialThrow with an integer id at slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Server_SpecialThrow(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                // The id is read without a type check, so it is passed on exactly as Lua supplied
                // it.
                int id = LuaAPI.xlua_tointeger(L, 2);
                
                    gen_to_be_invoked.Server_SpecialThrow( id );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:RecoverThrowTime(); the receiver is the only input and nothing is returned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RecoverThrowTime(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                    gen_to_be_invoked.RecoverThrowTime(  );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:UseRecoverItem(); no arguments and no results, so the effect is visible only
        /// through properties such as LeftThrowTime.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UseRecoverItem(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                    gen_to_be_invoked.UseRecoverItem(  );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:DragonWish(); it reads only the receiver, and Lua can inspect DragonBallNum
        /// afterwards.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DragonWish(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                    gen_to_be_invoked.DragonWish(  );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs mgr:OnServerMessage(method, data), taking a string at slot 2 and a JsonData at
        /// slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnServerMessage(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
            try {
                // For mgr:OnServerMessage("name", json), slot 2 supplies the method string that
                // the managed side receives as its first parameter.
                string method = LuaAPI.lua_tostring(L, 2);
                // Slot 3 is converted with typeof(LitJson.JsonData), the same conversion that
                // LoadAdventureDataFromServer uses for its payload.
                LitJson.JsonData data = (LitJson.JsonData)translator.GetObject(L, 3, typeof(LitJson.JsonData));
                
                    gen_to_be_invoked.OnServerMessage( method, data );
                    
                return 0;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Getter behind reads of mgr.CurMap. xLua calls it with the object in slot 1, and it
        /// pushes one value and returns 1. Here the FastGetCSObj lookup sits inside the try, so a
        /// failing lookup is also reported as a Lua error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurMap(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                // The property value is pushed through the translator, so its managed type decides
                // how it appears in Lua.
                translator.Push(L, gen_to_be_invoked.CurMap);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.IsThrowTimeFull, a read-only property with no setter registered.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsThrowTimeFull(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                // The bool is pushed as a native Lua boolean, so Lua sees true or false directly
                // rather than a wrapped object.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsThrowTimeFull);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.MapList, whose type, as the setter shows, is Dictionary&lt;int,
        /// AdventureMap&gt;. The dictionary object itself is pushed, not a Lua table built from it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MapList(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.MapList);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.LeftThrowTime, an ObscuredInt property, pushed through the translator
        /// like the other non-bool getters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LeftThrowTime(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LeftThrowTime);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.TimeToNextRecover, an ObscuredFloat property according to its setter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_TimeToNextRecover(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TimeToNextRecover);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.ThrowCounter, which pushes the FensaVel.Helper.TimeCounter object held by
        /// the manager.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ThrowCounter(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ThrowCounter);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.CurGridId, an ObscuredInt; it pushes one value and returns 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurGridId(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CurGridId);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.CurMapId, an ObscuredInt, read the same way as CurGridId.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurMapId(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CurMapId);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.CachedSingleResult, a ThrowResult object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CachedSingleResult(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CachedSingleResult);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.NextRecoverCost, an ObscuredInt property.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_NextRecoverCost(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.NextRecoverCost);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.DragonBallNum, an ObscuredInt property that Lua code can read after
        /// DragonWish.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_DragonBallNum(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.DragonBallNum);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.RecoverTimeToday, an ObscuredInt property.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_RecoverTimeToday(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.RecoverTimeToday);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.ThrowTimeToday, an ObscuredInt property.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ThrowTimeToday(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ThrowTimeToday);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.CachedTenResultList, whose type is List&lt;ThrowResult&gt;; the list
        /// object is pushed as one value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CachedTenResultList(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CachedTenResultList);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.CachedEventList, a List&lt;CachedAdvEvent&gt;. Its elements are the kind
        /// of object FinishEvent and BuyMissEvent expect at slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CachedEventList(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CachedEventList);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.CachedTenThrowResult, a List&lt;BaseThrowResult&gt;, which is a separate
        /// property from CachedTenResultList.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CachedTenThrowResult(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CachedTenThrowResult);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.EventGridTypes, a List&lt;AdvGridType&gt;.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_EventGridTypes(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.EventGridTypes);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.TotemGridTypes, also a List&lt;AdvGridType&gt;; it is the last of the 18
        /// getters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_TotemGridTypes(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TotemGridTypes);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Setter run for mgr.MapList = value in Lua: slot 1 holds the object and slot 2 the new
        /// value. It returns 0 because an assignment yields nothing to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MapList(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                // Slot 2 is converted with typeof(Dictionary<int, AdventureMap>) and replaces the
                // whole property value, rather than merging entries into the existing dictionary.
                gen_to_be_invoked.MapList = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.AdventureMap>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.AdventureMap>));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.LeftThrowTime. The ObscuredInt setters share this two-step pattern: read
        /// slot 2 into a typed local, then assign it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_LeftThrowTime(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                // translator.Get with an out parameter fills an ObscuredInt directly from slot 2,
                // instead of going through GetObject with an object result and a later cast.
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				// The cast names the same type as the local, so it does not change the value; the
				// assignment runs the property's own setter.
				gen_to_be_invoked.LeftThrowTime = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.TimeToNextRecover, which reads slot 2 into an ObscuredFloat.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_TimeToNextRecover(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                // Same out-parameter read as the ObscuredInt setters, but for the float variant of
                // the type.
                CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.TimeToNextRecover = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.ThrowCounter; slot 2 is converted with typeof(TimeCounter) and the result
        /// is cast before assignment.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ThrowCounter(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                // A Lua value that cannot become a TimeCounter makes the conversion or cast throw,
                // which is reported through the catch.
                gen_to_be_invoked.ThrowCounter = (FensaVel.Helper.TimeCounter)translator.GetObject(L, 2, typeof(FensaVel.Helper.TimeCounter));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.CurGridId, an ObscuredInt read from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CurGridId(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.CurGridId = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.CurMapId, following the same read-then-assign steps as CurGridId.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CurMapId(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.CurMapId = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.CachedSingleResult, converting slot 2 with typeof(ThrowResult).
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CachedSingleResult(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CachedSingleResult = (IxdeZo.Data.ThrowResult)translator.GetObject(L, 2, typeof(IxdeZo.Data.ThrowResult));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.NextRecoverCost, an ObscuredInt read from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_NextRecoverCost(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.NextRecoverCost = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.DragonBallNum, an ObscuredInt; for mgr.DragonBallNum = 7, slot 2 holds 7
        /// when this runs.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_DragonBallNum(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.DragonBallNum = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.RecoverTimeToday, an ObscuredInt read from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_RecoverTimeToday(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.RecoverTimeToday = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.ThrowTimeToday, an ObscuredInt read from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ThrowTimeToday(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.ThrowTimeToday = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.CachedTenResultList, converting slot 2 with
        /// typeof(List&lt;ThrowResult&gt;) and replacing the list reference.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CachedTenResultList(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CachedTenResultList = (System.Collections.Generic.List<IxdeZo.Data.ThrowResult>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.ThrowResult>));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.CachedEventList, converting slot 2 with
        /// typeof(List&lt;CachedAdvEvent&gt;).
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CachedEventList(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CachedEventList = (System.Collections.Generic.List<IxdeZo.Data.CachedAdvEvent>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.CachedAdvEvent>));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.CachedTenThrowResult, whose element type is BaseThrowResult rather than
        /// ThrowResult, so the conversion uses that list type.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CachedTenThrowResult(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CachedTenThrowResult = (System.Collections.Generic.List<IxdeZo.Data.BaseThrowResult>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.BaseThrowResult>));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.EventGridTypes, converting slot 2 with typeof(List&lt;AdvGridType&gt;).
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_EventGridTypes(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.EventGridTypes = (System.Collections.Generic.List<IxdeZo.Data.AdvGridType>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.AdvGridType>));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.TotemGridTypes, the last of the 16 setters; it uses the same list type as
        /// EventGridTypes.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_TotemGridTypes(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
    			IxdeZo.Data.AdventureManager gen_to_be_invoked = (IxdeZo.Data.AdventureManager)translator.FastGetCSObj(L, 1);
                // The converted list replaces the property value whole, and the return of 0 below
                // tells Lua the assignment produced no values.
                gen_to_be_invoked.TotemGridTypes = (System.Collections.Generic.List<IxdeZo.Data.AdvGridType>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.AdvGridType>));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
