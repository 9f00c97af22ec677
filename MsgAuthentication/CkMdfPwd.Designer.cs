namespace MsgAuthentication
{
    partial class CkMdfPwd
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
            this.lbl_newPwd = new System.Windows.Forms.Label();
            this.txt_newPwd = new System.Windows.Forms.TextBox();
            this.lbl_newPwdAgain = new System.Windows.Forms.Label();
            this.txt_newPwdAgain = new System.Windows.Forms.TextBox();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_tip
            // 
            this.lbl_tip.AutoSize = true;
            this.lbl_tip.ForeColor = System.Drawing.Color.Red;
            this.lbl_tip.Location = new System.Drawing.Point(24, 18);
            this.lbl_tip.Name = "lbl_tip";
            this.lbl_tip.Size = new System.Drawing.Size(294, 14);
            this.lbl_tip.TabIndex = 0;
            this.lbl_tip.Text = "密码强度不足，请修改密码后重新登录！";
            // 
            // lbl_newPwd
            // 
            this.lbl_newPwd.AutoSize = true;
            this.lbl_newPwd.Location = new System.Drawing.Point(24, 55);
            this.lbl_newPwd.Name = "lbl_newPwd";
            this.lbl_newPwd.Size = new System.Drawing.Size(77, 14);
            this.lbl_newPwd.TabIndex = 1;
            this.lbl_newPwd.Text = "新密码：";
            // 
            // txt_newPwd
            // 
            this.txt_newPwd.Location = new System.Drawing.Point(117, 52);
            this.txt_newPwd.Name = "txt_newPwd";
            this.txt_newPwd.PasswordChar = '*';
            this.txt_newPwd.Size = new System.Drawing.Size(193, 23);
            this.txt_newPwd.TabIndex = 2;
            // 
            // lbl_newPwdAgain
            // 
            this.lbl_newPwdAgain.AutoSize = true;
            this.lbl_newPwdAgain.Location = new System.Drawing.Point(24, 94);
            this.lbl_newPwdAgain.Name = "lbl_newPwdAgain";
            this.lbl_newPwdAgain.Size = new System.Drawing.Size(77, 14);
            this.lbl_newPwdAgain.TabIndex = 3;
            this.lbl_newPwdAgain.Text = "确认新密码：";
            // 
            // txt_newPwdAgain
            // 
            this.txt_newPwdAgain.Location = new System.Drawing.Point(117, 91);
            this.txt_newPwdAgain.Name = "txt_newPwdAgain";
            this.txt_newPwdAgain.PasswordChar = '*';
            this.txt_newPwdAgain.Size = new System.Drawing.Size(193, 23);
            this.txt_newPwdAgain.TabIndex = 4;
            // 
            // bt_ok
            // 
            this.bt_ok.Location = new System.Drawing.Point(117, 135);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(87, 25);
            this.bt_ok.TabIndex = 5;
            this.bt_ok.Text = "修  改";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(223, 135);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(87, 25);
            this.bt_cancel.TabIndex = 6;
            this.bt_cancel.Text = "取  消";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // CkMdfPwd
            // 
            this.AcceptButton = this.bt_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(359, 180);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.txt_newPwdAgain);
            this.Controls.Add(this.lbl_newPwdAgain);
            this.Controls.Add(this.txt_newPwd);
            this.Controls.Add(this.lbl_newPwd);
            this.Controls.Add(this.lbl_tip);
            this.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CkMdfPwd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改密码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbl_tip;
        private System.Windows.Forms.Label lbl_newPwd;
        private System.Windows.Forms.TextBox txt_newPwd;
        private System.Windows.Forms.Label lbl_newPwdAgain;
        private System.Windows.Forms.TextBox txt_newPwdAgain;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
