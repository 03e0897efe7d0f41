/*
 * Exposes IxdeZo.Data.TotemInfo to Lua scripts through xLua. __Register fills the type's method,
 * getter and setter tables and installs a constructor, and each static callback below is what Lua
 * actually calls. Each method, getter and setter callback looks up the ObjectTranslator for the
 * calling Lua state, takes the target TotemInfo from stack slot 1, reads any further arguments
 * from slots 2 and up, calls the matching member and pushes a result back. The int each callback
 * returns is the number of values left for Lua: 1 for getters and value-returning methods, 0 for
 * setters and void methods. Any C# exception is caught and reported to the calling script as a Lua
 * error carrying the exception text.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

using System;
using XLua;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds no state: every member is static and works only on the Lua state pointer passed in,
    /// resolving that state's translator through ObjectTranslatorPool on each call.
    /// </summary>
    public class IxdeZoDataTotemInfoWrap
    {
        /// <summary>
        /// Builds the per-instance tables first, between BeginObjectRegister and EndObjectRegister,
        /// then the class table, between BeginClassRegister and EndClassRegister. Each Begin is
        /// paired with its End on the same type because together they bracket the tables left on
        /// the Lua stack.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator converts between Lua stack values and C# objects for this particular
			// Lua state; every callback repeats the lookup because it receives only the raw state
			// pointer.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(IxdeZo.Data.TotemInfo);
			// The trailing counts 0, 9, 13 and 11 match the metamethods, methods, getters and
			// setters registered below (nine methods, thirteen getters, eleven setters); adding or
			// removing a member means changing the matching count with it.
			Utils.BeginObjectRegister(type, L, translator, 0, 9, 13, 11);
			
			// The string is the key Lua scripts index, so obj:GetSaveData() reaches _m_GetSaveData
			// with obj in stack slot 1.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSaveData", _m_GetSaveData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCopy", _m_GetCopy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetBonusAttriBasedOnHero", _m_SetBonusAttriBasedOnHero);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetBonusAttri", _m_GetBonusAttri);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCurBonusAttri", _m_GetCurBonusAttri);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPetBonusRate", _m_GetPetBonusRate);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LevelUp", _m_LevelUp);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RankUp", _m_RankUp);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ChangePet", _m_ChangePet);
			
			
			// UnlockedSlotNum and IsRankLevel get getters only and have no entry in the setter
			// list, so Lua can read them but not assign them through this type.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "UnlockedSlotNum", _g_get_UnlockedSlotNum);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsRankLevel", _g_get_IsRankLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TotemId", _g_get_TotemId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TotemName", _g_get_TotemName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurLevel", _g_get_CurLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurRank", _g_get_CurRank);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GridType", _g_get_GridType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BonusAttriType", _g_get_BonusAttriType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BaseBonusAttri", _g_get_BaseBonusAttri);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LevelUpItem", _g_get_LevelUpItem);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RankUpItem", _g_get_RankUpItem);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GrowthDic", _g_get_GrowthDic);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "InsidePetList", _g_get_InsidePetList);
            
			// The eleven setters use the same names as the getters from TotemId onward, so
			// obj.CurLevel reads and obj.CurLevel = v writes reach the same property.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "TotemId", _s_set_TotemId);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TotemName", _s_set_TotemName);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurLevel", _s_set_CurLevel);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurRank", _s_set_CurRank);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "GridType", _s_set_GridType);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BonusAttriType", _s_set_BonusAttriType);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BaseBonusAttri", _s_set_BaseBonusAttri);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LevelUpItem", _s_set_LevelUpItem);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "RankUpItem", _s_set_RankUpItem);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "GrowthDic", _s_set_GrowthDic);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "InsidePetList", _s_set_InsidePetList);
            
			
			// No indexer, new-indexer, base type or array handlers are supplied for this type.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // __CreateInstance becomes the handler for calling the class table, so
		    // CS.IxdeZo.Data.TotemInfo(...) constructs objects; the 1 counts the single class
		    // field registered next, and the zeros mean no static getters or setters.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			// -4 addresses the class table that BeginClassRegister left on the stack, four slots
			// below the top; the field lets scripts reach the System.Type behind this wrapper.
			Utils.RegisterObject(L, translator, -4, "UnderlyingSystemType", type);
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		
		/// <summary>
		/// Lua calls the class table itself, so slot 1 holds that table and the real arguments
		/// start at slot 2: a call with one argument leaves a stack top of 2, and a call with two
		/// arguments leaves a top of 3.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		static int __CreateInstance(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			try {
				// Overloads are tried in order by argument count, then type. For example,
				// TotemInfo(data) gives a top of 2, and if data is assignable to TotemData, the
				// one-argument constructor runs.
				if(LuaDLL.Lua.lua_gettop(L) == 2 && translator.Assignable<IxdeZo.Data.TotemData>(L, 2))
				{
					IxdeZo.Data.TotemData _totalData = (IxdeZo.Data.TotemData)translator.GetObject(L, 2, typeof(IxdeZo.Data.TotemData));
					
					var gen_ret = new IxdeZo.Data.TotemInfo(_totalData);
					translator.Push(L, gen_ret);
                    
					return 1;
				}
				// A top of 3 needs a TotemSaveData in slot 2 and a List<PetInfo> in slot 3; if
				// either check fails, nothing is constructed and control falls through to the
				// invalid-arguments error below.
				if(LuaDLL.Lua.lua_gettop(L) == 3 && translator.Assignable<IxdeZo.Data.TotemSaveData>(L, 2) && translator.Assignable<System.Collections.Generic.List<IxdeZo.Data.PetInfo>>(L, 3))
				{
					IxdeZo.Data.TotemSaveData _otherGuildData = (IxdeZo.Data.TotemSaveData)translator.GetObject(L, 2, typeof(IxdeZo.Data.TotemSaveData));
					System.Collections.Generic.List<IxdeZo.Data.PetInfo> _slPetInfoLst = (System.Collections.Generic.List<IxdeZo.Data.PetInfo>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<IxdeZo.Data.PetInfo>));
					
					var gen_ret = new IxdeZo.Data.TotemInfo(_otherGuildData, _slPetInfoLst);
					translator.Push(L, gen_ret);
                    
					return 1;
				}
				
			}
			catch(System.Exception gen_e) {
				// An exception thrown inside either constructor is reported to Lua as an error
				// whose message includes the full exception text.
				return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            // Reached when no overload matched: for example, a call with no arguments (top 1),
            // three arguments (top 4), or a single value that is not a TotemData.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to IxdeZo.Data.TotemInfo constructor!");
            
        }
        
		
        
		
        
        
        
        
        
        
		
		
		
		
		
		
		
		
		
        /// <summary>
        /// Called as obj:GetSaveData() with no extra arguments; the result goes back through the
        /// translator's general Push as one Lua value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetSaveData(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            
			    // FastGetCSObj takes slot 1 as the target. If a script uses a dot call without a
			    // receiver, no TotemInfo is found there, so the cast or the call throws, and the
			    // catch reports that as a Lua error.
			    IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    var gen_ret = gen_to_be_invoked.GetSaveData(  );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Hands Lua whatever GetCopy returns as one value; whether that is a separate object is
        /// decided by TotemInfo.GetCopy, not by this callback.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetCopy(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            
			    IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    var gen_ret = gen_to_be_invoked.GetCopy(  );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes the hero type from slot 2 and leaves no values for Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetBonusAttriBasedOnHero(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            
			    IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    // The out-parameter Get overload converts slot 2 to HeroType before the
                    // instance method runs, so a conversion failure happens before TotemInfo is
                    // touched.
                    IxdeZo.Data.HeroType _type;translator.Get(L, 2, out _type);
                    
                    gen_to_be_invoked.SetBonusAttriBasedOnHero( _type );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes two integers, in slots 2 and 3, and returns one value to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetBonusAttri(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            
			    IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    // Arguments are positional after the receiver: obj:GetBonusAttri(3, 7) passes
                    // worldId 3 and fashionId 7. Each is read as a Lua integer into a C# int.
                    int _worldId = LuaAPI.xlua_tointeger(L, 2);
                    int _fashionId = LuaAPI.xlua_tointeger(L, 3);
                    
                        // The result type comes from GetBonusAttri, so it is pushed through the
                        // translator rather than a number-specific push.
                        var gen_ret = gen_to_be_invoked.GetBonusAttri( _worldId, _fashionId );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes no arguments beyond the receiver and returns GetCurBonusAttri's result as one Lua
        /// value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetCurBonusAttri(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            
			    IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    var gen_ret = gen_to_be_invoked.GetCurBonusAttri(  );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns the pet bonus rate as a plain Lua number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetPetBonusRate(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            
			    IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    float gen_ret = gen_to_be_invoked.GetPetBonusRate(  );
                    // The float is widened to a Lua number (double) on push; for example, 0.25f
                    // arrives in Lua as 0.25.
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Leaves no values for Lua, so a script that needs the resulting level reads CurLevel or
        /// other getters afterward.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LevelUp(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            
			    IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    gen_to_be_invoked.LevelUp(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Like LevelUp, this returns nothing; scripts read CurRank or IsRankLevel afterward to see
        /// the outcome.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RankUp(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            
			    IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    gen_to_be_invoked.RankUp(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes an int index in slot 2 and a PetInfo in slot 3, then leaves no values for Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ChangePet(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            
			    IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    int _index = LuaAPI.xlua_tointeger(L, 2);
                    // The pet is read with GetObject and cast, so slot 3 must hold a value the
                    // translator can produce as a PetInfo; otherwise the cast throws and the catch
                    // reports it.
                    IxdeZo.Data.PetInfo _slPet = (IxdeZo.Data.PetInfo)translator.GetObject(L, 3, typeof(IxdeZo.Data.PetInfo));
                    
                    gen_to_be_invoked.ChangePet( _index, _slPet );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Read-only from Lua: pushes UnlockedSlotNum as a Lua integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_UnlockedSlotNum(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                // xlua_pushinteger pushes the int directly, without the translator's object
                // handling.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.UnlockedSlotNum);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // The single pushed value is counted only after the try block succeeds; on failure,
            // the catch has already returned through luaL_error.
            return 1;
        }
        
        /// <summary>
        /// IsRankLevel becomes a Lua boolean, so scripts can test it directly in a condition.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IsRankLevel(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsRankLevel);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// TotemId is pushed as a Lua integer, and its setter reads it back with xlua_tointeger, so
        /// both directions use the same int representation.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TotemId(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.TotemId);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// TotemName goes to Lua with lua_pushstring, and its setter reads it back with
        /// lua_tostring.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TotemName(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.TotemName);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// CurLevel is an ObscuredInt, as the setter's type shows, so it goes through the
        /// translator's general Push rather than xlua_pushinteger; what scripts receive depends on
        /// how the translator handles that struct type.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CurLevel(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CurLevel);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// CurRank is also an ObscuredInt and is pushed the same way as CurLevel, through the
        /// translator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CurRank(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CurRank);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// GridType holds an AdvGridType, as the setter shows, and is pushed through the
        /// translator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GridType(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.GridType);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// BonusAttriType holds an SLAttri, as the setter shows, and is pushed through the
        /// translator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BonusAttriType(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.BonusAttriType);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// BaseBonusAttri is a string, pushed with lua_pushstring like TotemName.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BaseBonusAttri(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.BaseBonusAttri);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// LevelUpItem holds an ItemInfo and is pushed as a C# object through the translator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_LevelUpItem(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LevelUpItem);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// RankUpItem holds an ItemInfo and is pushed the same way as LevelUpItem.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RankUpItem(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.RankUpItem);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// GrowthDic is a Dictionary&lt;int, float&gt;; because it is a reference type, the script
        /// receives a handle to the same dictionary, so entries changed through it are changed on
        /// this TotemInfo.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GrowthDic(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.GrowthDic);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// InsidePetList holds a Dictionary&lt;int, PetInfo&gt;, as the setter's cast shows, so
        /// scripts index it by int key; like GrowthDic, it reaches Lua as a handle to the same
        /// instance.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_InsidePetList(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.InsidePetList);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        
        /// <summary>
        /// Setters receive the object in slot 1 and the assigned value in slot 2, so obj.TotemId =
        /// 5 stores 5.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TotemId(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.TotemId = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // A setter leaves nothing for Lua, so it returns 0 after a successful assignment.
            return 0;
        }
        
        /// <summary>
        /// The new name is read from slot 2 with lua_tostring.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TotemName(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.TotemName = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Slot 2 is converted with translator.Get into an ObscuredInt, so the value must be one
        /// the translator can turn into that struct; a value read from the CurLevel getter can be
        /// assigned back this way.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CurLevel(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.CurLevel = gen_value;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Same conversion as CurLevel: slot 2 is read into an ObscuredInt with translator.Get
        /// before it is stored.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CurRank(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.CurRank = gen_value;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Slot 2 is converted to AdvGridType by the translator before the property is set.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_GridType(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                IxdeZo.Data.AdvGridType gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.GridType = gen_value;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Slot 2 is converted to SLAttri by the translator before the property is set.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_BonusAttriType(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                IxdeZo.Data.SLAttri gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.BonusAttriType = gen_value;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// The string in slot 2 replaces BaseBonusAttri.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_BaseBonusAttri(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.BaseBonusAttri = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// GetObject turns slot 2 into an ItemInfo, and the cast throws if the translator returns
        /// another type; the property then holds that object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_LevelUpItem(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.LevelUpItem = (IxdeZo.Data.ItemInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.ItemInfo));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Same as LevelUpItem: slot 2 is cast to ItemInfo and stored.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RankUpItem(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.RankUpItem = (IxdeZo.Data.ItemInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.ItemInfo));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assignment replaces the whole dictionary reference with the Dictionary&lt;int, float&gt;
        /// that GetObject produces from slot 2; it does not merge entries into the old one.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_GrowthDic(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.GrowthDic = (System.Collections.Generic.Dictionary<int, float>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, float>));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces InsidePetList with the Dictionary&lt;int, PetInfo&gt; produced from slot 2; any
        /// handle a script got earlier from the getter still points to the old dictionary.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_InsidePetList(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                IxdeZo.Data.TotemInfo gen_to_be_invoked = (IxdeZo.Data.TotemInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.InsidePetList = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.PetInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.PetInfo>));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
