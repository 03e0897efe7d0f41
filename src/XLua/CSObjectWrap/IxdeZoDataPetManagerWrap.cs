/*
 * Exposes IxdeZo.Data.PetManager to Lua through xLua. __Register builds three tables used by
 * PetManager instances in Lua, one each for methods, property getters and property setters. It
 * also builds a class table whose call runs __CreateInstance. Each callback gets only the Lua
 * state pointer and looks up the ObjectTranslator bound to that state. It then takes the
 * PetManager receiver from stack slot 1 and any arguments from slot 2 onward, calls the matching
 * PetManager member, and pushes any result. The int each callback returns is the count of values
 * it left for Lua, and C# exceptions come back to Lua as Lua errors carrying the exception text.
 */
using System;
using XLua;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static members besides an empty constructor, so it keeps no state of its own.
    /// Each callback gets everything it needs from the Lua stack and from the translator looked up
    /// for that state at call time.
    /// </summary>
    public class IxdeZoDataPetManagerWrap 
    {
        /// <summary>
        /// Empty instance constructor. Registration and every callback are static, so neither needs
        /// an instance of this class.
        /// </summary>
        public IxdeZoDataPetManagerWrap()
        {
        }
        
        /// <summary>
        /// Registers PetManager with the Lua state L in two phases. The object phase fills the
        /// method, getter and setter tables that PetManager instances use in Lua. The class phase
        /// builds the class table and sets __CreateInstance as its constructor. Each Begin call is
        /// closed by its End call in this order. The Register calls between them address tables by
        /// offsets from the stack top that Begin leaves, so inserting other stack work between them
        /// would shift those offsets.
        /// </summary>
        public static void __Register(System.IntPtr L) 
        {
            // The translator is looked up for this particular L, so registration and the callbacks
            // work with whichever Lua state they run in instead of a fixed one.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts 0, 43, 14 and 10 are the metamethods, methods, getters and setters
            // registered below: lines for 43 method names, then 14 getter names, then 10 setter
            // names. When a registration is added or removed, the matching count here should
            // change with it.
            Utils.BeginObjectRegister(typeof(IxdeZo.Data.PetManager), L, translator, 0, 43, 14, 10, -1);
            // Offset -3 is the method table that BeginObjectRegister left on the stack. A Lua call
            // such as obj:Register(t) reaches _m_Register. The quoted string is the name Lua
            // scripts must use, which can differ in spelling from what a reader expects, as with
            // WashAttriButes below.
            Utils.RegisterFunc(L, -3, "Register", (XLua.LuaDLL.lua_CSFunction)_m_Register);
            Utils.RegisterFunc(L, -3, "Obsolete", (XLua.LuaDLL.lua_CSFunction)_m_Obsolete);
            Utils.RegisterFunc(L, -3, "EventHandler", (XLua.LuaDLL.lua_CSFunction)_m_EventHandler);
            Utils.RegisterFunc(L, -3, "GetAllPetsFightPower", (XLua.LuaDLL.lua_CSFunction)_m_GetAllPetsFightPower);
            Utils.RegisterFunc(L, -3, "InitLocalData", (XLua.LuaDLL.lua_CSFunction)_m_InitLocalData);
            Utils.RegisterFunc(L, -3, "InitEventListener", (XLua.LuaDLL.lua_CSFunction)_m_InitEventListener);
            Utils.RegisterFunc(L, -3, "InitClassData", (XLua.LuaDLL.lua_CSFunction)_m_InitClassData);
            Utils.RegisterFunc(L, -3, "InitNewHeroData", (XLua.LuaDLL.lua_CSFunction)_m_InitNewHeroData);
            Utils.RegisterFunc(L, -3, "GetRefineNum", (XLua.LuaDLL.lua_CSFunction)_m_GetRefineNum);
            Utils.RegisterFunc(L, -3, "GetRefineLevelNum", (XLua.LuaDLL.lua_CSFunction)_m_GetRefineLevelNum);
            Utils.RegisterFunc(L, -3, "GetStarUpNum", (XLua.LuaDLL.lua_CSFunction)_m_GetStarUpNum);
            Utils.RegisterFunc(L, -3, "GetLevelUpNum", (XLua.LuaDLL.lua_CSFunction)_m_GetLevelUpNum);
            Utils.RegisterFunc(L, -3, "GetLevelNum", (XLua.LuaDLL.lua_CSFunction)_m_GetLevelNum);
            Utils.RegisterFunc(L, -3, "GetSkillUpNum", (XLua.LuaDLL.lua_CSFunction)_m_GetSkillUpNum);
            Utils.RegisterFunc(L, -3, "GetPetFragNum", (XLua.LuaDLL.lua_CSFunction)_m_GetPetFragNum);
            Utils.RegisterFunc(L, -3, "AddPetFragNum", (XLua.LuaDLL.lua_CSFunction)_m_AddPetFragNum);
            Utils.RegisterFunc(L, -3, "UsePetFragNum", (XLua.LuaDLL.lua_CSFunction)_m_UsePetFragNum);
            Utils.RegisterFunc(L, -3, "GeneratePet", (XLua.LuaDLL.lua_CSFunction)_m_GeneratePet);
            Utils.RegisterFunc(L, -3, "BackPet", (XLua.LuaDLL.lua_CSFunction)_m_BackPet);
            Utils.RegisterFunc(L, -3, "UpPet", (XLua.LuaDLL.lua_CSFunction)_m_UpPet);
            Utils.RegisterFunc(L, -3, "GoldenPet", (XLua.LuaDLL.lua_CSFunction)_m_GoldenPet);
            Utils.RegisterFunc(L, -3, "RebornPetByItem", (XLua.LuaDLL.lua_CSFunction)_m_RebornPetByItem);
            Utils.RegisterFunc(L, -3, "WashAttriButes", (XLua.LuaDLL.lua_CSFunction)_m_WashAttriButes);
            Utils.RegisterFunc(L, -3, "RefineAttributes", (XLua.LuaDLL.lua_CSFunction)_m_RefineAttributes);
            Utils.RegisterFunc(L, -3, "GetRandomAttribute", (XLua.LuaDLL.lua_CSFunction)_m_GetRandomAttribute);
            Utils.RegisterFunc(L, -3, "PetSkillUp", (XLua.LuaDLL.lua_CSFunction)_m_PetSkillUp);
            Utils.RegisterFunc(L, -3, "PetLevelUp", (XLua.LuaDLL.lua_CSFunction)_m_PetLevelUp);
            Utils.RegisterFunc(L, -3, "PetLevelUpOne", (XLua.LuaDLL.lua_CSFunction)_m_PetLevelUpOne);
            Utils.RegisterFunc(L, -3, "UsePetFeed", (XLua.LuaDLL.lua_CSFunction)_m_UsePetFeed);
            Utils.RegisterFunc(L, -3, "RefreshPetInfo", (XLua.LuaDLL.lua_CSFunction)_m_RefreshPetInfo);
            Utils.RegisterFunc(L, -3, "RefreshPetSlot", (XLua.LuaDLL.lua_CSFunction)_m_RefreshPetSlot);
            Utils.RegisterFunc(L, -3, "UnLockSlot", (XLua.LuaDLL.lua_CSFunction)_m_UnLockSlot);
            Utils.RegisterFunc(L, -3, "OpenEggWhenGuider", (XLua.LuaDLL.lua_CSFunction)_m_OpenEggWhenGuider);
            Utils.RegisterFunc(L, -3, "RebornPet", (XLua.LuaDLL.lua_CSFunction)_m_RebornPet);
            Utils.RegisterFunc(L, -3, "SavePetFragData", (XLua.LuaDLL.lua_CSFunction)_m_SavePetFragData);
            Utils.RegisterFunc(L, -3, "LoadPetFragData", (XLua.LuaDLL.lua_CSFunction)_m_LoadPetFragData);
            Utils.RegisterFunc(L, -3, "LoadPetFragDataFromServer", (XLua.LuaDLL.lua_CSFunction)_m_LoadPetFragDataFromServer);
            Utils.RegisterFunc(L, -3, "SavePetData", (XLua.LuaDLL.lua_CSFunction)_m_SavePetData);
            Utils.RegisterFunc(L, -3, "LoadPetSaveData", (XLua.LuaDLL.lua_CSFunction)_m_LoadPetSaveData);
            Utils.RegisterFunc(L, -3, "LoadPetDataFromServer", (XLua.LuaDLL.lua_CSFunction)_m_LoadPetDataFromServer);
            Utils.RegisterFunc(L, -3, "SavePetSlotData", (XLua.LuaDLL.lua_CSFunction)_m_SavePetSlotData);
            Utils.RegisterFunc(L, -3, "LoadPetSlotSaveData", (XLua.LuaDLL.lua_CSFunction)_m_LoadPetSlotSaveData);
            Utils.RegisterFunc(L, -3, "LoadPetSlotDataFromServer", (XLua.LuaDLL.lua_CSFunction)_m_LoadPetSlotDataFromServer);
            // Offset -2 is the getter table, so reading obj.AllPetAssistAttri in Lua runs
            // _g_get_AllPetAssistAttri. The first four names here, AllPetAssistAttri, AddMoneyNum,
            // AddEquipDrop and RefreshExpNum, get no setter further down, so Lua can read them but
            // has no callback here for assigning them.
            Utils.RegisterFunc(L, -2, "AllPetAssistAttri", (XLua.LuaDLL.lua_CSFunction)_g_get_AllPetAssistAttri);
            Utils.RegisterFunc(L, -2, "AddMoneyNum", (XLua.LuaDLL.lua_CSFunction)_g_get_AddMoneyNum);
            Utils.RegisterFunc(L, -2, "AddEquipDrop", (XLua.LuaDLL.lua_CSFunction)_g_get_AddEquipDrop);
            Utils.RegisterFunc(L, -2, "RefreshExpNum", (XLua.LuaDLL.lua_CSFunction)_g_get_RefreshExpNum);
            Utils.RegisterFunc(L, -2, "AllPetList", (XLua.LuaDLL.lua_CSFunction)_g_get_AllPetList);
            Utils.RegisterFunc(L, -2, "TempPetList", (XLua.LuaDLL.lua_CSFunction)_g_get_TempPetList);
            Utils.RegisterFunc(L, -2, "PetAttriFightDic", (XLua.LuaDLL.lua_CSFunction)_g_get_PetAttriFightDic);
            Utils.RegisterFunc(L, -2, "PetPowerDic", (XLua.LuaDLL.lua_CSFunction)_g_get_PetPowerDic);
            // The Lua name keeps the capital F of PetReFineMaxLevel, and scripts must spell it the
            // same way to reach this getter.
            Utils.RegisterFunc(L, -2, "PetReFineMaxLevel", (XLua.LuaDLL.lua_CSFunction)_g_get_PetReFineMaxLevel);
            Utils.RegisterFunc(L, -2, "AllAssistAttriInfo", (XLua.LuaDLL.lua_CSFunction)_g_get_AllAssistAttriInfo);
            Utils.RegisterFunc(L, -2, "AllPetSkillInfo", (XLua.LuaDLL.lua_CSFunction)_g_get_AllPetSkillInfo);
            Utils.RegisterFunc(L, -2, "CurrentPetList", (XLua.LuaDLL.lua_CSFunction)_g_get_CurrentPetList);
            Utils.RegisterFunc(L, -2, "CurrentPetSlot", (XLua.LuaDLL.lua_CSFunction)_g_get_CurrentPetSlot);
            Utils.RegisterFunc(L, -2, "PetFragDic", (XLua.LuaDLL.lua_CSFunction)_g_get_PetFragDic);
            // Offset -1 is the setter table. Assigning obj.AllPetList = v in Lua runs
            // _s_set_AllPetList with obj in slot 1 and v in slot 2. The ten names here are the
            // last ten getter names, from AllPetList through PetFragDic.
            Utils.RegisterFunc(L, -1, "AllPetList", (XLua.LuaDLL.lua_CSFunction)_s_set_AllPetList);
            Utils.RegisterFunc(L, -1, "TempPetList", (XLua.LuaDLL.lua_CSFunction)_s_set_TempPetList);
            Utils.RegisterFunc(L, -1, "PetAttriFightDic", (XLua.LuaDLL.lua_CSFunction)_s_set_PetAttriFightDic);
            Utils.RegisterFunc(L, -1, "PetPowerDic", (XLua.LuaDLL.lua_CSFunction)_s_set_PetPowerDic);
            Utils.RegisterFunc(L, -1, "PetReFineMaxLevel", (XLua.LuaDLL.lua_CSFunction)_s_set_PetReFineMaxLevel);
            Utils.RegisterFunc(L, -1, "AllAssistAttriInfo", (XLua.LuaDLL.lua_CSFunction)_s_set_AllAssistAttriInfo);
            Utils.RegisterFunc(L, -1, "AllPetSkillInfo", (XLua.LuaDLL.lua_CSFunction)_s_set_AllPetSkillInfo);
            Utils.RegisterFunc(L, -1, "CurrentPetList", (XLua.LuaDLL.lua_CSFunction)_s_set_CurrentPetList);
            Utils.RegisterFunc(L, -1, "CurrentPetSlot", (XLua.LuaDLL.lua_CSFunction)_s_set_CurrentPetSlot);
            Utils.RegisterFunc(L, -1, "PetFragDic", (XLua.LuaDLL.lua_CSFunction)_s_set_PetFragDic);
            // Closes the object phase with null for all five optional handler arguments, so no C#
            // indexer or extra fallback handlers are supplied beyond the three tables filled
            // above.
            Utils.EndObjectRegister(typeof(IxdeZo.Data.PetManager), L, translator, null, null, null, null, null);

            // Class phase. __CreateInstance becomes what runs when Lua calls the class itself. The
            // counts 1, 0 and 0 mean one class field and no static getters or setters, which
            // matches the single RegisterObject call that follows.
            Utils.BeginClassRegister(typeof(IxdeZo.Data.PetManager), L, __CreateInstance, 1, 0, 0);
            // Offset -4 is the class table built by BeginClassRegister. This stores the
            // System.Type of PetManager there under the name UnderlyingSystemType, so Lua code can
            // read the Type object from the class.
            Utils.RegisterObject(L, translator, -4, "UnderlyingSystemType", typeof(IxdeZo.Data.PetManager));
            // Ends the class phase and completes the stack work begun by BeginClassRegister, so it
            // must come after every registration on the class table.
            Utils.EndClassRegister(typeof(IxdeZo.Data.PetManager), L, translator);
        }
        
        /// <summary>
        /// Constructor callback. When Lua calls the class, the class table arrives in slot 1 ahead
        /// of any user arguments. A call with no user arguments therefore leaves exactly one value
        /// on the stack. For PetManager() the count is 1 and a new PetManager is pushed. For
        /// PetManager(5) the count is 2, the branch is skipped, and the invalid-arguments error
        /// below is raised.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // lua_gettop gives the number of values on the stack, which here is the class
                // table plus any arguments. Only the no-argument form of the constructor is
                // accepted.
                if(XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    IxdeZo.Data.PetManager gen_ret = new IxdeZo.Data.PetManager();
                    // translator.Push hands the new C# object to Lua as a value Lua can hold.
                    // Returning 1 tells Lua that exactly one result, the new instance, is on the
                    // stack.
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // luaL_error raises a Lua error rather than returning normally, so the return only
                // satisfies the C# signature. The message joins the fixed prefix with the
                // exception's ToString text, which in .NET includes the exception type, message
                // and stack trace.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the stack count is not 1, that is, when Lua passed one or more
            // constructor arguments.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to IxdeZo.Data.PetManager constructor!");
            
        }
        
        /// <summary>
        /// Handles obj:Register(type). With the colon syntax, Lua puts the receiver in slot 1 and
        /// the argument in slot 2. lua_tostring reads slot 2 as a string, and a Lua number there is
        /// turned into its string form by Lua's usual conversion. No value is pushed, so Lua
        /// receives no result from this call.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // FastGetCSObj maps the Lua value in slot 1 back to the C# object it stands for. The
            // cast assumes the method was called on a PetManager with the colon syntax. The method
            // callbacks in this class do this read before their try block, while the property
            // callbacks near the end do it inside theirs.
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    string _type = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                    
                    // The string goes to PetManager.Register unchanged. This callback does no
                    // checks of its own on its content.
                    gen_to_be_invoked.Register( _type );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:Obsolete() with no arguments besides the receiver. This callback does not
        /// count arguments, so obj:Obsolete(1) still makes the call and the extra 1 is simply never
        /// read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Obsolete(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.Obsolete(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:EventHandler(type, infos). Slot 2 is read as a string, and the translator
        /// converts slot 3 to a System.Collections.Hashtable. The cast after GetObject means a
        /// non-null result of another type raises InvalidCastException. The catch below then
        /// reports that exception to Lua as an error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_EventHandler(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    string _type = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                    System.Collections.Hashtable _infos = (System.Collections.Hashtable)translator.GetObject(L, 3, typeof(System.Collections.Hashtable));
                    
                    gen_to_be_invoked.EventHandler( _type, _infos );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:GetAllPetsFightPower(). The int result is pushed with xlua_pushinteger, so
        /// Lua receives a plain number. Returning 1 reports that single value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetAllPetsFightPower(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    int gen_ret = gen_to_be_invoked.GetAllPetsFightPower(  );
                    // A C# int fits a Lua integer directly, so this value needs no object wrapper.
                    // This differs from the ObscuredInt results further down.
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards obj:InitLocalData() and returns nothing to Lua. This callback imposes no order
        /// among InitLocalData, InitEventListener, InitClassData and InitNewHeroData. Lua may call
        /// them in any sequence, and each goes straight to PetManager.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_InitLocalData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.InitLocalData(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards obj:InitEventListener() with only the receiver read from the stack and no
        /// result pushed back.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_InitEventListener(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.InitEventListener(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards obj:InitClassData(). Like the other Init callbacks, it reads nothing past slot
        /// 1 and reports zero results.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_InitClassData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.InitClassData(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards obj:InitNewHeroData() in the same way, with no arguments and no result. Extra
        /// arguments passed from Lua are ignored.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_InitNewHeroData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.InitNewHeroData(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:GetRefineNum(level, quality). Slot 2 is read as an integer, and slot 3 is
        /// converted to the PetQualityType enum. For obj:GetRefineNum(3, q), _level is 3 and
        /// _refineQuality comes from q. The int result is pushed as a Lua integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetRefineNum(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    int _level = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
                    // translator.Get with an out parameter writes the converted enum value
                    // straight into _refineQuality. This is how the translator reads enum
                    // arguments, in place of the GetObject-and-cast pattern used for class types.
                    IxdeZo.Data.PetQualityType _refineQuality;translator.Get(L, 3, out _refineQuality);
                    
                    int gen_ret = gen_to_be_invoked.GetRefineNum( _level, _refineQuality );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Takes the same two arguments in the same slots as GetRefineNum, but returns an
        /// ObscuredInt, a struct type from the CodeStage AntiCheat library, not a C# int. The
        /// result therefore goes through translator.Push instead of xlua_pushinteger. What Lua
        /// receives depends on how the translator handles that type, so Lua code should not assume
        /// this result is the same kind of value GetRefineNum returns.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetRefineLevelNum(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    int _level = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
                    IxdeZo.Data.PetQualityType _refineQuality;translator.Get(L, 3, out _refineQuality);
                    
                    CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_ret = gen_to_be_invoked.GetRefineLevelNum( _level, _refineQuality );
                    // translator.Push is the general push path used for any non-primitive result.
                    // Here it carries the ObscuredInt value back to Lua.
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:GetStarUpNum(pet, level), with the pet first and the level second. Slot 2 is
        /// converted to PetInfo and slot 3 is read as an integer. For obj:GetStarUpNum(pet, 4), pet
        /// becomes _petInfo and 4 becomes _level. The order is fixed by these slot reads, so
        /// swapping the arguments in Lua would send the pet object to the integer read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetStarUpNum(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    IxdeZo.Data.PetInfo _petInfo = (IxdeZo.Data.PetInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.PetInfo));
                    int _level = XLua.LuaDLL.Lua.xlua_tointeger(L, 3);
                    
                    CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_ret = gen_to_be_invoked.GetStarUpNum( _petInfo, _level );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:GetLevelUpNum(level) with a single integer in slot 2. The ObscuredInt result
        /// is pushed through the translator, as with the other level, star and skill queries in
        /// this class.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetLevelUpNum(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    int _level = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
                    
                    CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_ret = gen_to_be_invoked.GetLevelUpNum( _level );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:GetLevelNum(level). It has the same slot layout and return path as
        /// GetLevelUpNum, but calls a different PetManager method, so the two names are not
        /// interchangeable from Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetLevelNum(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    int _level = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
                    
                    CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_ret = gen_to_be_invoked.GetLevelNum( _level );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:GetSkillUpNum(level). It reads one integer from slot 2 and pushes the
        /// ObscuredInt result with translator.Push, reporting one value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetSkillUpNum(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    int _level = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
                    
                    CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_ret = gen_to_be_invoked.GetSkillUpNum( _level );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:GetPetFragNum(fragId). The lookup key is an integer fragment id from slot 2.
        /// The count comes back as an ObscuredInt through translator.Push, not as a plain Lua
        /// integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetPetFragNum(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    int _fragId = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
                    
                    CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gen_ret = gen_to_be_invoked.GetPetFragNum( _fragId );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:AddPetFragNum(fragId, num), reading both values as integers from slots 2 and
        /// 3. For obj:AddPetFragNum(7, 2), _fragId is 7 and _num is 2. This callback applies no
        /// range check, so zero or negative counts reach PetManager as given.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_AddPetFragNum(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    int _fragId = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
                    int _num = XLua.LuaDLL.Lua.xlua_tointeger(L, 3);
                    
                    gen_to_be_invoked.AddPetFragNum( _fragId, _num );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:UsePetFragNum(fragId, num) with the same slot layout as AddPetFragNum. It
        /// pushes no result, so Lua cannot learn from this call alone whether anything was
        /// deducted. A caller that needs the new count must query GetPetFragNum afterwards.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_UsePetFragNum(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    int _fragId = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
                    int _num = XLua.LuaDLL.Lua.xlua_tointeger(L, 3);
                    
                    gen_to_be_invoked.UsePetFragNum( _fragId, _num );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:GeneratePet(petInfo), converting slot 2 to PetInfo. The bool result is
        /// pushed with lua_pushboolean, so Lua receives true or false directly.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GeneratePet(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    IxdeZo.Data.PetInfo _newPetInfo = (IxdeZo.Data.PetInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.PetInfo));
                    
                    bool gen_ret = gen_to_be_invoked.GeneratePet( _newPetInfo );
                    XLua.LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:BackPet(index), which takes an integer pet index in slot 2. UpPet and the
        /// other pet operations below take a PetInfo object instead, so Lua callers must pass a
        /// number here, not the pet itself.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_BackPet(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    int _infoPetIndex = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.BackPet( _infoPetIndex );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:UpPet(pet), converting slot 2 to PetInfo. No result is pushed back to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_UpPet(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    IxdeZo.Data.PetInfo _infoPet = (IxdeZo.Data.PetInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.PetInfo));
                    
                    gen_to_be_invoked.UpPet( _infoPet );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:GoldenPet(pet) with the PetInfo in slot 2. Like UpPet, it returns zero
        /// values to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GoldenPet(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    IxdeZo.Data.PetInfo _petInfo = (IxdeZo.Data.PetInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.PetInfo));
                    
                    gen_to_be_invoked.GoldenPet( _petInfo );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:RebornPetByItem(pet) with the PetInfo in slot 2. Compare RebornPet further
        /// down, which takes no argument besides the receiver.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_RebornPetByItem(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    IxdeZo.Data.PetInfo _petInfo = (IxdeZo.Data.PetInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.PetInfo));
                    
                    gen_to_be_invoked.RebornPetByItem( _petInfo );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:WashAttriButes(ids, pet). Slot 2 is converted to List&lt;int&gt; and slot 3
        /// to PetInfo, so the list comes first. The Lua name keeps the capital B of WashAttriButes.
        /// Both arguments come from GetObject followed by a cast, so a non-null result of another
        /// type becomes an InvalidCastException that the catch reports to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_WashAttriButes(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    System.Collections.Generic.List<int> _assistIdList = (System.Collections.Generic.List<int>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<int>));
                    IxdeZo.Data.PetInfo _petInfo = (IxdeZo.Data.PetInfo)translator.GetObject(L, 3, typeof(IxdeZo.Data.PetInfo));
                    
                    gen_to_be_invoked.WashAttriButes( _assistIdList, _petInfo );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:RefineAttributes(ids, pet) with the same layout as WashAttriButes:
        /// List&lt;int&gt; in slot 2 and PetInfo in slot 3. Neither callback pushes a result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_RefineAttributes(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    System.Collections.Generic.List<int> _assistIdList = (System.Collections.Generic.List<int>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<int>));
                    IxdeZo.Data.PetInfo _petInfo = (IxdeZo.Data.PetInfo)translator.GetObject(L, 3, typeof(IxdeZo.Data.PetInfo));
                    
                    gen_to_be_invoked.RefineAttributes( _assistIdList, _petInfo );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:GetRandomAttribute(pet). The PetAssistAttriInfo result is pushed with
        /// translator.Push, so Lua receives the C# object, not a table of its fields.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetRandomAttribute(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    IxdeZo.Data.PetInfo _petInfo = (IxdeZo.Data.PetInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.PetInfo));
                    
                    IxdeZo.Data.PetAssistAttriInfo gen_ret = gen_to_be_invoked.GetRandomAttribute( _petInfo );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:PetSkillUp(pet) with the PetInfo in slot 2 and no value returned to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PetSkillUp(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    IxdeZo.Data.PetInfo _petInfo = (IxdeZo.Data.PetInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.PetInfo));
                    
                    gen_to_be_invoked.PetSkillUp( _petInfo );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:PetLevelUp(pet, item). Slot 2 is converted to PetInfo and slot 3 to
        /// ItemInfo. Compare PetLevelUpOne just below, which takes only the pet.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PetLevelUp(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    IxdeZo.Data.PetInfo _petInfo = (IxdeZo.Data.PetInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.PetInfo));
                    IxdeZo.Data.ItemInfo _infoItem = (IxdeZo.Data.ItemInfo)translator.GetObject(L, 3, typeof(IxdeZo.Data.ItemInfo));
                    
                    gen_to_be_invoked.PetLevelUp( _petInfo, _infoItem );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:PetLevelUpOne(pet), reading only slot 2. Any item argument Lua adds is never
        /// read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PetLevelUpOne(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    IxdeZo.Data.PetInfo _petInfo = (IxdeZo.Data.PetInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.PetInfo));
                    
                    gen_to_be_invoked.PetLevelUpOne( _petInfo );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:UsePetFeed(index, item, pet), with arguments in slots 2 to 4: an integer
        /// index, an ItemInfo and a PetInfo. For obj:UsePetFeed(0, item, pet), _petIndex is 0. The
        /// index and the pet are passed separately, and nothing here checks that they refer to the
        /// same pet. The int result is pushed as a Lua integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_UsePetFeed(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    int _petIndex = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
                    IxdeZo.Data.ItemInfo _infoItem = (IxdeZo.Data.ItemInfo)translator.GetObject(L, 3, typeof(IxdeZo.Data.ItemInfo));
                    IxdeZo.Data.PetInfo _infoPet = (IxdeZo.Data.PetInfo)translator.GetObject(L, 4, typeof(IxdeZo.Data.PetInfo));
                    
                    int gen_ret = gen_to_be_invoked.UsePetFeed( _petIndex, _infoItem, _infoPet );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards obj:RefreshPetInfo() with no arguments and no result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_RefreshPetInfo(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.RefreshPetInfo(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards obj:RefreshPetSlot() with no arguments and no result. It is a separate
        /// PetManager call from RefreshPetInfo, so Lua must call both if both kinds of refresh are
        /// wanted.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_RefreshPetSlot(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.RefreshPetSlot(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:UnLockSlot(index). The slot index is read from slot 2 as an integer and
        /// passed on with no bounds check in this callback.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_UnLockSlot(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    int _index = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.UnLockSlot( _index );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards obj:OpenEggWhenGuider() with only the receiver read, pushing nothing back.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OpenEggWhenGuider(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.OpenEggWhenGuider(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:RebornPet() with no pet argument, unlike RebornPetByItem above. The callback
        /// reads only the receiver.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_RebornPet(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.RebornPet(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards obj:SavePetFragData(). Unlike SavePetData and SavePetSlotData, it does not
        /// check the argument count, so extra Lua arguments are ignored.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SavePetFragData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.SavePetFragData(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards obj:LoadPetFragData() with no arguments. It is the local-load counterpart of
        /// LoadPetFragDataFromServer just below.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_LoadPetFragData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.LoadPetFragData(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:LoadPetFragDataFromServer(data). The translator is asked for a LitJson
        /// JsonData from slot 2, the same type taken by the other two FromServer callbacks in this
        /// class.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_LoadPetFragDataFromServer(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    LitJson.JsonData _DataFromServer = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.LoadPetFragDataFromServer( _DataFromServer );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:SavePetData(). It is one of only two method callbacks here that check the
        /// argument count, and it reads lua_gettop before the try. obj:SavePetData() gives a count
        /// of 1 and calls the method. obj:SavePetData(true) gives 2, skips the branch and falls
        /// through to the invalid-arguments error below.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SavePetData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            int gen_param_count = XLua.LuaDLL.Lua.lua_gettop(L);
            
            try {
                
                // The count includes the receiver, so 1 means no arguments besides obj.
                if(gen_param_count == 1) 
                {
                    
                    gen_to_be_invoked.SavePetData(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached only when the count check fails. It raises a Lua error naming SavePetData
            // instead of making the call.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to IxdeZo.Data.PetManager.SavePetData!");
            
        }
        
        /// <summary>
        /// Forwards obj:LoadPetSaveData() with only the receiver read and no result pushed back to
        /// Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_LoadPetSaveData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.LoadPetSaveData(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:LoadPetDataFromServer(data), converting slot 2 to LitJson JsonData before
        /// passing it to PetManager.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_LoadPetDataFromServer(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    LitJson.JsonData _DataFromServer = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.LoadPetDataFromServer( _DataFromServer );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:SavePetSlotData() with the same count check as SavePetData.
        /// obj:SavePetSlotData() gives 1 and runs the save, while any extra argument makes the
        /// count 2 and leads to the error below.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SavePetSlotData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            // The count is taken before the try, so it reflects exactly what Lua passed, receiver
            // included.
            int gen_param_count = XLua.LuaDLL.Lua.lua_gettop(L);
            
            try {
                
                if(gen_param_count == 1) 
                {
                    
                    gen_to_be_invoked.SavePetSlotData(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Raised when obj:SavePetSlotData was called with anything besides the receiver. The
            // message names SavePetSlotData.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to IxdeZo.Data.PetManager.SavePetSlotData!");
            
        }
        
        /// <summary>
        /// Forwards obj:LoadPetSlotSaveData() with no arguments. It is the local counterpart of
        /// LoadPetSlotDataFromServer below.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_LoadPetSlotSaveData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    
                    gen_to_be_invoked.LoadPetSlotSaveData(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Handles obj:LoadPetSlotDataFromServer(data), converting slot 2 to LitJson JsonData as
        /// the other two FromServer callbacks do.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_LoadPetSlotDataFromServer(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                {
                    LitJson.JsonData _DataFromServer = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    
                    gen_to_be_invoked.LoadPetSlotDataFromServer( _DataFromServer );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Property getters run when Lua reads a field registered in the getter table. Each reads
        /// the receiver from slot 1 inside its try, pushes the property's current value with
        /// translator.Push, and reports one result. AllPetAssistAttri has no setter in this class.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_AllPetAssistAttri(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AllPetAssistAttri);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for AddMoneyNum. There is no matching setter, so assigning obj.AddMoneyNum in Lua
        /// is not handled by any callback here.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_AddMoneyNum(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AddMoneyNum);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for AddEquipDrop. Like AddMoneyNum, it is readable from Lua and has no setter
        /// registered.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_AddEquipDrop(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AddEquipDrop);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for RefreshExpNum, the last of the four read-only properties in this class.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_RefreshExpNum(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.RefreshExpNum);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for AllPetList. Its setter below assigns a Dictionary&lt;int, PetInfo&gt;, so
        /// both callbacks serve the same property from the two sides.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_AllPetList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AllPetList);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for TempPetList. Its setter takes the same Dictionary&lt;int, PetInfo&gt; type as
        /// AllPetList, but the two are separate PetManager properties.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_TempPetList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TempPetList);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for PetAttriFightDic. Its setter uses a dictionary keyed by AttriQualityType with
        /// int values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_PetAttriFightDic(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.PetAttriFightDic);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for PetPowerDic. Its setter uses a dictionary keyed by PetQualityType with int
        /// values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_PetPowerDic(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.PetPowerDic);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for PetReFineMaxLevel. Its setter takes the same dictionary type as PetPowerDic,
        /// keyed by PetQualityType.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_PetReFineMaxLevel(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.PetReFineMaxLevel);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for AllAssistAttriInfo. Its setter takes a List of PetAssistAttriInfo, the same
        /// type GetRandomAttribute returns.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_AllAssistAttriInfo(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AllAssistAttriInfo);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for AllPetSkillInfo. Its setter takes a List of PetSkillInfo.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_AllPetSkillInfo(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AllPetSkillInfo);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for CurrentPetList, which its setter treats as a List of PetInfo. CurrentPetSlot
        /// below is a Dictionary keyed by int instead, so the two are read differently in Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_CurrentPetList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CurrentPetList);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for CurrentPetSlot. Its setter takes a Dictionary&lt;int, PetInfo&gt;.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_CurrentPetSlot(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CurrentPetSlot);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for PetFragDic. Its setter takes a dictionary keyed by PetInfo objects with
        /// ObscuredInt counts.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_PetFragDic(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.PetFragDic);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Setters run when Lua assigns a field in the setter table, with the receiver in slot 1
        /// and the new value in slot 2. Each converts slot 2 with GetObject to the property's
        /// declared type, assigns it in one step and returns 0 because nothing is pushed. There is
        /// no per-entry merge, so assigning obj.AllPetList = v hands the converted v to the
        /// property as a whole.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_AllPetList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                // The cast to Dictionary<int, PetInfo> raises InvalidCastException if GetObject
                // yields a non-null object of another type. The catch reports that exception to
                // Lua as an error, and the property is left unassigned.
                gen_to_be_invoked.AllPetList = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.PetInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.PetInfo>));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for TempPetList. It has the same dictionary type and conversion as AllPetList,
        /// but assigns a different property.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_TempPetList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.TempPetList = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.PetInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.PetInfo>));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for PetAttriFightDic. Slot 2 must convert to a dictionary keyed by
        /// AttriQualityType with int values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_PetAttriFightDic(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.PetAttriFightDic = (System.Collections.Generic.Dictionary<IxdeZo.Data.AttriQualityType, int>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<IxdeZo.Data.AttriQualityType, int>));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for PetPowerDic. Slot 2 must convert to a dictionary keyed by PetQualityType with
        /// int values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_PetPowerDic(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.PetPowerDic = (System.Collections.Generic.Dictionary<IxdeZo.Data.PetQualityType, int>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<IxdeZo.Data.PetQualityType, int>));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for PetReFineMaxLevel, which is converted to the same dictionary type as
        /// PetPowerDic. The Lua name keeps the capital F.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_PetReFineMaxLevel(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.PetReFineMaxLevel = (System.Collections.Generic.Dictionary<IxdeZo.Data.PetQualityType, int>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<IxdeZo.Data.PetQualityType, int>));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for AllAssistAttriInfo. Slot 2 is converted to a List of PetAssistAttriInfo.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_AllAssistAttriInfo(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.AllAssistAttriInfo = (System.Collections.Generic.List<IxdeZo.Data.PetAssistAttriInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.PetAssistAttriInfo>));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for AllPetSkillInfo. Slot 2 is converted to a List of PetSkillInfo.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_AllPetSkillInfo(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.AllPetSkillInfo = (System.Collections.Generic.List<IxdeZo.Data.PetSkillInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.PetSkillInfo>));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for CurrentPetList, which is converted to a List of PetInfo. CurrentPetSlot, just
        /// below, needs a Dictionary&lt;int, PetInfo&gt; instead.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_CurrentPetList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CurrentPetList = (System.Collections.Generic.List<IxdeZo.Data.PetInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.PetInfo>));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for CurrentPetSlot. Slot 2 is converted to a Dictionary&lt;int, PetInfo&gt;
        /// before assignment.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_CurrentPetSlot(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CurrentPetSlot = (System.Collections.Generic.Dictionary<int, IxdeZo.Data.PetInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, IxdeZo.Data.PetInfo>));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for PetFragDic. Slot 2 is converted to a dictionary whose keys are PetInfo
        /// objects and whose values are ObscuredInt counts. Count lookups by integer fragment id go
        /// through GetPetFragNum instead.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_PetFragDic(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.PetManager gen_to_be_invoked = (IxdeZo.Data.PetManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.PetFragDic = (System.Collections.Generic.Dictionary<IxdeZo.Data.PetInfo, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<IxdeZo.Data.PetInfo, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
    }
}
