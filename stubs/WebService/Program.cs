/*
 * Stand-in for the inspection web service (sign-in, licence check and voyage check), which is not
 * rebuilt here. It listens on 127.0.0.1 (port 18080, or the first argument) and answers in the
 * forms the client reads. Its users, their ports and the voyages' check points are in
 * WebService.json beside it; passwords changed through it are kept in memory only. The licence
 * check (key/check, key/validate) always refuses: it holds no registration codes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace WebService
{
    class User
    {
        public string name;
        public string password;
        public List<JObject> ports;
    }

    class Data
    {
        public List<User> users;
        public Dictionary<string, List<string>> checkPoints;
    }

    static class Program
    {
        static readonly RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024);
        static readonly ConcurrentDictionary<string, User> accessTokens = new ConcurrentDictionary<string, User>();
        static readonly ConcurrentDictionary<string, User> refreshTokens = new ConcurrentDictionary<string, User>();
        static Data data;

        static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "18080";
            data = JsonConvert.DeserializeObject<Data>(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebService.json")));
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("web service stand-in on 127.0.0.1:" + port);
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Reply(context, 500, JsonConvert.SerializeObject(new { status = "0", message = ex.Message }));
                }
            }
        }

        static void Handle(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath.TrimEnd('/');
            var body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            User user;
            accessTokens.TryGetValue((context.Request.Headers["Authorization"] ?? "").Split(' ').Last(), out user);
            if (path == "/auth/publicKey")
            {
                var info = SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(DotNetUtilities.GetRsaPublicKey(rsa));
                Reply(context, 200, Convert.ToBase64String(info.GetDerEncoded()));
            }
            else if (path == "/oauth/token")
            {
                var form = HttpUtility.ParseQueryString(body);
                if (form["grant_type"] == "password")
                    user = data.users.FirstOrDefault(a => a.name == form["username"] && a.password == Decrypt(form["password"]));
                else if (form["grant_type"] == "refresh_token")
                    refreshTokens.TryRemove(form["refresh_token"] ?? "", out user);
                if (user == null)
                {
                    Reply(context, 400, JsonConvert.SerializeObject(new { error = "invalid_grant" }));
                    return;
                }
                string access = Guid.NewGuid().ToString("N"), refresh = Guid.NewGuid().ToString("N");
                accessTokens[access] = user;
                refreshTokens[refresh] = user;
                Reply(context, 200, JsonConvert.SerializeObject(new { access_token = access, refresh_token = refresh, token_type = "bearer", expires_in = 3600 }));
            }
            else if (path.StartsWith("/key/check/"))
                Reply(context, 200, "null");
            else if (path.StartsWith("/key/validate/"))
                Reply(context, 200, "false");
            else if (user == null)
                Reply(context, 401, JsonConvert.SerializeObject(new { error = "invalid_token" }));
            else if (path == "/user/ports")
                Reply(context, 200, JsonConvert.SerializeObject(user.ports));
            else if (path == "/user/password")
            {
                var pass = JObject.Parse(body);
                string oldPass = Decrypt((string)pass["oldpass"]), newPass = Decrypt((string)pass["newpass"]);
                if (oldPass != user.password)
                    Reply(context, 200, JsonConvert.SerializeObject(new { status = "0", message = "原密码错误" }));
                else if (newPass != Decrypt((string)pass["newpassagain"]))
                    Reply(context, 200, JsonConvert.SerializeObject(new { status = "0", message = "两次输入的新密码不一致" }));
                else
                {
                    user.password = newPass;
                    Reply(context, 200, JsonConvert.SerializeObject(new { status = "1", message = "密码修改成功" }));
                }
            }
            else if (path == "/cruisePlan/check")
            {
                var check = JObject.Parse(body);
                List<string> ports;
                if (data.checkPoints.TryGetValue((string)check["cruiseplanid"] ?? "", out ports) && ports.Contains((string)check["currentPort"]))
                    Reply(context, 200, JsonConvert.SerializeObject(new { status = "1", message = "可以查验结束" }));
                else
                    Reply(context, 200, JsonConvert.SerializeObject(new { status = "0", message = "本港不是该航次的查验点，无法查验结束" }));
            }
            else
                Reply(context, 404, "");
        }

        static string Decrypt(string base64)
        {
            return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(base64), false));
        }

        static void Reply(HttpListenerContext context, int status, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json;charset=UTF-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
