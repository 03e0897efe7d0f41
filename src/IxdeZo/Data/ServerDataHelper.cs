/*
 * Turns one property of a LitJson object into a typed list or object by re-serialising that node
 * to JSON text and parsing it with JsonHelper. Both methods return null when the property's value
 * is null.
 */
using System.Collections.Generic;
using LitJson;

namespace IxdeZo.Data
{
    public class ServerDataHelper
    {
        public static List<T> LoadServerDataList<T>(JsonData data, string key) where T : class
        {
            if (data[key] != null)
            {
                return JsonHelper.JsonToClasses<T>(data[key].ToString());
            }
            return null;
        }

        public static T LoadServerData<T>(JsonData data, string key) where T : class
        {
            if (data[key] != null)
            {
                return JsonHelper.Deserialize<T>(data[key].ToString());
            }
            return null;
        }
    }
}
