/*
 * Exposes AchieveTaskItem to Lua, with a no-argument constructor and two instance methods,
 * SetThisTaskInfo and RefreshUI. Each Lua call arrives as a static callback, which gets the
 * translator for the state and takes the receiver from stack slot 1. It then forwards to the C#
 * method and returns a count of pushed results, turning a caught exception into a Lua error.
 */
using System;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class IxdeZoUIAchieveTaskItemWrap
    {
        public IxdeZoUIAchieveTaskItemWrap()
        {
        }

        public static void __Register(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            // The trailing counts mean 0 metamethods, 2 methods and no properties, matching the
            // two method registrations below.
            Utils.BeginObjectRegister(typeof(IxdeZo.UI.AchieveTaskItem), L, me, 0, 2, 0, 0);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetThisTaskInfo", _m_SetThisTaskInfo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshUI", _m_RefreshUI);
            Utils.EndObjectRegister(typeof(IxdeZo.UI.AchieveTaskItem), L, me, null, null, null, null, null);
            Utils.BeginClassRegister(typeof(IxdeZo.UI.AchieveTaskItem), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, me, -4, "UnderlyingSystemType", typeof(IxdeZo.UI.AchieveTaskItem));
            Utils.EndClassRegister(typeof(IxdeZo.UI.AchieveTaskItem), L, me);
        }

        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // Only the empty form is accepted, since slot 1 is the class table itself. Any
                // extra argument raises the stack count above 1 and leads to the invalid-arguments
                // error.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    IxdeZo.UI.AchieveTaskItem gen_ret = new IxdeZo.UI.AchieveTaskItem();
                    me.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.UI.AchieveTaskItem constructor!");
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_SetThisTaskInfo(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            // The receiver is read before the try, so the catch below covers only the argument
            // read and the method call.
            IxdeZo.UI.AchieveTaskItem gen_to_be_invoked = (IxdeZo.UI.AchieveTaskItem)me.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    // The task info is the first argument after the receiver, in slot 2.
                    IxdeZo.Data.AchievementTaskInfo _data = (IxdeZo.Data.AchievementTaskInfo)me.GetObject(L, 2, typeof(IxdeZo.Data.AchievementTaskInfo));
                    
                    gen_to_be_invoked.SetThisTaskInfo( _data );
                    
                    
                    
                    // SetThisTaskInfo produces nothing for Lua, so zero results are reported.
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_RefreshUI(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.UI.AchieveTaskItem gen_to_be_invoked = (IxdeZo.UI.AchieveTaskItem)me.FastGetCSObj(L, 1);
            
            
            
            try {
                
                // RefreshUI takes no arguments, so only the receiver in slot 1 is used.
                gen_to_be_invoked.RefreshUI(  );
                
                
                
                return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        

		
		
    }
}
