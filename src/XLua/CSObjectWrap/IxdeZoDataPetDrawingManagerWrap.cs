/*
 * Exposes IxdeZo.Data.PetDrawingManager to Lua through xLua: __Register builds the per-instance
 * method, getter and setter tables plus a class table whose call constructs a new manager. Each
 * instance callback looks up the ObjectTranslator bound to the calling Lua state, takes the
 * manager from stack slot 1 (the self that Lua's colon syntax supplies), and reads any further
 * argument from slot 2. Results are pushed back through the translator, or through lua_pushboolean
 * for the one boolean property. Exceptions raised inside a callback's try block are turned into
 * Lua errors that carry the full exception text, so Lua code can catch them with pcall.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;

    /// <summary>
    /// Bridges IxdeZo.Data.PetDrawingManager to Lua. Each callback reads its arguments from the
    /// Lua stack and returns the number of values it pushed back, so a return of 0 means nothing
    /// was pushed and 1 means one value was pushed.
    /// </summary>
    public class IxdeZoDataPetDrawingManagerWrap
    {
        private static LuaDLL.lua_CSFunction cachedFunction1;
        private static LuaDLL.lua_CSFunction cachedFunction2;
        private static LuaDLL.lua_CSFunction cachedFunction3;
        private static LuaDLL.lua_CSFunction cachedFunction4;
        private static LuaDLL.lua_CSFunction cachedFunction5;
        private static LuaDLL.lua_CSFunction cachedFunction6;
        private static LuaDLL.lua_CSFunction cachedFunction7;
        private static LuaDLL.lua_CSFunction cachedFunction8;
        private static LuaDLL.lua_CSFunction cachedFunction9;
        private static LuaDLL.lua_CSFunction cachedFunction10;
        private static LuaDLL.lua_CSFunction cachedFunction11;
        private static LuaDLL.lua_CSFunction cachedFunction12;
        private static LuaDLL.lua_CSFunction cachedFunction13;
        private static LuaDLL.lua_CSFunction cachedFunction14;
        private static LuaDLL.lua_CSFunction cachedFunction15;
        private static LuaDLL.lua_CSFunction cachedFunction16;
        private static LuaDLL.lua_CSFunction cachedFunction17;
        private static LuaDLL.lua_CSFunction cachedFunction18;
        private static LuaDLL.lua_CSFunction cachedFunction19;
        private static LuaDLL.lua_CSFunction cachedFunction20;
        private static LuaDLL.lua_CSFunction cachedFunction21;
        private static LuaDLL.lua_CSFunction cachedFunction22;
        private static LuaDLL.lua_CSFunction cachedFunction23;
        private static LuaDLL.lua_CSFunction cachedFunction24;
        private static LuaDLL.lua_CSFunction cachedFunction25;
        private static LuaDLL.lua_CSFunction cachedFunction26;
        private static LuaDLL.lua_CSFunction cachedFunction27;
        private static LuaDLL.lua_CSFunction cachedFunction28;
        private static LuaDLL.lua_CSFunction cachedFunction29;
        private static LuaDLL.lua_CSFunction cachedFunction30;
        private static LuaDLL.lua_CSFunction cachedFunction31;
        private static LuaDLL.lua_CSFunction cachedFunction32;

        /// <summary>
        /// Runs once per Lua state to install the bindings. The order matters: BeginObjectRegister
        /// must come first because it leaves the tables on the stack that the negative indices
        /// below refer to. EndObjectRegister then closes the instance side before the class side is
        /// opened.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            // Static callbacks receive only the raw state pointer, so each one repeats this lookup
            // to reach the translator that maps Lua userdata to C# objects.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts 20, 8 and 3 match the number of RegisterFunc calls made below into the
            // method, getter and setter tables. Keep them in step when adding or removing a
            // binding.
            Utils.BeginObjectRegister(typeof(IxdeZo.Data.PetDrawingManager), L, translator, 0, 20, 8, 3, -1);
            // Index -3 is the instance method table. These twenty names are what Lua calls as
            // mgr:Name(...).
            Utils.RegisterFunc(L, -3, "InitNewHeroData", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_InitNewHeroData));
            Utils.RegisterFunc(L, -3, "ResetPetDrawing", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_ResetPetDrawing));
            Utils.RegisterFunc(L, -3, "InitLocalData", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_InitLocalData));
            Utils.RegisterFunc(L, -3, "PurchaseOnce", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_PurchaseOnce));
            Utils.RegisterFunc(L, -3, "PurchaseTence", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_PurchaseTence));
            Utils.RegisterFunc(L, -3, "ResetAllItem", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_ResetAllItem));
            Utils.RegisterFunc(L, -3, "AddPetEgg", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_AddPetEgg));
            Utils.RegisterFunc(L, -3, "UsePetEgg", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_UsePetEgg));
            Utils.RegisterFunc(L, -3, "AddPetGift", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_AddPetGift));
            Utils.RegisterFunc(L, -3, "UsePetGift", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_UsePetGift));
            Utils.RegisterFunc(L, -3, "SavePetDrawingData", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_SavePetDrawingData));
            Utils.RegisterFunc(L, -3, "LoadPetDrawingData", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_LoadPetDrawingData));
            Utils.RegisterFunc(L, -3, "LoadPetDrawingDataFromServer", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_LoadPetDrawingDataFromServer));
            Utils.RegisterFunc(L, -3, "SavePetEggData", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_SavePetEggData));
            Utils.RegisterFunc(L, -3, "LoadPetEggData", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_LoadPetEggData));
            Utils.RegisterFunc(L, -3, "LoadPetEggDataFromServer", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_LoadPetEggDataFromServer));
            Utils.RegisterFunc(L, -3, "SavePetGiftData", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_SavePetGiftData));
            Utils.RegisterFunc(L, -3, "LoadPetGiftData", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_LoadPetGiftData));
            Utils.RegisterFunc(L, -3, "LoadPetGiftDataFromServer", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_LoadPetGiftDataFromServer));
            Utils.RegisterFunc(L, -3, "PurchaseTenceTest", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._m_PurchaseTenceTest));
            // Index -2 is the getter table, consulted when Lua reads mgr.Name. All eight
            // properties can be read.
            Utils.RegisterFunc(L, -2, "IsDrawingOnceFree", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._g_get_IsDrawingOnceFree));
            Utils.RegisterFunc(L, -2, "PetWashNum", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._g_get_PetWashNum));
            Utils.RegisterFunc(L, -2, "RefreshPrice", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._g_get_RefreshPrice));
            Utils.RegisterFunc(L, -2, "PetOncePrice", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._g_get_PetOncePrice));
            Utils.RegisterFunc(L, -2, "PetTencePrice", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._g_get_PetTencePrice));
            Utils.RegisterFunc(L, -2, "AllItemData", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._g_get_AllItemData));
            Utils.RegisterFunc(L, -2, "CurrentPetEggList", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._g_get_CurrentPetEggList));
            Utils.RegisterFunc(L, -2, "CurrentPetGiftList", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._g_get_CurrentPetGiftList));
            // Index -1 is the setter table. Only AllItemData, CurrentPetEggList and
            // CurrentPetGiftList have setters registered, so the other five properties are
            // read-only from Lua.
            Utils.RegisterFunc(L, -1, "AllItemData", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._s_set_AllItemData));
            Utils.RegisterFunc(L, -1, "CurrentPetEggList", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._s_set_CurrentPetEggList));
            Utils.RegisterFunc(L, -1, "CurrentPetGiftList", new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap._s_set_CurrentPetGiftList));
            // Closes the instance registration without supplying any additional handlers, so the
            // tables filled above are the whole instance surface defined here.
            Utils.EndObjectRegister(typeof(IxdeZo.Data.PetDrawingManager), L, translator, null, null, null, null, null);
            // Opens the class table and makes __CreateInstance its constructor. The 1 counts the
            // single class-level entry added next, and the two zeros mean there are no static
            // getters or setters.
            Utils.BeginClassRegister(typeof(IxdeZo.Data.PetDrawingManager), L, new LuaDLL.lua_CSFunction(IxdeZoDataPetDrawingManagerWrap.__CreateInstance), 1, 0, 0);
            // Slot -4 is the class table at this point. This exposes the wrapped System.Type to
            // Lua under this name.
            Utils.RegisterObject(L, translator, -4, "UnderlyingSystemType", typeof(IxdeZo.Data.PetDrawingManager));
            Utils.EndClassRegister(typeof(IxdeZo.Data.PetDrawingManager), L, translator);
        }

        /// <summary>
        /// Constructor entry point, reached when Lua calls the class table. The MonoPInvokeCallback
        /// attribute lets native code call this static method under AOT compilation, and the same
        /// applies to every callback below.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // The class table itself arrives as the only stack value, so a count of exactly 1
                // means no user arguments were given. For example, PetDrawingManager() gives a top
                // of 1 and constructs, while PetDrawingManager(5) gives a top of 2 and falls
                // through to the error below.
                if (LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    IxdeZo.Data.PetDrawingManager obj = new IxdeZo.Data.PetDrawingManager();
                    // The new manager goes to Lua as a userdata handle, and the single pushed
                    // value is reported by returning 1.
                    translator.Push(L, obj);
                    return 1;
                }
            }
            catch (Exception exception)
            {
                // Converts any exception from the constructor into a Lua error whose message is
                // the exception's full string form, stack trace included.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            // Reached only when the argument count check failed, since a successful construction
            // has already returned.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to IxdeZo.Data.PetDrawingManager constructor!");
        }

        /// <summary>
        /// Property getter pattern shared by all eight _g_get_ callbacks: slot 1 holds the manager,
        /// the property value is pushed, and 1 is returned only on the success path.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_AllItemData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // An explicit cast of a non-null object of the wrong type throws
                // InvalidCastException. The catch below turns that into a Lua error instead of
                // letting it escape into native code.
                IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
                // The dictionary is handed over through the translator as one value, so Lua works
                // with the same C# instance the manager holds.
                translator.Push(L, fromStack.AllItemData);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_CurrentPetEggList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
                // Pushes the egg list held by the manager as a single value, with the same
                // cast-and-catch handling as the other getters.
                translator.Push(L, fromStack.CurrentPetEggList);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_CurrentPetGiftList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
                // The gift list is pushed the same way as the egg list. Its setter below expects
                // the same PetEggInfo element type.
                translator.Push(L, fromStack.CurrentPetGiftList);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_IsDrawingOnceFree(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
                // Uses lua_pushboolean rather than translator.Push, so Lua receives a native
                // boolean that can go straight into an if test.
                LuaDLL.Lua.lua_pushboolean(L, fromStack.IsDrawingOnceFree);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_PetOncePrice(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
                // The single-draw price is pushed through the translator, so its Lua form follows
                // whatever C# type the property has.
                translator.Push(L, fromStack.PetOncePrice);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_PetTencePrice(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
                // The ten-draw price is pushed the same way as the single-draw price.
                translator.Push(L, fromStack.PetTencePrice);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_PetWashNum(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
                // Reads the manager's PetWashNum and returns it to Lua as one value.
                translator.Push(L, fromStack.PetWashNum);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_RefreshPrice(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
                // Reads RefreshPrice and returns it as one value. It has no setter, so Lua cannot
                // change it through this wrapper.
                translator.Push(L, fromStack.RefreshPrice);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        /// <summary>
        /// Dispatches between two AddPetEgg overloads by inspecting the stack: one with no argument
        /// and one taking an integer egg count. It pushes nothing back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_AddPetEgg(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The manager is fetched before the try block, unlike in the property getters and
            // setters.
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            // The count includes self in slot 1, so 1 means no user argument and 2 means one user
            // argument.
            int num = LuaDLL.Lua.lua_gettop(L);
            try
            {
                // mgr:AddPetEgg() leaves only self on the stack and selects the parameterless
                // overload.
                if (num == 1)
                {
                    fromStack.AddPetEgg();
                    return 0;
                }
                // Both the count and the Lua type must match. mgr:AddPetEgg(3) selects the integer
                // overload with eggNum 3, while mgr:AddPetEgg("3") is a string, fails the
                // LUA_TNUMBER test, and reaches the error below.
                if ((num == 2) && (LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    // Slot 2 is converted to a C# int only after its type has been confirmed as a
                    // number.
                    int eggNum = LuaDLL.Lua.xlua_tointeger(L, 2);
                    fromStack.AddPetEgg(eggNum);
                    return 0;
                }
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            // Reached when neither overload matched, for example when two user arguments are given
            // (top 3) or a non-number is passed.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to IxdeZo.Data.PetDrawingManager.AddPetEgg!");
        }

        /// <summary>
        /// AddPetGift has a single overload, so there is no count or type check and slot 2 is read
        /// directly as an integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_AddPetGift(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            try
            {
                int giftNum = LuaDLL.Lua.xlua_tointeger(L, 2);
                // Any exception thrown by the manager while adding gifts is reported to Lua
                // through the catch below. On success nothing is pushed and 0 is returned.
                fromStack.AddPetGift(giftNum);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        /// <summary>
        /// InitLocalData and the other no-argument, no-result methods below share one shape: call
        /// the method on self, push nothing, and return 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_InitLocalData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            try
            {
                fromStack.InitLocalData();
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        /// <summary>
        /// Forwards to InitNewHeroData with no arguments. Only self is read from the stack.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_InitNewHeroData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            try
            {
                fromStack.InitNewHeroData();
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        /// <summary>
        /// Forwards to LoadPetDrawingData. This is the no-argument counterpart of the FromServer
        /// variant below, which needs a JSON payload.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_LoadPetDrawingData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            try
            {
                fromStack.LoadPetDrawingData();
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        /// <summary>
        /// Forwards a server JSON payload from slot 2 into the manager's drawing state.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_LoadPetDrawingDataFromServer(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            try
            {
                // GetObject converts the Lua value in slot 2 to LitJson.JsonData, and the cast
                // makes a mismatched type throw inside the try. The egg and gift FromServer
                // callbacks below follow the same pattern.
                LitJson.JsonData data = (LitJson.JsonData) translator.GetObject(L, 2, typeof(LitJson.JsonData));
                fromStack.LoadPetDrawingDataFromServer(data);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        /// <summary>
        /// Calls the manager's LoadPetEggData with no arguments and returns no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_LoadPetEggData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            try
            {
                fromStack.LoadPetEggData();
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        /// <summary>
        /// Same conversion as the drawing variant: slot 2 becomes JsonData and is forwarded to
        /// LoadPetEggDataFromServer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_LoadPetEggDataFromServer(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            try
            {
                LitJson.JsonData data = (LitJson.JsonData) translator.GetObject(L, 2, typeof(LitJson.JsonData));
                fromStack.LoadPetEggDataFromServer(data);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        /// <summary>
        /// Calls the manager's LoadPetGiftData with no arguments and returns no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_LoadPetGiftData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            try
            {
                fromStack.LoadPetGiftData();
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        /// <summary>
        /// Same conversion again: slot 2 becomes JsonData and is forwarded to
        /// LoadPetGiftDataFromServer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_LoadPetGiftDataFromServer(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            try
            {
                LitJson.JsonData data = (LitJson.JsonData) translator.GetObject(L, 2, typeof(LitJson.JsonData));
                fromStack.LoadPetGiftDataFromServer(data);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        /// <summary>
        /// Performs a single draw and hands the resulting PetDrawingItemInfo back to Lua as the one
        /// return value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_PurchaseOnce(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            try
            {
                IxdeZo.Data.PetDrawingItemInfo infoArray = fromStack.PurchaseOnce();
                // Whatever PurchaseOnce returned is pushed through the translator, and the
                // callback reports exactly one result.
                translator.Push(L, infoArray);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        /// <summary>
        /// Performs the ten-draw purchase and returns the whole List&lt;PetDrawingItemInfo&gt; to
        /// Lua as one value rather than spreading its items over the stack.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_PurchaseTence(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            try
            {
                System.Collections.Generic.List<IxdeZo.Data.PetDrawingItemInfo> infoArrayList = fromStack.PurchaseTence();
                translator.Push(L, infoArrayList);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        /// <summary>
        /// Has the same shape as PurchaseTence but calls PurchaseTenceTest. Lua receives a single
        /// list value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_PurchaseTenceTest(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            try
            {
                System.Collections.Generic.List<IxdeZo.Data.PetDrawingItemInfo> infoArrayList = fromStack.PurchaseTenceTest();
                translator.Push(L, infoArrayList);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        /// <summary>
        /// Calls ResetAllItem on self. It takes no Lua arguments and pushes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ResetAllItem(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            try
            {
                fromStack.ResetAllItem();
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        /// <summary>
        /// Calls ResetPetDrawing on self. It takes no Lua arguments and pushes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ResetPetDrawing(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            try
            {
                fromStack.ResetPetDrawing();
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        /// <summary>
        /// Calls SavePetDrawingData. Like the other Save callbacks, it has no arguments and no
        /// Lua-visible result, so failures surface only as Lua errors from the catch.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SavePetDrawingData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            try
            {
                fromStack.SavePetDrawingData();
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        /// <summary>
        /// Calls SavePetEggData with no arguments and returns 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SavePetEggData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            try
            {
                fromStack.SavePetEggData();
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        /// <summary>
        /// Calls SavePetGiftData with no arguments and returns 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SavePetGiftData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            try
            {
                fromStack.SavePetGiftData();
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        /// <summary>
        /// Consumes an egg through the manager and returns its list of CommonRewardData as one Lua
        /// value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_UsePetEgg(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            try
            {
                System.Collections.Generic.List<IxdeZo.Data.CommonRewardData> objList = fromStack.UsePetEgg();
                // The reward list is pushed as a single value, matching the return of 1 below.
                translator.Push(L, objList);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        /// <summary>
        /// Mirrors UsePetEgg for gifts: the manager's List&lt;CommonRewardData&gt; result is pushed
        /// as the only return value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_UsePetGift(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
            try
            {
                System.Collections.Generic.List<IxdeZo.Data.CommonRewardData> objList = fromStack.UsePetGift();
                translator.Push(L, objList);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        /// <summary>
        /// Property setter pattern shared by the three _s_set_ callbacks: slot 1 is the manager,
        /// slot 2 is the new value, nothing is pushed back, and 0 is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_AllItemData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
                // GetObject converts slot 2 to Dictionary<int, PetDrawingItemInfo>. The cast
                // throws inside the try if the converted value is a different, non-null type.
                fromStack.AllItemData = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.PetDrawingItemInfo>) translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.PetDrawingItemInfo>));
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_CurrentPetEggList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
                // Slot 2 must convert to List<PetEggInfo> before it replaces the manager's current
                // egg list.
                fromStack.CurrentPetEggList = (System.Collections.Generic.List<IxdeZo.Data.PetEggInfo>) translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.PetEggInfo>));
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_CurrentPetGiftList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                IxdeZo.Data.PetDrawingManager fromStack = (IxdeZo.Data.PetDrawingManager) translator.FastGetCSObj(L, 1);
                // The gift list is assigned as List<PetEggInfo>, the same element type as the egg
                // list, so Lua must supply values of that type here as well.
                fromStack.CurrentPetGiftList = (System.Collections.Generic.List<IxdeZo.Data.PetEggInfo>) translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.PetEggInfo>));
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }
    }
}
