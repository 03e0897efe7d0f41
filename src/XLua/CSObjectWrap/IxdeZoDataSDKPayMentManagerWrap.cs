/*
 * Exposes IxdeZo.Data.SDKPayMentManager to Lua scripts through xLua. __Register builds the
 * instance method, getter and setter tables, plus a class table whose constructor is
 * __CreateInstance; every other static method here is a callback that Lua reaches through those
 * tables. Each callback finds the ObjectTranslator for the Lua state, reads the receiver from
 * stack slot 1 and any arguments from slots 2 and 3, and forwards them to the managed member. It
 * then returns how many values it pushed. A managed exception thrown inside a try block becomes a
 * Lua error whose text starts with "c# exception:" followed by the exception.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;

    /// <summary>
    /// Holds only static callbacks and no state, so one set of functions serves every
    /// SDKPayMentManager instance in every Lua state.
    /// </summary>
    public class IxdeZoDataSDKPayMentManagerWrap
    {
        /// <summary>
        /// The translator found for L is the one that later maps userdata back to managed objects,
        /// so registration and the callbacks must use the same Lua state. Each Begin/End pair
        /// brackets the RegisterFunc calls that address the tables it opened by negative stack
        /// index.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts 13, 4 and 2 match the method, getter and setter registrations below. In
            // those calls, -3, -2 and -1 address the method, getter and setter tables that this
            // call leaves on the Lua stack. Adding or removing a member means changing both the
            // count here and the registration lines.
            Utils.BeginObjectRegister(typeof(IxdeZo.Data.SDKPayMentManager), L, translator, 0, 13, 4, 2, -1);
            Utils.RegisterFunc(L, -3, "InitEventListener", _m_InitEventListener);
            Utils.RegisterFunc(L, -3, "Register", _m_Register);
            Utils.RegisterFunc(L, -3, "Obsolete", _m_Obsolete);
            Utils.RegisterFunc(L, -3, "EventHandler", _m_EventHandler);
            Utils.RegisterFunc(L, -3, "StartPurchase", _m_StartPurchase);
            Utils.RegisterFunc(L, -3, "SendMsgToSDK", _m_SendMsgToSDK);
            Utils.RegisterFunc(L, -3, "GetMsgFromSDK", _m_GetMsgFromSDK);
            Utils.RegisterFunc(L, -3, "GoPurchaseCallBack", _m_GoPurchaseCallBack);
            Utils.RegisterFunc(L, -3, "HandleCardPurchase", _m_HandleCardPurchase);
            Utils.RegisterFunc(L, -3, "SumUpData", _m_SumUpData);
            Utils.RegisterFunc(L, -3, "HandleMailDealMails", _m_HandleMailDealMails);
            Utils.RegisterFunc(L, -3, "SaveTempPurchaseData", _m_SaveTempPurchaseData);
            Utils.RegisterFunc(L, -3, "LoadTempPurchaseData", _m_LoadTempPurchaseData);
            // IsPurchaseOpen and AllPurchaseList also appear in the setter table and are writable
            // from Lua. HavePurchase and AccountTotalMoney have only getters, so Lua can read them
            // but not assign them.
            Utils.RegisterFunc(L, -2, "HavePurchase", _g_get_HavePurchase);
            Utils.RegisterFunc(L, -2, "AccountTotalMoney", _g_get_AccountTotalMoney);
            Utils.RegisterFunc(L, -2, "IsPurchaseOpen", _g_get_IsPurchaseOpen);
            Utils.RegisterFunc(L, -2, "AllPurchaseList", _g_get_AllPurchaseList);
            Utils.RegisterFunc(L, -1, "IsPurchaseOpen", _s_set_IsPurchaseOpen);
            Utils.RegisterFunc(L, -1, "AllPurchaseList", _s_set_AllPurchaseList);
            // Closes the instance-side registration built from the three tables opened above, with
            // no extra indexer or base-type handlers supplied.
            Utils.EndObjectRegister(typeof(IxdeZo.Data.SDKPayMentManager), L, translator, null, null, null, null, null);
            // The single class field is the UnderlyingSystemType entry registered next; no static
            // getters or setters are exposed. Calling the class table from Lua routes to
            // __CreateInstance.
            Utils.BeginClassRegister(typeof(IxdeZo.Data.SDKPayMentManager), L, __CreateInstance, 1, 0, 0);
            // Index -4 addresses the class table opened by BeginClassRegister, so Lua code can
            // read the System.Type of the wrapped class from it.
            Utils.RegisterObject(L, translator, -4, "UnderlyingSystemType", typeof(IxdeZo.Data.SDKPayMentManager));
            Utils.EndClassRegister(typeof(IxdeZo.Data.SDKPayMentManager), L, translator);
        }

        /// <summary>
        /// The attribute lets native Lua code call this method on ahead-of-time compiled platforms;
        /// every callback below carries it for the same reason.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // When Lua calls the class table, the table itself sits in slot 1, so a stack top
                // of exactly 1 means the constructor was called with no arguments. Passing any
                // argument raises the top to 2 or more, and the call falls through to the "invalid
                // arguments" error.
                if (LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    IxdeZo.Data.SDKPayMentManager obj = new IxdeZo.Data.SDKPayMentManager();
                    translator.Push(L, obj);
                    return 1;
                }
            }
            catch (Exception exception)
            {
                // luaL_error raises a Lua error and does not come back normally; the return
                // statement only gives the method a value on this path.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to IxdeZo.Data.SDKPayMentManager constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_AccountTotalMoney(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // Slot 1 holds the receiver userdata, and FastGetCSObj maps it back to the managed
                // object. Here the cast sits inside the try, so a receiver of the wrong type is
                // reported to Lua as a "c# exception:" error.
                IxdeZo.Data.SDKPayMentManager obj = (IxdeZo.Data.SDKPayMentManager) translator.FastGetCSObj(L, 1);
                // The value is pushed as a Lua integer, and returning 1 tells Lua that one result
                // is on the stack.
                LuaDLL.Lua.xlua_pushinteger(L, obj.AccountTotalMoney);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_AllPurchaseList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                IxdeZo.Data.SDKPayMentManager obj = (IxdeZo.Data.SDKPayMentManager) translator.FastGetCSObj(L, 1);
                // The dictionary is not a primitive Lua type, so it goes through the translator's
                // general Push rather than a typed push call.
                translator.Push(L, obj.AllPurchaseList);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_HavePurchase(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                IxdeZo.Data.SDKPayMentManager obj = (IxdeZo.Data.SDKPayMentManager) translator.FastGetCSObj(L, 1);
                // The bool becomes a Lua boolean, so Lua code can test it directly in an if
                // statement.
                LuaDLL.Lua.lua_pushboolean(L, obj.HavePurchase);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_IsPurchaseOpen(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                IxdeZo.Data.SDKPayMentManager obj = (IxdeZo.Data.SDKPayMentManager) translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushboolean(L, obj.IsPurchaseOpen);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_EventHandler(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Unlike the property accessors, the receiver is cast before the try. A failure in
            // this cast is therefore not turned into the "c# exception:" error by this method's
            // catch.
            IxdeZo.Data.SDKPayMentManager obj = (IxdeZo.Data.SDKPayMentManager) translator.FastGetCSObj(L, 1);
            try
            {
                // lua_tostring turns a Lua number into its text form. nil, or any value that is
                // neither a string nor a number, yields null, which is passed on to EventHandler
                // as it is.
                string eventName = LuaDLL.Lua.lua_tostring(L, 2);
                // GetObject converts slot 3 toward Hashtable; if it yields some other type, the
                // explicit cast throws and the catch reports it to Lua.
                System.Collections.Hashtable hashtable = (System.Collections.Hashtable) translator.GetObject(L, 3, typeof(System.Collections.Hashtable));
                obj.EventHandler(eventName, hashtable);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            // EventHandler returns nothing, so no results are reported back to Lua.
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetMsgFromSDK(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SDKPayMentManager obj = (IxdeZo.Data.SDKPayMentManager) translator.FastGetCSObj(L, 1);
            try
            {
                // The text from slot 2 is handed to GetMsgFromSDK unchanged.
                string jsonData = LuaDLL.Lua.lua_tostring(L, 2);
                obj.GetMsgFromSDK(jsonData);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GoPurchaseCallBack(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SDKPayMentManager obj = (IxdeZo.Data.SDKPayMentManager) translator.FastGetCSObj(L, 1);
            try
            {
                // The result string is read with the same rules as other string arguments: numbers
                // become text and other non-string values become null.
                string result = LuaDLL.Lua.lua_tostring(L, 2);
                obj.GoPurchaseCallBack(result);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_HandleCardPurchase(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SDKPayMentManager obj = (IxdeZo.Data.SDKPayMentManager) translator.FastGetCSObj(L, 1);
            try
            {
                // Slot 2 is converted to LitJson.JsonData. A value that converts to another type
                // makes the cast throw, and the catch reports it to Lua.
                LitJson.JsonData purchase_data = (LitJson.JsonData) translator.GetObject(L, 2, typeof(LitJson.JsonData));
                obj.HandleCardPurchase(purchase_data);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_HandleMailDealMails(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SDKPayMentManager obj = (IxdeZo.Data.SDKPayMentManager) translator.FastGetCSObj(L, 1);
            try
            {
                // Only the receiver is read, and any extra Lua arguments are ignored.
                obj.HandleMailDealMails();
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_InitEventListener(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SDKPayMentManager obj = (IxdeZo.Data.SDKPayMentManager) translator.FastGetCSObj(L, 1);
            try
            {
                // No arguments are read beyond the receiver, and nothing is pushed back.
                obj.InitEventListener();
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_LoadTempPurchaseData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SDKPayMentManager obj = (IxdeZo.Data.SDKPayMentManager) translator.FastGetCSObj(L, 1);
            try
            {
                // No arguments are read beyond the receiver; any outcome of the load is not
                // reported through the Lua stack.
                obj.LoadTempPurchaseData();
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Obsolete(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SDKPayMentManager obj = (IxdeZo.Data.SDKPayMentManager) translator.FastGetCSObj(L, 1);
            try
            {
                // Obsolete is exposed to Lua like any other method, so it stays callable from
                // scripts.
                obj.Obsolete();
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SDKPayMentManager obj = (IxdeZo.Data.SDKPayMentManager) translator.FastGetCSObj(L, 1);
            try
            {
                // purchaseKey follows the usual string conversion: a Lua number becomes its text,
                // and nil becomes null.
                string purchaseKey = LuaDLL.Lua.lua_tostring(L, 2);
                obj.Register(purchaseKey);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SaveTempPurchaseData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SDKPayMentManager obj = (IxdeZo.Data.SDKPayMentManager) translator.FastGetCSObj(L, 1);
            try
            {
                // key comes from slot 2 and msg from slot 3, so swapping the argument order in Lua
                // swaps them here as well.
                string key = LuaDLL.Lua.lua_tostring(L, 2);
                string msg = LuaDLL.Lua.lua_tostring(L, 3);
                obj.SaveTempPurchaseData(key, msg);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SendMsgToSDK(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SDKPayMentManager obj = (IxdeZo.Data.SDKPayMentManager) translator.FastGetCSObj(L, 1);
            try
            {
                // Slot 2 must convert to SDKPaymentInfo; any other result makes the cast throw,
                // and the catch turns that into a Lua error.
                IxdeZo.Data.SDKPaymentInfo info = (IxdeZo.Data.SDKPaymentInfo) translator.GetObject(L, 2, typeof(IxdeZo.Data.SDKPaymentInfo));
                obj.SendMsgToSDK(info);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_StartPurchase(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SDKPayMentManager obj = (IxdeZo.Data.SDKPayMentManager) translator.FastGetCSObj(L, 1);
            try
            {
                // StartPurchase takes a PurchaseBaseInfo, the same value type that AllPurchaseList
                // stores under string keys.
                IxdeZo.Data.PurchaseBaseInfo data = (IxdeZo.Data.PurchaseBaseInfo) translator.GetObject(L, 2, typeof(IxdeZo.Data.PurchaseBaseInfo));
                obj.StartPurchase(data);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SumUpData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SDKPayMentManager obj = (IxdeZo.Data.SDKPayMentManager) translator.FastGetCSObj(L, 1);
            try
            {
                // Only the receiver is read; whatever SumUpData computes is not pushed, so Lua
                // must read it afterwards through the property getters.
                obj.SumUpData();
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_AllPurchaseList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                IxdeZo.Data.SDKPayMentManager obj = (IxdeZo.Data.SDKPayMentManager) translator.FastGetCSObj(L, 1);
                // The property setter receives whatever GetObject produces for slot 2, cast to
                // Dictionary<string, PurchaseBaseInfo>. A value of any other type throws, and the
                // catch reports it to Lua.
                obj.AllPurchaseList = (System.Collections.Generic.Dictionary<string, IxdeZo.Data.PurchaseBaseInfo>) translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, IxdeZo.Data.PurchaseBaseInfo>));
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            // Setters push nothing, so they return 0.
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_IsPurchaseOpen(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                IxdeZo.Data.SDKPayMentManager obj = (IxdeZo.Data.SDKPayMentManager) translator.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truthiness: nil and false give false, and every other
                // value, including the number 0, gives true.
                obj.IsPurchaseOpen = LuaDLL.Lua.lua_toboolean(L, 2);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }
    }
}
