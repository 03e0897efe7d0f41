#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using UnityEngine;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using UnityEngine;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using XLua;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    public class IxdeZoRoleRoleManagerWrap 
    {
        
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(IxdeZo.Role.RoleManager);
			Utils.BeginObjectRegister(type, L, translator, 0, 27, 2, 0, -1);
			
			
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Reset", _m_Reset);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreateRole", _m_CreateRole);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RecycleRole", _m_RecycleRole);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateRole", _m_UpdateRole);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreatePet", _m_CreatePet);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RecyclePet", _m_RecyclePet);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "MainHero", _m_MainHero);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetHero", _m_GetHero);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetFollowHeros", _m_GetFollowHeros);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRole", _m_GetRole);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "HasEnemyInRange", _m_HasEnemyInRange);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "HasEnemyInThisBlock", _m_HasEnemyInThisBlock);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GenPosAroundRole", _m_GenPosAroundRole);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GenPosBehindRole", _m_GenPosBehindRole);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GenNormalizedPosBehindRole", _m_GenNormalizedPosBehindRole);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RolesInBlock", _m_RolesInBlock);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAllEnemy", _m_GetAllEnemy);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAllTeamMate", _m_GetAllTeamMate);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetEnemyRoleList", _m_GetEnemyRoleList);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPlayerRoleList", _m_GetPlayerRoleList);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "FriendHeroes", _m_FriendHeroes);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AllHeroes", _m_AllHeroes);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "MyHero", _m_MyHero);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AllHero", _m_AllHero);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "FollowHeros", _m_FollowHeros);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Monsters", _m_Monsters);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Roles", _m_Roles);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Me", _g_get_Me);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AllRoles", _g_get_AllRoles);
            
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Role.RoleManager));
			
			
			Utils.EndClassRegister(type, L, translator);
        }
        
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    IxdeZo.Role.RoleManager gen_ret = new IxdeZo.Role.RoleManager();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Role.RoleManager constructor!");
            
        }
        
		
        
		
        
        
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_Reset(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    gen_to_be_invoked.Reset(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_CreateRole(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
			int gen_param_count = LuaAPI.lua_gettop(L);
            
		    try {
            
                if(gen_param_count == 3&& translator.Assignable<IxdeZo.DataInterface.IRoleBehaviorData>(L, 2)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3)) 
                {
                    IxdeZo.DataInterface.IRoleBehaviorData _behaviorData = (IxdeZo.DataInterface.IRoleBehaviorData)translator.GetObject(L, 2, typeof(IxdeZo.DataInterface.IRoleBehaviorData));
                    bool _isLocalPlayer = LuaAPI.lua_toboolean(L, 3);
                    
                    UnityEngine.GameObject gen_ret = gen_to_be_invoked.CreateRole( _behaviorData, _isLocalPlayer );
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& translator.Assignable<IxdeZo.DataInterface.IRoleBehaviorData>(L, 2)) 
                {
                    IxdeZo.DataInterface.IRoleBehaviorData _behaviorData = (IxdeZo.DataInterface.IRoleBehaviorData)translator.GetObject(L, 2, typeof(IxdeZo.DataInterface.IRoleBehaviorData));
                    
                    UnityEngine.GameObject gen_ret = gen_to_be_invoked.CreateRole( _behaviorData );
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Role.RoleManager.CreateRole!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_RecycleRole(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    IxdeZo.Role.RoleCpt _roleCpt = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.RoleCpt));
                    
                    gen_to_be_invoked.RecycleRole( _roleCpt );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_UpdateRole(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    IxdeZo.DataInterface.IRoleData _roleData = (IxdeZo.DataInterface.IRoleData)translator.GetObject(L, 2, typeof(IxdeZo.DataInterface.IRoleData));
                    
                    gen_to_be_invoked.UpdateRole( _roleData );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_CreatePet(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    IxdeZo.DataInterface.IPetData _petData = (IxdeZo.DataInterface.IPetData)translator.GetObject(L, 2, typeof(IxdeZo.DataInterface.IPetData));
                    IxdeZo.Role.RoleCpt _master = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 3, typeof(IxdeZo.Role.RoleCpt));
                    
                    UnityEngine.GameObject gen_ret = gen_to_be_invoked.CreatePet( _petData, _master );
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_RecyclePet(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    IxdeZo.Role.PetCpt _petCpt = (IxdeZo.Role.PetCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.PetCpt));
                    
                    gen_to_be_invoked.RecyclePet( _petCpt );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_MainHero(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    
                    IxdeZo.Role.Hero gen_ret = gen_to_be_invoked.MainHero(  );
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GetHero(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    
                    IxdeZo.Role.Hero gen_ret = gen_to_be_invoked.GetHero(  );
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GetFollowHeros(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    
                    System.Collections.Generic.List<IxdeZo.Role.Hero> gen_ret = gen_to_be_invoked.GetFollowHeros(  );
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GetRole(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    IxdeZo.DataInterface.IRoleBehaviorData _data = (IxdeZo.DataInterface.IRoleBehaviorData)translator.GetObject(L, 2, typeof(IxdeZo.DataInterface.IRoleBehaviorData));
                    
                        IxdeZo.Role.RoleCpt gen_ret = gen_to_be_invoked.GetRole( _data );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_HasEnemyInRange(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
			int gen_param_count = LuaAPI.lua_gettop(L);
            
		    try {
            
                if(gen_param_count == 4&& translator.Assignable<IxdeZo.Role.RoleCpt>(L, 2)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)) 
                {
                    IxdeZo.Role.RoleCpt _roleCpt = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.RoleCpt));
                    float _range = (float)LuaAPI.lua_tonumber(L, 3);
                    System.Collections.Generic.List<IxdeZo.Role.RoleCpt> _roles;
                    bool _includePet = LuaAPI.lua_toboolean(L, 4);
                    
                    bool gen_ret = gen_to_be_invoked.HasEnemyInRange( _roleCpt, _range, out _roles, _includePet );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    translator.Push(L, _roles);
                        
                    
                    
                    
                    return 2;
                }
                if(gen_param_count == 3&& translator.Assignable<IxdeZo.Role.RoleCpt>(L, 2)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)) 
                {
                    IxdeZo.Role.RoleCpt _roleCpt = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.RoleCpt));
                    float _range = (float)LuaAPI.lua_tonumber(L, 3);
                    System.Collections.Generic.List<IxdeZo.Role.RoleCpt> _roles;
                    
                    bool gen_ret = gen_to_be_invoked.HasEnemyInRange( _roleCpt, _range, out _roles );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    translator.Push(L, _roles);
                        
                    
                    
                    
                    return 2;
                }
                if(gen_param_count == 5&& translator.Assignable<IxdeZo.Role.RoleCpt>(L, 2)&& translator.Assignable<UnityEngine.Vector3>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 5)) 
                {
                    IxdeZo.Role.RoleCpt _roleCpt = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.RoleCpt));
                    UnityEngine.Vector3 _pos;translator.Get(L, 3, out _pos);
                    float _range = (float)LuaAPI.lua_tonumber(L, 4);
                    System.Collections.Generic.List<IxdeZo.Role.RoleCpt> _roles;
                    bool _includePet = LuaAPI.lua_toboolean(L, 5);
                    
                    bool gen_ret = gen_to_be_invoked.HasEnemyInRange( _roleCpt, _pos, _range, out _roles, _includePet );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    translator.Push(L, _roles);
                        
                    
                    
                    
                    return 2;
                }
                if(gen_param_count == 4&& translator.Assignable<IxdeZo.Role.RoleCpt>(L, 2)&& translator.Assignable<UnityEngine.Vector3>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)) 
                {
                    IxdeZo.Role.RoleCpt _roleCpt = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.RoleCpt));
                    UnityEngine.Vector3 _pos;translator.Get(L, 3, out _pos);
                    float _range = (float)LuaAPI.lua_tonumber(L, 4);
                    System.Collections.Generic.List<IxdeZo.Role.RoleCpt> _roles;
                    
                    bool gen_ret = gen_to_be_invoked.HasEnemyInRange( _roleCpt, _pos, _range, out _roles );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    translator.Push(L, _roles);
                        
                    
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Role.RoleManager.HasEnemyInRange!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_HasEnemyInThisBlock(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
			int gen_param_count = LuaAPI.lua_gettop(L);
            
		    try {
            
                if(gen_param_count == 2&& translator.Assignable<IxdeZo.Role.RoleCpt>(L, 2)) 
                {
                    IxdeZo.Role.RoleCpt _roleCpt = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.RoleCpt));
                    
                    bool gen_ret = gen_to_be_invoked.HasEnemyInThisBlock( _roleCpt );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& translator.Assignable<IxdeZo.Role.RoleCpt>(L, 2)) 
                {
                    IxdeZo.Role.RoleCpt _roleCpt = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.RoleCpt));
                    System.Collections.Generic.List<IxdeZo.Role.RoleCpt> _roles;
                    
                    bool gen_ret = gen_to_be_invoked.HasEnemyInThisBlock( _roleCpt, out _roles );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    translator.Push(L, _roles);
                        
                    
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Role.RoleManager.HasEnemyInThisBlock!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GenPosAroundRole(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    IxdeZo.Role.RoleCpt _roleCpt = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.RoleCpt));
                    float _range = (float)LuaAPI.lua_tonumber(L, 3);
                    int _ctPos = LuaAPI.xlua_tointeger(L, 4);
                    
                    System.Collections.Generic.List<UnityEngine.Vector3> gen_ret = gen_to_be_invoked.GenPosAroundRole( _roleCpt, _range, _ctPos );
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GenPosBehindRole(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    IxdeZo.Role.RoleCpt _roleCpt = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.RoleCpt));
                    float _distance = (float)LuaAPI.lua_tonumber(L, 3);
                    int _ctPos = LuaAPI.xlua_tointeger(L, 4);
                    
                    System.Collections.Generic.List<UnityEngine.Vector3> gen_ret = gen_to_be_invoked.GenPosBehindRole( _roleCpt, _distance, _ctPos );
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GenNormalizedPosBehindRole(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    IxdeZo.Role.RoleCpt _roleCpt = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.RoleCpt));
                    int _ctPos = LuaAPI.xlua_tointeger(L, 3);
                    
                    System.Collections.Generic.List<UnityEngine.Vector3> gen_ret = gen_to_be_invoked.GenNormalizedPosBehindRole( _roleCpt, _ctPos );
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_RolesInBlock(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    int _blockId = LuaAPI.xlua_tointeger(L, 2);
                    
                        System.Collections.Generic.IEnumerable<IxdeZo.Role.RoleCpt> gen_ret = gen_to_be_invoked.RolesInBlock( _blockId );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GetAllEnemy(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    IxdeZo.Role.RoleCpt _roleCpt = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.RoleCpt));
                    
                    System.Collections.Generic.List<IxdeZo.Role.RoleCpt> gen_ret = gen_to_be_invoked.GetAllEnemy( _roleCpt );
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GetAllTeamMate(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    IxdeZo.Role.RoleCpt _roleCpt = (IxdeZo.Role.RoleCpt)translator.GetObject(L, 2, typeof(IxdeZo.Role.RoleCpt));
                    
                    System.Collections.Generic.List<IxdeZo.Role.RoleCpt> gen_ret = gen_to_be_invoked.GetAllTeamMate( _roleCpt );
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GetEnemyRoleList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    
                    System.Collections.Generic.List<IxdeZo.Role.RoleCpt> gen_ret = gen_to_be_invoked.GetEnemyRoleList(  );
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GetPlayerRoleList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    
                    System.Collections.Generic.List<IxdeZo.Role.RoleCpt> gen_ret = gen_to_be_invoked.GetPlayerRoleList(  );
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_FriendHeroes(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    
                        System.Collections.Generic.List<IxdeZo.Role.Hero> gen_ret = gen_to_be_invoked.FriendHeroes(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_AllHeroes(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    
                        System.Collections.Generic.List<IxdeZo.Role.Hero> gen_ret = gen_to_be_invoked.AllHeroes(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_MyHero(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    
                    IxdeZo.Role.Hero gen_ret = gen_to_be_invoked.MyHero(  );
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_AllHero(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    
                        System.Collections.Generic.IEnumerable<IxdeZo.Role.Hero> gen_ret = gen_to_be_invoked.AllHero(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_FollowHeros(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    
                        System.Collections.Generic.IEnumerable<IxdeZo.Role.Hero> gen_ret = gen_to_be_invoked.FollowHeros(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_Monsters(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    
                        System.Collections.Generic.IEnumerable<IxdeZo.Role.Monster> gen_ret = gen_to_be_invoked.Monsters(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_Roles(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
            
		    try {
            
                
                {
                    
                        System.Collections.Generic.IEnumerable<IxdeZo.Role.RoleCpt> gen_ret = gen_to_be_invoked.Roles(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_Me(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Me);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_AllRoles(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                IxdeZo.Role.RoleManager gen_to_be_invoked = (IxdeZo.Role.RoleManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AllRoles);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
    }
}
