/*
 * Serializes any object to a JSON string through Newtonsoft.Json with fixed date and null
 * handling.
 */
using System;

namespace MsgAuthentication.helper
{
    /// <summary>
    /// JSON序列化
    /// </summary>
    public static class JsonSerialization
    {
        /// <summary>
        /// 把对象序列化JSON字符串（时间格式为 yyyy-MM-ddTHH:mm:ss，忽略空值）
        /// </summary>
        /// <param name="obj">对象实体</param>
        /// <returns>JSON字符串</returns>
        public static string Serializer<T>(T obj)
        {
            Newtonsoft.Json.JsonSerializerSettings settings = new Newtonsoft.Json.JsonSerializerSettings();
            #region 时间格式化指定
            // DateTime values are written with a T between date and time, to the second, with no
            // fractional part or offset.
            settings.DateFormatString = "yyyy-MM-ddTHH:mm:ss";
            settings.DateParseHandling = Newtonsoft.Json.DateParseHandling.DateTime;
            settings.DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat;
            #endregion
            // Properties whose value is null are left out of the output, not written as null.
            settings.NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore;
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj, settings);
        }
    }
}
