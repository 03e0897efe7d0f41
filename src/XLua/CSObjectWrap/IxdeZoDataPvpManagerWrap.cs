/*
 * Exposes one C# game-data class to Lua scripts by turning each Lua call into a call on a
 * PvpManager instance. __Register fills the instance-side tables of methods, getters and setters,
 * then the class table that holds the constructor. Every callback looks up the ObjectTranslator
 * for the calling Lua state, reads its inputs from fixed stack slots, converts them to C# types
 * and forwards them. Each callback returns how many values it left on the Lua stack. A C#
 * exception becomes a Lua error whose message is the exception text.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

using System;
using XLua;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Binds IxdeZo.Data.PvpManager for xLua. Each static function reads its arguments from fixed
    /// Lua stack slots, with slot 1 always the receiver.
    /// </summary>
    public class IxdeZoDataPvpManagerWrap
    {
        /// <summary>
        /// Builds two registration blocks in a fixed order: instance members between
        /// BeginObjectRegister and EndObjectRegister, then the class table between
        /// BeginClassRegister and EndClassRegister. Each RegisterFunc call has to sit inside its
        /// own begin/end pair so that it lands in the table that pair is building.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The trailing numbers are table sizes reserved for metamethods, methods, getters and
			// setters. The last three equal the 13 methods, 7 getters and 6 setters registered
			// below, so adding or removing a member means changing the matching count.
			Utils.BeginObjectRegister(typeof(IxdeZo.Data.PvpManager), L, translator, 0, 13, 7, 6);
			
			// METHOD_IDX entries are reached through a method-call lookup on an instance, so a Lua
			// call written as obj:Register(name) puts obj in slot 1 and name in slot 2, which is
			// the layout _m_Register reads.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Register", _m_Register);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Obsolete", _m_Obsolete);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EventHandler", _m_EventHandler);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitNewHeroData", _m_InitNewHeroData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitEventListener", _m_InitEventListener);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnServerMessage", _m_OnServerMessage);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HandleLoginOrRefreshEvent", _m_HandleLoginOrRefreshEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnterPvp", _m_EnterPvp);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshPvpList", _m_RefreshPvpList);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartPvp", _m_StartPvp);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EndPvp", _m_EndPvp);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPvpRecord", _m_GetPvpRecord);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPvpRank", _m_GetPvpRank);
			// Seven properties are readable but only six can be written, because no setter is
			// registered for CurrentOpponent. Lua code can read it but has no handler through
			// which to assign it.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "PvpRankTime", _g_get_PvpRankTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentOpponent", _g_get_CurrentOpponent);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RankRewardDiamond", _g_get_RankRewardDiamond);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RankReawerdHonour", _g_get_RankReawerdHonour);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "OpponentList", _g_get_OpponentList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RankList", _g_get_RankList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RecordList", _g_get_RecordList);
            
			// Setters receive the instance in slot 1 and the assigned value in slot 2. For
			// example, obj.RankRewardDiamond = 50 reaches _s_set_RankRewardDiamond with 50 in slot
			// 2.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "PvpRankTime", _s_set_PvpRankTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "RankRewardDiamond", _s_set_RankRewardDiamond);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "RankReawerdHonour", _s_set_RankReawerdHonour);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "OpponentList", _s_set_OpponentList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "RankList", _s_set_RankList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "RecordList", _s_set_RecordList);
            
			// No extra index or new-index handlers are passed, so only the names registered above
			// resolve on an instance.
			Utils.EndObjectRegister(typeof(IxdeZo.Data.PvpManager), L, translator, null, null,
			    null, null, null);

		    // The class side has one field and no static getters or setters, so the 1, 0, 0 counts
		    // match the single RegisterObject call below. __CreateInstance is the function that
		    // runs when Lua calls the class itself.
		    Utils.BeginClassRegister(typeof(IxdeZo.Data.PvpManager), L, __CreateInstance, 1, 0, 0);
			// Gives Lua scripts the System.Type of the wrapped class under the class table, for
			// example for use in type checks on the Lua side.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.PvpManager));
			
			
		    Utils.EndClassRegister(typeof(IxdeZo.Data.PvpManager), L, translator);
        }
		
		
		/// <summary>
		/// The attribute marks the static method as a native callback target, so the Lua runtime
		/// can call it through a function pointer on ahead-of-time compiled platforms.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
				// When Lua calls the class, the class table sits in slot 1, so a stack height of
				// exactly 1 means no constructor arguments were given. A call such as
				// PvpManager(5) gives a height of 2 and falls through to the invalid-arguments
				// error.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					IxdeZo.Data.PvpManager obj = new IxdeZo.Data.PvpManager();
					// The new instance is pushed as the single result, which is why the function
					// returns 1.
					translator.Push(L, obj);
					
					return 1;
				}
				
			}
			catch(Exception e)
			{
				// The exception text, including its stack trace from ToString, goes into the Lua
				// error message, so script-side handlers see the C# failure details.
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			} 
			// Reached only when the argument-count check fails, because the successful branch has
			// already returned.
			return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.PvpManager constructor!");
            
        }
		
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The receiver is fetched before the try block, so only exceptions raised while
            // reading the other arguments or inside the call itself are turned into Lua errors
            // here.
            IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    // A Lua number in slot 2 is turned into its string form. A nil or a non-string
                    // value arrives as null and is passed on unchanged.
                    string _netClient = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.Register( _netClient );
                    
                    
                    
                    // Returning 0 tells Lua that no results were pushed, which fits a method that
                    // returns nothing.
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Obsolete(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                    gen_to_be_invoked.Obsolete(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EventHandler(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    string _event = LuaAPI.lua_tostring(L, 2);
                    // Slot 3 is converted toward Hashtable and then cast. A nil in that slot
                    // yields null, and a value the translator cannot make into a Hashtable makes
                    // the cast throw, which the catch turns into a Lua error.
                    System.Collections.Hashtable table = (System.Collections.Hashtable)translator.GetObject(L, 3, typeof(System.Collections.Hashtable));
                    
                    gen_to_be_invoked.EventHandler( _event, table );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitNewHeroData(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                    gen_to_be_invoked.InitNewHeroData(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitEventListener(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                    gen_to_be_invoked.InitEventListener(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnServerMessage(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    string _e = LuaAPI.lua_tostring(L, 2);
                    // The server payload in slot 3 must already be a LitJson.JsonData object or
                    // nil. Other values end in a cast exception that is reported as a Lua error.
                    LitJson.JsonData data = (LitJson.JsonData)translator.GetObject(L, 3, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.OnServerMessage( _e, data );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HandleLoginOrRefreshEvent(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    // This method takes only the payload, so it is read from slot 2 rather than
                    // slot 3 as in _m_OnServerMessage.
                    LitJson.JsonData data = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.HandleLoginOrRefreshEvent( data );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnterPvp(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                    gen_to_be_invoked.EnterPvp(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RefreshPvpList(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                    gen_to_be_invoked.RefreshPvpList(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StartPvp(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    // The opponent must be a PvpSimpleInfo pushed from C#, for example an element
                    // read through the OpponentList getter. A nil gives null.
                    IxdeZo.Data.PvpSimpleInfo _opponent = (IxdeZo.Data.PvpSimpleInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.PvpSimpleInfo));
                    
                    gen_to_be_invoked.StartPvp( _opponent );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EndPvp(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
            try {
            
                {
                    IxdeZo.Data.PvpHeroInfo _attacker = (IxdeZo.Data.PvpHeroInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.PvpHeroInfo));
                    // Lua truthiness applies here: only nil and false become false. An absent
                    // third argument reads as false, while 0 or an empty string read as true.
                    bool _success = LuaAPI.lua_toboolean(L, 3);
                    
                    // The attacker and the outcome flag are taken positionally from slots 2 and 3,
                    // so a Lua call written as obj:EndPvp(hero, true) gives attacker = hero and
                    // success = true.
                    gen_to_be_invoked.EndPvp( _attacker, _success );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetPvpRecord(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                    // Like the other parameterless wrappers, this one reads nothing past slot 1,
                    // so any extra Lua arguments are ignored rather than rejected.
                    gen_to_be_invoked.GetPvpRecord(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetPvpRank(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                    gen_to_be_invoked.GetPvpRank(  );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PvpRankTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Unlike the method wrappers, getters and setters fetch the receiver inside the
                // try block, so a failure to obtain it is also reported as a Lua error.
                IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
                // The DateTime is handed to the translator's general Push, so Lua receives it as a
                // C# value and not as a number or a string.
                translator.Push(L, gen_to_be_invoked.PvpRankTime);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Exactly one value, the property value, is left on the stack for the Lua field read.
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentOpponent(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
                // Pushes whatever the property holds at the moment of the read. A null reference
                // reaches Lua as nil.
                translator.Push(L, gen_to_be_invoked.CurrentOpponent);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RankRewardDiamond(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
                // This integer property is pushed as a plain Lua integer, so scripts can do
                // arithmetic on it directly without calling into C#.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.RankRewardDiamond);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RankReawerdHonour(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.RankReawerdHonour);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_OpponentList(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
                // The list object itself is pushed, so Lua works with the C# List and uses its
                // members, such as Count and indexing, rather than with a Lua table.
                translator.Push(L, gen_to_be_invoked.OpponentList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RankList(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.RankList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RecordList(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.RecordList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_PvpRankTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
                // The out-parameter form of Get fills a DateTime struct from slot 2. If the slot
                // holds no convertible value, the exception it raises becomes a Lua error.
                System.DateTime gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.PvpRankTime = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RankRewardDiamond(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
                // Slot 2 is read as an integer. A Lua call written as obj.RankRewardDiamond = 120
                // stores 120.
                gen_to_be_invoked.RankRewardDiamond = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RankReawerdHonour(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
                // Reads slot 2 in the same way as the diamond setter and stores it in
                // RankReawerdHonour. Values are not checked for range or sign.
                gen_to_be_invoked.RankReawerdHonour = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_OpponentList(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
                // Assigning nil from Lua stores null in OpponentList. A value that does not
                // convert to List<PvpSimpleInfo> makes the cast throw, and the property keeps its
                // old value.
                gen_to_be_invoked.OpponentList = (System.Collections.Generic.List<IxdeZo.Data.PvpSimpleInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.PvpSimpleInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RankList(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
                // Same conversion as for OpponentList. RankList and OpponentList share the element
                // type PvpSimpleInfo, so a list read from one can be assigned to the other.
                gen_to_be_invoked.RankList = (System.Collections.Generic.List<IxdeZo.Data.PvpSimpleInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.PvpSimpleInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RecordList(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PvpManager gen_to_be_invoked = (IxdeZo.Data.PvpManager)translator.FastGetCSObj(L, 1);
                // RecordList holds PvpRecordInfo elements, so a list taken from OpponentList or
                // RankList does not fit here, and the cast fails with a Lua error.
                gen_to_be_invoked.RecordList = (System.Collections.Generic.List<IxdeZo.Data.PvpRecordInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.PvpRecordInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returning 0 means the assignment pushes nothing back to Lua.
            return 0;
        }
    }
}
