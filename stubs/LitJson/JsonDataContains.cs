// Stand-in for the JsonData.Contains(string) member of the LitJson copy the game was built with; the
// LitJson package (0.19.0) names it ContainsKey, so this forwards to it.
namespace LitJson
{
    public static class JsonDataContains
    {
        public static bool Contains(this JsonData data, string key)
        {
            return data.ContainsKey(key);
        }
    }
}
