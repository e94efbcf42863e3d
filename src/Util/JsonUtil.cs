/*
 * Static wrappers over Newtonsoft.Json; only ConvertToJsonEx uses custom settings, while the other
 * two use the library defaults.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace PushPlatform.Common.Util
{
    /// <summary>
    /// Json工具类.
    /// </summary>
    public class JsonUtil
    {
        #region JSON序列化/反序列化
        /// <summary>
        /// 序列化为JSON.
        /// </summary>
        public static string ConvertToJson<T>(T data)
        {
            return JsonConvert.SerializeObject(data);
        }

        /// <summary>
        /// 序列化为JSON.
        /// </summary>
        /// <param name="data">待序列化数据.</param>
        /// <param name="dateTimeFormat">时间格式化</param>
        /// <returns>序列化结果.</returns>
        public static string ConvertToJsonEx<T>(T data, string dateTimeFormat= "yyyy-MM-dd HH:mm:ss")
        {
            JsonSerializerSettings setting = new JsonSerializerSettings();
            // Reference loops are skipped instead of throwing, so an object graph that points back
            // to itself still serializes.
            setting.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
            // Every DateTime is written with the given pattern; the default gives year-month-day
            // with a 24-hour time and no fraction or zone.
            setting.Converters.Add(new IsoDateTimeConverter { DateTimeFormat = dateTimeFormat });
            return JsonConvert.SerializeObject(data, setting);
        }

        /// <summary>
        /// 反序列化.
        /// </summary>
        /// <typeparam name="T">待转化的类型.</typeparam>
        /// <param name="json">待序列化字符串.</param>
        /// <returns>转化结果.</returns>
        public static T ConvertToObject<T>(string json)
        {
            // Returns T's default value when the text is the literal null.
            return JsonConvert.DeserializeObject<T>(json);
        }
        #endregion
    }
}
