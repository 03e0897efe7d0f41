/*
 * Exposes one C# reward manager type to Lua: __Register fills XLua's method, getter and setter
 * tables for instances, then a class table whose call lands in __CreateInstance. Every other
 * function is a callback that Lua invokes with the instance at stack index 1 and any argument at
 * index 2. Each callback converts its arguments, calls the matching member, pushes any result and
 * returns how many values it pushed: 0 or 1 for methods, 1 for getters, 0 for setters. Any C#
 * exception caught by a try block becomes a Lua error whose message starts with "c# exception:".
 * The wrapper keeps no state of its own, and the ObjectTranslator found for the Lua state L does
 * all conversion between Lua values and C# objects.
 */
using System;
using XLua;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Bridges IxdeZo.Data.AdvRewardManager to Lua through XLua. Each static function reads its
    /// arguments from the Lua stack, calls the manager, and returns the number of values it pushed
    /// back.
    /// </summary>
    public class IxdeZoDataAdvRewardManagerWrap
    {
        /// <summary>
        /// Has nothing to initialise, because the class has no fields and all of its other members
        /// are static.
        /// </summary>
        public IxdeZoDataAdvRewardManagerWrap() {}

        /// <summary>
        /// Must run against a Lua state before Lua code can call any function below. It fills the
        /// instance tables between BeginObjectRegister and EndObjectRegister, then the class table
        /// between BeginClassRegister and EndClassRegister, and each Begin must come before its End
        /// for the registrations in between to land.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            // Each callback looks up the translator tied to the Lua state L it receives, so the
            // wrapper needs no stored reference to it.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts passed here are 0 metamethods, 17 methods, 6 getters and 6 setters, and
            // they match the RegisterFunc calls that follow; keep the numbers in step with those
            // calls whenever a member is added or removed.
            Utils.BeginObjectRegister(typeof(IxdeZo.Data.AdvRewardManager), L, translator, 0, 17, 6, 6, -1);
			// METHOD_IDX entries become callable members of each instance. Lua reaches them with
			// colon syntax, for example mgr:InitLocalData(), which puts mgr at stack index 1,
			// where FastGetCSObj reads it.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitLocalData", _m_InitLocalData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSingleWinReward", _m_GetSingleWinReward);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSingleLoseReward", _m_GetSingleLoseReward);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "WishGoldCallBack", _m_WishGoldCallBack);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "WishDiamondCallBack", _m_WishDiamondCallBack);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "WishGeniusCallBack", _m_WishGeniusCallBack);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "WishPetCallBack", _m_WishPetCallBack);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "WishJewelCallBack", _m_WishJewelCallBack);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "WishTotemCallBack", _m_WishTotemCallBack);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AskServerForWishGold", _m_AskServerForWishGold);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AskServerForWishDiamond", _m_AskServerForWishDiamond);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AskServerForWishGenius", _m_AskServerForWishGenius);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AskServerForWishPet", _m_AskServerForWishPet);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AskServerForJewel", _m_AskServerForJewel);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AskServerForWishTotem", _m_AskServerForWishTotem);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCachedReward", _m_GetCachedReward);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetNormalGridReward", _m_GetNormalGridReward);
			
			
			// GETTER_IDX entries run when Lua reads a field of the same name, such as local t =
			// mgr.AdvWinRewardList, and the getter receives the instance at index 1.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "AdvWinRewardList", _g_get_AdvWinRewardList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AdvLoseRewardList", _g_get_AdvLoseRewardList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "WishPetFragList", _g_get_WishPetFragList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "WishGeniusFragList", _g_get_WishGeniusFragList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "WishTotemList", _g_get_WishTotemList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CachedDragonWishContent", _g_get_CachedDragonWishContent);
			
			
			// SETTER_IDX entries run on assignment, such as mgr.WishTotemList = v, with the
			// instance at index 1 and v at index 2; every property name here has both a getter and
			// a setter.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "AdvWinRewardList", _s_set_AdvWinRewardList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AdvLoseRewardList", _s_set_AdvLoseRewardList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "WishPetFragList", _s_set_WishPetFragList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "WishGeniusFragList", _s_set_WishGeniusFragList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "WishTotemList", _s_set_WishTotemList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CachedDragonWishContent", _s_set_CachedDragonWishContent);
            
			
			// Closes the instance registration, passing null for each optional hook, so member
			// lookups use only the tables filled above.
			Utils.EndObjectRegister(typeof(IxdeZo.Data.AdvRewardManager), L, translator, null, null,
			    null, null, null);

            // Opens the class table: __CreateInstance handles calls to the class itself, and the 1
            // sizes the class field table for the single UnderlyingSystemType entry registered
            // next; there are no static getters or setters.
            Utils.BeginClassRegister(typeof(IxdeZo.Data.AdvRewardManager), L, __CreateInstance, 1, 0, 0);
			
			// Lets Lua code get the System.Type of the managed class from the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.AdvRewardManager));
			
			// After this call the class table carries both the constructor and the
			// UnderlyingSystemType field.
			Utils.EndClassRegister(typeof(IxdeZo.Data.AdvRewardManager), L, translator);
        }

        /// <summary>
        /// Runs when Lua calls the class table as a function. It accepts exactly one stack value,
        /// which is the class table itself, so a call with no user arguments creates a manager, and
        /// any extra argument ends in the invalid-arguments error at the bottom.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // Wraps the constructor so that an exception thrown inside it becomes a Lua error
            // instead of propagating through the native callback.
            try {
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    // Only the parameterless constructor is offered; the new object is pushed, and
                    // returning 1 tells Lua that one value is the result.
                    IxdeZo.Data.AdvRewardManager gen_ret = new IxdeZo.Data.AdvRewardManager();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Concatenating the exception calls its ToString, so the Lua error text carries
                // the exception type, message and stack trace after the prefix.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the stack does not hold exactly one value; for example,
            // AdvRewardManager(5) leaves two values and lands here.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.AdvRewardManager constructor!");
            
        }
        
        
        
        /// <summary>
        /// Called as mgr:InitLocalData(). It passes straight through to the manager method and
        /// returns 0 because nothing is pushed back to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitLocalData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Index 1 holds the instance from the colon call; FastGetCSObj fetches the C# object
            // behind that Lua value, and the cast fixes its type for the call.
            IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
            try {
                
                    // Whatever this call changes happens inside the manager; the wrapper adds no
                    // behaviour of its own.
                    gen_to_be_invoked.InitLocalData(  );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                // An exception from InitLocalData reaches Lua as an ordinary error, so a Lua
                // caller can trap it with pcall.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns one value to Lua: the CommonRewardData produced by the manager's win-reward
        /// method.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetSingleWinReward(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
            try {
                
                    IxdeZo.Data.CommonRewardData gen_ret = gen_to_be_invoked.GetSingleWinReward(  );
                    // Push converts the C# result into a Lua value, and the return of 1 that
                    // follows must match this single push.
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Mirrors the win-reward wrapper for the lose case: it takes no argument beyond the
        /// instance, pushes one CommonRewardData and returns 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetSingleLoseReward(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
            try {
                
                    IxdeZo.Data.CommonRewardData gen_ret = gen_to_be_invoked.GetSingleLoseReward(  );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards to the gold wish callback with no arguments and returns 0, since nothing is
        /// pushed.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_WishGoldCallBack(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
            try {
                
                    // The call needs only the instance, so Lua invokes it as
                    // mgr:WishGoldCallBack().
                    gen_to_be_invoked.WishGoldCallBack(  );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Has the same pass-through shape as the gold callback, here for the diamond callback.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_WishDiamondCallBack(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
            try {
                
                    gen_to_be_invoked.WishDiamondCallBack(  );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards to the genius wish callback; it takes no Lua arguments and returns no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_WishGeniusCallBack(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
            try {
                
                    gen_to_be_invoked.WishGeniusCallBack(  );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards to the pet wish callback, with the instance from index 1 as the only input.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_WishPetCallBack(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
            try {
                
                    gen_to_be_invoked.WishPetCallBack(  );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards to the jewel wish callback and pushes nothing, hence the return of 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_WishJewelCallBack(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
            try {
                
                    gen_to_be_invoked.WishJewelCallBack(  );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards to the totem wish callback, the last of the six no-argument callback wrappers.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_WishTotemCallBack(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
            try {
                
                    gen_to_be_invoked.WishTotemCallBack(  );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes one Lua argument after the instance: a UnityEngine.GameObject at index 2, passed
        /// on as goo, for example mgr:AskServerForWishGold(go).
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AskServerForWishGold(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
            try {
                
                    // GetObject converts the value at index 2 toward GameObject and the cast fixes
                    // the type; any exception from the conversion or the cast is caught below and
                    // reported to Lua.
                    UnityEngine.GameObject gen_param_goo = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    
                    gen_to_be_invoked.AskServerForWishGold( gen_param_goo );
                    
                    
                    
                    // Nothing is pushed after the call, so the Lua caller receives no return
                    // value.
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Has the same shape as the gold request: the instance at 1, a GameObject at 2 and no
        /// values returned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AskServerForWishDiamond(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_goo = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    
                    gen_to_be_invoked.AskServerForWishDiamond( gen_param_goo );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Handles the genius request; the argument reading is identical to the gold and diamond
        /// variants.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AskServerForWishGenius(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_goo = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    
                    gen_to_be_invoked.AskServerForWishGenius( gen_param_goo );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Handles the pet request, converting index 2 to GameObject before the call.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AskServerForWishPet(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_goo = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    
                    gen_to_be_invoked.AskServerForWishPet( gen_param_goo );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Registered under the name AskServerForJewel, with no "Wish" in it, so Lua must call it
        /// by exactly that name.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AskServerForJewel(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_goo = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    
                    gen_to_be_invoked.AskServerForJewel( gen_param_goo );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Handles the totem request, the last of the six GameObject-taking request wrappers.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AskServerForWishTotem(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_goo = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    
                    gen_to_be_invoked.AskServerForWishTotem( gen_param_goo );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Called with no arguments and returns 0; any outcome of GetCachedReward stays on the C#
        /// side, and nothing is pushed to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetCachedReward(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
            try {
                
                    gen_to_be_invoked.GetCachedReward(  );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes an AdvGridType at index 2 and returns one CommonRewardData; for example,
        /// mgr:GetNormalGridReward(g) leaves the instance at 1 and g at 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetNormalGridReward(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
            try {
                
                    // The grid type is read through translator.Get, which converts a Lua value (an
                    // enum userdata or a number, depending on how XLua is configured for this
                    // enum) into IxdeZo.Data.AdvGridType; an unconvertible value surfaces as an
                    // exception and becomes a Lua error below.
                    IxdeZo.Data.AdvGridType gen_param_advGridType;translator.Get(L, 2, out gen_param_advGridType);
                    
                    
                    // The converted enum value goes straight to the manager, and the wrapper does
                    // no range check of its own.
                    IxdeZo.Data.CommonRewardData gen_ret = gen_to_be_invoked.GetNormalGridReward( gen_param_advGridType );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    // Exactly one value was pushed, so 1 is returned.
                    return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        /// <summary>
        /// Getter for AdvWinRewardList: reads the property from the instance at index 1, pushes it,
        /// and returns 1 after the try block.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_AdvWinRewardList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
				// In the getters the instance fetch sits inside the try, so exceptions from the
				// fetch and from the property read both become Lua errors.
				IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
                // Whatever the property returns is handed to Push, which picks the Lua
                // representation from the value's type.
                translator.Push(L, gen_to_be_invoked.AdvWinRewardList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when no exception occurred, because the catch has already returned with
            // the error.
            return 1;
        }
        
        /// <summary>
        /// Getter for AdvLoseRewardList, built the same way as the win-list getter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_AdvLoseRewardList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
				IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AdvLoseRewardList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for WishPetFragList; it pushes the list held by the instance at index 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_WishPetFragList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
				IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.WishPetFragList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for WishGeniusFragList, following the same read-push-return-1 pattern.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_WishGeniusFragList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
				IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.WishGeniusFragList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for WishTotemList, following the same read-push-return-1 pattern.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_WishTotemList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
				IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.WishTotemList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the stored System.Action delegate, and the translator decides how that delegate
        /// appears on the Lua side.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CachedDragonWishContent(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
				IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CachedDragonWishContent);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Setter for AdvWinRewardList: converts the Lua value at index 2 to Dictionary&lt;int,
        /// AdvRewardInfo&gt; and assigns it, replacing the property's previous value, then returns
        /// 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_AdvWinRewardList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
                // The translator performs the conversion for the generic type; if the conversion
                // or the cast throws, the catch reports the exception to Lua.
                gen_to_be_invoked.AdvWinRewardList = (Dictionary<int, IxdeZo.Data.AdvRewardInfo>)translator.GetObject(L, 2, typeof(Dictionary<int, IxdeZo.Data.AdvRewardInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters push nothing, so the Lua assignment gets no value back.
            return 0;
        }
        
        /// <summary>
        /// Setter for AdvLoseRewardList, using the same dictionary type and conversion as the
        /// win-list setter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_AdvLoseRewardList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.AdvLoseRewardList = (Dictionary<int, IxdeZo.Data.AdvRewardInfo>)translator.GetObject(L, 2, typeof(Dictionary<int, IxdeZo.Data.AdvRewardInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Converts index 2 to List&lt;PetActivityRewardInfo&gt;; the genius and totem list setters
        /// below use the same element type.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_WishPetFragList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.WishPetFragList = (List<IxdeZo.Data.PetActivityRewardInfo>)translator.GetObject(L, 2, typeof(List<IxdeZo.Data.PetActivityRewardInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for WishGeniusFragList, converting and assigning exactly like the pet list
        /// setter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_WishGeniusFragList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.WishGeniusFragList = (List<IxdeZo.Data.PetActivityRewardInfo>)translator.GetObject(L, 2, typeof(List<IxdeZo.Data.PetActivityRewardInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for WishTotemList, again converting index 2 to List&lt;PetActivityRewardInfo&gt;.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_WishTotemList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.WishTotemList = (List<IxdeZo.Data.PetActivityRewardInfo>)translator.GetObject(L, 2, typeof(List<IxdeZo.Data.PetActivityRewardInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for CachedDragonWishContent: GetDelegate turns index 2 into a System.Action, so
        /// Lua can assign a function, as in mgr.CachedDragonWishContent = function() end.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CachedDragonWishContent(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.AdvRewardManager gen_to_be_invoked = (IxdeZo.Data.AdvRewardManager)translator.FastGetCSObj(L, 1);
                // Plain assignment replaces any delegate already stored rather than combining with
                // it, so after two Lua assignments only the second function remains.
                gen_to_be_invoked.CachedDragonWishContent = translator.GetDelegate<System.Action>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returns 0, as every setter does.
            return 0;
        }
    }
}
