/*
 * Sends the typed registration key to the server and, when it returns a port with an id, keeps the
 * key and port in keyInfo and serializes them to keyBinPath. The caller must set keyPath and
 * keyBinPath, and keyPath is passed to CkAndCreatePath before writing. Any exception from the
 * check or the save is shown as a failure and leaves the dialog open.
 */
using Entity;
using MsgAuthentication.helper;
using System;
using System.Windows.Forms;

namespace MsgAuthentication
{
    /// <summary>
    /// 导入注册码
    /// </summary>
    public partial class KeyInfoImport : Form
    {
        public string keyPath = string.Empty;
        public string keyBinPath = string.Empty;
        public KeyInfo keyInfo = null;

        public KeyInfoImport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 服务器校验注册码，通过后保存注册码及其绑定的码头
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_ok_Click(object sender, EventArgs e)
        {
            string key = txt_key.Text.Trim();
            if (string.IsNullOrEmpty(key))
            {
                MessageBox.Show("【注册码】必填", "必填提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                // Passed by ref as null; its value afterwards is not used here.
                NetworkArgs network = null;
                Port port = NetOpt.CheckKey<Port>(ref network, key);
                // A null port and a port with an empty id both count as an invalid key.
                if (port == null || string.IsNullOrEmpty(port.id))
                {
                    MessageBox.Show("注册码无效，请联系管理员！", "注册失败", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // keyInfo is assigned before saving, so the caller can read it once the dialog
                // returns OK.
                keyInfo = new KeyInfo() { Key = key, port = port };
                StreamUtil.CkAndCreatePath(keyPath);
                StreamUtil.SerializeInfo(keyBinPath, keyInfo);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show("注册码校验失败：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
