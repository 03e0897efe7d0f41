/*
 * Exposes IxdeZo.Data.SecretStageManager to Lua through xLua. __Register fills the instance
 * method, getter and setter tables and the class table, binding each Lua-visible name to one
 * static callback here. When Lua calls a member, its callback looks up the ObjectTranslator for
 * that Lua state, takes the instance from stack slot 1, and converts any further arguments from
 * the following slots. It then calls the same-named C# member and pushes any result back,
 * returning how many values it pushed. Exceptions from the C# side are caught and raised as Lua
 * errors prefixed with "c# exception:". __Register must run for a Lua state before scripts there
 * can use the type.
 */
using RealStatePtr = System.IntPtr;
using LuaAPI = XLua.LuaDLL.Lua;
using System;
using XLua;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static members: the registration entry point plus one callback for the
    /// constructor and for each exposed method, getter and setter, all shaped as lua_CSFunction
    /// (take a Lua state, return the count of values pushed).
    /// </summary>
    public class IxdeZoDataSecretStageManagerWrap
    {
        /// <summary>
        /// Works in two phases that must stay paired and in order: BeginObjectRegister to
        /// EndObjectRegister for instance members, then BeginClassRegister to EndClassRegister for
        /// the class table. The Register calls in between write into tables that the Begin call
        /// left on the Lua stack, chosen by the index constant, so moving a call outside its pair
        /// would target the wrong table.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator is kept per Lua state; static callbacks receive only the state
			// pointer, which is why every callback below repeats this lookup.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The 0, 22, 8, 8 are sizes for the tables about to be built: no extra metamethods, 22
			// methods, 8 getters and 8 setters, matching the Register calls below; keep them in
			// step when members are added or removed.
			Utils.BeginObjectRegister(typeof(IxdeZo.Data.SecretStageManager), L, translator, 0, 22, 8, 8, -1);
			
			
            // Scripts call these with colon syntax, e.g. mgr:InitLocalData(), which places the
            // instance in slot 1 where each method callback reads it; dot syntax would shift every
            // argument down one slot.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitLocalData", _m_InitLocalData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitEventListener", _m_InitEventListener);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitNewHeroData", _m_InitNewHeroData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnServerMessage", _m_OnServerMessage);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "HandlerLoginOrRefresh", _m_HandlerLoginOrRefresh);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetSecretData", _m_ResetSecretData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SelectTeamMate", _m_SelectTeamMate);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ChooseSecret", _m_ChooseSecret);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GoSecretFight", _m_GoSecretFight);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "PendingQuitSecret", _m_PendingQuitSecret);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "QuitSecret", _m_QuitSecret);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCommonReward", _m_GetCommonReward);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAllCommonReward", _m_GetAllCommonReward);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "TryGetIn", _m_TryGetIn);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartSecret", _m_StartSecret);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSomeMonsters", _m_GetSomeMonsters);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSecretBoss", _m_GetSecretBoss);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSecretMonsterClear", _m_OnSecretMonsterClear);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSecretBossClear", _m_OnSecretBossClear);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Save", _m_Save);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Load", _m_Load);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadFromServer", _m_LoadFromServer);
            
			// Getters run when Lua reads a field such as mgr.CurrentMonsterWaves, with the
			// instance in slot 1; each pushes exactly one value.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "AllSecretInfoList", _g_get_AllSecretInfoList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LastTimeSecretInfo", _g_get_LastTimeSecretInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentSecretInfo", _g_get_CurrentSecretInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentMonsterWaves", _g_get_CurrentMonsterWaves);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsResetAvailable", _g_get_IsResetAvailable);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MyTeammate", _g_get_MyTeammate);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentTeamMate", _g_get_CurrentTeamMate);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ShowJumpToReward", _g_get_ShowJumpToReward);
            
			// Setters run on assignment such as mgr.IsResetAvailable = x, with the instance in
			// slot 1 and the new value in slot 2; all eight readable properties are also writable.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "AllSecretInfoList", _s_set_AllSecretInfoList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LastTimeSecretInfo", _s_set_LastTimeSecretInfo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurrentSecretInfo", _s_set_CurrentSecretInfo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurrentMonsterWaves", _s_set_CurrentMonsterWaves);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsResetAvailable", _s_set_IsResetAvailable);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MyTeammate", _s_set_MyTeammate);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurrentTeamMate", _s_set_CurrentTeamMate);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ShowJumpToReward", _s_set_ShowJumpToReward);
            
			
			// The nulls keep the default lookup: no custom indexer or new-indexer, no base type,
			// and no array indexing handlers for this type.
			Utils.EndObjectRegister(typeof(IxdeZo.Data.SecretStageManager), L, translator, null, null,
			    null, null, null);

		    // Sizes the class table for one field and no static getters or setters, and makes
		    // __CreateInstance the handler when Lua calls the class itself, e.g.
		    // SecretStageManager().
		    Utils.BeginClassRegister(typeof(IxdeZo.Data.SecretStageManager), L, __CreateInstance, 1, 0, 0);
			// This is the one class field counted in BeginClassRegister; it lets Lua code get the
			// System.Type back from the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.SecretStageManager));
			
			
		    // Closes the class phase; every class-level Register call has to come before it.
		    Utils.EndClassRegister(typeof(IxdeZo.Data.SecretStageManager), L, translator);
        }

        /// <summary>
        /// Constructor entry. The call arrives through the class table, which sits in slot 1, so a
        /// stack of exactly one value means no user arguments. A call such as SecretStageManager(5)
        /// leaves two values, skips the branch, and ends in the invalid-arguments error below.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    // Only the parameterless constructor is reachable from Lua.
                    IxdeZo.Data.SecretStageManager gen_ret = new IxdeZo.Data.SecretStageManager();
					// Pushes the new instance as a Lua value; the 1 returned tells Lua one result
					// is on the stack.
					translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // The message is the prefix followed by the exception's ToString text, so a Lua
                // pcall around the constructor receives the full C# error as its error value.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count did not match; any other count is rejected
            // rather than ignored.
            return LuaAPI.luaL_error(L, "invalid arguments to IxdeZo.Data.SecretStageManager constructor!");
        }

        
        /// <summary>
        /// The attribute marks the static method as callable from native code, which AOT builds
        /// need before Lua can invoke it. This callback reads only the instance from slot 1, calls
        /// InitLocalData, and returns 0 because nothing is pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitLocalData(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The instance is fetched before the try, so this lookup and cast sit outside the
            // handler that converts exceptions into Lua errors.
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
            
                    gen_to_be_invoked.InitLocalData(  );
                    
                    
                    
                    // Returning 0 means the Lua call yields no values, so local x =
                    // mgr:InitLocalData() leaves x nil.
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as InitLocalData: instance from slot 1, no arguments, no results. Any
        /// exception inside InitEventListener is caught and raised as a Lua error instead of
        /// unwinding through native Lua frames.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitEventListener(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
            
                    gen_to_be_invoked.InitEventListener(  );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// No argument count check is made, so extra Lua arguments after the instance are silently
        /// ignored; only slot 1 is read.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitNewHeroData(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
            
                    gen_to_be_invoked.InitNewHeroData(  );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads two arguments in a fixed order: slot 2 as a string and slot 3 as LitJson.JsonData.
        /// Swapping them on the Lua side sends the wrong values into the two parameters.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnServerMessage(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                // lua_tostring also accepts a Lua number and gives its text form, so 42 arrives as
                // "42"; nil arrives as null.
                string _msg = LuaAPI.lua_tostring(L, 2);
                // The value from slot 3 is converted to JsonData by the translator and then cast,
                // so an object of another C# type in that slot fails the cast and surfaces as a
                // Lua error.
                LitJson.JsonData _data = (LitJson.JsonData)translator.GetObject(L, 3, typeof(LitJson.JsonData));
                
                    gen_to_be_invoked.OnServerMessage( _msg, _data );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes one LitJson.JsonData from slot 2 and returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_HandlerLoginOrRefresh(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                // A missing argument leaves slot 2 empty, so the method receives whatever the
                // translator yields for an absent value rather than an error from this wrapper.
                LitJson.JsonData _data = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                
                    gen_to_be_invoked.HandlerLoginOrRefresh( _data );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// The wrapper does not read IsResetAvailable before calling; any gating on that flag rests
        /// with ResetSecretData itself or with the Lua caller.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ResetSecretData(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
            
                    gen_to_be_invoked.ResetSecretData(  );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes a FriendInfo from slot 2, the same type as the MyTeammate property and not the
        /// TeamPlayerInfo type of CurrentTeamMate.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SelectTeamMate(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                IxdeZo.Data.FriendInfo _info = (IxdeZo.Data.FriendInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.FriendInfo));
                
                    gen_to_be_invoked.SelectTeamMate( _info );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes a TeamSecretInfo from slot 2, the element type of AllSecretInfoList and the type
        /// of CurrentSecretInfo and LastTimeSecretInfo, so Lua can pass an entry read from any of
        /// those.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ChooseSecret(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                IxdeZo.Data.TeamSecretInfo _stage = (IxdeZo.Data.TeamSecretInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.TeamSecretInfo));
                
                    gen_to_be_invoked.ChooseSecret( _stage );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same argument handling as ChooseSecret: one TeamSecretInfo from slot 2, no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GoSecretFight(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                IxdeZo.Data.TeamSecretInfo _stage = (IxdeZo.Data.TeamSecretInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.TeamSecretInfo));
                
                    gen_to_be_invoked.GoSecretFight( _stage );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// No arguments and no results; exceptions become Lua errors.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_PendingQuitSecret(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
            
                    gen_to_be_invoked.PendingQuitSecret(  );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// No arguments and no results; exceptions become Lua errors.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_QuitSecret(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
            
                    gen_to_be_invoked.QuitSecret(  );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes a TeamSecretInfo from slot 2 and returns the method's List of CommonRewardData to
        /// Lua as one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetCommonReward(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                IxdeZo.Data.TeamSecretInfo _stage = (IxdeZo.Data.TeamSecretInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.TeamSecretInfo));
                
                    // The list is pushed through the translator as a C# object, so Lua reaches it
                    // through the List members rather than as a plain Lua array.
                    System.Collections.Generic.List<IxdeZo.Data.CommonRewardData> gen_ret = gen_to_be_invoked.GetCommonReward( _stage );
                    translator.Push(L, gen_ret);
                    
                    
                    // One result, matching the single Push above.
                    return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same argument and result handling as GetCommonReward, calling GetAllCommonReward
        /// instead.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetAllCommonReward(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                IxdeZo.Data.TeamSecretInfo _stage = (IxdeZo.Data.TeamSecretInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.TeamSecretInfo));
                
                    System.Collections.Generic.List<IxdeZo.Data.CommonRewardData> gen_ret = gen_to_be_invoked.GetAllCommonReward( _stage );
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns the bool from TryGetIn as a Lua boolean, so scripts can test it directly, e.g.
        /// if mgr:TryGetIn() then.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_TryGetIn(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                
                    bool gen_ret = gen_to_be_invoked.TryGetIn(  );
                    // lua_pushboolean turns true and false into Lua true and false, which keeps
                    // the result a real boolean in Lua.
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes one TeamSecretInfo from slot 2 and returns nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StartSecret(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                IxdeZo.Data.TeamSecretInfo _stage = (IxdeZo.Data.TeamSecretInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.TeamSecretInfo));
                
                    gen_to_be_invoked.StartSecret( _stage );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// No arguments; the List of MonsterInfo from GetSomeMonsters is pushed as one result.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetSomeMonsters(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                
                    System.Collections.Generic.List<IxdeZo.Data.MonsterInfo> gen_ret = gen_to_be_invoked.GetSomeMonsters(  );
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Also returns a List of MonsterInfo, not a single object, so Lua code must index into it
        /// even when one entry is expected.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetSecretBoss(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                
                    System.Collections.Generic.List<IxdeZo.Data.MonsterInfo> gen_ret = gen_to_be_invoked.GetSecretBoss(  );
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// No arguments and no results; exceptions become Lua errors.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnSecretMonsterClear(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
            
                    gen_to_be_invoked.OnSecretMonsterClear(  );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// No arguments and no results; exceptions become Lua errors.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnSecretBossClear(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
            
                    gen_to_be_invoked.OnSecretBossClear(  );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls Save on the instance; no arguments are passed and nothing comes back to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Save(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
            
                    gen_to_be_invoked.Save(  );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls Load with no arguments; any loaded state is visible to Lua only through the
        /// getters afterwards.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Load(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
            
                    gen_to_be_invoked.Load(  );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes one LitJson.JsonData from slot 2, as HandlerLoginOrRefresh does, and returns
        /// nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LoadFromServer(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
            try {
            
            
                LitJson.JsonData _data = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                
                    gen_to_be_invoked.LoadFromServer( _data );
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Unlike the method callbacks, getters fetch the instance inside the try, so a failed
        /// lookup or cast here is reported as a Lua error as well. The return of 1 after the try
        /// counts the single pushed value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AllSecretInfoList(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
                // Pushes the List of TeamSecretInfo as a C# object, giving Lua access to the same
                // list the property returns at that moment.
                translator.Push(L, gen_to_be_invoked.AllSecretInfoList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the TeamSecretInfo held in LastTimeSecretInfo.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LastTimeSecretInfo(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LastTimeSecretInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the TeamSecretInfo held in CurrentSecretInfo.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentSecretInfo(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CurrentSecretInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// The property is read as an integer and pushed with xlua_pushinteger, so Lua receives an
        /// integer value rather than a C# object.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentMonsterWaves(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.CurrentMonsterWaves);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed with lua_pushboolean, so Lua sees true or false.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsResetAvailable(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsResetAvailable);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the FriendInfo held in MyTeammate.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MyTeammate(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.MyTeammate);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the TeamPlayerInfo held in CurrentTeamMate.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentTeamMate(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CurrentTeamMate);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// The property holds a System.Action; pushing it lets Lua call the delegate as a function.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ShowJumpToReward(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ShowJumpToReward);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Setters return 0 because assignment produces no Lua value. This one converts slot 2 to
        /// List of TeamSecretInfo; a value of another type fails the cast and is reported as a Lua
        /// error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_AllSecretInfoList(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.AllSecretInfoList = (System.Collections.Generic.List<IxdeZo.Data.TeamSecretInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.TeamSecretInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Converts slot 2 to TeamSecretInfo and assigns it to LastTimeSecretInfo.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_LastTimeSecretInfo(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.LastTimeSecretInfo = (IxdeZo.Data.TeamSecretInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.TeamSecretInfo));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Converts slot 2 to TeamSecretInfo and assigns it to CurrentSecretInfo.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CurrentSecretInfo(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CurrentSecretInfo = (IxdeZo.Data.TeamSecretInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.TeamSecretInfo));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Reads slot 2 with xlua_tointeger before storing, so the property always receives an
        /// integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CurrentMonsterWaves(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CurrentMonsterWaves = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Uses Lua truthiness: only nil and false become false; every other value, including 0 and
        /// the empty string, becomes true. For example, mgr.IsResetAvailable = 0 stores true.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_IsResetAvailable(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.IsResetAvailable = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Converts slot 2 to FriendInfo, the same type SelectTeamMate takes.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MyTeammate(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.MyTeammate = (IxdeZo.Data.FriendInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.FriendInfo));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Converts slot 2 to TeamPlayerInfo; this property and MyTeammate have different types, so
        /// a FriendInfo cannot be assigned here.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CurrentTeamMate(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CurrentTeamMate = (IxdeZo.Data.TeamPlayerInfo)translator.GetObject(L, 2, typeof(IxdeZo.Data.TeamPlayerInfo));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Turns a Lua function in slot 2 into a System.Action through the translator, so C# code
        /// can later invoke the Lua function.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ShowJumpToReward(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                IxdeZo.Data.SecretStageManager gen_to_be_invoked = (IxdeZo.Data.SecretStageManager)translator.FastGetCSObj(L, 1);
                // This is a plain property assignment, so the new delegate replaces the stored
                // value instead of being combined with it.
                gen_to_be_invoked.ShowJumpToReward = translator.GetDelegate<System.Action>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
