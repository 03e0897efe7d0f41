/*
 * Lets Lua scripts use IxdeZo.Data.MonthCardManager through xLua. __Register fills the per-object
 * method, getter and setter tables and the class table for one Lua state, and each static callback
 * below is what Lua reaches when a script calls a method, reads a property or assigns one. Every
 * callback first looks up the ObjectTranslator for the calling state and takes the manager from
 * stack index 1. It then converts any further argument, forwards to the manager and returns how
 * many values it left on the stack: 0 for methods and setters, 1 for getters. The wrapper keeps no
 * data of its own, so all state read or written here lives on the manager instance.
 */
using System;
using XLua;
using System.Collections.Generic;
using LitJson;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Binds IxdeZo.Data.MonthCardManager to Lua. Each entry point reads its arguments from the Lua
    /// stack. Any C# exception is turned into a Lua error, so the exception never crosses the
    /// native boundary.
    /// </summary>
    public class IxdeZoDataMonthCardManagerWrap 
    {
        /// <summary>
        /// Every other member is static and takes only the Lua state, so nothing here needs an
        /// instance of the wrapper.
        /// </summary>
        public IxdeZoDataMonthCardManagerWrap()
		{
		}
		
		/// <summary>
		/// Installs the bindings for one Lua state in two phases, object members first and class
		/// members second. Each phase is a Begin/End pair around its own registrations.
		/// </summary>
		public static void __Register(RealStatePtr L)
        {
        	// Each Lua state has its own translator in the pool, so the lookup by L ties these
        	// registrations to the state being set up.
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(IxdeZo.Data.MonthCardManager);
			// The trailing 0, 10, 11 and 10 are the metamethod, method, getter and setter counts
			// used to size the tables. They match the ten METHOD_IDX, eleven GETTER_IDX and ten
			// SETTER_IDX registrations below and must change together with them whenever a member
			// is added or removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 10, 11, 10);
			
			
			// METHOD_IDX, GETTER_IDX and SETTER_IDX address tables that BeginObjectRegister left
			// on the stack, so these calls must stay between it and EndObjectRegister. The string
			// is the name a script uses: manager:InitEventListener() reaches _m_InitEventListener.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitEventListener", _m_InitEventListener);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitNewHeroData", _m_InitNewHeroData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitLocalData", _m_InitLocalData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "HandleLoginOrRefreshEvent", _m_HandleLoginOrRefreshEvent);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartPurchaseMonthCard", _m_StartPurchaseMonthCard);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartGetTodayMonthCard", _m_StartGetTodayMonthCard);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartGetTodayUltraCard", _m_StartGetTodayUltraCard);
            // Besides HandleLoginOrRefreshEvent, this method and GetTodayUltraCardReward are the
            // only ones that read a second argument, a LitJson.JsonData.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTodayMonthCardReward", _m_GetTodayMonthCardReward);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTodayUltraCardReward", _m_GetTodayUltraCardReward);
            // Entries are stored by name, so where a method sits in this list does not affect how
            // scripts find it.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartPurchaseUltraCard", _m_StartPurchaseUltraCard);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsMonthCardUser", _g_get_IsMonthCardUser);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsUltraCardUser", _g_get_IsUltraCardUser);
            // CurrentUserType has no SETTER_IDX entry, so these bindings give scripts no way to
            // assign it; the other ten properties each have both a getter and a setter.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentUserType", _g_get_CurrentUserType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HasTodayMonthCardGet", _g_get_HasTodayMonthCardGet);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HasTodayUltraCardGet", _g_get_HasTodayUltraCardGet);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsCardOpen", _g_get_IsCardOpen);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MonthCardEndDate", _g_get_MonthCardEndDate);
            // The key is MonthCardDailyReawrd exactly as spelled here, matching the manager
            // member, and the setter entry below uses the same spelling, so scripts must use it
            // too.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MonthCardDailyReawrd", _g_get_MonthCardDailyReawrd);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "UltraCardDailyReward", _g_get_UltraCardDailyReward);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MonthCardPurchaseInfo", _g_get_MonthCardPurchaseInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "UltraCardPurchaseInfo", _g_get_UltraCardPurchaseInfo);
            // Setters receive the object at index 1 and the assigned value at index 2, so
            // obj.IsMonthCardUser = true arrives as (obj, true).
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsMonthCardUser", _s_set_IsMonthCardUser);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsUltraCardUser", _s_set_IsUltraCardUser);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "HasTodayMonthCardGet", _s_set_HasTodayMonthCardGet);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "HasTodayUltraCardGet", _s_set_HasTodayUltraCardGet);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsCardOpen", _s_set_IsCardOpen);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MonthCardEndDate", _s_set_MonthCardEndDate);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MonthCardDailyReawrd", _s_set_MonthCardDailyReawrd);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "UltraCardDailyReward", _s_set_UltraCardDailyReward);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MonthCardPurchaseInfo", _s_set_MonthCardPurchaseInfo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "UltraCardPurchaseInfo", _s_set_UltraCardPurchaseInfo);
			
			
			// Closes the object phase. The null arguments supply no custom indexer or array
			// accessor functions and no base type.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

			// Names __CreateInstance as the function run when a script calls the type itself. The
			// counts 1, 0 and 0 are class fields, static getters and static setters, matching the
			// single RegisterObject call and the absence of static properties.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			// Puts the System.Type on the class table under UnderlyingSystemType, so scripts can
			// reach the managed type object from the class.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.MonthCardManager));
			
			
            
			// Must come after every class-level registration, just as EndObjectRegister follows
			// the object-level ones.
			Utils.EndClassRegister(type, L, translator);
        }
        
        
        
        /// <summary>
        /// MonoPInvokeCallback marks this static method as a lua_CSFunction that native Lua may
        /// call back into, which ahead-of-time platforms such as IL2CPP need.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            // The translator is fetched per call because the callback is static and only knows the
            // state L it was invoked with.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			try {
				// Calling the class with no arguments leaves exactly one value on the stack, so a
				// top of 1 is the only accepted shape. Passing any argument makes the top 2 or
				// more, skips this branch and falls through to the invalid-arguments error.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					IxdeZo.Data.MonthCardManager gen_ret = new IxdeZo.Data.MonthCardManager();
					// The new manager is handed to the translator to be pushed as a Lua value, and
					// returning 1 tells Lua that one result is waiting on the stack.
					translator.Push(L, gen_ret);
					return 1;
				}
				
			}
			catch(System.Exception gen_e) {
				// An exception from the manager's constructor is reported with its full text after
				// the "c# exception:" prefix.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // Reached only when the argument count did not match, in which case no manager is
            // created.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.MonthCardManager constructor!");
            
        }
        
		
        
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitEventListener(RealStatePtr L)
        {
            // The same translator lookup opens every callback, so each one works for whichever Lua
            // state called it.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // FastGetCSObj maps the Lua value at index 1 back to its C# object, and the cast
            // assumes that object is a MonthCardManager.
            IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
		    
            
            try {
            
            
                    
                    {
                        
                        // Only the receiver is read; any values a script passes beyond index 1 are
                        // ignored.
                        gen_to_be_invoked.InitEventListener(  );
                        
                        
                        
                        // Returning 0 reports no results, so a script that assigns the call's
                        // result gets nil.
                        return 0;
                    }
                    
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitNewHeroData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Follows the same pattern as InitEventListener: receiver at index 1, no further
            // arguments.
            IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
		    
            
            try {
            
            
                    
                    {
                        
                        // InitNewHeroData and InitLocalData are separate entry points, and this
                        // wrapper imposes no order between them; any order the manager needs is up
                        // to the calling script.
                        gen_to_be_invoked.InitNewHeroData(  );
                        
                        
                        
                        return 0;
                    }
                    
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitLocalData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
		    
            
            try {
            
            
                    
                    {
                        
                        // Nothing is pushed back, so the outcome of InitLocalData is visible only
                        // through the properties registered above.
                        gen_to_be_invoked.InitLocalData(  );
                        
                        
                        
                        return 0;
                    }
                    
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_HandleLoginOrRefreshEvent(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Index 1 holds the manager and index 2 the response, so the script call is
            // manager:HandleLoginOrRefreshEvent(response).
            IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
		    
            
            try {
                // The translator converts the value at index 2 to LitJson.JsonData, and the cast
                // is needed because GetObject returns object. The conversion runs inside the try,
                // so an exception thrown while converting is reported the same way as one thrown
                // by the handler.
                LitJson.JsonData _response = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
            
            
                    
                    {
                        
                        // The converted response goes to the manager unchanged; this wrapper
                        // performs no further checks on it.
                        gen_to_be_invoked.HandleLoginOrRefreshEvent( _response );
                        
                        
                        
                        return 0;
                    }
                    
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StartPurchaseMonthCard(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
		    
            
            try {
            
            
                    
                    {
                        
                        // No value comes back to Lua from this call; the method is invoked and 0
                        // results are reported.
                        gen_to_be_invoked.StartPurchaseMonthCard(  );
                        
                        
                        
                        return 0;
                    }
                    
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StartGetTodayMonthCard(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
		    
            
            try {
            
            
                    
                    {
                        
                        // StartGetTodayMonthCard takes no argument, whereas
                        // GetTodayMonthCardReward below needs a JsonData, so the two are called
                        // with different argument lists.
                        gen_to_be_invoked.StartGetTodayMonthCard(  );
                        
                        
                        
                        return 0;
                    }
                    
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StartGetTodayUltraCard(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
		    
            
            try {
            
            
                    
                    {
                        
                        // Counterpart of StartGetTodayMonthCard for the ultra card, with the same
                        // zero-argument shape.
                        gen_to_be_invoked.StartGetTodayUltraCard(  );
                        
                        
                        
                        return 0;
                    }
                    
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetTodayMonthCardReward(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
		    
            
            try {
                // Same conversion as in HandleLoginOrRefreshEvent: the value at index 2 must be
                // something the translator can turn into a LitJson.JsonData.
                LitJson.JsonData _response = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
            
            
                    
                    {
                        
                        gen_to_be_invoked.GetTodayMonthCardReward( _response );
                        
                        
                        
                        return 0;
                    }
                    
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetTodayUltraCardReward(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
		    
            
            try {
                // Mirrors GetTodayMonthCardReward, but the response is passed to the ultra-card
                // handler instead.
                LitJson.JsonData _response = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
            
            
                    
                    {
                        
                        gen_to_be_invoked.GetTodayUltraCardReward( _response );
                        
                        
                        
                        return 0;
                    }
                    
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StartPurchaseUltraCard(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
		    
            
            try {
            
            
                    
                    {
                        
                        // Counterpart of StartPurchaseMonthCard; it reads only the receiver and
                        // returns nothing.
                        gen_to_be_invoked.StartPurchaseUltraCard(  );
                        
                        
                        
                        return 0;
                    }
                    
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsMonthCardUser(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            // In the getters the instance lookup sits inside the try, so a failure there is
            // reported through the catch like any other exception.
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // lua_pushboolean turns the C# bool into a Lua boolean, which is the single value
                // the return below reports.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsMonthCardUser);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // This return is reached only when the push succeeded, because a caught exception
            // returns through luaL_error instead.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsUltraCardUser(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // Same shape as the IsMonthCardUser getter, reading the ultra-card flag.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsUltraCardUser);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentUserType(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // CurrentUserType is an IxdeZo.Data.PrivilegeType. It goes through the
                // translator's helper for that enum, so scripts receive the enum value rather than
                // a plain boxed object.
                translator.PushIxdeZoDataPrivilegeType(L, gen_to_be_invoked.CurrentUserType);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_HasTodayMonthCardGet(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // Reports the month-card flag as a Lua boolean, and the HasTodayUltraCardGet
                // getter below does the same for the ultra card.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.HasTodayMonthCardGet);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_HasTodayUltraCardGet(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.HasTodayUltraCardGet);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsCardOpen(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // IsCardOpen is another plain bool, pushed directly without the translator.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsCardOpen);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MonthCardEndDate(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // The setter below assigns a System.DateTime to this property. Reading goes
                // through the general Push, while writing uses the typed Get overload.
                translator.Push(L, gen_to_be_invoked.MonthCardEndDate);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MonthCardDailyReawrd(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // The reward list is pushed through the general Push as one Lua value.
                translator.Push(L, gen_to_be_invoked.MonthCardDailyReawrd);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_UltraCardDailyReward(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // Same as the MonthCardDailyReawrd getter, but for the ultra-card reward list.
                translator.Push(L, gen_to_be_invoked.UltraCardDailyReward);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MonthCardPurchaseInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // Pushes whatever CardPurchaseInfo reference the manager currently holds.
                translator.Push(L, gen_to_be_invoked.MonthCardPurchaseInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_UltraCardPurchaseInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // Ultra-card counterpart of the MonthCardPurchaseInfo getter.
                translator.Push(L, gen_to_be_invoked.UltraCardPurchaseInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_IsMonthCardUser(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truthiness: nil and false give false and every other
                // value gives true. So obj.IsMonthCardUser = 0 stores true, and assigning nil
                // stores false.
                gen_to_be_invoked.IsMonthCardUser = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters push nothing, so they report 0 results.
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_IsUltraCardUser(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // Same truthiness rule applies here: assigning the string "false" stores true,
                // because any string is truthy.
                gen_to_be_invoked.IsUltraCardUser = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_HasTodayMonthCardGet(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // Any value other than nil or false marks today's month card as taken.
                gen_to_be_invoked.HasTodayMonthCardGet = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_HasTodayUltraCardGet(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // Same conversion as the other flag setters, applied to the ultra-card flag.
                gen_to_be_invoked.HasTodayUltraCardGet = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_IsCardOpen(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // With the truthiness rule, obj.IsCardOpen = nil stores false.
                gen_to_be_invoked.IsCardOpen = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MonthCardEndDate(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // translator.Get fills the DateTime from index 2 through its out parameter, and
                // the assignment on the next line runs only if that read did not throw.
                System.DateTime gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.MonthCardEndDate = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MonthCardDailyReawrd(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // GetObject converts index 2 to List<CommonRewardData>, and the explicit cast is
                // needed because GetObject returns object.
                gen_to_be_invoked.MonthCardDailyReawrd = (System.Collections.Generic.List<IxdeZo.Data.CommonRewardData>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.CommonRewardData>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_UltraCardDailyReward(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // Same conversion as the MonthCardDailyReawrd setter; the two reward lists are set
                // independently.
                gen_to_be_invoked.UltraCardDailyReward = (System.Collections.Generic.List<IxdeZo.Data.CommonRewardData>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.CommonRewardData>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MonthCardPurchaseInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // Accepts only an IxdeZo.Data.CardPurchaseInfo. Passing nil clears the stored
                // purchase info to null.
                gen_to_be_invoked.MonthCardPurchaseInfo = (IxdeZo.Data.CardPurchaseInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.CardPurchaseInfo));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_UltraCardPurchaseInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    
            try {
                IxdeZo.Data.MonthCardManager gen_to_be_invoked = (IxdeZo.Data.MonthCardManager)translator.FastGetCSObj(L, 1);
                // Works the same way as the MonthCardPurchaseInfo setter above, including its nil
                // handling, but for the ultra card.
                gen_to_be_invoked.UltraCardPurchaseInfo = (IxdeZo.Data.CardPurchaseInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.CardPurchaseInfo));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
    }
}
