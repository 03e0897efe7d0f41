/*
 * Exposes IxdeZo.Data.EquipInfo to Lua scripts through xLua. __Register fills the type's instance
 * tables with eight method wrappers, twenty-two property getters and two setters, then builds a
 * class table whose call creates instances through __CreateInstance. Each wrapper is a static
 * lua_CSFunction that looks up the ObjectTranslator bound to the Lua state L and reads the target
 * EquipInfo from stack slot 1. It then converts any further arguments from the later slots, calls
 * the C# member and pushes the result. The int each wrapper returns is the number of values left
 * for Lua: 1 for a value, 0 for a void call or an assignment. Any C# exception is turned into a
 * Lua error whose text starts with "c# exception:".
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
    using LuaAPI = XLua.LuaDLL.Lua;


    /// <summary>
    /// Holds only static callbacks and no fields; each wrapper gets its state from the
    /// ObjectTranslator it finds for L on every call.
    /// </summary>
    public class IxdeZoDataEquipInfoWrap
	{
        
        /// <summary>
        /// Empty constructor; every member Lua uses is static, so no instance of this class is
        /// needed to register or call the wrappers.
        /// </summary>
        public IxdeZoDataEquipInfoWrap()
		{
		}

        
        /// <summary>
        /// Registration entry point taking the raw Lua state pointer. The object section is begun
        /// and ended before the class section begins, and each Begin call is paired with its End
        /// call for the same type.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            // The translator maps between Lua values and C# objects for this state; every wrapper
            // below looks it up again from L instead of keeping a reference.
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            // After the translator come counts: 0 metamethods, then 8, 22 and 2, which equal the
            // numbers of METHOD_IDX, GETTER_IDX and SETTER_IDX registrations on the following
            // lines, then -1. Adding or removing a registration without changing its count leaves
            // the two out of step.
            Utils.BeginObjectRegister(typeof(IxdeZo.Data.EquipInfo), L, objectTranslator, 0, 8, 22, 2, -1);
            // The string is the name scripts use: equip:GetSaveData() in Lua reaches
            // _m_GetSaveData with equip in slot 1.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSaveData", _m_GetSaveData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CompareTo", _m_CompareTo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCopy", _m_GetCopy);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreateColorAttribute", _m_CreateColorAttribute);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEquiped", _m_OnEquiped);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnGetOff", _m_OnGetOff);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Sell", _m_Sell);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Melten", _m_Melten);
            // Getters are found by property name on read, so reading equip.ID in Lua runs
            // __Gen_Get__Get_ID with equip in slot 1 and yields the one value it pushes.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BaseAttribute", __Gen_Get__Get_BaseAttribute);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ID", __Gen_Get__Get_ID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Name", __Gen_Get__Get_Name);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Description", __Gen_Get__Get_Description);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EquipPosition", __Gen_Get__Get_EquipPosition);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "QualityLevel", __Gen_Get__Get_QualityLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "JewelNum", __Gen_Get__Get_JewelNum);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HasContainSuperJewel", __Gen_Get__Get_HasContainSuperJewel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HasAvailableJewelNum", __Gen_Get__Get_HasAvailableJewelNum);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsJewelAvailable", __Gen_Get__Get_IsJewelAvailable);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DisplayLevel", __Gen_Get__Get_DisplayLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MatchedType", __Gen_Get__Get_MatchedType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SellPrice", __Gen_Get__Get_SellPrice);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsNew", __Gen_Get__Get_IsNew);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MatchCurHero", __Gen_Get__Get_MatchCurHero);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ColorAttribute", __Gen_Get__Get_ColorAttribute);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EquipColor", __Gen_Get__Get_EquipColor);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MeltValue", __Gen_Get__Get_MeltValue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsEquiped", __Gen_Get__Get_IsEquiped);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FinalAttribute", __Gen_Get__Get_FinalAttribute);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Owner", __Gen_Get__Get_Owner);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Point", __Gen_Get__Get_Point);
            // Only BaseAttribute and ColorAttribute can be assigned from Lua; the other twenty
            // properties registered above have getters but no setter here.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BaseAttribute", set_BaseAttribute);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ColorAttribute", set_ColorAttribute);
            // The five nulls leave every optional handler argument of EndObjectRegister unset for
            // this type.
            Utils.EndObjectRegister(typeof(IxdeZo.Data.EquipInfo), L, objectTranslator, null, null, null, null, null);
            
            // The class table gets __CreateInstance as its constructor and room for 1 class field,
            // 0 static getters and 0 static setters, matching the single RegisterObject call that
            // follows.
            Utils.BeginClassRegister(typeof(IxdeZo.Data.EquipInfo), L, __CreateInstance, 1, 0, 0);
            // Publishes the System.Type of EquipInfo under UnderlyingSystemType, so Lua code can
            // pass the type itself to C# methods that take a Type.
            Utils.RegisterObject(L, objectTranslator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.EquipInfo));
			Utils.EndClassRegister(typeof(IxdeZo.Data.EquipInfo), L, objectTranslator);

        }

        /// <summary>
        /// Constructor dispatcher chosen by argument count. Slot 1 holds the class table being
        /// called, so real arguments start at slot 2: a top of 2 means one argument, and a top of 3
        /// means two. Calling the class with an EquipData gives top 2 and the first branch. Calling
        /// it with an EquipSaveData and a HeroInfo gives top 3 and the second branch. Any other
        /// count, or values the translator cannot assign, falls through to the invalid-arguments
        /// error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Assignable tests the slot before GetObject converts it, so a value of the wrong
                // type skips this branch instead of throwing.
                if (LuaAPI.lua_gettop(L) == 2 && objectTranslator.Assignable<IxdeZo.Data.EquipData>(L, 2))
                {
                    IxdeZo.Data.EquipData _EquipData;
                    _EquipData = (IxdeZo.Data.EquipData)objectTranslator.GetObject(L, 2, typeof(IxdeZo.Data.EquipData));
					
					// The new EquipInfo is pushed to Lua, and returning 1 hands that single value
					// back as the result of the constructor call.
					var gen_ret = new IxdeZo.Data.EquipInfo(_EquipData);
                    objectTranslator.Push(L, gen_ret);
                    return 1;
                }
                // Both slots are tested, slot 2 first, before either is read; if either test
                // fails, control leaves the try block and reaches the invalid-arguments error.
                if (LuaAPI.lua_gettop(L) == 3 && objectTranslator.Assignable<IxdeZo.Data.EquipSaveData>(L, 2) && objectTranslator.Assignable<IxdeZo.Data.HeroInfo>(L, 3))
                {
                    IxdeZo.Data.EquipSaveData _data;
                    _data = (IxdeZo.Data.EquipSaveData)objectTranslator.GetObject(L, 2, typeof(IxdeZo.Data.EquipSaveData));
                    IxdeZo.Data.HeroInfo _hero;
                    _hero = (IxdeZo.Data.HeroInfo)objectTranslator.GetObject(L, 3, typeof(IxdeZo.Data.HeroInfo));
					
					var gen_ret = new IxdeZo.Data.EquipInfo(_data, _hero);
                    objectTranslator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // The exception's full text, prefixed with "c# exception:", becomes the message of
                // the Lua error raised for this call, so a throwing constructor yields no object.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached only when neither branch matched and nothing threw; for example, a call with
            // no arguments has top 1 and lands here.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.EquipInfo constructor!");
        }
        
        /// <summary>
        /// Wraps equip:GetSaveData(); the colon syntax puts the receiver in slot 1, and no slot
        /// beyond 1 is read, so any extra arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetSaveData(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            // The cast expects the C# object behind slot 1 to be an EquipInfo; every method
            // wrapper below obtains its receiver the same way.
            IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
            try {
                
                
                    
                    {
                        
                        var gen_ret = gen_to_be_invoked.GetSaveData(  );
                        // Push turns whatever GetSaveData returns into its Lua form by the
                        // translator's rules for that value's type, and the 1 below reports it as
                        // the single result.
                        objectTranslator.Push(L, gen_ret);
                        
                    }
                    return 1;
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls CompareTo on the receiver with the value from slot 2 and returns the resulting int
        /// to Lua as an integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CompareTo(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
            try {
                {
                    // Slot 2 is converted with no prior Assignable test, unlike the constructor
                    // branches; an exception from this conversion or from CompareTo is caught
                    // below and raised as a Lua error.
                    IxdeZo.Data.EquipInfo _other = (IxdeZo.Data.EquipInfo)objectTranslator.GetObject(L, 2, typeof(IxdeZo.Data.EquipInfo));
                    
                        var gen_ret = gen_to_be_invoked.CompareTo( _other );
                        // xlua_pushinteger hands the int over as a Lua integer, so scripts can
                        // compare it with numbers directly.
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Pushes whatever object GetCopy returns; this wrapper adds no copying of its own, so any
        /// difference between the copy and the receiver comes from EquipInfo.GetCopy.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetCopy(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
            try {
                
                
                    
                    {
                        
                        var gen_ret = gen_to_be_invoked.GetCopy(  );
                        objectTranslator.Push(L, gen_ret);
                        
                    }
                    return 1;
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Void method taking one argument: the receiver is in slot 1, the colour in slot 2, and
        /// return 0 means the Lua call yields nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CreateColorAttribute(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
            try {
                {
                    IxdeZo.Data.EquipColor equipColor;
                    // The typed out overload of Get converts the Lua value in slot 2 into an
                    // IxdeZo.Data.EquipColor before the call.
                    objectTranslator.Get(L, 2, out equipColor);
                    
                    gen_to_be_invoked.CreateColorAttribute( equipColor );
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless void wrapper: only the receiver in slot 1 is read, and Lua sees the call
        /// finish with no return values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnEquiped(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
            try {
                
                
                    
                    {
                        
                        gen_to_be_invoked.OnEquiped(  );
                        
                        
                        return 0;
                    }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as _m_OnEquiped: no arguments beyond the receiver, zero results, and
        /// exceptions raised as Lua errors.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnGetOff(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
            try {
                
                
                    
                    {
                        
                        gen_to_be_invoked.OnGetOff(  );
                        
                        
                        return 0;
                    }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua gets no result back from Sell; any effect of the sale shows only through the state
        /// of EquipInfo or other objects afterwards.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Sell(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
            try {
                
                
                    
                    {
                        
                        gen_to_be_invoked.Sell(  );
                        
                        
                        return 0;
                    }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Last of the eight method wrappers; like Sell, it takes no argument after the receiver
        /// and returns 0 values to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Melten(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
            try {
                
                
                    
                    {
                        
                        gen_to_be_invoked.Melten(  );
                        
                        
                        return 0;
                    }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        /// <summary>
        /// Every getter follows one pattern: read the receiver from slot 1 inside the try, push one
        /// value, then return 1 after the try. BaseAttribute goes through the general Push
        /// overload, as the getters for ColorAttribute, FinalAttribute and Owner also do.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_BaseAttribute(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                    objectTranslator.Push(L, gen_to_be_invoked.BaseAttribute);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// ID is pushed with xlua_pushinteger, so Lua receives a plain integer rather than an
        /// object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_ID(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.ID);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Name is pushed with lua_pushstring, so Lua receives a string value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_Name(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.Name);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed the same way as Name, so Description also arrives in Lua as a string.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_Description(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.Description);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// EquipPosition is pushed through PushIxdeZoDataEquipPos, a helper for that one type,
        /// instead of the general Push; MatchedType and EquipColor use their own helpers in the
        /// same way.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_EquipPosition(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                objectTranslator.PushIxdeZoDataEquipPos(L, gen_to_be_invoked.EquipPosition);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// QualityLevel reaches Lua as an integer through xlua_pushinteger.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_QualityLevel(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.QualityLevel);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// JewelNum reaches Lua as an integer, so scripts can do arithmetic on it directly.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_JewelNum(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.JewelNum);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        /// <summary>
        /// Pushed with lua_pushboolean, so Lua gets true or false and can test it directly in a
        /// condition.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_HasContainSuperJewel(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.HasContainSuperJewel);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Despite the Has prefix, this value is pushed as an integer, not a boolean. Because 0
        /// counts as true in Lua, scripts must compare it with a number, for example &gt; 0, rather
        /// than test it directly.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_HasAvailableJewelNum(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.HasAvailableJewelNum);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// IsJewelAvailable is pushed as a boolean, unlike HasAvailableJewelNum above.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_IsJewelAvailable(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsJewelAvailable);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// DisplayLevel reaches Lua as an integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_DisplayLevel(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.DisplayLevel);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// MatchedType goes through PushIxdeZoDataMatchedHeroType, the translator helper for that
        /// type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_MatchedType(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                objectTranslator.PushIxdeZoDataMatchedHeroType(L, gen_to_be_invoked.MatchedType);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// SellPrice is pushed as an integer; the getter only reads the value and does not call
        /// Sell.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_SellPrice(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.SellPrice);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// IsNew arrives in Lua as a boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_IsNew(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsNew);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// MatchCurHero arrives in Lua as a boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_MatchCurHero(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.MatchCurHero);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Returns the ColorAttribute through the general Push; set_ColorAttribute further down is
        /// the only path by which Lua can replace it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_ColorAttribute(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                    objectTranslator.Push(L, gen_to_be_invoked.ColorAttribute);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// EquipColor is pushed through PushIxdeZoDataEquipColor, the helper for the type that
        /// _m_CreateColorAttribute also reads from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_EquipColor(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                objectTranslator.PushIxdeZoDataEquipColor(L, gen_to_be_invoked.EquipColor);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// MeltValue is pushed as an integer; reading it does not call Melten.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_MeltValue(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.MeltValue);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// IsEquiped is pushed as a boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_IsEquiped(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsEquiped);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// FinalAttribute is readable from Lua but has no setter registered, so scripts cannot
        /// assign it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_FinalAttribute(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                    objectTranslator.Push(L, gen_to_be_invoked.FinalAttribute);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Owner is pushed through the general Push; it has no setter here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_Owner(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                    objectTranslator.Push(L, gen_to_be_invoked.Owner);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        /// <summary>
        /// Point, the last getter registered, reaches Lua as an integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __Gen_Get__Get_Point(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.Point);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        /// <summary>
        /// Runs for the Lua assignment equip.BaseAttribute = v: slot 1 is the receiver and slot 2
        /// the assigned value. The value is converted to IxdeZo.Data.SLAttribute with the typed
        /// Get, and 0 is returned because an assignment yields nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int set_BaseAttribute(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                IxdeZo.Data.SLAttribute gen_value;
                // A value in slot 2 that cannot be converted to SLAttribute can throw here, inside
                // the try, and is then raised as a Lua error.
                objectTranslator.Get(L, 2, out gen_value);
				gen_to_be_invoked.BaseAttribute = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Same shape as set_BaseAttribute, but slot 2 is converted to IxdeZo.Data.FLAttribute, the
        /// type the ColorAttribute property takes.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int set_ColorAttribute(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.EquipInfo gen_to_be_invoked = (IxdeZo.Data.EquipInfo)objectTranslator.FastGetCSObj(L, 1);
                IxdeZo.Data.FLAttribute gen_value;
                objectTranslator.Get(L, 2, out gen_value);
				// The assignment runs only after the conversion on the line above succeeds; a
				// throwing conversion leaves the property unchanged.
				gen_to_be_invoked.ColorAttribute = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
	}
}
