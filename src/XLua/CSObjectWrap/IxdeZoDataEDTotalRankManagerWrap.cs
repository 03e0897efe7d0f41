/*
 * Exposes one game data manager type to Lua scripts through xLua. Each static callback reads its
 * arguments from the Lua stack by position, converts them with the ObjectTranslator found for that
 * Lua state, calls the matching member on the manager and pushes any result back. __Register ties
 * the callbacks together: it fills the instance method, getter and setter tables, then builds the
 * class table whose call handler is __CreateInstance, so it has to run before Lua code uses this
 * type. The callbacks keep no state of their own. In every instance callback, stack index 1 holds
 * the manager being acted on.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
	using System.Collections.Generic;
	using UnityEngine;
	using Object = UnityEngine.Object;
    using LuaAPI = XLua.LuaDLL.Lua;
    using RealStatePtr = System.IntPtr;
    
    /// <summary>
    /// Binds IxdeZo.Data.EDTotalRankManager to Lua as userdata, with 20 instance methods, 17
    /// property getters and 16 property setters. Every callback returns the count of values it
    /// leaves on the Lua stack, and turns any C# exception into a Lua error instead of letting it
    /// cross the native boundary.
    /// </summary>
    public class IxdeZoDataEDTotalRankManagerWrap 
    {
        
        /// <summary>
        /// Lua calls this handler when it calls the class table. The only accepted shape is a stack
        /// of exactly one value, and that reaches the manager's parameterless constructor. With any
        /// other count the if is skipped, nothing is built, and the invalid-arguments error at the
        /// end is raised.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            // A static native callback has no instance context, so each call looks up the
            // translator again from the state pointer. The translator does every conversion
            // between Lua values and C# objects in this callback.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    IxdeZo.Data.EDTotalRankManager gen_ret = new IxdeZo.Data.EDTotalRankManager();
                    // Push hands the new manager to Lua as a reference to the C# object. The
                    // return of 1 tells Lua that exactly this one value is the call's result.
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Concatenating the exception calls its ToString. The Lua error text therefore
                // carries the exception type, message and stack trace after the fixed prefix,
                // which helps when reading a failure from the script side.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // This line is reached only when the argument-count check fails. No manager has been
            // created at that point, so the error leaves nothing half-built.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.EDTotalRankManager constructor!");
            
        }
        
        /// <summary>
        /// Handler for the Lua method "Register". Self sits at index 1, so scripts must call it
        /// with colon syntax, as in mgr:Register(name), or pass the manager first. The event name
        /// comes from index 2. Nothing is pushed, so the Lua call yields no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // FastGetCSObj fetches the C# object behind the value at index 1. The explicit cast
            // then requires that object to be an EDTotalRankManager and throws
            // InvalidCastException otherwise.
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    // lua_tostring reads index 2 as text. A Lua number in that slot is turned into
                    // its string form by Lua's own conversion rules, so register(5) arrives as the
                    // name "5".
                    string _eventName = LuaAPI.lua_tostring(L, 2);
                    
                    // The converted name is passed through unchanged. Any check on empty or
                    // repeated names happens inside the manager, not in this callback.
                    gen_to_be_invoked.Register( _eventName );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handler for "Obsolete". It reads nothing past self, so any extra Lua arguments are
        /// silently ignored, and it returns no values to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Obsolete(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    // Any exception thrown inside the manager's Obsolete method is caught below
                    // and re-raised as a Lua error, so the script sees the failure as an ordinary
                    // Lua error.
                    gen_to_be_invoked.Obsolete(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handler for "EventHandler", which takes two arguments after self: an event name at index
        /// 2 and a data table at index 3. The arguments are read in stack order and passed in that
        /// same order.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EventHandler(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    string eventName = LuaAPI.lua_tostring(L, 2);
                    // GetObject asks the translator to turn the Lua value at index 3 into a
                    // Hashtable. The cast then fails with InvalidCastException, caught below, if
                    // the translator yields some other type.
                    System.Collections.Hashtable data = (System.Collections.Hashtable)translator.GetObject(L, 3, typeof(System.Collections.Hashtable));
                    
                    // The name and data pass straight through. How the manager branches on the
                    // event name is decided inside EventHandler, not by this callback.
                    gen_to_be_invoked.EventHandler( eventName, data );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handler for "InitLocalData". It takes no arguments past self and returns nothing to Lua.
        /// The order in which scripts call it relative to Load or InitEventListener is set by the
        /// manager, and nothing here enforces it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitLocalData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    // The manager's own method does all the work. This callback only resolves self
                    // and converts a thrown exception into a Lua error.
                    gen_to_be_invoked.InitLocalData(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handler for "InitEventListener". It takes no arguments and pushes no result. Calling it
        /// more than once runs the manager's method again each time, because this callback keeps no
        /// guard.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitEventListener(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.InitEventListener(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handler for "OnServerMessage". It takes two values after self: a command string at index
        /// 2 and a LitJson JsonData object at index 3. The JsonData must already be a C# object
        /// that the translator can hand back.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnServerMessage(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    // The command arrives as text. A number in this slot is converted by Lua to
                    // its string form before the manager sees it.
                    string _comm = LuaAPI.lua_tostring(L, 2);
                    // The translator converts index 3 into JsonData, and the cast rejects any
                    // other resulting type. Conversion failures surface to Lua through the catch
                    // block rather than as a native crash.
                    LitJson.JsonData data = (LitJson.JsonData)translator.GetObject(L, 3, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.OnServerMessage( _comm, data );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handler for "ResetRankData". It takes no arguments past self and returns nothing. Which
        /// of the rank lists it clears is decided by the manager, not by this callback.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ResetRankData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.ResetRankData(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handler for "GetPowerRank". Despite the name, the C# call's result is not pushed and 0
        /// is returned, so the Lua call yields nothing. Scripts read the data afterwards through
        /// the PowerRank field getter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetPowerRank(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    // Because no return value is taken here, any ranking data this method produces
                    // reaches Lua only through the matching field getter.
                    gen_to_be_invoked.GetPowerRank(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handler for "GetActivityPowerRank". It has the same no-argument, no-result shape as
        /// GetPowerRank. Lua reads the data afterwards through the ActivityPowerRank getter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetActivityPowerRank(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.GetActivityPowerRank(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handler for "GetStageRank". It takes no arguments past self and returns 0 values to Lua.
        /// The StageRank getter is how a script sees the resulting list.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetStageRank(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.GetStageRank(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handler for "GetBonusRank". It passes no arguments and returns no values. The BonusRank
        /// getter exposes what the manager holds afterwards.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetBonusRank(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.GetBonusRank(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handler for "GetPvpDamageRank". It takes no arguments and pushes nothing. The matching
        /// data is read through the PvpDamageRank getter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetPvpDamageRank(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.GetPvpDamageRank(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handler for "GetGuildPowerRank". It has the same shape as the other rank requests. Lua
        /// reads the data through the GuildTotalPowerRank and MyGuild getters rather than from this
        /// call.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetGuildPowerRank(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.GetGuildPowerRank(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handler for "InitNewHeroData". It takes only self and leaves nothing on the stack for
        /// Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitNewHeroData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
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
        
        /// <summary>
        /// Handler for "RefreshPowerFight". It takes no arguments past self, and any value the
        /// manager computes stays on the C# side.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RefreshPowerFight(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.RefreshPowerFight(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handler for "ResetPowerRankData". It takes no arguments and gives no result. It sits
        /// alongside ResetRankData as a separate Lua-callable entry point.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ResetPowerRankData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.ResetPowerRankData(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handler for "GetChestReward", with one argument after self: the chest at index 2.
        /// Scripts usually take such a value from the AllRankChestInfo getter's dictionary and pass
        /// it back here.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetChestReward(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    // The translator converts index 2 to a RankChestInfo. The cast fails with
                    // InvalidCastException, caught below, when the value is some other C# type.
                    IxdeZo.Data.RankChestInfo chest = (IxdeZo.Data.RankChestInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.RankChestInfo));
                    
                    gen_to_be_invoked.GetChestReward( chest );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handler for "Save". It takes no arguments and returns nothing. Where and how the data is
        /// stored is decided inside the manager.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Save(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.Save(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handler for "Load". It has no arguments and no results, and pairs with Save for the
        /// manager's own storage.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Load(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.Load(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handler for "LoadFromServer", with one JsonData argument at index 2. It differs from
        /// Load only in that the data source is supplied by the caller.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadFromServer(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    // As in OnServerMessage, the JSON has to reach this point as a
                    // translator-convertible JsonData object, and the cast guards the type.
                    LitJson.JsonData jsonData = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.LoadFromServer( jsonData );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        /// <summary>
        /// Getter for the TotalPowerRefreshTime field; Lua passes the manager at index 1. The
        /// DateTime is pushed through the translator's generic Push. The return of 1 is reached
        /// only after a successful push, because the catch path returns the error result instead.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TotalPowerRefreshTime(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // In the getters, the object fetch and cast sit inside the try, so a wrong object
                // type at index 1 becomes a Lua error with the exception text.
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TotalPowerRefreshTime);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for TotalStageRefreshTime. It has the same shape as the power refresh-time
        /// getter: read the DateTime from the manager, push it through the translator, and report
        /// one value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TotalStageRefreshTime(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TotalStageRefreshTime);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for TotalBonusRefreshTime, read from the manager at index 1 and pushed as one
        /// value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TotalBonusRefreshTime(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TotalBonusRefreshTime);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for TotalPvpDamageRefreshTime. It pushes one DateTime, and errors come back as
        /// Lua errors with the exception text.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TotalPvpDamageRefreshTime(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TotalPvpDamageRefreshTime);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for GuildTotalPowerRefreshTime. It has the same single-value DateTime push as the
        /// other refresh-time getters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GuildTotalPowerRefreshTime(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.GuildTotalPowerRefreshTime);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for ActivityPowerRefreshTime, the last of the six DateTime fields, each of which
        /// also has a setter below.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ActivityPowerRefreshTime(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ActivityPowerRefreshTime);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for HasPowerRankPrice. It is the only getter here with no setter registered, so
        /// the field is read-only from Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_HasPowerRankPrice(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                // The bool is pushed with lua_pushboolean, so Lua sees a native true or false, not
                // a wrapped C# object, and can test it directly in an if.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.HasPowerRankPrice);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for PowerRankRewardInfo, a List of RankRewardInfo. The translator's Push decides
        /// how the list is represented in Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PowerRankRewardInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.PowerRankRewardInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for AllRankChestInfo, the int-keyed dictionary of RankChestInfo. Its entries are
        /// what GetChestReward expects as its argument.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_AllRankChestInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AllRankChestInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for PvpDamageRewardInfo, another List of RankRewardInfo, pushed through the
        /// translator as one value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PvpDamageRewardInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.PvpDamageRewardInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for PowerRank, a List of PvpSimpleInfo. It is the data a script reads after
        /// calling GetPowerRank.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PowerRank(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.PowerRank);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for ActivityPowerRank, a List of ActivityPowerInfo, pushed as a single value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ActivityPowerRank(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ActivityPowerRank);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for StageRank, a List of PvpSimpleInfo, the same element type as PowerRank and
        /// BonusRank.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_StageRank(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.StageRank);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for BonusRank, a List of PvpSimpleInfo, returned as one value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BonusRank(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.BonusRank);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for PvpDamageRank, a List of PvpDamageAccountInfo, returned as one value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PvpDamageRank(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.PvpDamageRank);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for GuildTotalPowerRank, a List of GuildTotalPowerInfo.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GuildTotalPowerRank(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.GuildTotalPowerRank);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for MyGuild, a single GuildTotalPowerInfo rather than a list. It uses the same
        /// element type as the guild ranking entries.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MyGuild(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.MyGuild);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Setter for TotalPowerRefreshTime. The manager is at index 1 and the new value at index
        /// 2. The return of 0 means the assignment leaves nothing for Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TotalPowerRefreshTime(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                // DateTime is a struct, so it is read with the translator's typed Get into an out
                // variable. The reference-typed setters below use GetObject followed by a cast
                // instead.
                System.DateTime gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.TotalPowerRefreshTime = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for TotalStageRefreshTime. It reads a DateTime from index 2 and assigns it; a
        /// conversion failure becomes a Lua error and the field is left unassigned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TotalStageRefreshTime(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                System.DateTime gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.TotalStageRefreshTime = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for TotalBonusRefreshTime, with the same typed DateTime read and assignment.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TotalBonusRefreshTime(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                System.DateTime gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.TotalBonusRefreshTime = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for TotalPvpDamageRefreshTime, with the same read of index 2 and assignment.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TotalPvpDamageRefreshTime(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                System.DateTime gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.TotalPvpDamageRefreshTime = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for GuildTotalPowerRefreshTime. The assignment runs only after the value at index
        /// 2 has been read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_GuildTotalPowerRefreshTime(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                System.DateTime gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.GuildTotalPowerRefreshTime = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for ActivityPowerRefreshTime, the last of the six DateTime setters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ActivityPowerRefreshTime(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                System.DateTime gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.ActivityPowerRefreshTime = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for PowerRankRewardInfo. The value at index 2 must convert to
        /// List&lt;RankRewardInfo&gt;. The cast throws InvalidCastException, caught and turned into
        /// a Lua error, if the translator yields another type, and the field is then not replaced.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_PowerRankRewardInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.PowerRankRewardInfo = (System.Collections.Generic.List<IxdeZo.Data.RankRewardInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.RankRewardInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for AllRankChestInfo, which expects a Dictionary&lt;int, RankChestInfo&gt; and
        /// replaces the whole field, not individual entries.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_AllRankChestInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.AllRankChestInfo = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.RankChestInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.RankChestInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for PvpDamageRewardInfo. It uses the same List&lt;RankRewardInfo&gt; conversion
        /// as PowerRankRewardInfo.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_PvpDamageRewardInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.PvpDamageRewardInfo = (System.Collections.Generic.List<IxdeZo.Data.RankRewardInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.RankRewardInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for PowerRank, expecting a List&lt;PvpSimpleInfo&gt; at index 2. It swaps the
        /// manager's whole list for the one passed in.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_PowerRank(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.PowerRank = (System.Collections.Generic.List<IxdeZo.Data.PvpSimpleInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.PvpSimpleInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for ActivityPowerRank, expecting a List&lt;ActivityPowerInfo&gt;.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ActivityPowerRank(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.ActivityPowerRank = (System.Collections.Generic.List<IxdeZo.Data.ActivityPowerInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.ActivityPowerInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for StageRank, expecting a List&lt;PvpSimpleInfo&gt;.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_StageRank(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.StageRank = (System.Collections.Generic.List<IxdeZo.Data.PvpSimpleInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.PvpSimpleInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for BonusRank, expecting a List&lt;PvpSimpleInfo&gt;.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_BonusRank(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.BonusRank = (System.Collections.Generic.List<IxdeZo.Data.PvpSimpleInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.PvpSimpleInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for PvpDamageRank, expecting a List&lt;PvpDamageAccountInfo&gt;.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_PvpDamageRank(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.PvpDamageRank = (System.Collections.Generic.List<IxdeZo.Data.PvpDamageAccountInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.PvpDamageAccountInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for GuildTotalPowerRank, expecting a List&lt;GuildTotalPowerInfo&gt;.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_GuildTotalPowerRank(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.GuildTotalPowerRank = (System.Collections.Generic.List<IxdeZo.Data.GuildTotalPowerInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.GuildTotalPowerInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for MyGuild, expecting one GuildTotalPowerInfo. It is the last of the 16 setters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_MyGuild(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EDTotalRankManager gen_to_be_invoked = (IxdeZo.Data.EDTotalRankManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.MyGuild = (IxdeZo.Data.GuildTotalPowerInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.GuildTotalPowerInfo));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Installs this type's bindings into a Lua state. The object part runs first and then the
        /// class part, and each Begin call is closed by its End before the next begins.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        	System.Type type = typeof(IxdeZo.Data.EDTotalRankManager);
        	// The numbers 0, 20, 17 and 16 match the metamethod, method, getter and setter
        	// registrations that follow. Change them together with any added or removed
        	// RegisterFunc line.
        	Utils.BeginObjectRegister(type, L, translator, 0, 20, 17, 16, -1);
        	
			
			// Each Lua key below matches the C# method name, so scripts use the same spelling.
			// Renaming a key changes the Lua-side API without touching the C# method.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Register", _m_Register);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Obsolete", _m_Obsolete);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EventHandler", _m_EventHandler);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitLocalData", _m_InitLocalData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitEventListener", _m_InitEventListener);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnServerMessage", _m_OnServerMessage);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetRankData", _m_ResetRankData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPowerRank", _m_GetPowerRank);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetActivityPowerRank", _m_GetActivityPowerRank);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetStageRank", _m_GetStageRank);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetBonusRank", _m_GetBonusRank);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPvpDamageRank", _m_GetPvpDamageRank);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetGuildPowerRank", _m_GetGuildPowerRank);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitNewHeroData", _m_InitNewHeroData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshPowerFight", _m_RefreshPowerFight);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetPowerRankData", _m_ResetPowerRankData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetChestReward", _m_GetChestReward);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Save", _m_Save);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Load", _m_Load);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadFromServer", _m_LoadFromServer);
			
			
			// Getter entries are looked up when Lua reads a field of the manager by these names.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "TotalPowerRefreshTime", _g_get_TotalPowerRefreshTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TotalStageRefreshTime", _g_get_TotalStageRefreshTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TotalBonusRefreshTime", _g_get_TotalBonusRefreshTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TotalPvpDamageRefreshTime", _g_get_TotalPvpDamageRefreshTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GuildTotalPowerRefreshTime", _g_get_GuildTotalPowerRefreshTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ActivityPowerRefreshTime", _g_get_ActivityPowerRefreshTime);
            // HasPowerRankPrice appears here but not in the setter list, which is what makes it
            // read-only from Lua.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HasPowerRankPrice", _g_get_HasPowerRankPrice);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PowerRankRewardInfo", _g_get_PowerRankRewardInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AllRankChestInfo", _g_get_AllRankChestInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PvpDamageRewardInfo", _g_get_PvpDamageRewardInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PowerRank", _g_get_PowerRank);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ActivityPowerRank", _g_get_ActivityPowerRank);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "StageRank", _g_get_StageRank);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BonusRank", _g_get_BonusRank);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PvpDamageRank", _g_get_PvpDamageRank);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GuildTotalPowerRank", _g_get_GuildTotalPowerRank);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MyGuild", _g_get_MyGuild);
            
            // Setter entries handle assignments from Lua. There are 16 here against 17 getters;
            // the missing one is HasPowerRankPrice.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TotalPowerRefreshTime", _s_set_TotalPowerRefreshTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TotalStageRefreshTime", _s_set_TotalStageRefreshTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TotalBonusRefreshTime", _s_set_TotalBonusRefreshTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TotalPvpDamageRefreshTime", _s_set_TotalPvpDamageRefreshTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "GuildTotalPowerRefreshTime", _s_set_GuildTotalPowerRefreshTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ActivityPowerRefreshTime", _s_set_ActivityPowerRefreshTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PowerRankRewardInfo", _s_set_PowerRankRewardInfo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AllRankChestInfo", _s_set_AllRankChestInfo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PvpDamageRewardInfo", _s_set_PvpDamageRewardInfo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PowerRank", _s_set_PowerRank);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ActivityPowerRank", _s_set_ActivityPowerRank);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "StageRank", _s_set_StageRank);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BonusRank", _s_set_BonusRank);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PvpDamageRank", _s_set_PvpDamageRank);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "GuildTotalPowerRank", _s_set_GuildTotalPowerRank);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MyGuild", _s_set_MyGuild);
            
			// The null arguments supply no extra indexing handlers beyond the tables filled above.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // __CreateInstance becomes the handler for calling the class table. The counts 1, 0, 0
		    // match the single RegisterObject below and the absence of static getters and setters.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			
			
			
			// Stores the System.Type of the manager in the class table under
			// "UnderlyingSystemType", so Lua code can get the C# type object from the class.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.EDTotalRankManager));
			
			// Closes the class registration that BeginClassRegister opened. After this, the class
			// is ready for Lua to construct and use managers.
			Utils.EndClassRegister(type, L, translator);
        }
	}
}
