// Stand-in for the JSONBreezeLib JSON library: the parsing is handed on to Newtonsoft.Json, and the
// result is wrapped in the object, array and string types that the callers read.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSONBreezeLib
{
    public static class JSONBreeze
    {
        public static JSONBaseObject LoadFromString(string text)
        {
            // Dates stay strings, as they are written in the text.
            using (JsonTextReader reader = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None })
                return JSONBaseObject.From(JToken.ReadFrom(reader));
        }
    }

    /// <summary>
    /// A JSON value; numbers, booleans and null stay of this base type.
    /// </summary>
    public class JSONBaseObject
    {
        internal static JSONBaseObject From(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Array:
                    return new JSONArray { Items = token.Select(From).ToList() };
                case JTokenType.Object:
                    return new JSONObject { Items = ((JObject)token).Properties().ToDictionary(p => p.Name, p => From(p.Value)) };
                case JTokenType.String:
                    return new JSONString { Value = (string)token };
                default:
                    return new JSONBaseObject();
            }
        }
    }

    public class JSONArray : JSONBaseObject
    {
        public List<JSONBaseObject> Items { get; internal set; }
    }

    public class JSONObject : JSONBaseObject
    {
        public Dictionary<string, JSONBaseObject> Items { get; internal set; }
    }

    public class JSONString : JSONBaseObject
    {
        public string Value { get; internal set; }
    }
}
