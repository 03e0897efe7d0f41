/*
 * Exposes SuperJewelInfo to Lua through XLua. __Register installs one instance method and two
 * read-only property getters on the object side, and a constructor plus UnderlyingSystemType on
 * the class side. Each callback finds the ObjectTranslator for the Lua state, calls into the C#
 * object, pushes one result and turns any C# exception into a Lua error. No setters are
 * registered, so Lua can read ThisJewelType and ThisSkill but cannot assign them.
 */
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    public class IxdeZoDataSuperJewelInfoWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts 0, 1, 2, 0 presize the tables for no meta methods, one method, two
            // getters and no setters, matching the registrations below.
            Utils.BeginObjectRegister(typeof(IxdeZo.Data.SuperJewelInfo), L, translator, 0, 1, 2, 0, -1);
            
	        // Index -3 targets the method table that BeginObjectRegister left on the stack; the
	        // getters below use -2 for the getter table.
	        Utils.RegisterFunc(L, -3, "GetCopy", _m_GetCopy);//成员方法
            
        
            Utils.RegisterFunc(L, -2, "ThisJewelType", _g_get_ThisJewelType);
            Utils.RegisterFunc(L, -2, "ThisSkill", _g_get_ThisSkill);
            
            
        	Utils.EndObjectRegister(typeof(IxdeZo.Data.SuperJewelInfo), L, translator, null, null, null, null, null);
			
			// The class table gets __CreateInstance as its constructor and room for one field,
			// UnderlyingSystemType.
			Utils.BeginClassRegister(typeof(IxdeZo.Data.SuperJewelInfo), L, __CreateInstance, 1, 0, 0);
			Utils.RegisterObject(L, translator, -4, "UnderlyingSystemType", typeof(IxdeZo.Data.SuperJewelInfo));
			Utils.EndClassRegister(typeof(IxdeZo.Data.SuperJewelInfo), L, translator);
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
				int count = LuaDLL.Lua.lua_gettop(L);
                
				// Slot 1 holds the class table itself, so a call SuperJewelInfo(data) gives count
				// 2 with the JewelData at slot 2. A call SuperJewelInfo() gives count 1, skips
				// this branch and reaches the invalid-arguments error below.
				if(count == 2 && translator.Assignable<IxdeZo.Data.JewelData>(L, 2))
				{
				    IxdeZo.Data.JewelData _jewelData = (IxdeZo.Data.JewelData)translator.GetObject(L, 2, typeof(IxdeZo.Data.JewelData));
                    
                    IxdeZo.Data.SuperJewelInfo gen_ret = new IxdeZo.Data.SuperJewelInfo(_jewelData);
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch (System.Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to IxdeZo.Data.SuperJewelInfo constructor!");
        }
        
		
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]        
        static int _m_GetCopy(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // Slot 1 is the receiver, so Lua must call this with colon syntax, as info:GetCopy().
            IxdeZo.Data.SuperJewelInfo gen_to_be_invoked = (IxdeZo.Data.SuperJewelInfo)translator.FastGetCSObj(L, 1);
            try
            {
                
                
                    
                    var gen_ret = gen_to_be_invoked.GetCopy(  );
                    translator.Push(L, gen_ret);
                    
                
                
                
                return 1;
            }
            catch (System.Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]        
        static int _g_get_ThisJewelType(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
				IxdeZo.Data.SuperJewelInfo gen_to_be_invoked = (IxdeZo.Data.SuperJewelInfo)translator.FastGetCSObj(L, 1);
                // The JewelType enum goes through the translator's dedicated push method instead
                // of the generic Push.
                translator.PushIxdeZoDataJewelType(L, gen_to_be_invoked.ThisJewelType);
            } 
            catch (System.Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Returning 1 tells Lua that exactly one value, the property, was left on the stack.
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]        
        static int _g_get_ThisSkill(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
				IxdeZo.Data.SuperJewelInfo gen_to_be_invoked = (IxdeZo.Data.SuperJewelInfo)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ThisSkill);
            } 
            catch (System.Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return 1;
        }
    }
}
