#region

using Newtonsoft.Json;

using System.Collections.Generic;
using System.IO;

#endregion

namespace SELNONO.APP.DBUtility
{
    /// <summary>
    /// Json序列化与反序列化帮助类 2015-06-19
    /// </summary>
    public class JsonHelper
    {
        /// <summary>
        /// 序列化成JSON字符串
        /// JsonHelper.SerializeObject
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static string SerializeObject(object o)
        {
            return JsonConvert.SerializeObject(o);
        }

        /// <summary>
        /// 反序列化JSON字符串为对象
        /// JsonHelper.DeserializeJsonToObject
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T DeserializeJsonToObject<T>(string json) where T : class
        {
            JsonSerializer serializer = new JsonSerializer();
            // Only one pair of enclosing quotes is removed, so a JSON string whose content is
            // itself JSON is read as that content. Empty input skips this and deserializes to
            // null; null input throws at StartsWith below.
            if (!string.IsNullOrEmpty(json) && json[0] == '"' && json[json.Length - 1] == '"')
            {
                json = json.Substring(1, json.Length - 2);
            }
            if (json.StartsWith("[") && json.EndsWith("]"))
            {
                // Only the brackets of a list around the object go, and an object escaped as
                // JSON text loses that one level of escaping.
                json = json.Substring(1, json.Length - 2);
                // Text such as {\"a\":1} still holds escaped quotes. Wrapping it in quotes and
                // reading it as a JSON string turns it into {"a":1}.
                if (json.StartsWith("{\\\""))
                {
                    json = JsonConvert.DeserializeObject<string>("\"" + json + "\"");
                }
            }
            StringReader sr = new StringReader(json);
            object o = serializer.Deserialize(new JsonTextReader(sr), typeof(T));
            // Empty or whitespace input deserializes to null, so callers must allow a null result.
            return o as T;
        }

        /// <summary>
        /// 反序列化JSON字符串为List对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public static List<T> DeserializeJsonToList<T>(string json) where T : class
        {
            JsonSerializer serializer = new JsonSerializer();
            StringReader sr = new StringReader(json);
            object o = serializer.Deserialize(new JsonTextReader(sr), typeof(List<T>));
            return o as List<T>;
        }

        /// <summary>
        /// 反序列化JSON字符串为对象 JsonHelper.DeserializeAnonymousType
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <param name="anonymousTypeObject"></param>
        /// <returns></returns>
        public static T DeserializeAnonymousType<T>(string json, T anonymousTypeObject)
        {
            // Only the outer brackets go, so "[{...}]" is read as its single element. Without them
            // the text must still describe one object shaped like anonymousTypeObject.
            if (json.StartsWith("[") && json.EndsWith("]"))
            {
                json = json.Substring(1, json.Length - 2);
            }
            return JsonConvert.DeserializeAnonymousType(json, anonymousTypeObject);
        }
    }
}
