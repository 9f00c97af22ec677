/*
 * Dialog that returns the chosen passenger type in psgType once OK is pressed.
 */
using System;
using System.Windows.Forms;

namespace MsgAuthentication
{
    /// <summary>
    /// 选择旅客类型：0成人、1小孩、2婴儿
    /// </summary>
    public partial class CkPsgType : Form
    {
        public int psgType = 0;

        public CkPsgType()
        {
            InitializeComponent();
        }

        private void bt_ok_Click(object sender, EventArgs e)
        {
            // Adult is the fallback: with neither child nor baby checked the result is 0.
            psgType = rb_child.Checked ? 1 : rb_baby.Checked ? 2 : 0;
            DialogResult = DialogResult.OK;
        }
    }
}
