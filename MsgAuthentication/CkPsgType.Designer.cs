namespace MsgAuthentication
{
    partial class CkPsgType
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
            this.rb_adult = new System.Windows.Forms.RadioButton();
            this.rb_child = new System.Windows.Forms.RadioButton();
            this.rb_baby = new System.Windows.Forms.RadioButton();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rb_adult
            // 
            this.rb_adult.AutoSize = true;
            this.rb_adult.Checked = true;
            this.rb_adult.Location = new System.Drawing.Point(40, 30);
            this.rb_adult.Name = "rb_adult";
            this.rb_adult.TabIndex = 0;
            this.rb_adult.TabStop = true;
            this.rb_adult.Text = "成人";
            // 
            // rb_child
            // 
            this.rb_child.AutoSize = true;
            this.rb_child.Location = new System.Drawing.Point(140, 30);
            this.rb_child.Name = "rb_child";
            this.rb_child.TabIndex = 1;
            this.rb_child.Text = "小孩";
            // 
            // rb_baby
            // 
            this.rb_baby.AutoSize = true;
            this.rb_baby.Location = new System.Drawing.Point(240, 30);
            this.rb_baby.Name = "rb_baby";
            this.rb_baby.TabIndex = 2;
            this.rb_baby.Text = "婴儿";
            // 
            // bt_ok
            // 
            this.bt_ok.Location = new System.Drawing.Point(93, 75);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(87, 25);
            this.bt_ok.TabIndex = 3;
            this.bt_ok.Text = "确  定";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(206, 75);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(87, 25);
            this.bt_cancel.TabIndex = 4;
            this.bt_cancel.Text = "取  消";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // CkPsgType
            // 
            this.AcceptButton = this.bt_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(359, 125);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.rb_baby);
            this.Controls.Add(this.rb_child);
            this.Controls.Add(this.rb_adult);
            this.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CkPsgType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "旅客类型";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton rb_adult;
        private System.Windows.Forms.RadioButton rb_child;
        private System.Windows.Forms.RadioButton rb_baby;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
