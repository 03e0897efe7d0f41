// Stand-in for the bundled org.json-style helper JsonOrg.JsonObject used by the SDK bridges:
// builds a JSON object with Put and reads fields of a JSON object string with Get*.
// Written from its callers on System.Text.Json; keeps the order in which keys were put.
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;
using Nodes = System.Text.Json.Nodes;

namespace JsonOrg
{
    public class JsonObject
    {
        private static readonly JsonSerializerOptions WriteOptions = new JsonSerializerOptions
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        private readonly Nodes.JsonObject _obj;

        public JsonObject()
        {
            _obj = new Nodes.JsonObject();
        }

        // Parses a JSON object text, as sent by the native SDK side.
        public JsonObject(string json)
        {
            _obj = Nodes.JsonNode.Parse(json) as Nodes.JsonObject;
            if (_obj == null)
                throw new JsonException("JsonObject text must begin with '{': " + json);
        }

        public void Put(string key, string value)
        {
            _obj[key] = value;
        }

        public void Put(string key, int value)
        {
            _obj[key] = value;
        }

        // A missing key or a null value reads as null; a number or bool reads as its JSON text.
        public string GetString(string key)
        {
            Nodes.JsonNode node = _obj[key];
            if (node == null) return null;
            if (node is Nodes.JsonValue v && v.TryGetValue(out string s)) return s;
            return node.ToJsonString(WriteOptions);
        }

        // Accepts a JSON bool or the strings "true"/"false"; anything else (or a missing key) is false.
        public bool GetBoolean(string key)
        {
            Nodes.JsonNode node = _obj[key];
            if (node is Nodes.JsonValue v)
            {
                if (v.TryGetValue(out bool b)) return b;
                if (v.TryGetValue(out string s) && bool.TryParse(s, out b)) return b;
            }
            return false;
        }

        // Accepts a JSON number or a numeric string; anything else (or a missing key) is 0.
        public long GetLong(string key)
        {
            Nodes.JsonNode node = _obj[key];
            if (node is Nodes.JsonValue v)
            {
                if (v.TryGetValue(out long l)) return l;
                if (v.TryGetValue(out double d)) return (long)d;
                if (v.TryGetValue(out string s))
                {
                    if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return l;
                    if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return (long)d;
                }
            }
            return 0L;
        }

        public int GetInt(string key)
        {
            return (int)GetLong(key);
        }

        // The object as compact JSON text.
        public override string ToString()
        {
            return _obj.ToJsonString(WriteOptions);
        }
    }
}
