/*
 * Exposes IxdeZo.Data.EDDropManager to Lua through xLua. __Register builds the instance metatable
 * with four methods and two read/write properties, plus a class table whose call runs
 * __CreateInstance. Each callback finds the ObjectTranslator for the Lua state, reads the target
 * object from stack slot 1 and any argument from slot 2, calls the C# member, pushes any result
 * and returns how many values it pushed. C# exceptions are caught and raised as Lua errors
 * carrying the exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    /// <summary>
    /// Holds only static callbacks and the registration entry point, so it is never instantiated
    /// and keeps no state of its own.
    /// </summary>
    public class IxdeZoDataEDDropManagerWrap 	
	{
		/// <summary>
		/// Runs when Lua calls the class table. The class table itself arrives as the one stack
		/// value, so a count of exactly 1 means a call with no arguments. For example,
		/// EDDropManager() gives a count of 1 and builds a new object, while EDDropManager(5) gives
		/// 2 and ends in the invalid-arguments error.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(IntPtr L)
		{
            
            // Each Lua state has its own translator, so it is looked up from L on every call
            // instead of being cached in a field.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                int gen_param_count = LuaAPI.lua_gettop(L);
                
                if (gen_param_count == 1)
                {
					IxdeZo.Data.EDDropManager gen_ret = new IxdeZo.Data.EDDropManager();
					// Pushing the new object puts it on the Lua stack, and returning 1 tells Lua
					// that one result was produced.
					translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Appending the whole exception to the message keeps its type, text and stack
                // trace visible in the Lua error.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for any argument count other than 1, because only the parameterless
            // constructor is bound.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.EDDropManager constructor!");
            
        }
        /// <summary>
        /// Must run once for each Lua state before Lua code uses EDDropManager; it fills both the
        /// instance metatable and the class table.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(IxdeZo.Data.EDDropManager);
			// The trailing numbers size the tables: 0 metamethods, 4 methods, 2 getters and 2
			// setters. They must match the RegisterFunc calls below, so adding a binding means
			// raising the matching count.
			Utils.BeginObjectRegister(type, L, translator, 0, 4, 2, 2);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitLocalData", _m_InitLocalData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRandomDrop", _m_GetRandomDrop);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRandomDropInGroup", _m_GetRandomDropInGroup);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetEquipForStage", _m_GetEquipForStage);
			
			
			// A getter and a setter registered under the same name make the property both readable
			// and assignable from Lua.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "DropInfoList", _g_get_DropInfoList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "StageDropTable", _g_get_StageDropTable);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "DropInfoList", _s_set_DropInfoList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "StageDropTable", _s_set_StageDropTable);
            
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Passing __CreateInstance makes the class table callable as a constructor. The 1
		    // counts the single class field registered below, and the two zeros mean no static
		    // getters or setters.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            // Lets Lua read the System.Type behind this class table.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", type);
			
			
			Utils.EndClassRegister(type, L, translator);
        }

        
        /// <summary>
        /// Method callbacks expect the object in slot 1, which is what Lua's colon call
        /// mgr:InitLocalData() supplies. A void method pushes nothing, so the callback returns 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_InitLocalData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDDropManager gen_to_be_invoked = (IxdeZo.Data.EDDropManager)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                    gen_to_be_invoked.InitLocalData(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetRandomDrop(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDDropManager gen_to_be_invoked = (IxdeZo.Data.EDDropManager)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    // With mgr:GetRandomDrop(3), mgr sits in slot 1 and 3 in slot 2. The value is
                    // read as an integer with no type check at this point.
                    int _group = LuaAPI.xlua_tointeger(L, 2);
                    
                        IxdeZo.Data.CommonRewardData gen_ret = gen_to_be_invoked.GetRandomDrop( _group );
                        // The returned CommonRewardData is pushed as the single result, hence the
                        // return of 1.
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetRandomDropInGroup(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDDropManager gen_to_be_invoked = (IxdeZo.Data.EDDropManager)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    // Reads the group id from slot 2 the same way GetRandomDrop reads its
                    // argument; the two bindings differ only in which C# method they call.
                    int _groupId = LuaAPI.xlua_tointeger(L, 2);
                    
                        IxdeZo.Data.CommonRewardData gen_ret = gen_to_be_invoked.GetRandomDropInGroup( _groupId );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetEquipForStage(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.EDDropManager gen_to_be_invoked = (IxdeZo.Data.EDDropManager)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    int _stageId = LuaAPI.xlua_tointeger(L, 2);
                    
                        // Takes the stage id from slot 2 and pushes the resulting EquipInfo as the
                        // one return value.
                        IxdeZo.Data.EquipInfo gen_ret = gen_to_be_invoked.GetEquipForStage( _stageId );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Property getters take the object from slot 1 inside the try, so a failed lookup also
        /// becomes a Lua error. Exactly one value, the property, is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_DropInfoList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.EDDropManager gen_to_be_invoked = (IxdeZo.Data.EDDropManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.DropInfoList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_StageDropTable(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.EDDropManager gen_to_be_invoked = (IxdeZo.Data.EDDropManager)translator.FastGetCSObj(L, 1);
                // StageDropTable is a Dictionary keyed by int, and it is pushed as a single C#
                // object for Lua to read.
                translator.Push(L, gen_to_be_invoked.StageDropTable);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// For mgr.DropInfoList = v, mgr arrives in slot 1 and v in slot 2. The value is converted
        /// to List&lt;SecretDropInfo&gt; and stored, and the callback returns 0 because an
        /// assignment yields nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_DropInfoList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.EDDropManager gen_to_be_invoked = (IxdeZo.Data.EDDropManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.DropInfoList = (System.Collections.Generic.List<IxdeZo.Data.SecretDropInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.SecretDropInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_StageDropTable(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    IxdeZo.Data.EDDropManager gen_to_be_invoked = (IxdeZo.Data.EDDropManager)translator.FastGetCSObj(L, 1);
                // Converts the assigned value to Dictionary<int, SecretStageDropInfo> before
                // storing it; a conversion or cast failure lands in the catch and becomes a Lua
                // error.
                gen_to_be_invoked.StageDropTable = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.SecretStageDropInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.SecretStageDropInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        
	}
}
