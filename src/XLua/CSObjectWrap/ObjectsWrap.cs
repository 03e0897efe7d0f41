/*
 * Lua bindings that let scripts construct and use two C# classes, a dress store manager and a
 * dungeon info record, through the xLua runtime. Each callback follows one pattern. It finds the
 * ObjectTranslator for the Lua state and reads the target C# object from stack slot 1. It then
 * converts any further slots into C# arguments, invokes the member, pushes results and returns how
 * many values it pushed. Exceptions from the C# side are caught and raised again as Lua errors
 * carrying the exception text. Each __Register fills the instance method, getter and setter
 * tables, then the class table holding the constructor.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
    using System.Collections.Generic;

    /// <summary>
    /// Wrapper for IxdeZo.Data.DressStoreManager with no state of its own, only static callbacks
    /// whose prefixes mark their role: _m_ for methods, _g_get_ for property reads, _s_set_ for
    /// property writes, and __CreateInstance for construction.
    /// </summary>
    public class IxdeZoDataDressStoreManagerWrap
    {
        /// <summary>
        /// The attribute lets this static method be handed to native Lua code as a callback, which
        /// ahead-of-time compiled Mono and IL2CPP builds require for delegates passed to native
        /// code.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
			// Translators are looked up by the Lua state pointer, so each state uses the
			// translator that owns its C# object references.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
				// lua_gettop counts every value on the stack for this call; when Lua calls the
				// class as a constructor, slot 1 is the value the call was made on, so a call with
				// no arguments sees a count of 1.
				int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Only the no-argument form is accepted: DressStoreManager() gives a count of 1,
                // while DressStoreManager(x) gives 2 and falls through to the invalid-arguments
                // error below.
                if(gen_param_count == 1)
                {
					// The new instance is pushed onto the Lua stack, and returning 1 tells Lua
					// that one result is waiting there.
					translator.Push(L, new IxdeZo.Data.DressStoreManager());
					return 1;
                }
            } catch (System.Exception gen_e) {
                // Any exception, from the constructor or from reading arguments, becomes a Lua
                // error whose message is "c# exception:" followed by the exception's ToString
                // text, so the failure surfaces in the calling script.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
			// Reached only when no argument count matched, so no C# constructor ran.
			return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.DressStoreManager constructor!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_InitNewHeroData(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 is the object the method was called on with colon syntax, as in
            // mgr:InitNewHeroData(); this read sits before the try block, so an exception thrown
            // by it is not turned into the "c# exception" message below.
            IxdeZo.Data.DressStoreManager gen_to_be_invoked = (IxdeZo.Data.DressStoreManager)translator.FastGetCSObj(L, 1);
            try {
            
                    // No argument count is checked, so extra Lua arguments beyond slot 1 are
                    // ignored rather than rejected.
                    gen_to_be_invoked.InitNewHeroData(  );
                    
                // The C# method is void, so nothing is pushed and the call yields no values in
                // Lua.
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ReSetHeroData(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.DressStoreManager gen_to_be_invoked = (IxdeZo.Data.DressStoreManager)translator.FastGetCSObj(L, 1);
            try {
            
                    // Like the other void wrappers, this only forwards the call; whatever data is
                    // reset is decided entirely inside the C# method.
                    gen_to_be_invoked.ReSetHeroData(  );
                    
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_InitEventListener(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.DressStoreManager gen_to_be_invoked = (IxdeZo.Data.DressStoreManager)translator.FastGetCSObj(L, 1);
            try {
            
                    // The wrapper adds no guard against repeated calls; what a second
                    // InitEventListener call does depends only on the C# method.
                    gen_to_be_invoked.InitEventListener(  );
                    
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_RefreshDressStoreByDiamond(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.DressStoreManager gen_to_be_invoked = (IxdeZo.Data.DressStoreManager)translator.FastGetCSObj(L, 1);
            try {
            
                    // No price or currency value crosses from Lua; any cost handling happens
                    // inside RefreshDressStoreByDiamond, and RefreshDressStorePrice is exposed
                    // separately as a getter.
                    gen_to_be_invoked.RefreshDressStoreByDiamond(  );
                    
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_BuyFashion(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.DressStoreManager gen_to_be_invoked = (IxdeZo.Data.DressStoreManager)translator.FastGetCSObj(L, 1);
            try {
                // Slot 2 is converted by GetObject toward StoreItemInfo; if the result is of
                // another type the cast throws, and the catch reports it as a Lua error.
                IxdeZo.Data.StoreItemInfo _dressItemInfo = (IxdeZo.Data.StoreItemInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.StoreItemInfo));
                
                    gen_to_be_invoked.BuyFashion( _dressItemInfo );
                    
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_RefreshDressItem(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.DressStoreManager gen_to_be_invoked = (IxdeZo.Data.DressStoreManager)translator.FastGetCSObj(L, 1);
            try {
            
                    gen_to_be_invoked.RefreshDressItem(  );
                    
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Save(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.DressStoreManager gen_to_be_invoked = (IxdeZo.Data.DressStoreManager)translator.FastGetCSObj(L, 1);
            try {
            
                    // Save and the LoadDressStoreData call below take no path or key from Lua, so
                    // where data goes or comes from is fixed by the C# class.
                    gen_to_be_invoked.Save(  );
                    
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_LoadDressStoreData(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.DressStoreManager gen_to_be_invoked = (IxdeZo.Data.DressStoreManager)translator.FastGetCSObj(L, 1);
            try {
            
                    gen_to_be_invoked.LoadDressStoreData(  );
                    
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_LoadDressStoreDataFromServer(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.DressStoreManager gen_to_be_invoked = (IxdeZo.Data.DressStoreManager)translator.FastGetCSObj(L, 1);
            try {
                // The server payload is expected in slot 2 as a LitJson.JsonData; this wrapper
                // only converts and casts it and does no JSON parsing itself.
                LitJson.JsonData _data = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                
                    gen_to_be_invoked.LoadDressStoreDataFromServer( _data );
                    
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_LastRefreshTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Getters read the target inside the try, unlike the method wrappers, so a bad
                // slot 1 here is reported as a "c# exception" Lua error.
                IxdeZo.Data.DressStoreManager gen_to_be_invoked = (IxdeZo.Data.DressStoreManager)translator.FastGetCSObj(L, 1);
                    // The property's type is not spelled out in this wrapper, so the generic Push
                    // chooses the Lua representation from the value's runtime type.
                    translator.Push(L, gen_to_be_invoked.LastRefreshTime);
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // A successful getter leaves exactly one value, so it returns 1 after the try; error
            // paths return from inside the catch instead.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_RefreshTimeSpan(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.DressStoreManager gen_to_be_invoked = (IxdeZo.Data.DressStoreManager)translator.FastGetCSObj(L, 1);
                    translator.Push(L, gen_to_be_invoked.RefreshTimeSpan);
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_NextFreshTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.DressStoreManager gen_to_be_invoked = (IxdeZo.Data.DressStoreManager)translator.FastGetCSObj(L, 1);
                    // Each time getter reads the property's current value at call time; the
                    // wrapper does not derive NextFreshTime from LastRefreshTime and
                    // RefreshTimeSpan.
                    translator.Push(L, gen_to_be_invoked.NextFreshTime);
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_RefreshDressStorePrice(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.DressStoreManager gen_to_be_invoked = (IxdeZo.Data.DressStoreManager)translator.FastGetCSObj(L, 1);
                    translator.Push(L, gen_to_be_invoked.RefreshDressStorePrice);
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_AllDressItemDic(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.DressStoreManager gen_to_be_invoked = (IxdeZo.Data.DressStoreManager)translator.FastGetCSObj(L, 1);
                    // A Dictionary<int, StoreItemInfo> has no scalar Lua form, so it goes through
                    // the generic Push like other objects.
                    translator.Push(L, gen_to_be_invoked.AllDressItemDic);
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_AllDressItemDic(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.DressStoreManager gen_to_be_invoked = (IxdeZo.Data.DressStoreManager)translator.FastGetCSObj(L, 1);
                // The new value comes from slot 2 (slot 1 is the object) and replaces the whole
                // dictionary reference instead of merging entries; if the converted value is not
                // that dictionary type, the cast throws and becomes a Lua error.
                gen_to_be_invoked.AllDressItemDic = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.StoreItemInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.StoreItemInfo>));
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Setters push nothing, so they report zero results.
            return 0;
        }
        
		
		
		
		
		
        /// <summary>
        /// Builds both the instance side and the class side of DressStoreManager for state L; the
        /// object registration is opened, filled and closed before the class registration begins.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts 0, 9, 5, 1 match what is registered below: no metamethods, nine methods,
            // five getters and one setter. Change them together with the RegisterFunc calls.
            Utils.BeginObjectRegister(typeof(IxdeZo.Data.DressStoreManager), L, translator, 0, 9, 5, 1);
			
			
            // Each name here is the Lua-side member name, bound to the callback that unwraps slot
            // 1 and forwards to the C# method of the same name.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitNewHeroData", _m_InitNewHeroData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ReSetHeroData", _m_ReSetHeroData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitEventListener", _m_InitEventListener);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshDressStoreByDiamond", _m_RefreshDressStoreByDiamond);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "BuyFashion", _m_BuyFashion);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshDressItem", _m_RefreshDressItem);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Save", _m_Save);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadDressStoreData", _m_LoadDressStoreData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadDressStoreDataFromServer", _m_LoadDressStoreDataFromServer);
            
			
			
			// Getter and setter tables are separate, so a property appears in the setter table
			// only if Lua may assign it; the four time and price properties are read-only from
			// Lua.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "LastRefreshTime", _g_get_LastRefreshTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RefreshTimeSpan", _g_get_RefreshTimeSpan);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "NextFreshTime", _g_get_NextFreshTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RefreshDressStorePrice", _g_get_RefreshDressStorePrice);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AllDressItemDic", _g_get_AllDressItemDic);
            // AllDressItemDic is registered under the same name in both tables, so reading and
            // assigning mgr.AllDressItemDic in Lua reach the two different callbacks.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AllDressItemDic", _s_set_AllDressItemDic);
            
			
			// Closes the instance registration opened by BeginObjectRegister, after all
			// METHOD_IDX, GETTER_IDX and SETTER_IDX entries, with no optional hooks supplied.
			Utils.EndObjectRegister(typeof(IxdeZo.Data.DressStoreManager), L, translator, null, null,
			    null, null, null);

		    // The class table gets __CreateInstance as its constructor; the counts 1, 0, 0 match
		    // the single class field registered next and the absence of static getters and
		    // setters.
		    Utils.BeginClassRegister(typeof(IxdeZo.Data.DressStoreManager), L, __CreateInstance, 1, 0, 0);
            // UnderlyingSystemType on the class table gives Lua the System.Type object itself, for
            // APIs that take a type argument.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.DressStoreManager));
            
            
            // Ends class registration, completing this type's class table in state L.
            Utils.EndClassRegister(typeof(IxdeZo.Data.DressStoreManager), L, translator);
        }
    }
    
    /// <summary>
    /// Wrapper for IxdeZo.Data.DungeonInfo, laid out like the store wrapper but with a one-argument
    /// constructor, a single method and mostly read-only getters.
    /// </summary>
    public class IxdeZoDataDungeonInfoWrap
    {
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
				int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Exactly one argument after the class value is required: DungeonInfo(data) gives
                // a count of 2, and Assignable checks that slot 2 can become a DungeonData.
                // DungeonInfo(), with a count of 1, or an argument of the wrong type falls to the
                // invalid-arguments error.
                if(gen_param_count == 2 && translator.Assignable<IxdeZo.Data.DungeonData>(L, 2))
                {
                    // Conversion runs only after Assignable has passed, so the cast matches the
                    // type that was just checked.
                    IxdeZo.Data.DungeonData data = (IxdeZo.Data.DungeonData)translator.GetObject(L, 2, typeof(IxdeZo.Data.DungeonData));
					
					translator.Push(L, new IxdeZo.Data.DungeonInfo(data));
					return 1;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
			// Reached when the count or the argument type did not match, so no DungeonInfo was
			// built.
			return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.DungeonInfo constructor!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetDungeonBoss(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.DungeonInfo gen_to_be_invoked = (IxdeZo.Data.DungeonInfo)translator.FastGetCSObj(L, 1);
            try {
            
                
                {
                    
                        // The returned MonsterInfo goes through the generic Push, which picks its
                        // Lua form from the runtime type, and the return of 1 reports that single
                        // result.
                        IxdeZo.Data.MonsterInfo gen_ret = gen_to_be_invoked.GetDungeonBoss(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_DungeonId(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.DungeonInfo gen_to_be_invoked = (IxdeZo.Data.DungeonInfo)translator.FastGetCSObj(L, 1);
                    // Integer properties use xlua_pushinteger directly rather than the
                    // translator's generic Push, so they arrive in Lua as plain numbers.
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.DungeonId);
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_LevelId(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.DungeonInfo gen_to_be_invoked = (IxdeZo.Data.DungeonInfo)translator.FastGetCSObj(L, 1);
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.LevelId);
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_Name(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.DungeonInfo gen_to_be_invoked = (IxdeZo.Data.DungeonInfo)translator.FastGetCSObj(L, 1);
                    // lua_pushstring copies the text into a Lua string, so a later change to Name
                    // on the C# side does not alter a value Lua has already read.
                    LuaAPI.lua_pushstring(L, gen_to_be_invoked.Name);
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_SceneName(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.DungeonInfo gen_to_be_invoked = (IxdeZo.Data.DungeonInfo)translator.FastGetCSObj(L, 1);
                    LuaAPI.lua_pushstring(L, gen_to_be_invoked.SceneName);
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_BossId(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.DungeonInfo gen_to_be_invoked = (IxdeZo.Data.DungeonInfo)translator.FastGetCSObj(L, 1);
                    // BossId is only an identifier here; to get the boss object itself, Lua calls
                    // GetDungeonBoss instead.
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.BossId);
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_BossLevel(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.DungeonInfo gen_to_be_invoked = (IxdeZo.Data.DungeonInfo)translator.FastGetCSObj(L, 1);
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.BossLevel);
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_UnlockStageId(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.DungeonInfo gen_to_be_invoked = (IxdeZo.Data.DungeonInfo)translator.FastGetCSObj(L, 1);
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.UnlockStageId);
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_ModelName(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.DungeonInfo gen_to_be_invoked = (IxdeZo.Data.DungeonInfo)translator.FastGetCSObj(L, 1);
                    LuaAPI.lua_pushstring(L, gen_to_be_invoked.ModelName);
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_ClearGold(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.DungeonInfo gen_to_be_invoked = (IxdeZo.Data.DungeonInfo)translator.FastGetCSObj(L, 1);
                    // ClearGold and ClearExp use lua_pushnumber, which pushes a Lua floating-point
                    // number, unlike the identifiers and levels pushed as integers.
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.ClearGold);
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_ClearExp(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.DungeonInfo gen_to_be_invoked = (IxdeZo.Data.DungeonInfo)translator.FastGetCSObj(L, 1);
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.ClearExp);
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_ItemDropChanceDic(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.DungeonInfo gen_to_be_invoked = (IxdeZo.Data.DungeonInfo)translator.FastGetCSObj(L, 1);
                    // The keys of ItemDropChanceDic are ItemInfo objects and the values are
                    // floats, so Lua code looking up entries needs ItemInfo values as keys, not
                    // numeric ids.
                    translator.Push(L, gen_to_be_invoked.ItemDropChanceDic);
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_ItemDropChanceDic(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.DungeonInfo gen_to_be_invoked = (IxdeZo.Data.DungeonInfo)translator.FastGetCSObj(L, 1);
                // Assigning replaces the entire map; slot 2 must convert to Dictionary<ItemInfo,
                // float>, otherwise the cast throws and is reported as a Lua error.
                gen_to_be_invoked.ItemDropChanceDic = (System.Collections.Generic.Dictionary<IxdeZo.Data.ItemInfo, float>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<IxdeZo.Data.ItemInfo, float>));
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 0;
        }
        
		
		
		
		
		
        /// <summary>
        /// Registers DungeonInfo for state L in the same Begin/End order as the store wrapper:
        /// instance tables first, class table second.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts 0, 1, 11, 1 match the registrations below: no metamethods, one method,
            // eleven getters and one setter.
            Utils.BeginObjectRegister(typeof(IxdeZo.Data.DungeonInfo), L, translator, 0, 1, 11, 1);
			
			
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetDungeonBoss", _m_GetDungeonBoss);
            
			
			// Of the eleven properties, only ItemDropChanceDic also has a setter registered, so
			// the other ten are read-only from Lua.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "DungeonId", _g_get_DungeonId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LevelId", _g_get_LevelId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Name", _g_get_Name);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SceneName", _g_get_SceneName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BossId", _g_get_BossId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BossLevel", _g_get_BossLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "UnlockStageId", _g_get_UnlockStageId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ModelName", _g_get_ModelName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ClearGold", _g_get_ClearGold);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ClearExp", _g_get_ClearExp);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ItemDropChanceDic", _g_get_ItemDropChanceDic);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ItemDropChanceDic", _s_set_ItemDropChanceDic);
            
			
			Utils.EndObjectRegister(typeof(IxdeZo.Data.DungeonInfo), L, translator, null, null,
			    null, null, null);

		    // The class table's constructor is this wrapper's __CreateInstance, which requires a
		    // DungeonData argument. The 1, 0, 0 counts again cover only UnderlyingSystemType.
		    Utils.BeginClassRegister(typeof(IxdeZo.Data.DungeonInfo), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.DungeonInfo));
            
            
            // Completes the DungeonInfo class table, after which Lua can call the constructor and
            // read UnderlyingSystemType in state L.
            Utils.EndClassRegister(typeof(IxdeZo.Data.DungeonInfo), L, translator);
        }
    }
    
}
