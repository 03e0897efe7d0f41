/*
 * Exposes IxdeZo.Data.PurchaseGoldManager to Lua through xLua: a parameterless constructor, two
 * purchase methods and four read-only values. __Register first builds the instance tables for
 * methods and getters, then the class table, whose call runs __CreateInstance. Every callback
 * looks up the ObjectTranslator for the calling Lua state, takes the target object from stack slot
 * 1, calls the C# member, and returns how many values it left on the Lua stack. Any C# exception
 * is caught and turned into a Lua error carrying the exception text.
 */
using RealStatePtr = System.IntPtr;
using LuaAPI = XLua.LuaDLL.Lua;
using System;
using XLua.LuaDLL;


namespace XLua.CSObjectWrap
{
    public class IxdeZoDataPurchaseGoldManagerWrap 
    {
        
        /// <summary>
        /// Runs when Lua calls the class table. Only a stack holding exactly one value reaches the
        /// constructor, so a call with any extra arguments falls through to the invalid-arguments
        /// error below.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    IxdeZo.Data.PurchaseGoldManager gen_ret = new IxdeZo.Data.PurchaseGoldManager();
                    // Pushes the new object and returns 1, the number of results Lua receives.
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Concatenating the exception uses its ToString, so the Lua error carries the
                // exception type, message and stack trace.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count was wrong, and no object is created.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.PurchaseGoldManager constructor!");
        }
        
        
        /// <summary>
        /// Called as obj:BuyOnce() from Lua, so slot 1 holds the object. A slot-1 value that is not
        /// a PurchaseGoldManager ends in an exception, which comes back as a Lua error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_BuyOnce(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
            
                IxdeZo.Data.PurchaseGoldManager gen_to_be_invoked = (IxdeZo.Data.PurchaseGoldManager)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    gen_to_be_invoked.BuyOnce(  );
                    
                    
                    // Returns 0 because BuyOnce gives Lua no result. Arguments beyond slot 1 are
                    // never read, so extra ones are silently ignored.
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Same shape as _m_BuyOnce but calls BuyFive. It also ignores any extra Lua arguments.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_BuyFive(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
            
                IxdeZo.Data.PurchaseGoldManager gen_to_be_invoked = (IxdeZo.Data.PurchaseGoldManager)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    gen_to_be_invoked.BuyFive(  );
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        /// <summary>
        /// Getter read as obj.BuyOncePrice in Lua. The value goes through the translator's general
        /// Push rather than lua_pushnumber.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_BuyOncePrice(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                IxdeZo.Data.PurchaseGoldManager gen_to_be_invoked = (IxdeZo.Data.PurchaseGoldManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.BuyOncePrice);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returns 1: the single pushed value is the property's result.
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_RewardGoldOnce(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                IxdeZo.Data.PurchaseGoldManager gen_to_be_invoked = (IxdeZo.Data.PurchaseGoldManager)translator.FastGetCSObj(L, 1);
                // lua_pushnumber takes a double, so RewardGoldOnce reaches Lua as a plain number,
                // converted to double.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.RewardGoldOnce);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_Buy5Price(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                IxdeZo.Data.PurchaseGoldManager gen_to_be_invoked = (IxdeZo.Data.PurchaseGoldManager)translator.FastGetCSObj(L, 1);
                // Pushed through translator.Push like BuyOncePrice, not as a raw number like
                // RewardGoldOnce and BaseMin.
                translator.Push(L, gen_to_be_invoked.Buy5Price);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for BaseMin, pushed as a plain Lua number in the same way as RewardGoldOnce.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_BaseMin(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                IxdeZo.Data.PurchaseGoldManager gen_to_be_invoked = (IxdeZo.Data.PurchaseGoldManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.BaseMin);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Publishes the type to one Lua state. The object block must end before the class block
        /// begins, and each RegisterFunc has to sit between its own Begin and End call.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts 0, 2, 4, 0 match the meta functions, methods, getters and setters
            // registered next. Adding or removing a member here means changing them too.
            Utils.BeginObjectRegister(typeof(IxdeZo.Data.PurchaseGoldManager), L, translator, 0, 2, 4, 0, -1);
            
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BuyOnce", _m_BuyOnce);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "BuyFive", _m_BuyFive);
			
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "BuyOncePrice", _g_get_BuyOncePrice);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RewardGoldOnce", _g_get_RewardGoldOnce);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Buy5Price", _g_get_Buy5Price);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BaseMin", _g_get_BaseMin);
            
			
            // Closes the instance tables, passing no extra hooks.
            Utils.EndObjectRegister(typeof(IxdeZo.Data.PurchaseGoldManager), L, translator, null, null, null, null, null);

            // Makes __CreateInstance the class constructor. The 1 matches the single class field
            // registered below, and no static getters or setters follow.
            Utils.BeginClassRegister(typeof(IxdeZo.Data.PurchaseGoldManager), L, __CreateInstance, 1, 0, 0);
			
			// Lets Lua read the System.Type of PurchaseGoldManager from the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.PurchaseGoldManager));
            
            Utils.EndClassRegister(typeof(IxdeZo.Data.PurchaseGoldManager), L, translator);
        }
    }
}
