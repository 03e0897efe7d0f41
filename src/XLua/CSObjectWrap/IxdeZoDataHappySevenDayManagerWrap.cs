/*
 * Lets Lua scripts create and drive `IxdeZo.Data.HappySevenDayManager` objects. `__Register` fills
 * the per-instance method, getter and setter tables on a Lua state, and builds a class table whose
 * constructor is `__CreateInstance`. Each callback finds the `ObjectTranslator` for the incoming
 * state and takes the target object from stack slot 1 and any argument from slot 2. It then
 * forwards to the C# member and returns how many values it pushed back to Lua. C# exceptions
 * become Lua errors carrying the exception text. `__Register` must run on a state before scripts
 * can reach any of these members.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static callbacks and no fields, so every call resolves its translator and target
    /// afresh from the state pointer it is given.
    /// </summary>
    public class IxdeZoDataHappySevenDayManagerWrap
    {
        /// <summary>
        /// Run once per Lua state before scripts use the type. The object half describes what an
        /// instance exposes; the class half describes the table scripts call to construct one.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The trailing numbers are the counts of entries registered below: 0 metamethods, 11
            // methods, 10 getters and 7 setters. Keep them in step when a RegisterFunc line is
            // added or removed.
            Utils.BeginObjectRegister(typeof(IxdeZo.Data.HappySevenDayManager), L, translator, 0, 11, 10, 7);
            
            // The string is the name scripts use, as in mgr:Save(). It is separate from the
            // callback's C# name, so what Lua sees changes only when this string changes.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitEventListener", _m_InitEventListener);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshHappySeven", _m_RefreshHappySeven);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AskServerForReward", _m_AskServerForReward);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitNewHeroData", _m_InitNewHeroData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitLocalData", _m_InitLocalData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshData", _m_RefreshData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ReceiveTask", _m_ReceiveTask);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAllReward", _m_GetAllReward);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Save", _m_Save);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Load", _m_Load);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadFromServer", _m_LoadFromServer);
            // Ten readable properties. ReceiveTime, EndReceiveTime and TaskReceiveNum appear only
            // here and not among the setters, so Lua can read them but has no entry for assigning
            // them.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RegisterTime", _g_get_RegisterTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ReceiveTime", _g_get_ReceiveTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EndReceiveTime", _g_get_EndReceiveTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TaskReceiveNum", _g_get_TaskReceiveNum);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "OpenDay", _g_get_OpenDay);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HappySevenRewardID", _g_get_HappySevenRewardID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsActivityClose", _g_get_IsActivityClose);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsSevenDayClose", _g_get_IsSevenDayClose);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HappySevenKeys", _g_get_HappySevenKeys);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AllHappySevenActivityInfo", _g_get_AllHappySevenActivityInfo);
            // Seven writable properties, each also registered as a getter above.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "RegisterTime", _s_set_RegisterTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "OpenDay", _s_set_OpenDay);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "HappySevenRewardID", _s_set_HappySevenRewardID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsActivityClose", _s_set_IsActivityClose);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsSevenDayClose", _s_set_IsSevenDayClose);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "HappySevenKeys", _s_set_HappySevenKeys);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AllHappySevenActivityInfo", _s_set_AllHappySevenActivityInfo);
            
            
			// Closes the instance tables. The nulls pass no extra indexer, new-indexer or
			// base-type handlers, so the names registered above are the only members this call
			// adds.
			Utils.EndObjectRegister(typeof(IxdeZo.Data.HappySevenDayManager), L, translator, null, null,
			    null, null, null);

            // `__CreateInstance` becomes the constructor. The counts are 1 class-level field
            // (UnderlyingSystemType, set below), 0 static getters and 0 static setters.
            Utils.BeginClassRegister(typeof(IxdeZo.Data.HappySevenDayManager), L, __CreateInstance, 1, 0, 0);
            // Lets scripts reach the manager's System.Type from the class table under the name
            // UnderlyingSystemType.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.HappySevenDayManager));
			
            // Ends the class-table build; after this, scripts can construct the type and read the
            // field set above.
            Utils.EndClassRegister(typeof(IxdeZo.Data.HappySevenDayManager), L, translator);
        }

        /// <summary>
        /// Constructor callback. Only the no-argument form is accepted; any other call falls
        /// through to the invalid-arguments error at the end.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // When Lua calls the class table, the table itself arrives as argument 1. A top of
                // 1 therefore means the script passed nothing, e.g. Manager(). Manager(5) gives a
                // top of 2 and is rejected.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    IxdeZo.Data.HappySevenDayManager obj = new IxdeZo.Data.HappySevenDayManager();
                    // Pushing hands the new object to the translator, and Lua gets a userdata that
                    // refers to it.
                    translator.Push(L, obj);
                    
                    
                    // One value, the new instance, is left on the stack for the caller.
                    return 1;
                }
                
            }
            catch(Exception e)
            {
                // A throwing constructor is turned into a Lua error whose text includes the C#
                // exception, so the script sees a failure instead of a nil result.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Reached for every argument count other than one; the message names the type so the
            // failing script call is identifiable.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.HappySevenDayManager constructor!");
            
        }
        
        
        /// <summary>
        /// Instance-method callbacks share one shape: fetch the target from slot 1, call the
        /// member, and return the number of results pushed. This method takes no arguments and
        /// returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitEventListener(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The target lookup sits before the try block, so only exceptions raised by the call
            // itself are converted into Lua errors here.
            IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
            try {
                
                    gen_to_be_invoked.InitEventListener(  );
                    
                    
                    
                    // Zero results: the C# method is void, so the Lua call evaluates to nothing.
                    return 0;
                
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards a colon call such as mgr:RefreshHappySeven() with no arguments and returns no
        /// values to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RefreshHappySeven(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
            try {
                
                    gen_to_be_invoked.RefreshHappySeven(  );
                    
                    
                    
                    return 0;
                
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards AskServerForReward with no arguments; anything the manager does with a server
        /// reply happens on the C# side, and the Lua call itself returns no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AskServerForReward(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
            try {
                
                    gen_to_be_invoked.AskServerForReward(  );
                    
                    
                    
                    return 0;
                
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards InitNewHeroData with no arguments and no Lua results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitNewHeroData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
            try {
                
                    gen_to_be_invoked.InitNewHeroData(  );
                    
                    
                    
                    return 0;
                
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards InitLocalData with no arguments and no Lua results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitLocalData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
            try {
                
                    gen_to_be_invoked.InitLocalData(  );
                    
                    
                    
                    return 0;
                
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards RefreshData with no arguments and no Lua results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RefreshData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
            try {
                
                    gen_to_be_invoked.RefreshData(  );
                    
                    
                    
                    return 0;
                
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// The only method here besides LoadFromServer that reads a second argument: the task to
        /// hand to the manager.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ReceiveTask(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
            try {
                
                    // Slot 2 is converted through the translator to BaseTaskInfo. The explicit
                    // cast throws if the object is of another type, and the catch below turns that
                    // into a Lua error.
                    IxdeZo.Data.BaseTaskInfo _task = (IxdeZo.Data.BaseTaskInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.BaseTaskInfo));
                    
                    gen_to_be_invoked.ReceiveTask( _task );
                    
                    
                    
                    return 0;
                
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards GetAllReward with no arguments and no Lua results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAllReward(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
            try {
                
                    gen_to_be_invoked.GetAllReward(  );
                    
                    
                    
                    return 0;
                
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards Save with no arguments; Lua receives no status value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Save(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
            try {
                
                    gen_to_be_invoked.Save(  );
                    
                    
                    
                    return 0;
                
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards Load with no arguments; Lua receives no status value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Load(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
            try {
                
                    gen_to_be_invoked.Load(  );
                    
                    
                    
                    return 0;
                
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Passes the JSON object in slot 2 straight to the manager.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadFromServer(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
            try {
                
                    // Converts slot 2 to a `LitJson.JsonData`. A Lua value the translator cannot
                    // map to that type fails the cast and is reported as a Lua error.
                    LitJson.JsonData data = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.LoadFromServer( data );
                    
                    
                    
                    return 0;
                
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Getter callbacks fetch the target inside the try block, so a bad self argument is also
        /// reported as a Lua error rather than escaping.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RegisterTime(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
                // The translator chooses how the DateTime is represented in Lua; this getter does
                // no formatting of its own.
                translator.Push(L, gen_to_be_invoked.RegisterTime);
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Every getter leaves exactly one value on the stack.
            return 1;
        }
        
        
        /// <summary>
        /// Setter callbacks read the new value from slot 2 and assign it; slot 1 is the instance
        /// being changed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RegisterTime(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
                System.DateTime gen_value;
                // The out parameter is filled by the translator's DateTime conversion. A value it
                // cannot convert raises an exception, which the catch turns into a Lua error
                // before anything is assigned.
                translator.Get<System.DateTime>(L, 2, out gen_value);
				gen_to_be_invoked.RegisterTime = gen_value;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters return no values to Lua.
            return 0;
        }
        
        /// <summary>
        /// Read-only from Lua; no setter is registered for this name.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ReceiveTime(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ReceiveTime);
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Read-only from Lua; no setter is registered for this name.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_EndReceiveTime(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.EndReceiveTime);
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Read-only from Lua; no setter is registered for this name.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TaskReceiveNum(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TaskReceiveNum);
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Pushes the property as the ObscuredInt struct through the translator. Whether Lua sees a
        /// plain number depends on how that type is mapped in the translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_OpenDay(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.OpenDay);
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Both integer-style setters read their argument as ObscuredInt, so the Lua value must be
        /// convertible to that struct, not just to int.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_OpenDay(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;
                translator.Get<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(L, 2, out gen_value);
				gen_to_be_invoked.OpenDay = gen_value;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Same pattern as the OpenDay getter, for the reward identifier.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_HappySevenRewardID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.HappySevenRewardID);
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Same ObscuredInt conversion as the OpenDay setter, then assignment through the property.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_HappySevenRewardID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;
                translator.Get<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(L, 2, out gen_value);
				gen_to_be_invoked.HappySevenRewardID = gen_value;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Booleans go through `lua_pushboolean` directly, so Lua receives a native true or false
        /// rather than a userdata.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IsActivityClose(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsActivityClose);
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_IsActivityClose(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
                bool gen_value;
                // `lua_toboolean` follows Lua truthiness. Only nil and false become false, so
                // passing 0 or an empty string sets the flag to true, and omitting the argument
                // sets it to false.
                gen_value = LuaAPI.lua_toboolean(L, 2);
				gen_to_be_invoked.IsActivityClose = gen_value;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Returns the flag as a native Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IsSevenDayClose(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsSevenDayClose);
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_IsSevenDayClose(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
                bool gen_value;
                // Same truthiness rule as the IsActivityClose setter: any value except nil or
                // false sets the flag to true.
                gen_value = LuaAPI.lua_toboolean(L, 2);
				gen_to_be_invoked.IsSevenDayClose = gen_value;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Returns the collection object itself, not a Lua table copy. Changes a script makes to it
        /// through C# methods act on the object the manager holds.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_HappySevenKeys(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.HappySevenKeys);
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_HappySevenKeys(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
                // Replaces the whole set with the object in slot 2. The cast requires that exact
                // HashSet type from BouncyCastle's collections, not the System.Collections.Generic
                // one.
                gen_to_be_invoked.HappySevenKeys = (Org.BouncyCastle.Utilities.Collections.HashSet)translator.GetObject(L, 2, typeof(Org.BouncyCastle.Utilities.Collections.HashSet));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Returns the activity list as a C# object for scripts to index or iterate through the
        /// translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_AllHappySevenActivityInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AllHappySevenActivityInfo);
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_AllHappySevenActivityInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HappySevenDayManager gen_to_be_invoked = (IxdeZo.Data.HappySevenDayManager)translator.FastGetCSObj(L, 1);
                // Assignment replaces the manager's list reference outright; entries in the old
                // list are not merged into the new one.
                gen_to_be_invoked.AllHappySevenActivityInfo = (System.Collections.Generic.List<IxdeZo.Data.HappySevenActivityInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.HappySevenActivityInfo>));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
