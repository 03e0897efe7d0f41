/*
 * Exposes IxdeZo.Data.StageManager objects to Lua through xLua by registering static callbacks
 * that Lua reaches by member name. __Register builds the instance tables of methods, getters and
 * setters, then the class table whose constructor is __CreateInstance. Each callback looks up the
 * ObjectTranslator for the calling Lua state and reads the receiver from stack slot 1 and any
 * argument from slot 2. It converts those values to C# types, calls the matching StageManager
 * member and pushes any result back. The wrapper declares no fields, so all state lives on the
 * StageManager instances.
 */
using System;
using XLua;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Binds IxdeZo.Data.StageManager to Lua: eleven instance methods, six readable members and
    /// five writable ones, with CurrentStage read-only. Every callback returns the number of values
    /// it leaves on the Lua stack, and any C# exception is turned into a Lua error instead of
    /// crossing the native boundary.
    /// </summary>
    public class IxdeZoDataStageManagerWrap 
    {
		/// <summary>
		/// Must run against a Lua state before scripts touch StageManager. The object tables are
		/// opened, filled and closed first, then the class table. Each name string is the key Lua
		/// code uses, so renaming a string here changes the Lua-side API without touching the C#
		/// member.
		/// </summary>
		public static void __Register(RealStatePtr L)
        {
			// Callbacks receive only the raw state pointer, so the translator that maps between
			// Lua values and C# objects is fetched per state from the pool.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(IxdeZo.Data.StageManager);
			// The trailing numbers are the sizes of the tables about to be filled: 0 metamethods,
			// 11 methods, 6 getters and 5 setters. They match the registrations below and should
			// be updated together when a member is added or removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 11, 6, 5);
			
			
            // All eleven methods are registered under METHOD_IDX, so Lua calls them with colon
            // syntax, for example mgr:Refresh(), which puts mgr in slot 1.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitLocalData", _m_InitLocalData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitEventListener", _m_InitEventListener);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitNewHeroData", _m_InitNewHeroData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DataEventHandler", _m_DataEventHandler);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Refresh", _m_Refresh);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetStageData", _m_SetStageData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateStageData", _m_UpdateStageData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnStageClear", _m_OnStageClear);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRush", _m_OnRush);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GotoNextStage", _m_GotoNextStage);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetStageChest", _m_GetStageChest);
            
			
			// Getters take only the receiver and push exactly one value.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentStage", _g_get_CurrentStage);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "StageInfoList", _g_get_StageInfoList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurDropList", _g_get_CurDropList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "StageChestRewardList", _g_get_StageChestRewardList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mKilledInStage", _g_get_mKilledInStage);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isAutoChallenge", _g_get_isAutoChallenge);
            
			// Setters are paired by name with the getters above. A name with a getter but no
			// setter here can be read from Lua but not assigned.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "StageInfoList", _s_set_StageInfoList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurDropList", _s_set_CurDropList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "StageChestRewardList", _s_set_StageChestRewardList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mKilledInStage", _s_set_mKilledInStage);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isAutoChallenge", _s_set_isAutoChallenge);
            
			// Closes the instance tables and passes null for the extra index and new-index
			// handlers, base type and array accessors, so only the members registered above are
			// reachable on instances.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // The 1 is the number of class-level fields, matching the single UnderlyingSystemType
		    // entry below. The two zeros mean no static getters or setters.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            // Lets Lua read the System.Type of StageManager from the class table.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", type);
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		/// <summary>
		/// The attribute marks the method as callable from native Lua code under ahead-of-time
		/// compilation. Every callback in this class carries it for the same reason.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                // When Lua calls the class, for example CS.IxdeZo.Data.StageManager(), the class
                // table itself sits in slot 1, so a top of 1 means no constructor arguments were
                // given. Passing one argument makes the top 2 and falls through to the
                // invalid-arguments error below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    IxdeZo.Data.StageManager gen_ret = new IxdeZo.Data.StageManager();
					translator.Push(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(Exception gen_e) 
            {
                // The exception text, including its stack trace from ToString, is carried into the
                // Lua error message.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count did not match the parameterless constructor.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.StageManager constructor!");
            
        }
		
		
		
		
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitLocalData(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // The receiver is read from slot 1. A call made with a dot instead of a colon
			    // would leave some other value there.
			    IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                
                
                    
                    gen_to_be_invoked.InitLocalData(  );
                    
                    
                    
                    // Returning 0 tells Lua the call produced no results, because InitLocalData
                    // returns void.
                    return 0;
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Same shape as _m_InitLocalData: no arguments beyond the receiver and no results.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitEventListener(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                
                
                    
                    gen_to_be_invoked.InitEventListener(  );
                    
                    
                    
                    return 0;
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Same shape as _m_InitLocalData: no arguments beyond the receiver and no results.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitNewHeroData(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                
                
                    
                    gen_to_be_invoked.InitNewHeroData(  );
                    
                    
                    
                    return 0;
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DataEventHandler(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
            try {
                
            
                
                {
                    // A Lua number in slot 2 is converted to its text form; other values go
                    // through Lua's string conversion.
                    string eventName = LuaAPI.lua_tostring(L, 2);
                    // A nil argument becomes null, and the cast on null succeeds. A value the
                    // translator returns as another type makes the cast throw, and the catch below
                    // turns that into a Lua error.
                    System.Collections.Hashtable param = (System.Collections.Hashtable)translator.GetObject(L, 3, typeof(System.Collections.Hashtable));
                    
                    // Both arguments are passed straight through. The wrapper adds no checks on
                    // the event name or the table.
                    gen_to_be_invoked.DataEventHandler( eventName, param );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Same shape as _m_InitLocalData: no arguments beyond the receiver and no results.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Refresh(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                
                
                    
                    gen_to_be_invoked.Refresh(  );
                    
                    
                    
                    return 0;
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetStageData(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
            try {
                
            
                
                {
                    // Slot 2 is read with Lua's integer conversion, so a value that cannot be
                    // converted arrives as 0 rather than raising an error here.
                    int stageId = LuaAPI.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.SetStageData( stageId );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Same shape as _m_InitLocalData: no arguments beyond the receiver and no results.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UpdateStageData(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                
                
                    
                    gen_to_be_invoked.UpdateStageData(  );
                    
                    
                    
                    return 0;
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnStageClear(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                
                
                    
                    // The bool result is pushed as a Lua boolean, so Lua sees true or false and
                    // never nil.
                    bool gen_ret = gen_to_be_invoked.OnStageClear(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        
                    
                    
                    
                    // One result is on the stack, the boolean pushed above.
                    return 1;
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnRush(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
            try {
                
            
                
                {
                    // The StageInfo comes from slot 2. Nil becomes null and is handed to OnRush as
                    // is.
                    IxdeZo.Data.StageInfo info = (IxdeZo.Data.StageInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.StageInfo));
                    
                        bool gen_ret = gen_to_be_invoked.OnRush( info );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    // One result is on the stack, the boolean returned by OnRush.
                    return 1;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Same shape as _m_InitLocalData: no arguments beyond the receiver and no results.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GotoNextStage(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
            try {
                
                
                
                
                    
                    gen_to_be_invoked.GotoNextStage(  );
                    
                    
                    
                    return 0;
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetStageChest(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
            try {
                
            
                
                {
                    // Same conversion as in _m_OnRush. GetStageChest returns void, so nothing is
                    // pushed back.
                    IxdeZo.Data.StageInfo stageInfo = (IxdeZo.Data.StageInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.StageInfo));
                    
                    gen_to_be_invoked.GetStageChest( stageInfo );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
		
        
		
        
        /// <summary>
        /// Unlike the method callbacks, getters and setters fetch the receiver inside the try
        /// block, so a failure while reading slot 1 is also reported as a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentStage(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
                    
			
                // Push chooses the Lua representation from the runtime value of CurrentStage.
                translator.Push(L, gen_to_be_invoked.CurrentStage);
			    
                        
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // The return sits after the try block and is reached only when the push succeeded,
            // reporting one value.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_StageInfoList(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
                    
			
                // The list object is pushed through the translator, so Lua sees the C# list rather
                // than a Lua table built from it.
                translator.Push(L, gen_to_be_invoked.StageInfoList);
			    
                        
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CurDropList(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
                    
			
                translator.Push(L, gen_to_be_invoked.CurDropList);
			    
                        
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_StageChestRewardList(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
                    
			
                translator.Push(L, gen_to_be_invoked.StageChestRewardList);
			    
                        
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_mKilledInStage(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
                    
			
                // mKilledInStage is an int and is pushed as a Lua integer. Changing that number in
                // Lua does not touch the field; Lua code must assign through the setter.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.mKilledInStage);
			    
                        
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_isAutoChallenge(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
                    
			
                // Pushed as a Lua boolean. Like the integer getter, later edits to the Lua value
                // do not reach the field.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isAutoChallenge);
			    
                        
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
		
        
        
        
        /// <summary>
        /// Setters read the new value from slot 2, with the receiver in slot 1, and return 0
        /// because assignment yields no Lua results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_StageInfoList(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
			    // Assigning nil stores null in StageInfoList. A value the translator cannot turn
			    // into a List of StageInfo makes the cast throw, which is reported as a Lua error
			    // and leaves the field unchanged.
			    gen_to_be_invoked.StageInfoList = (List<IxdeZo.Data.StageInfo>)translator.GetObject(L, 2, typeof(List<IxdeZo.Data.StageInfo>));
			    
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CurDropList(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
			    // Same rule as StageInfoList: nil stores null, and an unconvertible value leaves
			    // CurDropList unchanged.
			    gen_to_be_invoked.CurDropList = (List<IxdeZo.Data.EquipInfo>)translator.GetObject(L, 2, typeof(List<IxdeZo.Data.EquipInfo>));
			    
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_StageChestRewardList(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
			    // Same rule as StageInfoList: nil stores null, and an unconvertible value leaves
			    // StageChestRewardList unchanged.
			    gen_to_be_invoked.StageChestRewardList = (List<IxdeZo.Data.StageChestInfo>)translator.GetObject(L, 2, typeof(List<IxdeZo.Data.StageChestInfo>));
			    
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_mKilledInStage(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
			    // Uses the same integer conversion as SetStageData, so assigning a non-numeric
			    // value sets the count to 0 instead of failing.
			    gen_to_be_invoked.mKilledInStage = LuaAPI.xlua_tointeger(L, 2);
			    
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_isAutoChallenge(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.StageManager gen_to_be_invoked = (IxdeZo.Data.StageManager)translator.FastGetCSObj(L, 1);
			    // Uses Lua truthiness: only nil and false give false. For example, assigning 0
			    // from Lua sets isAutoChallenge to true.
			    gen_to_be_invoked.isAutoChallenge = LuaAPI.lua_toboolean(L, 2);
			    
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Zero results, as with every setter in this class.
            return 0;
        }
		
		
		
		
    }
}
