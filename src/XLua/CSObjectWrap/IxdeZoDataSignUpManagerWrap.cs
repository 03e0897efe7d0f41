/*
 * Exposes IxdeZo.Data.SignUpManager to Lua through xLua. __Register fills an instance method
 * table, a getter table and a setter table, then builds a class table whose call creates a new
 * manager. Each instance callback looks up the ObjectTranslator bound to the Lua state, reads the
 * manager from stack slot 1 and any argument from slot 2, and forwards to the matching member. It
 * then pushes any result and returns how many values it left for Lua. Exceptions raised inside a
 * callback's try block become Lua errors carrying the exception text. __Register has to run before
 * Lua uses the type, because the callbacks are reached only through the tables it fills.
 */
using System;
using System.Collections.Generic;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static callbacks and the registration entry point, with no fields. The callbacks
    /// share no state of their own: each one finds its translator again on every call and works
    /// only on the Lua stack and the manager it finds there.
    /// </summary>
    public class IxdeZoDataSignUpManagerWrap 
	{
        /// <summary>
        /// Empty, because every member Lua reaches is static and nothing needs a wrapper instance.
        /// </summary>
        public IxdeZoDataSignUpManagerWrap()
		{
		}
		
		/// <summary>
		/// Registration entry point, run once per Lua state before scripts touch SignUpManager. The
		/// object part builds what manager instances see: methods, property reads and property
		/// writes. The class part builds what the type name itself sees: construction and one
		/// static field.
		/// </summary>
		public static void __Register(System.IntPtr L)
		{
			// The translator maps between Lua stack values and C# objects for this particular
			// state. Static callbacks receive only the raw state pointer, so every callback below
			// repeats this lookup.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
			// The counts passed here match the registrations that follow: 0 metamethods, 13
			// methods, 8 getters and 8 setters. If a member is added below, these numbers should
			// be kept in step with it.
			Utils.BeginObjectRegister(typeof(IxdeZo.Data.SignUpManager), L, translator, 0, 13, 8, 8, -1);
			// The -3, -2 and -1 slots are the method, getter and setter tables that
			// BeginObjectRegister left on the stack. The index therefore decides which table a
			// name lands in, and methods placed at -3 are called from Lua as manager:Name(...).
			Utils.RegisterFunc(L, -3, "InitEventListener", _m_InitEventListener);
			Utils.RegisterFunc(L, -3, "InitNewHeroData", _m_InitNewHeroData);
			Utils.RegisterFunc(L, -3, "SaveSignUpManagerData", _m_SaveSignUpManagerData);
			Utils.RegisterFunc(L, -3, "LoadSignUpManagerData", _m_LoadSignUpManagerData);
			Utils.RegisterFunc(L, -3, "LoadServerSignUpManagerData", _m_LoadServerSignUpManagerData);
			Utils.RegisterFunc(L, -3, "InitClassData", _m_InitClassData);
			Utils.RegisterFunc(L, -3, "InitLocalData", _m_InitLocalData);
			Utils.RegisterFunc(L, -3, "TryGetSignUpPrizeFromTappingPrizeIcon", _m_TryGetSignUpPrizeFromTappingPrizeIcon);
			Utils.RegisterFunc(L, -3, "GetASignUpPrize", _m_GetASignUpPrize);
			Utils.RegisterFunc(L, -3, "IsTotalPrizeAvailable", _m_IsTotalPrizeAvailable);
			Utils.RegisterFunc(L, -3, "GetATotalSignUpPrize", _m_GetATotalSignUpPrize);
			Utils.RegisterFunc(L, -3, "ChangeANewPrizeLabel", _m_ChangeANewPrizeLabel);
			Utils.RegisterFunc(L, -3, "ChangeToANewDay", _m_ChangeToANewDay);
			// Each property name is registered twice, once at -2 and once at -1. A Lua read of
			// manager.SignUpPrizeList reaches the _g_get_ callback, and a Lua write reaches the
			// _s_set_ callback of the same name.
			Utils.RegisterFunc(L, -2, "SignUpPrizeList", _g_get_SignUpPrizeList);
            Utils.RegisterFunc(L, -2, "TotalSignUpPrizeList", _g_get_TotalSignUpPrizeList);
            Utils.RegisterFunc(L, -2, "CurrentSignUpPositionID", _g_get_CurrentSignUpPositionID);
            Utils.RegisterFunc(L, -2, "CurrentTotalSignUpPositionID", _g_get_CurrentTotalSignUpPositionID);
            Utils.RegisterFunc(L, -2, "TotalSignUpCount", _g_get_TotalSignUpCount);
            // Lower-case names are registered exactly as written, and Lua lookups are
            // case-sensitive, so Lua code must spell isSignUpAvailable with the same casing.
            Utils.RegisterFunc(L, -2, "isSignUpAvailable", _g_get_isSignUpAvailable);
            Utils.RegisterFunc(L, -2, "CurrentPrizeListID", _g_get_CurrentPrizeListID);
            Utils.RegisterFunc(L, -2, "isUIInitialized", _g_get_isUIInitialized);
            Utils.RegisterFunc(L, -1, "SignUpPrizeList", _s_set_SignUpPrizeList);
            Utils.RegisterFunc(L, -1, "TotalSignUpPrizeList", _s_set_TotalSignUpPrizeList);
            Utils.RegisterFunc(L, -1, "CurrentSignUpPositionID", _s_set_CurrentSignUpPositionID);
            Utils.RegisterFunc(L, -1, "CurrentTotalSignUpPositionID", _s_set_CurrentTotalSignUpPositionID);
            Utils.RegisterFunc(L, -1, "TotalSignUpCount", _s_set_TotalSignUpCount);
            Utils.RegisterFunc(L, -1, "isSignUpAvailable", _s_set_isSignUpAvailable);
            Utils.RegisterFunc(L, -1, "CurrentPrizeListID", _s_set_CurrentPrizeListID);
            Utils.RegisterFunc(L, -1, "isUIInitialized", _s_set_isUIInitialized);
            
			// Closes the instance tables for this type. The null arguments supply no extra lookup
			// hooks, so member access for instances goes through the tables filled above.
			Utils.EndObjectRegister(typeof(IxdeZo.Data.SignUpManager), L, translator, null, null, null, null, null);

			// __CreateInstance becomes the call handler for the class table. The 1 reserves room
			// for the single class field registered next, and the two zeros mean the type has no
			// static getters or setters.
			Utils.BeginClassRegister(typeof(IxdeZo.Data.SignUpManager), L, __CreateInstance, 1, 0, 0);
			// Stores the System.Type under UnderlyingSystemType in the class table at -4, so Lua
			// code can reach the C# Type object for SignUpManager.
			Utils.RegisterObject(L, translator, -4, "UnderlyingSystemType", typeof(IxdeZo.Data.SignUpManager));
			
			
			// After this call the class is complete, and Lua can construct managers by calling it.
			Utils.EndClassRegister(typeof(IxdeZo.Data.SignUpManager), L, translator);
		}

        /// <summary>
        /// Marks the static method as a native-callable Lua C function, which AOT platforms need
        /// before it can be handed to Lua as a function pointer. Every callback below carries the
        /// same attribute.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
			    // A call like SignUpManager() leaves only the class table on the stack, so gettop
			    // is 1 and a manager is built. SignUpManager(5) leaves 2 values, which skips this
			    // branch and falls through to the invalid-arguments error.
			    if(LuaAPI.lua_gettop(L) == 1)
				{
					IxdeZo.Data.SignUpManager gen_ret = new IxdeZo.Data.SignUpManager();
					// Pushes the new manager so Lua receives it as the call result, and the return
					// value 1 tells Lua that one value is waiting on the stack.
					translator.Push(L, gen_ret);
                    return 1;
				}
			}
			catch(System.Exception gen_e) {
                // luaL_error raises a Lua error and does not return normally; writing return in
                // front of it is the usual C API idiom. The message includes the full exception
                // text.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count is not 1, because the one-argument path has
            // already returned.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.SignUpManager constructor!");
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitEventListener(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 holds the receiver. A Lua call written as manager:InitEventListener() passes
            // the manager as that first argument.
            IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
            
            
            try
            {
                
                // No argument is read and gettop is never checked, so any extra values passed from
                // Lua are ignored.
                gen_to_be_invoked.InitEventListener(  );
                
                
                
                // Returning 0 means Lua gets no results, so assigning the call's result in Lua
                // yields nil.
                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitNewHeroData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
            
            
            try
            {
                
                gen_to_be_invoked.InitNewHeroData(  );
                
                
                
                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SaveSignUpManagerData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
            
            
            try
            {
                
                // Save and load are exposed as separate calls, and this wrapper enforces no order
                // between them or the Init calls; sequencing is up to the Lua caller.
                gen_to_be_invoked.SaveSignUpManagerData(  );
                
                
                
                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LoadSignUpManagerData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
            
            
            try
            {
                
                gen_to_be_invoked.LoadSignUpManagerData(  );
                
                
                
                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LoadServerSignUpManagerData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
            
            
            try
            {
                // Converts the second Lua argument to a LitJson JsonData through the translator,
                // which is given the target type, and casts the result before it is handed to the
                // manager.
                LitJson.JsonData SignUpData = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                
                gen_to_be_invoked.LoadServerSignUpManagerData( SignUpData );
                
                
                
                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitClassData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
            
            
            try
            {
                
                gen_to_be_invoked.InitClassData(  );
                
                
                
                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitLocalData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
            
            
            try
            {
                
                gen_to_be_invoked.InitLocalData(  );
                
                
                
                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_TryGetSignUpPrizeFromTappingPrizeIcon(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
            
            
            try
            {
                // The prize id is read from slot 2 as an int. The wrapper does no type check of
                // its own here, and no second overload is tried.
                int PrizeID = LuaAPI.xlua_tointeger(L, 2);
                
                gen_to_be_invoked.TryGetSignUpPrizeFromTappingPrizeIcon( PrizeID );
                
                
                
                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetASignUpPrize(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
            
            
            try
            {
                
                gen_to_be_invoked.GetASignUpPrize(  );
                
                
                
                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsTotalPrizeAvailable(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                // Of the methods in this wrapper, only this one produces a result. The bool is
                // pushed as a native Lua boolean and the callback returns 1, so the Lua caller
                // receives true or false.
                bool gen_ret = gen_to_be_invoked.IsTotalPrizeAvailable(  );
                LuaAPI.lua_pushboolean(L, gen_ret);
                
                
                
                return 1;
            }
            catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetATotalSignUpPrize(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
            
            
            try
            {
                
                // Like the other void methods, any state this changes lives on the manager; Lua
                // sees the effect only by reading the properties afterwards.
                gen_to_be_invoked.GetATotalSignUpPrize(  );
                
                
                
                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ChangeANewPrizeLabel(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
            
            
            try
            {
                
                gen_to_be_invoked.ChangeANewPrizeLabel(  );
                
                
                
                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ChangeToANewDay(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
            
            
            try
            {
                
                // Runs only when Lua calls it; nothing in this wrapper schedules it.
                gen_to_be_invoked.ChangeToANewDay(  );
                
                
                
                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        
        /// <summary>
        /// Getters receive the manager in slot 1 and return one value. Here the instance lookup
        /// sits inside the try, so a failure while finding or casting the manager reaches Lua as an
        /// error message.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_SignUpPrizeList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
                // The list goes through the translator's general object push, while the int and
                // bool properties below use dedicated push calls.
                translator.Push(L, gen_to_be_invoked.SignUpPrizeList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when no exception occurred, because the catch has already returned. The
            // 1 counts the single value just pushed.
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_TotalSignUpPrizeList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TotalSignUpPrizeList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentSignUpPositionID(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
                // Int properties are pushed with xlua_pushinteger, so Lua sees a plain number
                // rather than a wrapped object.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.CurrentSignUpPositionID);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentTotalSignUpPositionID(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.CurrentTotalSignUpPositionID);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_TotalSignUpCount(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.TotalSignUpCount);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isSignUpAvailable(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
                // Pushed as a native Lua boolean, so Lua tests it directly in if statements.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isSignUpAvailable);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentPrizeListID(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.CurrentPrizeListID);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isUIInitialized(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isUIInitialized);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Setters read the manager from slot 1 and the new value from slot 2. They return 0
        /// because an assignment in Lua expects no results.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_SignUpPrizeList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
                // The translator converts the Lua value to the exact list type named here, and the
                // result is cast before it is assigned.
                gen_to_be_invoked.SignUpPrizeList = (System.Collections.Generic.List<IxdeZo.Data.SignUpPrize>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.SignUpPrize>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_TotalSignUpPrizeList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
                // Same conversion as the other list setter, but with TotalSignUpPrize as the
                // element type, so a list of the wrong element type cannot be assigned through
                // this setter unchanged.
                gen_to_be_invoked.TotalSignUpPrizeList = (System.Collections.Generic.List<IxdeZo.Data.TotalSignUpPrize>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.TotalSignUpPrize>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CurrentSignUpPositionID(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
                // The new value is read from slot 2 as an integer and assigned in one step. The
                // other int setters below follow the same pattern.
                gen_to_be_invoked.CurrentSignUpPositionID = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CurrentTotalSignUpPositionID(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CurrentTotalSignUpPositionID = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_TotalSignUpCount(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.TotalSignUpCount = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isSignUpAvailable(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
                // lua_toboolean uses Lua truthiness: only nil and false give false. For example,
                // manager.isSignUpAvailable = 0 in Lua stores true, because 0 counts as true in
                // Lua.
                gen_to_be_invoked.isSignUpAvailable = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CurrentPrizeListID(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CurrentPrizeListID = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isUIInitialized(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SignUpManager gen_to_be_invoked = (IxdeZo.Data.SignUpManager)translator.FastGetCSObj(L, 1);
                // Follows the same truthiness rule as isSignUpAvailable. The assignment is a
                // single step, and no other wrapper state changes.
                gen_to_be_invoked.isUIInitialized = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
