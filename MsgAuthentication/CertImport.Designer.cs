namespace MsgAuthentication
{
    partial class CertImport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbl_tip = new System.Windows.Forms.Label();
            this.lbl_file = new System.Windows.Forms.Label();
            this.txt_certFile = new System.Windows.Forms.TextBox();
            this.bt_browse = new System.Windows.Forms.Button();
            this.lbl_pwd = new System.Windows.Forms.Label();
            this.txt_certPwd = new System.Windows.Forms.TextBox();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // lbl_tip
            // 
            this.lbl_tip.AutoSize = true;
            this.lbl_tip.ForeColor = System.Drawing.Color.Red;
            this.lbl_tip.Location = new System.Drawing.Point(24, 18);
            this.lbl_tip.Name = "lbl_tip";
            this.lbl_tip.Size = new System.Drawing.Size(0, 14);
            this.lbl_tip.TabIndex = 0;
            // 
            // lbl_file
            // 
            this.lbl_file.AutoSize = true;
            this.lbl_file.Location = new System.Drawing.Point(24, 55);
            this.lbl_file.Name = "lbl_file";
            this.lbl_file.Size = new System.Drawing.Size(63, 14);
            this.lbl_file.TabIndex = 1;
            this.lbl_file.Text = "证  书：";
            // 
            // txt_certFile
            // 
            this.txt_certFile.Location = new System.Drawing.Point(93, 52);
            this.txt_certFile.Name = "txt_certFile";
            this.txt_certFile.Size = new System.Drawing.Size(193, 23);
            this.txt_certFile.TabIndex = 2;
            // 
            // bt_browse
            // 
            this.bt_browse.Location = new System.Drawing.Point(292, 51);
            this.bt_browse.Name = "bt_browse";
            this.bt_browse.Size = new System.Drawing.Size(55, 25);
            this.bt_browse.TabIndex = 3;
            this.bt_browse.Text = "浏览";
            this.bt_browse.UseVisualStyleBackColor = true;
            this.bt_browse.Click += new System.EventHandler(this.bt_browse_Click);
            // 
            // lbl_pwd
            // 
            this.lbl_pwd.AutoSize = true;
            this.lbl_pwd.Location = new System.Drawing.Point(24, 94);
            this.lbl_pwd.Name = "lbl_pwd";
            this.lbl_pwd.Size = new System.Drawing.Size(63, 14);
            this.lbl_pwd.TabIndex = 4;
            this.lbl_pwd.Text = "密  码：";
            // 
            // txt_certPwd
            // 
            this.txt_certPwd.Location = new System.Drawing.Point(93, 91);
            this.txt_certPwd.Name = "txt_certPwd";
            this.txt_certPwd.PasswordChar = '*';
            this.txt_certPwd.Size = new System.Drawing.Size(193, 23);
            this.txt_certPwd.TabIndex = 5;
            // 
            // bt_ok
            // 
            this.bt_ok.Location = new System.Drawing.Point(93, 135);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(87, 25);
            this.bt_ok.TabIndex = 6;
            this.bt_ok.Text = "导  入";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(199, 135);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(87, 25);
            this.bt_cancel.TabIndex = 7;
            this.bt_cancel.Text = "取  消";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "证书文件|*.pfx;*.p12|所有文件|*.*";
            // 
            // CertImport
            // 
            this.AcceptButton = this.bt_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(369, 180);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.txt_certPwd);
            this.Controls.Add(this.lbl_pwd);
            this.Controls.Add(this.bt_browse);
            this.Controls.Add(this.txt_certFile);
            this.Controls.Add(this.lbl_file);
            this.Controls.Add(this.lbl_tip);
            this.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CertImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MQ证书导入";
            this.Load += new System.EventHandler(this.CertImport_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbl_tip;
        private System.Windows.Forms.Label lbl_file;
        private System.Windows.Forms.TextBox txt_certFile;
        private System.Windows.Forms.Button bt_browse;
        private System.Windows.Forms.Label lbl_pwd;
        private System.Windows.Forms.TextBox txt_certPwd;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
