/*
 * Generated bridges expose two C# classes, PetStoreManager and PopupManager, to Lua scripts
 * running under xLua. Each wrapper's __Register builds the instance-side tables (methods, property
 * getters and setters) and then the class-side table with a constructor and an
 * UnderlyingSystemType field. At runtime Lua calls the static callbacks with the raw state
 * pointer. Each callback finds the ObjectTranslator for that state, reads its arguments from
 * numbered stack slots, calls the C# member, and pushes any result. Any C# exception is turned
 * into a Lua error that carries the exception text.
 */
using System;
using System.Collections.Generic;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Wrapper for PetStoreManager; it holds no state, and only its static members are used through
    /// registration.
    /// </summary>
    public class IxdeZoDataPetStoreManagerWrap
    {
        public IxdeZoDataPetStoreManagerWrap() { }
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The numbers after the translator give 0 metamethods, 2 methods, 1 getter and 1
			// setter, which match the registrations that follow; keep them in step when a member
			// is added or removed.
			Utils.BeginObjectRegister(typeof(IxdeZo.Data.PetStoreManager), L, translator, 0, 2, 1, 1, -1);
			
			// Method registrations target index -3, property getters -2 and setters -1, so the
			// order of the tables that BeginObjectRegister leaves on the stack must not change
			// between Begin and End.
			Utils.RegisterFunc(L, -3, "InitLocalData", _m_InitLocalData);
			Utils.RegisterFunc(L, -3, "SellItem", _m_SellItem);
			
			Utils.RegisterFunc(L, -2, "PetStoreItemList", _g_get_PetStoreItemList);
            Utils.RegisterFunc(L, -1, "PetStoreItemList", _s_set_PetStoreItemList);
            
			// The null arguments leave the optional custom index and newindex hooks unset, so
			// member lookup uses only the tables filled above.
			Utils.EndObjectRegister(typeof(IxdeZo.Data.PetStoreManager), L, translator, null, null, null,
                null, null);

		    // The trailing 1, 0, 0 give one class field and no static getters or setters, which
		    // matches the single UnderlyingSystemType entry.
		    Utils.BeginClassRegister(typeof(IxdeZo.Data.PetStoreManager), L, __CreateInstance, 1, 0, 0);
			
			Utils.RegisterObject(L, translator, -4, "UnderlyingSystemType", typeof(IxdeZo.Data.PetStoreManager));
			
			Utils.EndClassRegister(typeof(IxdeZo.Data.PetStoreManager), L, translator);
        }

        /// <summary>
        /// The attribute lets AOT builds marshal this static method as a native Lua callback; every
        /// callback below carries it for the same reason.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            try {
                // A Lua constructor call passes the class table itself in slot 1, so a stack
                // height of 1 means no user arguments; for example PetStoreManager() succeeds,
                // while PetStoreManager(5) has height 2 and reaches the invalid-arguments error.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    var gen_ret = new IxdeZo.Data.PetStoreManager();
                    translator.Push(L, gen_ret);
                    
                    // One value, the new instance, is left on the stack for Lua.
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                // luaL_error raises a Lua error; the int return satisfies the lua_CSFunction
                // signature, and Lua code sees the exception text after the "c# exception:"
                // prefix.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.PetStoreManager constructor!");
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_InitLocalData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 is the receiver, the object Lua called the method on with colon syntax; it is
            // read before the try, so only the call itself is covered by the catch.
            IxdeZo.Data.PetStoreManager gen_to_be_invoked = (IxdeZo.Data.PetStoreManager)translator.FastGetCSObj(L, 1);
			
            try {
                
                {
                    
                    gen_to_be_invoked.InitLocalData(  );
                    
                    
                    
                    // Zero results because the C# method returns void.
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SellItem(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetStoreManager gen_to_be_invoked = (IxdeZo.Data.PetStoreManager)translator.FastGetCSObj(L, 1);
			
            try {
                
                {
                    // Slot 2 is converted to StoreItemInfo through the translator, and the
                    // explicit cast throws inside the try if the conversion yields an object of
                    // another type.
                    IxdeZo.Data.StoreItemInfo _storeItem = (IxdeZo.Data.StoreItemInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.StoreItemInfo));
                    
                    gen_to_be_invoked.SellItem( _storeItem );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_PetStoreItemList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            try {
                IxdeZo.Data.PetStoreManager gen_to_be_invoked = (IxdeZo.Data.PetStoreManager)translator.FastGetCSObj(L, 1);
                // The dictionary is handed to Lua through the translator, and the getter reports
                // one return value.
                translator.Push(L, gen_to_be_invoked.PetStoreItemList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_PetStoreItemList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            try {
                IxdeZo.Data.PetStoreManager gen_to_be_invoked = (IxdeZo.Data.PetStoreManager)translator.FastGetCSObj(L, 1);
                // Assignment from Lua arrives as receiver in slot 1 and new value in slot 2; the
                // value is converted to Dictionary<int, PetStoreItemInfo> before it replaces the
                // property.
                gen_to_be_invoked.PetStoreItemList = (System.Collections.Generic.Dictionary<int, PetStoreItemInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, PetStoreItemInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
    /// <summary>
    /// Wrapper for PopupManager; its registration follows the same Begin and End sequence as the
    /// class above, with four methods instead of two.
    /// </summary>
    public class IxdeZoDataPopupManagerWrap
    {
        public IxdeZoDataPopupManagerWrap() { }
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// Counts of 4 methods, 1 getter and 1 setter match the Register, Obsolete,
			// EventHandler and Init entries and the IsListening pair.
			Utils.BeginObjectRegister(typeof(IxdeZo.Data.PopupManager), L, translator, 0, 4, 1, 1, -1);
			
			Utils.RegisterFunc(L, -3, "Register", _m_Register);
			Utils.RegisterFunc(L, -3, "Obsolete", _m_Obsolete);
			Utils.RegisterFunc(L, -3, "EventHandler", _m_EventHandler);
			Utils.RegisterFunc(L, -3, "Init", _m_Init);
			
			Utils.RegisterFunc(L, -2, "IsListening", _g_get_IsListening);
            Utils.RegisterFunc(L, -1, "IsListening", _s_set_IsListening);
            
			Utils.EndObjectRegister(typeof(IxdeZo.Data.PopupManager), L, translator, null, null, null,
                null, null);

		    Utils.BeginClassRegister(typeof(IxdeZo.Data.PopupManager), L, __CreateInstance, 1, 0, 0);
			
			Utils.RegisterObject(L, translator, -4, "UnderlyingSystemType", typeof(IxdeZo.Data.PopupManager));
			
			Utils.EndClassRegister(typeof(IxdeZo.Data.PopupManager), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            try {
                // As with the first constructor, only a call with no user arguments builds an
                // instance.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    var gen_ret = new IxdeZo.Data.PopupManager();
                    translator.Push(L, gen_ret);
                    
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.PopupManager constructor!");
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PopupManager gen_to_be_invoked = (IxdeZo.Data.PopupManager)translator.FastGetCSObj(L, 1);
			
            try {
                
                {
                    // lua_tostring gives the text of a string argument, gives a number in string
                    // form, and gives null for other types such as nil, so Register can receive a
                    // null key.
                    string popupKey = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.Register( popupKey );
                    
                    
                    
                    // Register returns nothing to Lua.
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Obsolete(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PopupManager gen_to_be_invoked = (IxdeZo.Data.PopupManager)translator.FastGetCSObj(L, 1);
			
            try {
                
                {
                    
                    // Takes no arguments beyond the receiver and returns nothing.
                    gen_to_be_invoked.Obsolete(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_EventHandler(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PopupManager gen_to_be_invoked = (IxdeZo.Data.PopupManager)translator.FastGetCSObj(L, 1);
			
            try {
                
                {
                    // Arguments are positional, with the key in slot 2 and the data table in slot
                    // 3, so Lua must call it as manager:EventHandler(key, data).
                    string popupKey = LuaAPI.lua_tostring(L, 2);
                    // Slot 3 is converted to a non-generic Hashtable through the translator; a
                    // failed cast lands in the catch and becomes a Lua error.
                    System.Collections.Hashtable popupData = (System.Collections.Hashtable)translator.GetObject(L, 3, typeof(System.Collections.Hashtable));
                    
                    gen_to_be_invoked.EventHandler( popupKey, popupData );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Init(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PopupManager gen_to_be_invoked = (IxdeZo.Data.PopupManager)translator.FastGetCSObj(L, 1);
			
            try {
                
                {
                    
                    // Init is exposed like any other method; these callbacks do not enforce any
                    // order between Init and the other calls.
                    gen_to_be_invoked.Init(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_IsListening(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            try {
                IxdeZo.Data.PopupManager gen_to_be_invoked = (IxdeZo.Data.PopupManager)translator.FastGetCSObj(L, 1);
                // The C# bool becomes a native Lua boolean rather than a wrapped object.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsListening);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_IsListening(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            try {
                IxdeZo.Data.PopupManager gen_to_be_invoked = (IxdeZo.Data.PopupManager)translator.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truth rules: only nil and false give false, so
                // assigning 0 or an empty string from Lua sets IsListening to true.
                gen_to_be_invoked.IsListening = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters push nothing, so zero results are reported.
            return 0;
        }
    }
}
