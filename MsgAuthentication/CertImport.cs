/*
 * Lets the user pick a certificate file and enter its password, checks that the two open together,
 * then copies the file into CertPath and saves its details to CertBinPath. The caller must set
 * CertPath, CertBinPath and CertTipInfo before showing the form, because Load copies the tip into
 * the red label and the import handler reads both paths. DialogResult becomes OK only after the
 * copy and the save have both run.
 */
using Entity;
using MsgAuthentication.helper;
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace MsgAuthentication
{
    /// <summary>
    /// 导入MQ证书
    /// </summary>
    public partial class CertImport : Form
    {
        /// <summary>
        /// Target folder for the copied certificate; it is passed to CkAndCreatePath before the
        /// copy.
        /// </summary>
        public string CertPath = string.Empty;
        public string CertBinPath = string.Empty;
        public string CertTipInfo = string.Empty;

        public CertImport()
        {
            InitializeComponent();
        }

        private void CertImport_Load(object sender, EventArgs e)
        {
            lbl_tip.Text = CertTipInfo;
        }

        private void bt_browse_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txt_certFile.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// 校验证书及密码，拷贝证书并保存证书信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_ok_Click(object sender, EventArgs e)
        {
            string certFile = txt_certFile.Text.Trim();
            string certPass = txt_certPwd.Text;
            // A blank or nonexistent path stops here, before any attempt to open the certificate.
            if (!File.Exists(certFile))
            {
                MessageBox.Show("请选择证书文件！", "必填提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            X509Certificate cert;
            // Opening the certificate with the password serves as the password check; any failure
            // gives one message, and nothing is copied or saved.
            try
            {
                cert = new X509Certificate(certFile, certPass);
            }
            catch (Exception)
            {
                MessageBox.Show("证书无法打开，请检查证书文件及密码！", "证书错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            StreamUtil.CkAndCreatePath(CertPath);
            var certFileName = Path.GetFileName(certFile);
            var certFullPath = Path.Combine(CertPath, certFileName);
            // The copy overwrites any file of the same name already in CertPath.
            File.Copy(certFile, certFullPath, true);
            // The password is stored as typed, together with the validity dates read from the
            // opened certificate.
            SllCertInfo sllCertInfo = new SllCertInfo()
            {
                CertPass = certPass,
                CertFileName = certFileName,
                CertFullPath = certFullPath,
                StartDate = cert.GetEffectiveDateString(),
                EndDate = cert.GetExpirationDateString()
            };
            StreamUtil.SerializeInfo(CertBinPath, sllCertInfo);
            DialogResult = DialogResult.OK;
        }
    }
}
