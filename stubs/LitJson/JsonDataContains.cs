// Stand-in for JsonData.Contains(string) of the game's LitJson copy, which the NuGet LitJson 0.19.0 lacks
// (there Contains is only the explicit IDictionary.Contains): true when the JSON object has the key.
// Typed on the interfaces LitJson's JsonData implements (IList + IOrderedDictionary), so this project
// needs no LitJson reference; only JsonData meets both.
using System.Collections;
using System.Collections.Specialized;

namespace LitJson
{
    public static class JsonDataContainsExtension
    {
        public static bool Contains<T>(this T data, string key) where T : IList, IOrderedDictionary
        {
            return ((IDictionary)data).Contains(key);
        }
    }
}
