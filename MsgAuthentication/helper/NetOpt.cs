/*
 * Wraps the inspection system's HTTP calls: fetching a public key, changing a password, and
 * checking or verifying a key, with URLs read from app settings. Authenticated calls pass through
 * GetInfoByNetInterface. It first lets CkTokenExpire swap in a refreshed token when the current
 * one is near expiry, hands the new token back through the ref parameter, then calls AccessApi.
 * AccessApi builds the HttpWebRequest, writes any body, and parses the reply as JSON, or returns
 * it as raw text for the public key.
 */
using Entity;
using EventLog;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;

namespace MsgAuthentication.helper
{
  public  class NetOpt
    {

        /// <summary>
        /// Fetched with no Authorization header; the body is returned as raw text, not parsed as
        /// JSON.
        /// </summary>
        public static string GetPublicKey()
        {
            string loginKey = ConfigurationManager.AppSettings["loginKey"];
            Uri address = new Uri(loginKey);
            // ServicePointManager.SecurityProtocol is process-wide, so each of these assignments
            // applies to every later request in the process, not only this one.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            HttpRequestInfo httpRequestInfo=new HttpRequestInfo()
            {
                Method="GET",
                ContentType= "text/html;charset=UTF-8"
            };

            return AccessApi<String>(address, null, httpRequestInfo, null, null,true);
        }

        /// <summary>
        /// 旅检系统修改密码
        /// </summary>
        /// <param name="oldPass">旧密码</param>
        /// <param name="newPass">新密码</param>
        /// <param name="newpassAgain">再次新密码</param>
        /// <returns></returns>
        public static T ChangePassword<T>(ref NetworkArgs accessToken, string oldPass, string newPass, string newpassAgain)
        {        

            #region 1.获取公钥
            // A fresh public key is fetched on every call. All three passwords are passed through
            // RSAUtil.RSAEncrypt with that key, and only the resulting strings go into the PUT
            // body.
            string rsaPublicKey = GetPublicKey();
            #endregion

            #region 2.修改密码
            string inspectionChangePassword = ConfigurationManager.AppSettings["changePasswordIpPort"];
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            Uri address = new Uri(inspectionChangePassword + "?random=" + Guid.NewGuid().ToString());
            string passBodyObj = JsonConvert.SerializeObject(new { newpass = RSAUtil.RSAEncrypt(newPass, rsaPublicKey), newpassagain = RSAUtil.RSAEncrypt(newpassAgain, rsaPublicKey), oldpass = RSAUtil.RSAEncrypt(oldPass, rsaPublicKey) });
            HttpRequestInfo httpRequestInfo = new HttpRequestInfo() { Method = "PUT", ContentType = "application/json" };  
            // accessToken may be replaced by a refreshed token, and the caller's variable receives
            // the new one through ref.
            return GetInfoByNetInterface<T>(address, passBodyObj, httpRequestInfo, ref accessToken);         
            #endregion
        }

        /// <summary>
        /// 校验秘钥是否有效
        /// </summary>
        /// <param name="keyInfo">秘钥信息</param>
        /// <returns></returns>
        public static T CheckKey<T>(ref NetworkArgs accessToken, string keyInfo)
        {
            string inspectionCheckKey = ConfigurationManager.AppSettings["keyInfo"];
            // The trimmed key is appended as a path segment, e.g. a setting ending in "/key" and "
            // K1 " give ".../key/K1".
            Uri address = new Uri(inspectionCheckKey + "/" + keyInfo.Trim());
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            HttpRequestInfo httpRequestInfo = new HttpRequestInfo() { Method = "GET", ContentType = "application/json" };
            WebHeaderCollection hwStatus = new WebHeaderCollection();
            return GetInfoByNetInterface<T>(address, null, httpRequestInfo, ref accessToken);
        }


        /// <summary>
        /// 秘钥等其它信息正确性校验，校验通过返回true.
        /// </summary>
        /// <param name="accessToken"></param>
        /// <param name="keyInfo"></param>
        /// <returns></returns>
        public static bool VerifyKey(ref NetworkArgs accessToken, KeyInfo keyInfo)
        {
            string inspectionVerifyKey = ConfigurationManager.AppSettings["validateKeyInfo"];
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            // The key and the port's id are both trimmed and added as two path segments; the reply
            // is parsed as a JSON boolean.
            Uri address = new Uri(inspectionVerifyKey + "/" + keyInfo.Key.Trim() +"/"+keyInfo.port.id.Trim());
            HttpRequestInfo httpRequestInfo = new HttpRequestInfo() { Method = "get", ContentType = "application/json" };
            
            WebHeaderCollection hwStatus = new WebHeaderCollection();
            return GetInfoByNetInterface<Boolean>(address, null, httpRequestInfo, ref accessToken);
        }




        /// <summary>
        /// 通过网络接口获取相关信息
        /// </summary>
        /// <param name="address"></param>
        /// <param name="accessToken"></param>
        /// <param name="passBodyObj"></param>
        /// <param name="dicHeaders"></param>
        /// <returns></returns>
        private static T GetInfoByNetInterface<T>(Uri address, string passBodyObj, HttpRequestInfo httpRequestInfo, ref NetworkArgs accessToken, Dictionary<HttpRequestHeader, string> dicHeaders = null)
        {
            // The token check runs before every call made through here, so a token within ten
            // minutes of expiry is renewed before the request is sent.
            accessToken = CkTokenExpire(accessToken,false);
            return AccessApi<T>(address, passBodyObj, httpRequestInfo, accessToken, dicHeaders);
        }

        /// <summary>
        /// token即将过期时，重新获取
        /// </summary>
        /// <param name="accessToken"></param>
        /// <returns></returns>
        private static NetworkArgs CkTokenExpire(NetworkArgs accessToken,bool nowRefresh= false)
        {         
            if(accessToken!=null )
            {
                // Refreshes when expireTime is earlier than ten minutes from now or when
                // nowRefresh is set: at 12:00, an expireTime of 12:05 triggers a refresh, and
                // 12:15 does not. A null token is returned unchanged, and the request then goes
                // out without Authorization.
                if(accessToken.expireTime < DateTime.Now.AddMinutes(10) | nowRefresh)
                {
                    accessToken = RefreshToken(accessToken.refresh_token);
                    // The new expiry is now plus expires_in seconds, e.g. 3600 puts it one hour
                    // ahead.
                    accessToken.expireTime = DateTime.Now.AddSeconds(accessToken.expires_in);
                }
           
            }
            return accessToken;
        }


        /// <summary>
        /// 刷新token
        /// </summary>
        /// <returns></returns>
        public static NetworkArgs RefreshToken(string accessToken)
        {
            // The value passed in is sent as refresh_token in a form body, together with the
            // configured client id and secret; CkTokenExpire passes the current token's
            // refresh_token. No Authorization header is sent.
            string ckRefreshToken = ConfigurationManager.AppSettings["loginCkIpPort"];
            string ckRefreshToken_client_id = ConfigurationManager.AppSettings["loginCkClient_id"];
            string ckRefreshToken_client_secret = ConfigurationManager.AppSettings["loginCkClient_secret"];
            string ckRefreshToken_grant_type = "refresh_token";
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            Uri address = new Uri(ckRefreshToken + "?random=" + Guid.NewGuid().ToString());
            string passBodyObj = string.Format("client_id={0}&client_secret={1}&grant_type={2}&refresh_token={3}", ckRefreshToken_client_id, ckRefreshToken_client_secret, ckRefreshToken_grant_type, accessToken);
            HttpRequestInfo httpRequestInfo = new HttpRequestInfo() { Method = "POST", ContentType = "application/x-www-form-urlencoded" };
            return AccessApi<NetworkArgs>(address, passBodyObj, httpRequestInfo, null, null);
        }

        /// <summary>
        /// 网络访问
        /// </summary>
        /// <returns></returns>
        private static T AccessApi<T>(Uri address, string passBodyObj, HttpRequestInfo httpRequestInfo, NetworkArgs accessToken, Dictionary<HttpRequestHeader, string> dicHeaders,bool noJson=false)
        {
            // Sends one request and returns the parsed reply. Nothing here catches errors, so a
            // network error or a failure status, which makes GetResponse throw WebException,
            // reaches the caller.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            HttpWebRequest httpWebRequest = WebRequest.Create(address) as HttpWebRequest;
            httpWebRequest.Method = httpRequestInfo.Method;
            httpWebRequest.ContentType = httpRequestInfo.ContentType;
            if (accessToken != null)
                httpWebRequest.Headers.Add(HttpRequestHeader.Authorization, accessToken.token_type.ToLower() + " " + accessToken.access_token);

            if (dicHeaders != null)
            {
                foreach (KeyValuePair<HttpRequestHeader, string> keyVal in dicHeaders)
                {
                    httpWebRequest.Headers.Add(keyVal.Key, keyVal.Value);
                }
            }
            // A body is written only when it is not blank, so GET calls that pass null send none.
            // ContentLength is the UTF-8 byte count, which exceeds the character count for
            // non-ASCII text, e.g. 3 bytes per Chinese character.
            if (!string.IsNullOrWhiteSpace(passBodyObj))
            {
                var payload = System.Text.Encoding.UTF8.GetBytes(passBodyObj);
                httpWebRequest.ContentLength =payload.Length;
                using (var requestStream = httpWebRequest.GetRequestStream())
                    requestStream.Write(payload, 0, payload.Length);
            }

            using (HttpWebResponse httpResponse = httpWebRequest.GetResponse() as HttpWebResponse)
            {
                var sr = new StreamReader(httpResponse.GetResponseStream());               
                // With noJson, the raw text is turned into T by Convert.ChangeType, which fits T =
                // string; otherwise the text is deserialized as JSON into T.
                if(noJson)
                {
                    return (T)Convert.ChangeType(sr.ReadToEnd(), typeof(T));
                }
                return JsonConvert.DeserializeObject<T>(sr.ReadToEnd());
            }
        }
    }
}
