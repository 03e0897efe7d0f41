// Stand-in for com.alriro.lib.core's PrefabAttribute (the prefab a map object is built from, read by the
// game's PrefabBuilder) and ExecutionOrderAttribute (a script's update order; the engine stand-in keeps
// creation order).
using System;

namespace com.alriro.lib.core
{
    [AttributeUsage(AttributeTargets.Class)]
    public class PrefabAttribute : Attribute
    {
        public PrefabAttribute(string name, string folder)
        {
            Name = name;
            Folder = folder;
        }

        public string Name { get; private set; }
        public string Folder { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecutionOrderAttribute : Attribute
    {
        public ExecutionOrderAttribute(int order)
        {
            Order = order;
        }

        public int Order { get; private set; }
    }
}
