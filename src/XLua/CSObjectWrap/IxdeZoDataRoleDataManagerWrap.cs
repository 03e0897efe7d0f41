/*
 * Exposes the C# class IxdeZo.Data.RoleDataManager to Lua scripts through xLua, so Lua can
 * construct it, call its instance methods, read and write its HeroDataLogic and MonsterDataLogic
 * members, and read or set the static Me. __Register fills the instance method, getter and setter
 * tables and the class table for one Lua state, pointing each Lua name at one static callback
 * here. Each callback looks up the ObjectTranslator for that state, takes the target object from
 * stack slot 1 and arguments from slot 2 on, converts them, calls the real member and pushes any
 * result. The return value of each callback is the number of values left for Lua. Any C# exception
 * is caught and raised in Lua as an error whose text starts with "c# exception:".
 */
using System;
using System.Collections.Generic;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static members; the class is a container for the registration routine and the Lua
    /// callbacks, and keeps no state between calls.
    /// </summary>
    public class IxdeZoDataRoleDataManagerWrap
    {
        /// <summary>
        /// Empty constructor; nothing here needs an instance, because every callback and __Register
        /// are static.
        /// </summary>
        public IxdeZoDataRoleDataManagerWrap()
        {
        }

        /// <summary>
        /// Builds every Lua-side entry for RoleDataManager on the given state L: first the
        /// per-object tables (methods, getters, setters), then the class table with the constructor
        /// and the static Me property.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            // Each Lua state has its own translator, which tracks the C# objects handed to that
            // state; all conversions below must go through the one belonging to L.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts 0, 36, 2 and 2 match the registrations that follow: no metamethods, 36
            // methods at stack index -3, two getters at -2 and two setters at -1. When a member is
            // added or removed, these counts should be kept in step with the calls below.
            Utils.BeginObjectRegister(typeof(IxdeZo.Data.RoleDataManager), L, translator, 0, 36, 2, 2, -1);
            // Index -3 is the method table opened by BeginObjectRegister; the string is the exact
            // key Lua uses after a colon, so obj:InitRoleDataLogic(a, b) lands in
            // _m_InitRoleDataLogic with obj in slot 1.
            Utils.RegisterFunc(L, -3, "InitRoleDataLogic", (XLua.LuaDLL.lua_CSFunction)_m_InitRoleDataLogic);
            Utils.RegisterFunc(L, -3, "InitializeARoleData", (XLua.LuaDLL.lua_CSFunction)_m_InitializeARoleData);
            Utils.RegisterFunc(L, -3, "GetCritChance", (XLua.LuaDLL.lua_CSFunction)_m_GetCritChance);
            Utils.RegisterFunc(L, -3, "DealHealWithAmount", (XLua.LuaDLL.lua_CSFunction)_m_DealHealWithAmount);
            Utils.RegisterFunc(L, -3, "DealHealWithAmountNoLabel", (XLua.LuaDLL.lua_CSFunction)_m_DealHealWithAmountNoLabel);
            Utils.RegisterFunc(L, -3, "DealDirectHurt", (XLua.LuaDLL.lua_CSFunction)_m_DealDirectHurt);
            Utils.RegisterFunc(L, -3, "DealRoleDie", (XLua.LuaDLL.lua_CSFunction)_m_DealRoleDie);
            Utils.RegisterFunc(L, -3, "DealDirectDie", (XLua.LuaDLL.lua_CSFunction)_m_DealDirectDie);
            Utils.RegisterFunc(L, -3, "RebornAndRestoreAllHP", (XLua.LuaDLL.lua_CSFunction)_m_RebornAndRestoreAllHP);
            Utils.RegisterFunc(L, -3, "ProcessSkillHeal", (XLua.LuaDLL.lua_CSFunction)_m_ProcessSkillHeal);
            Utils.RegisterFunc(L, -3, "ProcessSkillHealByPercent", (XLua.LuaDLL.lua_CSFunction)_m_ProcessSkillHealByPercent);
            Utils.RegisterFunc(L, -3, "InitializeRoleDataManager", (XLua.LuaDLL.lua_CSFunction)_m_InitializeRoleDataManager);
            Utils.RegisterFunc(L, -3, "CalculateLevelCoefficient", (XLua.LuaDLL.lua_CSFunction)_m_CalculateLevelCoefficient);
            Utils.RegisterFunc(L, -3, "CalculateCritLevelCoefficient", (XLua.LuaDLL.lua_CSFunction)_m_CalculateCritLevelCoefficient);
            Utils.RegisterFunc(L, -3, "GiveATestHero", (XLua.LuaDLL.lua_CSFunction)_m_GiveATestHero);
            Utils.RegisterFunc(L, -3, "GiveSomeTestMonster", (XLua.LuaDLL.lua_CSFunction)_m_GiveSomeTestMonster);
            Utils.RegisterFunc(L, -3, "GiveMeAHero", (XLua.LuaDLL.lua_CSFunction)_m_GiveMeAHero);
            Utils.RegisterFunc(L, -3, "GiveMeSomeMonster", (XLua.LuaDLL.lua_CSFunction)_m_GiveMeSomeMonster);
            Utils.RegisterFunc(L, -3, "GiveMeBoss", (XLua.LuaDLL.lua_CSFunction)_m_GiveMeBoss);
            Utils.RegisterFunc(L, -3, "GiveMeDungeonBoss", (XLua.LuaDLL.lua_CSFunction)_m_GiveMeDungeonBoss);
            // The Lua key is spelled exactly as the C# method name, GiveMePVPEnemey, so Lua
            // scripts must use this same spelling.
            Utils.RegisterFunc(L, -3, "GiveMePVPEnemey", (XLua.LuaDLL.lua_CSFunction)_m_GiveMePVPEnemey);
            Utils.RegisterFunc(L, -3, "GiveMeSomeSecretMonster", (XLua.LuaDLL.lua_CSFunction)_m_GiveMeSomeSecretMonster);
            Utils.RegisterFunc(L, -3, "GiveMeSecretBoss", (XLua.LuaDLL.lua_CSFunction)_m_GiveMeSecretBoss);
            Utils.RegisterFunc(L, -3, "GiveMeGuildBoss", (XLua.LuaDLL.lua_CSFunction)_m_GiveMeGuildBoss);
            Utils.RegisterFunc(L, -3, "GiveMeWorldBoss", (XLua.LuaDLL.lua_CSFunction)_m_GiveMeWorldBoss);
            Utils.RegisterFunc(L, -3, "GiveMeFriendHero", (XLua.LuaDLL.lua_CSFunction)_m_GiveMeFriendHero);
            Utils.RegisterFunc(L, -3, "GiveMeCoinMonster", (XLua.LuaDLL.lua_CSFunction)_m_GiveMeCoinMonster);
            Utils.RegisterFunc(L, -3, "GiveMeExpMonster", (XLua.LuaDLL.lua_CSFunction)_m_GiveMeExpMonster);
            Utils.RegisterFunc(L, -3, "ProcessHit", (XLua.LuaDLL.lua_CSFunction)_m_ProcessHit);
            Utils.RegisterFunc(L, -3, "ProcessSkillHit", (XLua.LuaDLL.lua_CSFunction)_m_ProcessSkillHit);
            Utils.RegisterFunc(L, -3, "StartSkillHit", (XLua.LuaDLL.lua_CSFunction)_m_StartSkillHit);
            Utils.RegisterFunc(L, -3, "ProcessSkillSelf", (XLua.LuaDLL.lua_CSFunction)_m_ProcessSkillSelf);
            Utils.RegisterFunc(L, -3, "OnGettingRoleBuff", (XLua.LuaDLL.lua_CSFunction)_m_OnGettingRoleBuff);
            Utils.RegisterFunc(L, -3, "OnLosingRoleBuff", (XLua.LuaDLL.lua_CSFunction)_m_OnLosingRoleBuff);
            Utils.RegisterFunc(L, -3, "OnGettingTeamBuff", (XLua.LuaDLL.lua_CSFunction)_m_OnGettingTeamBuff);
            Utils.RegisterFunc(L, -3, "OnLosingTeamBuff", (XLua.LuaDLL.lua_CSFunction)_m_OnLosingTeamBuff);
            // Index -2 is the getter table; each property name here also appears in the setter
            // table at -1, which makes HeroDataLogic and MonsterDataLogic both readable and
            // assignable from Lua.
            Utils.RegisterFunc(L, -2, "HeroDataLogic", (XLua.LuaDLL.lua_CSFunction)_g_get_HeroDataLogic);
            Utils.RegisterFunc(L, -2, "MonsterDataLogic", (XLua.LuaDLL.lua_CSFunction)_g_get_MonsterDataLogic);
            // Setters share their names with the getters above; Lua assignment obj.HeroDataLogic =
            // x routes here, and reading routes through the -2 entry.
            Utils.RegisterFunc(L, -1, "HeroDataLogic", (XLua.LuaDLL.lua_CSFunction)_s_set_HeroDataLogic);
            Utils.RegisterFunc(L, -1, "MonsterDataLogic", (XLua.LuaDLL.lua_CSFunction)_s_set_MonsterDataLogic);
            // Closes the per-object tables; all the extra hook arguments are null, so instance
            // members resolve through the three tables filled above.
            Utils.EndObjectRegister(typeof(IxdeZo.Data.RoleDataManager), L, translator, null, null, null, null, null);
            // Opens the class table with __CreateInstance as the callable constructor; the counts
            // 1, 1, 1 match one class field (UnderlyingSystemType), one static getter and one
            // static setter registered next.
            Utils.BeginClassRegister(typeof(IxdeZo.Data.RoleDataManager), L, (XLua.LuaDLL.lua_CSFunction)__CreateInstance, 1, 1, 1);
            // Index -4 is the class table itself; storing the Type object lets Lua code obtain the
            // System.Type of RoleDataManager from the class table.
            Utils.RegisterObject(L, translator, -4, "UnderlyingSystemType", typeof(IxdeZo.Data.RoleDataManager));
            // Me is static, so its getter and setter live on the class table rather than on
            // instances, and their callbacks read no self from slot 1.
            Utils.RegisterFunc(L, -2, "Me", (XLua.LuaDLL.lua_CSFunction)_g_get_Me);
            Utils.RegisterFunc(L, -1, "Me", (XLua.LuaDLL.lua_CSFunction)_s_set_Me);
            // Finishes the class table; until this runs, Lua has no constructor and no static Me
            // for the type.
            Utils.EndClassRegister(typeof(IxdeZo.Data.RoleDataManager), L, translator);
        }

        /// <summary>
        /// The attribute marks the static method as a native callback target, which ahead-of-time
        /// compiled platforms need so that the Lua runtime can call it through a function pointer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);

            try
            {
                // When Lua calls the class table as a constructor, the class table sits in slot 1,
                // so a stack size of exactly 1 means the call had no arguments; this matches the
                // only constructor offered, the parameterless one.
                if (XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    IxdeZo.Data.RoleDataManager gen_ret = new IxdeZo.Data.RoleDataManager();
                    // The new object is pushed back through the translator, which keeps the link
                    // between the Lua value and the C# instance for later method calls.
                    translator.Push(L, gen_ret);
                    return 1;
                }

            }
            catch (System.Exception gen_e)
            {
                // Any exception from the constructor is turned into a Lua error whose message
                // carries the exception text after the "c# exception:" prefix.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            // Reached only when the stack size was not 1, for example RoleDataManager(5) leaves
            // two values and ends here with this error instead of creating an object.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to IxdeZo.Data.RoleDataManager constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_InitRoleDataLogic(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 holds the object the method was called on with colon syntax; it is read here,
            // before the try block.
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Slot 2 and slot 3 are converted to the two logic interfaces by the translator; a
                // nil argument reaches the C# method as null.
                IxdeZo.Data.IRoleHeroDataLogic _roleHeroDataLogic = (IxdeZo.Data.IRoleHeroDataLogic)translator.GetObject(L, 2, typeof(IxdeZo.Data.IRoleHeroDataLogic));
                IxdeZo.Data.IRoleMonsterDataLogic _roleMonsterDataLogic = (IxdeZo.Data.IRoleMonsterDataLogic)translator.GetObject(L, 3, typeof(IxdeZo.Data.IRoleMonsterDataLogic));

                // Both logic objects are passed in one call; the wrapper itself does not touch the
                // HeroDataLogic or MonsterDataLogic entries exposed further down.
                gen_to_be_invoked.InitRoleDataLogic( _roleHeroDataLogic, _roleMonsterDataLogic );



                // Returns 0 because the C# method is void, so Lua receives no results.
                return 0;
            }
            catch (System.Exception gen_e)
            {
                // Every wrapper uses this same catch, so a failure inside the C# method appears to
                // Lua as an error rather than a silent return.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_InitializeARoleData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // The single argument in slot 2 is converted to IRoleData; the resulting
                // IRoleBehaviorData is what Lua gets back.
                IxdeZo.DataInterface.IRoleData _instantDataToInitialize = (IxdeZo.DataInterface.IRoleData)translator.GetObject(L, 2, typeof(IxdeZo.DataInterface.IRoleData));

                IxdeZo.DataInterface.IRoleBehaviorData gen_ret = gen_to_be_invoked.InitializeARoleData( _instantDataToInitialize );
                // The returned behavior data is pushed through the translator; the following
                // return of 1 tells Lua that exactly one result is on the stack.
                translator.Push(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }


        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetCritChance(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Attacker comes from slot 2 and victim from slot 3, so Lua must call
                // obj:GetCritChance(attacker, victim) in that order.
                IxdeZo.Role.RoleCpt _attacker = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.RoleCpt));
                IxdeZo.Role.RoleCpt _victim = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 3, typeof(IxdeZo.Role.RoleCpt));

                float gen_ret = gen_to_be_invoked.GetCritChance( _attacker, _victim );
                // The float result is widened to a Lua number; for example a C# 0.25f reaches Lua
                // as 0.25.
                XLua.LuaDLL.Lua.lua_pushnumber(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_DealHealWithAmount(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // The heal data is read with the typed Get overload that writes into an out
                // variable, rather than GetObject plus a cast as used for the victim in slot 3.
                RoleHealData _healData;translator.Get(L, 2, out _healData);
                IxdeZo.Role.RoleCpt _victim = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 3, typeof(IxdeZo.Role.RoleCpt));

                // Takes the heal data and the victim role in that order; nothing is returned to
                // Lua.
                gen_to_be_invoked.DealHealWithAmount( _healData, _victim );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_DealHealWithAmountNoLabel(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Same argument layout as DealHealWithAmount: heal data in slot 2, victim in slot
                // 3, so Lua callers can switch between the two methods without reordering
                // arguments.
                RoleHealData _healData;translator.Get(L, 2, out _healData);
                IxdeZo.Role.RoleCpt _victim = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 3, typeof(IxdeZo.Role.RoleCpt));

                gen_to_be_invoked.DealHealWithAmountNoLabel( _healData, _victim );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_DealDirectHurt(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Damage data is read through the typed out-parameter Get, in the same way as the
                // heal data above.
                RoleDamageData damageData;translator.Get(L, 2, out damageData);
                IxdeZo.Role.RoleCpt victim = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 3, typeof(IxdeZo.Role.RoleCpt));

                // Slot order is damage data first, then victim; the method result, if any, is not
                // passed back to Lua.
                gen_to_be_invoked.DealDirectHurt( damageData, victim );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_DealRoleDie(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // For death handling the victim is in slot 2 and the killer in slot 3, the reverse
                // of GetCritChance, where the acting role comes first.
                IxdeZo.Role.RoleCpt _victim = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.RoleCpt));
                IxdeZo.Role.RoleCpt _killer = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 3, typeof(IxdeZo.Role.RoleCpt));

                // Both roles are handed straight to the C# method with no extra checks in the
                // wrapper.
                gen_to_be_invoked.DealRoleDie( _victim, _killer );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_DealDirectDie(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Takes the same victim-then-killer order as DealRoleDie, so either method can be
                // called with the same argument list.
                IxdeZo.Role.RoleCpt _victim = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.RoleCpt));
                IxdeZo.Role.RoleCpt _killer = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 3, typeof(IxdeZo.Role.RoleCpt));

                gen_to_be_invoked.DealDirectDie( _victim, _killer );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_RebornAndRestoreAllHP(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Only one role argument is read; any extra Lua arguments beyond slot 2 are
                // ignored.
                IxdeZo.Role.RoleCpt _victim = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.RoleCpt));

                gen_to_be_invoked.RebornAndRestoreAllHP( _victim );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ProcessSkillHeal(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Slot 2 is converted to IxdeZo.SkillMessage; the same conversion is used by
                // ProcessSkillHit, StartSkillHit and ProcessSkillSelf below.
                IxdeZo.SkillMessage _skillMessage = (IxdeZo.SkillMessage)translator.GetObject(L, 2, typeof(IxdeZo.SkillMessage));

                gen_to_be_invoked.ProcessSkillHeal( _skillMessage );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ProcessSkillHealByPercent(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                IxdeZo.SkillMessage _skillMessage = (IxdeZo.SkillMessage)translator.GetObject(L, 2, typeof(IxdeZo.SkillMessage));
                // lua_tonumber yields 0 for a missing or non-numeric value, so calling with only
                // the skill message passes a heal percent of 0; the double is narrowed to float
                // here.
                float _healPercent = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 3);

                // The percent is passed on unchanged; whether it is read as 0.5 or 50 is settled
                // by the C# method, not by this wrapper.
                gen_to_be_invoked.ProcessSkillHealByPercent( _skillMessage, _healPercent );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_InitializeRoleDataManager(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Takes no arguments beyond the target object in slot 1 and returns nothing to
                // Lua.
                gen_to_be_invoked.InitializeRoleDataManager(  );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CalculateLevelCoefficient(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // xlua_tointeger reads slot 2 as a C# int for the attacker level.
                int _attackerLevel = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);

                // The level goes in as an int and the coefficient comes back as a float, which is
                // then pushed as a Lua number.
                float gen_ret = gen_to_be_invoked.CalculateLevelCoefficient( _attackerLevel );
                XLua.LuaDLL.Lua.lua_pushnumber(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CalculateCritLevelCoefficient(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Same int-in, float-out layout as CalculateLevelCoefficient, but it calls the
                // crit variant of the calculation.
                int _attackerLevel = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);

                float gen_ret = gen_to_be_invoked.CalculateCritLevelCoefficient( _attackerLevel );
                XLua.LuaDLL.Lua.lua_pushnumber(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GiveATestHero(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // The source data is converted from slot 2; the wrapper returns whatever
                // IRoleBehaviorData the C# method builds from it.
                IxdeZo.DataInterface.IRoleData _srcData = (IxdeZo.DataInterface.IRoleData)translator.GetObject(L, 2, typeof(IxdeZo.DataInterface.IRoleData));

                IxdeZo.DataInterface.IRoleBehaviorData gen_ret = gen_to_be_invoked.GiveATestHero( _srcData );
                translator.Push(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }


        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GiveSomeTestMonster(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Slot 2 must hold a value the translator can convert to List<IRoleData>; the list
                // reaches the C# method as that converted object.
                System.Collections.Generic.List<IxdeZo.DataInterface.IRoleData> _srcData = (System.Collections.Generic.List<IxdeZo.DataInterface.IRoleData>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.DataInterface.IRoleData>));

                System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveSomeTestMonster( _srcData );
                // The returned List<IRoleBehaviorData> is pushed through the translator as one
                // value, so Lua receives a single result, not one value per list entry.
                translator.Push(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }


        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GiveMeAHero(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // The call takes no arguments and returns one IRoleBehaviorData, pushed as the
                // single result.
                IxdeZo.DataInterface.IRoleBehaviorData gen_ret = gen_to_be_invoked.GiveMeAHero(  );
                translator.Push(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }


        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GiveMeSomeMonster(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Like the other Give-style methods that take no arguments below, this returns a
                // List<IRoleBehaviorData> pushed as one value; Lua code indexes it through the
                // translator, not as a native Lua table.
                System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeSomeMonster(  );
                translator.Push(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }


        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GiveMeBoss(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Same layout as GiveMeSomeMonster: no arguments, one list result.
                System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeBoss(  );
                translator.Push(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }


        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GiveMeDungeonBoss(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Same layout: no arguments, one list result; only the C# method called differs.
                System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeDungeonBoss(  );
                translator.Push(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }


        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GiveMePVPEnemey(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Same layout again: no arguments and one list result, under the Lua name
                // GiveMePVPEnemey.
                System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMePVPEnemey(  );
                translator.Push(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }


        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GiveMeSomeSecretMonster(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Same layout: no arguments, one list result.
                System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeSomeSecretMonster(  );
                translator.Push(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }


        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GiveMeSecretBoss(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Same layout: no arguments, one list result.
                System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeSecretBoss(  );
                translator.Push(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }


        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GiveMeGuildBoss(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Same layout: no arguments, one list result.
                System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeGuildBoss(  );
                translator.Push(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }


        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GiveMeWorldBoss(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Same layout: no arguments, one list result.
                System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeWorldBoss(  );
                translator.Push(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }


        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GiveMeFriendHero(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Returns a list, not a single role, even though only one friend hero is implied
                // by the name.
                System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeFriendHero(  );
                translator.Push(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }


        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GiveMeCoinMonster(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Same layout: no arguments, one list result.
                System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeCoinMonster(  );
                translator.Push(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }


        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GiveMeExpMonster(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Same layout as the other list-returning methods; this is the last of them in the
                // registration order.
                System.Collections.Generic.List<IxdeZo.DataInterface.IRoleBehaviorData> gen_ret = gen_to_be_invoked.GiveMeExpMonster(  );
                translator.Push(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }


        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ProcessHit(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Slot 2 is converted to IxdeZo.HitMessage, unlike the skill wrappers below, which
                // take a SkillMessage.
                IxdeZo.HitMessage _hitMessage = (IxdeZo.HitMessage)translator.GetObject(L, 2, typeof(IxdeZo.HitMessage));

                // Void call; nothing is pushed, and the return of 0 tells Lua there are no
                // results.
                gen_to_be_invoked.ProcessHit( _hitMessage );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ProcessSkillHit(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                IxdeZo.SkillMessage _skillMessage = (IxdeZo.SkillMessage)translator.GetObject(L, 2, typeof(IxdeZo.SkillMessage));

                // Runs the hit handling for a skill message in one call with no result for Lua;
                // StartSkillHit below returns an enumerator instead.
                gen_to_be_invoked.ProcessSkillHit( _skillMessage );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_StartSkillHit(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                IxdeZo.SkillMessage _skillMessage = (IxdeZo.SkillMessage)translator.GetObject(L, 2, typeof(IxdeZo.SkillMessage));

                // The IEnumerator is returned without being advanced here; any step it yields only
                // runs when something on the Lua or C# side iterates it.
                System.Collections.IEnumerator gen_ret = gen_to_be_invoked.StartSkillHit( _skillMessage );
                // The enumerator object is pushed as the single result, so Lua holds it and can
                // pass it on to whatever drives it.
                translator.Push(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ProcessSkillSelf(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                IxdeZo.SkillMessage _skillMessage = (IxdeZo.SkillMessage)translator.GetObject(L, 2, typeof(IxdeZo.SkillMessage));

                // Takes the same SkillMessage argument as the other skill wrappers and returns
                // nothing.
                gen_to_be_invoked.ProcessSkillSelf( _skillMessage );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnGettingRoleBuff(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Slot 2 is converted to IxdeZo.Fight.RoleBuffData; the same type is used by the
                // losing-buff wrapper, so a buff can be added and removed with the same object.
                IxdeZo.Fight.RoleBuffData _buffData = (IxdeZo.Fight.RoleBuffData)translator.GetObject(L, 2, typeof(IxdeZo.Fight.RoleBuffData));

                // Void call; Lua receives no results.
                gen_to_be_invoked.OnGettingRoleBuff( _buffData );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnLosingRoleBuff(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                IxdeZo.Fight.RoleBuffData _buffData = (IxdeZo.Fight.RoleBuffData)translator.GetObject(L, 2, typeof(IxdeZo.Fight.RoleBuffData));

                // Takes the same single buff argument as OnGettingRoleBuff and returns nothing.
                gen_to_be_invoked.OnLosingRoleBuff( _buffData );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnGettingTeamBuff(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Team buffs take two arguments: the team buff data in slot 2 and the teammate
                // role in slot 3.
                IxdeZo.Fight.RoleTeamBuffData _roleTeamBuffData = (IxdeZo.Fight.RoleTeamBuffData)translator.GetObject(L, 2, typeof(IxdeZo.Fight.RoleTeamBuffData));
                IxdeZo.Role.RoleCpt _teammeberRole = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 3, typeof(IxdeZo.Role.RoleCpt));

                // The role is named _teammeberRole, after the C# parameter; it is passed unchanged
                // with the buff data.
                gen_to_be_invoked.OnGettingTeamBuff( _roleTeamBuffData, _teammeberRole );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnLosingTeamBuff(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
            try
            {

                // Same two-argument layout as OnGettingTeamBuff, so the same buff and role pair
                // can be passed to undo it.
                IxdeZo.Fight.RoleTeamBuffData _roleTeamBuffData = (IxdeZo.Fight.RoleTeamBuffData)translator.GetObject(L, 2, typeof(IxdeZo.Fight.RoleTeamBuffData));
                IxdeZo.Role.RoleCpt _teammeberRole = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 3, typeof(IxdeZo.Role.RoleCpt));

                // Void call; Lua receives no results.
                gen_to_be_invoked.OnLosingTeamBuff( _roleTeamBuffData, _teammeberRole );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_Me(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // Static getter: no object is read from slot 1; the current value of
                // RoleDataManager.Me is pushed as the single result.
                translator.Push(L, IxdeZo.Data.RoleDataManager.Me);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            // The return of 1 sits after the try so that it is reached only when the push
            // succeeded; a failure returns through the catch instead.
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_HeroDataLogic(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // For instance getters the object is read inside the try, so a failed lookup also
                // becomes a Lua error.
                IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
                // Pushes the current HeroDataLogic value; reading it from Lua does not change it.
                translator.Push(L, gen_to_be_invoked.HeroDataLogic);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_MonsterDataLogic(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
                // Pushes the current MonsterDataLogic value as the single result.
                translator.Push(L, gen_to_be_invoked.MonsterDataLogic);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_Me(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // A static setter receives the assigned value in slot 1 because no target object
                // is passed; the value is converted with typeof(RoleData) and cast to RoleData
                // before being stored in Me.
                IxdeZo.Data.RoleDataManager.Me = (RoleData)translator.GetObject(L, 1, typeof(RoleData));
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters push nothing, so they return 0.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_HeroDataLogic(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // Instance setters get the object in slot 1 and the new value in slot 2, the
                // layout xLua uses for property assignment.
                IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
                // Assigning nil from Lua stores null in HeroDataLogic, since the converted value
                // is written straight to the member.
                gen_to_be_invoked.HeroDataLogic = (IxdeZo.Data.IRoleHeroDataLogic)translator.GetObject(L, 2, typeof(IxdeZo.Data.IRoleHeroDataLogic));
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_MonsterDataLogic(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                IxdeZo.Data.RoleDataManager gen_to_be_invoked = (IxdeZo.Data.RoleDataManager)translator.FastGetCSObj(L, 1);
                // Same two-slot layout as the HeroDataLogic setter: the object in slot 1, the new
                // MonsterDataLogic value in slot 2.
                gen_to_be_invoked.MonsterDataLogic = (IxdeZo.Data.IRoleMonsterDataLogic)translator.GetObject(L, 2, typeof(IxdeZo.Data.IRoleMonsterDataLogic));
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // No values are pushed, so Lua sees the assignment as finished with no results.
            return 0;
        }

    }
}
