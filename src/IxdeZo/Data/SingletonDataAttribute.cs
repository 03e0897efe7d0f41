/*
 * Marks a method for LocalDataManager's registry: Type names its group, and BaseDatas lists the
 * "Class.Method" entries to run before it.
 */
using System;
using UnityEngine;

namespace IxdeZo.Data
{
    [AttributeUsage(AttributeTargets.Method)]

    public class SingletonDataAttribute : Attribute
    {
        public readonly string Type;
        public readonly string[] BaseDatas;

        public SingletonDataAttribute(string type, params string[] baseList)
        {
            Type = type;
            BaseDatas = baseList;
        }
    }
}
