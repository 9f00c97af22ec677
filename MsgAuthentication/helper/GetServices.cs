/*
 * Posts a cruise plan id and the current port, with the caller's token, to a service whose URL
 * comes from app settings, and parses the reply as a NetworkArgs. When the request fails for any
 * reason, a built-in reply with status "0" and a message is parsed and returned instead.
 */
using EventLog.NLoger;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;

using Entity;
namespace MsgAuthentication.helper
{
   public class GetServices
    {
        /// <summary>
        ///根据航次ID，查询该旅检点为航次的始发旅检点，还是过程旅检点
        /// </summary>
        /// <param name="accessToken"></param>
        /// <param name="cruiseplanid"></param>
        /// <param name="currentPort"></param>
        /// <returns></returns>
        public static NetworkArgs CheckCPillegal(NetworkArgs accessToken, string cruiseplanid,string currentPort)
        {

            // This default reply is used only on failure; a successful response replaces it before
            // parsing.
            string resultJson = "{\"status\":\"0\",\"message\":\"无法访问远程无服务，请通过网页版完成【查验结束】操作！\"}";
            string ckCruisePlanIpPort = ConfigurationManager.AppSettings["ckCruisePlanIpPort"];
            // The random Guid query value gives every request a distinct URL.
            Uri address = new Uri(ckCruisePlanIpPort + "?random=" + Guid.NewGuid().ToString());
            try
            {
                HttpWebRequest httpWebRequest = WebRequest.Create(address) as HttpWebRequest;
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                // The header is token_type lower-cased, a space, then the access token. A null
                // accessToken throws here inside the try, so it also ends in the default reply.
                httpWebRequest.Headers.Add(HttpRequestHeader.Authorization, accessToken.token_type.ToLower() + " " + accessToken.access_token);
                string postdataStr = JsonConvert.SerializeObject(new { cruiseplanid = cruiseplanid, currentPort = currentPort });
                var payload = Encoding.UTF8.GetBytes(postdataStr);
                httpWebRequest.ContentLength = payload.Length;
                using (var requestStream = httpWebRequest.GetRequestStream())
                    requestStream.Write(payload, 0, payload.Length);

                using (HttpWebResponse httpResponse = httpWebRequest.GetResponse() as HttpWebResponse)
                {
                    var sr = new StreamReader(httpResponse.GetResponseStream());
                    resultJson = sr.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                // Failures, including a non-success HTTP status, which makes GetResponse throw
                // WebException, are logged with message and stack trace and not rethrown.
                Log loger = new Log();
                loger.Error(string.Format("查询航次id为{0}的始发港是否发航失败，错误原因：{1}", cruiseplanid,  ex.Message + "//" + ex.StackTrace));
                return  JsonConvert.DeserializeObject<NetworkArgs>(resultJson);
            }
            return JsonConvert.DeserializeObject<NetworkArgs>(resultJson);
        }
    }
}
