/*
 * Stand-in for the fastJSON library, which no package registry serves. It has only what the
 * program calls, JSON.Instance.ToObject(string), and hands the parsing to Newtonsoft.Json. The raw
 * parse comes back as the callers cast it: an object as Dictionary<string,object>, an array as
 * ArrayList, a number as its text, true/false as bool, null as null.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace fastJSON
{
    public class JSON
    {
        public static readonly JSON Instance = new JSON();

        public object ToObject(string json)
        {
            using (JsonTextReader reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None, FloatParseHandling = FloatParseHandling.Decimal })
            {
                return Convert(JToken.ReadFrom(reader));
            }
        }

        private static object Convert(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    Dictionary<string, object> d = new Dictionary<string, object>();
                    foreach (JProperty p in ((JObject)token).Properties())
                    {
                        d[p.Name] = Convert(p.Value);
                    }
                    return d;
                case JTokenType.Array:
                    ArrayList a = new ArrayList();
                    foreach (JToken t in (JArray)token)
                    {
                        a.Add(Convert(t));
                    }
                    return a;
                case JTokenType.Boolean:
                    return (bool)token;
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                case JTokenType.Integer:
                case JTokenType.Float:
                    return ((JValue)token).ToString(System.Globalization.CultureInfo.InvariantCulture);
                default:
                    return (string)token;
            }
        }
    }
}
