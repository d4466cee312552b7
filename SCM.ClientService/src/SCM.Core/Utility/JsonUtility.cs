/*
 * Thin Json.NET helpers for serializing, deserializing, round-trip copying and reading a key. A
 * BinaryFormatter method turns an object graph into bytes.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SCM.Core.Utility
{
    /// <summary>
    /// JSON 帮助类
    /// </summary>
    public static class JsonUtility
    {
        public static string SerializeJson(this object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static T DeserializeJsonToObject<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static List<T> DeserializeJsonToList<T>(this string json)
        {
            return JsonConvert.DeserializeObject<List<T>>(json);
        }

        /// <summary>
        /// 深拷贝(经 JSON 转换)
        /// </summary>
        public static T DeserializeObject<T>(this object obj)
        {
            // The copy keeps only what Json.NET writes, which by default is public members. T may
            // differ from the source type, so this also maps one shape onto another.
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(obj));
        }

        public static T GetJsonValue<T>(JObject json, string key)
        {
            var token = json[key];
            // A missing key gives default(T), such as 0 for int; a value that can't convert to T
            // makes ToObject throw.
            return token == null ? default(T) : token.ToObject<T>();
        }

        public static byte[] SerializeObjectToBytes(this object obj)
        {
            using (var stream = new MemoryStream())
            {
                // The object's type and every type it references must be marked [Serializable], or
                // Serialize throws SerializationException.
                new BinaryFormatter().Serialize(stream, obj);
                return stream.ToArray();
            }
        }
    }
}
