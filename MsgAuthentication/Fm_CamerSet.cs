/*
 * Shows the camera names supplied by the caller and returns the chosen position in selectedIndex
 * on OK. cameras must be filled before the form loads, since Load binds the drop-down to that
 * list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MsgAuthentication
{
    /// <summary>
    /// 摄像头设定
    /// </summary>
    public partial class Fm_CamerSet : Form
    {
        public List<string> cameras = new List<string>();
        public int selectedIndex = -1;

        public Fm_CamerSet()
        {
            InitializeComponent();
        }

        private void Fm_CamerSet_Load(object sender, EventArgs e)
        {
            cbb_camera.DataSource = cameras;
        }

        private void bt_ok_Click(object sender, EventArgs e)
        {
            // An empty list leaves SelectedIndex at -1, so OK is refused until a camera exists and
            // is picked.
            if (cbb_camera.SelectedIndex < 0)
            {
                MessageBox.Show("请选择摄像头", "必选提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // This index points back into cameras because the drop-down is bound to that same
            // list.
            selectedIndex = cbb_camera.SelectedIndex;
            DialogResult = DialogResult.OK;
        }
    }
}
