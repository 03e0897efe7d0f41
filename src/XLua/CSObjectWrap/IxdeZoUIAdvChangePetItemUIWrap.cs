/*
 * Exposes AdvChangePetItemUI to Lua with a no-argument constructor and one instance method,
 * SetData. __Register builds the instance and class tables for the Lua state. The SetData callback
 * reads three arguments from the stack after the receiver, forwards them to the C# method and
 * reports zero results. A caught exception is raised as a Lua error instead.
 */
using System;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class IxdeZoUIAdvChangePetItemUIWrap
    {
        public IxdeZoUIAdvChangePetItemUIWrap()
        {
        }

        public static void __Register(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            // The trailing counts mean 0 metamethods, 1 method and no properties, matching the
            // single SetData registration.
            Utils.BeginObjectRegister(typeof(IxdeZo.UI.AdvChangePetItemUI), L, me, 0, 1, 0, 0);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetData", _m_SetData);
            Utils.EndObjectRegister(typeof(IxdeZo.UI.AdvChangePetItemUI), L, me, null, null, null, null, null);
            Utils.BeginClassRegister(typeof(IxdeZo.UI.AdvChangePetItemUI), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, me, -4, "UnderlyingSystemType", typeof(IxdeZo.UI.AdvChangePetItemUI));
            Utils.EndClassRegister(typeof(IxdeZo.UI.AdvChangePetItemUI), L, me);
        }

        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // The class table sits in slot 1, so a count of 1 means the constructor was called
                // with no arguments.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    IxdeZo.UI.AdvChangePetItemUI gen_ret = new IxdeZo.UI.AdvChangePetItemUI();
                    me.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.UI.AdvChangePetItemUI constructor!");
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_SetData(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            // The receiver comes from slot 1 and is read outside the try block.
            IxdeZo.UI.AdvChangePetItemUI gen_to_be_invoked = (IxdeZo.UI.AdvChangePetItemUI)me.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    // The totem data comes from slot 2, converted by the translator to TotemInfo.
                    IxdeZo.Data.TotemInfo _totemData = (IxdeZo.Data.TotemInfo)me.GetObject(L, 2, typeof(IxdeZo.Data.TotemInfo));
                    // The id in slot 3 is read straight from the stack as an integer, while the
                    // two object arguments go through the translator.
                    int _id = LuaAPI.xlua_tointeger(L, 3);
                    IxdeZo.Data.PetInfo _petInfo = (IxdeZo.Data.PetInfo)me.GetObject(L, 4, typeof(IxdeZo.Data.PetInfo));
                    
                    // The arguments are forwarded in Lua order: totem data, id and pet info.
                    gen_to_be_invoked.SetData( _totemData, _id, _petInfo );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        

		
		
    }
}
