/*
 * Exposes IxdeZo.Data.MonsterManager to Lua through xLua. __Register fills the per-object method,
 * getter and setter tables and the class table, and each static callback below is what Lua invokes
 * for one member. Every callback finds the ObjectTranslator for the Lua state, takes the target
 * instance from stack slot 1, reads any argument from slot 2, calls the C# member and pushes the
 * result. It returns the count of values it left for Lua. A C# exception is caught and turned into
 * a Lua error carrying the exception text.
 */
using System;
using System.Collections.Generic;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Lua binding for IxdeZo.Data.MonsterManager, exposing four instance methods and read/write
    /// access to three list properties.
    /// </summary>
    public class IxdeZoDataMonsterManagerWrap
    {
        public IxdeZoDataMonsterManagerWrap()
        {
        }
        
		public static void __Register(System.IntPtr L)
        {
            // The same translator instance is passed to both the object registration and the class
            // registration below.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts 0, 4, 3, 3 are used to size the tables: no metamethods, four methods,
            // three getters and three setters, matching the RegisterFunc calls that follow; -1
            // gives no explicit type id.
            Utils.BeginObjectRegister(typeof(IxdeZo.Data.MonsterManager), L, translator, 0, 4, 3, 3, -1);
			// -(7 - 4) evaluates to -3, the same slot the next three calls use, so InitLocalData
			// lands in the method table with the other methods.
			Utils.RegisterFunc(L, -(7 - 4), "InitLocalData", _m_InitLocalData);
			Utils.RegisterFunc(L, -3, "GetMonsterCopyByID", _m_GetMonsterCopyByID);
			Utils.RegisterFunc(L, -3, "GetSecretMonsterCopyByID", _m_GetSecretMonsterCopyByID);
			Utils.RegisterFunc(L, -3, "GetGroupIndex", _m_GetGroupIndex);
			
			
			// Slot -2 is the getter table, so Lua reads such as obj.MonsterList dispatch to these
			// callbacks.
			Utils.RegisterFunc(L, -2, "MonsterList", _g_get_MonsterList);
				Utils.RegisterFunc(L, -2, "MeleeGroup", _g_get_MeleeGroup);
				Utils.RegisterFunc(L, -2, "ShootGroup", _g_get_ShootGroup);
				
			// -(7 - 6) evaluates to -1, the setter table, so these entries reuse the getter names
			// but handle assignments such as obj.MonsterList = list.
			Utils.RegisterFunc(L, -(7 - 6), "MonsterList", _s_set_MonsterList);
				Utils.RegisterFunc(L, -(7 - 6), "MeleeGroup", _s_set_MeleeGroup);
				Utils.RegisterFunc(L, -(7 - 6), "ShootGroup", _s_set_ShootGroup);
            // No extra indexer or base-type handlers are supplied here, so member lookups use the
            // tables filled above.
            Utils.EndObjectRegister(typeof(IxdeZo.Data.MonsterManager), L, translator, null, null, 
			null, null, null);

            // The class table gets __CreateInstance as its constructor, room for one class field
            // (the UnderlyingSystemType entry below), and no static getters or setters.
            Utils.BeginClassRegister(typeof(IxdeZo.Data.MonsterManager), L, __CreateInstance, 1, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.MonsterManager));
			
			
			Utils.EndClassRegister(typeof(IxdeZo.Data.MonsterManager), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            try {
				// Calling the class from Lua passes the class table itself as argument 1, so a
				// stack size of exactly 1 means the parameterless constructor was requested; any
				// extra argument skips this branch and reaches the invalid-arguments error.
				if(Lua.lua_gettop(L) == 1)
				{
				    IxdeZo.Data.MonsterManager gen_ret = new IxdeZo.Data.MonsterManager();
					translator.Push(L, gen_ret);
					return 1;
				}
				
			} 
			catch(System.Exception gen_e) {
				// An exception thrown by the constructor is reported to Lua as an error message
				// that includes the exception text.
				return Lua.luaL_error(L, "c# exception:" + gen_e);
			}
			
            return Lua.luaL_error(L, "invalid arguments to IxdeZo.Data.MonsterManager constructor!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitLocalData(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 holds the receiver of a colon call such as obj:InitLocalData().
            IxdeZo.Data.MonsterManager gen_to_be_invoked = (IxdeZo.Data.MonsterManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                gen_to_be_invoked.InitLocalData(  );
            
            
            
                // Returns 0 because the method is void and nothing was pushed.
                return 0;
            } catch(System.Exception gen_e) {
                return Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetMonsterCopyByID(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.MonsterManager gen_to_be_invoked = (IxdeZo.Data.MonsterManager)translator.FastGetCSObj(L, 1);
            try {
                // The Lua value at slot 2 is read as an integer and used as the monster id.
                int _monsterId = LuaAPI.xlua_tointeger(L, 2);
            
                IxdeZo.Data.MonsterInfo gen_ret = gen_to_be_invoked.GetMonsterCopyByID( _monsterId );
                // The returned MonsterInfo is pushed as the single result, hence return 1.
                translator.Push(L, gen_ret);
            
            
                return 1;
            } catch(System.Exception gen_e) {
                return Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetSecretMonsterCopyByID(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.MonsterManager gen_to_be_invoked = (IxdeZo.Data.MonsterManager)translator.FastGetCSObj(L, 1);
            try {
                // Same argument handling as GetMonsterCopyByID, but the id is passed to
                // GetSecretMonsterCopyByID instead.
                int _monsterId = LuaAPI.xlua_tointeger(L, 2);
            
                IxdeZo.Data.MonsterInfo gen_ret = gen_to_be_invoked.GetSecretMonsterCopyByID( _monsterId );
                translator.Push(L, gen_ret);
            
            
                return 1;
            } catch(System.Exception gen_e) {
                return Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetGroupIndex(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.MonsterManager gen_to_be_invoked = (IxdeZo.Data.MonsterManager)translator.FastGetCSObj(L, 1);
            try {
            
                int gen_ret = gen_to_be_invoked.GetGroupIndex(  );
                // The int result is pushed as a Lua integer, giving Lua one return value.
                LuaAPI.xlua_pushinteger(L, gen_ret);
            
            
            
                return 1;
            } catch(System.Exception gen_e) {
                return Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
		
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MonsterList(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // In the property callbacks the receiver lookup sits inside the try, so an
                // exception from it also becomes a Lua error.
                IxdeZo.Data.MonsterManager gen_to_be_invoked = (IxdeZo.Data.MonsterManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.MonsterList);
            } catch(System.Exception gen_e) {
                return Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // One value, the list, is left on the stack for Lua.
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MeleeGroup(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.MonsterManager gen_to_be_invoked = (IxdeZo.Data.MonsterManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.MeleeGroup);
            } catch(System.Exception gen_e) {
                return Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ShootGroup(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.MonsterManager gen_to_be_invoked = (IxdeZo.Data.MonsterManager)translator.FastGetCSObj(L, 1);
                // ShootGroup is pushed the same way as MeleeGroup; both are List<string[]>.
                translator.Push(L, gen_to_be_invoked.ShootGroup);
            } catch(System.Exception gen_e) {
                return Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MonsterList(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.MonsterManager gen_to_be_invoked = (IxdeZo.Data.MonsterManager)translator.FastGetCSObj(L, 1);
                // The value at slot 2 is converted by the translator to List<MonsterInfo> and
                // cast; the assignment replaces the whole list on the instance.
                gen_to_be_invoked.MonsterList = (System.Collections.Generic.List<IxdeZo.Data.MonsterInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.MonsterInfo>));
            } catch(System.Exception gen_e) {
                return Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Assignments give no values back to Lua.
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MeleeGroup(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.MonsterManager gen_to_be_invoked = (IxdeZo.Data.MonsterManager)translator.FastGetCSObj(L, 1);
                // MeleeGroup and ShootGroup share the type List<string[]>, so this conversion is
                // identical in both setters.
                gen_to_be_invoked.MeleeGroup = (System.Collections.Generic.List<System.String[]>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<System.String[]>));
            } catch(System.Exception gen_e) {
                return Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ShootGroup(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.MonsterManager gen_to_be_invoked = (IxdeZo.Data.MonsterManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.ShootGroup = (System.Collections.Generic.List<System.String[]>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<System.String[]>));
            } catch(System.Exception gen_e) {
                return Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
		
		
		
		
    }
}
