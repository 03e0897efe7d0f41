/*
 * Exposes a role effects component to Lua scripts through xLua. __Register builds, inside one Lua
 * state, the per-instance method table and the class table for IxdeZo.Role.RoleFxCpt, and each
 * registered name points at one of the static callbacks below. Each method callback looks up the
 * ObjectTranslator tied to that state and takes the target object from stack slot 1. It then
 * converts the remaining slots to C# values, calls the matching instance method and reports how
 * many values it left on the Lua stack. Exceptions thrown by the wrapped calls are turned into Lua
 * errors carrying the exception text.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
	/// <summary>
	/// Holds only static members and no per-object state, so the same callbacks serve every
	/// RoleFxCpt instance in any Lua state that registers them.
	/// </summary>
	public class IxdeZoRoleRoleFxCptWrap 
	{		
        /// <summary>
        /// Must run once per Lua state before scripts use the type; keep each RegisterFunc and
        /// RegisterObject call between its own Begin and End call, which open and close the table
        /// being filled.
        /// </summary>
        public static void __Register( System.IntPtr L )
        {
			// The translator is found by the state pointer, so each Lua state gets the translator
			// that owns its object references.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find( L );
			// The 11 passed here equals the number of RegisterFunc calls that follow; adding or
			// removing an exposed method means keeping this count in step.
			Utils.BeginObjectRegister(typeof(IxdeZo.Role.RoleFxCpt), L, translator, 0, 11, 0, 0, -1);
			
			// METHOD_IDX places the name among instance methods, so Lua calls it with colon syntax
			// such as fx:ShowBuffHUDText(effect), which puts the object in slot 1 and the argument
			// in slot 2.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowBuffHUDText", _m_ShowBuffHUDText);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillHitedEffect", _m_SkillHitedEffect);
			
			// One Lua name covers both argument shapes; the overload choice is made at call time
			// inside _m_TriggerEffect.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TriggerEffect", _m_TriggerEffect);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TriggerDropFx", _m_TriggerDropFx);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartBuffEffect", _m_StartBuffEffect);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EndBuffEffect", _m_EndBuffEffect);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearAllFx", _m_ClearAllFx);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowSkillProgressBar", _m_ShowSkillProgressBar);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ChainFx", _m_ChainFx);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HideAllFx", _m_HideAllFx);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowAllFx", _m_ShowAllFx);
			
			
			// No extra handlers are supplied here, so the instance side exposes the eleven methods
			// registered above.
			Utils.EndObjectRegister(typeof(IxdeZo.Role.RoleFxCpt), L, translator, null, null, 
			    null, null, null);

            // __CreateInstance becomes the constructor reached through the class table; the 1
            // matches the single RegisterObject call below.
            Utils.BeginClassRegister(typeof(IxdeZo.Role.RoleFxCpt), L, __CreateInstance, 1, 0, 0);
			
			
            
			// Registers the System.Type itself under CLS_IDX, so Lua code can read the C# type
			// object from the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Role.RoleFxCpt));
			
			
			Utils.EndClassRegister(typeof(IxdeZo.Role.RoleFxCpt), L, translator);
        }

		/// <summary>
		/// MonoPInvokeCallback marks the static method as callable from native code, which
		/// ahead-of-time compiled platforms need for functions handed to the Lua library.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
				// Only a stack of exactly one value builds an object; a call that passes any
				// script argument, such as RoleFxCpt(x), skips this branch and reaches the
				// argument error below.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					var gen_ret = new IxdeZo.Role.RoleFxCpt();
					// Push wraps the new object for Lua, and returning 1 tells Lua that one result
					// sits on the stack.
					translator.Push(L, gen_ret);
                    
					return 1;
				}
				
			}
			catch (System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            
            // Reached for any stack size other than one.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Role.RoleFxCpt constructor!");
            
        }
        
		
        [MonoPInvokeCallback( typeof( XLua.LuaDLL.lua_CSFunction ) )] 
        static int _m_ShowBuffHUDText(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    // Slot 1 holds the receiver from the colon call, and the cast expects that value to be
		    // a RoleFxCpt.
		    IxdeZo.Role.RoleFxCpt gen_to_be_invoked = (IxdeZo.Role.RoleFxCpt)translator.FastGetCSObj(L, 1);
            
        
            
            
            try {
                {
                    // No argument count or type check comes before this read, unlike
                    // TriggerEffect; whatever Get produces from slot 2 goes straight to the
                    // method.
                    RoleSkillEffect skillEffect;translator.Get(L, 2, out skillEffect);
                    
                    gen_to_be_invoked.ShowBuffHUDText( skillEffect );
                    
                    
                    
                    // Zero results: the wrapped method returns nothing, so nothing is pushed back
                    // to Lua.
                    return 0;
                }
            } catch (System.Exception gen_e) {
                // Concatenating the exception uses its ToString text, including type, message and
                // stack trace, as the Lua error message.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback( typeof( XLua.LuaDLL.lua_CSFunction ) )] 
        static int _m_SkillHitedEffect(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    IxdeZo.Role.RoleFxCpt gen_to_be_invoked = (IxdeZo.Role.RoleFxCpt)translator.FastGetCSObj(L, 1);
            
        
            
            
            try {
                {
                    // Reference-type arguments are read with GetObject and a cast, whereas enum
                    // arguments in this class use the typed Get overload.
                    IxdeZo.Skill.RoleSkillData roleSkillData = (IxdeZo.Skill.RoleSkillData)translator.GetObject(L, 2, typeof(IxdeZo.Skill.RoleSkillData));
                    
                    gen_to_be_invoked.SkillHitedEffect( roleSkillData );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback( typeof( XLua.LuaDLL.lua_CSFunction ) )] 
        static int _m_TriggerEffect(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    IxdeZo.Role.RoleFxCpt gen_to_be_invoked = (IxdeZo.Role.RoleFxCpt)translator.FastGetCSObj(L, 1);
            
        
            
            
            try {
                // The stack size counts the receiver, so 3 means two script arguments and 2 means
                // one.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Shape with an explicit time: slot 2 must convert to RoleBehaviourFxEnum and slot
                // 3 must be a Lua number, so fx:TriggerEffect(e, 1.5) gives a count of 3 and
                // passes time 1.5.
                if(gen_param_count == 3&& translator.Assignable<RoleBehaviourFxEnum>(L, 2)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) 
                {
                    RoleBehaviourFxEnum trigType;translator.Get(L, 2, out trigType);
                    // lua_tonumber yields a double; the cast to float can round values that have
                    // no exact float form.
                    float time = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    gen_to_be_invoked.TriggerEffect( trigType, time );
                    
                    
                    
                    return 0;
                }
                // Shape without a time: fx:TriggerEffect(e) gives a count of 2 and calls with 0f,
                // so the omitted argument acts as a time of zero.
                if(gen_param_count == 2&& translator.Assignable<RoleBehaviourFxEnum>(L, 2)) 
                {
                    RoleBehaviourFxEnum trigType;translator.Get(L, 2, out trigType);
                    gen_to_be_invoked.TriggerEffect( trigType, 0f );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached when neither shape matches, for example a string in slot 3 or four values on
            // the stack.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Role.RoleFxCpt.TriggerEffect!");
        }
        
        [MonoPInvokeCallback( typeof( XLua.LuaDLL.lua_CSFunction ) )] 
        static int _m_TriggerDropFx(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    IxdeZo.Role.RoleFxCpt gen_to_be_invoked = (IxdeZo.Role.RoleFxCpt)translator.FastGetCSObj(L, 1);
            
        
            
            
            try {
                {
                    // Both enum arguments are converted in slot order, 2 then 3, matching the
                    // parameter order of TriggerDropFx.
                    IxdeZo.Data.EquipPos dropPos;translator.Get(L, 2, out dropPos);
                    IxdeZo.Data.MatchedHeroType matchedType;translator.Get(L, 3, out matchedType);
                    
                    gen_to_be_invoked.TriggerDropFx( dropPos, matchedType );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback( typeof( XLua.LuaDLL.lua_CSFunction ) )] 
        static int _m_StartBuffEffect(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    IxdeZo.Role.RoleFxCpt gen_to_be_invoked = (IxdeZo.Role.RoleFxCpt)translator.FastGetCSObj(L, 1);
            
        
            
            
            try {
                {
                    // No count check here, so an extra value a script passes after the enum is
                    // ignored.
                    RoleBehaviourFxEnum fxEnum;translator.Get(L, 2, out fxEnum);
                    
                    gen_to_be_invoked.StartBuffEffect( fxEnum );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback( typeof( XLua.LuaDLL.lua_CSFunction ) )] 
        static int _m_EndBuffEffect(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    IxdeZo.Role.RoleFxCpt gen_to_be_invoked = (IxdeZo.Role.RoleFxCpt)translator.FastGetCSObj(L, 1);
            
        
            
            
            try {
                {
                    RoleBehaviourFxEnum fxEnum;translator.Get(L, 2, out fxEnum);
                    
                    // Mirrors StartBuffEffect: same single enum argument from slot 2, passed to
                    // the ending counterpart.
                    gen_to_be_invoked.EndBuffEffect( fxEnum );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback( typeof( XLua.LuaDLL.lua_CSFunction ) )] 
        static int _m_ClearAllFx(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    IxdeZo.Role.RoleFxCpt gen_to_be_invoked = (IxdeZo.Role.RoleFxCpt)translator.FastGetCSObj(L, 1);
            
        
            
            
            try {
                {
                    
                    // Takes no arguments; any extra values a script passes are ignored because
                    // nothing reads beyond slot 1.
                    gen_to_be_invoked.ClearAllFx(  );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback( typeof( XLua.LuaDLL.lua_CSFunction ) )] 
        static int _m_ShowSkillProgressBar(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    IxdeZo.Role.RoleFxCpt gen_to_be_invoked = (IxdeZo.Role.RoleFxCpt)translator.FastGetCSObj(L, 1);
            
        
            
            
            try {
                {
                    // No type check: standard lua_tonumber returns 0 for a value it cannot
                    // convert, so a missing or non-numeric argument arrives as 0.
                    float triggerTime = (float)LuaAPI.lua_tonumber(L, 2);
                    float totalTime = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    gen_to_be_invoked.ShowSkillProgressBar( triggerTime, totalTime );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback( typeof( XLua.LuaDLL.lua_CSFunction ) )] 
        static int _m_ChainFx(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    IxdeZo.Role.RoleFxCpt gen_to_be_invoked = (IxdeZo.Role.RoleFxCpt)translator.FastGetCSObj(L, 1);
            
        
            
            
            try {
                {
                    IxdeZo.Skill.RoleSkillData roleSkillData = (IxdeZo.Skill.RoleSkillData)translator.GetObject(L, 2, typeof(IxdeZo.Skill.RoleSkillData));
                    // Two reference arguments in slot order: slot 2 becomes the skill data and
                    // slot 3 the value ChainFx receives as triggerData.
                    IxdeZo.Config.SkillBehaviorData triggerData = (IxdeZo.Config.SkillBehaviorData)translator.GetObject(L, 3, typeof(IxdeZo.Config.SkillBehaviorData));
                    
                    gen_to_be_invoked.ChainFx( roleSkillData, triggerData );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback( typeof( XLua.LuaDLL.lua_CSFunction ) )] 
        static int _m_HideAllFx(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    IxdeZo.Role.RoleFxCpt gen_to_be_invoked = (IxdeZo.Role.RoleFxCpt)translator.FastGetCSObj(L, 1);
            
        
            
            
            try {
                {
                    
                    // Same zero-argument pattern as ClearAllFx; only the receiver in slot 1 is
                    // read.
                    gen_to_be_invoked.HideAllFx(  );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback( typeof( XLua.LuaDLL.lua_CSFunction ) )] 
        static int _m_ShowAllFx(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    IxdeZo.Role.RoleFxCpt gen_to_be_invoked = (IxdeZo.Role.RoleFxCpt)translator.FastGetCSObj(L, 1);
            
        
            
            
            try {
                {
                    
                    // Counterpart of HideAllFx with the same zero-argument pattern and no values
                    // returned to Lua.
                    gen_to_be_invoked.ShowAllFx(  );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		
		
		
		
    }
}
