namespace MsgAuthentication
{
    partial class Fm_Login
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
            this.lbl_name = new System.Windows.Forms.Label();
            this.txt_name = new System.Windows.Forms.TextBox();
            this.txt_pwd = new System.Windows.Forms.TextBox();
            this.lbl_pwd = new System.Windows.Forms.Label();
            this.cbb_port = new System.Windows.Forms.ComboBox();
            this.lbl_port = new System.Windows.Forms.Label();
            this.bt_login = new System.Windows.Forms.Button();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_ChangeCert = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_name
            // 
            this.lbl_name.AutoSize = true;
            this.lbl_name.Location = new System.Drawing.Point(34, 55);
            this.lbl_name.Name = "lbl_name";
            this.lbl_name.Size = new System.Drawing.Size(63, 14);
            this.lbl_name.TabIndex = 0;
            this.lbl_name.Text = "用户名：";
            // 
            // txt_name
            // 
            this.txt_name.Location = new System.Drawing.Point(103, 52);
            this.txt_name.Name = "txt_name";
            this.txt_name.Size = new System.Drawing.Size(193, 23);
            this.txt_name.TabIndex = 1;
            // 
            // txt_pwd
            // 
            this.txt_pwd.Location = new System.Drawing.Point(103, 94);
            this.txt_pwd.Name = "txt_pwd";
            this.txt_pwd.PasswordChar = '*';
            this.txt_pwd.Size = new System.Drawing.Size(193, 23);
            this.txt_pwd.TabIndex = 3;
            // 
            // lbl_pwd
            // 
            this.lbl_pwd.AutoSize = true;
            this.lbl_pwd.Location = new System.Drawing.Point(34, 98);
            this.lbl_pwd.Name = "lbl_pwd";
            this.lbl_pwd.Size = new System.Drawing.Size(63, 14);
            this.lbl_pwd.TabIndex = 2;
            this.lbl_pwd.Text = "密  码：";
            // 
            // cbb_port
            // 
            this.cbb_port.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_port.FormattingEnabled = true;
            this.cbb_port.Location = new System.Drawing.Point(103, 80);
            this.cbb_port.Name = "cbb_port";
            this.cbb_port.Size = new System.Drawing.Size(193, 21);
            this.cbb_port.TabIndex = 4;
            // 
            // lbl_port
            // 
            this.lbl_port.AutoSize = true;
            this.lbl_port.Location = new System.Drawing.Point(34, 83);
            this.lbl_port.Name = "lbl_port";
            this.lbl_port.Size = new System.Drawing.Size(63, 14);
            this.lbl_port.TabIndex = 5;
            this.lbl_port.Text = "港  口：";
            // 
            // bt_login
            // 
            this.bt_login.Location = new System.Drawing.Point(124, 138);
            this.bt_login.Name = "bt_login";
            this.bt_login.Size = new System.Drawing.Size(87, 25);
            this.bt_login.TabIndex = 6;
            this.bt_login.Text = "登  录";
            this.bt_login.UseVisualStyleBackColor = true;
            this.bt_login.Click += new System.EventHandler(this.bt_login_Click);
            // 
            // bt_next
            // 
            this.bt_next.Location = new System.Drawing.Point(124, 119);
            this.bt_next.Name = "bt_next";
            this.bt_next.Size = new System.Drawing.Size(87, 25);
            this.bt_next.TabIndex = 7;
            this.bt_next.Text = "下一步";
            this.bt_next.UseVisualStyleBackColor = true;
            this.bt_next.Click += new System.EventHandler(this.bt_next_Click);
            // 
            // bt_ChangeCert
            // 
            this.bt_ChangeCert.Location = new System.Drawing.Point(272, 12);
            this.bt_ChangeCert.Name = "bt_ChangeCert";
            this.bt_ChangeCert.Size = new System.Drawing.Size(75, 23);
            this.bt_ChangeCert.TabIndex = 8;
            this.bt_ChangeCert.Text = "更换证书";
            this.bt_ChangeCert.UseVisualStyleBackColor = true;
            this.bt_ChangeCert.Visible = false;
            this.bt_ChangeCert.Click += new System.EventHandler(this.bt_ChangeCert_Click);
            // 
            // Fm_Login
            // 
            this.AcceptButton = this.bt_login;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(359, 233);
            this.Controls.Add(this.bt_ChangeCert);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_login);
            this.Controls.Add(this.lbl_port);
            this.Controls.Add(this.cbb_port);
            this.Controls.Add(this.txt_pwd);
            this.Controls.Add(this.lbl_pwd);
            this.Controls.Add(this.txt_name);
            this.Controls.Add(this.lbl_name);
            this.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Fm_Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "欢迎登录";
            this.Load += new System.EventHandler(this.Fm_Login_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbl_name;
        private System.Windows.Forms.TextBox txt_name;
        private System.Windows.Forms.TextBox txt_pwd;
        private System.Windows.Forms.Label lbl_pwd;
        private System.Windows.Forms.ComboBox cbb_port;
        private System.Windows.Forms.Label lbl_port;
        private System.Windows.Forms.Button bt_login;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_ChangeCert;
    }
}
