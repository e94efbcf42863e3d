/*
 * Extension methods that wrap Newtonsoft.Json with its default settings, turning any object into
 * JSON text and back.
 */
using Newtonsoft.Json;

namespace PushPlatform.Common.Util
{
    /// <summary>
    ///  JSON 序列化和反序列化辅助类
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// JSON序列化
        /// </summary>
        public static string ToJson(this object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// JSON反序列化
        /// </summary>
        public static T ToObject<T>(this string json) where T : class,new()
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        ///  JSON反序列化
        /// </summary>
        public static T ToAnonymousObject<T>(this string json, T anonymousObj)
        {
            // The passed object serves only as a type template; e.g. "{\"a\":1}" with new { a = 0
            // } yields an object whose a is 1.
            return JsonConvert.DeserializeAnonymousType(json, anonymousObj);
        }
    }
}
