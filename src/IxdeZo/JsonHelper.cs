/*
 * Turns the project's save objects into JSON text and back with LitJson. Serialize walks an object
 * by reflection through ToJsonData into a JsonData tree, with FloatToDouble keeping floats short.
 * Deserialize hands most text to JsonMapper, whose readers for the obscured types the static
 * constructor registers first; bare scalars are wrapped in an array, and classes without a
 * parameterless constructor are filled field by field through FieldValue. JsonToClasses never
 * returns null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;

namespace IxdeZo
{
    /// <summary>
    /// JSON text of the project's [Serializable] save classes through LitJson. An object is written
    /// as its public instance fields and readable properties (static ones, such as a singleton's
    /// Instance, are left out); the obscured value types as the plain values they hide. Reading back
    /// goes through JsonMapper.
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// LitJson reads a whole number as int or long by its size and a fraction as double, so
        /// each obscured target gets an importer for every kind it may meet: a float saved as 5
        /// comes back as an int.
        /// </summary>
        static JsonHelper()
        {
            JsonMapper.RegisterImporter<int, ObscuredInt>(v => v);
            JsonMapper.RegisterImporter<long, ObscuredInt>(v => (int)v);

            JsonMapper.RegisterImporter<double, ObscuredFloat>(v => (float)v);
            JsonMapper.RegisterImporter<int, ObscuredFloat>(v => (float)v);
            JsonMapper.RegisterImporter<long, ObscuredFloat>(v => (float)v);

            JsonMapper.RegisterImporter<double, ObscuredDouble>(v => v);
            JsonMapper.RegisterImporter<int, ObscuredDouble>(v => (double)v);
            JsonMapper.RegisterImporter<long, ObscuredDouble>(v => (double)v);

            JsonMapper.RegisterImporter<bool, ObscuredBool>(v => v);
        }

        /// <summary>
        /// The root is depth 0, so a reference cycle ends in a JsonException instead of recursing
        /// until the stack overflows.
        /// </summary>
        private const int MaxDepth = 64;

        public static string Serialize(object obj)
        {
            JsonData data = ToJsonData(obj, 0);
            return data == null ? "null" : data.ToJson();
        }

        private static JsonData ToJsonData(object obj, int depth)
        {
            if (depth > MaxDepth)
            {
                throw new JsonException("JsonHelper: object nesting too deep (a cycle?) at " + obj.GetType());
            }
            if (obj == null)
            {
                return null;
            }
            JsonData json = obj as JsonData;
            if (json != null)
            {
                return json;
            }
            if (obj is string) return new JsonData((string)obj);
            if (obj is bool) return new JsonData((bool)obj);
            if (obj is int) return new JsonData((int)obj);
            if (obj is long) return new JsonData((long)obj);
            if (obj is double) return new JsonData((double)obj);
            // A float is written through its shortest text, so 0.1f is stored as 0.1.
            if (obj is float) return new JsonData(FloatToDouble((float)obj));
            if (obj is ObscuredInt) return new JsonData((int)(ObscuredInt)obj);
            if (obj is ObscuredFloat) return new JsonData(FloatToDouble((ObscuredFloat)obj));
            if (obj is ObscuredDouble) return new JsonData((double)(ObscuredDouble)obj);
            if (obj is ObscuredBool) return new JsonData((bool)(ObscuredBool)obj);
            // An enum is stored as its number, so renaming a member keeps old saves readable but
            // reordering implicit values does not.
            if (obj is Enum) return new JsonData(Convert.ToInt32(obj));
            // A ulong above 2^53 or a decimal with many digits loses precision as a double.
            if (obj is uint || obj is ulong || obj is decimal) return new JsonData(Convert.ToDouble(obj, CultureInfo.InvariantCulture));
            if (obj is byte || obj is sbyte || obj is short || obj is ushort) return new JsonData(Convert.ToInt32(obj));
            if (obj is char || obj is DateTime) return new JsonData(Convert.ToString(obj, DateTimeFormatInfo.InvariantInfo));

            // Tested before IEnumerable, which a dictionary also is, so it becomes an object
            // rather than an array of entries; two keys with the same text keep the later value.
            IDictionary dictionary = obj as IDictionary;
            if (dictionary != null)
            {
                JsonData result = new JsonData();
                result.SetJsonType(JsonType.Object);
                foreach (DictionaryEntry entry in dictionary)
                {
                    result[Convert.ToString(entry.Key, CultureInfo.InvariantCulture)] = ToJsonData(entry.Value, depth + 1);
                }
                return result;
            }
            IEnumerable list = obj as IEnumerable;
            if (list != null)
            {
                JsonData result = new JsonData();
                result.SetJsonType(JsonType.Array);
                foreach (object item in list)
                {
                    result.Add(ToJsonData(item, depth + 1));
                }
                return result;
            }

            JsonData objectData = new JsonData();
            objectData.SetJsonType(JsonType.Object);
            Type type = obj.GetType();
            // A field named like a property overwrites it, since fields are written second, and a
            // getter that throws stops the whole Serialize.
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                objectData[property.Name] = ToJsonData(property.GetValue(obj, null), depth + 1);
            }
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                objectData[field.Name] = ToJsonData(field.GetValue(obj), depth + 1);
            }
            return objectData;
        }

        private static double FloatToDouble(float value)
        {
            // (double)0.1f is 0.100000001490116...; its round-trip "R" text is "0.1", which parses
            // to the double 0.1. Invariant culture keeps the decimal point in any locale.
            return double.Parse(value.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// default(T) for empty text; JsonData gives the parsed tree.
        /// </summary>
        public static T Deserialize<T>(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return default(T);
            }
            if (typeof(T) == typeof(JsonData))
            {
                return (T)(object)JsonMapper.ToObject(json);
            }
            // For example "42" is read as "[42]" and its first element returned; a quoted string
            // works the same way.
            if (!json.TrimStart().StartsWith("{") && !json.TrimStart().StartsWith("["))
            {
                // A saved string or number: LitJson reads only an object or array at the top.
                return JsonMapper.ToObject<T[]>("[" + json + "]")[0];
            }
            Type type = typeof(T);
            // The object is built without running any constructor or field initializer, so a field
            // missing from the JSON, or null there, stays at its type's default, and properties
            // are never set.
            if (type.IsClass && !type.IsAbstract && !typeof(IEnumerable).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) == null)
            {
                // No parameterless constructor (e.g. CachedOrder): a blank object gets the public fields.
                object obj = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                JsonData data = JsonMapper.ToObject(json);
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    // Only a JSON object fills fields; for array text the object is returned
                    // blank.
                    if (data.IsObject && data.ContainsKey(field.Name) && data[field.Name] != null)
                    {
                        field.SetValue(obj, FieldValue(data[field.Name], field.FieldType));
                    }
                }
                return (T)obj;
            }
            return JsonMapper.ToObject<T>(json);
        }

        /// <summary>
        /// Nested objects and arrays go back to text and through JsonMapper to the field's type; a
        /// scalar is unwrapped by its JSON kind, then converted: JSON 3 for a float field is read
        /// as int 3 and becomes 3f, and for an enum field becomes its member with value 3.
        /// </summary>
        private static object FieldValue(JsonData value, Type type)
        {
            if (value.IsObject || value.IsArray)
            {
                return JsonMapper.ToObject(value.ToJson(), type);
            }
            object raw = value.IsString ? (object)(string)value : value.IsBoolean ? (bool)value : value.IsDouble ? (double)value : value.IsLong ? (object)(long)value : (int)value;
            return type.IsEnum ? Enum.ToObject(type, raw) : Convert.ChangeType(raw, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A JSON array of T; an empty list for empty text.
        /// </summary>
        public static List<T> JsonToClasses<T>(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return new List<T>();
            }
            // The text "null" makes JsonMapper give null, which also turns into an empty list.
            return JsonMapper.ToObject<List<T>>(json) ?? new List<T>();
        }
    }
}
