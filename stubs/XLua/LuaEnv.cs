// Stand-in for xLua's XLua.LuaEnv, XLua.LuaBase and XLua.LuaTable. There is no Lua VM in this build and
// the Lua scripts are not part of it: DoString runs nothing, and the global table is a plain key/value
// table that holds what C# set in it, so lookups of script functions find nothing unless a test set them.
using System;
using System.Collections.Generic;

namespace XLua
{
    public class LuaEnv : IDisposable
    {
        /// <summary>Resolves a script name given to require to its bytes (null when not found).</summary>
        public delegate byte[] CustomLoader(ref string filepath);

        private readonly List<CustomLoader> loaders = new List<CustomLoader>();
        private bool disposed;

        public LuaEnv()
        {
            Global = new LuaTable();
        }

        public LuaTable Global { get; private set; }

        public void AddLoader(CustomLoader loader)
        {
            CheckNotDisposed();
            loaders.Add(loader);
        }

        /// <summary>No Lua VM: the chunk is not run and gives no results.</summary>
        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            CheckNotDisposed();
            return null;
        }

        /// <summary>Per-frame housekeeping of the VM; nothing to collect without one.</summary>
        public void Tick()
        {
            CheckNotDisposed();
        }

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            loaders.Clear();
            Global.Dispose();
            disposed = true;
        }

        private void CheckNotDisposed()
        {
            if (disposed)
            {
                throw new ObjectDisposedException("LuaEnv");
            }
        }
    }

    /// <summary>A reference to a value living in a Lua state.</summary>
    public abstract class LuaBase : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    /// <summary>
    /// A Lua table as a dictionary. Get/GetInPath give the value set under the key (or dotted path of
    /// nested tables), converted to the asked type like xLua does for a C# caller: a function (delegate)
    /// binds to any delegate type of the same signature, a number to any numeric type; otherwise default.
    /// </summary>
    public class LuaTable : LuaBase
    {
        private readonly Dictionary<object, object> values = new Dictionary<object, object>();

        public T Get<T>(string key)
        {
            object value;
            values.TryGetValue(key, out value);
            return Convert<T>(value);
        }

        public T GetInPath<T>(string path)
        {
            object value = this;
            foreach (string key in path.Split('.'))
            {
                LuaTable table = value as LuaTable;
                if (table == null || !table.values.TryGetValue(key, out value))
                {
                    return default(T);
                }
            }
            return Convert<T>(value);
        }

        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            if (value == null)
            {
                values.Remove(key);   // assigning nil removes the field
            }
            else
            {
                values[key] = value;
            }
        }

        /// <summary>Sets a dotted path, making the missing intermediate tables.</summary>
        public void SetInPath<T>(string path, T value)
        {
            string[] keys = path.Split('.');
            LuaTable table = this;
            for (int i = 0; i < keys.Length - 1; i++)
            {
                object next;
                if (!table.values.TryGetValue(keys[i], out next) || !(next is LuaTable))
                {
                    next = new LuaTable();
                    table.values[keys[i]] = next;
                }
                table = (LuaTable)next;
            }
            table.Set(keys[keys.Length - 1], value);
        }

        public override void Dispose()
        {
            values.Clear();
        }

        private static T Convert<T>(object value)
        {
            if (value == null)
            {
                return default(T);
            }
            if (value is T)
            {
                return (T)value;
            }
            Delegate function = value as Delegate;
            if (function != null && typeof(Delegate).IsAssignableFrom(typeof(T)))
            {
                Delegate bound = Delegate.CreateDelegate(typeof(T), function.Target, function.Method, false);
                return bound == null ? default(T) : (T)(object)bound;
            }
            if (value is IConvertible && typeof(T).IsPrimitive)
            {
                return (T)System.Convert.ChangeType(value, typeof(T));
            }
            return default(T);
        }
    }
}
