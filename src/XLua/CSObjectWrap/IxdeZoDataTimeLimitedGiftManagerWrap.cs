/*
 * Makes IxdeZo.Data.TimeLimitedGiftManager usable from Lua under xLua. __Register builds the
 * type's method, getter and setter tables and a constructor, and every other member is a static
 * callback that Lua reaches through those tables. Method callbacks convert Lua arguments to a
 * string, an int, a Hashtable or a LitJson.JsonData, call the manager and return nothing to Lua.
 * Getters push one value, and setters read one value and assign it. Counters and version fields
 * cross as ObscuredInt through the translator, and the four dictionaries cross as whole objects.
 * Callbacks share no state beyond the translator each one looks up from the state pointer, so
 * __Register only has to run before Lua first touches the type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Binds IxdeZo.Data.TimeLimitedGiftManager to Lua. Every callback follows one pattern. It
    /// finds the translator for the calling Lua state, takes the instance from stack slot 1 (the
    /// Lua "self"), reads any further arguments from slot 2 onward, and returns the number of
    /// values it left on the Lua stack.
    /// </summary>
    public class IxdeZoDataTimeLimitedGiftManagerWrap
	{
		/// <summary>
		/// Installs the binding in two phases. The BeginObjectRegister/EndObjectRegister pair fills
		/// the per-instance tables that field and method lookups on an instance consult. The
		/// BeginClassRegister/EndClassRegister pair builds the class table that holds the
		/// constructor and static fields. Each Begin must be closed by its End before the next
		/// phase starts, because the RegisterFunc and RegisterObject calls in between write into
		/// the tables that the Begin call left on the Lua stack.
		/// </summary>
		public static void __Register(RealStatePtr L)
		{
		    // The translator belongs to this Lua state. Every callback below repeats this same
		    // lookup, so for a given state they all resolve to the translator that registration
		    // used.
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(IxdeZo.Data.TimeLimitedGiftManager);
			// The counts after the translator are metamethods (0), methods (18), getters (23) and
			// setters (16), and they match the RegisterFunc calls below one for one. They size the
			// tables, so adding or removing a bound member means changing the matching count here.
			Utils.BeginObjectRegister(type, L, translator, 0, 18, 23, 16, -1);
			
			// Method names become keys in the method table. Lua calls them with colon syntax, so
			// mgr:Register(v) puts mgr in slot 1 and v in slot 2, which is the layout every _m_
			// callback reads. A dot call such as mgr.Register(v) shifts every argument down one
			// slot, and v is then treated as the instance.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Register", _m_Register);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Obsolete", _m_Obsolete);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EventHandler", _m_EventHandler);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitNewHeroData", _m_InitNewHeroData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitEventListener", _m_InitEventListener);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitLocalData", _m_InitLocalData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetPrivilegeGift", _m_ResetPrivilegeGift);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetPvpAccount", _m_ResetPvpAccount);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetLogin", _m_ResetLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetDiamondCost", _m_ResetDiamondCost);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetMoneyUse", _m_ResetMoneyUse);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetPowerRank", _m_ResetPowerRank);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetLoginDaysValue", _m_SetLoginDaysValue);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetTotalMoneyValue", _m_SetTotalMoneyValue);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetTotalCostValue", _m_SetTotalCostValue);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Save", _m_Save);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Load", _m_Load);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadFromServer", _m_LoadFromServer);
			// A getter runs when Lua reads a field, as in local n = mgr.TotalMoney. Seven of the
			// 23 are the IsIn and HasNew flags. They get no entry in the setter table below, so
			// this binding lets Lua read them but gives it no way to assign them.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsInTotalPurchase", _g_get_IsInTotalPurchase);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsInTotalCost", _g_get_IsInTotalCost);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsInTotalLogin", _g_get_IsInTotalLogin);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsInTotalPvpAccount", _g_get_IsInTotalPvpAccount);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HasNewTotalLogin", _g_get_HasNewTotalLogin);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HasNewTotalPurchase", _g_get_HasNewTotalPurchase);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HasNewTotalConsume", _g_get_HasNewTotalConsume);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TotalLoginDays", _g_get_TotalLoginDays);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TotalCostDiamond", _g_get_TotalCostDiamond);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TotalMoney", _g_get_TotalMoney);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PvpAccountVersion", _g_get_PvpAccountVersion);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LoginVersion", _g_get_LoginVersion);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CostDiamondVersion", _g_get_CostDiamondVersion);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MoneyVersion", _g_get_MoneyVersion);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PowerRankVersion", _g_get_PowerRankVersion);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SumupDiamondVersion", _g_get_SumupDiamondVersion);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DiamondPlateVersion", _g_get_DiamondPlateVersion);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SevenDayLoginVersion", _g_get_SevenDayLoginVersion);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PrivilegeGiftVersion", _g_get_PrivilegeGiftVersion);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AllTimeLimitedGiftDic", _g_get_AllTimeLimitedGiftDic);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AllLoginInfo", _g_get_AllLoginInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AllConsumeInfo", _g_get_AllConsumeInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AllPurchaseInfo", _g_get_AllPurchaseInfo);
			
			
			
			// A setter runs on an assignment such as mgr.TotalMoney = 10, with the instance in
			// slot 1 and the new value in slot 2. The 16 names here are exactly the getter names
			// without the seven boolean flags.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "TotalLoginDays", _s_set_TotalLoginDays);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TotalCostDiamond", _s_set_TotalCostDiamond);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TotalMoney", _s_set_TotalMoney);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PvpAccountVersion", _s_set_PvpAccountVersion);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LoginVersion", _s_set_LoginVersion);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CostDiamondVersion", _s_set_CostDiamondVersion);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MoneyVersion", _s_set_MoneyVersion);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PowerRankVersion", _s_set_PowerRankVersion);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "SumupDiamondVersion", _s_set_SumupDiamondVersion);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DiamondPlateVersion", _s_set_DiamondPlateVersion);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "SevenDayLoginVersion", _s_set_SevenDayLoginVersion);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PrivilegeGiftVersion", _s_set_PrivilegeGiftVersion);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AllTimeLimitedGiftDic", _s_set_AllTimeLimitedGiftDic);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AllLoginInfo", _s_set_AllLoginInfo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AllConsumeInfo", _s_set_AllConsumeInfo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AllPurchaseInfo", _s_set_AllPurchaseInfo);
            
			// No extra indexer or other optional hook is supplied; every optional argument is
			// null, so only the three tables filled above describe an instance.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // __CreateInstance becomes what Lua runs when it calls the class itself, as in
		    // CS.IxdeZo.Data.TimeLimitedGiftManager(). The counts declare one class field and no
		    // static getters or setters, which matches the single RegisterObject call below.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            // Lua reads this as TimeLimitedGiftManager.UnderlyingSystemType and gets back the
            // System.Type of the managed class.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.TimeLimitedGiftManager));
			
			
			// Closes the class phase; from here on Lua can construct the type and read its one
			// class field.
			Utils.EndClassRegister(type, L, translator);
		}

        /// <summary>
        /// Constructor callback. When Lua calls the class, the class itself arrives in slot 1, so a
        /// stack of exactly one value means a call with no arguments. That case maps to the
        /// parameterless constructor: the new instance is pushed and 1 is returned, so Lua receives
        /// it as the result of the call.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    IxdeZo.Data.TimeLimitedGiftManager gen_ret = new IxdeZo.Data.TimeLimitedGiftManager();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Only the constructor can throw inside this try. String concatenation calls the
                // exception's ToString, so the Lua error carries its type, message and stack
                // trace.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached whenever arguments were given. For example, TimeLimitedGiftManager(5) leaves
            // two values on the stack, the count check fails, and Lua gets this error instead of
            // an instance.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.TimeLimitedGiftManager constructor!");
            
        }
        
        
        /// <summary>
        /// Forwards mgr:Register(text) to the manager with one string argument and leaves nothing
        /// on the stack for Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // If slot 1 yields null, the member call below throws NullReferenceException, and the
            // catch turns that into a Lua error.
            IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    // lua_tostring gives null when slot 2 holds neither a string nor a number,
                    // which includes an omitted argument. It converts a number such as 3 to the
                    // string "3". Register receives whichever value results.
                    string tmpVersion = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.Register( tmpVersion );
                    
                    
                    
                    // Returning 0 tells Lua the call produced no results, so local r =
                    // mgr:Register(v) leaves r as nil.
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                // Exceptions thrown by Register itself land here and are raised in Lua with the
                // full exception text prefixed by c# exception:.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards mgr:Obsolete(). Nothing after slot 1 is read, so any extra Lua arguments are
        /// ignored rather than rejected.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Obsolete(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                
                {
                    gen_to_be_invoked.Obsolete(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Forwards an event name and a data table: mgr:EventHandler(name, data) puts the name in
        /// slot 2 and the Hashtable in slot 3.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EventHandler(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    // This is the same conversion as in Register, so a nil or missing name reaches
                    // EventHandler as null.
                    string eventName = LuaAPI.lua_tostring(L, 2);
                    // GetObject converts slot 3 toward Hashtable. If it yields null, null is
                    // passed on. If it yields an object of another type, the cast throws
                    // InvalidCastException, which the catch reports as a Lua error before
                    // EventHandler runs.
                    System.Collections.Hashtable data = (System.Collections.Hashtable)translator.GetObject(L, 3, typeof(System.Collections.Hashtable));
                    
                    gen_to_be_invoked.EventHandler( eventName, data );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls InitNewHeroData with no arguments and no results. Anything it throws is reported
        /// to Lua by the catch below, not swallowed.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitNewHeroData(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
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
        /// InitEventListener is forwarded the same way, and only self is read from the stack.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitEventListener(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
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
        /// InitLocalData takes no arguments and produces no results. A failure inside it reaches
        /// Lua as an error whose text starts with c# exception:.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitLocalData(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                
                {
                    gen_to_be_invoked.InitLocalData(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// ResetPrivilegeGift starts a run of six Reset callbacks with one shape: self comes from
        /// slot 1, a parameterless call follows, and zero results are returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ResetPrivilegeGift(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                
                {
                    gen_to_be_invoked.ResetPrivilegeGift(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// ResetPvpAccount has the same no-argument shape; extra Lua arguments are not checked.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ResetPvpAccount(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                
                {
                    gen_to_be_invoked.ResetPvpAccount(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// ResetLogin forwards the call unchanged and returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ResetLogin(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                
                {
                    gen_to_be_invoked.ResetLogin(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// ResetDiamondCost is forwarded as a parameterless call on the instance found in slot 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ResetDiamondCost(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                
                {
                    gen_to_be_invoked.ResetDiamondCost(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// ResetMoneyUse follows the same pattern; an exception from it becomes a Lua error at the
        /// calling line.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ResetMoneyUse(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                
                {
                    gen_to_be_invoked.ResetMoneyUse(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// ResetPowerRank is the last of the Reset callbacks and takes no arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ResetPowerRank(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                
                {
                    gen_to_be_invoked.ResetPowerRank(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Passes one integer to SetLoginDaysValue; mgr:SetLoginDaysValue(7) reads 7 from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetLoginDaysValue(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    // xlua_tointeger yields an int by the usual lua_tointeger rules. A numeric
                    // string such as "7" converts to 7, while a value that is not a number,
                    // including a missing argument, arrives as 0 instead of raising an error.
                    int value = LuaAPI.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.SetLoginDaysValue( value );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Passes one integer to SetTotalMoneyValue, read from slot 2 the same way as in
        /// SetLoginDaysValue.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetTotalMoneyValue(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    // The argument arrives as a 32-bit int, so mgr:SetTotalMoneyValue(nil) passes
                    // 0 to the manager.
                    int value = LuaAPI.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.SetTotalMoneyValue( value );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Passes one integer to SetTotalCostValue, so mgr:SetTotalCostValue(50) forwards 50.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetTotalCostValue(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    // The conversion rules are the same as for the two setters above, so a
                    // non-number gives 0.
                    int value = LuaAPI.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.SetTotalCostValue( value );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Save takes no arguments. Because 0 results are returned, Lua can tell success only by
        /// whether an error was raised.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Save(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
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
        /// Load is forwarded with no arguments and no results, like Save.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Load(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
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
        /// Forwards mgr:LoadFromServer(json) with a LitJson.JsonData value read from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LoadFromServer(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    // If GetObject yields null, null is handed to LoadFromServer. An object of
                    // another type fails the cast, and the catch reports it before the manager is
                    // called.
                    LitJson.JsonData data = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.LoadFromServer( data );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        /// <summary>
        /// The boolean getters use lua_pushboolean, so Lua sees a real true or false rather than a
        /// wrapped object, and returning 1 reports that single value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsInTotalPurchase(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Here the instance fetch and cast sit inside the try, so a missing self or a
                // wrong object type in slot 1 becomes a Lua error.
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsInTotalPurchase);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// IsInTotalCost is pushed as a plain Lua boolean, the same way as IsInTotalPurchase.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsInTotalCost(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsInTotalCost);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// IsInTotalLogin is read-only from Lua, because no setter is registered for it.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsInTotalLogin(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsInTotalLogin);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// IsInTotalPvpAccount is the last of the IsIn flags and is pushed as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsInTotalPvpAccount(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsInTotalPvpAccount);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// HasNewTotalLogin is the first of three HasNew flags. Each is read-only from Lua and
        /// pushed as a boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_HasNewTotalLogin(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.HasNewTotalLogin);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// HasNewTotalPurchase follows the same single-boolean shape.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_HasNewTotalPurchase(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.HasNewTotalPurchase);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// HasNewTotalConsume is the last boolean getter; every getter after it pushes through the
        /// translator instead.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_HasNewTotalConsume(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.HasNewTotalConsume);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// TotalLoginDays goes through translator.Push rather than a primitive push, so its Lua
        /// form depends on how the translator handles the property's type. The matching setter
        /// reads an ObscuredInt back.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_TotalLoginDays(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TotalLoginDays);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// TotalCostDiamond is pushed the same way; returning 1 hands Lua that one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_TotalCostDiamond(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TotalCostDiamond);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// TotalMoney is pushed through the translator like the other counters.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_TotalMoney(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TotalMoney);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// PvpAccountVersion starts a group of nine version getters. Each pushes one value through
        /// the translator, and each is paired with an ObscuredInt setter further down.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_PvpAccountVersion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.PvpAccountVersion);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// LoginVersion is one of the nine version getters.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LoginVersion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LoginVersion);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// CostDiamondVersion is pushed the same way as the other version fields.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CostDiamondVersion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CostDiamondVersion);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// MoneyVersion is read through its getter and written through _s_set_MoneyVersion.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MoneyVersion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.MoneyVersion);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// PowerRankVersion pushes one value and returns 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_PowerRankVersion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.PowerRankVersion);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// SumupDiamondVersion follows the same translator push.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_SumupDiamondVersion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.SumupDiamondVersion);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// DiamondPlateVersion is another version getter with the same shape.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_DiamondPlateVersion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.DiamondPlateVersion);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// SevenDayLoginVersion is pushed through the translator like the rest.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_SevenDayLoginVersion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.SevenDayLoginVersion);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// PrivilegeGiftVersion is the last of the nine version getters.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_PrivilegeGiftVersion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.PrivilegeGiftVersion);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// The Dictionary&lt;int, TimeLimitedGift&gt; is handed to translator.Push as one object,
        /// and this callback does no per-entry work.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AllTimeLimitedGiftDic(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AllTimeLimitedGiftDic);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// AllLoginInfo, the Dictionary&lt;int, TimeLimitedLoginInfo&gt;, is pushed whole like the
        /// gift dictionary.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AllLoginInfo(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AllLoginInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// AllConsumeInfo is pushed as a single object through the translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AllConsumeInfo(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AllConsumeInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// AllPurchaseInfo is the last getter, and it is pushed the same way as the other three
        /// dictionaries.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AllPurchaseInfo(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AllPurchaseInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// The integer setters read slot 2 as an ObscuredInt and assign it to the property, and
        /// each returns 0 because an assignment yields no Lua value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_TotalLoginDays(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                // The conversion from the Lua value is entirely up to the translator's Get for
                // ObscuredInt. If that throws, the catch reports it and the assignment below never
                // runs, so the property keeps its old value.
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.TotalLoginDays = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returning 0 leaves nothing on the stack, which matches a Lua assignment statement.
            return 0;
        }
        
        /// <summary>
        /// TotalCostDiamond is set through the same ObscuredInt conversion as TotalLoginDays.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_TotalCostDiamond(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.TotalCostDiamond = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// TotalMoney setter: mgr.TotalMoney = v passes v through translator.Get before assigning
        /// it.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_TotalMoney(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.TotalMoney = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// PvpAccountVersion starts the nine version setters. Each reads slot 2 as an ObscuredInt
        /// and assigns it.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_PvpAccountVersion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.PvpAccountVersion = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// LoginVersion is assigned from the converted slot 2 value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_LoginVersion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.LoginVersion = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// CostDiamondVersion uses the same read-then-assign sequence.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CostDiamondVersion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.CostDiamondVersion = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// MoneyVersion is set only after the conversion succeeds.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MoneyVersion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.MoneyVersion = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// PowerRankVersion follows the same setter shape.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_PowerRankVersion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.PowerRankVersion = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// SumupDiamondVersion is assigned from slot 2 through translator.Get.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_SumupDiamondVersion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.SumupDiamondVersion = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// DiamondPlateVersion is set the same way as the other version fields.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_DiamondPlateVersion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.DiamondPlateVersion = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// SevenDayLoginVersion uses the same ObscuredInt conversion.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_SevenDayLoginVersion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.SevenDayLoginVersion = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// PrivilegeGiftVersion is the last integer setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_PrivilegeGiftVersion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.PrivilegeGiftVersion = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces the whole AllTimeLimitedGiftDic with the object in slot 2; no merge with
        /// existing entries happens here. If GetObject yields null, as for nil, the property
        /// becomes null. An object of another type fails the cast, and the old dictionary stays in
        /// place.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_AllTimeLimitedGiftDic(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.AllTimeLimitedGiftDic = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.TimeLimitedGift>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.TimeLimitedGift>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// AllLoginInfo is replaced whole. A result of the wrong type fails the cast before the
        /// assignment, so the old dictionary is kept.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_AllLoginInfo(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.AllLoginInfo = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.TimeLimitedLoginInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.TimeLimitedLoginInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// AllConsumeInfo follows the same replace-whole rule, and a null result sets the property
        /// to null.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_AllConsumeInfo(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.AllConsumeInfo = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.TimeLimitedConsumeInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.TimeLimitedConsumeInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// AllPurchaseInfo is the last setter and replaces its dictionary the same way as the three
        /// above.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_AllPurchaseInfo(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.TimeLimitedGiftManager gen_to_be_invoked = (IxdeZo.Data.TimeLimitedGiftManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.AllPurchaseInfo = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.TimeLimitedPurchaseInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.TimeLimitedPurchaseInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // As with every setter, 0 results are returned to Lua.
            return 0;
        }
        
		
		
		
		
    }
}
