/*
 * Exposes IxdeZo.Data.RandomNameManager to Lua through xLua. __Register fills the type's instance
 * tables with eleven method callbacks, six property getters and six setters, and fills its class
 * table with a constructor and one class field. Every callback gets the ObjectTranslator bound to
 * the calling Lua state, reads the receiver from stack slot 1 and any argument from slot 2, calls
 * the C# member and pushes its result back. The integer each callback returns is the number of
 * results it left on the Lua stack for the caller. The wrapper holds no state of its own; all data
 * lives in the wrapped RandomNameManager instance.
 */
using System;
using XLua;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Lua binding for IxdeZo.Data.RandomNameManager: each callback reads its arguments from the
    /// Lua stack, calls the C# member and turns any C# exception into a Lua error, so a failure
    /// never unwinds across the native boundary.
    /// </summary>
    public class IxdeZoDataRandomNameManagerWrap 
    {
        /// <summary>
        /// Builds the instance and class tables for one Lua state. The translator is looked up once
        /// for L and used for both halves of the registration.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(IxdeZo.Data.RandomNameManager);
			// The last four numbers match the registrations below: no metamethods, 11 methods, 6
			// getters and 6 setters. Adding or removing a registration means changing the matching
			// count here.
			Utils.BeginObjectRegister(type, L, translator, 0, 11, 6, 6);
			
			// Each string is the key Lua code uses, as in mgr:GenerateARandomName(). The callback
			// next to it does the work.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitLocalData", _m_InitLocalData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GenerateARandomName", _m_GenerateARandomName);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GenerateInMode0", _m_GenerateInMode0);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GenerateInMode1", _m_GenerateInMode1);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GenerateInMode2", _m_GenerateInMode2);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GenerateInMode3", _m_GenerateInMode3);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GenerateInMode4", _m_GenerateInMode4);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GenerateInMode5", _m_GenerateInMode5);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsNameContainForbiddenWord", _m_IsNameContainForbiddenWord);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsNameContainBlankOrSomeOhterSymbol", _m_IsNameContainBlankOrSomeOhterSymbol);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CopeWithForbiddenWord", _m_CopeWithForbiddenWord);
            
			// Getters are keyed by property name. Reading mgr.WesternPart in Lua runs the getter,
			// and assigning to it runs the setter registered under the same name below.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "WesternPart", _g_get_WesternPart);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EasternMalePart", _g_get_EasternMalePart);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EasternFemalePart", _g_get_EasternFemalePart);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EngNPart", _g_get_EngNPart);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EngAPart", _g_get_EngAPart);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ForbiddenString", _g_get_ForbiddenString);
            
			// Each setter name pairs with a getter above, so all six properties are both readable
			// and writable from Lua.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "WesternPart", _s_set_WesternPart);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "EasternMalePart", _s_set_EasternMalePart);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "EasternFemalePart", _s_set_EasternFemalePart);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "EngNPart", _s_set_EngNPart);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "EngAPart", _s_set_EngAPart);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ForbiddenString", _s_set_ForbiddenString);
            
			// No extra indexer, base-type or array handlers are supplied to the instance tables.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Gives the class table __CreateInstance as its constructor and room for one class
		    // field, the UnderlyingSystemType entry below. It has no static getters or setters.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			// Lets Lua code read the System.Type of RandomNameManager from the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.RandomNameManager));
			
			
			Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Constructs a RandomNameManager when Lua calls the class table, and pushes the new object
        /// as the single result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                // When a table is called through its __call metamethod, the table itself arrives
                // in slot 1. A stack of exactly one value therefore means a call with no
                // arguments. Any argument makes the check fail, and the call ends in the
                // invalid-arguments error below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    IxdeZo.Data.RandomNameManager gen_ret = new IxdeZo.Data.RandomNameManager();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                // Exceptions thrown while constructing become a Lua error. Its text is "c#
                // exception:" followed by the exception's ToString output, which includes the
                // type, message and stack trace.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count is not zero, because the binding offers just
            // the parameterless form.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.RandomNameManager constructor!");
            
        }
        
        
        /// <summary>
        /// Runs InitLocalData on the instance passed as self and hands nothing back to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitLocalData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The receiver comes from slot 1, so Lua must call these methods with colon syntax, as
            // in mgr:InitLocalData(). A dot call without self leaves the instance out of slot 1.
            IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                gen_to_be_invoked.InitLocalData(  );
                
                
                // Returning 0 tells Lua the call produced no results.
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Returns to Lua the one string produced by GenerateARandomName on the receiver.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GenerateARandomName(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    {
                        string gen_ret = gen_to_be_invoked.GenerateARandomName(  );
                        // The C# string is pushed as a Lua string. Returning 1 below makes it the
                        // single value the Lua call yields.
                        LuaAPI.lua_pushstring(L, gen_ret);
                    }
                    
                
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Same shape as the GenerateARandomName callback, but calls GenerateInMode0. The six mode
        /// callbacks, 0 to 5, differ only in which C# method they invoke.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GenerateInMode0(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    {
                        string gen_ret = gen_to_be_invoked.GenerateInMode0(  );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    }
                    
                
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards to GenerateInMode1 and yields its string as the one result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GenerateInMode1(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    {
                        string gen_ret = gen_to_be_invoked.GenerateInMode1(  );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    }
                    
                
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards to GenerateInMode2 and yields its string as the one result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GenerateInMode2(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    {
                        string gen_ret = gen_to_be_invoked.GenerateInMode2(  );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    }
                    
                
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards to GenerateInMode3 and yields its string as the one result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GenerateInMode3(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    {
                        string gen_ret = gen_to_be_invoked.GenerateInMode3(  );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    }
                    
                
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards to GenerateInMode4 and yields its string as the one result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GenerateInMode4(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    {
                        string gen_ret = gen_to_be_invoked.GenerateInMode4(  );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    }
                    
                
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards to GenerateInMode5 and yields its string as the one result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GenerateInMode5(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    {
                        string gen_ret = gen_to_be_invoked.GenerateInMode5(  );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    }
                    
                
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Checks the name given as the first argument after self and returns a Lua boolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsNameContainForbiddenWord(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                
                {
                    // Slot 2 holds the first argument after self. It is read with lua_tostring,
                    // and no type check is made before the C# call.
                    string org = LuaAPI.lua_tostring(L, 2);
                    
                        bool gen_ret = gen_to_be_invoked.IsNameContainForbiddenWord( org );
                        // The C# bool becomes Lua true or false, the only value returned.
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                }
                
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Follows the same flow as the forbidden-word check: the name comes from slot 2, and one
        /// boolean is returned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsNameContainBlankOrSomeOhterSymbol(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                
                {
                    // Read exactly as in IsNameContainForbiddenWord, with no type check on slot 2.
                    string org = LuaAPI.lua_tostring(L, 2);
                    
                        bool gen_ret = gen_to_be_invoked.IsNameContainBlankOrSomeOhterSymbol( org );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                }
                
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Passes the name in slot 2 to CopeWithForbiddenWord and returns the string it produces.
        /// Lua strings are immutable, so the caller receives a new value and must use it in place
        /// of its argument.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CopeWithForbiddenWord(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                
                {
                    string org = LuaAPI.lua_tostring(L, 2);
                    
                        string gen_ret = gen_to_be_invoked.CopeWithForbiddenWord( org );
                        // The processed name goes back as one Lua string.
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                }
                
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
            
        /// <summary>
        /// Reads WesternPart and pushes it through the translator's general object path, not the
        /// primitive push calls the methods use. The receiver lookup here sits inside the try
        /// block, so a failure while reading slot 1 also becomes a Lua error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_WesternPart(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L,1);
                translator.Push(L, gen_to_be_invoked.WesternPart);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        /// <summary>
        /// Works like the WesternPart getter, for EasternMalePart, a Dictionary&lt;int, string&gt;.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_EasternMalePart(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L,1);
                translator.Push(L, gen_to_be_invoked.EasternMalePart);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        /// <summary>
        /// Works like the WesternPart getter, for EasternFemalePart, a Dictionary&lt;int,
        /// string&gt;.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_EasternFemalePart(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L,1);
                translator.Push(L, gen_to_be_invoked.EasternFemalePart);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        /// <summary>
        /// Works like the WesternPart getter, for EngNPart, a Dictionary&lt;int, string&gt;.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_EngNPart(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L,1);
                translator.Push(L, gen_to_be_invoked.EngNPart);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        /// <summary>
        /// Works like the WesternPart getter, for EngAPart, a Dictionary&lt;int, string&gt;.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_EngAPart(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L,1);
                translator.Push(L, gen_to_be_invoked.EngAPart);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        /// <summary>
        /// ForbiddenString is a List&lt;string&gt; rather than a dictionary, but it is pushed the
        /// same way.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ForbiddenString(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L,1);
                translator.Push(L, gen_to_be_invoked.ForbiddenString);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Each getter yields exactly one value.
            return 1;
        }
        
        
        /// <summary>
        /// Replaces WesternPart with the value assigned from Lua. That value sits in slot 2, after
        /// the receiver.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_WesternPart(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L,1);
                // GetObject converts slot 2 toward Dictionary<int, string>, and the cast then
                // checks the result. A result of another type throws InvalidCastException, which
                // the catch below turns into a Lua error. A null result passes the cast and sets
                // the property to null.
                gen_to_be_invoked.WesternPart = (System.Collections.Generic.Dictionary<int, string>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, string>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // A setter leaves no values on the stack.
            return 0;
        }
        /// <summary>
        /// Same conversion and cast as the WesternPart setter, storing into EasternMalePart.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_EasternMalePart(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L,1);
                gen_to_be_invoked.EasternMalePart = (System.Collections.Generic.Dictionary<int, string>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, string>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        /// <summary>
        /// Same conversion and cast as the WesternPart setter, storing into EasternFemalePart.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_EasternFemalePart(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L,1);
                gen_to_be_invoked.EasternFemalePart = (System.Collections.Generic.Dictionary<int, string>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, string>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        /// <summary>
        /// Same conversion and cast as the WesternPart setter, storing into EngNPart.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_EngNPart(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L,1);
                gen_to_be_invoked.EngNPart = (System.Collections.Generic.Dictionary<int, string>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, string>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        /// <summary>
        /// Same conversion and cast as the WesternPart setter, storing into EngAPart.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_EngAPart(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L,1);
                gen_to_be_invoked.EngAPart = (System.Collections.Generic.Dictionary<int, string>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, string>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        /// <summary>
        /// ForbiddenString takes a List&lt;string&gt;, so slot 2 is converted to that type. A
        /// mismatch or a null behaves as in the dictionary setters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ForbiddenString(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.RandomNameManager gen_to_be_invoked = (IxdeZo.Data.RandomNameManager)translator.FastGetCSObj(L,1);
                gen_to_be_invoked.ForbiddenString = (System.Collections.Generic.List<string>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<string>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
