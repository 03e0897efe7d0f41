namespace JsonFx.Json
{
    /// <summary>
    /// The project's JsonHelper as reached through JsonFx.Json.
    /// </summary>
    public static class JsonHelper
    {
        public static System.Collections.Generic.List<T> JsonToClasses<T>(string json)
        {
            return IxdeZo.JsonHelper.JsonToClasses<T>(json);
        }
    }
}
