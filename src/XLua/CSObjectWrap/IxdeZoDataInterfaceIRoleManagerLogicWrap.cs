/*
 * Lets Lua scripts call the fifteen methods of IxdeZo.DataInterface.IRoleManagerLogic on C#
 * objects that implement it. __Register fills the type's instance table with one static callback
 * per method and builds a class table whose constructor always raises an error. Each callback
 * finds the ObjectTranslator for the Lua state, reads the target object from stack slot 1 and any
 * argument from slot 2, and calls the interface method. Results are pushed back through the same
 * translator. C# exceptions thrown inside the try are turned into Lua errors instead of crossing
 * into native code.
 */
using System;
using System.Collections.Generic;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static members; all state lives in the Lua state and in the translator that
    /// ObjectTranslatorPool maps to it.
    /// </summary>
    public class IxdeZoDataInterfaceIRoleManagerLogicWrap 
    {
        /// <summary>
        /// Called once per Lua state to bind the interface. Instance registration
        /// (Begin/RegisterFunc/End) has to finish before class registration starts, because both
        /// sections work on the same type in the same state.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
            // Each Lua state has its own translator, so the callbacks below look it up again from
            // L rather than caching it.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(IxdeZo.DataInterface.IRoleManagerLogic);
			// The 15 passed here matches the fifteen RegisterFunc calls below; adding or removing
			// a method means changing both.
			Utils.BeginObjectRegister(type, L, translator, 0, 15, 0, 0, -1);
			
			
			// The string is the name Lua uses, e.g. role:GiveMeAHero(), and the colon syntax
			// places role in stack slot 1, where each callback reads it.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GiveMeAHero", _m_GiveMeAHero);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GiveMeFriendHero", _m_GiveMeFriendHero);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GiveMeSomeMonster", _m_GiveMeSomeMonster);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GiveMeBoss", _m_GiveMeBoss);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GiveMeDungeonBoss", _m_GiveMeDungeonBoss);
			// The Lua-side name keeps this exact spelling, so scripts must call GiveMePVPEnemey as
			// written.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GiveMePVPEnemey", _m_GiveMePVPEnemey);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GiveMeSomeSecretMonster", _m_GiveMeSomeSecretMonster);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GiveMeSecretBoss", _m_GiveMeSecretBoss);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GiveMeGuildBoss", _m_GiveMeGuildBoss);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GiveMeWorldBoss", _m_GiveMeWorldBoss);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GiveMeCoinMonster", _m_GiveMeCoinMonster);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GiveMeExpMonster", _m_GiveMeExpMonster);
			// These last three take one message argument and return nothing, unlike the twelve
			// GiveMe methods, which take none and return one value.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ProcessHit", _m_ProcessHit);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ProcessSkillSelf", _m_ProcessSkillSelf);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ProcessSkillHit", _m_ProcessSkillHit);
			// Must come after every RegisterFunc for this type, since it closes the instance
			// section opened by BeginObjectRegister.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Passes __CreateInstance as the constructor; the 1 matches the single RegisterObject
		    // call that follows.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			// Publishes the C# Type object on the class table, so Lua can reach it as
			// UnderlyingSystemType.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.DataInterface.IRoleManagerLogic));
			
			
            Utils.EndClassRegister(type, L, translator);
        }
        
        
        /// <summary>
        /// The attribute lets native Lua code call back into this static method on ahead-of-time
        /// compiled platforms; every callback here carries it.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            // An interface has no constructor, so calling the type from Lua always raises this
            // error instead of creating an object.
            return LuaAPI.luaL_error(L, "IxdeZo.DataInterface.IRoleManagerLogic does not have a constructor!");
        }
        
        
        /// <summary>
        /// Slot 1 is the target; the method takes no arguments, and its single IRoleBehaviorData
        /// result is pushed back to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GiveMeAHero(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // FastGetCSObj reads the C# object bound to the userdata at slot 1; the cast is
            // outside the try, so only the call and push are covered by the catch.
            IxdeZo.DataInterface.IRoleManagerLogic gen_to_be_invoked = (IxdeZo.DataInterface.IRoleManagerLogic)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    
                        IxdeZo.DataInterface.IRoleBehaviorData gen_ret = gen_to_be_invoked.GiveMeAHero(  );
                        // The translator turns the C# return value into a Lua value on top of the
                        // stack.
                        translator.Push(L, gen_ret);
                    
                    
                    
                    // Tells Lua how many values this call left on the stack: exactly one, the
                    // pushed result.
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                // The message is "c# exception:" followed by the exception's text, so a Lua caller
                // using pcall receives that string as the error.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same steps as _m_GiveMeAHero, but the result is a List of IRoleBehaviorData, pushed as
        /// one Lua value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GiveMeFriendHero(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.DataInterface.IRoleManagerLogic gen_to_be_invoked = (IxdeZo.DataInterface.IRoleManagerLogic)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    
                        System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeFriendHero(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls GiveMeSomeMonster with no arguments and returns its list as the single Lua result.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GiveMeSomeMonster(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.DataInterface.IRoleManagerLogic gen_to_be_invoked = (IxdeZo.DataInterface.IRoleManagerLogic)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    
                        System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeSomeMonster(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls GiveMeBoss; like the other list getters it always reports one return value when no
        /// exception occurs.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GiveMeBoss(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.DataInterface.IRoleManagerLogic gen_to_be_invoked = (IxdeZo.DataInterface.IRoleManagerLogic)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    
                        System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeBoss(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls GiveMeDungeonBoss and pushes its list; any exception becomes a Lua error with the
        /// shared prefix.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GiveMeDungeonBoss(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.DataInterface.IRoleManagerLogic gen_to_be_invoked = (IxdeZo.DataInterface.IRoleManagerLogic)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    
                        System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeDungeonBoss(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls GiveMePVPEnemey, keeping the spelling used in __Register, and returns its list to
        /// Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GiveMePVPEnemey(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.DataInterface.IRoleManagerLogic gen_to_be_invoked = (IxdeZo.DataInterface.IRoleManagerLogic)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    
                        System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMePVPEnemey(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls GiveMeSomeSecretMonster and returns its list as one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GiveMeSomeSecretMonster(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.DataInterface.IRoleManagerLogic gen_to_be_invoked = (IxdeZo.DataInterface.IRoleManagerLogic)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    
                        System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeSomeSecretMonster(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls GiveMeSecretBoss and returns its list as one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GiveMeSecretBoss(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.DataInterface.IRoleManagerLogic gen_to_be_invoked = (IxdeZo.DataInterface.IRoleManagerLogic)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    
                        System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeSecretBoss(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls GiveMeGuildBoss and returns its list as one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GiveMeGuildBoss(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.DataInterface.IRoleManagerLogic gen_to_be_invoked = (IxdeZo.DataInterface.IRoleManagerLogic)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    
                        System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeGuildBoss(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls GiveMeWorldBoss and returns its list as one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GiveMeWorldBoss(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.DataInterface.IRoleManagerLogic gen_to_be_invoked = (IxdeZo.DataInterface.IRoleManagerLogic)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    
                        System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeWorldBoss(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls GiveMeCoinMonster and returns its list as one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GiveMeCoinMonster(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.DataInterface.IRoleManagerLogic gen_to_be_invoked = (IxdeZo.DataInterface.IRoleManagerLogic)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    
                        System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeCoinMonster(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls GiveMeExpMonster; this is the last of the twelve no-argument getters.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GiveMeExpMonster(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.DataInterface.IRoleManagerLogic gen_to_be_invoked = (IxdeZo.DataInterface.IRoleManagerLogic)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    
                        System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeExpMonster(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads a HitMessage from slot 2 and passes it to ProcessHit; nothing is returned to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ProcessHit(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.DataInterface.IRoleManagerLogic gen_to_be_invoked = (IxdeZo.DataInterface.IRoleManagerLogic)translator.FastGetCSObj(L, 1);
            try {
            
                // Slot 2 holds the first real argument because slot 1 is the target object;
                // GetObject converts the Lua value to a HitMessage, and arguments past slot 2 are
                // never read.
                IxdeZo.HitMessage gen_param0 = (IxdeZo.HitMessage)translator.GetObject(L, 2, typeof(IxdeZo.HitMessage));
                
                gen_to_be_invoked.ProcessHit( gen_param0 );
                
                
                
                // Zero results: the interface method returns void, so the Lua call yields no
                // values.
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Like _m_ProcessHit, but it reads a SkillMessage and calls ProcessSkillSelf.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ProcessSkillSelf(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.DataInterface.IRoleManagerLogic gen_to_be_invoked = (IxdeZo.DataInterface.IRoleManagerLogic)translator.FastGetCSObj(L, 1);
            try {
            
                // The conversion is inside the try, so a failure thrown while reading the argument
                // is reported as a Lua error, not passed to the caller as an exception.
                IxdeZo.SkillMessage gen_param0 = (IxdeZo.SkillMessage)translator.GetObject(L, 2, typeof(IxdeZo.SkillMessage));
                
                gen_to_be_invoked.ProcessSkillSelf( gen_param0 );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes the same SkillMessage argument as _m_ProcessSkillSelf but sends it to
        /// ProcessSkillHit instead.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ProcessSkillHit(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.DataInterface.IRoleManagerLogic gen_to_be_invoked = (IxdeZo.DataInterface.IRoleManagerLogic)translator.FastGetCSObj(L, 1);
            try {
            
                IxdeZo.SkillMessage gen_param0 = (IxdeZo.SkillMessage)translator.GetObject(L, 2, typeof(IxdeZo.SkillMessage));
                
                gen_to_be_invoked.ProcessSkillHit( gen_param0 );
                
                
                
                // As with the other Process callbacks, no values are pushed, so the count is zero.
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
    }
}
