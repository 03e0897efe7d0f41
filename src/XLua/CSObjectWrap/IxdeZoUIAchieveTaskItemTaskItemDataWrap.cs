/*
 * Makes the nested TaskItemData type usable from Lua, with one read/write property,
 * AchievementTaskData, and a one-argument constructor. __Register fills two tables: the instance
 * table, which holds the getter and setter callbacks, and the class table, which holds the
 * constructor and the UnderlyingSystemType field. Each callback looks up the ObjectTranslator tied
 * to the calling Lua state and reads its arguments from numbered stack slots. It then calls into
 * C# and pushes any result back, reporting a caught C# exception as a Lua error.
 */
using System;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class IxdeZoUIAchieveTaskItemTaskItemDataWrap
    {
        public IxdeZoUIAchieveTaskItemTaskItemDataWrap()
        {
        }

        public static void __Register(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            // The trailing counts mean 0 metamethods, 0 methods, 1 getter and 1 setter, which
            // match the registrations that follow; change them together.
            Utils.BeginObjectRegister(typeof(IxdeZo.UI.AchieveTaskItem.TaskItemData), L, me, 0, 0, 1, 1);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AchievementTaskData", _g_get_AchievementTaskData);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AchievementTaskData", _s_set_AchievementTaskData);
            Utils.EndObjectRegister(typeof(IxdeZo.UI.AchieveTaskItem.TaskItemData), L, me, null, null, null, null, null);
            // On the class side, __CreateInstance answers calls made on the class. The 1 counts
            // the single class field, UnderlyingSystemType, registered on the next line.
            Utils.BeginClassRegister(typeof(IxdeZo.UI.AchieveTaskItem.TaskItemData), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, me, -4, "UnderlyingSystemType", typeof(IxdeZo.UI.AchieveTaskItem.TaskItemData));
            Utils.EndClassRegister(typeof(IxdeZo.UI.AchieveTaskItem.TaskItemData), L, me);
        }

        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // Slot 1 holds the class table the call came through, so a count of exactly 2
                // means one user argument. That argument must be assignable to
                // AchievementTaskInfo; if either test fails, control falls through to the
                // invalid-arguments error below.
                if(LuaAPI.lua_gettop(L) == 2 && me.Assignable<IxdeZo.Data.AchievementTaskInfo>(L, 2))
                {
                    IxdeZo.Data.AchievementTaskInfo _taskInfo = (IxdeZo.Data.AchievementTaskInfo)me.GetObject(L, 2, typeof(IxdeZo.Data.AchievementTaskInfo));
                    
                    IxdeZo.UI.AchieveTaskItem.TaskItemData gen_ret = new IxdeZo.UI.AchieveTaskItem.TaskItemData(_taskInfo);
                    me.Push(L, gen_ret);
                    // One result, the new wrapped object, is left for Lua.
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.UI.AchieveTaskItem.TaskItemData constructor!");
            
        }

        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _g_get_AchievementTaskData(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Slot 1 is the object the property was read on; its C# instance is fetched by the
                // translator.
                IxdeZo.UI.AchieveTaskItem.TaskItemData gen_to_be_invoked = (IxdeZo.UI.AchieveTaskItem.TaskItemData)me.FastGetCSObj(L, 1);
                me.Push(L, gen_to_be_invoked.AchievementTaskData);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // The getter reports one value, the one pushed above.
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _s_set_AchievementTaskData(IntPtr L)
        {
            ObjectTranslator me = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.UI.AchieveTaskItem.TaskItemData gen_to_be_invoked = (IxdeZo.UI.AchieveTaskItem.TaskItemData)me.FastGetCSObj(L, 1);
                // The assigned value comes from slot 2 and is converted to AchievementTaskInfo
                // before it is stored.
                gen_to_be_invoked.AchievementTaskData = (IxdeZo.Data.AchievementTaskInfo)me.GetObject(L, 2, typeof(IxdeZo.Data.AchievementTaskInfo));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // A property assignment returns no values to Lua.
            return 0;
        }
        

	}
}
