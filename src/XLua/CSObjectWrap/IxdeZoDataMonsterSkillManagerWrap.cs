/*
 * Exposes IxdeZo.Data.MonsterSkillManager to Lua through xLua. __Register builds the method,
 * getter and setter tables plus the class table, and each callback resolves the ObjectTranslator,
 * takes the instance from stack slot 1 and returns the count of values it pushed. Lua can
 * construct the manager with no arguments, call InitLocalData, and read or replace MSkillDic, a
 * dictionary keyed by int. Exceptions from the C# side are turned into Lua errors.
 */
using System;
using System.Collections.Generic;
using XLua.LuaDLL;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Lua binding for IxdeZo.Data.MonsterSkillManager, exposing InitLocalData and read/write
    /// access to the skill dictionary.
    /// </summary>
    public class IxdeZoDataMonsterSkillManagerWrap
    {
        public IxdeZoDataMonsterSkillManagerWrap()
        {
        }
        
		public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts 0, 1, 1, 1 size the tables for no metamethods, one method, one getter and
            // one setter.
            Utils.BeginObjectRegister(typeof(IxdeZo.Data.MonsterSkillManager), L, translator, 0, 1, 1, 1, -1);
			Utils.RegisterFunc(L, -3, "InitLocalData", _m_InitLocalData);
			
			
			Utils.RegisterFunc(L, -2, "MSkillDic", _g_get_MSkillDic);
				
			// Slot -1 is the setter table, so MSkillDic here handles assignment while the slot -2
			// entry above handles reads.
			Utils.RegisterFunc(L, -1, "MSkillDic", _s_set_MSkillDic);
            Utils.EndObjectRegister(typeof(IxdeZo.Data.MonsterSkillManager), L, translator, null, null, 
			null, null, null);

            // One class field is reserved, used by UnderlyingSystemType below.
            Utils.BeginClassRegister(typeof(IxdeZo.Data.MonsterSkillManager), L, __CreateInstance, 1, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.MonsterSkillManager));
			
			
			Utils.EndClassRegister(typeof(IxdeZo.Data.MonsterSkillManager), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            try {
				// A stack size of 1 means only the class table was passed, so this is a call with
				// no constructor arguments; anything else reaches the error below.
				if(Lua.lua_gettop(L) == 1)
				{
				    IxdeZo.Data.MonsterSkillManager gen_ret = new IxdeZo.Data.MonsterSkillManager();
					translator.Push(L, gen_ret);
					return 1;
				}
				
			} 
			catch(System.Exception gen_e) {
				return Lua.luaL_error(L, "c# exception:" + gen_e);
			}
			
            return Lua.luaL_error(L, "invalid arguments to IxdeZo.Data.MonsterSkillManager constructor!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitLocalData(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.MonsterSkillManager gen_to_be_invoked = (IxdeZo.Data.MonsterSkillManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                gen_to_be_invoked.InitLocalData(  );
            
            
            
                // Void method, so nothing is returned to Lua.
                return 0;
            } catch(System.Exception gen_e) {
                return Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MSkillDic(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.MonsterSkillManager gen_to_be_invoked = (IxdeZo.Data.MonsterSkillManager)translator.FastGetCSObj(L, 1);
                // The dictionary is pushed as the single result.
                translator.Push(L, gen_to_be_invoked.MSkillDic);
            } catch(System.Exception gen_e) {
                return Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MSkillDic(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.MonsterSkillManager gen_to_be_invoked = (IxdeZo.Data.MonsterSkillManager)translator.FastGetCSObj(L, 1);
                // The value at slot 2 is converted to Dictionary<int, MonsterSkillInfo> and cast;
                // the assignment replaces the whole dictionary.
                gen_to_be_invoked.MSkillDic = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.MonsterSkillInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.MonsterSkillInfo>));
            } catch(System.Exception gen_e) {
                return Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
		
		
		
		
    }
}
