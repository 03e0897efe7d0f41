/*
 * Exposes the C# type AdvEventManager to Lua through xLua. __Register builds the tables Lua uses
 * for the type: three instance methods, a getter and setter for AdvQuestionInfoList, a
 * constructor, and a class-level UnderlyingSystemType entry. Each callback follows the same
 * pattern. It finds the ObjectTranslator for the Lua state, reads the target object from stack
 * slot 1, calls the C# member and pushes any result. It then returns how many values it left on
 * the Lua stack. Every C# exception raised inside a try block is turned into a Lua error carrying
 * the exception text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace XLua.CSObjectWrap
{
    public class IxdeZoDataAdvEventManagerWrap {
        static XLua.LuaDLL.lua_CSFunction dca;
        static XLua.LuaDLL.lua_CSFunction dcb;
        static XLua.LuaDLL.lua_CSFunction dcc;
        static XLua.LuaDLL.lua_CSFunction dcd;
        static XLua.LuaDLL.lua_CSFunction dce;
        static XLua.LuaDLL.lua_CSFunction dcf;
        public IxdeZoDataAdvEventManagerWrap() {
        }
        public static void __Register(System.IntPtr L) {
            ObjectTranslator t = ObjectTranslatorPool.Instance.Find(L);
            // The counts 0, 3, 1, 1 are the meta-method, method, getter and setter totals, and
            // they must match the registrations that follow. Adding or removing a member here
            // means updating these numbers. The negative indices -3, -2 and -1 address the method,
            // getter and setter tables that this call leaves on the stack.
            Utils.BeginObjectRegister(typeof(global::IxdeZo.Data.AdvEventManager), L, t, 0, 3, 1, 1, (-1));
            Utils.RegisterFunc(L, (-3), "InitLocalData", _m_InitLocalData);
            Utils.RegisterFunc(L, (-3), "GetRandomQuestion", _m_GetRandomQuestion);
            Utils.RegisterFunc(L, (-3), "GetRandomFightResult", _m_GetRandomFightResult);
            Utils.RegisterFunc(L, (-2), "AdvQuestionInfoList", _g_get_AdvQuestionInfoList);
            Utils.RegisterFunc(L, (-1), "AdvQuestionInfoList", _s_set_AdvQuestionInfoList);
            Utils.EndObjectRegister(typeof(global::IxdeZo.Data.AdvEventManager), L, t, null, null, null, null, null);
            // The count of 1 here matches the single class-level entry registered next. Index -4
            // reaches the class's static field table.
            Utils.BeginClassRegister(typeof(global::IxdeZo.Data.AdvEventManager), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, t, (-4), "UnderlyingSystemType", typeof(global::IxdeZo.Data.AdvEventManager));
            Utils.EndClassRegister(typeof(global::IxdeZo.Data.AdvEventManager), L, t);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Calling the class from Lua passes the class table itself as the only argument,
                // so a stack size of exactly 1 means the call had no constructor arguments. Any
                // extra argument skips this branch and ends in the "invalid arguments" error
                // below.
                if (LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    global::IxdeZo.Data.AdvEventManager gen_ret = new global::IxdeZo.Data.AdvEventManager();
                    translator.Push(L, gen_ret);
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to IxdeZo.Data.AdvEventManager constructor!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitLocalData(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 holds the object the method was called on, as with a colon call such as
            // mgr:InitLocalData().
            global::IxdeZo.Data.AdvEventManager gen_to_be_invoked = (global::IxdeZo.Data.AdvEventManager)translator.FastGetCSObj(L, 1);
            
            try {
                {
                    
                    gen_to_be_invoked.InitLocalData(  );
                    
                    
                    
                    // Returns 0 because InitLocalData returns nothing to Lua.
                    return 0;
                }
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetRandomQuestion(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            global::IxdeZo.Data.AdvEventManager gen_to_be_invoked = (global::IxdeZo.Data.AdvEventManager)translator.FastGetCSObj(L, 1);
            
            try {
                {
                    
                    global::IxdeZo.Data.AdvQuestionInfo gen_ret = gen_to_be_invoked.GetRandomQuestion(  );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    // Exactly one value, the pushed question, goes back to Lua.
                    return 1;
                }
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetRandomFightResult(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            global::IxdeZo.Data.AdvEventManager gen_to_be_invoked = (global::IxdeZo.Data.AdvEventManager)translator.FastGetCSObj(L, 1);
            
            
            // The argument count, including self, selects the overload below.
            int gen_param_count = LuaDLL.Lua.lua_gettop(L);
            
            try {
                // The branches are tried in order. Three values, with a number at slot 2 and a
                // boolean at slot 3, pass both arguments through.
                if(gen_param_count == 3&& (LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)&& LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN) 
                {
                    int _monsterLv = LuaDLL.Lua.xlua_tointeger(L, 2);
                    bool _winMonster = LuaDLL.Lua.lua_toboolean(L, 3);
                    
                    
                    
                    
                    
                    global::IxdeZo.Data.FightResult gen_ret = gen_to_be_invoked.GetRandomFightResult( _monsterLv, _winMonster );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // With only the level given, winMonster defaults to false. For example,
                // mgr:GetRandomFightResult(5) has a count of 2 and calls GetRandomFightResult(5,
                // false). Calling it with a string level, or with no level, matches neither
                // branch.
                if(gen_param_count == 2&& (LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)) 
                {
                    int _monsterLv = LuaDLL.Lua.xlua_tointeger(L, 2);
                    
                    
                    
                    
                    global::IxdeZo.Data.FightResult gen_ret = gen_to_be_invoked.GetRandomFightResult( _monsterLv, false );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached when no branch matched. This line sits outside the try, so it reports bad
            // arguments rather than a C# exception.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to IxdeZo.Data.AdvEventManager.GetRandomFightResult!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AdvQuestionInfoList(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                global::IxdeZo.Data.AdvEventManager gen_to_be_invoked = (global::IxdeZo.Data.AdvEventManager)translator.FastGetCSObj(L, 1);
                // The property value is pushed as is, and the return of 1 below tells Lua one
                // value is waiting.
                translator.Push(L, gen_to_be_invoked.AdvQuestionInfoList);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_AdvQuestionInfoList(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                global::IxdeZo.Data.AdvEventManager gen_to_be_invoked = (global::IxdeZo.Data.AdvEventManager)translator.FastGetCSObj(L, 1);
                // GetObject converts the Lua value at slot 2 into the list type before it is
                // assigned. The setter then returns 0 because a property assignment yields nothing
                // to Lua.
                gen_to_be_invoked.AdvQuestionInfoList = (System.Collections.Generic.List<IxdeZo.Data.AdvQuestionInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.AdvQuestionInfo>));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
