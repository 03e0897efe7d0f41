/*
 * Gives Lua access to the static helpers of FensaVel.UI.MMUIHelper through xLua. __Register leaves
 * the instance metatable empty and puts all ten helpers plus UnderlyingSystemType on the class
 * table. Lua therefore calls them with dot syntax, and their arguments start at stack slot 1 with
 * no receiver. Each wrapper converts Lua values to C# arguments, calls the helper, pushes any
 * result and returns the number of values pushed. RGB2Hex and SetLayer choose among overloads by
 * argument count and Lua type; the other wrappers convert their slots without checking types
 * first. C# exceptions thrown inside the try blocks surface in Lua as errors that carry the
 * exception text.
 */
using System;
using XLua;
using UnityEngine.UI;
using DG.Tweening;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class FensaVelUIMMUIHelperWrap
    {
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// Zero metamethods, methods, getters and setters: an MMUIHelper instance created from
			// Lua exposes no members of its own.
			Utils.BeginObjectRegister(typeof(FensaVel.UI.MMUIHelper), L, translator, 0, 0, 0, 0, -1);
			
			Utils.EndObjectRegister(typeof(FensaVel.UI.MMUIHelper), L, translator, null, null, 
			    null, null, null);

            // The eleven class fields cover the ten functions registered below plus
            // UnderlyingSystemType.
            Utils.BeginClassRegister(typeof(FensaVel.UI.MMUIHelper), L, __CreateInstance, 11, 0, 0);
			// CLS_IDX places these functions on the class table, so Lua writes
			// MMUIHelper.Hash(...) instead of making colon calls on an instance.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Hash", _m_Hash_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RGB2Hex", _m_RGB2Hex_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "BuildString", _m_BuildString_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "SetLayer", _m_SetLayer_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "FindDeepChild", _m_FindDeepChild_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetChild", _m_GetChild_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "AddChildToTarget", _m_AddChildToTarget_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "DestroyAllChildren", _m_DestroyAllChildren_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetSNDisplay", _m_GetSNDisplay_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetRecoverString", _m_GetRecoverString_xlua_st_);
            
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(FensaVel.UI.MMUIHelper));
			
			
			Utils.EndClassRegister(typeof(FensaVel.UI.MMUIHelper), L, translator);
        }

		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
				// When Lua calls the class with no arguments, the class table is the single stack
				// value. Passing any arguments changes the count, and the call ends in the
				// invalid-arguments error.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					FensaVel.UI.MMUIHelper gen_ret = new FensaVel.UI.MMUIHelper();
					translator.Push(L, gen_ret);
                    
					return 1;
				}
				
			}
			catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to FensaVel.UI.MMUIHelper constructor!");
            
        }
        
		
        
		
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Hash_xlua_st_(System.IntPtr L)
        {
            
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
            
                {
                    // GetParams gathers every value from slot 1 to the top of the stack into one
                    // array, so Lua may pass any number of arguments. For example,
                    // MMUIHelper.Hash(a, b, c) produces a three-element array.
                    System.Object[] _objs = translator.GetParams<System.Object>(L, 1);
                    
                    
                    System.Collections.Hashtable gen_ret = FensaVel.UI.MMUIHelper.Hash( _objs );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e.ToString());
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RGB2Hex_xlua_st_(System.IntPtr L)
        {
            
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The argument count is read once before the overload checks, so each branch tests
            // against the same value.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                // Three Lua numbers select the integer overload, so MMUIHelper.RGB2Hex(255, 128,
                // 0) lands here. Three numbers followed by a fourth argument match neither branch.
                if(gen_param_count == 3&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) 
                {
                    int _r = LuaAPI.xlua_tointeger(L, 1);
                    int _g = LuaAPI.xlua_tointeger(L, 2);
                    int _b = LuaAPI.xlua_tointeger(L, 3);
                    
                    string gen_ret = FensaVel.UI.MMUIHelper.RGB2Hex( _r, _g, _b );
                    LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                // A single argument assignable to UnityEngine.Color selects the Color overload.
                // translator.Get fills the struct through an out parameter.
                if(gen_param_count == 1&& translator.Assignable<UnityEngine.Color>(L, 1)) 
                {
                    UnityEngine.Color _color;translator.Get(L, 1, out _color);
                    
                    string gen_ret = FensaVel.UI.MMUIHelper.RGB2Hex( _color );
                    LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e.ToString());
            }
            
            // Reached when neither overload matched, for example with two numbers or a single
            // string; it raises a Lua error that names the method.
            return LuaAPI.luaL_error(L, "invalid arguments to FensaVel.UI.MMUIHelper.RGB2Hex!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BuildString_xlua_st_(System.IntPtr L)
        {
            
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
            
                {
                    System.Object[] args = translator.GetParams<System.Object>(L, 1);
                    
                    
                    string gen_ret = FensaVel.UI.MMUIHelper.BuildString( args );
                    LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e.ToString());
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetLayer_xlua_st_(System.IntPtr L)
        {
            
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                // The numeric check comes first, so a Lua number picks the int overload. A numeric
                // string such as "5" has Lua type string and goes to the name overload instead.
                if(gen_param_count == 2&& translator.Assignable<UnityEngine.GameObject>(L, 1)&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) 
                {
                    UnityEngine.GameObject _obj = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    int _newLayer = LuaAPI.xlua_tointeger(L, 2);
                    
                    FensaVel.UI.MMUIHelper.SetLayer( _obj, _newLayer );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 2&& translator.Assignable<UnityEngine.GameObject>(L, 1)) 
                {
                    // Nil is accepted alongside strings, so SetLayer(obj, nil) reaches the name
                    // overload with whatever lua_tostring yields for nil.
                    if(LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)
                    {
                        UnityEngine.GameObject _obj = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                        string _newLayerName = LuaAPI.lua_tostring(L, 2);
                        
                        FensaVel.UI.MMUIHelper.SetLayer( _obj, _newLayerName );
                        
                        
                        
                        return 0;
                    }
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e.ToString());
            }
            
            // Raised when the count is not two, when the first argument is not a GameObject, or
            // when the second argument is not a number, a string or nil.
            return LuaAPI.luaL_error(L, "invalid arguments to FensaVel.UI.MMUIHelper.SetLayer!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_FindDeepChild_xlua_st_(System.IntPtr L)
        {
            
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
            
                {
                    // No type check runs before these conversions. If slot 1 holds an object of
                    // another type, the cast to GameObject throws, and the catch reports the
                    // failure to Lua.
                    UnityEngine.GameObject parent = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    string name = LuaAPI.lua_tostring(L, 2);
                    
                    UnityEngine.Transform gen_ret = FensaVel.UI.MMUIHelper.FindDeepChild( parent, name );
                    // The Transform that the helper finds is pushed as the single return value.
                    translator.Push(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e.ToString());
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetChild_xlua_st_(System.IntPtr L)
        {
            
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
            
                {
                    // Same conversion as FindDeepChild: the parent comes from slot 1 and the child
                    // name from slot 2, with no overload or type checks.
                    UnityEngine.GameObject parent = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    string name = LuaAPI.lua_tostring(L, 2);
                    
                    UnityEngine.Transform gen_ret = FensaVel.UI.MMUIHelper.GetChild( parent, name );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e.ToString());
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddChildToTarget_xlua_st_(System.IntPtr L)
        {
            
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
            
                {
                    // Slot order matters: the first Lua argument becomes the helper's first
                    // parameter and the second becomes the target, as in
                    // AddChildToTarget(transform, target).
                    UnityEngine.Transform _transform = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
                    UnityEngine.Transform target = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    
                    FensaVel.UI.MMUIHelper.AddChildToTarget( _transform, target );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e.ToString());
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DestroyAllChildren_xlua_st_(System.IntPtr L)
        {
            
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
            
                {
                    // The only argument is converted to a Transform. The helper returns nothing,
                    // so the wrapper returns 0.
                    UnityEngine.Transform _transform = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
                    
                    FensaVel.UI.MMUIHelper.DestroyAllChildren( _transform );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e.ToString());
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetSNDisplay_xlua_st_(System.IntPtr L)
        {
            
            // No ObjectTranslator is fetched here, because a number argument and a string result
            // are converted directly by LuaAPI.
            try {
            
                {
                    // lua_tonumber yields a double that is narrowed to float for the helper, so a
                    // Lua 2.5 arrives as 2.5f.
                    float index = (float)LuaAPI.lua_tonumber(L, 1);
                    
                    string gen_ret = FensaVel.UI.MMUIHelper.GetSNDisplay( index );
                    LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e.ToString());
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetRecoverString_xlua_st_(System.IntPtr L)
        {
            
            try {
            
                {
                    // xlua_tointeger reads slot 1 as an int for the helper, and the string result
                    // is pushed back as one return value.
                    int index = LuaAPI.xlua_tointeger(L, 1);
                    
                    string gen_ret = FensaVel.UI.MMUIHelper.GetRecoverString( index );
                    LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e.ToString());
            }
        }
        
		
		
		
		
    }
}
