/*
 * Exposes TurnPlateManager to Lua through xLua. __Register builds the instance metatable with
 * eight methods, six property getters and five setters, then a class table whose call creates new
 * instances. Each callback follows the same pattern: find the ObjectTranslator for the Lua state,
 * read self from stack slot 1 and any arguments from slot 2 onward, call the C# member, push any
 * result, and return how many values it left on the stack. A C# exception caught by a try block
 * becomes a Lua error carrying the exception text, so scripts see failures as ordinary Lua errors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using IxdeZo.Data;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Static holder of Lua C-function callbacks with no state of its own; every callback looks up
    /// the translator again from the Lua state pointer it receives.
    /// </summary>
    public class IxdeZoDataTurnPlateManagerWrap
    {
        /// <summary>
        /// Must run before Lua code touches TurnPlateManager, since it fills both the metatable
        /// used for instances and the class table used for construction.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(TurnPlateManager);
            // The numbers after translator size the tables for meta methods, methods, getters and
            // setters as 0, 8, 6 and 5, matching the RegisterFunc calls below, so adding or
            // removing a member means changing these counts as well.
            Utils.BeginObjectRegister(type, L, translator, 0, 8, 6, 5, -1);

            // The strings are the names Lua sees, and scripts call them with colon syntax, such as
            // manager:ResetPlate(), which places the instance in slot 1.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DataEventHandler", _m_DataEventHandler);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitEventListener", _m_InitEventListener);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitNewHeroData", _m_InitNewHeroData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetPlate", _m_ResetPlate);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPlateReward", _m_GetPlateReward);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Save", _m_Save);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Load", _m_Load);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadFromServer", _m_LoadFromServer);

            // Getters run when Lua reads a field such as manager.BossKillTimes, so each name
            // string must match the field name scripts use.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TurnPlateAvailableTimes", _g_get_TurnPlateAvailableTimes);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AvailableTimes", _g_get_AvailableTimes);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BossKillTimes", _g_get_BossKillTimes);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TurnPlateTimes", _g_get_TurnPlateTimes);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsActivityOpen", _g_get_IsActivityOpen);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AllRewardInfo", _g_get_AllRewardInfo);

            // There is no setter entry for AvailableTimes, so it is readable but not assignable
            // from Lua.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TurnPlateAvailableTimes", _s_set_TurnPlateAvailableTimes);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BossKillTimes", _s_set_BossKillTimes);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TurnPlateTimes", _s_set_TurnPlateTimes);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsActivityOpen", _s_set_IsActivityOpen);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AllRewardInfo", _s_set_AllRewardInfo);

            // Passing null for the extra hooks leaves only the members registered above reachable
            // on an instance.
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The class table gets one class field, registered on the next line, no static getters
            // and no static setters; __CreateInstance runs when the class table itself is called.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            // Lets Lua scripts read the System.Type of TurnPlateManager from the class table.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", type);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Builds a new TurnPlateManager when Lua calls the class table; the attribute lets
        /// ahead-of-time compiled builds hand this static method to native Lua as a callback.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // Slot 1 holds the class table itself, so a stack size of 1 means no constructor
                // arguments were given; any argument raises the count to 2 or more and falls
                // through to the error below.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    TurnPlateManager result = new TurnPlateManager();
                    translator.Push(L, result);
                    return 1;
                }
            }
            catch (Exception e)
            {
                // luaL_error raises a Lua error instead of returning normally, and the return only
                // satisfies the C# signature; the message carries the full exception text.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Reached only when the argument count check fails, so a wrong call surfaces as a Lua
            // error rather than a nil result.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.TurnPlateManager constructor!");
        }

        /// <summary>
        /// Forwards an event name and a Hashtable payload to DataEventHandler; nothing is pushed,
        /// so Lua receives no return values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DataEventHandler(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TurnPlateManager self = (TurnPlateManager)translator.FastGetCSObj(L, 1);
            try
            {
                // lua_tostring also accepts a Lua number and converts it to its string form, so
                // passing 3 delivers "3".
                string eventName = LuaAPI.lua_tostring(L, 2);
                // Slot 3 is converted by the translator and cast to Hashtable; the argument count
                // is not checked, so extra arguments are ignored.
                Hashtable eventSource = (Hashtable)translator.GetObject(L, 3, typeof(Hashtable));
                self.DataEventHandler(eventName, eventSource);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Calls InitEventListener with no arguments and returns nothing to Lua; any extra Lua
        /// arguments are ignored.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitEventListener(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TurnPlateManager self = (TurnPlateManager)translator.FastGetCSObj(L, 1);
            try
            {
                self.InitEventListener();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Same no-argument pattern as InitEventListener, forwarding to InitNewHeroData.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitNewHeroData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TurnPlateManager self = (TurnPlateManager)translator.FastGetCSObj(L, 1);
            try
            {
                self.InitNewHeroData();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Forwards to ResetPlate and returns zero values to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ResetPlate(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TurnPlateManager self = (TurnPlateManager)translator.FastGetCSObj(L, 1);
            try
            {
                self.ResetPlate();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Chooses between two GetPlateReward overloads by the Lua argument count, pushing the
        /// resulting PlateRewardInfo as the single return value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetPlateReward(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TurnPlateManager self = (TurnPlateManager)translator.FastGetCSObj(L, 1);
            // The count includes self, so manager:GetPlateReward() gives 1 and
            // manager:GetPlateReward(list) gives 2.
            int argCount = LuaAPI.lua_gettop(L);
            try
            {
                if (argCount == 1)
                {
                    PlateRewardInfo reward = self.GetPlateReward();
                    translator.Push(L, reward);
                    return 1;
                }
                // Both count and type must match: manager:GetPlateReward(5) has count 2, but 5 is
                // not assignable to List<PlateRewardInfo>, so neither branch runs.
                if (argCount == 2 && translator.Assignable<List<PlateRewardInfo>>(L, 2))
                {
                    List<PlateRewardInfo> allReward = (List<PlateRewardInfo>)translator.GetObject(L, 2, typeof(List<PlateRewardInfo>));
                    PlateRewardInfo reward = self.GetPlateReward(allReward);
                    translator.Push(L, reward);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Any call that matched neither overload ends here, including one with three or more
            // arguments.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.TurnPlateManager.GetPlateReward!");
        }

        /// <summary>
        /// Forwards to Save with no arguments and returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Save(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TurnPlateManager self = (TurnPlateManager)translator.FastGetCSObj(L, 1);
            try
            {
                self.Save();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Forwards to Load with no arguments and returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Load(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TurnPlateManager self = (TurnPlateManager)translator.FastGetCSObj(L, 1);
            try
            {
                self.Load();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Passes a LitJson value from slot 2 to LoadFromServer; the argument count is not checked.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LoadFromServer(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TurnPlateManager self = (TurnPlateManager)translator.FastGetCSObj(L, 1);
            try
            {
                // Slot 2 is converted by the translator and cast to JsonData before the call.
                JsonData data = (JsonData)translator.GetObject(L, 2, typeof(JsonData));
                self.LoadFromServer(data);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Getter pattern: reads the instance from slot 1 and pushes one integer; unlike the method
        /// wrappers, the instance lookup sits inside the try block.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_TurnPlateAvailableTimes(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                TurnPlateManager self = (TurnPlateManager)translator.FastGetCSObj(L, 1);
                // xlua_pushinteger pushes a Lua integer, so the property value arrives in Lua as a
                // number.
                LuaAPI.xlua_pushinteger(L, self.TurnPlateAvailableTimes);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // One value is left on the stack, the property value.
            return 1;
        }

        /// <summary>
        /// Same getter pattern for AvailableTimes, the only one of the six properties with no
        /// setter registered.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AvailableTimes(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                TurnPlateManager self = (TurnPlateManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, self.AvailableTimes);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Getter for BossKillTimes, pushed as an integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_BossKillTimes(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                TurnPlateManager self = (TurnPlateManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, self.BossKillTimes);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Getter for TurnPlateTimes, pushed as an integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_TurnPlateTimes(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                TurnPlateManager self = (TurnPlateManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, self.TurnPlateTimes);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Getter for IsActivityOpen; the C# bool becomes Lua true or false.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsActivityOpen(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                TurnPlateManager self = (TurnPlateManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, self.IsActivityOpen);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Pushes the AllRewardInfo list through the translator as the single return value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AllRewardInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                TurnPlateManager self = (TurnPlateManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.AllRewardInfo);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Setter pattern: slot 1 is the instance and slot 2 the assigned value; it returns 0
        /// because an assignment yields nothing to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_TurnPlateAvailableTimes(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                TurnPlateManager self = (TurnPlateManager)translator.FastGetCSObj(L, 1);
                // The Lua value in slot 2 is read as an integer and assigned with no range check
                // in this wrapper.
                self.TurnPlateAvailableTimes = LuaAPI.xlua_tointeger(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Setter for BossKillTimes, using the same integer pattern.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_BossKillTimes(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                TurnPlateManager self = (TurnPlateManager)translator.FastGetCSObj(L, 1);
                self.BossKillTimes = LuaAPI.xlua_tointeger(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Setter for TurnPlateTimes, using the same integer pattern.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_TurnPlateTimes(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                TurnPlateManager self = (TurnPlateManager)translator.FastGetCSObj(L, 1);
                self.TurnPlateTimes = LuaAPI.xlua_tointeger(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Setter for IsActivityOpen.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_IsActivityOpen(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                TurnPlateManager self = (TurnPlateManager)translator.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truthiness, where only nil and false are false, so
                // assigning 0 from Lua sets the property to true.
                self.IsActivityOpen = LuaAPI.lua_toboolean(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Setter for AllRewardInfo, taking the new list from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_AllRewardInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                TurnPlateManager self = (TurnPlateManager)translator.FastGetCSObj(L, 1);
                // The value in slot 2 is converted by the translator to List<PlateRewardInfo> and
                // handed to the property setter.
                self.AllRewardInfo = (List<PlateRewardInfo>)translator.GetObject(L, 2, typeof(List<PlateRewardInfo>));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
