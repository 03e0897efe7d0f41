/*
 * Exposes IxdeZo.Data.SkillInfo to Lua through xLua. __Register fills the instance metatable's
 * method, getter and setter tables and the class table with the static callbacks below; those
 * callbacks do all the marshalling. Each callback looks up the ObjectTranslator for the calling
 * Lua state, reads the SkillInfo receiver from stack slot 1 and any argument from slot 2, calls
 * the C# member, pushes any result, and returns how many values it pushed. A C# exception raised
 * inside the guarded part becomes a Lua error carrying the exception text. __Register has to run
 * for a state before Lua code can reach any of these members by name.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds no fields and no state of its own. Every callback resolves its translator from the Lua
    /// state pointer on each call, so one set of static functions serves any number of Lua states.
    /// </summary>
    public class IxdeZoDataSkillInfoWrap 
    {
		/// <summary>
		/// Builds both halves of the binding in one pass: first the per-instance metatable
		/// (methods, getters, setters), then the class table that Lua uses for construction and for
		/// the UnderlyingSystemType field. Each Begin call must be closed by its matching End call
		/// before the next half starts.
		/// </summary>
		public static void __Register(RealStatePtr L)
        {
			// The translator is tied to this particular Lua state; every object pushed or read
			// during registration goes through it.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The numbers after the translator are the expected counts of metamethods, methods,
            // getters and setters: 0, 9, 32 and 2, matching the RegisterFunc calls that follow.
            // They presize the tables, so keep them in step when adding or removing a
            // registration.
            Utils.BeginObjectRegister(typeof(IxdeZo.Data.SkillInfo), L, translator, 0, 9, 32, 2, -1);
			
			// Each name registered here becomes a callable member on SkillInfo instances in Lua,
			// so Lua code calls it as obj:GetCopy() and receives the object in slot 1.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCopy", _m_GetCopy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSaveData", _m_GetSaveData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LevelUp", _m_LevelUp);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Unlock", _m_Unlock);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Reset", _m_Reset);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Select", _m_Select);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetLevel", _m_SetLevel);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CancelSelect", _m_CancelSelect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTotalHonourNum", _m_GetTotalHonourNum);
			
			// Getters are reached by plain field reads in Lua, so obj.SkillType runs
			// _g_get_SkillType with the object in slot 1. Only the names listed here are readable.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillType", _g_get_SkillType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillID", _g_get_SkillID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillCD", _g_get_SkillCD);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillLastTime", _g_get_SkillLastTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillValue", _g_get_SkillValue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillEffect", _g_get_SkillEffect);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillFixDamage", _g_get_SkillFixDamage);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillName", _g_get_SkillName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillDescribe", _g_get_SkillDescribe);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillDesDisplay", _g_get_SkillDesDisplay);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Id", _g_get_Id);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillBaseValue", _g_get_SkillBaseValue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CD", _g_get_CD);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LastTime", _g_get_LastTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillHeroType", _g_get_SkillHeroType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillDeltaValue", _g_get_SkillDeltaValue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "UnlockHonourNum", _g_get_UnlockHonourNum);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsUnlockAvailable", _g_get_IsUnlockAvailable);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RoleSkillType", _g_get_RoleSkillType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FixedDamage", _g_get_FixedDamage);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GrowDamage", _g_get_GrowDamage);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentLevel", _g_get_CurrentLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsSelect", _g_get_IsSelect);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillSlotId", _g_get_SkillSlotId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentValue", _g_get_CurrentValue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurFixDamage", _g_get_CurFixDamage);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CanLevelUp", _g_get_CanLevelUp);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CanUnlock", _g_get_CanUnlock);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsOverHeroLevel", _g_get_IsOverHeroLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "NeedUpgradeLevel", _g_get_NeedUpgradeLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LastSkillId", _g_get_LastSkillId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillRank", _g_get_SkillRank);
            
			// Only IsSelect and SkillSlotId get setters. Assigning any other registered name from
			// Lua has no setter to run.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsSelect", _s_set_IsSelect);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "SkillSlotId", _s_set_SkillSlotId);
            
			// The trailing nulls mean no custom index or newindex handlers, no base type link and
			// no array indexers are added, so member lookup uses only the tables filled above.
			Utils.EndObjectRegister(typeof(IxdeZo.Data.SkillInfo), L, translator, null, null,
			    null, null, null);

            // __CreateInstance is installed as the constructor, so calling the class table from
            // Lua builds a new SkillInfo. The counts 1, 0, 0 match the one class field registered
            // next and the absence of static getters and setters.
            Utils.BeginClassRegister(typeof(IxdeZo.Data.SkillInfo), L, __CreateInstance, 1, 0, 0);
			// Lets Lua code fetch the System.Type of SkillInfo from the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.SkillInfo));
			
			
			Utils.EndClassRegister(typeof(IxdeZo.Data.SkillInfo), L, translator);
        }
		
		/// <summary>
		/// The attribute marks the method as a native callback so it can be invoked from the Lua
		/// runtime when code is compiled ahead of time.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // Calling the class table puts the class itself in slot 1, so exactly one
                // constructor argument gives a stack top of 2. The SkillData overload is tried
                // first; a value assignable to both types is therefore built with the SkillData
                // constructor.
                if(LuaAPI.lua_gettop(L) == 2 && translator.Assignable<IxdeZo.Data.SkillData>(L, 2))
                {
                    IxdeZo.Data.SkillData arg0 = (IxdeZo.Data.SkillData)translator.GetObject(L, 2, typeof(IxdeZo.Data.SkillData));
                    
					var gen_ret = new IxdeZo.Data.SkillInfo(arg0);
					translator.Push(L, gen_ret);
                    return 1;
                }
                // Reached only when slot 2 is not assignable to SkillData. The value in slot 2 is
                // converted with GetObject and passed to the SkillSaveData constructor.
                if(LuaAPI.lua_gettop(L) == 2 && translator.Assignable<IxdeZo.Data.SkillSaveData>(L, 2))
                {
                    IxdeZo.Data.SkillSaveData arg0 = (IxdeZo.Data.SkillSaveData)translator.GetObject(L, 2, typeof(IxdeZo.Data.SkillSaveData));
                    
					var gen_ret = new IxdeZo.Data.SkillInfo(arg0);
					translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(Exception gen_e) 
            {
                // luaL_error raises a Lua error and does not return normally; its return value is
                // only passed back to satisfy the signature. The message includes the full
                // exception text, stack trace included.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the argument count is not exactly one, or when slot 2 matches neither
            // constructor overload. Any other call shape from Lua ends here with this error.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.SkillInfo constructor!");
        }
		
		
		/// <summary>
		/// Calls GetCopy on the receiver and pushes whatever object it returns as one Lua value;
		/// the translator decides how that object is represented in Lua.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetCopy(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// In the method callbacks the receiver is read before the try block, so only the
			// member call and the push are guarded. The getters and setters further down read it
			// inside their try block.
			IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
            try {
                var gen_ret = gen_to_be_invoked.GetCopy(  );
				translator.Push(L, gen_ret);
                return 1;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Pushes the result of GetSaveData through the generic translator push, so Lua receives
        /// whatever representation the translator gives that object type.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetSaveData(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
            try {
                var gen_ret = gen_to_be_invoked.GetSaveData(  );
				translator.Push(L, gen_ret);
                return 1;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// LevelUp returns nothing, so the callback returns 0 and the Lua call yields no values.
        /// Any check on whether levelling up is allowed happens inside SkillInfo itself.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LevelUp(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
            try {
			    gen_to_be_invoked.LevelUp(  );
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Same shape as LevelUp: no arguments are read, no values are pushed, and a thrown
        /// exception becomes a Lua error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Unlock(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
            try {
			    gen_to_be_invoked.Unlock(  );
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Reset takes no arguments and returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Reset(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
            try {
			    gen_to_be_invoked.Reset(  );
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Takes one integer argument from slot 2, just after the receiver.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Select(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
            try {
            // No type check is made on slot 2. The value goes through Lua's integer conversion, so
            // a nil or non-numeric argument reaches Select as 0 instead of raising an error.
            int arg0 = LuaAPI.xlua_tointeger(L, 2);
                    
			    gen_to_be_invoked.Select( arg0 );
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Reads the level from slot 2 the same way Select reads its argument, then calls SetLevel
        /// with it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetLevel(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
            try {
            // As with Select, calling obj:SetLevel() with no argument passes 0 and does not raise
            // an error.
            int arg0 = LuaAPI.xlua_tointeger(L, 2);
                    
			    gen_to_be_invoked.SetLevel( arg0 );
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Takes no arguments and pushes nothing back to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CancelSelect(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
            try {
			    gen_to_be_invoked.CancelSelect(  );
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// The one method here that both takes an argument and returns a value: an integer is read
        /// from slot 2, and the integer result goes back as a single Lua value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetTotalHonourNum(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
            try {
            int arg0 = LuaAPI.xlua_tointeger(L, 2);
                    
                int gen_ret = gen_to_be_invoked.GetTotalHonourNum( arg0 );
                // The int result is pushed as a Lua integer, and returning 1 tells Lua that one
                // value was left on the stack.
                LuaAPI.xlua_pushinteger(L, gen_ret);
                return 1;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        
        /// <summary>
        /// Getters read the receiver inside the try block, then push exactly one value; the final
        /// return 1 runs only when no exception occurred.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SkillType(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                // Uses the translator's dedicated push for the SkillType enum instead of the
                // generic Push.
                translator.PushIxdeZoDataSkillType(L, gen_to_be_invoked.SkillType);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the int SkillID as a Lua integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SkillID(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.SkillID);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// SkillCD goes through lua_pushnumber, so Lua sees a floating-point number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SkillCD(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.SkillCD);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed as a Lua number like SkillCD.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SkillLastTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.SkillLastTime);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// SkillValue is also pushed with lua_pushnumber.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SkillValue(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.SkillValue);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// SkillEffect goes through the generic Push, so its Lua form depends on the translator's
        /// handling of that runtime type.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SkillEffect(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.SkillEffect);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed with lua_pushnumber, like the other numeric skill values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SkillFixDamage(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.SkillFixDamage);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// The three text properties (SkillName, SkillDescribe, SkillDesDisplay) are pushed with
        /// lua_pushstring, so Lua receives strings.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SkillName(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                // Whatever SkillName returns is pushed unchanged, as text.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.SkillName);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed as a string, like SkillName.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SkillDescribe(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.SkillDescribe);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed as a string, like SkillName.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SkillDesDisplay(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.SkillDesDisplay);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Id is pushed as a Lua integer. It is a separate property from SkillID, and each has its
        /// own getter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Id(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.Id);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed with lua_pushnumber.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SkillBaseValue(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.SkillBaseValue);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// CD is a separate property from SkillCD; both are pushed with lua_pushnumber.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CD(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.CD);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// LastTime and SkillLastTime are separate properties with their own getters, each pushed
        /// as a Lua number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_LastTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.LastTime);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Uses the dedicated HeroType push on the translator, the same approach the SkillType
        /// getter takes for its enum.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SkillHeroType(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                // SkillHeroType is passed straight to that push with no conversion here.
                translator.PushIxdeZoDataHeroType(L, gen_to_be_invoked.SkillHeroType);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed with lua_pushnumber.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SkillDeltaValue(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.SkillDeltaValue);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed as a Lua integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_UnlockHonourNum(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.UnlockHonourNum);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// The bool property becomes a Lua boolean. The other flag getters (IsSelect, CanLevelUp,
        /// CanUnlock, IsOverHeroLevel) follow the same pattern.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IsUnlockAvailable(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsUnlockAvailable);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// RoleSkillType goes through the generic Push, unlike SkillType and SkillHeroType, which
        /// have dedicated push helpers.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RoleSkillType(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.RoleSkillType);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed with lua_pushnumber.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_FixedDamage(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.FixedDamage);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed with lua_pushnumber.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GrowDamage(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.GrowDamage);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// CurrentLevel goes through the generic Push, so its Lua form depends on how the
        /// translator handles that property's runtime type.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentLevel(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                // The value is read once per access, so each read from Lua reflects the object's
                // state at that moment.
                translator.Push(L, gen_to_be_invoked.CurrentLevel);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Reads back what _s_set_IsSelect writes, which is also the state that Select and
        /// CancelSelect may change inside SkillInfo.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IsSelect(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsSelect);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed as a Lua integer; its matching setter is _s_set_SkillSlotId.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SkillSlotId(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.SkillSlotId);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// CurrentValue uses the generic Push like CurrentLevel.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentValue(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CurrentValue);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// CurFixDamage also goes through the generic Push.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CurFixDamage(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CurFixDamage);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed as a Lua boolean. It is only read here; LevelUp is a separate call and is not
        /// gated by this wrapper.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CanLevelUp(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.CanLevelUp);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed as a Lua boolean; Unlock is a separate call that this wrapper does not gate.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CanUnlock(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.CanUnlock);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IsOverHeroLevel(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsOverHeroLevel);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed as a Lua integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_NeedUpgradeLevel(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.NeedUpgradeLevel);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed as a Lua integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_LastSkillId(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.LastSkillId);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// The last getter: pushed as a Lua integer, with the same try shape as the rest.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SkillRank(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.SkillRank);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
		
		
		/// <summary>
		/// Setters receive the object in slot 1 and the assigned value in slot 2, push nothing, and
		/// return 0.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_IsSelect(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truthiness: only nil and false give false. For
                // example, obj.IsSelect = 0 from Lua stores true, because 0 is truthy in Lua.
                gen_to_be_invoked.IsSelect = LuaAPI.lua_toboolean(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Writes the slot id straight onto the SkillInfo object, with no range check in this
        /// wrapper.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_SkillSlotId(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SkillInfo gen_to_be_invoked = (IxdeZo.Data.SkillInfo)translator.FastGetCSObj(L, 1);
                // Slot 2 is converted without a type check, so assigning nil or a non-numeric
                // value stores 0 instead of raising an error.
                gen_to_be_invoked.SkillSlotId = LuaAPI.xlua_tointeger(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
