/*
 * Lets Lua scripts running under xLua assign the properties of an IxdeZo.Data.HeroInfo object,
 * with one static callback per property. Each callback follows the same path: it finds the
 * ObjectTranslator bound to the calling Lua state, reads the target object from stack slot 1 and
 * the new value from slot 2, converts that value to the property's C# type, and assigns it. Plain
 * ints, strings and booleans are read with direct Lua API calls, while the obscured numbers,
 * FLAttribute and every list or dictionary property go through the translator. An exception thrown
 * while unwrapping, converting or assigning is reported to Lua as a Lua error, and a successful
 * call returns zero results.
 */
using System;
using XLua;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public partial class IxdeZoDataHeroInfoWrap 
    {
        /// <summary>
        /// Setter callback for DiscountCount. The attribute marks it as a native callback matching
        /// the lua_CSFunction delegate, which AOT platforms such as IL2CPP need before native Lua
        /// code can call a static managed method. Lua calls it with the HeroInfo object at stack
        /// index 1 and the new value at index 2. Being private and static, it can only be reached
        /// from inside this partial class.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_DiscountCount(System.IntPtr L)
        {
            // The translator for this Lua state is looked up before the try block, so only the
            // steps after it are covered by the catch; the same translator unwraps the target and
            // converts the value.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // FastGetCSObj returns the C# object behind the userdata in slot 1; if that object
                // is not a HeroInfo, the cast throws InvalidCastException, and the catch below
                // reports it to Lua rather than letting it cross into native code.
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                // ObscuredInt is read through the translator's generic Get, which fills the out
                // variable from slot 2, unlike the setters further down that read plain int,
                // string or bool slots with raw Lua API calls.
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(L, 2, out gen_value);
				// Reached only once the target and the value were both obtained without an
				// exception.
				gen_to_be_invoked.DiscountCount = gen_value;
            } catch(System.Exception gen_e) {
                // Turns any exception into a Lua error whose message is "c# exception:" followed
                // by the exception's ToString text, so type, message and stack trace all reach the
                // Lua side, where pcall can catch it.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returning 0 tells Lua that nothing was pushed onto the stack, which suits a property
            // assignment.
            return 0;
        }
        
        /// <summary>
        /// Writes DiscountVersion with the same steps as the DiscountCount setter above: translator
        /// lookup, unwrap of slot 1, ObscuredInt conversion of slot 2, assignment, and any
        /// exception turned into a Lua error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_DiscountVersion(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(L, 2, out gen_value);
				gen_to_be_invoked.DiscountVersion = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Stores an ObscuredInt from slot 2 into PetDiscountCount. Apart from the target property
        /// it matches the DiscountCount setter, so a change to the shared error handling has to be
        /// repeated in each callback here.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_PetDiscountCount(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(L, 2, out gen_value);
				gen_to_be_invoked.PetDiscountCount = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// PetDiscountVersion setter; same ObscuredInt conversion from slot 2 as the other discount
        /// setters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_PetDiscountVersion(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(L, 2, out gen_value);
				gen_to_be_invoked.PetDiscountVersion = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// UserHeroName setter. Strings skip the translator and are read straight from the stack.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_UserHeroName(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                // lua_tostring follows Lua's conversion rules, so a number in slot 2 such as 42 is
                // stored as the string "42"; for a slot holding nil or a table no string is
                // produced and the property receives null.
                gen_to_be_invoked.UserHeroName = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// UnSavedAttribute setter; the value in slot 2 is converted to an IxdeZo.Data.FLAttribute
        /// by the translator's generic Get, using whatever conversion the translator has for that
        /// type.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_UnSavedAttribute(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                // A failed FLAttribute conversion that throws is caught below, leaving
                // UnSavedAttribute unassigned.
                IxdeZo.Data.FLAttribute gen_value;translator.Get<IxdeZo.Data.FLAttribute>(L, 2, out gen_value);
				gen_to_be_invoked.UnSavedAttribute = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// LeftAttribute setter; despite the name, the value is an ObscuredInt, not an FLAttribute,
        /// and is converted like the discount counters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_LeftAttribute(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(L, 2, out gen_value);
				gen_to_be_invoked.LeftAttribute = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Gold setter; the only callback here whose value type is ObscuredFloat rather than
        /// ObscuredInt.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_Gold(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                // ObscuredFloat holds a float, so a Lua number (a double) keeps only float
                // precision; a value like 0.1 is stored as the nearest float.
                CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat gen_value;translator.Get<CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat>(L, 2, out gen_value);
				gen_to_be_invoked.Gold = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// MeltValue setter, converting slot 2 to ObscuredInt.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MeltValue(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(L, 2, out gen_value);
				gen_to_be_invoked.MeltValue = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// CurrentHonour setter; it writes only CurrentHonour and leaves TotalHonour untouched, so
        /// Lua code must set each one itself.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CurrentHonour(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(L, 2, out gen_value);
				gen_to_be_invoked.CurrentHonour = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// TotalHonour setter, the independent counterpart of CurrentHonour.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_TotalHonour(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(L, 2, out gen_value);
				gen_to_be_invoked.TotalHonour = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Diamond setter, converting slot 2 to ObscuredInt through the translator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_Diamond(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(L, 2, out gen_value);
				gen_to_be_invoked.Diamond = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// FriendCoin setter, converting slot 2 to ObscuredInt through the translator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_FriendCoin(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(L, 2, out gen_value);
				gen_to_be_invoked.FriendCoin = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// BonusScore setter; unlike the obscured counters, this property takes a plain int read
        /// directly from the stack.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_BonusScore(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                // xlua_tointeger reads slot 2 with no type check and never throws over a wrong
                // type; under Lua's conversion rules a value that is not a number, such as nil or
                // a table, becomes 0 instead of raising an error.
                gen_to_be_invoked.BonusScore = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// WinCount setter, read as a plain int the same way as BonusScore.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_WinCount(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.WinCount = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// LoseCount setter; a nil from Lua sets the count to 0 rather than failing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_LoseCount(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.LoseCount = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// TotalPower setter, converting slot 2 to ObscuredInt.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_TotalPower(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(L, 2, out gen_value);
				gen_to_be_invoked.TotalPower = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// HeroUUID setter; like UserHeroName, it reads slot 2 with lua_tostring, so a numeric id
        /// from Lua is stored in its string form.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_HeroUUID(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.HeroUUID = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// SkillList setter, the first of the collection setters, all of which fetch slot 2 with
        /// translator.GetObject and cast the result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_SkillList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                // GetObject is given the exact List<SkillInfo> type to produce; if it returns an
                // object of another type, the cast throws and the call ends with a Lua error. The
                // returned object is assigned to the property in one step, so this callback does
                // no element-by-element merge.
                gen_to_be_invoked.SkillList = (System.Collections.Generic.List<IxdeZo.Data.SkillInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.SkillInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// SkillSlotInfo setter, taking a Dictionary keyed by int with SkillInfo values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_SkillSlotInfo(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.SkillSlotInfo = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.SkillInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.SkillInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// GeniusList setter, fetching a List&lt;GeniusInfo&gt; from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_GeniusList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.GeniusList = (System.Collections.Generic.List<IxdeZo.Data.GeniusInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.GeniusInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// ArtifactList setter, fetching a List&lt;ArtifactInfo&gt; from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ArtifactList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.ArtifactList = (System.Collections.Generic.List<IxdeZo.Data.ArtifactInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.ArtifactInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// GeniusSlotInfo setter; the int-keyed GeniusInfo dictionary parallels SkillSlotInfo.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_GeniusSlotInfo(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.GeniusSlotInfo = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.GeniusInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.GeniusInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// BagEquipList setter, fetching a List&lt;EquipInfo&gt; from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_BagEquipList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.BagEquipList = (System.Collections.Generic.List<IxdeZo.Data.EquipInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.EquipInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// EquipedList setter; its dictionary is keyed by EquipPos, so the translator must produce
        /// EquipPos keys for the cast to succeed.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_EquipedList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.EquipedList = (System.Collections.Generic.Dictionary<IxdeZo.Data.EquipPos, IxdeZo.Data.EquipInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<IxdeZo.Data.EquipPos, IxdeZo.Data.EquipInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// BagFashionList setter, fetching a List&lt;FashionInfo&gt; from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_BagFashionList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.BagFashionList = (System.Collections.Generic.List<IxdeZo.Data.FashionInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.FashionInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// BodyFashionList setter; dictionary keyed by FashionPos with FashionInfo values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_BodyFashionList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.BodyFashionList = (System.Collections.Generic.Dictionary<IxdeZo.Data.FashionPos, IxdeZo.Data.FashionInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<IxdeZo.Data.FashionPos, IxdeZo.Data.FashionInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// PosRefineData setter; keyed by EquipPos like EquipedList, but with RefineInfo values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_PosRefineData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.PosRefineData = (System.Collections.Generic.Dictionary<IxdeZo.Data.EquipPos, IxdeZo.Data.RefineInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<IxdeZo.Data.EquipPos, IxdeZo.Data.RefineInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// ItemInfoList setter; despite the name it is a dictionary, with ItemInfo keys and
        /// ObscuredInt values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ItemInfoList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.ItemInfoList = (System.Collections.Generic.Dictionary<IxdeZo.Data.ItemInfo, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<IxdeZo.Data.ItemInfo, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// GeniusFragList setter; both keys and values of this dictionary are ObscuredInt.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_GeniusFragList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.GeniusFragList = (System.Collections.Generic.Dictionary<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// MakeEquipList setter; int-keyed dictionary of EquipInfo.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MakeEquipList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.MakeEquipList = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.EquipInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.EquipInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// MakeEquipMeltCost setter; like GeniusFragList, the dictionary maps ObscuredInt to
        /// ObscuredInt.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MakeEquipMeltCost(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.MakeEquipMeltCost = (System.Collections.Generic.Dictionary<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// DungeonPassList setter; the only collection here whose dictionary uses plain int for
        /// both key and value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_DungeonPassList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.DungeonPassList = (System.Collections.Generic.Dictionary<int, int>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, int>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// ChestGeniusList setter, fetching a List&lt;ChestGenuisInfo&gt; from slot 2; the type
        /// name is used as declared.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ChestGeniusList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.ChestGeniusList = (System.Collections.Generic.List<IxdeZo.Data.ChestGenuisInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.ChestGenuisInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// StageChestGetList setter, fetching a List&lt;int&gt; from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_StageChestGetList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.StageChestGetList = (System.Collections.Generic.List<int>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<int>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// IsAutoSkill setter, reading slot 2 directly as a boolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_IsAutoSkill(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.HeroInfo gen_to_be_invoked = (IxdeZo.Data.HeroInfo)translator.FastGetCSObj(L, 1);
                // lua_toboolean applies Lua truthiness: only nil and false give false, so passing
                // 0 or an empty string from Lua sets IsAutoSkill to true.
                gen_to_be_invoked.IsAutoSkill = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
    }
}
