/*
 * Exposes IxdeZo.Data.StageInfo to Lua through xLua. __Register builds an instance metatable with
 * three methods, twenty-four property getters and four setters, then a class table whose call
 * operator constructs a StageInfo from a StageData. Every callback follows the same path: it finds
 * the ObjectTranslator for the Lua state, reads the StageInfo receiver at stack index 1 with
 * FastGetCSObj, touches one C# member, and pushes any result back. Getters and methods return 1
 * and setters return 0, which is the count of values left for Lua. Any C# exception caught in a
 * callback is turned into a Lua error whose message starts with "c# exception:". __Register must
 * run for a Lua state before Lua code there can construct StageInfo or index its members.
 */
using System;
using XLua;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    /// <summary>
    /// The class is static-only and holds no fields, so each callback finds its translator again
    /// from the Lua state pointer it receives.
    /// </summary>
    public class IxdeZoDataStageInfoWrap 
    {
        /// <summary>
        /// Object members are registered between BeginObjectRegister and EndObjectRegister, and
        /// class members between BeginClassRegister and EndClassRegister. The object block is
        /// finished before the class block starts.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
        	// ObjectTranslatorPool maps the Lua state pointer to its translator, which both
        	// register helpers need in order to tie Lua values to C# objects.
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(IxdeZo.Data.StageInfo);
			// The counts are 0 metamethods, 3 methods, 24 getters and 4 setters, matching the
			// RegisterFunc calls below. Keep them in step with those lists whenever a member is
			// added or removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 3, 24, 4, -1);
			
			
			// Methods are registered under METHOD_IDX, so Lua calls them with colon syntax such as
			// stage:GetBoss(). That syntax puts the StageInfo at stack index 1, where each method
			// wrapper reads it.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSomeMonsters", _m_GetSomeMonsters);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetBoss", _m_GetBoss);
			// This is the only registered method that takes an argument, a flag read from stack
			// index 2.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TryGetBossDropGeniusFrag", _m_TryGetBossDropGeniusFrag);
			
			
			// Getters are keyed by property name, so reading stage.ID in Lua routes to _g_get_ID.
			// Only the 24 names in this block are readable from Lua.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "ID", _g_get_ID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Name", _g_get_Name);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SceneID", _g_get_SceneID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MinMonNum", _g_get_MinMonNum);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MaxMonNum", _g_get_MaxMonNum);
            // MonId1, MonId2 and BossId have getters only. None of them appears in the setter
            // block, so Lua can read them but not assign them.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MonId1", _g_get_MonId1);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MonId2", _g_get_MonId2);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BossId", _g_get_BossId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MonLevel", _g_get_MonLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EDropLevel", _g_get_EDropLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BossDropMetalNum", _g_get_BossDropMetalNum);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BossDropGeniusId", _g_get_BossDropGeniusId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BossDropGeniusChance", _g_get_BossDropGeniusChance);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ExpPerMin", _g_get_ExpPerMin);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GoldPerMin", _g_get_GoldPerMin);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BossIconName", _g_get_BossIconName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ClearGoldBonus", _g_get_ClearGoldBonus);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ClearExpBonus", _g_get_ClearExpBonus);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RecomPower", _g_get_RecomPower);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsBossStage", _g_get_IsBossStage);
            // DropRewardID1 to DropRewardID3 and EquipDropNumDic are the only properties that have
            // both a getter here and a setter in the next block.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DropRewardID1", _g_get_DropRewardID1);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DropRewardID2", _g_get_DropRewardID2);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DropRewardID3", _g_get_DropRewardID3);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EquipDropNumDic", _g_get_EquipDropNumDic);
            
			
			// Only these four members are writable from Lua. Assigning any other name, such as
			// stage.ID, finds no setter registered here.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "DropRewardID1", _s_set_DropRewardID1);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DropRewardID2", _s_set_DropRewardID2);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DropRewardID3", _s_set_DropRewardID3);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "EquipDropNumDic", _s_set_EquipDropNumDic);
            
			// Null is passed for all the optional handlers after the translator, so no extra
			// metamethods or index fallbacks are added for StageInfo.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // __CreateInstance becomes the class table's constructor. The 1 reserves room for the
		    // single class field registered next, and the zeros mean there are no static getters
		    // or setters.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			// Puts the System.Type object for StageInfo on the class table as a field named
			// UnderlyingSystemType.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.StageInfo));
			
		    
			
			
			
			// Once this completes, Lua can call the class table to construct StageInfo instances.
			Utils.EndClassRegister(type, L, translator);
        }
        
        /// <summary>
        /// The attribute marks the static method as a callback that native Lua code invokes
        /// directly through the lua_CSFunction delegate type. Every wrapper below carries it for
        /// the same reason.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
				// Stack index 1 holds the class table the call was made on, so a one-argument
				// constructor call leaves a stack top of 2. StageInfo(data) with a StageData
				// passes. StageInfo() gives a top of 1 and StageInfo(data, x) a top of 3, and both
				// fall through to the invalid-arguments error.
				if(LuaAPI.lua_gettop(L) == 2 && translator.Assignable<IxdeZo.Data.StageData>(L, 2))
				{
					// The Assignable check above guarantees that argument 2 converts to StageData
					// before this cast runs.
					IxdeZo.Data.StageData temp = (IxdeZo.Data.StageData)translator.GetObject(L, 2, typeof(IxdeZo.Data.StageData));
					
					// The constructor runs inside the try, so any exception it throws is reported
					// by the catch below instead of escaping into native code.
					var gen_ret = new IxdeZo.Data.StageInfo(temp);
					// Returning 1 tells Lua that one result, the new StageInfo, is on the stack.
					translator.Push(L, gen_ret);
					return 1;
				}
				
			}
			catch(System.Exception gen_e) {
				// Concatenating the exception calls its ToString, so the Lua error text carries
				// the exception type, message and stack trace.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // Reached only when the argument count or the StageData type check fails. No object is
            // created in that case.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.StageInfo constructor!");
            
        }
        
		
        
        
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetSomeMonsters(RealStatePtr L)
        {
		    // Each method wrapper starts the same way, looking up the translator for this state
		    // and then the receiver at index 1.
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The receiver is read before the try, so only the call and the push below are covered
			// by the catch.
			IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
            try {
            
			    
			        
                    {
                        
                            // GetSomeMonsters takes no arguments, and the wrapper never checks the
                            // stack top, so extra Lua arguments are ignored.
                            System.Collections.Generic.List<IxdeZo.Data.MonsterInfo> gen_ret = gen_to_be_invoked.GetSomeMonsters(  );
                            // The List<MonsterInfo> goes through the translator as a single value,
                            // not as separate values per monster.
                            translator.Push(L, gen_ret);
                        
                    }
                    
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetBoss(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
            try {
            
			    
			        
                    {
                        
                            // GetBoss also returns a List<MonsterInfo> rather than one
                            // MonsterInfo, so Lua code must index the result to reach a monster.
                            System.Collections.Generic.List<IxdeZo.Data.MonsterInfo> gen_ret = gen_to_be_invoked.GetBoss(  );
                            // As with GetSomeMonsters, the whole list is pushed as one value and
                            // the wrapper returns 1.
                            translator.Push(L, gen_ret);
                        
                    }
                    
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_TryGetBossDropGeniusFrag(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
            try {
            
                
			    
                {
                    // lua_toboolean follows Lua truth rules. Nil and false give false, and every
                    // other value, including 0 and an empty string, gives true. A missing argument
                    // reads as nil, so stage:TryGetBossDropGeniusFrag() passes false.
                    bool _bossIsKilled = LuaAPI.lua_toboolean(L, 2);
                    
                    // The GeniusInfo result is pushed as returned. What it holds when nothing
                    // drops is decided inside StageInfo, not here.
                    IxdeZo.Data.GeniusInfo gen_ret = gen_to_be_invoked.TryGetBossDropGeniusFrag( _bossIsKilled );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ID(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                // In the getters the receiver lookup sits inside the try, so a failure there is
                // also reported to Lua as a c# exception error.
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                // Integer-valued properties use xlua_pushinteger, so Lua receives them as integers
                // rather than floats.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.ID);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_Name(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                // Name is pushed with lua_pushstring, which converts the C# string to a Lua string
                // value.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.Name);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_SceneID(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.SceneID);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MinMonNum(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                // MinMonNum and MaxMonNum are exposed as two separate integer getters. Nothing in
                // this wrapper relates one to the other.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.MinMonNum);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MaxMonNum(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.MaxMonNum);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MonId1(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.MonId1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MonId2(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.MonId2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_BossId(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.BossId);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MonLevel(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                // MonLevel is pushed the same way as the other integer getters, with no conversion
                // beyond the integer push.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.MonLevel);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_EDropLevel(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                // EDropLevel is read-only from Lua, since no setter is registered for it.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.EDropLevel);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_BossDropMetalNum(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.BossDropMetalNum);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_BossDropGeniusId(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                // BossDropGeniusId is pushed as an integer, while its companion
                // BossDropGeniusChance below uses a number push.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.BossDropGeniusId);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_BossDropGeniusChance(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                // BossDropGeniusChance is pushed with lua_pushnumber, so it reaches Lua as a
                // floating-point number. ClearGoldBonus and ClearExpBonus are handled the same
                // way.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.BossDropGeniusChance);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ExpPerMin(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                // ExpPerMin and GoldPerMin are integer getters, unlike the two Clear bonus values,
                // which are pushed as floating-point numbers.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.ExpPerMin);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_GoldPerMin(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.GoldPerMin);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_BossIconName(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                // BossIconName is the second string property and uses the same lua_pushstring path
                // as Name.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.BossIconName);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ClearGoldBonus(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                // The number push keeps any fractional part, so a value such as 1.5 arrives in Lua
                // as 1.5.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.ClearGoldBonus);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ClearExpBonus(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                // ClearExpBonus uses the same number push as ClearGoldBonus above.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.ClearExpBonus);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_RecomPower(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                // RecomPower is pushed as an integer and has no setter registered.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.RecomPower);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsBossStage(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                // IsBossStage reaches Lua as a true or false boolean, so Lua tests on it follow
                // normal truth rules.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsBossStage);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_DropRewardID1(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                // The three DropRewardID getters pair with the setters further down, so a value
                // Lua assigns is read back through these.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.DropRewardID1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_DropRewardID2(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.DropRewardID2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_DropRewardID3(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.DropRewardID3);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_EquipDropNumDic(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                // EquipDropNumDic is a Dictionary<EquipColor, float>, so it goes through
                // translator.Push rather than a primitive push.
                translator.Push(L, gen_to_be_invoked.EquipDropNumDic);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_DropRewardID1(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                // Argument 2 is the value being assigned. For stage.DropRewardID1 = 5, index 1
                // holds the StageInfo and index 2 holds 5, which xlua_tointeger reads as an
                // integer.
                gen_to_be_invoked.DropRewardID1 = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters return 0 because an assignment leaves no value for Lua.
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_DropRewardID2(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                // DropRewardID2 follows the same assignment path as DropRewardID1, reading the new
                // value from index 2.
                gen_to_be_invoked.DropRewardID2 = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_DropRewardID3(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                // DropRewardID3 reads its value from index 2 with the same integer conversion as
                // the other two setters.
                gen_to_be_invoked.DropRewardID3 = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_EquipDropNumDic(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Data.StageInfo gen_to_be_invoked = (IxdeZo.Data.StageInfo)translator.FastGetCSObj(L, 1);
                // GetObject converts argument 2 toward Dictionary<EquipColor, float>. If the
                // explicit cast throws an InvalidCastException, the catch reports it to Lua as a
                // c# exception error.
                gen_to_be_invoked.EquipDropNumDic = (System.Collections.Generic.Dictionary<IxdeZo.Data.EquipColor, float>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<IxdeZo.Data.EquipColor, float>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the assignment completed without an exception.
            return 0;
        }
        
		
		
	}
}
