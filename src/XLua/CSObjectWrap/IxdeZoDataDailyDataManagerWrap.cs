/*
 * Exposes IxdeZo.Data.DailyDataManager to Lua through xLua. __Register fills the type's Lua
 * metatable with ten instance methods, twenty-nine property getters and nineteen property setters,
 * then sets up a class table whose call builds new instances. Each callback looks up the
 * ObjectTranslator for the Lua state, reads the target instance from stack slot 1 and any argument
 * from slot 2, forwards to the C# member, and pushes at most one result. Any C# exception is
 * caught and raised in Lua as a Lua error carrying the exception text.
 */
using System;
using XLua;
using RealStatePtr = System.IntPtr;
namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class IxdeZoDataDailyDataManagerWrap 
    {
        
        /// <summary>
        /// Builds both the instance metatable and the class table for DailyDataManager on the Lua
        /// state L. Every callback below is wired in here under the name Lua code uses, so changing
        /// a registration string changes the Lua-visible name while the C# member stays the same.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
        	// The translator is looked up from L each time rather than kept in a field, so this
        	// wrap can serve any Lua state that has its own translator in the pool.
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        	// The counts 0, 10, 29 and 19 match the registrations below: no metamethods, ten
        	// methods, twenty-nine getters and nineteen setters. Keep them in step with the
        	// RegisterFunc calls whenever a member is added or removed.
        	Utils.BeginObjectRegister(typeof(IxdeZo.Data.DailyDataManager), L, translator, 0, 10, 29, 19, -1);
			
			// All ten methods read the instance from the first stack value, so Lua must call them
			// with colon syntax, for example mgr:Save(), which passes mgr as that first value.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitLocalData", _m_InitLocalData);                        Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetDailyData", _m_ResetDailyData);                        Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitNewHeroData", _m_InitNewHeroData);                        Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitEventListener", _m_InitEventListener);                        Utils.RegisterFunc(L, Utils.METHOD_IDX, "Save", _m_Save);                        Utils.RegisterFunc(L, Utils.METHOD_IDX, "Load", _m_Load);                        Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadServerData", _m_LoadServerData);                        Utils.RegisterFunc(L, Utils.METHOD_IDX, "ConfirmRefresh", _m_ConfirmRefresh);                        Utils.RegisterFunc(L, Utils.METHOD_IDX, "PurchaseTimes", _m_PurchaseTimes);                        Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsRefreshTimeAvailable", _m_IsRefreshTimeAvailable);            
			
			
			// Reading a field such as mgr.LeftStageRushTime in Lua runs the matching _g_get_
			// handler. Ten of these getters have no matching setter: PrivilegeData,
			// LeftStageRushBuyTime, LeftDungeonStageRushBuyTime, LeftPvpBuyTime,
			// LeftBlackStoreTime, LeftBuildTime, LeftFastFightTime, LeftPurchaseGoldTime,
			// LeftGuildStoreRefresh and LeftWorldStoreRefresh.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "PrivilegeData", _g_get_PrivilegeData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LeftStageRushTime", _g_get_LeftStageRushTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LeftDungeonStageRushTime", _g_get_LeftDungeonStageRushTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LeftPvpRushTime", _g_get_LeftPvpRushTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "StageRushBuyTime_Num", _g_get_StageRushBuyTime_Num);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LeftStageRushBuyTime", _g_get_LeftStageRushBuyTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DungeonStageRushBuyTime_Num", _g_get_DungeonStageRushBuyTime_Num);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LeftDungeonStageRushBuyTime", _g_get_LeftDungeonStageRushBuyTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PvpBuyTimes_Num", _g_get_PvpBuyTimes_Num);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LeftPvpBuyTime", _g_get_LeftPvpBuyTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BlackStoreTimes_Num", _g_get_BlackStoreTimes_Num);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LeftBlackStoreTime", _g_get_LeftBlackStoreTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BuildTime_Num", _g_get_BuildTime_Num);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LeftBuildTime", _g_get_LeftBuildTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FastFightTime_Num", _g_get_FastFightTime_Num);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LeftFastFightTime", _g_get_LeftFastFightTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PurchaseGoldTime_Num", _g_get_PurchaseGoldTime_Num);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LeftPurchaseGoldTime", _g_get_LeftPurchaseGoldTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RefreshPetTime_num", _g_get_RefreshPetTime_num);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PetDrawingOnceTimes", _g_get_PetDrawingOnceTimes);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DressStoreRefreshTime", _g_get_DressStoreRefreshTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GuildTaskRefreshTimes", _g_get_GuildTaskRefreshTimes);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LeftGuildStoreRefresh", _g_get_LeftGuildStoreRefresh);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GuildStoreRefreshTime", _g_get_GuildStoreRefreshTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LeftWorldStoreRefresh", _g_get_LeftWorldStoreRefresh);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "WorldStoreRefreshTime", _g_get_WorldStoreRefreshTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DailyCommonData", _g_get_DailyCommonData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LeftFriCoinReceiveTime", _g_get_LeftFriCoinReceiveTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LeftFriCoinSendTime", _g_get_LeftFriCoinSendTime);
            
			// Assigning a field such as mgr.LeftStageRushTime = 3 in Lua runs the matching _s_set_
			// handler. Eighteen of the nineteen setters convert the value to ObscuredInt;
			// DailyCommonData converts to an object of its own type.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "LeftStageRushTime", _s_set_LeftStageRushTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LeftDungeonStageRushTime", _s_set_LeftDungeonStageRushTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LeftPvpRushTime", _s_set_LeftPvpRushTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "StageRushBuyTime_Num", _s_set_StageRushBuyTime_Num);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DungeonStageRushBuyTime_Num", _s_set_DungeonStageRushBuyTime_Num);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PvpBuyTimes_Num", _s_set_PvpBuyTimes_Num);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BlackStoreTimes_Num", _s_set_BlackStoreTimes_Num);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BuildTime_Num", _s_set_BuildTime_Num);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FastFightTime_Num", _s_set_FastFightTime_Num);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PurchaseGoldTime_Num", _s_set_PurchaseGoldTime_Num);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "RefreshPetTime_num", _s_set_RefreshPetTime_num);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PetDrawingOnceTimes", _s_set_PetDrawingOnceTimes);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DressStoreRefreshTime", _s_set_DressStoreRefreshTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "GuildTaskRefreshTimes", _s_set_GuildTaskRefreshTimes);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "GuildStoreRefreshTime", _s_set_GuildStoreRefreshTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "WorldStoreRefreshTime", _s_set_WorldStoreRefreshTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DailyCommonData", _s_set_DailyCommonData);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LeftFriCoinReceiveTime", _s_set_LeftFriCoinReceiveTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LeftFriCoinSendTime", _s_set_LeftFriCoinSendTime);
            
			// The trailing nulls pass no extra index handlers or base type, so member access on
			// instances goes through the method, getter and setter tables filled above.
			Utils.EndObjectRegister(typeof(IxdeZo.Data.DailyDataManager), L, translator, null, null, null, null, null);

			// __CreateInstance becomes the constructor behind the class table. The 1 leaves room
			// for the one class field registered next, and the two zeros mean there are no static
			// getters or setters.
			Utils.BeginClassRegister(typeof(IxdeZo.Data.DailyDataManager), L, __CreateInstance, 1, 0, 0);
			// UnderlyingSystemType lets Lua code get the System.Type object for DailyDataManager
			// from the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.DailyDataManager));
			
			// Completes class registration. It must follow BeginClassRegister and the field
			// registration for the same type.
			Utils.EndClassRegister(typeof(IxdeZo.Data.DailyDataManager), L, translator);
        }
		
		
		
        
		/// <summary>
		/// MonoPInvokeCallback marks a static handler so it can be handed to native Lua as a
		/// lua_CSFunction under ahead-of-time compilation, and every callback in this class carries
		/// it. This one builds a new DailyDataManager when Lua calls the class table.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                // Calling the class table leaves the class table itself as the only stack value,
                // so a top of exactly 1 means no constructor arguments. A call such as
                // DailyDataManager(5) gives a top of 2, skips this branch and reaches the
                // invalid-arguments error.
                if(XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                
                {
                    // Only the parameterless constructor is reachable from Lua. The new object is
                    // pushed as the single return value.
                    IxdeZo.Data.DailyDataManager gen_ret = new IxdeZo.Data.DailyDataManager();
                    translator.Push(L, gen_ret);
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                // luaL_error raises a Lua error and does not return normally; the return statement
                // only satisfies the C# signature. The message is the exception's full text
                // prefixed with "c# exception:".
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count is wrong, since a successful construction has
            // already returned 1.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to IxdeZo.Data.DailyDataManager constructor!");
            
        }
        
		/// <summary>
		/// Forwards mgr:InitLocalData() to the C# method, which takes no arguments and returns
		/// nothing, so zero Lua results are reported.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitLocalData(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Unlike the getters and setters, the method handlers read the instance before
            // entering the try block. Slot 1 holds the value before the colon in the Lua call.
            IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
			
            try {
                {
                    // Any arguments beyond the instance are ignored here, because none are read
                    // from the stack.
                    gen_to_be_invoked.InitLocalData(  );
                    
                    // The 0 tells Lua that nothing was pushed, so the call evaluates to no values.
                    return 0;
                }
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Forwards mgr:ResetDailyData() with no arguments and no results. Any exception from the
		/// reset surfaces in Lua as an error rather than crashing the host.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ResetDailyData(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
			
            try {
                {
                    // Runs only after the instance cast above has succeeded.
                    gen_to_be_invoked.ResetDailyData(  );
                    
                    return 0;
                }
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Forwards mgr:InitNewHeroData() with no arguments; the method's effects happen on the C#
		/// instance only.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitNewHeroData(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
			
            try {
                {
                    // Zero Lua results follow, so a Lua caller that assigns the call's value gets
                    // nil.
                    gen_to_be_invoked.InitNewHeroData(  );
                    
                    return 0;
                }
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Forwards mgr:InitEventListener() with no arguments and no results.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitEventListener(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
			
            try {
                {
                    // If the C# method throws partway through, the exception text reaches Lua
                    // through the catch block below.
                    gen_to_be_invoked.InitEventListener(  );
                    
                    return 0;
                }
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Forwards mgr:Save() with no arguments. Nothing is returned to Lua, so a caller cannot
		/// tell from the return value whether saving succeeded; failures appear only as a raised
		/// Lua error.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Save(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
			
            try {
                {
                    // Any exception thrown by Save becomes a Lua error whose message starts with
                    // "c# exception:".
                    gen_to_be_invoked.Save(  );
                    
                    return 0;
                }
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Forwards mgr:Load() with no arguments and no results.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Load(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
			
            try {
                {
                    // Lua sees the loaded state only through the getters registered above.
                    gen_to_be_invoked.Load(  );
                    
                    return 0;
                }
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Forwards mgr:LoadServerData(json), taking one argument from stack slot 2.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LoadServerData(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
			
            try {
                {
                    // The second stack value is converted by the translator to LitJson.JsonData
                    // and cast, so Lua must pass a JsonData object obtained from C#; a value of
                    // another type fails the cast and is reported through the catch block.
                    LitJson.JsonData _serverJsonData = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
                    // The converted JsonData is handed over as is; this wrap does not inspect or
                    // copy it.
                    gen_to_be_invoked.LoadServerData( _serverJsonData );
                    
                    return 0;
                }
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Forwards mgr:ConfirmRefresh() with no arguments and no results.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ConfirmRefresh(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
			
            try {
                {
                    // As with the other void methods, the 0 below leaves the Lua stack without
                    // results.
                    gen_to_be_invoked.ConfirmRefresh(  );
                    
                    return 0;
                }
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Forwards mgr:PurchaseTimes(kind), where kind is a PurchaseTimesType value read from
		/// stack slot 2.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_PurchaseTimes(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
			
            try {
                {
                    // translator.Get converts the second Lua value into the PurchaseTimesType enum
                    // through xLua's conversion rules before the C# method sees it.
                    PurchaseTimesType _type;translator.Get(L, 2, out _type);
                    
                    // The method's outcome is not returned to Lua; callers re-read the counters
                    // through the getters to see the change.
                    gen_to_be_invoked.PurchaseTimes( _type );
                    
                    return 0;
                }
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Forwards mgr:IsRefreshTimeAvailable(kind) and returns its result as a Lua boolean.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsRefreshTimeAvailable(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
			
            try {
                {
                    // The refresh type is read from slot 2 the same way as in PurchaseTimes, as a
                    // PurchaseTimesType.
                    PurchaseTimesType _refreshType;translator.Get(L, 2, out _refreshType);
                    
                    bool gen_ret = gen_to_be_invoked.IsRefreshTimeAvailable( _refreshType );
                    // The bool is pushed as a native Lua boolean rather than through
                    // translator.Push, so Lua gets true or false directly.
                    XLua.LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                    // Exactly one value was pushed, so the call yields one result in Lua.
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        /// <summary>
        /// Getter for mgr.PrivilegeData. This property has no registered setter, so Lua code reads
        /// it but this wrap offers no way to assign it.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_PrivilegeData(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    // In the getters the instance cast sits inside the try block, so a wrong object in
			    // slot 1 is reported as a Lua error.
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                // The value is pushed with translator.Push, which chooses the Lua form for the
                // property's type.
                translator.Push(L, gen_to_be_invoked.PrivilegeData);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // One value was pushed, so one result goes back to the field read.
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.LeftStageRushTime, paired with _s_set_LeftStageRushTime, so Lua can both
        /// read and write this value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LeftStageRushTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                // The property value is pushed through the translator's generic Push.
                translator.Push(L, gen_to_be_invoked.LeftStageRushTime);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.LeftDungeonStageRushTime; the setter registered under the same name
        /// writes it back.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LeftDungeonStageRushTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                // Pushes the current value from the C# instance each time, so Lua always reads the
                // live value instead of a cached one.
                translator.Push(L, gen_to_be_invoked.LeftDungeonStageRushTime);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.LeftPvpRushTime; readable and writable from Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LeftPvpRushTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LeftPvpRushTime);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.StageRushBuyTime_Num, which also has a setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_StageRushBuyTime_Num(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.StageRushBuyTime_Num);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.LeftStageRushBuyTime. It has no setter here, so Lua reads it but cannot
        /// assign it through this wrap.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LeftStageRushBuyTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LeftStageRushBuyTime);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.DungeonStageRushBuyTime_Num, which also has a setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_DungeonStageRushBuyTime_Num(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.DungeonStageRushBuyTime_Num);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.LeftDungeonStageRushBuyTime; read-only from Lua through this wrap.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LeftDungeonStageRushBuyTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LeftDungeonStageRushBuyTime);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.PvpBuyTimes_Num, which also has a setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_PvpBuyTimes_Num(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.PvpBuyTimes_Num);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.LeftPvpBuyTime; no setter is registered for it.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LeftPvpBuyTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LeftPvpBuyTime);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.BlackStoreTimes_Num, which also has a setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_BlackStoreTimes_Num(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.BlackStoreTimes_Num);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.LeftBlackStoreTime; read-only from Lua through this wrap.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LeftBlackStoreTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LeftBlackStoreTime);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.BuildTime_Num, which also has a setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_BuildTime_Num(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.BuildTime_Num);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.LeftBuildTime; no setter is registered for it.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LeftBuildTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LeftBuildTime);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.FastFightTime_Num, which also has a setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_FastFightTime_Num(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.FastFightTime_Num);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.LeftFastFightTime; read-only from Lua through this wrap.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LeftFastFightTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LeftFastFightTime);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.PurchaseGoldTime_Num, which also has a setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_PurchaseGoldTime_Num(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.PurchaseGoldTime_Num);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.LeftPurchaseGoldTime; no setter is registered for it.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LeftPurchaseGoldTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LeftPurchaseGoldTime);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.RefreshPetTime_num. The lower-case "num" is part of the registered name,
        /// so Lua must use that exact spelling.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_RefreshPetTime_num(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.RefreshPetTime_num);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.PetDrawingOnceTimes, which also has a setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_PetDrawingOnceTimes(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.PetDrawingOnceTimes);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.DressStoreRefreshTime, which also has a setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_DressStoreRefreshTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.DressStoreRefreshTime);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.GuildTaskRefreshTimes, which also has a setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_GuildTaskRefreshTimes(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.GuildTaskRefreshTimes);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.LeftGuildStoreRefresh; read-only from Lua through this wrap.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LeftGuildStoreRefresh(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LeftGuildStoreRefresh);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.GuildStoreRefreshTime, which also has a setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_GuildStoreRefreshTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.GuildStoreRefreshTime);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.LeftWorldStoreRefresh; no setter is registered for it.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LeftWorldStoreRefresh(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LeftWorldStoreRefresh);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.WorldStoreRefreshTime, which also has a setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_WorldStoreRefreshTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.WorldStoreRefreshTime);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.DailyCommonData, an object-typed property; the matching setter below
        /// replaces the whole object.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_DailyCommonData(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.DailyCommonData);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.LeftFriCoinReceiveTime, which also has a setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LeftFriCoinReceiveTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LeftFriCoinReceiveTime);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for mgr.LeftFriCoinSendTime, the last getter registered; it also has a setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LeftFriCoinSendTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LeftFriCoinSendTime);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Setter for mgr.LeftStageRushTime. Slot 1 holds the instance and slot 2 the assigned
        /// value, which is converted to ObscuredInt before it is stored.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_LeftStageRushTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                // translator.Get fills gen_value from the Lua value; if the conversion throws, the
                // property is left unchanged and the catch reports the error.
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				// The assignment goes through the C# property, so any logic in its setter runs
				// here too.
				gen_to_be_invoked.LeftStageRushTime = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters push nothing, so they report zero results.
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.LeftDungeonStageRushTime; the value is read from slot 2 as ObscuredInt.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_LeftDungeonStageRushTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.LeftDungeonStageRushTime = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.LeftPvpRushTime; same slot layout and conversion as the other ObscuredInt
        /// setters.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_LeftPvpRushTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.LeftPvpRushTime = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.StageRushBuyTime_Num; the value is converted to ObscuredInt from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_StageRushBuyTime_Num(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.StageRushBuyTime_Num = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.DungeonStageRushBuyTime_Num, converted to ObscuredInt.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_DungeonStageRushBuyTime_Num(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.DungeonStageRushBuyTime_Num = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.PvpBuyTimes_Num. LeftPvpBuyTime has only a getter, so Lua changes this
        /// counter through this property instead.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_PvpBuyTimes_Num(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.PvpBuyTimes_Num = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.BlackStoreTimes_Num, converted to ObscuredInt.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_BlackStoreTimes_Num(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.BlackStoreTimes_Num = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.BuildTime_Num, converted to ObscuredInt.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_BuildTime_Num(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.BuildTime_Num = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.FastFightTime_Num, converted to ObscuredInt.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_FastFightTime_Num(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.FastFightTime_Num = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.PurchaseGoldTime_Num, converted to ObscuredInt.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_PurchaseGoldTime_Num(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.PurchaseGoldTime_Num = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.RefreshPetTime_num; the lower-case spelling matches its getter
        /// registration.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_RefreshPetTime_num(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.RefreshPetTime_num = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.PetDrawingOnceTimes, converted to ObscuredInt.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_PetDrawingOnceTimes(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.PetDrawingOnceTimes = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.DressStoreRefreshTime, converted to ObscuredInt.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_DressStoreRefreshTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.DressStoreRefreshTime = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.GuildTaskRefreshTimes, converted to ObscuredInt.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_GuildTaskRefreshTimes(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.GuildTaskRefreshTimes = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.GuildStoreRefreshTime. LeftGuildStoreRefresh has only a getter, so this
        /// is the writable store-refresh value for the guild.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_GuildStoreRefreshTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.GuildStoreRefreshTime = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.WorldStoreRefreshTime, the writable partner of the read-only
        /// LeftWorldStoreRefresh.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_WorldStoreRefreshTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.WorldStoreRefreshTime = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.DailyCommonData, the one setter that does not convert to ObscuredInt.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_DailyCommonData(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                // The Lua value is converted with GetObject and cast to
                // IxdeZo.Data.DailyCommonData, so only an object of that type (or one the
                // translator can convert to it) is accepted; anything else fails the cast and
                // becomes a Lua error.
                gen_to_be_invoked.DailyCommonData = (IxdeZo.Data.DailyCommonData)translator.GetObject(L, 2, typeof(IxdeZo.Data.DailyCommonData));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.LeftFriCoinReceiveTime, converted to ObscuredInt.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_LeftFriCoinReceiveTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.LeftFriCoinReceiveTime = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for mgr.LeftFriCoinSendTime, the last setter registered, converted to
        /// ObscuredInt.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_LeftFriCoinSendTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    IxdeZo.Data.DailyDataManager gen_to_be_invoked = (IxdeZo.Data.DailyDataManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.LeftFriCoinSendTime = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Zero results, as with every setter.
            return 0;
        }
        
    }
}
