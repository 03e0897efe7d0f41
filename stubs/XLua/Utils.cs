// Stand-in for xLua's XLua.Utils registration helpers, which the generated wrappers
// (src/XLua/CSObjectWrap/*Wrap.cs) call to build a type's Lua tables. With no Lua VM the tables are not
// built; each registration is recorded per type instead (Utils.Registrations): the object side
// (metamethods, methods, getters, setters) between Begin/EndObjectRegister, the class side (class
// fields and functions, static getters, static setters, the constructor) between Begin/EndClassRegister.
using System;
using System.Collections.Generic;
using XLua.LuaDLL;

namespace XLua
{
    public static class Utils
    {
        // Stack offsets of the tables a Begin*Register leaves on top of the stack.
        public const int OBJ_META_IDX = -4;
        public const int METHOD_IDX = -3;
        public const int GETTER_IDX = -2;
        public const int SETTER_IDX = -1;
        public const int CLS_IDX = -4;
        public const int CLS_META_IDX = -3;
        public const int CLS_GETTER_IDX = -2;
        public const int CLS_SETTER_IDX = -1;

        /// <summary>What a wrapper registered for one type.</summary>
        public class TypeRegistration
        {
            public TypeRegistration(Type type)
            {
                Type = type;
            }

            public Type Type { get; private set; }
            public lua_CSFunction Creator { get; internal set; }
            public readonly Dictionary<string, lua_CSFunction> MetaMethods = new Dictionary<string, lua_CSFunction>();
            public readonly Dictionary<string, lua_CSFunction> Methods = new Dictionary<string, lua_CSFunction>();
            public readonly Dictionary<string, lua_CSFunction> Getters = new Dictionary<string, lua_CSFunction>();
            public readonly Dictionary<string, lua_CSFunction> Setters = new Dictionary<string, lua_CSFunction>();
            public readonly Dictionary<string, object> ClassFields = new Dictionary<string, object>();
            public readonly Dictionary<string, lua_CSFunction> StaticGetters = new Dictionary<string, lua_CSFunction>();
            public readonly Dictionary<string, lua_CSFunction> StaticSetters = new Dictionary<string, lua_CSFunction>();
        }

        private class OpenRegistration
        {
            public TypeRegistration Target;
            public bool ClassSide;
        }

        private static readonly Dictionary<Type, TypeRegistration> registrations = new Dictionary<Type, TypeRegistration>();
        private static readonly Dictionary<IntPtr, OpenRegistration> open = new Dictionary<IntPtr, OpenRegistration>();

        public static IReadOnlyDictionary<Type, TypeRegistration> Registrations
        {
            get { return registrations; }
        }

        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count,
            int getter_count, int setter_count, int type_id = -1)
        {
            Open(type, L, false);
        }

        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, lua_CSFunction csIndexer,
            lua_CSFunction csNewIndexer, Type base_type, lua_CSFunction arrayIndexer, lua_CSFunction arrayNewIndexer)
        {
            Close(type, L, false);
        }

        public static void BeginClassRegister(Type type, IntPtr L, lua_CSFunction creator, int class_field_count,
            int static_getter_count, int static_setter_count)
        {
            Open(type, L, true).Creator = creator;
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            Close(type, L, true);
        }

        /// <summary>Registers func under name in the table at idx of the registration open on L.</summary>
        public static void RegisterFunc(IntPtr L, int idx, string name, lua_CSFunction func)
        {
            OpenRegistration current = Current(L, name);
            TypeRegistration target = current.Target;
            Dictionary<string, lua_CSFunction> table;
            if (current.ClassSide)
            {
                table = idx == CLS_GETTER_IDX ? target.StaticGetters : idx == CLS_SETTER_IDX ? target.StaticSetters : null;
                if (table == null)
                {
                    // Unlike xLua, where idx picks the table that receives the function, this stub
                    // records in ClassFields any class-side idx other than the two static accessor
                    // slots, including the class metatable slot.
                    target.ClassFields[name] = func;   // class functions live in the class table
                    return;
                }
            }
            else
            {
                table = idx == METHOD_IDX ? target.Methods : idx == GETTER_IDX ? target.Getters
                    : idx == SETTER_IDX ? target.Setters : target.MetaMethods;
            }
            table[name] = func;
        }

        /// <summary>Puts obj under name in the class table of the registration open on L.</summary>
        public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj)
        {
            // This stub ignores idx and always puts obj in ClassFields, whereas xLua pushes obj
            // and sets it in whatever table sits at idx.
            Current(L, name).Target.ClassFields[name] = obj;
        }

        private static TypeRegistration Open(Type type, IntPtr L, bool classSide)
        {
            lock (registrations)
            {
                TypeRegistration target;
                if (!registrations.TryGetValue(type, out target))
                {
                    target = new TypeRegistration(type);
                    registrations.Add(type, target);
                }
                open[L] = new OpenRegistration { Target = target, ClassSide = classSide };
                return target;
            }
        }

        private static void Close(Type type, IntPtr L, bool classSide)
        {
            lock (registrations)
            {
                OpenRegistration current;
                if (!open.TryGetValue(L, out current) || current.Target.Type != type || current.ClassSide != classSide)
                {
                    // xLua itself does not check that an End matches a Begin. This stub throws on
                    // an End that is mismatched or never opened, and Current throws the same way
                    // for registrations made outside any Begin.
                    throw new InvalidOperationException("End" + (classSide ? "Class" : "Object") + "Register(" + type
                        + ") without its Begin" + (classSide ? "Class" : "Object") + "Register");
                }
                open.Remove(L);
            }
        }

        private static OpenRegistration Current(IntPtr L, string name)
        {
            lock (registrations)
            {
                OpenRegistration current;
                if (!open.TryGetValue(L, out current))
                {
                    throw new InvalidOperationException("registering " + name + " outside a Begin*Register");
                }
                return current;
            }
        }
    }
}
