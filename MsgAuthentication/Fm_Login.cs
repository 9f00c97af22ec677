/*
 * Runs the login dialog: startup checks, the online sign-in and the choice of the port the session
 * will use. Load first requires a readable key file, and closes the form if none can be loaded or
 * imported. It then starts a background cleanup of old archives, prepares the local database and
 * checks the MQ certificate, offering an import dialog when it is missing or expired. Clicking
 * login re-verifies the key with the server, gets a token, fetches the account's ports and checks
 * that the key's port is among them. Success then selects that port, stores it locally and closes
 * the form with DialogResult.OK.
 */
using EventLog.NLoger;
using Entity;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Repository;
using System.Threading.Tasks;
using MsgAuthentication.helper;
using static MsgAuthentication.helper.CVRSDK;
using Newtonsoft.Json;
using System.Security.Cryptography.X509Certificates;
using static MsgAuthentication.helper.NetOpt;

namespace MsgAuthentication
{
    public partial class Fm_Login : Form
    {
        CommonBll commonBll = new CommonBll();
        /// <summary>
        /// Id of the chosen port, taken from the combo box's SelectedValue in bt_next_Click just
        /// before the form closes with OK.
        /// </summary>
        public string selectedPort = string.Empty;
        public string selectedPortName = string.Empty;
        /// <summary>
        /// User name of the signed-in operator, set only after every online check in StartLoginOpt
        /// has passed.
        /// </summary>
        public string currentOptor = string.Empty;
        /// <summary>
        /// Set only when CopyDbFile has to create the database folder; it stays empty when the
        /// database file already exists.
        /// </summary>
        public string dbPath = string.Empty;
        /// <summary>
        /// Token returned by GetToken; GetPortList uses it for its Authorization header, and the
        /// change-password dialog may replace it.
        /// </summary>
        public NetworkArgs accessToken = new NetworkArgs();
        /// <summary>
        /// First filled with every port the server allows for the account, then cut down to just
        /// the key's port before binding; InsertPortInfo looks up the chosen id in this list.
        /// </summary>
        public List<Port> ports = new List<Port>();
        EventLog.NLoger.Log log = new EventLog.NLoger.Log();
        /// <summary>
        /// Non-null only while a certificate import dialog is open, so HandleCardInfo cannot open a
        /// second one.
        /// </summary>
        public CertImport certImprtForm = null;
        /// <summary>
        /// Root of the drive the program starts from, for example "C:\\" for a program under C:.
        /// The key, certificate and database folders resolve under this root, while archives and
        /// the template database resolve under the program's own folder.
        /// </summary>
        string rootDir = Directory.GetDirectoryRoot(Application.StartupPath);
        string certDir = ConfigurationManager.AppSettings["certDir"];
        string keyDir = ConfigurationManager.AppSettings["keyDir"];
        /// <summary>
        /// Key data read from key.bin or returned by the import dialog; its port field decides
        /// which port the login ends up using.
        /// </summary>
        KeyInfo keyIo = new KeyInfo();
        /// <summary>
        /// Last return codes of CVR_InitComm for the USB and serial scans; only a value of 1 counts
        /// as a reader found.
        /// </summary>
        int iRetUSB = 0, iRetCOM = 0;
        public Fm_Login()
        {
            CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: the key check can end the form before anything else runs, and the
        /// database is prepared before the certificate check, whose dialogs may also close the
        /// form.
        /// </summary>
        private void Fm_Login_Load(object sender, EventArgs e)
        {
            var certPath = Path.Combine(rootDir, certDir);
            //检测密钥
            var ckKeyFormCertPath = InitKeyInfo(Path.Combine(rootDir, keyDir));
            //没有密钥 强行结束
            if (!ckKeyFormCertPath)
            {
                // Closing here skips the else branch, so no cleanup, database or certificate work
                // runs without a valid key.
                Close();
            }
            else
            {
                //启动后，删除备份存储过了 7天的数据
                Task deleteOldArchives = new Task(() =>
                {
                    var bakPath = Path.Combine(Application.StartupPath, "archives");
                    var bakFiles = Directory.GetFiles(bakPath);
                    foreach (var bakItem in bakFiles)
                    {
                        // Only names made of exactly three dot-separated parts are handled, such
                        // as x.yyyyMMdd.ext; the middle part must be the date stamp.
                        var bakItemArray = Path.GetFileName(bakItem).Split('.');
                        if (bakItemArray.Length != 3)
                            continue;
                        var bakDate = Path.GetFileName(bakItem).Split('.')[1];
                        try
                        {
                            // A middle part that does not parse as yyyyMMdd throws, and the empty
                            // catch below skips that file instead of stopping the loop.
                            var bakDay = DateTime.ParseExact(bakDate, "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture);
                            // Compare is positive only when today is later than the stamp plus
                            // seven days. A file stamped on the 1st is kept through the 8th and
                            // deleted from the 9th.
                            var gapDay = DateTime.Compare(DateTime.Today, bakDay.AddDays(7));
                            if (gapDay > 0)
                            {
                                File.Delete(bakItem);
                            }
                        }
                        catch (Exception)
                        { }
                    }
                });
                deleteOldArchives.Start();
                
                // Hiding the port controls here means the form opens showing only the user name
                // and password fields.
                if (CopyDbFile())
                    HideNext();
                else
                {
                    Close();
                    return;
                }

                var cerDir = Path.Combine(certPath, "cert.bin");
                // A missing certificate folder is created hidden, and the import dialog is shown
                // at once because no certificate can exist yet.
                if (!Directory.Exists(certPath))
                {
                    var dInfo = Directory.CreateDirectory(certPath);
                    dInfo.Attributes = FileAttributes.Hidden;
                    HandleCardInfo(certPath, cerDir, "客户端未检测到MQ证书，请导入！");
                }
                else
                {
                    //检测 mq证书
                    if (File.Exists(cerDir))
                    {
                        // cert.bin holds only the path and password of the real certificate file,
                        // so that file must also still exist before its expiry is read.
                        SllCertInfo sSLCertInfo = StreamUtil.DeSerializeInfo<SllCertInfo>(cerDir);
                        if (!string.IsNullOrWhiteSpace(sSLCertInfo.CertFullPath) && File.Exists(sSLCertInfo.CertFullPath))
                        {
                            X509Certificate cert = new X509Certificate(sSLCertInfo.CertFullPath, sSLCertInfo.CertPass);
                            var gaps = DateTime.Parse(cert.GetExpirationDateString()) - DateTime.Now;
                            double totalDays = gaps.TotalDays;
                            // Whole days left, rounded down. 6.5 days gives 6 and a warning, 0.4
                            // days gives 0 and is treated as expired, and a past date gives a
                            // negative count.
                            int days = (int)Math.Floor(totalDays);
                            if (days <= 0)
                            {
                                HandleCardInfo(certPath, cerDir, "客户端MQ证书已经过期，请导入！");
                            }
                            else if (days < 7)
                            {
                                MessageBox.Show("MQ证书有效期还剩余" + days.ToString() + "天,请联系管理员提供证书并及时更新证书！", "证书快到期提醒", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // Lets the user replace a certificate that is about to expire
                                // without waiting for it to run out.
                                bt_ChangeCert.Visible = true;
                            }
                        }
                        else
                            HandleCardInfo(certPath, cerDir, "客户端未检测到MQ证书，请导入！");
                    }
                    else
                    {
                        HandleCardInfo(certPath, cerDir, "客户端未检测到MQ证书，请导入！");
                    }
                }
            }
        }
        /// <summary>
        /// 服务器校验注册码
        /// </summary>
        /// <returns></returns>
        private Nullable<bool> GetServerCkInfo()
        {
           
            var certPath = Path.Combine(rootDir, keyDir);
            var keyBinPath = Path.Combine(certPath, "key.bin");
            NetworkArgs network = null;
            // The network argument is filled by VerifyKey but not used afterwards by this method.
            var checkKey = CkKeyInfo(ref network);
            if (checkKey == null)
            {
                return null;
            }
            else if (checkKey == false)
            {
                MessageBox.Show("检测到注册码失效，请重新注册。", "注册码失效", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The result of the import dialog becomes the result of the check, so importing a
                // new key counts as passing without a second server round-trip.
                return SetKeyInfo(certPath, keyBinPath);
            }
            else
                return true;
        }
        /// <summary>
        /// 导入验证key信息
        /// </summary>
        /// <param name="certPath"></param>
        /// <param name="keyBinPath"></param>
        /// <returns></returns>
        private bool SetKeyInfo(string certPath, string keyBinPath)
        {
            KeyInfoImport keyInfoImport = new KeyInfoImport();
            keyInfoImport.keyPath = certPath;
            keyInfoImport.keyBinPath = keyBinPath;
            if (keyInfoImport.ShowDialog() == DialogResult.OK)
            {
                keyIo = keyInfoImport.keyInfo;
                keyInfoImport.Close();
                keyInfoImport = null;
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// 检测key的正确
        /// </summary>
        /// <param name="certPath"></param>
        /// <returns></returns>
        private bool InitKeyInfo(string certPath)
        {
            var certBinPath = Path.Combine(certPath, "key.bin");
            if (!File.Exists(certBinPath))
            {
                return SetKeyInfo(certPath, certBinPath);
            }
            else
            {
                keyIo = StreamUtil.DeSerializeInfo<KeyInfo>(certBinPath);
                if (keyIo.Key == null|| keyIo.port == null)
                {
                    return SetKeyInfo(certPath, certBinPath);
                }
                else
                    return true;
            }
        }

        /// <summary>
        /// 导入MQ证书
        /// </summary>
        /// <param name="certPath"></param>
        /// <param name="certBinPath"></param>
        /// <param name="tipInfos"></param>
        /// <param name="optType"></param>
        private void HandleCardInfo(string certPath, string certBinPath, string tipInfos, string optType="none")
        {
            // When a dialog is already open the call does nothing, whatever the message or mode.
            if (certImprtForm == null)
            {
                certImprtForm = new CertImport();
                certImprtForm.CertPath = certPath;
                certImprtForm.CertBinPath = certBinPath;
                certImprtForm.CertTipInfo = string.IsNullOrWhiteSpace(tipInfos) ? "客户端未检测到MQ证书，请导入！" : tipInfos;
                if (certImprtForm.ShowDialog() == DialogResult.OK)
                {
                    certImprtForm.Close();
                    certImprtForm = null;
                    txt_name.Focus();
                }
                else if (optType == "click")
                {
                    //更换证书时取消，仍用当前证书
                    certImprtForm = null;
                }
                else
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// 检查或拷贝数据文件
        /// </summary>
        private bool CopyDbFile()
        {
            try
            {
                var initDbPath = ConfigurationManager.AppSettings["dbPath"];
                // Splits the configured relative path on backslashes so the directory part can be
                // cut off. With "a\\b\\c\\x.db" the last part is "x.db" and the directory becomes
                // rootDir plus "a\\b\\c\\".
                var paths = initDbPath.Split('\\');
                var dbDir = Path.Combine(rootDir, initDbPath.Substring(0, initDbPath.Length - paths[paths.Length - 1].Length));
                // An existing database is not copied again; it only goes through the table check
                // and upgrade in MdfTable.
                if (File.Exists(Path.Combine(rootDir, initDbPath)))
                { MdfTable(); return true; }
                var dInfo = Directory.CreateDirectory(dbDir);
                // Hides the new folder, its parent and its grandparent, so the configured path
                // needs at least two folder levels above the file. Any exception here ends in the
                // catch below.
                dInfo.Parent.Parent.Attributes = FileAttributes.Hidden;
                dInfo.Parent.Attributes = FileAttributes.Hidden;
                dInfo.Attributes = FileAttributes.Hidden;
                dbPath = dInfo.FullName;
                var templateDbPath = Path.Combine(Application.StartupPath, ConfigurationManager.AppSettings["conStrInfo"]);
                // The copy is always named local_db.db, while the existence check above uses the
                // file name from the dbPath setting, so the two line up only when that setting
                // ends in local_db.db.
                var localDbPath = Path.Combine(dbDir, "local_db.db");
                File.Copy(templateDbPath, localDbPath);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("数据库初始化失败，无法登陆！请联系管理员处理如下报错：" + ex.ToString(), "提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// 升级数据库
        /// </summary>
        private void MdfTable()
        {
            commonBll.CkTableInfo();
        }

        /// <summary>
        /// 检测身份证读卡器
        /// </summary>
        private void CVRCard_load()
        {
            try
            {
                int i;
                for (i = 1001; i <= 1016; i++)
                {
                    iRetUSB = CVR_InitComm(i);
                    if (iRetUSB == 1)
                        break;
                }
                //判断端口是否正常
                if (iRetUSB != 1)
                {
                    // The serial scan runs only when no USB port answered, so iRetCOM keeps its
                    // earlier value when USB succeeds.
                    for (i = 1; i <= 4; i++)
                    {
                        iRetCOM = CVR_InitComm(i);
                        if (iRetCOM == 1)
                            break;
                    }
                }
                if (iRetCOM == 1 || iRetUSB == 1)
                    HideNext();
                else
                {
                    MessageBox.Show("请先连接身份证读卡器，再打开程序！", "提示--未检测到身份证读卡器", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }
        /// <summary>
        /// 隐藏后续操作
        /// </summary>
        private void HideNext()
        {
            lbl_port.Hide();
            cbb_port.Hide();
            bt_next.Hide();
        }

        /// <summary>
        /// 显示后续操作
        /// </summary>
        private void ShowNext()
        { //隐藏登陆组件
            lbl_port.Show();
            cbb_port.Show();
            bt_next.Show();

            lbl_name.Hide();
            lbl_pwd.Hide();
            txt_name.Hide();
            txt_pwd.Hide();
            bt_login.Hide();
        }

        /// <summary>
        /// 标记登陆状态
        /// </summary>
        /// <param name="loginStatus"></param>
        private void SetLoginBt(bool loginStatus)
        {
            if (loginStatus)
            {
                bt_login.Enabled = false;
                bt_login.Text = "正在登陆";
            }
            else
            {
                bt_login.Enabled = true;
                bt_login.Text = "登  陆";
            }
        }
        /// <summary>
        /// 离线登录
        /// </summary>
        private void GetPortsNoNetwork()
        {
            bool success = false;
            var portItems = commonBll.GetPortEntities(ref success);
            if (portItems.Rows.Count < 1)
            {
                cbb_port.Items.Add("无港口数据！");
                return;
            }
            else
                InitCbbPorts(portItems);
        }

        /// <summary>
        /// 加载港口信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ports"></param>
        private void InitCbbPorts<T>(T ports)
        {
            cbb_port.DataSource = ports;
            cbb_port.DisplayMember = "Name";
            cbb_port.ValueMember = "Id";
        }

        private void bt_login_Click(object sender, EventArgs e)
        {
            SetLoginBt(true);
            string name = txt_name.Text.Trim();
            string pwd = txt_pwd.Text.Trim();
            //名称、密码 输入框判空
            if (!CkLoginInfo(name, pwd))
            {
                SetLoginBt(false);
                return;
            }
            else
            {
                // The task only posts StartLoginOpt back to the UI thread through Invoke, so the
                // whole login still runs on the UI thread and the button stays disabled until that
                // work finishes.
                Task task = new Task(() =>
                {
                    //登录中的提示框、对话框及窗体的关闭须在界面线程上进行
                    Invoke(new MethodInvoker(() => StartLoginOpt(name, pwd)));
                });
                task.Start();
            }
        }
        /// <summary>
        /// 检测注册码
        /// </summary>
        /// <returns></returns>
        private bool CkKeyInfo()
        {
            var serverCk = GetServerCkInfo();
            if (serverCk == null)
            {
                return false;
            }
            else if (serverCk == false)
            {
                MessageBox.Show("未绑定正确注册码信息，不能完成登录！", "无法验证", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// 启动登录操作 服务器获取码头数据 本地模式
        /// </summary>
        /// <param name="name"></param>
        /// <param name="pwd"></param>

        public void StartLoginOpt(string name, string pwd)
        {
            try
            {
                if (!CkKeyInfo())
                {
                    SetLoginBt(false);
                    return;
                }
                // Any HTTP error from the token or port requests lands in the WebException handler
                // below, which is where wrong-password replies are reported.
                accessToken = GetToken(name, pwd);//返回服务器Token  
                //获取登陆人可操作的港口信息列表
                ports = GetPortList(accessToken, name, pwd);
                if (ports == null || ports.Count < 1)
                {
                    MessageBox.Show("本机未绑定指定码头！", "无匹配码头", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    SetLoginBt(false);
                    return;
                }

                //非强密码情形 要求修改密码
                if (!FormValidate.IsStrongPassword(pwd))
                {
                    MdfPwd(pwd);
                    SetLoginBt(false);
                    return;
                }
                //加载港口数据
                if (ports.Where(a => a.id == keyIo.port.id).Count() < 1)
                {
                    MessageBox.Show("该账户无此码头登录权限！", "无法登录", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    SetLoginBt(false);
                    return;
                }
                currentOptor = name; ShowNext();
                // The list is replaced by the key's port alone, so InsertPortInfo later finds the
                // id that bt_next_Click reads from the combo box.
                ports = new List<Port>() { keyIo.port };
                InitCbbPorts(ports);
                // Called directly to finish the login without a click: it reads the single bound
                // port, stores it and closes the form with OK.
                bt_next_Click(null, null);
            }
            catch (WebException webEx)
            {
                HttpWebResponse webRes = webEx.Response as HttpWebResponse;
                // No HTTP response (for example no connection or a timeout) means only the
                // exception message is available to show and log.
                if (webRes == null)
                {
                    MessageBox.Show(webEx.Message, "提示",
                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                    log.Error("用户名[" + name + "],状态码" + webEx.Message);
                }
                else
                {
                    int statusCode = (int)webRes.StatusCode;//400    302
                    string strRes = StreamUtil.GetBytesInfo(webRes);
                    NetworkArgs netResult = new NetworkArgs();
                    if (statusCode == 502)
                    {
                        netResult.status = "502";
                        netResult.message = "由于目标计算机积极拒绝，无法连接";
                        netResult.error = strRes;
                    }
                    else if (statusCode == 404)
                    {
                        netResult.status = "404";
                        netResult.message = "状态404,无法找到无服务";
                        netResult.error = strRes;
                    }
                    else
                    {
                        //应答不是JSON（如HTML或空）时，按状态码及异常信息提示
                        netResult.status = statusCode.ToString();
                        netResult.message = webEx.Message;
                        netResult.error = strRes;
                        try
                        {
                            // If the body is JSON it replaces the fallback built just above; a
                            // null result from deserialising keeps the fallback.
                            netResult = JsonConvert.DeserializeObject<NetworkArgs>(strRes) ?? netResult;
                        }
                        catch (JsonException)
                        {
                        }
                    }
                    if (statusCode == 302)
                    {
                        netResult.status = "302";
                        netResult.message = webEx.Message;
                    }
                    // The token server's invalid_grant reply means wrong credentials; its own
                    // error_description is shown when present, otherwise a fixed wrong-password
                    // text.
                    if (statusCode == 400 && netResult.error == "invalid_grant")
                    {
                        netResult.status = "400";
                        netResult.message = netResult.error_description == null ? "用户名或密码错误！" : netResult.error_description;
                    }
                    MessageBox.Show(netResult.message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    log.Error("用户名[" + name + "],状态码" + netResult.status + "," + netResult.message + "," + (string.IsNullOrEmpty(netResult.error) ? "" : netResult.error));
                }
                SetLoginBt(false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "=-" + ex.InnerException?.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                log.Error("用户名[" + name + "]," + ex.Message + "=-" + ex.InnerException?.ToString());
                SetLoginBt(false);
            }
        }
        /// <summary>
        /// 修改密码 复杂密码检测
        /// </summary>
        /// <param name="pwd"></param>
        private void MdfPwd(string pwd)
        {
            CkMdfPwd ckMdfPWd = new CkMdfPwd();
            ckMdfPWd.accessToken = accessToken;
            ckMdfPWd.pwd = pwd;
            if (ckMdfPWd.ShowDialog() == DialogResult.OK)
            {
                txt_pwd.Focus();
            }
            txt_pwd.Clear();
            accessToken = ckMdfPWd.accessToken;
        }
        /// <summary>
        /// 通过Mac地址获取港口列表
        /// </summary>
        /// <returns></returns>
        private List<Port> GetPortListByCfg()
        {
            var macList = StreamUtil.GetMacByIPConfig();
            var portAndmacJson = ConfigurationManager.AppSettings["portAndmac"];
            var portAndmac = JsonConvert.DeserializeObject<List<Port>>(portAndmacJson.Replace("'", "\""));
            List<Port> portCur = new List<Port>();
            portAndmac.ForEach(a =>
            {
                foreach (var mac in a.mac)
                {
                    if (macList.Contains(mac))
                    {
                        portCur.Add(a);
                        // One matching MAC is enough, so each port is added at most once per
                        // config entry; the Distinct call handles the same port listed in several
                        // entries.
                        break;
                    }
                }
            });
            if (portCur.Count < 1)
                return null;
            return portCur.Distinct(new PortComparer()).ToList();
        }
        /// <summary>
        /// 联网操作 登陆操作 获取港口
        /// </summary>
        /// <param name="accessToken"></param>
        /// <returns></returns>
        private List<Port> GetPortList(NetworkArgs accessToken, string name, string pwd)
        {
            string result = string.Empty;
            string loginPortIpPort = ConfigurationManager.AppSettings["loginPortIpPort"];
            // The random GUID query parameter makes each URL different, which keeps the request
            // from being answered from a cache.
            Uri uri = new Uri(loginPortIpPort + "?random=" + Guid.NewGuid().ToString());
            HttpWebRequest request = WebRequest.Create(uri) as HttpWebRequest;
            request.Method = "POST";                           //WEB请求模式
            request.ContentType = "application/json";  //采用JSON传递数据

            // The header is built as the lower-cased token_type, a space and the access token, so
            // a token_type of "Bearer" gives "bearer <token>".
            request.Headers.Add(HttpRequestHeader.Authorization, accessToken.token_type.ToLower() + " " + accessToken.access_token);

            string postData = JsonConvert.SerializeObject(new { name, pwd, guid = Guid.NewGuid() });
            byte[] buf = Encoding.UTF8.GetBytes(postData);  //默认采用UTF-8 编码方式
            request.ContentLength = buf.Length;

            using (Stream reqStream = request.GetRequestStream())
            {
                reqStream.Write(buf, 0, buf.Length);//把参数数据写入请求数据流     
            }
            using (HttpWebResponse wr = request.GetResponse() as HttpWebResponse)
            {
                //在这里对接收到的页面内容进行处理
                StreamReader sr = new StreamReader(wr.GetResponseStream());
                result = sr.ReadToEnd();
            }
            return JsonConvert.DeserializeObject<List<Port>>(result);
        }

        /// <summary>
        /// Sends a form-encoded password-grant request built from the configured client and scope
        /// settings and parses the reply into NetworkArgs. The user name is URL-encoded and the
        /// password is RSA-encrypted with the key from GetPublicKey before it is sent.
        /// </summary>
        private static NetworkArgs GetToken(string name, string pwd)
        {
            string result = string.Empty;
            string loginCkIpPort = ConfigurationManager.AppSettings["loginCkIpPort"];
            string loginCkClient_id = ConfigurationManager.AppSettings["loginCkClient_id"];
            string loginCkClient_secret = ConfigurationManager.AppSettings["loginCkClient_secret"];
            string loginCkGrant_type = ConfigurationManager.AppSettings["loginCkGrant_type"];
            string loginCkScope = ConfigurationManager.AppSettings["loginCkScope"];
            Uri uri = new Uri(loginCkIpPort + "?random=" + Guid.NewGuid().ToString());
            HttpWebRequest request = WebRequest.Create(uri) as HttpWebRequest;
            request.Method = "POST";                           //WEB请求模式
            request.ContentType = "application/x-www-form-urlencoded";  //采用表单传递数据
            string postData = $"client_id={loginCkClient_id}&client_secret={loginCkClient_secret}&grant_type={loginCkGrant_type}&username={WebUtility.UrlEncode(name)}&password={RSAUtil.RSAEncrypt_UrlEncode(pwd, GetPublicKey())}&scope={loginCkScope}";
            byte[] buf = Encoding.UTF8.GetBytes(postData);  //默认采用UTF-8 编码方式
            request.ContentLength = buf.Length;

            using (Stream reqStream = request.GetRequestStream())
            {
                reqStream.Write(buf, 0, buf.Length);//把参数数据写入请求数据流     
            }
            using (HttpWebResponse wr = request.GetResponse() as HttpWebResponse)
            {
                StreamReader sr = new StreamReader(wr.GetResponseStream());
                result = sr.ReadToEnd();
            }
            return JsonConvert.DeserializeObject<NetworkArgs>(result);
        }

        /// <summary>
        /// 登陆操作，输入判空，进入下一步操作
        /// </summary>
        /// <param name="name"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        private bool CkLoginInfo(string name, string pwd)
        {
            if (String.IsNullOrEmpty(name))
            {
                MessageBox.Show("【用户名】必填，否则无法登陆", "必填提示",
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (String.IsNullOrEmpty(pwd))
            {
                MessageBox.Show("【密码】必填，否则无法登陆", "必填提示",
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reached either by the button or directly from StartLoginOpt. The form closes with OK
        /// only after a port value is selected and InsertPortInfo reports success; the public
        /// selection fields are set before closing.
        /// </summary>
        private void bt_next_Click(object sender, EventArgs e)
        {
            var selectedPortValue = cbb_port.SelectedValue;
            //没有选择 则提示选择
            if (selectedPortValue == null)
            {
                MessageBox.Show("请选择港口", "必选提示",
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
                selectedPort = selectedPortValue.ToString();
            //存码头
            if (!InsertPortInfo(selectedPort))
            {
                MessageBox.Show("港口信息存入本地数据库失败，请联系管理员查看日志文件,日志地址：" + Application.StartupPath + "\\logs\\errorlogfile.txt", "港口加载错误",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The displayed name is read from the combo box text, so it matches the bound Name
            // member of the selected port.
            selectedPortName = cbb_port.Text;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 更换证书
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_ChangeCert_Click(object sender, EventArgs e)
        {
            var certPath = Path.Combine(rootDir, certDir);
            var cerPath = Path.Combine(certPath, "cert.bin");
            HandleCardInfo(certPath, cerPath, "证书即将过期，请尽快更新！", "click");
        }

        /// <summary>
        /// 插入港口信息
        /// </summary>
        /// <param name="selectedPortId"></param>
        private bool InsertPortInfo(string selectedPortId)
        {
            var isSaved = true;
            // SingleOrDefault throws when two ports share the id, and that happens before the try
            // block.
            var selectedPort = ports.Where(a => a.id == selectedPortId).SingleOrDefault();
            try
            {
                var resPort = commonBll.InsertPort(selectedPort);
                if (resPort != 1)
                {
                    log.Error("本地数据库，无法插入该港口数据，无法操作！请检查服务器数据：portId："+ selectedPortId+",portname："+ selectedPort.name);
                }
            }
            catch (Exception ex)
            {
                isSaved = false;
                log.Error("港口信息存入本地数据库失败:请检查服务器数据：portId：" + selectedPortId + ",portname：" + selectedPort.name+Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return isSaved;
        }
       
        /// <summary>
        /// Verifies keyIo with the server through VerifyKey. Every error is shown to the user here,
        /// and null is returned so callers can tell a failed check apart from a rejected key.
        /// </summary>
        private Nullable<bool> CkKeyInfo(ref NetworkArgs network)
        {
            bool isPass = false;
            try
            {
                isPass = VerifyKey(ref network, keyIo);
                return isPass;
            }
            catch (WebException webEx)
            {
                HttpWebResponse webRes = webEx.Response as HttpWebResponse;
                if (webRes == null)
                {
                    MessageBox.Show(webEx.Message, "提示",
                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    int statusCode = (int)webRes.StatusCode;//400    302
                    string strRes = string.Empty;
                    strRes = StreamUtil.GetBytesInfo(webRes);
                    NetworkArgs netResult = new NetworkArgs();
                    // Status codes are mapped as in StartLoginOpt's handler, except that
                    // invalid_grant here shows a fixed "not authorised" text and every message
                    // ends with an exit notice.
                    if (statusCode == 502)
                    {
                        netResult.status = "502";
                        netResult.message = "由于目标计算机积极拒绝，无法连接";
                        netResult.error = strRes;
                    }
                    else if (statusCode == 404)
                    {
                        netResult.status = "404";
                        netResult.message = "状态404,无法找到验证服务";
                        netResult.error = strRes;
                    }
                    else
                    {
                        netResult.status = statusCode.ToString();
                        netResult = GetResultInfo(strRes, webEx.Message);
                    }
                    if (statusCode == 302)
                    {
                        netResult.status = "302";
                        netResult.message = webEx.Message;
                    }
                    if (statusCode == 400 && netResult.error == "invalid_grant")
                    {
                        netResult.status = "400";
                        netResult.message = "未授权！";
                    }                  
                    MessageBox.Show(netResult.message + "  退出操作", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return null;
            }
            catch (Exception ex)
            {
                MessageBox.Show("退出操作"+ex.Message + "=-" + ex.InnerException?.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Parses the response body as NetworkArgs; when that throws, it returns an object holding
        /// only the given exception message.
        /// </summary>
        private static NetworkArgs GetResultInfo(string msg,string error)
        {
            try
            {
                return JsonConvert.DeserializeObject<NetworkArgs>(msg);
            }
            catch(Exception)
            {
                return new NetworkArgs() { message = error };
            }
        }
       
    }
}
