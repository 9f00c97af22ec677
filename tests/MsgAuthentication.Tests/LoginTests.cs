/*
 * Exercises the sign-in side of the program: the registration-key dialog KeyInfoImport that
 * Fm_Login opens when shown, certificate import through CertImport, token and port retrieval,
 * password change through CkMdfPwd, and the HTTP error shapes the program reads. Private handlers
 * and controls are reached by name through Priv.Call and Priv.Get. Each UI action runs inside
 * Ui.Answer, whose returned list holds the message texts raised during the action and whose
 * onDialog callback receives any dialog the action opens. Tests that touch the store call
 * Store.Prepare first. The password test sets the old password back at its end so it can run
 * again.
 */
using Entity;
using MsgAuthentication.helper;
using Newtonsoft.Json;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Repository;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace MsgAuthentication.Tests
{
    /// <summary>
    /// Registration, MQ certificate and sign-in, against the web service stand-in.
    /// </summary>
    public class LoginTests
    {
        /// <summary>
        /// Invokes a named click handler with a null sender and empty event args, and returns the
        /// messages Ui.Answer collected; an empty list means the handler raised no message.
        /// </summary>
        static List<string> Click(Form form, string handler)
        {
            return Ui.Answer(() => Priv.Call(form, handler, null, EventArgs.Empty));
        }

        [Fact]
        public void RegistrationIsAskedAtStartAndEveryCodeIsRefused()
        {
            Store.Prepare();
            var login = new Fm_Login();
            KeyInfoImport asked = null;
            // Showing the login window opens the registration dialog, and the callback drives it
            // while it is open; setting DialogResult to Cancel closes the modal dialog so Show can
            // return.
            Ui.Answer(() => login.Show(), onDialog: dialog =>
            {
                asked = (KeyInfoImport)dialog;
                // With txt_key still empty, the OK handler stops before any key check, so the
                // required-field message comes first.
                Assert.Equal(new[] { "【注册码】必填" }, Click(asked, "bt_ok_Click"));
                Priv.Get<TextBox>(asked, "txt_key").Text = "ABCD-1234";
                // A filled but unregistered key gets the invalid-key message, and the dialog stays
                // open for the next try.
                Assert.Equal(new[] { "注册码无效，请联系管理员！" }, Click(asked, "bt_ok_Click"));
                asked.DialogResult = DialogResult.Cancel;
            });
            Assert.NotNull(asked);
            // After the cancel, no key is held in keyInfo and no file is written at keyBinPath.
            Assert.Null(asked.keyInfo);
            Assert.False(File.Exists(asked.keyBinPath));
            // Either outcome is accepted: once registration is cancelled, the login window may be
            // disposed or only hidden.
            Assert.True(login.IsDisposed || !login.Visible);

            // at sign-in the licence service refuses as well, and sign-in stops there
            NetworkArgs network = null;
            // The same key checked directly through NetOpt.VerifyKey, with the port from the
            // prepared store, is refused too.
            Assert.False(NetOpt.VerifyKey(ref network, new KeyInfo { Key = "ABCD-1234", port = new Port { id = Store.Port } }));
            var signIn = new Fm_Login();
            // Reading Handle creates the form's window handle without showing it, so the sign-in
            // handler runs on a form that has a live window.
            Assert.NotEqual(IntPtr.Zero, signIn.Handle);
            Priv.Get<TextBox>(signIn, "txt_name").Text = "admin";
            Priv.Get<TextBox>(signIn, "txt_pwd").Text = "Admin12345";
            var button = Priv.Get<Button>(signIn, "bt_login");
            var texts = Ui.Answer(() =>
            {
                // The click starts the sign-in and returns while the button stays disabled.
                // Waiting for the button to be enabled again waits for the sign-in to finish, so
                // every message it raises lands in texts.
                Priv.Call(signIn, "bt_login_Click", null, EventArgs.Empty);
                Assert.True(Ui.Until(() => button.Enabled));
            });
            // Exactly one message is raised, and it starts with the exit text, so sign-in stops
            // after the licence refusal.
            Assert.StartsWith("退出操作", texts.Single());
        }

        /// <summary>
        /// Builds a PKCS#12 file in memory: a fresh 1024-bit RSA pair and a self-signed certificate
        /// with serial 1, valid from 30 days back until notAfter. The entry is stored under the
        /// alias mq and protected by password.
        /// </summary>
        static byte[] Pfx(string password, DateTime notAfter)
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
            var keys = generator.GenerateKeyPair();
            var name = new X509Name("CN=MsgAuthentication MQ");
            var certificate = new X509V3CertificateGenerator();
            certificate.SetSerialNumber(BigInteger.One);
            certificate.SetIssuerDN(name);
            certificate.SetSubjectDN(name);
            certificate.SetNotBefore(DateTime.UtcNow.AddDays(-30));
            certificate.SetNotAfter(notAfter);
            certificate.SetPublicKey(keys.Public);
            var store = new Pkcs12StoreBuilder().Build();
            // The certificate is signed with its own private key, which is why issuer and subject
            // are the same name.
            store.SetKeyEntry("mq", new AsymmetricKeyEntry(keys.Private), new[] { new X509CertificateEntry(certificate.Generate(new Asn1SignatureFactory("SHA256WITHRSA", keys.Private))) });
            using (var stream = new MemoryStream())
            {
                store.Save(stream, password.ToCharArray(), new SecureRandom());
                return stream.ToArray();
            }
        }

        [Fact]
        public void CertificateIsImportedThroughChangeCertWithItsPasswordAndReadBackAsTheStartReadsIt()
        {
            Store.Prepare();
            var source = Path.Combine(Path.GetTempPath(), "mq-client.pfx");
            File.WriteAllBytes(source, Pfx("secret", DateTime.UtcNow.AddDays(5)));
            CertImport dialog = null;
            Ui.Answer(() => Priv.Call(new Fm_Login(), "bt_ChangeCert_Click", null, EventArgs.Empty), onDialog: form =>
            {
                dialog = (CertImport)form;
                // The tip is checked before any file is chosen, so it does not come from the
                // certificate written above.
                Assert.Equal("证书即将过期，请尽快更新！", Priv.Get<Label>(dialog, "lbl_tip").Text);
                Assert.Equal(new[] { "请选择证书文件！" }, Click(dialog, "bt_ok_Click"));
                Priv.Get<TextBox>(dialog, "txt_certFile").Text = source;
                Priv.Get<TextBox>(dialog, "txt_certPwd").Text = "wrong";
                // A wrong password leaves the file unreadable and writes nothing to CertBinPath;
                // only the correct password gives an empty message list.
                Assert.Equal(new[] { "证书无法打开，请检查证书文件及密码！" }, Click(dialog, "bt_ok_Click"));
                Assert.False(File.Exists(dialog.CertBinPath));
                Priv.Get<TextBox>(dialog, "txt_certPwd").Text = "secret";
                Assert.Empty(Click(dialog, "bt_ok_Click"));
            });
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            // Backslashes become slashes, so the comparison holds whichever separator the path was
            // built with.
            Assert.Equal(Store.Root + "/cert/cert.bin", dialog.CertBinPath.Replace('\\', '/'));
            var info = StreamUtil.DeSerializeInfo<SllCertInfo>(dialog.CertBinPath);
            Assert.Equal("mq-client.pfx", info.CertFileName);
            // Opening the certificate with the stored path and password shows that both were saved
            // in a form the start can use.
            var cert = new System.Security.Cryptography.X509Certificates.X509Certificate(info.CertFullPath, info.CertPass);
            Assert.Equal(info.EndDate, cert.GetExpirationDateString());
            // The certificate ends five days after its creation. By now slightly less than five
            // days remain (for example 4.9999), and the expiry string drops fractions of a second,
            // so the floor is 4.
            Assert.Equal(4, (int)Math.Floor((DateTime.Parse(cert.GetExpirationDateString()) - DateTime.Now).TotalDays));
        }

        [Fact]
        public void SignInGetsTheTokenAndPortsAndStoresThePort()
        {
            Store.Prepare();
            var login = new Fm_Login();
            Priv.Get<TextBox>(login, "txt_name").Text = "";
            // An empty name is refused first; with only the name set, the still-empty password
            // field gives the second message.
            Assert.Equal(new[] { "【用户名】必填，否则无法登陆" }, Click(login, "bt_login_Click"));
            Priv.Get<TextBox>(login, "txt_name").Text = "admin";
            Assert.Equal(new[] { "【密码】必填，否则无法登陆" }, Click(login, "bt_login_Click"));

            // GetToken is static, so it is called on the type rather than on the form.
            var token = (NetworkArgs)Priv.Call(typeof(Fm_Login), "GetToken", "admin", "Admin12345");
            Assert.Equal("bearer", token.token_type);
            // the service's 1024-bit key served that request alone: the default key (2048 bits) stays
            Assert.Equal(256, Convert.FromBase64String(RSAUtil.RSAEncrypt("Admin12345")).Length);
            // The port list needs the token from GetToken, and the result goes into the form's
            // ports field as sign-in would leave it.
            login.ports = (List<Port>)Priv.Call(login, "GetPortList", token, "admin", "Admin12345");
            Assert.Equal(Store.Port, login.ports.Single().id);
            Assert.True(FormValidate.IsStrongPassword("Admin12345"));
            // InsertPortInfo writes the port to the local store, and GetPortEntities then finds
            // exactly one row with that id.
            Assert.True((bool)Priv.Call(login, "InsertPortInfo", Store.Port));
            bool hasRows = false;
            Assert.Single(new CommonBll().GetPortEntities(ref hasRows).Select("Id='035'"));
        }

        [Fact]
        public void WeakPasswordIsChangedThroughCkMdfPwdWithTheTokenRefreshed()
        {
            // This password starts with a lower-case letter, so it counts as weak and the change
            // dialog applies.
            Assert.False(FormValidate.IsStrongPassword("inspector1"));
            var token = (NetworkArgs)Priv.Call(typeof(Fm_Login), "GetToken", "inspector", "inspector1");
            // The dialog is given the token and the old password directly, without going through
            // sign-in.
            var dialog = new CkMdfPwd { accessToken = token, pwd = "inspector1" };
            Priv.Get<TextBox>(dialog, "txt_newPwd").Text = "weakpass1";
            Assert.Equal(new[] { "新密码需以大写字母开头，包含字母和数字，长度8至30位！" }, Click(dialog, "bt_ok_Click"));
            Priv.Get<TextBox>(dialog, "txt_newPwd").Text = "Inspector2026";
            Priv.Get<TextBox>(dialog, "txt_newPwdAgain").Text = "Inspector2025";
            Assert.Equal(new[] { "两次输入的新密码不一致！" }, Click(dialog, "bt_ok_Click"));
            Priv.Get<TextBox>(dialog, "txt_newPwdAgain").Text = "Inspector2026";
            // Only a strong, matching pair succeeds; the dialog then ends with OK and holds a
            // different token.
            Assert.Equal(new[] { "密码修改成功" }, Click(dialog, "bt_ok_Click"));
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.NotEqual(token.access_token, dialog.accessToken.access_token);
            // The refreshed token must expire more than 50 minutes from now.
            Assert.True(dialog.accessToken.expireTime > DateTime.Now.AddMinutes(50));

            // the new password signs in; the old one is back for the next run
            var newToken = (NetworkArgs)Priv.Call(typeof(Fm_Login), "GetToken", "inspector", "Inspector2026");
            // The arguments are the current password and then the old one twice, as new and
            // repeated value; status "1" marks success.
            Assert.Equal("1", NetOpt.ChangePassword<NetworkArgs>(ref newToken, "Inspector2026", "inspector1", "inspector1").status);
        }

        [Fact]
        public void ServiceErrorsAnswerAsTheProgramReadsThem()
        {
            // A wrong password makes GetToken throw WebException. The body of the 400 response is
            // JSON that deserializes into NetworkArgs with the error field set.
            var wrong = Assert.Throws<WebException>(() => Priv.Call(typeof(Fm_Login), "GetToken", "admin", "Wrong12345"));
            var response = (HttpWebResponse)wrong.Response;
            Assert.Equal(400, (int)response.StatusCode);
            Assert.Equal("invalid_grant", JsonConvert.DeserializeObject<NetworkArgs>(StreamUtil.GetBytesInfo(response)).error);

            var stale = new NetworkArgs { token_type = "Bearer", access_token = "stale" };
            // A token the service does not know gets 401 from the port list.
            var noPorts = Assert.Throws<WebException>(() => Priv.Call(new Fm_Login(), "GetPortList", stale, "admin", "Admin12345"));
            Assert.Equal(401, (int)((HttpWebResponse)noPorts.Response).StatusCode);

            var token = (NetworkArgs)Priv.Call(typeof(Fm_Login), "GetToken", "admin", "Admin12345");
            // CheckCPillegal answers through status and message instead of throwing: "1" for a
            // voyage this port may inspect, "0" with a reason for another voyage, and "0" for a
            // stale token.
            Assert.Equal("1", GetServices.CheckCPillegal(token, "CP2026001", Store.Port).status);
            var refused = GetServices.CheckCPillegal(token, "CP2026999", Store.Port);
            Assert.Equal("0", refused.status);
            Assert.Equal("本港不是该航次的查验点，无法查验结束", refused.message);
            Assert.Equal("0", GetServices.CheckCPillegal(stale, "CP2026001", Store.Port).status);
        }
    }
}
