// Stand-in for xLua's XLua.ObjectTranslator (moves C# values to and from a Lua stack) and
// XLua.ObjectTranslatorPool (finds the translator of a Lua state), with the per-project push helpers
// xLua generates for the game's enums and structs (PushIxdeZoData*, PushUnityEngineVector3).
// There is no Lua VM in this build, so every Lua stack is empty: reads find nothing (null or default)
// and pushes go nowhere.
using System;
using System.Collections.Generic;

namespace XLua
{
    public class ObjectTranslator
    {
        /// <summary>The C# object referenced by the userdata at index; none on an empty stack.</summary>
        public object FastGetCSObj(IntPtr L, int index)
        {
            return null;
        }

        /// <summary>The value at index converted to type; none on an empty stack.</summary>
        public object GetObject(IntPtr L, int index, Type type)
        {
            return null;
        }

        public void Get<T>(IntPtr L, int index, out T value)
        {
            object found = GetObject(L, index, typeof(T));
            value = found is T ? (T)found : default(T);
        }

        /// <summary>Whether the value at index can be read as T; an empty slot can be read as nothing.</summary>
        public bool Assignable<T>(IntPtr L, int index)
        {
            return GetObject(L, index, typeof(T)) is T;
        }

        public T GetDelegate<T>(IntPtr L, int index) where T : class
        {
            return GetObject(L, index, typeof(T)) as T;
        }

        /// <summary>The arguments from index to the top of the stack, as an array.</summary>
        public T[] GetParams<T>(IntPtr L, int index)
        {
            int count = Math.Max(0, LuaDLL.Lua.lua_gettop(L) - index + 1);
            T[] result = new T[count];
            for (int i = 0; i < count; i++)
            {
                Get(L, index + i, out result[i]);
            }
            return result;
        }

        public void Push(IntPtr L, object value)
        {
        }

        public void PushUnityEngineVector3(IntPtr L, UnityEngine.Vector3 value)
        {
            Push(L, value);
        }

        // The generated pushers for the game's enums (IxdeZo.Data.SkillType, ...): the stand-in
        // assembly can't name the game's types, so each takes the value it is given.
        public void PushIxdeZoDataSkillType<T>(IntPtr L, T value) where T : struct, Enum
        {
            Push(L, value);
        }

        public void PushIxdeZoDataHeroType<T>(IntPtr L, T value) where T : struct, Enum
        {
            Push(L, value);
        }

        public void PushIxdeZoDataPrivilegeType<T>(IntPtr L, T value) where T : struct, Enum
        {
            Push(L, value);
        }

        public void PushIxdeZoDataJewelType<T>(IntPtr L, T value) where T : struct, Enum
        {
            Push(L, value);
        }

        public void PushIxdeZoDataEquipPos<T>(IntPtr L, T value) where T : struct, Enum
        {
            Push(L, value);
        }

        public void PushIxdeZoDataMatchedHeroType<T>(IntPtr L, T value) where T : struct, Enum
        {
            Push(L, value);
        }

        public void PushIxdeZoDataEquipColor<T>(IntPtr L, T value) where T : struct, Enum
        {
            Push(L, value);
        }
    }

    public class ObjectTranslatorPool
    {
        private static readonly ObjectTranslatorPool instance = new ObjectTranslatorPool();
        private readonly Dictionary<IntPtr, ObjectTranslator> translators = new Dictionary<IntPtr, ObjectTranslator>();

        public static ObjectTranslatorPool Instance
        {
            get { return instance; }
        }

        /// <summary>The translator of the Lua state L (one per state, made on first use).</summary>
        public ObjectTranslator Find(IntPtr L)
        {
            lock (translators)
            {
                ObjectTranslator translator;
                if (!translators.TryGetValue(L, out translator))
                {
                    translator = new ObjectTranslator();
                    translators.Add(L, translator);
                }
                return translator;
            }
        }
    }
}
