/*
 * Extension methods that give Lua scripts one-call access to Hashtable lookups, anti-cheat
 * ObscuredInt values and LitJson JsonData fields.
 */
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.Data;
using XLua;
using LitJson;
using Extension = IxdeZo.Data.Extensions;

namespace IxdeZo.Lua {
    [LuaCallCSharp(GenFlag.No)]
    public static class LuaCallExtension {
        //Hashtable扩展属性
        public static object TryGetValue(this Hashtable hash, object key) {
            if (hash.ContainsKey(key))
                return hash[key];
            else
                return null;
        }

        //ObscuredInt 扩展属性
        public static int ToInt(this ObscuredInt obsInt) {
            // Relies on ObscuredInt's implicit conversion to a plain int.
            return obsInt;
        }

        //ObscuredInt 扩展属性
        public static ObscuredInt ToNewObscuredInt (this ObscuredInt obsInt, int newInt) {
            // The result comes only from newInt, converted implicitly into a fresh ObscuredInt.
            ObscuredInt obsTemp = newInt;
            return obsTemp;
        }

        //JsonData扩展属性
        public static string GetString(this JsonData data, string key) {
            return data[key].ToString();
        }

        public static float GetFloat(this JsonData data, string key) {
            // The conversion from the JSON entry to a number is left to the shared Extensions
            // helpers, and GetInt does the same.
            return Extension.ToFloat(data[key]);
        }

        public static int GetInt(this JsonData data, string key) {
            return Extension.ToInt(data[key]);
        }

        public static bool GetBoolean(this JsonData data, string key) {
            // This is an explicit LitJson cast, so the entry must hold a JSON boolean.
            return (bool) data[key];
        }
    }
}
