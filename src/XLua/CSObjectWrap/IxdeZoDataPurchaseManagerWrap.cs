/*
 * Exposes IxdeZo.Data.PurchaseManager to Lua through xLua: a parameterless constructor, four
 * methods, and read-write access to ProductDic. __Register fills the instance method, getter and
 * setter tables, then the class table, which routes calls to __CreateInstance. Each callback
 * resolves the state's ObjectTranslator and takes the target object from stack slot 1. The two
 * data-handling methods also convert slot 2 to LitJson.JsonData before the call. Callbacks report
 * results as a count of pushed values, and any C# exception is raised into Lua as an error
 * carrying the exception text.
 */
using RealStatePtr = System.IntPtr;
using LuaAPI = XLua.LuaDLL.Lua;
using System;
using XLua.LuaDLL;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    public class IxdeZoDataPurchaseManagerWrap 
    {
        
        /// <summary>
        /// Accepts only a stack of exactly one value. Any extra arguments skip construction and end
        /// in the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    IxdeZo.Data.PurchaseManager gen_ret = new IxdeZo.Data.PurchaseManager();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.PurchaseManager constructor!");
        }
        
        
        /// <summary>
        /// Zero-argument methods such as InitLocalData read only slot 1 and push nothing, so they
        /// return 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitLocalData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
            
                IxdeZo.Data.PurchaseManager gen_to_be_invoked = (IxdeZo.Data.PurchaseManager)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    gen_to_be_invoked.InitLocalData(  );
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Follows the same pattern as InitLocalData. The wrapper itself adds no check on how
        /// often, or in what order, Lua calls these two methods.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitEventListener(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
            
                IxdeZo.Data.PurchaseManager gen_to_be_invoked = (IxdeZo.Data.PurchaseManager)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    gen_to_be_invoked.InitEventListener(  );
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Expects obj:HandleLoginOrRefreshEvent(data), so the JSON value sits in slot 2, behind
        /// the object in slot 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_HandleLoginOrRefreshEvent(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
            
                IxdeZo.Data.PurchaseManager gen_to_be_invoked = (IxdeZo.Data.PurchaseManager)translator.FastGetCSObj(L, 1);
                // GetObject converts slot 2 to JsonData. A value that cannot be cast throws before
                // the method runs and is reported as a Lua error.
                LitJson.JsonData _result = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                
                {
                    
                    gen_to_be_invoked.HandleLoginOrRefreshEvent( _result );
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Same slot layout as HandleLoginOrRefreshEvent, with the converted JsonData passed on to
        /// LoadPurchaseServerData.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LoadPurchaseServerData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
            
                IxdeZo.Data.PurchaseManager gen_to_be_invoked = (IxdeZo.Data.PurchaseManager)translator.FastGetCSObj(L, 1);
                LitJson.JsonData _result = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                
                {
                    
                    gen_to_be_invoked.LoadPurchaseServerData( _result );
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        /// <summary>
        /// Backs reads of obj.ProductDic, a Dictionary with string keys and PurchaseInfo values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ProductDic(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                IxdeZo.Data.PurchaseManager gen_to_be_invoked = (IxdeZo.Data.PurchaseManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ProductDic);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Backs obj.ProductDic = value. Lua puts the object in slot 1 and the assigned value in
        /// slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ProductDic(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PurchaseManager gen_to_be_invoked = (IxdeZo.Data.PurchaseManager)translator.FastGetCSObj(L, 1);
                // The converted value is assigned through the property. A Lua value the translator
                // cannot turn into this dictionary type fails the cast and becomes a Lua error,
                // leaving the property unassigned.
                gen_to_be_invoked.ProductDic = (System.Collections.Generic.Dictionary<string, IxdeZo.Data.PurchaseInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, IxdeZo.Data.PurchaseInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returns 0 because an assignment gives Lua no result.
            return 0;
        }
        
        
        /// <summary>
        /// Publishes PurchaseManager to one Lua state. Object registration must close before class
        /// registration opens.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts 0, 4, 1, 1 match the meta functions, methods, getter and setter
            // registered before EndObjectRegister. They must change whenever a member is added or
            // removed.
            Utils.BeginObjectRegister(typeof(IxdeZo.Data.PurchaseManager), L, translator, 0, 4, 1, 1, -1);
            
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitLocalData", _m_InitLocalData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitEventListener", _m_InitEventListener);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "HandleLoginOrRefreshEvent", _m_HandleLoginOrRefreshEvent);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadPurchaseServerData", _m_LoadPurchaseServerData);
			
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "ProductDic", _g_get_ProductDic);
            
			// Registering ProductDic under SETTER_IDX as well as GETTER_IDX is what lets Lua
			// assign it, not just read it.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "ProductDic", _s_set_ProductDic);
            
			
            Utils.EndObjectRegister(typeof(IxdeZo.Data.PurchaseManager), L, translator, null, null, null, null, null);

            // The 1 counts the lone class field, UnderlyingSystemType. No static getters or
            // setters are registered.
            Utils.BeginClassRegister(typeof(IxdeZo.Data.PurchaseManager), L, __CreateInstance, 1, 0, 0);
			
			// Gives Lua access to the System.Type of PurchaseManager through the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.PurchaseManager));
            
            Utils.EndClassRegister(typeof(IxdeZo.Data.PurchaseManager), L, translator);
        }
    }
}
