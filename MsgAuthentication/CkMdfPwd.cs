/*
 * Asks for a new password twice, checks its strength and that both entries match, then sends the
 * change to the server with the caller's token and current password. The caller sets accessToken
 * and pwd before showing the form. The token is passed by ref, so the call may replace it. The
 * form closes with OK only when the server answers with status "1".
 */
using Entity;
using MsgAuthentication.helper;
using System;
using System.Net;
using System.Windows.Forms;

namespace MsgAuthentication
{
    /// <summary>
    /// 修改密码（弱密码登录时）
    /// </summary>
    public partial class CkMdfPwd : Form
    {
        public NetworkArgs accessToken = new NetworkArgs();
        public string pwd = string.Empty;

        public CkMdfPwd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 新密码复杂度及一致性检测，服务器修改密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_ok_Click(object sender, EventArgs e)
        {
            string newPwd = txt_newPwd.Text.Trim();
            string newPwdAgain = txt_newPwdAgain.Text.Trim();
            // The strength check runs first, so a weak password is reported even when the two
            // entries also differ.
            if (!FormValidate.IsStrongPassword(newPwd))
            {
                MessageBox.Show("新密码需以大写字母开头，包含字母和数字，长度8至30位！", "密码强度不足", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (newPwd != newPwdAgain)
            {
                MessageBox.Show("两次输入的新密码不一致！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                NetworkArgs result = NetOpt.ChangePassword<NetworkArgs>(ref accessToken, pwd, newPwd, newPwdAgain);
                // The server's message is shown whatever the outcome; only the icon depends on the
                // status.
                MessageBox.Show(result.message, "修改密码", MessageBoxButtons.OK, result.status == "1" ? MessageBoxIcon.Information : MessageBoxIcon.Error);
                if (result.status == "1")
                {
                    DialogResult = DialogResult.OK;
                }
            }
            catch (WebException webEx)
            {
                // When the error carries an HTTP response, the text GetBytesInfo builds from it is
                // shown instead of the exception message.
                HttpWebResponse webRes = webEx.Response as HttpWebResponse;
                MessageBox.Show(webRes == null ? webEx.Message : StreamUtil.GetBytesInfo(webRes), "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
