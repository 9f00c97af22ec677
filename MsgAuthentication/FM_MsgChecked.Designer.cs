namespace MsgAuthentication
{
    partial class FM_MsgChecked
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.Gb_billinfo = new System.Windows.Forms.GroupBox();
            this.tbc_showinfo = new System.Windows.Forms.TabControl();
            this.tbp_curise = new System.Windows.Forms.TabPage();
            this.panel10 = new System.Windows.Forms.Panel();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.panel9 = new System.Windows.Forms.Panel();
            this.txt_arrivetime = new System.Windows.Forms.TextBox();
            this.txt_deptime = new System.Windows.Forms.TextBox();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.label17 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label16 = new System.Windows.Forms.Label();
            this.txt_curiseName = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.bt_SearchCruise = new System.Windows.Forms.Button();
            this.tbp_import = new System.Windows.Forms.TabPage();
            this.panel8 = new System.Windows.Forms.Panel();
            this.txt_importRecord = new System.Windows.Forms.TextBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.txt_path = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.bt_import = new System.Windows.Forms.Button();
            this.bt_choose = new System.Windows.Forms.Button();
            this.gb_camera = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.videoSourcePlayer1 = new AForge.Controls.VideoSourcePlayer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bt_connect = new System.Windows.Forms.Button();
            this.bt_setting = new System.Windows.Forms.Button();
            this.lb_show = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.bt_trigger = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gb_info = new System.Windows.Forms.GroupBox();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panel12 = new System.Windows.Forms.Panel();
            this.dataGridView3 = new System.Windows.Forms.DataGridView();
            this.lblCruise = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_prev = new System.Windows.Forms.Button();
            this.bt_last = new System.Windows.Forms.Button();
            this.bt_first = new System.Windows.Forms.Button();
            this.lbl_pageInfo = new System.Windows.Forms.Label();
            this.bt_reset = new System.Windows.Forms.Button();
            this.txt_passengerName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbb_cardType = new System.Windows.Forms.ComboBox();
            this.lbcardtype = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btSearch = new System.Windows.Forms.Button();
            this.tb_cdt = new System.Windows.Forms.TextBox();
            this.gb_card = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pb_cardimage = new System.Windows.Forms.PictureBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblNation = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lalsamid = new System.Windows.Forms.Label();
            this.lblValidDate = new System.Windows.Forms.Label();
            this.lblDept = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.lblIdCard = new System.Windows.Forms.Label();
            this.lblBirthday = new System.Windows.Forms.Label();
            this.lblSex = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lb_status = new System.Windows.Forms.Label();
            this.bt_OpenCard = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanel1.SuspendLayout();
            this.Gb_billinfo.SuspendLayout();
            this.tbc_showinfo.SuspendLayout();
            this.tbp_curise.SuspendLayout();
            this.panel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.panel9.SuspendLayout();
            this.tbp_import.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel7.SuspendLayout();
            this.gb_camera.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gb_info.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).BeginInit();
            this.panel6.SuspendLayout();
            this.gb_card.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_cardimage)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 52.0649F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47.9351F));
            this.tableLayoutPanel1.Controls.Add(this.Gb_billinfo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.gb_camera, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.gb_info, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.gb_card, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.63948F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.36052F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1344, 699);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // Gb_billinfo
            // 
            this.Gb_billinfo.Controls.Add(this.tbc_showinfo);
            this.Gb_billinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Gb_billinfo.Location = new System.Drawing.Point(3, 3);
            this.Gb_billinfo.Name = "Gb_billinfo";
            this.Gb_billinfo.Size = new System.Drawing.Size(693, 326);
            this.Gb_billinfo.TabIndex = 0;
            this.Gb_billinfo.TabStop = false;
            this.Gb_billinfo.Text = "操作";
            // 
            // tbc_showinfo
            // 
            this.tbc_showinfo.Controls.Add(this.tbp_curise);
            this.tbc_showinfo.Controls.Add(this.tbp_import);
            this.tbc_showinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbc_showinfo.Location = new System.Drawing.Point(3, 19);
            this.tbc_showinfo.Name = "tbc_showinfo";
            this.tbc_showinfo.SelectedIndex = 0;
            this.tbc_showinfo.Size = new System.Drawing.Size(687, 304);
            this.tbc_showinfo.TabIndex = 0;
            // 
            // tbp_curise
            // 
            this.tbp_curise.Controls.Add(this.panel10);
            this.tbp_curise.Controls.Add(this.panel9);
            this.tbp_curise.Location = new System.Drawing.Point(4, 23);
            this.tbp_curise.Name = "tbp_curise";
            this.tbp_curise.Padding = new System.Windows.Forms.Padding(3);
            this.tbp_curise.Size = new System.Drawing.Size(679, 277);
            this.tbp_curise.TabIndex = 1;
            this.tbp_curise.Text = "航次操作";
            this.tbp_curise.UseVisualStyleBackColor = true;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.dataGridView2);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Location = new System.Drawing.Point(3, 47);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(673, 227);
            this.panel10.TabIndex = 2;
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView2.Location = new System.Drawing.Point(0, 0);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.Size = new System.Drawing.Size(673, 227);
            this.dataGridView2.TabIndex = 0;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.txt_arrivetime);
            this.panel9.Controls.Add(this.txt_deptime);
            this.panel9.Controls.Add(this.dateTimePicker2);
            this.panel9.Controls.Add(this.label17);
            this.panel9.Controls.Add(this.dateTimePicker1);
            this.panel9.Controls.Add(this.label16);
            this.panel9.Controls.Add(this.txt_curiseName);
            this.panel9.Controls.Add(this.label15);
            this.panel9.Controls.Add(this.bt_SearchCruise);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(3, 3);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(673, 44);
            this.panel9.TabIndex = 1;
            // 
            // txt_arrivetime
            // 
            this.txt_arrivetime.Location = new System.Drawing.Point(388, 10);
            this.txt_arrivetime.Name = "txt_arrivetime";
            this.txt_arrivetime.Size = new System.Drawing.Size(84, 23);
            this.txt_arrivetime.TabIndex = 8;
            // 
            // txt_deptime
            // 
            this.txt_deptime.Location = new System.Drawing.Point(256, 10);
            this.txt_deptime.Name = "txt_deptime";
            this.txt_deptime.Size = new System.Drawing.Size(84, 23);
            this.txt_deptime.TabIndex = 7;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker2.Location = new System.Drawing.Point(477, 10);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(19, 23);
            this.dateTimePicker2.TabIndex = 6;
            this.dateTimePicker2.Value = new System.DateTime(2017, 7, 13, 18, 47, 55, 0);
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(366, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(21, 14);
            this.label17.TabIndex = 5;
            this.label17.Text = "至";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(343, 10);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(19, 23);
            this.dateTimePicker1.TabIndex = 4;
            this.dateTimePicker1.Value = new System.DateTime(2017, 7, 17, 0, 0, 0, 0);
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(193, 16);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(63, 14);
            this.label16.TabIndex = 3;
            this.label16.Text = "发航时间";
            // 
            // txt_curiseName
            // 
            this.txt_curiseName.Location = new System.Drawing.Point(66, 12);
            this.txt_curiseName.Name = "txt_curiseName";
            this.txt_curiseName.Size = new System.Drawing.Size(116, 23);
            this.txt_curiseName.TabIndex = 2;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(3, 16);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(63, 14);
            this.label15.TabIndex = 1;
            this.label15.Text = "船舶名称";
            // 
            // bt_SearchCruise
            // 
            this.bt_SearchCruise.Location = new System.Drawing.Point(501, 10);
            this.bt_SearchCruise.Name = "bt_SearchCruise";
            this.bt_SearchCruise.Size = new System.Drawing.Size(59, 25);
            this.bt_SearchCruise.TabIndex = 0;
            this.bt_SearchCruise.Text = "查询";
            this.bt_SearchCruise.UseVisualStyleBackColor = true;
            this.bt_SearchCruise.Click += new System.EventHandler(this.bt_SearchCruise_Click);
            // 
            // tbp_import
            // 
            this.tbp_import.Controls.Add(this.panel8);
            this.tbp_import.Controls.Add(this.panel7);
            this.tbp_import.Location = new System.Drawing.Point(4, 23);
            this.tbp_import.Name = "tbp_import";
            this.tbp_import.Padding = new System.Windows.Forms.Padding(3);
            this.tbp_import.Size = new System.Drawing.Size(679, 277);
            this.tbp_import.TabIndex = 0;
            this.tbp_import.Text = "导入旅客信息";
            this.tbp_import.UseVisualStyleBackColor = true;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.txt_importRecord);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(3, 45);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(673, 229);
            this.panel8.TabIndex = 6;
            // 
            // txt_importRecord
            // 
            this.txt_importRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_importRecord.Location = new System.Drawing.Point(0, 0);
            this.txt_importRecord.Multiline = true;
            this.txt_importRecord.Name = "txt_importRecord";
            this.txt_importRecord.ReadOnly = true;
            this.txt_importRecord.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_importRecord.Size = new System.Drawing.Size(673, 229);
            this.txt_importRecord.TabIndex = 4;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.txt_path);
            this.panel7.Controls.Add(this.label13);
            this.panel7.Controls.Add(this.bt_import);
            this.panel7.Controls.Add(this.bt_choose);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(3, 3);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(673, 42);
            this.panel7.TabIndex = 5;
            // 
            // txt_path
            // 
            this.txt_path.Location = new System.Drawing.Point(80, 13);
            this.txt_path.Name = "txt_path";
            this.txt_path.Size = new System.Drawing.Size(301, 23);
            this.txt_path.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 20);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(70, 14);
            this.label13.TabIndex = 0;
            this.label13.Text = "Excel文件";
            // 
            // bt_import
            // 
            this.bt_import.Location = new System.Drawing.Point(456, 12);
            this.bt_import.Name = "bt_import";
            this.bt_import.Size = new System.Drawing.Size(59, 25);
            this.bt_import.TabIndex = 3;
            this.bt_import.Text = "导入";
            this.bt_import.UseVisualStyleBackColor = true;
            this.bt_import.Click += new System.EventHandler(this.bt_import_Click);
            // 
            // bt_choose
            // 
            this.bt_choose.Location = new System.Drawing.Point(388, 12);
            this.bt_choose.Name = "bt_choose";
            this.bt_choose.Size = new System.Drawing.Size(59, 25);
            this.bt_choose.TabIndex = 2;
            this.bt_choose.Text = "浏览";
            this.bt_choose.UseVisualStyleBackColor = true;
            this.bt_choose.Click += new System.EventHandler(this.bt_choose_Click);
            // 
            // gb_camera
            // 
            this.gb_camera.Controls.Add(this.tableLayoutPanel2);
            this.gb_camera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_camera.Location = new System.Drawing.Point(702, 3);
            this.gb_camera.Name = "gb_camera";
            this.gb_camera.Size = new System.Drawing.Size(639, 326);
            this.gb_camera.TabIndex = 1;
            this.gb_camera.TabStop = false;
            this.gb_camera.Text = "照片采集";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.videoSourcePlayer1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.pictureBox1, 1, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 19);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.9204F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 84.07961F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(633, 304);
            this.tableLayoutPanel2.TabIndex = 4;
            // 
            // videoSourcePlayer1
            // 
            this.videoSourcePlayer1.AutoSizeControl = true;
            this.videoSourcePlayer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.videoSourcePlayer1.KeepAspectRatio = true;
            this.videoSourcePlayer1.Location = new System.Drawing.Point(3, 51);
            this.videoSourcePlayer1.Name = "videoSourcePlayer1";
            this.videoSourcePlayer1.Size = new System.Drawing.Size(310, 250);
            this.videoSourcePlayer1.TabIndex = 0;
            this.videoSourcePlayer1.Text = "videoSourcePlayer1";
            this.videoSourcePlayer1.VideoSource = null;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bt_connect);
            this.panel1.Controls.Add(this.bt_setting);
            this.panel1.Controls.Add(this.lb_show);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(310, 42);
            this.panel1.TabIndex = 4;
            // 
            // bt_connect
            // 
            this.bt_connect.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_connect.Location = new System.Drawing.Point(94, 0);
            this.bt_connect.Name = "bt_connect";
            this.bt_connect.Size = new System.Drawing.Size(94, 42);
            this.bt_connect.TabIndex = 7;
            this.bt_connect.Text = "相机连接(&C)";
            this.bt_connect.UseVisualStyleBackColor = true;
            // 
            // bt_setting
            // 
            this.bt_setting.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_setting.Location = new System.Drawing.Point(0, 0);
            this.bt_setting.Name = "bt_setting";
            this.bt_setting.Size = new System.Drawing.Size(94, 42);
            this.bt_setting.TabIndex = 6;
            this.bt_setting.Text = "相机设置(&E)";
            this.bt_setting.UseVisualStyleBackColor = true;
            this.bt_setting.Click += new System.EventHandler(this.bt_setting_Click);
            // 
            // lb_show
            // 
            this.lb_show.AutoSize = true;
            this.lb_show.Location = new System.Drawing.Point(178, 10);
            this.lb_show.Name = "lb_show";
            this.lb_show.Size = new System.Drawing.Size(0, 14);
            this.lb_show.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.bt_trigger);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(319, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(311, 42);
            this.panel2.TabIndex = 5;
            // 
            // bt_trigger
            // 
            this.bt_trigger.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_trigger.Location = new System.Drawing.Point(0, 0);
            this.bt_trigger.Name = "bt_trigger";
            this.bt_trigger.Size = new System.Drawing.Size(87, 42);
            this.bt_trigger.TabIndex = 7;
            this.bt_trigger.Text = "拍照(&S)";
            this.bt_trigger.UseVisualStyleBackColor = true;
            this.bt_trigger.Click += new System.EventHandler(this.bt_trigger_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(319, 51);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(311, 250);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // gb_info
            // 
            this.gb_info.Controls.Add(this.panel11);
            this.gb_info.Controls.Add(this.lblCruise);
            this.gb_info.Controls.Add(this.panel6);
            this.gb_info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_info.Location = new System.Drawing.Point(3, 335);
            this.gb_info.Name = "gb_info";
            this.gb_info.Size = new System.Drawing.Size(693, 361);
            this.gb_info.TabIndex = 2;
            this.gb_info.TabStop = false;
            this.gb_info.Text = "旅客查询信息";
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.panel13);
            this.panel11.Controls.Add(this.panel12);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Location = new System.Drawing.Point(3, 81);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(687, 277);
            this.panel11.TabIndex = 6;
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.dataGridView1);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel13.Location = new System.Drawing.Point(0, 0);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(687, 183);
            this.panel13.TabIndex = 1;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(687, 183);
            this.dataGridView1.TabIndex = 1;
            // 
            // panel12
            // 
            this.panel12.AutoScroll = true;
            this.panel12.Controls.Add(this.dataGridView3);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel12.Location = new System.Drawing.Point(0, 183);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(687, 94);
            this.panel12.TabIndex = 0;
            // 
            // dataGridView3
            // 
            this.dataGridView3.AllowUserToAddRows = false;
            this.dataGridView3.AllowUserToDeleteRows = false;
            this.dataGridView3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView3.Location = new System.Drawing.Point(0, 0);
            this.dataGridView3.Name = "dataGridView3";
            this.dataGridView3.ReadOnly = true;
            this.dataGridView3.Size = new System.Drawing.Size(687, 94);
            this.dataGridView3.TabIndex = 0;
            // 
            // lblCruise
            // 
            this.lblCruise.AutoSize = true;
            this.lblCruise.Location = new System.Drawing.Point(15, 92);
            this.lblCruise.Name = "lblCruise";
            this.lblCruise.Size = new System.Drawing.Size(385, 28);
            this.lblCruise.TabIndex = 5;
            this.lblCruise.Text = "请先点击游轮，方可进行旅客操作。\r\n步骤：查询【航次操作】，点击游轮，即可操作该游轮下旅客";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.bt_next);
            this.panel6.Controls.Add(this.bt_prev);
            this.panel6.Controls.Add(this.bt_last);
            this.panel6.Controls.Add(this.bt_first);
            this.panel6.Controls.Add(this.lbl_pageInfo);
            this.panel6.Controls.Add(this.bt_reset);
            this.panel6.Controls.Add(this.txt_passengerName);
            this.panel6.Controls.Add(this.label2);
            this.panel6.Controls.Add(this.cbb_cardType);
            this.panel6.Controls.Add(this.lbcardtype);
            this.panel6.Controls.Add(this.label1);
            this.panel6.Controls.Add(this.btSearch);
            this.panel6.Controls.Add(this.tb_cdt);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(3, 19);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(687, 62);
            this.panel6.TabIndex = 0;
            // 
            // bt_next
            // 
            this.bt_next.Location = new System.Drawing.Point(426, 32);
            this.bt_next.Name = "bt_next";
            this.bt_next.Size = new System.Drawing.Size(63, 25);
            this.bt_next.TabIndex = 13;
            this.bt_next.Text = "下一页";
            this.bt_next.UseVisualStyleBackColor = true;
            this.bt_next.Click += new System.EventHandler(this.bt_next_Click);
            // 
            // bt_prev
            // 
            this.bt_prev.Location = new System.Drawing.Point(360, 32);
            this.bt_prev.Name = "bt_prev";
            this.bt_prev.Size = new System.Drawing.Size(63, 25);
            this.bt_prev.TabIndex = 12;
            this.bt_prev.Text = "上一页";
            this.bt_prev.UseVisualStyleBackColor = true;
            this.bt_prev.Click += new System.EventHandler(this.bt_prev_Click);
            // 
            // bt_last
            // 
            this.bt_last.Location = new System.Drawing.Point(493, 32);
            this.bt_last.Name = "bt_last";
            this.bt_last.Size = new System.Drawing.Size(38, 25);
            this.bt_last.TabIndex = 11;
            this.bt_last.Text = ">>";
            this.bt_last.UseVisualStyleBackColor = true;
            this.bt_last.Click += new System.EventHandler(this.bt_last_Click);
            // 
            // bt_first
            // 
            this.bt_first.Location = new System.Drawing.Point(318, 32);
            this.bt_first.Name = "bt_first";
            this.bt_first.Size = new System.Drawing.Size(38, 25);
            this.bt_first.TabIndex = 10;
            this.bt_first.Text = "<<";
            this.bt_first.UseVisualStyleBackColor = true;
            this.bt_first.Click += new System.EventHandler(this.bt_first_Click);
            // 
            // lbl_pageInfo
            // 
            this.lbl_pageInfo.AutoSize = true;
            this.lbl_pageInfo.Location = new System.Drawing.Point(225, 37);
            this.lbl_pageInfo.Name = "lbl_pageInfo";
            this.lbl_pageInfo.Size = new System.Drawing.Size(77, 14);
            this.lbl_pageInfo.TabIndex = 9;
            this.lbl_pageInfo.Text = "页码:10/10";
            // 
            // bt_reset
            // 
            this.bt_reset.Location = new System.Drawing.Point(103, 32);
            this.bt_reset.Name = "bt_reset";
            this.bt_reset.Size = new System.Drawing.Size(87, 25);
            this.bt_reset.TabIndex = 8;
            this.bt_reset.Text = "重置(&D)";
            this.bt_reset.UseVisualStyleBackColor = true;
            this.bt_reset.Click += new System.EventHandler(this.bt_reset_Click);
            // 
            // txt_passengerName
            // 
            this.txt_passengerName.Location = new System.Drawing.Point(517, 3);
            this.txt_passengerName.Name = "txt_passengerName";
            this.txt_passengerName.Size = new System.Drawing.Size(101, 23);
            this.txt_passengerName.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(475, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 14);
            this.label2.TabIndex = 6;
            this.label2.Text = "姓名:";
            // 
            // cbb_cardType
            // 
            this.cbb_cardType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_cardType.FormattingEnabled = true;
            this.cbb_cardType.Location = new System.Drawing.Point(301, 3);
            this.cbb_cardType.Name = "cbb_cardType";
            this.cbb_cardType.Size = new System.Drawing.Size(166, 21);
            this.cbb_cardType.TabIndex = 5;
            // 
            // lbcardtype
            // 
            this.lbcardtype.AutoSize = true;
            this.lbcardtype.Location = new System.Drawing.Point(232, 7);
            this.lbcardtype.Name = "lbcardtype";
            this.lbcardtype.Size = new System.Drawing.Size(70, 14);
            this.lbcardtype.TabIndex = 3;
            this.lbcardtype.Text = "证件类型:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "证件号码:";
            // 
            // btSearch
            // 
            this.btSearch.Location = new System.Drawing.Point(8, 32);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(87, 25);
            this.btSearch.TabIndex = 1;
            this.btSearch.Text = "查询(&Q)";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // tb_cdt
            // 
            this.tb_cdt.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.tb_cdt.Location = new System.Drawing.Point(73, 2);
            this.tb_cdt.Name = "tb_cdt";
            this.tb_cdt.Size = new System.Drawing.Size(151, 23);
            this.tb_cdt.TabIndex = 0;
            this.tb_cdt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_cdt_KeyPress);
            // 
            // gb_card
            // 
            this.gb_card.Controls.Add(this.panel5);
            this.gb_card.Controls.Add(this.panel4);
            this.gb_card.Controls.Add(this.panel3);
            this.gb_card.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_card.Location = new System.Drawing.Point(702, 335);
            this.gb_card.Name = "gb_card";
            this.gb_card.Size = new System.Drawing.Size(639, 361);
            this.gb_card.TabIndex = 3;
            this.gb_card.TabStop = false;
            this.gb_card.Text = "身份证信息";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.pb_cardimage);
            this.panel5.Location = new System.Drawing.Point(360, 20);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(269, 254);
            this.panel5.TabIndex = 11;
            // 
            // pb_cardimage
            // 
            this.pb_cardimage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_cardimage.Location = new System.Drawing.Point(7, 13);
            this.pb_cardimage.Name = "pb_cardimage";
            this.pb_cardimage.Size = new System.Drawing.Size(201, 201);
            this.pb_cardimage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb_cardimage.TabIndex = 0;
            this.pb_cardimage.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblNation);
            this.panel4.Controls.Add(this.label14);
            this.panel4.Controls.Add(this.lalsamid);
            this.panel4.Controls.Add(this.lblValidDate);
            this.panel4.Controls.Add(this.lblDept);
            this.panel4.Controls.Add(this.lblAddress);
            this.panel4.Controls.Add(this.lblIdCard);
            this.panel4.Controls.Add(this.lblBirthday);
            this.panel4.Controls.Add(this.lblSex);
            this.panel4.Controls.Add(this.lblName);
            this.panel4.Controls.Add(this.label8);
            this.panel4.Controls.Add(this.label5);
            this.panel4.Controls.Add(this.label6);
            this.panel4.Controls.Add(this.label12);
            this.panel4.Controls.Add(this.label7);
            this.panel4.Controls.Add(this.label11);
            this.panel4.Controls.Add(this.label9);
            this.panel4.Controls.Add(this.label10);
            this.panel4.Location = new System.Drawing.Point(3, 59);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(349, 215);
            this.panel4.TabIndex = 10;
            // 
            // lblNation
            // 
            this.lblNation.AutoSize = true;
            this.lblNation.Location = new System.Drawing.Point(73, 55);
            this.lblNation.Name = "lblNation";
            this.lblNation.Size = new System.Drawing.Size(49, 14);
            this.lblNation.TabIndex = 17;
            this.lblNation.Text = "待显示";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(31, 55);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(49, 14);
            this.label14.TabIndex = 16;
            this.label14.Text = "民族：";
            // 
            // lalsamid
            // 
            this.lalsamid.AutoSize = true;
            this.lalsamid.Location = new System.Drawing.Point(76, 182);
            this.lalsamid.Name = "lalsamid";
            this.lalsamid.Size = new System.Drawing.Size(63, 14);
            this.lalsamid.TabIndex = 15;
            this.lalsamid.Text = "lalsamid";
            this.lalsamid.Visible = false;
            // 
            // lblValidDate
            // 
            this.lblValidDate.AutoSize = true;
            this.lblValidDate.Location = new System.Drawing.Point(73, 163);
            this.lblValidDate.Name = "lblValidDate";
            this.lblValidDate.Size = new System.Drawing.Size(49, 14);
            this.lblValidDate.TabIndex = 14;
            this.lblValidDate.Text = "待显示";
            // 
            // lblDept
            // 
            this.lblDept.AutoSize = true;
            this.lblDept.Location = new System.Drawing.Point(73, 140);
            this.lblDept.Name = "lblDept";
            this.lblDept.Size = new System.Drawing.Size(49, 14);
            this.lblDept.TabIndex = 13;
            this.lblDept.Text = "待显示";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(73, 120);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(49, 14);
            this.lblAddress.TabIndex = 12;
            this.lblAddress.Text = "待显示";
            // 
            // lblIdCard
            // 
            this.lblIdCard.AutoSize = true;
            this.lblIdCard.Location = new System.Drawing.Point(73, 98);
            this.lblIdCard.Name = "lblIdCard";
            this.lblIdCard.Size = new System.Drawing.Size(49, 14);
            this.lblIdCard.TabIndex = 11;
            this.lblIdCard.Text = "待显示";
            // 
            // lblBirthday
            // 
            this.lblBirthday.AutoSize = true;
            this.lblBirthday.Location = new System.Drawing.Point(73, 75);
            this.lblBirthday.Name = "lblBirthday";
            this.lblBirthday.Size = new System.Drawing.Size(49, 14);
            this.lblBirthday.TabIndex = 10;
            this.lblBirthday.Text = "待显示";
            // 
            // lblSex
            // 
            this.lblSex.AutoSize = true;
            this.lblSex.Location = new System.Drawing.Point(73, 33);
            this.lblSex.Name = "lblSex";
            this.lblSex.Size = new System.Drawing.Size(49, 14);
            this.lblSex.TabIndex = 9;
            this.lblSex.Text = "待显示";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(73, 14);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(49, 14);
            this.lblName.TabIndex = 8;
            this.lblName.Text = "待显示";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 98);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 14);
            this.label8.TabIndex = 4;
            this.label8.Text = "身份证号：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(31, 14);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 14);
            this.label5.TabIndex = 1;
            this.label5.Text = "姓名：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(31, 33);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(49, 14);
            this.label6.TabIndex = 2;
            this.label6.Text = "性别：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(24, 182);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(56, 14);
            this.label12.TabIndex = 7;
            this.label12.Text = "SAMID：";
            this.label12.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 75);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 14);
            this.label7.TabIndex = 3;
            this.label7.Text = "出生日期：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 163);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 14);
            this.label11.TabIndex = 1;
            this.label11.Text = "有效期限：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(31, 120);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(49, 14);
            this.label9.TabIndex = 5;
            this.label9.Text = "地址：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 140);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 14);
            this.label10.TabIndex = 6;
            this.label10.Text = "签发机关：";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lb_status);
            this.panel3.Controls.Add(this.bt_OpenCard);
            this.panel3.Location = new System.Drawing.Point(3, 20);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(349, 40);
            this.panel3.TabIndex = 9;
            // 
            // lb_status
            // 
            this.lb_status.AutoSize = true;
            this.lb_status.Location = new System.Drawing.Point(31, 13);
            this.lb_status.Name = "lb_status";
            this.lb_status.Size = new System.Drawing.Size(35, 14);
            this.lb_status.TabIndex = 11;
            this.lb_status.Text = "连接";
            // 
            // bt_OpenCard
            // 
            this.bt_OpenCard.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_OpenCard.Location = new System.Drawing.Point(0, 0);
            this.bt_OpenCard.Name = "bt_OpenCard";
            this.bt_OpenCard.Size = new System.Drawing.Size(111, 40);
            this.bt_OpenCard.TabIndex = 10;
            this.bt_OpenCard.Text = "读身份证(&R)";
            this.bt_OpenCard.UseVisualStyleBackColor = true;
            this.bt_OpenCard.Visible = false;
            this.bt_OpenCard.Click += new System.EventHandler(this.bt_OpenCard_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "Excel文件|*.xls;*.xlsx";
            // 
            // FM_MsgChecked
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1344, 699);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FM_MsgChecked";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "信息核验";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FM_MsgChecked_FormClosing);
            this.Load += new System.EventHandler(this.FM_MsgChecked_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FM_MsgChecked_KeyDown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.Gb_billinfo.ResumeLayout(false);
            this.tbc_showinfo.ResumeLayout(false);
            this.tbp_curise.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.tbp_import.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.gb_camera.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gb_info.ResumeLayout(false);
            this.gb_info.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.gb_card.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_cardimage)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox Gb_billinfo;
        private System.Windows.Forms.GroupBox gb_camera;
        private System.Windows.Forms.GroupBox gb_info;
        private System.Windows.Forms.GroupBox gb_card;
        private AForge.Controls.VideoSourcePlayer videoSourcePlayer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lb_show;
        private System.Windows.Forms.Button bt_connect;
        private System.Windows.Forms.Button bt_setting;
        private System.Windows.Forms.Button bt_trigger;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lb_status;
        private System.Windows.Forms.Button bt_OpenCard;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblSex;
        private System.Windows.Forms.Label lblBirthday;
        private System.Windows.Forms.Label lalsamid;
        private System.Windows.Forms.Label lblValidDate;
        private System.Windows.Forms.Label lblDept;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Label lblIdCard;
        private System.Windows.Forms.Label lblNation;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.PictureBox pb_cardimage;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Button btSearch;
        private System.Windows.Forms.TextBox tb_cdt;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label lblCruise;
        private System.Windows.Forms.TabControl tbc_showinfo;
        private System.Windows.Forms.TabPage tbp_import;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.TextBox txt_importRecord;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TextBox txt_path;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button bt_import;
        private System.Windows.Forms.Button bt_choose;
        private System.Windows.Forms.TabPage tbp_curise;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.TextBox txt_arrivetime;
        private System.Windows.Forms.TextBox txt_deptime;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txt_curiseName;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button bt_SearchCruise;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbcardtype;
        private System.Windows.Forms.ComboBox cbb_cardType;
        private System.Windows.Forms.TextBox txt_passengerName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button bt_reset;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.DataGridView dataGridView3;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lbl_pageInfo;
        private System.Windows.Forms.Button bt_last;
        private System.Windows.Forms.Button bt_first;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_prev;
    }
}
