/*
 * Makes IxdeZo.Data.GeniusInfo usable from Lua through xLua. __Register fills the Lua-side tables
 * with 7 instance methods, 32 property getters and 6 property setters, and installs
 * __CreateInstance as the constructor. Every callback follows the same path: it looks up the
 * ObjectTranslator bound to the Lua state, reads the GeniusInfo instance from stack slot 1, reads
 * any argument from slot 2, calls the C# member, and pushes any result. It returns the number of
 * values it pushed. A C# exception thrown inside a callback's try block is turned into a Lua error
 * that carries the exception text, so it does not cross the native boundary.
 */
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
using LuaAPI = XLua.LuaDLL.Lua;

using UnityEngine;
using System;
using System.Collections.Generic;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds no state of its own; every member used by Lua is static and works only on the values
    /// passed through the Lua stack.
    /// </summary>
    public class IxdeZoDataGeniusInfoWrap 
    {
        public IxdeZoDataGeniusInfoWrap()
        {
        }

        /// <summary>
        /// Must run against a live Lua state before Lua code touches GeniusInfo. It does two
        /// register passes in a fixed order: the instance-side pass (methods, getters, setters) is
        /// finished with EndObjectRegister before the class-side pass (constructor and static
        /// fields) begins.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator tied to this Lua state converts values between the Lua stack and C#
			// objects, and every registration call below needs it.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The three trailing counts, 7, 32 and 6, match the method, getter and setter entries
			// registered below. The leading 0 matches the absence of any metamethod entries. Keep
			// them in step when a member is added or removed.
			Utils.BeginObjectRegister(typeof(IxdeZo.Data.GeniusInfo), L, translator, 0, 7, 32, 6);
			
			// Entries under METHOD_IDX are called with colon syntax from Lua, e.g. info:LevelUp(),
			// which places the instance in slot 1 where each _m_ callback reads it.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSaveData", _m_GetSaveData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCopy", _m_GetCopy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTotalFragNum", _m_GetTotalFragNum);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Unlock", _m_Unlock);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LevelUp", _m_LevelUp);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddCurrentLevelForShow", _m_AddCurrentLevelForShow);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetCurrentLevel", _m_SetCurrentLevel);
			
			// Entries under GETTER_IDX run on a property read such as info.CurrentLevel. A name
			// registered here but not under SETTER_IDX, such as CurrentLevel or IsUnlocked, can be
			// read but not assigned from Lua.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "GeniusType", _g_get_GeniusType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GeniusName", _g_get_GeniusName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GeniusValue", _g_get_GeniusValue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Name", _g_get_Name);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Id", _g_get_Id);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GeniusOccupationType", _g_get_GeniusOccupationType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GeniusBaseDes", _g_get_GeniusBaseDes);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GeniusDisplayDes", _g_get_GeniusDisplayDes);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TheGeniusType", _g_get_TheGeniusType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GeniusFightPower", _g_get_GeniusFightPower);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BonusBaseValue", _g_get_BonusBaseValue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BonusDeltaValue", _g_get_BonusDeltaValue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "QualityLevel", _g_get_QualityLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "InitLevel", _g_get_InitLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GoldPrice", _g_get_GoldPrice);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DiamondPrice", _g_get_DiamondPrice);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ChangeFragNum", _g_get_ChangeFragNum);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Weight", _g_get_Weight);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CommonDescribe", _g_get_CommonDescribe);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FirstOccurStage", _g_get_FirstOccurStage);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentLevel", _g_get_CurrentLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsUnlocked", _g_get_IsUnlocked);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsEquiped", _g_get_IsEquiped);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BonusFinalValue", _g_get_BonusFinalValue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "unlockNextLevelHonour", _g_get_unlockNextLevelHonour);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ReachMaxLevel", _g_get_ReachMaxLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsLevelUpAvailable", _g_get_IsLevelUpAvailable);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SourcesString", _g_get_SourcesString);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RequestNum", _g_get_RequestNum);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GiftNum", _g_get_GiftNum);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GuildGoldGet", _g_get_GuildGoldGet);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SourceList", _g_get_SourceList);
            
			// Only these six properties accept assignment from Lua; each _s_ callback reads the
			// new value from slot 2.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsEquiped", _s_set_IsEquiped);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "SourcesString", _s_set_SourcesString);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "RequestNum", _s_set_RequestNum);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "GiftNum", _s_set_GiftNum);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "GuildGoldGet", _s_set_GuildGoldGet);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "SourceList", _s_set_SourceList);
            
			// Closes the instance-side registration. The null arguments mean no extra indexer or
			// base-type hooks are passed from here.
			Utils.EndObjectRegister(typeof(IxdeZo.Data.GeniusInfo), L, translator, null, null,
			    null, null, null);

		    // The counts 1, 0, 0 match the single class-level field registered next and the
		    // absence of static getters and setters. __CreateInstance becomes the function run
		    // when Lua calls the class table.
		    Utils.BeginClassRegister(typeof(IxdeZo.Data.GeniusInfo), L, __CreateInstance, 1, 0, 0);
			// Exposes the C# Type object under the class table, so Lua code can reach
			// typeof(GeniusInfo) as GeniusInfo.UnderlyingSystemType.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.GeniusInfo));
			
			
			Utils.EndClassRegister(typeof(IxdeZo.Data.GeniusInfo), L, translator);
        }

        /// <summary>
        /// Builds a GeniusInfo from one argument, choosing between the two C# constructors by the
        /// argument's type. The MonoPInvokeCallback attribute lets this static method be handed to
        /// native Lua as a callback under ahead-of-time compilation, and the same holds for every
        /// callback below.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                // A stack depth of exactly 2 is needed because calling the class table passes the
                // table itself in slot 1 and the real argument in slot 2. For example,
                // GeniusInfo(data) gives a depth of 2 and reaches this check, while GeniusInfo()
                // gives a depth of 1 and falls through to the argument error below.
                if(LuaAPI.lua_gettop(L) == 2 && translator.Assignable<IxdeZo.Data.GeniusData>(L, 2))
				{
					IxdeZo.Data.GeniusData _data = (IxdeZo.Data.GeniusData)translator.GetObject(L, 2, typeof(IxdeZo.Data.GeniusData));
					
					var result = new IxdeZo.Data.GeniusInfo(_data);
				    translator.Push(L, result);
                    return 1;
				}
				// The GeniusData test comes first, so a value that passes both Assignable checks
				// builds through the GeniusData constructor. Only a value that fails the first
				// test and passes this one, such as a GeniusSaveData instance, reaches the
				// save-data constructor.
				if(LuaAPI.lua_gettop(L) == 2 && translator.Assignable<IxdeZo.Data.GeniusSaveData>(L, 2))
				{
					IxdeZo.Data.GeniusSaveData _saveData = (IxdeZo.Data.GeniusSaveData)translator.GetObject(L, 2, typeof(IxdeZo.Data.GeniusSaveData));
					
					var result = new IxdeZo.Data.GeniusInfo(_saveData);
				    translator.Push(L, result);
                    return 1;
				}
				
			}
			catch(System.Exception e) 
			{
				// Catches failures from argument conversion and from either constructor and
				// rethrows them as a Lua error with the exception text. Lua code can trap it with
				// pcall.
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			} 
            // Reached when the stack depth is not 2 or slot 2 fits neither constructor, e.g. a
            // plain number or string.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.GeniusInfo constructor!");
        }

        /// <summary>
        /// Returns the instance's GeniusSaveData to Lua as a translated C# object, one result.
        /// __CreateInstance accepts this same type, so Lua can feed the result back into the
        /// constructor.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetSaveData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// In the _m_ callbacks the instance lookup sits before the try block, so only the
			// member call and the push are covered by the exception-to-Lua-error conversion.
			IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
            
            
            
			try {
				
				
				    IxdeZo.Data.GeniusSaveData gen_ret = gen_to_be_invoked.GetSaveData(  );
                    translator.Push(L, gen_ret);
                    
                
                
                // One value was pushed, so Lua sees one return value.
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Hands Lua whatever GeniusInfo GetCopy returns, pushed through the translator like the
        /// constructor's result. Whether it is a separate object depends on GetCopy itself.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetCopy(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
            
            
            
			try {
				
				
				    IxdeZo.Data.GeniusInfo gen_ret = gen_to_be_invoked.GetCopy(  );
                    translator.Push(L, gen_ret);
                    
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// GetTotalFragNum returns an int, which xlua_pushinteger places on the stack as a Lua
        /// integer rather than as a wrapped C# object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetTotalFragNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
            
            
            
			try {
				
				
				    int gen_ret = gen_to_be_invoked.GetTotalFragNum(  );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Void call with no arguments, so nothing is pushed. A return value of 0 tells Lua the
        /// call produced no results, and the same holds for the other void methods below.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Unlock(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
            
            
            
			try {
				
				
				    gen_to_be_invoked.Unlock(  );
                    
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls LevelUp on the instance from slot 1. Any rule about when levelling up is allowed
        /// lives in GeniusInfo, not here; an exception it throws becomes a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_LevelUp(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
            
            
            
			try {
				
				
				    gen_to_be_invoked.LevelUp(  );
                    
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as LevelUp: no arguments, no results, and exceptions converted into Lua
        /// errors.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AddCurrentLevelForShow(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
            
            
            
			try {
				
				
				    gen_to_be_invoked.AddCurrentLevelForShow(  );
                    
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes one argument, the new level, from slot 2. From Lua this is
        /// info:SetCurrentLevel(n), where the colon puts info in slot 1 and n in slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetCurrentLevel(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
            
            
            
			try {
				
				// The level is read as a Lua integer and narrowed to a C# int before the call. A
				// level passed from Lua therefore arrives as an int, whatever type the
				// CurrentLevel getter reports.
				int _currentLevel = LuaAPI.xlua_tointeger(L, 2);
				    
				    gen_to_be_invoked.SetCurrentLevel( _currentLevel );
                    
                
                
                
                // Nothing is pushed, so Lua gets no return value even though the level changed.
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Each _g_ getter reads slot 1 inside its try block and pushes exactly one value. The push
        /// call used tells how the value reaches Lua: translator.Push chooses a conversion from the
        /// value's runtime type, as it does here for GeniusType.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_GeniusType(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.GeniusType);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_GeniusName(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // lua_pushstring hands the string to Lua as a native Lua string, so Lua receives
                // text, not a wrapped C# object.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.GeniusName);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_GeniusValue(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // lua_pushnumber gives Lua a floating-point number, so GeniusValue arrives in Lua
                // as a number, not an integer.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.GeniusValue);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_Name(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // Name and GeniusName are separate properties with separate getters; each pushes
                // its own string.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.Name);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_Id(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // Id is pushed as a Lua integer, the same way Weight and FirstOccurStage are
                // pushed further down.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.Id);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_GeniusOccupationType(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // Pushed through the translator rather than a typed push call, so Lua gets
                // whatever conversion the translator picks for GeniusOccupationType's runtime
                // type.
                translator.Push(L, gen_to_be_invoked.GeniusOccupationType);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_GeniusBaseDes(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // GeniusBaseDes and GeniusDisplayDes come back as two separate strings; this
                // wrapper does not combine them.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.GeniusBaseDes);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_GeniusDisplayDes(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.GeniusDisplayDes);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_TheGeniusType(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // TheGeniusType has its own getter next to GeniusType, and each reads its own
                // property.
                translator.Push(L, gen_to_be_invoked.TheGeniusType);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_GeniusFightPower(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // Goes through the translator, so the Lua-side form of GeniusFightPower depends on
                // how the translator handles that property's C# type.
                translator.Push(L, gen_to_be_invoked.GeniusFightPower);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_BonusBaseValue(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // BonusBaseValue, BonusDeltaValue and BonusFinalValue are read independently. Any
                // link between them is computed inside GeniusInfo, not in this wrapper.
                translator.Push(L, gen_to_be_invoked.BonusBaseValue);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_BonusDeltaValue(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.BonusDeltaValue);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_QualityLevel(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // QualityLevel uses translator.Push, like the other values here whose types are
                // not handled by a plain integer, number, string or boolean push.
                translator.Push(L, gen_to_be_invoked.QualityLevel);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_InitLevel(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // InitLevel is read-only from Lua, since it has no setter entry in __Register.
                translator.Push(L, gen_to_be_invoked.InitLevel);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_GoldPrice(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // GoldPrice and DiamondPrice are exposed only for reading; Lua cannot assign
                // either one.
                translator.Push(L, gen_to_be_invoked.GoldPrice);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_DiamondPrice(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.DiamondPrice);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_ChangeFragNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // Goes through the translator like the price getters above.
                translator.Push(L, gen_to_be_invoked.ChangeFragNum);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_Weight(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // Weight is pushed as a Lua integer.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.Weight);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_CommonDescribe(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // Pushed as a Lua string.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.CommonDescribe);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_FirstOccurStage(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // FirstOccurStage is pushed as a Lua integer.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.FirstOccurStage);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_CurrentLevel(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // CurrentLevel is pushed through the translator, while SetCurrentLevel takes a
                // plain int. Reading and writing the level from Lua therefore go through different
                // conversions.
                translator.Push(L, gen_to_be_invoked.CurrentLevel);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_IsUnlocked(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // lua_pushboolean gives Lua a real boolean, so a test such as if info.IsUnlocked
                // then works without comparing against a number.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsUnlocked);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_IsEquiped(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // This is the only boolean getter that has a matching setter; see
                // _s_set_IsEquiped.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsEquiped);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_BonusFinalValue(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // BonusFinalValue is read-only from Lua, since no setter is registered for it.
                translator.Push(L, gen_to_be_invoked.BonusFinalValue);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_unlockNextLevelHonour(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // Registered under the lower-case name unlockNextLevelHonour, exactly as the C#
                // member is spelled, so Lua must use that same casing.
                translator.Push(L, gen_to_be_invoked.unlockNextLevelHonour);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_ReachMaxLevel(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // ReachMaxLevel is pushed as a boolean.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.ReachMaxLevel);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_IsLevelUpAvailable(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // IsLevelUpAvailable is pushed as a boolean.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsLevelUpAvailable);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_SourcesString(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // The current SourcesString is pushed as a Lua string. The setter below can
                // replace it from Lua.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.SourcesString);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_RequestNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // RequestNum has the type CodeStage.AntiCheat.ObscuredTypes.ObscuredInt, as its
                // setter shows, so it is pushed through the translator rather than with
                // xlua_pushinteger. GiftNum and GuildGoldGet below are handled the same way.
                translator.Push(L, gen_to_be_invoked.RequestNum);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_GiftNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // Same handling as RequestNum, since GiftNum is also set as an ObscuredInt.
                translator.Push(L, gen_to_be_invoked.GiftNum);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_GuildGoldGet(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // Same handling as RequestNum, since GuildGoldGet is also set as an ObscuredInt.
                translator.Push(L, gen_to_be_invoked.GuildGoldGet);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_SourceList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // The list is pushed through the translator, so what Lua receives depends on how
                // the translator represents a List of GeniusSourceType.
                translator.Push(L, gen_to_be_invoked.SourceList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Each _s_ setter reads the instance from slot 1 and the new value from slot 2, which is
        /// the order Lua uses for info.Field = value. It pushes nothing and returns 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_IsEquiped(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // Uses Lua truthiness, so only nil and false give false. For example,
                // info.IsEquiped = 0 sets it to true, because 0 is truthy in Lua.
                gen_to_be_invoked.IsEquiped = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_SourcesString(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // The Lua value in slot 2 is read as a C# string and assigned directly.
                gen_to_be_invoked.SourcesString = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_RequestNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // The value is read through translator.Get into an ObscuredInt, so Lua must pass
                // something the translator can convert to that type. A failed conversion throws
                // inside the try block and becomes a Lua error.
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.RequestNum = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_GiftNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // Same conversion path as RequestNum: slot 2 goes through translator.Get into an
                // ObscuredInt, then is assigned.
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.GiftNum = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_GuildGoldGet(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // Same conversion path as RequestNum, for GuildGoldGet.
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.GuildGoldGet = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_SourceList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.GeniusInfo gen_to_be_invoked = (IxdeZo.Data.GeniusInfo)translator.FastGetCSObj(L, 1);
                // GetObject converts slot 2, and the result is then cast to
                // List<GeniusSourceType>. If the cast fails, the exception is caught and raised as
                // a Lua error instead of replacing the list.
                gen_to_be_invoked.SourceList = (System.Collections.Generic.List<IxdeZo.Data.GeniusSourceType>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.GeniusSourceType>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
