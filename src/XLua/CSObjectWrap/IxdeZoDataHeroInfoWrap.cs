/*
 * Exposes members of IxdeZo.Data.HeroInfo to Lua as static callbacks that the Lua runtime calls
 * with a state pointer L. Each callback finds the ObjectTranslator for L and reads the HeroInfo
 * instance from stack slot 1, the receiver of a colon-style call such as hero:AddExp(5). It then
 * converts any further slots to C# values, calls the matching member, and returns how many values
 * it pushed back: 0 for void methods, and 1 for the three property getters and for SaveCommonData.
 * Several loaders pick between a no-argument form and a form that takes save-data lists by
 * counting stack slots and testing their types. Any C# exception thrown inside a try block reaches
 * Lua as an error whose message starts with "c# exception:".
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
    using System.Collections.Generic;
    using LuaAPI = XLua.LuaDLL.Lua;

    public partial class IxdeZoDataHeroInfoWrap
    {
        /// <summary>
        /// The attribute lets native Lua call this static method through a lua_CSFunction delegate,
        /// which IL2CPP requires for managed methods handed to native code as callbacks.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddExp(IntPtr L)
        {
            // The translator is looked up from L on every call, so each call uses the translator
            // bound to the Lua state it came from.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // In the method wrappers this lookup and cast sit before the try, so an exception from
            // them is not turned into the "c# exception:" Lua error below; only exceptions from
            // the call itself are.
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            try {
                {
                    // lua_tonumber yields a double that is narrowed to float here: 12.5 survives
                    // exactly, but 0.1 becomes the nearest float, about 0.100000001. The argument
                    // count is not checked, so under the Lua C API a missing or non-numeric
                    // argument reads as 0, while a numeric string such as "20" converts to 20.
                    float exp = (float)LuaAPI.lua_tonumber(L, 2);
                    
                    _Gen_to_be_invoked.AddExp( exp );
                    
                    
                    
                    // Returning 0 tells Lua that no results were pushed, so the call yields
                    // nothing on the Lua side.
                    return 0;
                }
            } catch(System.Exception __gen_e) {
                // luaL_error raises a Lua error and does not hand control back here, so the return
                // exists only for the int signature. The message appends the exception's ToString,
                // so it carries the exception type, message and stack trace.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads no arguments. Because lua_gettop is never checked, extra Lua arguments are ignored
        /// rather than rejected.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnlargeBagCap(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            try {
                
                
                _Gen_to_be_invoked.EnlargeBagCap(  );
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Unlike AddExp, the success return sits after the try, but the effect is the same:
            // zero results.
            return 0;
        }
        
        /// <summary>
        /// Parameterless call on the receiver; any extra Lua arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitCommonData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            try {
                
                
                _Gen_to_be_invoked.InitCommonData(  );
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// SaveCommonData is the only method wrapper in this class that hands a value back to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SaveCommonData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    IxdeZo.Data.HeroCommonSaveData __gen_ret = _Gen_to_be_invoked.SaveCommonData(  );
                    // Push converts the returned HeroCommonSaveData into a Lua value. The return
                    // of 1 that follows tells Lua to take the top stack slot as the single result.
                    translator.Push(L, __gen_ret);
                    
                    return 1;
                }
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless load; unlike the genius, equip, fashion and skill loaders, no list-taking
        /// form is exposed, so arguments after the receiver are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadCommonData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            try {
                
                
                _Gen_to_be_invoked.LoadCommonData(  );
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Parameterless call; extra arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitGeniusData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            try {
                
                
                _Gen_to_be_invoked.InitGeniusData(  );
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Returns nothing to Lua, unlike SaveCommonData. Any state it builds stays on the C# side.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SaveGeniusData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            try {
                
                
                _Gen_to_be_invoked.SaveGeniusData(  );
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Dispatches between two overloads by argument count and type. The two forms share one
        /// entry point because Lua has no overloading of its own.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadGeniusData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            
            
            
            // lua_gettop counts every stack slot including the receiver, so 1 means
            // hero:LoadGeniusData() and 5 means the receiver plus four lists.
            int __gen_param_count = LuaAPI.lua_gettop(L);
            
			try {
                // Only the receiver is present, so the parameterless overload is chosen.
                if(__gen_param_count == 1) 
                {
                    
                    _Gen_to_be_invoked.LoadGeniusData(  );
                    
                    
                    
                    return 0;
                }
                else if(__gen_param_count == 5&& translator.Assignable<System.Collections.Generic.List<IxdeZo.Data.GeniusSaveData>>(L, 2)&& translator.Assignable<System.Collections.Generic.List<IxdeZo.Data.GeniusSlotSaveData>>(L, 3)&& translator.Assignable<System.Collections.Generic.List<IxdeZo.Data.GeniusFragSaveData>>(L, 4)&& translator.Assignable<System.Collections.Generic.List<IxdeZo.Data.ChestGenuisInfo>>(L, 5)) 
                {
                    // This branch is reached only with exactly five slots where slots 2 to 5 each
                    // pass Assignable for their own list type. A call with three lists (four
                    // slots), or one with a wrong type in any slot, matches neither branch.
                    System.Collections.Generic.List<IxdeZo.Data.GeniusSaveData> geniusSaveDataList = (System.Collections.Generic.List<IxdeZo.Data.GeniusSaveData>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.GeniusSaveData>));
                    System.Collections.Generic.List<IxdeZo.Data.GeniusSlotSaveData> geniusSlotList = (System.Collections.Generic.List<IxdeZo.Data.GeniusSlotSaveData>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<IxdeZo.Data.GeniusSlotSaveData>));
                    System.Collections.Generic.List<IxdeZo.Data.GeniusFragSaveData> geniusFragList = (System.Collections.Generic.List<IxdeZo.Data.GeniusFragSaveData>)translator.GetObject(L, 4, typeof(System.Collections.Generic.List<IxdeZo.Data.GeniusFragSaveData>));
                    System.Collections.Generic.List<IxdeZo.Data.ChestGenuisInfo> geniusDummyList = (System.Collections.Generic.List<IxdeZo.Data.ChestGenuisInfo>)translator.GetObject(L, 5, typeof(System.Collections.Generic.List<IxdeZo.Data.ChestGenuisInfo>));
                    
                    // The lists are passed in slot order. The four element types differ, so
                    // swapping two of them in Lua fails the Assignable checks instead of loading
                    // the wrong data.
                    _Gen_to_be_invoked.LoadGeniusData( geniusSaveDataList, geniusSlotList, geniusFragList, geniusDummyList );
                    
                    
                    
                    return 0;
                }
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached when no branch matched. For example, hero:LoadGeniusData(a, b) has three
            // slots and ends here. This error sits outside the try, so its message is this fixed
            // text rather than "c# exception:".
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.HeroInfo.LoadGeniusData!");
        }
        
        /// <summary>
        /// Parameterless call; extra arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitEquipData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            try {
                
                
                _Gen_to_be_invoked.InitEquipData(  );
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Stricter than the lenient save wrappers such as SaveGeniusData. Only the receiver-only
        /// form is accepted, so hero:SaveEquipData(x), with two slots, falls through to the
        /// invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SaveEquipData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            
            
            
            // The count includes the receiver, so 1 is the only value that reaches the call.
            int __gen_param_count = LuaAPI.lua_gettop(L);
            
			try {
                if(__gen_param_count == 1) 
                {
                    
                    _Gen_to_be_invoked.SaveEquipData(  );
                    
                    
                    
                    return 0;
                }
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.HeroInfo.SaveEquipData!");
        }
        
        /// <summary>
        /// Accepts either the receiver alone or the receiver plus three lists and a string, which
        /// makes five slots.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadEquipData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            
            
            
            int __gen_param_count = LuaAPI.lua_gettop(L);
            
			try {
                if(__gen_param_count == 1) 
                {
                    
                    _Gen_to_be_invoked.LoadEquipData(  );
                    
                    
                    
                    return 0;
                }
                else if(__gen_param_count == 5&& translator.Assignable<System.Collections.Generic.List<IxdeZo.Data.EquipSaveData>>(L, 2)&& translator.Assignable<System.Collections.Generic.List<IxdeZo.Data.EquipSaveData>>(L, 3)&& translator.Assignable<System.Collections.Generic.List<IxdeZo.Data.EquipSaveData>>(L, 4)&& (LuaTypes.LUA_TNIL == LuaAPI.lua_type(L, 5) || LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TSTRING)) 
                {
                    // Slots 2, 3 and 4 all have the same list type, so Assignable cannot tell them
                    // apart. Their meaning rests on position alone: a Lua caller that swaps two of
                    // them passes the checks and hands the lists to the wrong parameters.
                    System.Collections.Generic.List<IxdeZo.Data.EquipSaveData> equipSaveData = (System.Collections.Generic.List<IxdeZo.Data.EquipSaveData>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.EquipSaveData>));
                    System.Collections.Generic.List<IxdeZo.Data.EquipSaveData> bagSaveData = (System.Collections.Generic.List<IxdeZo.Data.EquipSaveData>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<IxdeZo.Data.EquipSaveData>));
                    System.Collections.Generic.List<IxdeZo.Data.EquipSaveData> rescueSaveData = (System.Collections.Generic.List<IxdeZo.Data.EquipSaveData>)translator.GetObject(L, 4, typeof(System.Collections.Generic.List<IxdeZo.Data.EquipSaveData>));
                    // The check above admits only nil or a string in slot 5. A number is rejected
                    // even though lua_tostring could convert it, and a nil slot reaches the call
                    // as a null string.
                    string equipData = LuaAPI.lua_tostring(L, 5);
                    
                    _Gen_to_be_invoked.LoadEquipData( equipSaveData, bagSaveData, rescueSaveData, equipData );
                    
                    
                    
                    return 0;
                }
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Any other shape ends here, for example four slots, or five slots whose last one is a
            // number or a table.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.HeroInfo.LoadEquipData!");
        }
        
        /// <summary>
        /// No count check, so hero:SaveFashionData(1, 2) still runs and the extra arguments are
        /// ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SaveFashionData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            try {
                
                
                _Gen_to_be_invoked.SaveFashionData(  );
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Accepts one slot (the receiver alone) or three slots (the receiver plus two lists).
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadFashionData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            
            
            
            int __gen_param_count = LuaAPI.lua_gettop(L);
            
			try {
                if(__gen_param_count == 1) 
                {
                    
                    _Gen_to_be_invoked.LoadFashionData(  );
                    
                    
                    
                    return 0;
                }
                else if(__gen_param_count == 3&& translator.Assignable<System.Collections.Generic.List<IxdeZo.Data.FashionSaveData>>(L, 2)&& translator.Assignable<System.Collections.Generic.List<IxdeZo.Data.FashionSaveData>>(L, 3)) 
                {
                    // Both lists have the FashionSaveData element type, so the type checks accept
                    // them in either order. Slot 2 always becomes the first parameter and slot 3
                    // the second.
                    System.Collections.Generic.List<IxdeZo.Data.FashionSaveData> fashionSaveData = (System.Collections.Generic.List<IxdeZo.Data.FashionSaveData>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.FashionSaveData>));
                    System.Collections.Generic.List<IxdeZo.Data.FashionSaveData> fashionBagData = (System.Collections.Generic.List<IxdeZo.Data.FashionSaveData>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<IxdeZo.Data.FashionSaveData>));
                    
                    _Gen_to_be_invoked.LoadFashionData( fashionSaveData, fashionBagData );
                    
                    
                    
                    return 0;
                }
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached for any count other than 1 or 3, or for three slots whose values are not
            // both assignable to the list type.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.HeroInfo.LoadFashionData!");
        }
        
        /// <summary>
        /// Parameterless call; extra arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitSkillData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            try {
                
                
                _Gen_to_be_invoked.InitSkillData(  );
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Receiver-only form as with SaveEquipData: any extra argument raises the
        /// invalid-arguments error instead of being ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SaveSkillData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            
            
            
            int __gen_param_count = LuaAPI.lua_gettop(L);
            
			try {
                if(__gen_param_count == 1) 
                {
                    
                    _Gen_to_be_invoked.SaveSkillData(  );
                    
                    
                    
                    return 0;
                }
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.HeroInfo.SaveSkillData!");
        }
        
        /// <summary>
        /// Accepts one slot, or three slots holding a skill list and a slot list.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadSkillData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            
            
            
            int __gen_param_count = LuaAPI.lua_gettop(L);
            
			try {
                if(__gen_param_count == 1) 
                {
                    
                    _Gen_to_be_invoked.LoadSkillData(  );
                    
                    
                    
                    return 0;
                }
                else if(__gen_param_count == 3&& translator.Assignable<System.Collections.Generic.List<IxdeZo.Data.SkillSaveData>>(L, 2)&& translator.Assignable<System.Collections.Generic.List<IxdeZo.Data.SkillSlotSaveData>>(L, 3)) 
                {
                    // The two list types differ, so passing them in reverse order fails Assignable
                    // and ends at the invalid-arguments error rather than mixing the data.
                    System.Collections.Generic.List<IxdeZo.Data.SkillSaveData> skillDataList = (System.Collections.Generic.List<IxdeZo.Data.SkillSaveData>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.SkillSaveData>));
                    System.Collections.Generic.List<IxdeZo.Data.SkillSlotSaveData> skillSlotList = (System.Collections.Generic.List<IxdeZo.Data.SkillSlotSaveData>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<IxdeZo.Data.SkillSlotSaveData>));
                    
                    _Gen_to_be_invoked.LoadSkillData( skillDataList, skillSlotList );
                    
                    
                    
                    return 0;
                }
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Fixed-text error for unmatched shapes, raised outside the try.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.HeroInfo.LoadSkillData!");
        }
        
        /// <summary>
        /// Parameterless call; extra arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitRefineData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            try {
                
                
                _Gen_to_be_invoked.InitRefineData(  );
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Lenient form with no count check, unlike SaveSkillData and SaveItemData.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SaveRefineData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            try {
                
                
                _Gen_to_be_invoked.SaveRefineData(  );
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Only the parameterless form is exposed, and arguments after the receiver are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadRefineData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            try {
                
                
                _Gen_to_be_invoked.LoadRefineData(  );
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Parameterless call; extra arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitItemData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            try {
                
                
                _Gen_to_be_invoked.InitItemData(  );
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Receiver-only form is enforced: two or more slots raise the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SaveItemData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            
            
            
            int __gen_param_count = LuaAPI.lua_gettop(L);
            
			try {
                if(__gen_param_count == 1) 
                {
                    
                    _Gen_to_be_invoked.SaveItemData(  );
                    
                    
                    
                    return 0;
                }
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.HeroInfo.SaveItemData!");
        }
        
        /// <summary>
        /// Lenient parameterless load with no list-taking form, so any arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadItemData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            try {
                
                
                _Gen_to_be_invoked.LoadItemData(  );
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Parameterless call; extra arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitAttriData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            try {
                
                
                _Gen_to_be_invoked.InitAttriData(  );
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Receiver-only form is enforced, as with SaveEquipData, SaveSkillData and SaveItemData.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SaveAttriData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            
            
            
            int __gen_param_count = LuaAPI.lua_gettop(L);
            
			try {
                if(__gen_param_count == 1) 
                {
                    
                    _Gen_to_be_invoked.SaveAttriData(  );
                    
                    
                    
                    return 0;
                }
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.HeroInfo.SaveAttriData!");
        }
        
        /// <summary>
        /// Lenient parameterless load; arguments after the receiver are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadAttriData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            try {
                
                
                _Gen_to_be_invoked.LoadAttriData(  );
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Parameterless call; extra arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitArtifactData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            try {
                
                
                _Gen_to_be_invoked.InitArtifactData(  );
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Lenient save with no count check.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SaveArtifactData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
            try {
                
                
                _Gen_to_be_invoked.SaveArtifactData(  );
                
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// From here on the success return sits inside the try. Behavior matches the wrappers that
        /// return after it: zero results on success, and a Lua error if the call throws.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadArtifactData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
			try {
                    
                _Gen_to_be_invoked.LoadArtifactData(  );
                    
                    
                    
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless call; extra arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitDungeonData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
			try {
                
                _Gen_to_be_invoked.InitDungeonData(  );
                    
                    
                    
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Lenient save; extra arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SaveDungeonData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
			try {
                    
                _Gen_to_be_invoked.SaveDungeonData(  );
                    
                    
                    
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless load only; arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadDungeonData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
			try {
                    
                _Gen_to_be_invoked.LoadDungeonData(  );
                    
                    
                    
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless call; extra arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitHeroData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
			try {
                    
                _Gen_to_be_invoked.InitHeroData(  );
                    
                    
                    
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Lenient save; extra arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SaveHeroData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
			try {
                    
                _Gen_to_be_invoked.SaveHeroData(  );
                    
                    
                    
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless load only; arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadHeroData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
			try {
                    
                _Gen_to_be_invoked.LoadHeroData(  );
                    
                    
                    
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no arguments and pushes nothing back; extra arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RefreshData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
			try {
                    
                _Gen_to_be_invoked.RefreshData(  );
                    
                    
                    
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        
        /// <summary>
        /// The only wrapper that converts slot 2 without first checking the count or calling
        /// Assignable. The conversion runs inside the try, so a value GetObject cannot turn into a
        /// LitJson.JsonData surfaces as a "c# exception:" Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadServerData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
			try {
                // The value is converted to LitJson.JsonData, the JSON tree type of the LitJson
                // library, and passed straight to LoadServerData.
                LitJson.JsonData __gen_param_1 = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                
                _Gen_to_be_invoked.LoadServerData( __gen_param_1 );
                
                
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            
        }
        
        /// <summary>
        /// Parameterless call; nothing is read from or pushed to the Lua stack beyond the receiver.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SendCheatDataToServer(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
			try {
                    
                _Gen_to_be_invoked.SendCheatDataToServer(  );
                    
                    
                    
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        
        /// <summary>
        /// Getter for the RoleName property. Unlike the method wrappers, the receiver is fetched
        /// inside the try, so a failure to obtain it is also reported as a "c# exception:" error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RoleName(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                // lua_pushstring copies the C# string into a new Lua string, so later changes on
                // the C# side do not alter the value Lua already holds.
                LuaAPI.lua_pushstring(L, _Gen_to_be_invoked.RoleName);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // One result, the property value left on top of the stack.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RoleType(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                // Push picks the Lua representation from the value's runtime type instead of a
                // fixed primitive push.
                translator.Push(L, _Gen_to_be_invoked.RoleType);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MoveSpeed(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo _Gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                // lua_pushnumber takes a double, so MoveSpeed is widened to a double before it
                // reaches Lua.
                LuaAPI.lua_pushnumber(L, _Gen_to_be_invoked.MoveSpeed);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // One result is returned, as in the other getters.
            return 1;
        }
        
        
    }
}
