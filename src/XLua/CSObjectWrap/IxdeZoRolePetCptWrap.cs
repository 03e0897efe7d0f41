/*
 * Exposes the IxdeZo.Role.PetCpt component to Lua through xLua. __Register fills one Lua state's
 * tables with instance methods, property getters and property setters, plus a class table holding
 * a constructor and an UnderlyingSystemType field. Each callback finds the ObjectTranslator for
 * the calling Lua state, reads its receiver from stack slot 1 and any argument from slot 2, calls
 * the matching PetCpt member, pushes at most one result and returns how many values it pushed.
 * Exceptions raised inside a callback's try block become Lua errors carrying the exception text,
 * so Lua code can catch them with pcall. The file keeps no state of its own, and the lookup tables
 * exist for a Lua state only after __Register has run on it.
 */
namespace XLua.CSObjectWrap
{
    using UnityEngine;
	using System;
    using LuaAPI = XLua.LuaDLL.Lua;
    using RealStatePtr = System.IntPtr;
    using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

    /// <summary>
    /// Static container for the Lua-facing callbacks of PetCpt; no instance of it is ever created,
    /// and every member works only on the Lua stack handed in.
    /// </summary>
    public class IxdeZoRolePetCptWrap
    {
        /// <summary>
        /// Builds the Lua bindings for PetCpt in state L. Instance members are registered between
        /// BeginObjectRegister and EndObjectRegister, and class-level members between
        /// BeginClassRegister and EndClassRegister. The two sections must stay in this order and
        /// every RegisterFunc call must sit inside its section, because the tables being filled are
        /// left open on the Lua stack by the Begin call and closed by the End call.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
            // Each Lua state has its own translator, which maps C# objects to Lua values and back,
            // so it is looked up from L rather than cached.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(IxdeZo.Role.PetCpt);
            // The counts size the tables for zero metamethods, 15 methods, 15 getters and 13
            // setters, which matches the registrations below; adding or removing a member means
            // changing the matching count here as well.
            Utils.BeginObjectRegister(type, L, translator, 0, 15, 15, 13, -1);
            
            // The string is the name Lua code uses, as in pet:OnStart(role); it must match the C#
            // member name for Lua scripts to find it under the expected name.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnStart", _m_OnStart);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetMaterial", _m_SetMaterial);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartMove", _m_StartMove);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetEnemy", _m_SetEnemy);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InSkill", _m_InSkill);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckIntoSkill", _m_CheckIntoSkill);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckIntoWonder", _m_CheckIntoWonder);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "WonderStart", _m_WonderStart);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "TriggerSkill", _m_TriggerSkill);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSkill", _m_OnSkill);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetAoeCenter", _m_SetAoeCenter);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetPetBuff", _m_ResetPetBuff);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAllPetBuffs", _m_GetAllPetBuffs);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoseAllPetBuffs", _m_LoseAllPetBuffs);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Recycle", _m_Recycle);
            
            // Fifteen readable properties. FollowStartThreshold and NearEnemyLimit appear only
            // here and not in the setter list, so Lua can read them but has no setter for them.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FollowStartThreshold", _g_get_FollowStartThreshold);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "NearEnemyLimit", _g_get_NearEnemyLimit);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TargetRoleCpt", _g_get_TargetRoleCpt);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BulletPosition", _g_get_BulletPosition);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillCDTimer", _g_get_SkillCDTimer);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "WonderRate", _g_get_WonderRate);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "OffsetToMaster", _g_get_OffsetToMaster);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "WonderReady", _g_get_WonderReady);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MyWonderMode", _g_get_MyWonderMode);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MyPetData", _g_get_MyPetData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ShootRange", _g_get_ShootRange);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillRange", _g_get_SkillRange);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Speed", _g_get_Speed);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MoveTrigger", _g_get_MoveTrigger);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MoveTarget", _g_get_MoveTarget);
            
            // Thirteen writable properties, each paired with a getter registered above.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TargetRoleCpt", _s_set_TargetRoleCpt);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BulletPosition", _s_set_BulletPosition);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "SkillCDTimer", _s_set_SkillCDTimer);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "WonderRate", _s_set_WonderRate);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "OffsetToMaster", _s_set_OffsetToMaster);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "WonderReady", _s_set_WonderReady);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MyWonderMode", _s_set_MyWonderMode);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MyPetData", _s_set_MyPetData);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ShootRange", _s_set_ShootRange);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "SkillRange", _s_set_SkillRange);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Speed", _s_set_Speed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MoveTrigger", _s_set_MoveTrigger);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MoveTarget", _s_set_MoveTarget);
            
            // Closes the instance tables opened by BeginObjectRegister; it must come after the
            // last RegisterFunc of the instance section.
            Utils.EndObjectRegister(type, L, translator, null, null,
                null, null, null);

            // Starts the class table with __CreateInstance as the constructor, one class field and
            // no static getters or setters.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            
            // The single class field counted above, letting Lua code obtain the System.Type of
            // PetCpt.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Role.PetCpt));
            
            // Closes the class table; nothing may be added to it after this call.
            Utils.EndClassRegister(type, L, translator);
        }
        
        /// <summary>
        /// Constructor entry point used when Lua calls the class table, for example
        /// IxdeZo.Role.PetCpt(). Only the parameterless constructor is bound.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // The class table that Lua called occupies the one stack slot, so a count of
                // exactly one means the caller passed no constructor arguments.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    // A new instance is created on every call; nothing here reuses an existing
                    // component.
                    IxdeZo.Role.PetCpt __cl_gen_ret = new IxdeZo.Role.PetCpt();
                    // The translator wraps the new object for Lua; returning 1 tells Lua that one
                    // value was pushed.
                    translator.Push(L, __cl_gen_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                // luaL_error raises the error inside Lua and does not return normally; the return
                // only satisfies the int signature. The message includes the full exception text.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached for any other stack count. For example PetCpt(5) leaves two slots, skips the
            // branch above and ends here with this error.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Role.PetCpt constructor!");
            
        }
        
        
        /// <summary>
        /// Binds pet:OnStart(role). Slot 1 holds the pet through Lua's colon call and slot 2 the
        /// owner role.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnStart(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                // The receiver is fetched from slot 1 before the try block, as in every method
                // callback in this file.
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    // Converts the Lua value in slot 2 to a RoleCpt; an exception such as a failed
                    // cast is reported to Lua by the catch below.
                    IxdeZo.Role.RoleCpt ownerRole = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.RoleCpt));
                    
                    __cl_gen_to_be_invoked.OnStart( ownerRole );
                    
                    
                    
                    
                    // Zero results are returned to Lua, so the Lua call yields nothing.
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                // Every C# exception thrown by the conversion or the call becomes a Lua error with
                // the exception text.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Binds pet:SetMaterial(index), taking one integer argument.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetMaterial(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    // The integer is converted with Lua's integer conversion; this wrapper
                    // performs no range or type check before passing it on.
                    int _skinIndex = LuaAPI.xlua_tointeger(L, 2);
                    
                    __cl_gen_to_be_invoked.SetMaterial( _skinIndex );
                    
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Binds pet:StartMove(target) with a Vector3 argument.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StartMove(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    // The Vector3 is filled from slot 2 by value, so changing the Lua vector after
                    // the call does not affect the position the pet received.
                    UnityEngine.Vector3 target;translator.Get(L, 2, out target);
                    
                    __cl_gen_to_be_invoked.StartMove( target );
                    
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Binds pet:SetEnemy(role), converting slot 2 to RoleCpt in the same way as OnStart.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetEnemy(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    IxdeZo.Role.RoleCpt enemyRole = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.RoleCpt));
                    
                    // Lua gets no return value; any effect of setting the enemy is visible only
                    // through PetCpt's own state, for example through the TargetRoleCpt getter if
                    // SetEnemy updates it.
                    __cl_gen_to_be_invoked.SetEnemy( enemyRole );
                    
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Binds pet:InSkill() and returns its bool to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_InSkill(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                        bool __cl_gen_ret = __cl_gen_to_be_invoked.InSkill(  );
                        // A C# bool becomes a Lua boolean, so Lua sees true or false rather than a
                        // number.
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    
                    
                    // One result is returned because one boolean was pushed.
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Binds pet:CheckIntoSkill(), which takes no arguments and returns one boolean to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CheckIntoSkill(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                        bool __cl_gen_ret = __cl_gen_to_be_invoked.CheckIntoSkill(  );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Binds pet:CheckIntoWonder(), which returns one boolean to Lua in the same way.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CheckIntoWonder(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                        bool __cl_gen_ret = __cl_gen_to_be_invoked.CheckIntoWonder(  );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Binds pet:WonderStart(); extra Lua arguments are ignored because only slot 1 is read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_WonderStart(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    __cl_gen_to_be_invoked.WonderStart(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Binds pet:TriggerSkill() with no arguments and no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_TriggerSkill(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    __cl_gen_to_be_invoked.TriggerSkill(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Binds pet:OnSkill() with no arguments and no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnSkill(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    __cl_gen_to_be_invoked.OnSkill(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Binds pet:SetAoeCenter(pos), passing a Vector3 copied from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetAoeCenter(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    // As in StartMove, the struct is copied out of Lua, so the pet holds its own
                    // copy of the point.
                    UnityEngine.Vector3 target;translator.Get(L, 2, out target);
                    
                    __cl_gen_to_be_invoked.SetAoeCenter( target );
                    
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Binds pet:ResetPetBuff() with no arguments and no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ResetPetBuff(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    __cl_gen_to_be_invoked.ResetPetBuff(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Binds pet:GetAllPetBuffs(). Lua receives nothing from this call because nothing is
        /// pushed and 0 is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetAllPetBuffs(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    __cl_gen_to_be_invoked.GetAllPetBuffs(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Binds pet:LoseAllPetBuffs() with no arguments and no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_LoseAllPetBuffs(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    __cl_gen_to_be_invoked.LoseAllPetBuffs(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Binds pet:Recycle() with no arguments and no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Recycle(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    __cl_gen_to_be_invoked.Recycle(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Getter callbacks. Unlike the method callbacks, they fetch the receiver inside the try
        /// block, so a failure while reading slot 1 is also reported as a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_FollowStartThreshold(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // The value is pushed as a Lua number, which is a double, so a float such as 1.5
                // reaches Lua unchanged.
                LuaAPI.lua_pushnumber(L, __cl_gen_to_be_invoked.FollowStartThreshold);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // One value is always pushed on the success path, so the getter returns 1.
            return 1;
        }
        
        /// <summary>
        /// Read-only from Lua; no matching setter is registered.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_NearEnemyLimit(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // Pushed as a Lua number, the same way as FollowStartThreshold.
                LuaAPI.lua_pushnumber(L, __cl_gen_to_be_invoked.NearEnemyLimit);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Returns the role object the pet currently refers to.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_TargetRoleCpt(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // Reference types go through translator.Push, which hands Lua a handle to the same
                // C# object rather than a copy.
                translator.Push(L, __cl_gen_to_be_invoked.TargetRoleCpt);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Returns the Transform stored in BulletPosition.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_BulletPosition(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // The Transform is pushed as a handle to the same object, so changes made through
                // it in Lua act on that same Transform.
                translator.Push(L, __cl_gen_to_be_invoked.BulletPosition);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Returns the skill cooldown value as a Lua number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_SkillCDTimer(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, __cl_gen_to_be_invoked.SkillCDTimer);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Returns WonderRate as an integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_WonderRate(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // Pushed as a Lua integer rather than a float, matching the int read back by the
                // setter.
                LuaAPI.xlua_pushinteger(L, __cl_gen_to_be_invoked.WonderRate);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Returns OffsetToMaster as a Vector3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_OffsetToMaster(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // The vector is pushed by value, so editing its fields in Lua does not change the
                // pet; write it back through the OffsetToMaster setter instead.
                translator.PushUnityEngineVector3(L, __cl_gen_to_be_invoked.OffsetToMaster);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Returns WonderReady as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_WonderReady(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, __cl_gen_to_be_invoked.WonderReady);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Returns the nested PetCpt.WonderMode value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_MyWonderMode(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // The translator chooses how the WonderMode value is represented in Lua.
                translator.Push(L, __cl_gen_to_be_invoked.MyWonderMode);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Returns the IPetData object held by the pet.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_MyPetData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // Pushed through the translator as a handle to the same object.
                translator.Push(L, __cl_gen_to_be_invoked.MyPetData);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Returns ShootRange as a Lua number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_ShootRange(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, __cl_gen_to_be_invoked.ShootRange);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Returns SkillRange as a Lua number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_SkillRange(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, __cl_gen_to_be_invoked.SkillRange);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Returns Speed as a Lua number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_Speed(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, __cl_gen_to_be_invoked.Speed);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Returns MoveTrigger as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_MoveTrigger(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, __cl_gen_to_be_invoked.MoveTrigger);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Returns MoveTarget as a Vector3 copy.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_MoveTarget(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // As with OffsetToMaster, Lua receives a copy; assign through the setter to change
                // the stored target.
                translator.PushUnityEngineVector3(L, __cl_gen_to_be_invoked.MoveTarget);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Setter callbacks. Lua's assignment pet.TargetRoleCpt = role arrives with the pet in slot
        /// 1 and the new value in slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_TargetRoleCpt(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // Converts slot 2 to RoleCpt; an exception thrown while converting is reported to
                // Lua by the catch below.
                IxdeZo.Role.RoleCpt __cl_gen_value = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.RoleCpt));
				// Stores the reference itself, so the pet and Lua share the same role object.
				__cl_gen_to_be_invoked.TargetRoleCpt = __cl_gen_value;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // A setter returns no values to Lua.
            return 0;
        }
        
        /// <summary>
        /// Sets BulletPosition to a Transform taken from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_BulletPosition(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // Converted with GetObject and cast to Transform; an exception thrown here becomes
                // a Lua error through the catch.
                UnityEngine.Transform __cl_gen_value = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
				__cl_gen_to_be_invoked.BulletPosition = __cl_gen_value;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Sets the skill cooldown value from a Lua number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_SkillCDTimer(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // The Lua double is narrowed to float; very large values such as 1e40 exceed float
                // range and become infinity.
                float __cl_gen_value = (float)LuaAPI.lua_tonumber(L, 2);
				__cl_gen_to_be_invoked.SkillCDTimer = __cl_gen_value;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Sets WonderRate from a Lua integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_WonderRate(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // Uses the same integer conversion as SetMaterial, with no range check in this
                // wrapper.
                int __cl_gen_value = LuaAPI.xlua_tointeger(L, 2);
				__cl_gen_to_be_invoked.WonderRate = __cl_gen_value;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Sets OffsetToMaster from a Vector3 in slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_OffsetToMaster(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // The struct is copied out of Lua, so later edits to the Lua vector need another
                // assignment to reach the pet.
                UnityEngine.Vector3 __cl_gen_value;translator.Get(L, 2, out __cl_gen_value);
				__cl_gen_to_be_invoked.OffsetToMaster = __cl_gen_value;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Sets WonderReady from any Lua value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_WonderReady(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // Lua truthiness applies: only nil and false give false, so assigning 0 or an
                // empty string stores true.
                bool __cl_gen_value = LuaAPI.lua_toboolean(L, 2);
				__cl_gen_to_be_invoked.WonderReady = __cl_gen_value;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Sets the nested WonderMode value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_MyWonderMode(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // The translator fills the value from slot 2 by value type conversion.
                IxdeZo.Role.PetCpt.WonderMode __cl_gen_value;translator.Get(L, 2, out __cl_gen_value);
				__cl_gen_to_be_invoked.MyWonderMode = __cl_gen_value;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Sets MyPetData to an object implementing IPetData.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_MyPetData(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // The object is converted through the translator and cast to the interface, so any
                // implementing object passed from Lua is accepted.
                IxdeZo.DataInterface.IPetData __cl_gen_value = (IxdeZo.DataInterface.IPetData)translator.GetObject(L, 2, typeof(IxdeZo.DataInterface.IPetData));
				__cl_gen_to_be_invoked.MyPetData = __cl_gen_value;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Sets ShootRange, narrowing the Lua number to float.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_ShootRange(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // A non-numeric Lua value is read through lua_tonumber, which yields 0 in that
                // case.
                float __cl_gen_value = (float)LuaAPI.lua_tonumber(L, 2);
				__cl_gen_to_be_invoked.ShootRange = __cl_gen_value;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Sets SkillRange, narrowing the Lua number to float in the same way.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_SkillRange(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                float __cl_gen_value = (float)LuaAPI.lua_tonumber(L, 2);
				__cl_gen_to_be_invoked.SkillRange = __cl_gen_value;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Sets Speed, narrowing the Lua number to float.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_Speed(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // For example 2.5 from Lua is stored exactly as 2.5f, while 0.1 becomes the
                // nearest float value.
                float __cl_gen_value = (float)LuaAPI.lua_tonumber(L, 2);
				__cl_gen_to_be_invoked.Speed = __cl_gen_value;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Sets MoveTrigger using Lua truthiness, the same as WonderReady.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_MoveTrigger(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // Only nil and false clear the flag; any other value, including 0, sets it.
                bool __cl_gen_value = LuaAPI.lua_toboolean(L, 2);
				__cl_gen_to_be_invoked.MoveTrigger = __cl_gen_value;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Sets MoveTarget from a Vector3 copied out of slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_MoveTarget(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Role.PetCpt __cl_gen_to_be_invoked = (IxdeZo.Role.PetCpt)translator.FastGetCSObj(L, 1);
                // The copied struct is stored in place of the old target; the Lua vector and the
                // pet's field stay independent afterwards.
                UnityEngine.Vector3 __cl_gen_value;translator.Get(L, 2, out __cl_gen_value);
				__cl_gen_to_be_invoked.MoveTarget = __cl_gen_value;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // No value is pushed, so 0 results are returned, ending the last registered setter.
            return 0;
        }
        
	}
}
