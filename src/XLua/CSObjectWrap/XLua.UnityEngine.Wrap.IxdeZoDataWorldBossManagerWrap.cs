/*
 * Exposes IxdeZo.Data.WorldBossManager to Lua through xLua. __Register fills the per-instance
 * tables with 16 method, 15 getter and 15 setter callbacks, then builds the class table, whose
 * call creates a new manager through __CreateInstance. Every callback takes the same path: find
 * the ObjectTranslator bound to the Lua state, take the manager from stack slot 1, convert any
 * further slots to C# values, invoke the member, and push back zero or one result. C# exceptions
 * are caught and raised in Lua as errors whose message starts with "c# exception:" followed by the
 * exception text.
 */
using System;
using System.Collections.Generic;
using XLua;
using LuaStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Binding class for WorldBossManager with no state of its own. Every callback works only from
    /// the Lua stack and the translator found for that state.
    /// </summary>
    public class IxdeZoDataWorldBossManagerWrap
    {
        /// <summary>
        /// There are no fields to set up. Registration and every callback are static, so no
        /// instance of this class is needed.
        /// </summary>
        public IxdeZoDataWorldBossManagerWrap()
        {
        }

        /// <summary>
        /// The state passed in must have an ObjectTranslator in the pool, because both the object
        /// and the class registration use it. Object tables are built first, then the class table.
        /// </summary>
        public static void __Register(LuaStatePtr L)
        {
            // The same translator is passed to every registration call below. It is also what
            // later maps C# objects to Lua values and back in each callback.
            ObjectTranslator ot = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(IxdeZo.Data.WorldBossManager);
            // The counts 0, 16, 15 and 15 presize the metamethod, method, getter and setter
            // tables. They match the sixteen methods, fifteen getters and fifteen setters
            // registered next, so adding or removing a member means changing these numbers too.
            // The -1 leaves the type id unassigned.
            Utils.BeginObjectRegister(type, L, ot, 0, 16, 15, 15, -1);
            // Each METHOD_IDX entry binds a Lua-visible name to a callback meant for colon syntax,
            // which puts the manager in slot 1. Here the Lua name and the C# member name are the
            // same text.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AskForWorldBossRankData", _m_AskForWorldBossRankData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AskForWorldBossGuildRankData", _m_AskForWorldBossGuildRankData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UploadWorldBossFightDamage", _m_UploadWorldBossFightDamage);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartWorldBossFight", _m_StartWorldBossFight);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetWorldBossModuleData", _m_GetWorldBossModuleData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EncourageWorldBossFight", _m_EncourageWorldBossFight);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitEventListener", _m_InitEventListener);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OpenBaseWindow", _m_OpenBaseWindow);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EndWorldBossFight", _m_EndWorldBossFight);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAttendReward", _m_GetAttendReward);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetWorldBossModuleData", _m_ResetWorldBossModuleData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshWorldBossReward", _m_RefreshWorldBossReward);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SaveWorldBossModuleCommonData", _m_SaveWorldBossModuleCommonData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadWorldBossModuleCommonDataFromServer", _m_LoadWorldBossModuleCommonDataFromServer);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadWorldBossModuleCommonData", _m_LoadWorldBossModuleCommonData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitNewHeroData", _m_InitNewHeroData);
            
			
			// Getters are found by property name on read, so reading mgr.MyCurRank runs
			// _g_get_MyCurRank. Each getter leaves exactly one value on the stack.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "MyCourageEssenceNumber", _g_get_MyCourageEssenceNumber);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurSelectWorldBoss", _g_get_CurSelectWorldBoss);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AllWorldBossInfoList", _g_get_AllWorldBossInfoList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BossKillPrizeRecordList", _g_get_BossKillPrizeRecordList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LastFightDamageCount", _g_get_LastFightDamageCount);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsWorldBossAvailable", _g_get_IsWorldBossAvailable);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MyGuildTotalDamage", _g_get_MyGuildTotalDamage);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MyGuildCurRank", _g_get_MyGuildCurRank);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ChallengeChanceRemain", _g_get_ChallengeChanceRemain);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MyTotalDamage", _g_get_MyTotalDamage);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MyCurRank", _g_get_MyCurRank);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EncourageCount", _g_get_EncourageCount);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurWorldBossData", _g_get_CurWorldBossData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GuildRankDataList", _g_get_GuildRankDataList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "WorldRankDataList", _g_get_WorldRankDataList);
            // Setters pair with the getters above by name, so all 15 properties are both readable
            // and writable from Lua. A script can therefore overwrite manager state such as
            // ChallengeChanceRemain directly.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MyCourageEssenceNumber", _s_set_MyCourageEssenceNumber);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurSelectWorldBoss", _s_set_CurSelectWorldBoss);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AllWorldBossInfoList", _s_set_AllWorldBossInfoList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BossKillPrizeRecordList", _s_set_BossKillPrizeRecordList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LastFightDamageCount", _s_set_LastFightDamageCount);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsWorldBossAvailable", _s_set_IsWorldBossAvailable);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MyGuildTotalDamage", _s_set_MyGuildTotalDamage);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MyGuildCurRank", _s_set_MyGuildCurRank);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ChallengeChanceRemain", _s_set_ChallengeChanceRemain);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MyTotalDamage", _s_set_MyTotalDamage);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MyCurRank", _s_set_MyCurRank);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "EncourageCount", _s_set_EncourageCount);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurWorldBossData", _s_set_CurWorldBossData);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "GuildRankDataList", _s_set_GuildRankDataList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "WorldRankDataList", _s_set_WorldRankDataList);
			// The null arguments add no custom indexers or base-type hooks. Lookups rely only on
			// the method, getter and setter tables just filled.
			Utils.EndObjectRegister(type, L, ot, null, null,
			    null, null, null);

		    // The class table gets __CreateInstance as its constructor. It has room for one class
		    // field and no static getters or setters, which matches the single RegisterObject call
		    // below.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			// Puts the System.Type of the manager on the class table under UnderlyingSystemType,
			// so Lua code can hand it back to C#.
			Utils.RegisterObject(L, ot, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.WorldBossManager));
			
			
			
			// Closes the class registration opened above. Everything registered between Begin and
			// End belongs to this same type.
			Utils.EndClassRegister(type, L, ot);
        }

        /// <summary>
        /// Runs when Lua calls the class table. MonoPInvokeCallback marks the method as a callback
        /// entered from native code, which ahead-of-time compiled builds need for functions handed
        /// to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(LuaStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
			{
                // A stack depth of exactly 1 means the only value is the class table itself, as in
                // WorldBossManager() with no arguments. Any argument raises the depth and falls
                // through to the error below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    // The new manager is pushed through the translator. Returning 1 tells Lua that
                    // one result sits on the stack.
                    IxdeZo.Data.WorldBossManager gen_ret = new IxdeZo.Data.WorldBossManager();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e)
            {
                // Turns an exception from the constructor into a Lua error. The message joins the
                // prefix with the exception's ToString, so the C# stack trace reaches the Lua
                // side.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count was wrong. Raising an error instead of
            // returning nothing makes a wrong constructor call fail visibly in Lua.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.WorldBossManager constructor!");
        }

        
        /// <summary>
        /// Bridge for AskForWorldBossRankData. It reads only slot 1 as the manager, ignores any
        /// other Lua arguments, and returns 0 because nothing is pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AskForWorldBossRankData(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // FastGetCSObj maps the userdata in slot 1 back to its C# object. Lua code must
            // therefore call mgr:AskForWorldBossRankData() with a colon rather than a dot.
            IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                    gen_to_be_invoked.AskForWorldBossRankData(  );
                    
                    
                    
                    return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as the rank request above, but for the guild ranking. The wrapper pushes
        /// nothing; Lua reads ranking state separately through getters such as GuildRankDataList.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AskForWorldBossGuildRankData(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                    gen_to_be_invoked.AskForWorldBossGuildRankData(  );
                    
                    
                    
                    return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes two arguments after the manager. For example,
        /// mgr:UploadWorldBossFightDamage(1234.5, 2) leaves the stack as [mgr, 1234.5, 2], so
        /// _damage becomes 1234.5 and _additionalCourageCount becomes 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_UploadWorldBossFightDamage(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                // lua_tonumber performs no type check. A value that is neither a number nor a
                // numeric string yields 0, so a missing damage argument arrives as 0 instead of
                // raising an error.
                double _damage = (double)LuaAPI.lua_tonumber(L, 2);
                // Read as an integer with the same lack of checking. Nothing in the wrapper
                // validates range or sign before the call.
                int _additionalCourageCount = LuaAPI.xlua_tointeger(L, 3);
                
                    gen_to_be_invoked.UploadWorldBossFightDamage( _damage, _additionalCourageCount );
                    
                    
                    
                    return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Passes one integer team id from slot 2. For example, mgr:StartWorldBossFight(3) calls
        /// StartWorldBossFight(3).
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StartWorldBossFight(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                // No argument count or type check comes first. A missing or non-integer team id is
                // therefore not reported as an argument error by this wrapper.
                int _teamId = LuaAPI.xlua_tointeger(L, 2);
                
                    gen_to_be_invoked.StartWorldBossFight( _teamId );
                    
                    
                    
                    return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls GetWorldBossModuleData only for its effect. The wrapper pushes nothing and returns
        /// 0, so a Lua caller receives no value from this call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetWorldBossModuleData(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                    gen_to_be_invoked.GetWorldBossModuleData(  );
                    
                    
                    
                    return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards a parameterless call and returns no result. Lua sees state changed by it only
        /// by reading getters such as EncourageCount afterwards.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_EncourageWorldBossFight(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                    gen_to_be_invoked.EncourageWorldBossFight(  );
                    
                    
                    
                    return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Zero-argument bridge. Nothing here stops repeated calls, so each Lua call runs
        /// InitEventListener again.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_InitEventListener(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                    gen_to_be_invoked.InitEventListener(  );
                    
                    
                    
                    return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Plain forwarding call. An exception thrown while OpenBaseWindow runs becomes a Lua error
        /// at the calling Lua line instead of escaping into native code.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OpenBaseWindow(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                    gen_to_be_invoked.OpenBaseWindow(  );
                    
                    
                    
                    return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards with no arguments. The wrapper enforces no order relative to
        /// StartWorldBossFight; any ordering rule lives inside the manager.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_EndWorldBossFight(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                    gen_to_be_invoked.EndWorldBossFight(  );
                    
                    
                    
                    return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// No arguments or results. Extra values passed from Lua after the manager are silently
        /// ignored, since only slot 1 is read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetAttendReward(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                    gen_to_be_invoked.GetAttendReward(  );
                    
                    
                    
                    return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Bridge to ResetWorldBossModuleData. Because it is exposed to Lua, script can trigger it
        /// at any time, independently of the save and load bridges below.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ResetWorldBossModuleData(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                    gen_to_be_invoked.ResetWorldBossModuleData(  );
                    
                    
                    
                    return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards a parameterless call and returns 0. A Lua caller assigning its result therefore
        /// gets nil.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_RefreshWorldBossReward(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                    gen_to_be_invoked.RefreshWorldBossReward(  );
                    
                    
                    
                    return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Zero-argument bridge to SaveWorldBossModuleCommonData. Nothing is passed from Lua, so
        /// the call works only on the manager's current state, including values just written
        /// through the setters.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SaveWorldBossModuleCommonData(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                    gen_to_be_invoked.SaveWorldBossModuleCommonData(  );
                    
                    
                    
                    return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// The only method here that takes a C# object from Lua. Slot 2 must hold something the
        /// translator can return as a LitJson.JsonData.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_LoadWorldBossModuleCommonDataFromServer(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                // GetObject converts slot 2 using the requested JsonData type, and the result is
                // cast. A value of another kind can raise an invalid cast, which the catch below
                // turns into a Lua error.
                LitJson.JsonData _worldBossModuleCommonData = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                
                    gen_to_be_invoked.LoadWorldBossModuleCommonDataFromServer( _worldBossModuleCommonData );
                    
                    
                    
                    return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless counterpart of the server variant above. No JSON is passed in, so where
        /// the data comes from is decided inside LoadWorldBossModuleCommonData.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_LoadWorldBossModuleCommonData(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                    gen_to_be_invoked.LoadWorldBossModuleCommonData(  );
                    
                    
                    
                    return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards InitNewHeroData with no arguments and pushes nothing back to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_InitNewHeroData(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                    gen_to_be_invoked.InitNewHeroData(  );
                    
                    
                    
                    return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// All getters share one shape: read the manager from slot 1 inside the try, push the
        /// property, return 1. MyCourageEssenceNumber is an ObscuredInt, so it goes through
        /// translator.Push, and its Lua form follows the translator's handling of that type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_MyCourageEssenceNumber(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Unlike the method bridges, the manager lookup sits inside the try. A failure
                // while resolving slot 1 is therefore also reported as a Lua error.
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.MyCourageEssenceNumber);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Returns the selected WorldBossInfo as the translator represents that type. Writes go
        /// through _s_set_CurSelectWorldBoss.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_CurSelectWorldBoss(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CurSelectWorldBoss);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the List&lt;WorldBossInfo&gt; the manager holds as one value through the
        /// translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_AllWorldBossInfoList(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AllWorldBossInfoList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// BossKillPrizeRecordList is a List&lt;bool&gt;. The whole list is handed to
        /// translator.Push; this wrapper does no per-element conversion.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_BossKillPrizeRecordList(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.BossKillPrizeRecordList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// LastFightDamageCount is an ObscuredDouble and is pushed through the translator, like the
        /// other obscured fields.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_LastFightDamageCount(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LastFightDamageCount);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// The only bool property. It is pushed directly with lua_pushboolean, so Lua gets a native
        /// true or false without going through the translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_IsWorldBossAvailable(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsWorldBossAvailable);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Another ObscuredDouble property, pushed the same way as LastFightDamageCount.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_MyGuildTotalDamage(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.MyGuildTotalDamage);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// MyGuildCurRank is a plain int pushed with xlua_pushinteger, so Lua receives an ordinary
        /// integer. The obscured counters, by contrast, go through the translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_MyGuildCurRank(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.MyGuildCurRank);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// ChallengeChanceRemain is an ObscuredInt. Its setter reads the value back with
        /// translator.Get, so reads and writes both use the translator's conversion for that type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_ChallengeChanceRemain(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ChallengeChanceRemain);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// The player's ObscuredDouble total, pushed the same way as MyGuildTotalDamage.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_MyTotalDamage(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.MyTotalDamage);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Plain int rank pushed with xlua_pushinteger, mirroring MyGuildCurRank.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_MyCurRank(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.MyCurRank);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// ObscuredInt counter pushed through the translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_EncourageCount(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.EncourageCount);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the WorldBossSimpleData object; the matching setter accepts the same type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_CurWorldBossData(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CurWorldBossData);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the List&lt;WorldBossGuildRankShowData&gt; as one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_GuildRankDataList(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.GuildRankDataList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the List&lt;WorldAttenderInfo&gt;; this is the last of the 15 getters.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_WorldRankDataList(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.WorldRankDataList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// All setters share one shape: manager from slot 1, new value from slot 2, return 0
        /// because nothing is pushed. For example, mgr.MyCourageEssenceNumber = 5 leaves [mgr, 5]
        /// on the stack.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_MyCourageEssenceNumber(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                // translator.Get fills a local through its ObscuredInt conversion. The property is
                // then assigned from that local.
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.MyCourageEssenceNumber = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Reads slot 2 through GetObject and casts it to WorldBossInfo. A Lua value the translator
        /// cannot turn into one can end in the catch as a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_CurSelectWorldBoss(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CurSelectWorldBoss = (IxdeZo.Data.WorldBossInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.WorldBossInfo));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces the manager's list with the one converted from slot 2, rather than editing the
        /// existing list.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_AllWorldBossInfoList(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.AllWorldBossInfoList = (System.Collections.Generic.List<IxdeZo.Data.WorldBossInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.WorldBossInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces the whole List&lt;bool&gt; of kill prize records in the same way.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_BossKillPrizeRecordList(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.BossKillPrizeRecordList = (System.Collections.Generic.List<System.Boolean>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<System.Boolean>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// ObscuredDouble setter: the value goes through translator.Get into a local, which is then
        /// assigned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_LastFightDamageCount(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredDouble gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.LastFightDamageCount = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// lua_toboolean follows Lua truthiness, where only nil and false give false. So
        /// mgr.IsWorldBossAvailable = 0 sets true, while assigning nil sets false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_IsWorldBossAvailable(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.IsWorldBossAvailable = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// ObscuredDouble setter, taking the same path as LastFightDamageCount.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_MyGuildTotalDamage(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredDouble gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.MyGuildTotalDamage = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Plain int read with xlua_tointeger, with no type check beforehand.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_MyGuildCurRank(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.MyGuildCurRank = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// ObscuredInt setter that writes the property directly; no method of the manager is called
        /// by this wrapper.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_ChallengeChanceRemain(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.ChallengeChanceRemain = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// ObscuredDouble setter for the player's total damage.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_MyTotalDamage(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredDouble gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.MyTotalDamage = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// int setter for the player's rank, mirroring MyGuildCurRank.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_MyCurRank(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.MyCurRank = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// ObscuredInt setter for EncourageCount, read through translator.Get.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_EncourageCount(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.EncourageCount = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Converts slot 2 to WorldBossSimpleData and assigns it in place of the current object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_CurWorldBossData(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CurWorldBossData = (IxdeZo.Data.WorldBossSimpleData)translator.GetObject(L, 2, typeof(IxdeZo.Data.WorldBossSimpleData));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces the guild ranking list with the List&lt;WorldBossGuildRankShowData&gt;
        /// converted from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_GuildRankDataList(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.GuildRankDataList = (System.Collections.Generic.List<IxdeZo.Data.WorldBossGuildRankShowData>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.WorldBossGuildRankShowData>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces the world ranking list with the List&lt;WorldAttenderInfo&gt; from slot 2; this
        /// is the last of the 15 setters.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_WorldRankDataList(LuaStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.WorldBossManager gen_to_be_invoked = (IxdeZo.Data.WorldBossManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.WorldRankDataList = (System.Collections.Generic.List<IxdeZo.Data.WorldAttenderInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.WorldAttenderInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
	}
}
