/*
 * Runs a passenger check-in screen that reads ID cards, takes camera photos, and records boarding
 * and voyage departure through CommonBll, publishing each change to RabbitMQ. Load wires the grid
 * handlers, lists the cameras, opens the card reader (which starts a 500 ms polling timer), starts
 * the broker and resend loops, and then binds the grids. A newly read card number starts a
 * passenger search. Clicking 核验 captures a photo, and 放行 needs that photo before its background
 * task saves files and data. Offline changes are written with flag 1 and resent by a loop once the
 * broker connects, and closing is refused while any pass, cancel or departure task is still
 * running.
 */
using AForge.Video;
using AForge.Video.DirectShow;
using MsgAuthentication.helper;
using RabbitMQ.Client.Exceptions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Entity;
using Entity.Enum;
using Repository;
using System.Timers;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Drawing.Imaging;
using System.IO;
using System.Configuration;
using System.Linq;

namespace MsgAuthentication
{
    public partial class FM_MsgChecked : Form
    {
        /// <summary>
        /// Port id set by the constructors and shared by every instance because it is static. It is
        /// used in the window title of the default constructor, in every CommonBll query, in
        /// outgoing messages, and in RabbitMQHelper.StartRabbitMQ.
        /// </summary>
        public static string currentPort = string.Empty;

        /// <summary>
        /// Operator id written as checkinId on passenger records and as cruiseplanOperator on
        /// departure messages; the default constructor sets it to "none".
        /// </summary>
        public static string currentOptor = string.Empty;

        /// <summary>
        /// Computed once, when the type is first used: the root of the drive holding the executable
        /// joined with the picDir app setting. For example, an app under D:\app\bin gives D:\ plus
        /// picDir. Photos are filed beneath it as {cruisePlanId}\{yyyy-MM-dd}\, and the startup
        /// cleanup task passes it to DeleteOuttimeData. A missing setting makes Path.Combine throw
        /// while the type initializes.
        /// </summary>
        public static string picFileDir = Path.Combine(Directory.GetDirectoryRoot(Application.StartupPath), ConfigurationManager.AppSettings["picDir"]);

        /// <summary>
        /// /定时 器计时 状态 标志
        /// </summary>
        private static int inTimer = 0;

        /// <summary>
        /// 摄像头列表
        /// </summary>
        public List<string> DeviceList = new List<string>();


        /// <summary>
        /// Filled by Carmer_load in the same order as DeviceList, so the camera dialog's
        /// selectedIndex can index it directly in bt_setting_Click.
        /// </summary>
        private FilterInfoCollection videoDevices;

        /// <summary>
        /// Stays null until a camera is chosen in the settings dialog; TriggerCamera treats null as
        /// "no camera connected".
        /// </summary>
        private VideoCaptureDevice videoSource;

        private VideoCapabilities[] videoCapabilities;

        private VideoCapabilities[] snapshotCapabilities;

        /// <summary>
        /// Shared between the broker connect loop, which writes it, and the resend loop and every
        /// pass, cancel and departure task, which read it. True means messages are sent at once
        /// (flag 2); false means they are only stored with flag 1.
        /// </summary>
        private bool rabbitMqConnectStatus = false;



        /// <summary>
        /// Non-null only while the camera dialog is open; bt_setting_Click checks it so that a
        /// second dialog cannot be opened.
        /// </summary>
        private Fm_CamerSet formSet = null;

        /// <summary>
        /// Same pattern as formSet, for the dialog opened from dataGridView3.
        /// </summary>
        private UnverifiedInfo unverifiedInfo = null;


        /// <summary>
        /// Data access object used both from the UI thread and from the background tasks and loops
        /// started in this form.
        /// </summary>
        private CommonBll simpleBll = new CommonBll();

        private DgvHelper dgv = new DgvHelper();

        /// <summary>
        /// Holds the card most recently read: GenerateCardinfo replaces it on each successful read.
        /// It is handed to OptSendMsg and OptCancelSendMsg even when the passenger's certificate is
        /// not an ID card.
        /// </summary>
        private CardInfo cardinfo = new CardInfo();



        public StringBuilder name;		//姓名
        public string sex;					//性别
        public string people;              //民族
        public string birthday;            //生日

        public string address;             //地址
        public string number;              //身份证号码
        public string signdate;            //签发日期
        public string validtermOfStart;    //有效期起始日期
        public string validtermOfEnd;      //有效期结束日期

        /// <summary>
        /// Last camera frame captured by TriggerCamera, also shown in pictureBox1 through SetImage.
        /// 放行 refuses to run while it is null. Each pass task reads this field when it runs, not
        /// when the button was clicked, and FormClosing disposes it.
        /// </summary>
        private Bitmap bitmap = null;

        /// <summary>
        /// Set to null before each card read; the card photo is shown through
        /// pb_cardimage.ImageLocation, not from this field.
        /// </summary>
        private Bitmap cardBitmap = null;

        /// <summary>
        /// Polls the card reader every 500 ms once StartTimerOpt runs, which happens only after a
        /// successful reader init. Elapsed fires on a thread-pool thread, which is why inTimer
        /// guards against overlapping reads.
        /// </summary>
        private System.Timers.Timer readCardTimer = new System.Timers.Timer(500);


        /// <summary>
        /// Remembers the MD5 of the last Excel file imported and whether that import succeeded. The
        /// same file is refused only after a successful import, so a failed import can be retried.
        /// </summary>
        public fileMd5Ck fileCk = null;


        /// <summary>
        /// 发航时间
        /// </summary>
        private DateTime? cruisePlanDeptDate = null;



        /// <summary>
        /// 到港时间
        /// </summary>
        private DateTime? cruisePlanArrDate = null;


        /// <summary>
        /// Collects every pass, cancel and departure task. FormClosing counts the ones not
        /// completed, and a cancel task checks it before deleting photos. Completed tasks stay in
        /// the set and are skipped through IsCompleted.
        /// </summary>
        private HashSet<Task> taskHs = new HashSet<Task>();


        /// <summary>
        /// 发航了的所有航次【登船操作，使用】
        /// </summary>
        private HashSet<Task> taskLoadGvgHs = new HashSet<Task>();



        /// <summary>
        /// 身份证查询
        /// </summary>
        private HashSet<Task> taskcardGvg = new HashSet<Task>();


        /// <summary>
        /// 刷新查询
        /// </summary>
        private HashSet<Task> taskRefreshGvg = new HashSet<Task>();



        /// <summary>
        /// Serializes the resend loop's body with passenger searches in PassengerDvg1Info. In
        /// OptReadCard it only covers recording lastCardno and starting the search task, not the
        /// search itself.
        /// </summary>
        private object lockObj = new object();

        /// <summary>
        /// token类
        /// </summary>
        public NetworkArgs accessToken = new NetworkArgs();

        /// <summary>
        /// Makes CloseReadCard's body run at most once, even if the form close path is entered
        /// again.
        /// </summary>
        private bool isClose = false;

        /// <summary>
        /// Result of the last CVR_InitComm call in the first scan of CVRCard_load; 1 means that
        /// scan succeeded, and OptReadCard accepts either this or iRetCOM being 1.
        /// </summary>
        private int iRetUSB = 0;

        /// <summary>
        /// Result of the last CVR_InitComm call in the second scan, which runs only when the first
        /// scan did not reach 1.
        /// </summary>
        private int iRetCOM = 0;


        /// <summary>
        /// Set only by the browse dialog; bt_import_Click refuses to run if txt_path was edited
        /// afterwards to a different value.
        /// </summary>
        private string pathStr = string.Empty;//路径 EXCEL

        /// <summary>
        /// 查询次数，用于区分两次查询，【只保留最高的一次】
        /// </summary>
        private int acount = 0;


        /// <summary>
        /// Page size for passenger searches; btSearch_Click resets it to 10 and SetPageInfo and the
        /// paging buttons divide by it.
        /// </summary>
        private int rows = 10;

        /// <summary>
        /// One-based page number shared by the paging buttons, SetPageInfo and btSearch_Click.
        /// </summary>
        private int pageIndex = 1;

        /// <summary>
        /// Total matches, written through ref by GetSearchInfo on each search. Page counts are
        /// derived from it, e.g. 23 rows at 10 per page gives 3 pages.
        /// </summary>
        private int totalNums = 0;

        /// <summary>
        /// Snapshot of the certificate-number filter taken by SetSearchProValue when 查询 runs.
        /// Paging reuses it even if the text box has changed since; a card-triggered search does
        /// not update it.
        /// </summary>
        private string cdt = "";

        private string psgName = "";

        private int cardType = (int)CertType.身份证;


        /// <summary>
        /// 上一次读到的证件编码
        /// </summary>
        private string lastCardno = string.Empty;


        /// <summary>
        /// Sequential ANSI layout whose fields are marshalled as fixed-width strings. The widths
        /// for name, address, number, birthday and the validity dates match the length arguments
        /// that FillData passes to the reader getters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 16)]
        public struct IDCARD_ALL
        {

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public char name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public char sex;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public char people;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public char birthday;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 70)]
            public char address;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
            public char number;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public char signdate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public char validtermOfStart;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public char validtermOfEnd;
        }



        /// <summary>
        /// Fixed port "035" and operator "none", with the port id shown in the title; the other
        /// constructor takes these values, plus a port name for the title and a token, from its
        /// caller.
        /// </summary>
        public FM_MsgChecked()
        {
            currentPort = "035";
            currentOptor = "none";
            // The card-polling timer and the Task bodies write to labels, grids and buttons
            // directly from background threads. Turning this check off stops those writes from
            // raising the cross-thread InvalidOperationException under the debugger.
            CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
            this.Text = string.Format("信息核验      当前位置：【{0}】", currentPort);
        }


        /// <summary>
        /// Values are stored before InitializeComponent, so the title set afterwards shows the port
        /// name passed in, not the port id.
        /// </summary>
        public FM_MsgChecked(string portid, string currentoptor, string cutPortName, NetworkArgs accessTokenA)
        {
            currentPort = portid;
            currentOptor = currentoptor;
            accessToken = accessTokenA;
            CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
            this.Text = string.Format("信息核验      当前位置：【{0}】", cutPortName);
        }

        /// <summary>
        /// 监听操作页面的所有操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FM_MsgChecked_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Enter before the focused control does. Only row 0
            // is acted on: its 核验 cell if enabled, else its 放行 cell. Worked through: on the first
            // Enter, 核验 captures a photo and EnableBtPass enables cell 1; on the second Enter,
            // cell 0 is disabled, so 放行 runs. Two presses therefore capture and pass the top
            // passenger.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;

                // Assumes the button columns added by AddButtonColumn stay at indexes 0 and 1; the
                // check on the column type skips the action when the grid holds no button column
                // there, such as after a reset.
                var column = dataGridView1.Columns[0];

                //如果航次非空
                if (column is DataGridViewDisableButtonColumn && dataGridView1.Rows.Count > 0)
                {
                    DataGridViewRow curCurrentRow = dataGridView1.Rows[0];
                    DataGridViewCell bt1 = curCurrentRow.Cells[0];
                    DataGridViewCell bt2 = curCurrentRow.Cells[1];
                    // DataGridView1_CellClick reads CurrentRow and CurrentCell rather than the row
                    // and column in its arguments, so the selection and current cell are set
                    // before it is called.
                    dataGridView1.Rows[0].Selected = true;
                    if ((bt1 as DataGridViewDisableButtonCell).Enabled)
                    {
                        DataGridViewCellEventArgs eClick = new DataGridViewCellEventArgs(0, 0);
                        dataGridView1.CurrentCell = bt1;
                        DataGridView1_CellClick(sender, eClick);
                    }
                    else if ((bt2 as DataGridViewDisableButtonCell).Enabled)
                    {
                        DataGridViewCellEventArgs eClick = new DataGridViewCellEventArgs(1, 0);
                        dataGridView1.CurrentCell = bt2;
                        DataGridView1_CellClick(sender, eClick);
                    }
                }
            }
        }

        /// <summary>
        /// 是否是操作进行-身份证查询
        /// </summary>
        /// <returns></returns>
        private bool CardGvg()
        {
            // Drops finished card-search tasks first, so only a search still running blocks a new
            // one. Because this runs on the timer thread, the warning box appears from that thread
            // on each tick while the search lasts.
            taskcardGvg.RemoveWhere(a => a.IsCompleted);
            if (taskcardGvg.Count > 0)
            {
                MessageBox.Show("正在查询数据，请移开卡片！", "请移开卡片", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 正在更新数据库------查验操作
        /// </summary>
        /// <returns></returns>
        private bool LoadGvg()
        {
            // Same pattern as CardGvg, for the pass and cancel tasks held in taskLoadGvgHs.
            taskLoadGvgHs.RemoveWhere(a => a.IsCompleted);
            if (taskLoadGvgHs.Count > 0)
            {
                MessageBox.Show("正在更新数据，请勿频繁操作！", "操作频繁", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }
        private void FM_MsgChecked_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Counts tasks not yet completed. For example, with 3 tasks in the set and 2
            // completed, the message shows 1 and e.Cancel keeps the form open. Only when the count
            // reaches 0 are the camera stopped, the reader closed and both bitmaps disposed.
            int factTaskCount = taskHs.Count;
            foreach (var item in taskHs)
            {
                if (item.IsCompleted)
                {
                    factTaskCount--;
                }
            }
            if (factTaskCount > 0)
            {
                MessageBox.Show("后台正在上传数据，请勿关闭程序！剩余上传数据量：" + factTaskCount + "条", "请勿关闭程序", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
            else
            {
                Disconnect();

                CloseReadCard();
                ClearBitmap(bitmap);

                ClearBitmap(cardBitmap);
            }
        }
        /// <summary>
        /// WaitForStop blocks until the player's capture thread ends, so the source is detached
        /// only after frames stop. Both the camera switch and the form close rely on this before
        /// releasing the device.
        /// </summary>
        private void Disconnect()
        {
            if (videoSourcePlayer1.VideoSource != null)
            {
                videoSourcePlayer1.SignalToStop();

                videoSourcePlayer1.WaitForStop();

                videoSourcePlayer1.VideoSource = null;
            }
        }

        /// <summary>
        /// 退出处理--关闭读卡器
        /// </summary>
        private void CloseReadCard()
        {
            // The timer is stopped before CVR_CloseComm so no new tick starts a read on a closed
            // port. Clearing lb_status.Tag makes CheckCertType treat the reader as absent.
            if (!isClose)
            {
                try
                {
                    int iRet;
                    readCardTimer.Stop();
                    iRet = CVRSDK.CVR_CloseComm();

                    lb_status.Tag = null;

                    isClose = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Disposes the passed bitmap but leaves the caller's field pointing at it.
        /// </summary>
        private void ClearBitmap(Bitmap bitmap1)
        {
            if (bitmap1 != null)
            {
                bitmap1.Dispose();
            }
        }

        /// <summary>
        /// 加载viedo摄等物件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FM_MsgChecked_Load(object sender, EventArgs e)
        {
            // Order matters here. Handlers are attached before any binding so DataBindingComplete
            // restores row states on the first bind. The reader init starts the timer, and
            // initDatagrid adds the button columns before InitChoosePassenger binds dataGridView3.
            // The combo box's SelectedValue is set last because it needs the DataSource and
            // ValueMember that LoadCardTypeInfo assigns.
            dataGridView1.CellClick += DataGridView1_CellClick;
            dataGridView1.DataBindingComplete += DataGridView1_DataBindingComplete;

            dataGridView2.CellClick += DataGridView2_CellClick;
            dataGridView2.DataBindingComplete += DataGridView2_DataBindingComplete;

            dataGridView3.CellClick += DataGridView3_CellClick;

            Carmer_load();

            CVRCard_load();

            SqLite_load();

            initDatagrid();

            InitChoosePassenger();

            cbb_cardType.SelectedValue = (int)CertType.身份证;
        }

        /// <summary>
        /// 身份证读卡器加载
        /// </summary>
        private void CVRCard_load()
        {
            try
            {
                // Tries values 1001 to 1016 first, keeping the result in iRetUSB, and stops at the
                // first return of 1. Only if none succeeds does it try 1 to 4 into iRetCOM. For
                // example, success at 1003 ends the first scan after three calls and skips the
                // second. The scan runs only at load, which is why the failure text asks for a
                // restart.
                int i = 1001;
                for (; i <= 1016; i++)
                {
                    iRetUSB = CVRSDK.CVR_InitComm(i);
                    if (iRetUSB == 1)
                    {
                        break;
                    }
                }
                if (iRetUSB != 1)
                {
                    for (i = 1; i <= 4; i++)
                    {
                        iRetCOM = CVRSDK.CVR_InitComm(i);
                        if (iRetCOM == 1)
                        {
                            break;
                        }
                    }
                }
                if (iRetCOM == 1 || iRetUSB == 1)
                {
                    lb_status.Text = "初始化成功！";
                    lb_status.Tag = "1";
                    StartTimerOpt();
                }
                else
                {
                    lb_status.Text = "初始化失败！连接身份证阅读器后，需重启软件。";
                    lb_status.Tag = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Attaches the Elapsed handler on every call, so calling this twice would double the reads
        /// per tick; CVRCard_load calls it once. AutoReset keeps the 500 ms ticks repeating.
        /// </summary>
        private void StartTimerOpt()
        {
            // 设置属性
            readCardTimer.Elapsed += new System.Timers.ElapsedEventHandler(ReadCardTimer_Elapsed);
            readCardTimer.AutoReset = true;
            readCardTimer.Enabled = true;
            readCardTimer.Start();

        }

        /// <summary>
        /// 出发时钟
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ReadCardTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            //+ 是否能转换成功 + 是否能继续往下走
            if (Interlocked.Exchange(ref inTimer, 1) == 0)
            {
                // Interlocked.Exchange returns the previous value, so only a tick that finds 0
                // proceeds, and it leaves 1 behind. A read longer than 500 ms makes the following
                // ticks skip instead of overlapping. After the read completes, the flag goes back
                // to 0.
                inTimer = await StartOptReadCard();

                Interlocked.Exchange(ref inTimer, 0);

            }

        }


        /// <summary>
        /// Runs OptReadCard on the thread pool and always yields 1, whatever the read did.
        /// </summary>
        private async Task<int> StartOptReadCard()
        {
            await Task.Run(() =>
            {
                OptReadCard();
            });

            return 1;
        }
        /// <summary>
        /// 摄像头加载
        /// </summary>
        private void Carmer_load()
        {
            // bt_connect is removed from panel1 on every path, so the camera is only ever started
            // through the settings dialog. The later Enabled change applies to the detached
            // button.
            panel1.Controls.RemoveByKey("bt_connect");
            // 枚举所有视频输入设备
            videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
            if (videoDevices.Count < 1)
            {
                panel1.Controls.RemoveByKey("bt_connect");
                panel1.Controls.RemoveByKey("bt_setting");
                lb_show.Dock = DockStyle.Left;
                lb_show.Text = "未检测到摄像头，请确认连接后重启程序！";
                lb_show.ForeColor = Color.Red;
            }
            else
            {
                lb_show.Visible = false;
                bt_connect.Enabled = false;
                foreach (FilterInfo device in videoDevices)
                {
                    DeviceList.Add(device.Name);
                }
            }
        }

        /// <summary>
        /// 数据库加载
        /// </summary>
        private void SqLite_load()
        {
            //加载rabbitmq
            Task task = new Task(() =>
            {
                // This local acount hides the field of the same name. It starts at 0; after
                // StartRabbitMQ and HandleReceviedInfo succeed, it becomes 1 and later iterations
                // only sleep 1 s. An exception resets it and the status, logs the error, sets
                // ReDoFlag, and waits 60 s before the next attempt.
                int acount = 0;
                while (true)
                {
                    EventLog.NLoger.Log nlog = new EventLog.NLoger.Log();
                    try
                    {
                        if (acount == 0)
                        {
                            if (!rabbitMqConnectStatus)
                            {
                                if (acount == 0)
                                {
                                    RabbitMQHelper.StartRabbitMQ(currentPort);
                                    RabbitMQHelper.HandleReceviedInfo();
                                    rabbitMqConnectStatus = true;

                                    nlog.Error("已经连接");
                                    acount = 1;
                                }
                            }
                        }
                        else
                        {
                            Thread.Sleep(1000);
                        }

                    }
                    catch (Exception x)
                    {
                        acount = 0;
                        rabbitMqConnectStatus = false;
                        nlog.Error("MQ连接失败，断开连接//" + x.Message + "//" + x.StackTrace + "//");
                        RabbitMQHelper.ReDoFlag = 1;
                        Thread.Sleep(60000);
                    }
                }
            });

            task.Start();

            //登陆以后马上去查询数据，发送

            Task task2 = new Task(() =>
            {
                // Resend loop that runs about once per second for the life of the process. Under
                // lockObj, and only while connected, it loads records not yet sent. All passengers
                // go in one "passenger" update message, and each cruise plan gets its own "cruise"
                // message. The send comes before the status update, so a failed send leaves the
                // record unsent for the next pass. BrokerUnreachableException is ignored and other
                // errors are logged.
                while (true)
                {
                    try
                    {
                        lock (lockObj)
                        {
                            if (this.rabbitMqConnectStatus)
                            {
                                List<Passenger> passengers = new List<Passenger>();
                                List<CruisePlan> cruisePlans = new List<CruisePlan>();
                                bool unPassReuslt = simpleBll.GetUnPassengers(out passengers);
                                bool unCruisePlanReuslt = simpleBll.getUnCruisePlans(out cruisePlans);
                                var baseMsg = new BaseMessage();
                                if (unPassReuslt)
                                {
                                    baseMsg.eventType = "update";
                                    baseMsg.msgId = Guid.NewGuid();
                                    baseMsg.type = "passenger";
                                    baseMsg.timestamp = DateTime.Now;
                                    foreach (var item in passengers)
                                    {
                                        // Image paths are replaced in memory by the Base64 content
                                        // of the file when it exists; certificate images only for
                                        // ID-card passengers. UpdatePsgStatus receives the same
                                        // list with the replaced values.
                                        if (item.certType == (int)CertType.身份证 && File.Exists(item.certImgUrl))
                                        {
                                            item.certImgUrl = StreamUtil.GetBs64BmpString(StreamUtil.GetBitmap(item.certImgUrl));
                                        }
                                        if (File.Exists(item.sceneImgUrl))
                                        {
                                            item.sceneImgUrl = StreamUtil.GetBs64BmpString(StreamUtil.GetBitmap(item.sceneImgUrl));
                                        }
                                    }
                                    baseMsg.body = passengers;
                                    RabbitMQHelper.SendInfoToQueue(baseMsg, "断网后数据重发,");
                                    simpleBll.UpdatePsgStatus(passengers);
                                }


                                if (unCruisePlanReuslt)
                                {
                                    foreach (var item in cruisePlans)
                                    {
                                        var baseMsgCruise = new BaseMessage();
                                        baseMsgCruise.eventType = "update";
                                        baseMsgCruise.type = "cruise";
                                        baseMsgCruise.msgId = Guid.NewGuid();
                                        baseMsgCruise.cruiseId = item.Id;
                                        baseMsgCruise.currentPort = item.ThroughPortId;
                                        baseMsgCruise.cruiseplanOperator = item.checkInId;
                                        baseMsgCruise.timestamp = item.checkInTime;
                                        RabbitMQHelper.SendInfoToQueue(baseMsgCruise, "断网后数据重发,");
                                        // Marks the plan "outaway" with flag 2 after it has been
                                        // queued, the same flag the departure task writes after a
                                        // send.
                                        simpleBll.UpdateCruisePlanStatus(item.Id, item.ThroughPortId, "outaway", 2);
                                    }
                                }
                            }
                        }



                    }
                    catch (BrokerUnreachableException)
                    {

                    }
                    catch (Exception ex)
                    {
                        var nLog = new EventLog.NLoger.Log();
                        nLog.Error("自动检索重发数据，" + ex.Message + "详细报错：" + ex.StackTrace);
                    }
                    Thread.Sleep(1000);
                }
            });

            task2.Start();

            //清除过期数据
            Task task3 = new Task(() =>
            {
                // One-shot cleanup at startup that passes picFileDir to DeleteOuttimeData; it runs
                // alongside the two loops.
                simpleBll.DeleteOuttimeData(picFileDir);
            });
            task3.Start();
        }

        /// <summary>
        /// Button columns are added here, before any DataSource is set, so they come before the
        /// generated data columns. The code elsewhere reaches them as cells 0, 1 and 2 of
        /// dataGridView1 and cells 0 and 1 of dataGridView2.
        /// </summary>
        private void initDatagrid()
        {
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            dataGridView2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            dataGridView3.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            AddButtonColumn();
        }

        /// <summary>
        /// Clears the passenger search, hides the lblCruise hint, fills the card-type combo box and
        /// loads the summary grid for currentPort.
        /// </summary>
        private void InitChoosePassenger()
        {
            HideSearchPassenger();
            LoadCardTypeInfo();

            InitCruiseDvg();
        }
        /// <summary>
        /// Rebuilds dataGridView3 from GetCruiseInfo(currentPort). The columns are cleared first so
        /// that re-adding "btCruise1" on each refresh does not stack duplicate buttons. Columns 2
        /// and 5 are coloured red in every row, which assumes the table has at least six columns.
        /// The last column is hidden, but DataGridView3_CellClick still reads "CruiseId" from it by
        /// name.
        /// </summary>
        private void InitCruiseDvg()
        {
            dataGridView3.DataSource = null;
            dataGridView3.Columns.Clear();
            dataGridView3.ColumnHeadersVisible = false;
            dataGridView3.BorderStyle = BorderStyle.None;
            dataGridView3.CellBorderStyle = DataGridViewCellBorderStyle.None;
            var table = simpleBll.GetCruiseInfo(currentPort);

            dataGridView3.DataSource = table;
            for (int i = 0; i < table.Rows.Count; i++)
            {
                dataGridView3[2, i].Style.ForeColor = Color.Red;
                dataGridView3[5, i].Style.ForeColor = Color.Red;
            }
            dataGridView3.Columns[dataGridView3.Columns.Count - 1].Visible = false;

            dgv.AddDisableButtonToDgv("btCruise1", "", "查看未登船", dataGridView3, true, true);
        }
        /// <summary>
        /// 按钮1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btn1_Click(object sender, EventArgs e)
        {
            var obj = (Button)sender;
        }


        /// <summary>
        /// Only the dialog sets pathStr; typing in txt_path alone makes bt_import_Click refuse to
        /// run.
        /// </summary>
        private void bt_choose_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                pathStr = openFileDialog1.FileName;
                txt_path.Text = pathStr;
            }
        }

        /// <summary>
        /// Flow: check the path, hash the file, refuse a repeat of an earlier successful import,
        /// parse the rows into Passenger objects, then hand them to OptReceivedData as a "create"
        /// message. For example, importing the same unchanged file twice shows "已经上传" the second
        /// time. A parse or save failure sets isImportOk to false, so the same file can be tried
        /// again.
        /// </summary>
        private void bt_import_Click(object sender, EventArgs e)
        {
            List<Passenger> passengers = new List<Passenger>();
            if (string.IsNullOrEmpty(pathStr))
            {
                MessageBox.Show("请选择需要导入的excel", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (pathStr != txt_path.Text.Trim())
            {
                MessageBox.Show("文本框中文件路径与[浏览]选择的路径不.一致，无法上传！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                try
                {
                    string fileCheckMd5 = DgvHelper.GetFileMD5(pathStr);
                    if (fileCk != null)
                    {
                        if (fileCk.fileMd5 == fileCheckMd5 && fileCk.isImportOk == true)
                        {
                            MessageBox.Show("已经上传，无需再次导入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    // The record is marked successful before parsing; both catch blocks below turn
                    // it back to false on failure.
                    fileCk = new fileMd5Ck();
                    fileCk.fileMd5 = fileCheckMd5;
                    fileCk.isImportOk = true;
                    passengers = ExcelHelper.ExcelToEntity(pathStr);
                }
                catch (Exception ex)
                {
                    if (fileCk != null)
                    {
                        fileCk.isImportOk = false;
                    }
                    MessageBox.Show("excel导入失败，" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                var req = new BaseMessage();

                req.body = passengers;
                req.eventType = "create";

                try
                {
                    simpleBll.OptReceivedData(req);
                }
                catch (Exception ex)
                {
                    fileCk.isImportOk = false;
                    MessageBox.Show("操作失败！" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                var strRecord = txt_importRecord.Text;
                // Keeps only the part after the last backslash, e.g. D:\lists\a.xlsx becomes
                // a.xlsx. With no backslash, LastIndexOf gives -1 and the whole path is kept.
                var str1 = pathStr.Substring(pathStr.LastIndexOf("\\") + 1);
                var importInfo = string.Format("[{0}]导入{1}条数据，文件名:[{2}]", DateTime.Now.ToLocalTime(), passengers.Count.ToString(), str1);
                // Appends one line per import to the read-only log box, starting without a leading
                // newline when the box is empty.
                txt_importRecord.Text = string.IsNullOrEmpty(strRecord) ? importInfo : (strRecord + Environment.NewLine + importInfo);
                MessageBox.Show("excel导入成功,本次共计：" + passengers.Count.ToString() + "条数据。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }


        /// <summary>
        /// Button enablement is not stored in the bound table, so it is restored after each rebind.
        /// Rows whose 状态 contains "已发航" get row Tag 2, a disabled 查验结束 cell with Tag true, an
        /// enabled 取消 cell and a green background. A non-null cell Tag makes
        /// DataGridView2_CellClick ignore that button.
        /// </summary>
        private void DataGridView2_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.ItemDeleted)
            {
                var bkDefaultCellStyle = SetRowBkColor();
                foreach (DataGridViewRow row in dataGridView2.Rows)
                {
                    if (row.Cells["状态"].Value.ToString().Contains("已发航"))
                    {
                        row.Tag = 2;
                        var dcellBt1 = ((DataGridViewDisableButtonCell)row.Cells[0]);
                        dcellBt1.Enabled = false;
                        dcellBt1.Tag = true;
                        row.DefaultCellStyle = bkDefaultCellStyle;
                        var dcellBt2 = ((DataGridViewDisableButtonCell)row.Cells[1]);
                        dcellBt2.Enabled = true;
                        dcellBt2.Selected = true;
                        dcellBt2.Tag = null;
                    }
                }
            }
        }
        /// <summary>
        /// DateTime.Parse throws on an empty or unparsable cell, and the exception surfaces in
        /// DataGridView2_CellClick. CheckCruisePlanDateLegal later reads the arrival value stored
        /// here.
        /// </summary>
        private void GetDgv2Date()
        {
            cruisePlanDeptDate = DateTime.Parse(dataGridView2.CurrentRow.Cells["发航时间"].Value.ToString());

            cruisePlanArrDate = DateTime.Parse(dataGridView2.CurrentRow.Cells["到港时间"].Value.ToString());
        }
        /// <summary>
        /// Dvg2的按钮点击，【发航】，【取消发航】
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Dates are read on every click, in any column, before the button tests; this is what
            // gives CkRateInfo a current arrival date. Rows tagged 2, whether in progress or
            // already departed, ignore further clicks on "btCruise".
            if (dataGridView2.CurrentRow == null)
            {
                return;
            }
            else
            {
                GetDgv2Date();
            }

            if (dataGridView2.CurrentRow.Tag != null && e.ColumnIndex >= 0)
            {
                if (dataGridView2.CurrentRow.Tag.ToString() == "2" && dataGridView2.Columns[e.ColumnIndex].Name == "btCruise")
                {
                    return;
                }
            }

            //如果航次非空
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                var column = dataGridView2.Columns[e.ColumnIndex];
                if (column is DataGridViewDisableButtonColumn)
                {
                    // Departure checks run in this order: arrival date and boarding counts via
                    // CkRateInfo, then the remote CheckCPillegal call, which blocks the UI thread
                    // and stops on status "0". Only then does the background task start.
                    if (column.Name == "btCruise" && dataGridView2.CurrentCell.Tag == null && (dataGridView2.CurrentCell as DataGridViewDisableButtonCell).Enabled)
                    {
                        //点击的【发航】按钮
                        var cruiseId = dataGridView2.CurrentRow.Cells["CruiseId"].Value.ToString();

                        var ygRate = dataGridView2.CurrentRow.Cells["已查验"].Value.ToString();
                        var wgRate = dataGridView2.CurrentRow.Cells["未查验"].Value.ToString();
                        // Joins the two counts as text for CkRateInfo, e.g. 12 checked and 3
                        // unchecked give "12/3".
                        var cruiseRate = ygRate + "/" + wgRate;
                        if (!CkRateInfo(cruiseRate))
                        {
                            return;
                        }
                        var result = GetServices.CheckCPillegal(accessToken, cruiseId, currentPort);
                        if (result.status == "0")
                        {
                            MessageBox.Show(result.message, "无法开航", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // Row and cell are captured now because CurrentRow and CurrentCell may
                        // point elsewhere by the time the task runs.
                        var temprow = this.dataGridView2.CurrentRow;
                        var tempcell = this.dataGridView2.CurrentCell;
                        var taskBoard = new Task(() =>
                        {
                            var curdtime = DateTime.Now;

                            try
                            {
                                // Offline, the plan is stored with flag 1 for the resend loop.
                                // Online, it is stored with flag 2, then the message is built and
                                // queued. If the broker is unreachable, the catch rewrites flag 1.
                                // Any other error stores "underway" with flag 0 and puts the row
                                // back to "未发航".
                                if (!rabbitMqConnectStatus)
                                {
                                    //更新船舶流程【待发航】状态
                                    simpleBll.UpdateCruisePlanStatus(cruiseId, currentPort, "outaway", 1, currentOptor, curdtime);
                                    SetGvd2BtShow(temprow, tempcell, "已发航", 2, false);
                                }
                                else
                                {
                                    //更新船舶流程【待发航】状态
                                    simpleBll.UpdateCruisePlanStatus(cruiseId, currentPort, "outaway", 2, currentOptor, curdtime);

                                    SetGvd2BtShow(temprow, tempcell, "已发航", 2, false);

                                    var baseMsg = simpleBll.OptSendMsgCruise(cruiseId, currentPort);
                                    baseMsg.cruiseplanOperator = currentOptor;
                                    baseMsg.timestamp = DateTime.Now;
                                    baseMsg.cruiseStatus = "outaway";
                                    RabbitMQHelper.SendInfoToQueue(baseMsg);
                                }
                                MessageBox.Show("成功发航！", "成功发航", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            catch (BrokerUnreachableException)
                            {
                                //更新船舶流程【待发航】状态
                                simpleBll.UpdateCruisePlanStatus(cruiseId, currentPort, "outaway", 1, currentOptor, curdtime);
                                SetGvd2BtShow(temprow, tempcell, "已发航", 2, false);
                                MessageBox.Show("成功发航！", "成功发航", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            catch (Exception ex)
                            {
                                simpleBll.UpdateCruisePlanStatus(cruiseId, currentPort, "underway", 0);
                                SetGvd2BtShow(temprow, tempcell, "未发航", null, true);
                                EventLog.NLoger.Log nlog = new EventLog.NLoger.Log();
                                nlog.Error("【发航操作异常:】" + "StackTrace:" + ex.StackTrace + "//" + "Message:" + ex.Message);
                                MessageBox.Show("请重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        });
                        // The row shows "正在处理" with row Tag 2 before the task starts, so further
                        // 查验结束 clicks on it return early until the task rewrites the row.
                        SetGvd2BtShow(temprow, tempcell, "正在处理", 2, true);
                        taskBoard.Start();
                        taskHs.Add(taskBoard);
                    }
                    else if (column.Name == "btCruiseCancel" && dataGridView2.CurrentCell.Tag == null && (dataGridView2.CurrentCell as DataGridViewDisableButtonCell).Enabled)
                    //点击的【取消发航】按钮
                    {
                        // Cancelling follows the same pattern as departing, in reverse: it writes
                        // "underway" with flag 1 offline or flag 2 online. Any failure other than
                        // an unreachable broker restores "outaway" with flag 0 and the "已发航" row
                        // state.
                        if (!CheckCancel("是否确定取消？"))
                            return;


                        var cruiseId = dataGridView2.CurrentRow.Cells["CruiseId"].Value.ToString();

                        var temprow = this.dataGridView2.CurrentRow;
                        var tempcell = this.dataGridView2.CurrentCell;
                        var taskBoard = new Task(() =>
                        {
                            var curdtime = DateTime.Now;
                            try
                            {
                                if (!rabbitMqConnectStatus)
                                {
                                    simpleBll.UpdateCruisePlanStatus(cruiseId, currentPort, "underway", 1, currentOptor, curdtime);
                                    SetGvd2BtShow(temprow, tempcell, "未发航", null, true);
                                    // The offline path returns without a message box; only the
                                    // departure branch shows one on success.
                                    return;
                                }
                                else
                                {
                                    //更新船舶流程【待发航】状态
                                    simpleBll.UpdateCruisePlanStatus(cruiseId, currentPort, "underway", 2, currentOptor, curdtime);
                                    SetGvd2BtShow(temprow, tempcell, "未发航", null, true);
                                    var baseMsg = simpleBll.OptSendMsgCruise(cruiseId, currentPort);
                                    baseMsg.cruiseplanOperator = currentOptor;
                                    baseMsg.timestamp = DateTime.Now;
                                    baseMsg.cruiseStatus = "underway";
                                    RabbitMQHelper.SendInfoToQueue(baseMsg);

                                }
                            }
                            catch (BrokerUnreachableException)
                            {
                                //更新船舶流程【取消发航】状态
                                simpleBll.UpdateCruisePlanStatus(cruiseId, currentPort, "underway", 1, currentOptor, curdtime);
                                SetGvd2BtShow(temprow, tempcell, "未发航", null, true);
                            }
                            catch (Exception ex)
                            {
                                simpleBll.UpdateCruisePlanStatus(cruiseId, currentPort, "outaway", 0);
                                SetGvd2BtShow(temprow, tempcell, "已发航", 2, false);
                                EventLog.NLoger.Log nlog = new EventLog.NLoger.Log();
                                nlog.Error("【取消发航操作异常:】"+"StackTrace:" + ex.StackTrace + "//" +"Message:"+ ex.Message);
                                MessageBox.Show("请重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        });
                        SetGvd2BtShow(temprow, tempcell, "正在处理", 2, true);
                        taskBoard.Start();
                        taskHs.Add(taskBoard);
                    }

                }
            }
        }

        /// <summary>
        /// 航次 统计信息 提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void DataGridView2_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Sets the tooltip on any cell from column 1 onward when the pointer enters it; column
            // 0 and the header row are skipped.
            if (e.ColumnIndex >= 1 && e.RowIndex >= 0)
                if (dataGridView2.Rows.Count > 0)
                {
                    dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "点击可操作【旅客查询信息】";
                }
        }

        /// <summary>
        /// Refuses when the selected plan's arrival time has passed. Then it splits the
        /// "checked/unchecked" text: "12/3" asks to confirm with 3 left, "0/5" is refused because
        /// nobody boarded, and "7/0" passes without asking. Text with one part, such as "/3", is
        /// refused, and non-numeric parts make int.Parse throw to the caller.
        /// </summary>
        private bool CkRateInfo(string cruiseRate)
        {
            //已到港的航次不能操作
            if (!CheckCruisePlanDateLegal())
            {
                return false;
            }
            var rates = cruiseRate.Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
            if (rates.Length != 2)
            {
                MessageBox.Show("【登船/总人数】数据错误，无法查验结束", "查验结束提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            int currentRatei = int.Parse(rates[0]);
            int totalRatei = int.Parse(rates[1]);

            if (currentRatei == 0)
            {
                MessageBox.Show("无人员登船，无法查验结束", "查验结束提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            int residueNum = totalRatei;
            if (totalRatei == 0 || residueNum <= 0)
            {
                return true;
            }
            else if (residueNum > 0)
            {
                string msg = string.Format("还剩下{0}位乘客未登船，是否确定查验结束？", residueNum);
                if (MessageBox.Show(msg, "查验结束 提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                    return false;
                else
                    return true;
            }
            return true;
        }
        /// <summary>
        /// optBool false marks a finished state (green row), and true marks a reverted or
        /// in-progress state (white row); the status text goes into the 状态 cell either way.
        /// </summary>
        private void SetGvd2BtShow(DataGridViewRow temprow, DataGridViewCell currentCell, string strinfo, object tagValue, bool optBool)
        {
            DoPassBtEffortDvg2(temprow, currentCell, tagValue, optBool);
            temprow.Cells["状态"].Value = strinfo;
            if (!optBool)
            {
                temprow.DefaultCellStyle = SetRowBkColor();
            }
            else
            {
                temprow.DefaultCellStyle = SetRowCancelBkColor();
            }
        }
        /// <summary>
        /// Exactly one of the two buttons ends up enabled: cell 0 takes optBool and cell 1 its
        /// opposite. A non-null tagValue is stored on the row and clears cell 1's Tag. A null
        /// tagValue clears cell 0's Tag and the row Tag, so 查验结束 becomes clickable again.
        /// </summary>
        private void DoPassBtEffortDvg2(DataGridViewRow currentrow, DataGridViewCell currentCell, object tagValue, bool optBool)
        {

            if (tagValue != null)
            {
                var dcellBt1 = ((DataGridViewDisableButtonCell)currentrow.Cells[0]);
                dcellBt1.Enabled = optBool;
                dcellBt1.Selected = optBool;
                currentrow.Tag = tagValue;



                var dcellBt2 = ((DataGridViewDisableButtonCell)currentrow.Cells[1]);
                dcellBt2.Enabled = !optBool;
                dcellBt2.Selected = !optBool;
                dcellBt2.Tag = null;


            }
            else
            {
                var dcellBt1 = ((DataGridViewDisableButtonCell)currentrow.Cells[0]);
                dcellBt1.Enabled = optBool;
                dcellBt1.Selected = optBool;
                dcellBt1.Tag = null;

                var dcellBt2 = ((DataGridViewDisableButtonCell)currentrow.Cells[1]);
                dcellBt2.Enabled = !optBool;
                dcellBt2.Selected = !optBool;
                currentrow.Tag = null;
            }
        }
        /// <summary>
        /// Refreshes the voyage grid from the filter boxes and then returns focus to the first
        /// passenger row.
        /// </summary>
        private void bt_SearchCruise_Click(object sender, EventArgs e)
        {
            CruiseDvg2Info();

            Dvg1FirstRowSelected();
        }

        /// <summary>
        /// The text boxes decide the filter; the pickers only copy their text into them. Both
        /// picker values read first are always replaced below. An empty start box means no start
        /// bound. An empty end box with a start given sets the end picker to today, which also
        /// writes today's text into txt_arrivetime through ValueChanged. Unparsable text shows an
        /// error and skips the query.
        /// </summary>
        private void CruiseDvg2Info()
        {
            var cruiseName = string.Empty;
            DateTime? depTimeBegin = null;
            DateTime? arrivedTimeEnd = null;

            var depTimeBeginTXT = txt_deptime.Text.Trim();
            var arrivedTimeEndTXT = txt_arrivetime.Text.Trim();
            cruiseName = txt_curiseName.Text.Trim();
            depTimeBegin = dateTimePicker1.Value;

            arrivedTimeEnd = dateTimePicker2.Value;

            if (string.IsNullOrEmpty(depTimeBeginTXT))
            {
                depTimeBegin = null;
            }
            else
            {
                DateTime depTimeBeginDT;
                if (!DateTime.TryParse(depTimeBeginTXT, out depTimeBeginDT))
                {
                    MessageBox.Show("【发航时间-起】格式错误，请输入正确格式日期:[yyyy-mm-dd]", "日期格式", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                depTimeBegin = depTimeBeginDT;
            }

            if (string.IsNullOrEmpty(arrivedTimeEndTXT))
            {
                arrivedTimeEnd = null;

                if (depTimeBegin.HasValue)
                {
                    dateTimePicker2.Value = DateTime.Today;
                    arrivedTimeEnd = dateTimePicker2.Value;
                }
            }
            else
            {
                DateTime arrivedTimeEndDT;
                if (!DateTime.TryParse(arrivedTimeEndTXT, out arrivedTimeEndDT))
                {
                    MessageBox.Show("【发航时间-止】格式错误，请输入正确格式日期:[yyyy-mm-dd]", "日期格式", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                arrivedTimeEnd = arrivedTimeEndDT;
            }

            RefreshCruiseDvg2(cruiseName, depTimeBegin, arrivedTimeEnd);
        }

        /// <summary>
        /// The query runs on the calling thread, which may be a background task from
        /// btSearch_Click; only the grid binding is marshalled to the UI thread.
        /// </summary>
        private void RefreshCruiseDvg2(string cruiseName, DateTime? deptime, DateTime? arrivedTime)
        {
            var resultTable = simpleBll.GetCruiseInfo(cruiseName, deptime, arrivedTime, currentPort);
            if (this.InvokeRequired)
                this.Invoke(new SetDvgInfo(LoadDvg2DataInfo), string.Empty, resultTable);
            else
            {
                LoadDvg2DataInfo(string.Empty, resultTable);
            }
        }

        /// <summary>
        /// The DataSource is reset to null first so columns are regenerated for the new table. The
        /// last column is always hidden. The second-to-last is hidden too, unless the table is the
        /// one-column "未找到符合条件的数据！" result.
        /// </summary>
        private void LoadDvg2DataInfo(string srcdt, DataTable dt)
        {

            dataGridView2.DataSource = null;
            this.dataGridView2.DataSource = dt;
            this.dataGridView2.Columns[dataGridView2.Columns.Count - 1].Visible = false;
            if (dt.Columns.IndexOf("未找到符合条件的数据！") < 0)
                this.dataGridView2.Columns[dataGridView2.Columns.Count - 2].Visible = false;
        }

        /// <summary>
        /// Copies the picked date's display text into the start box, which is what CruiseDvg2Info
        /// parses.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            txt_deptime.Text = dateTimePicker1.Text;
        }

        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {
            txt_arrivetime.Text = dateTimePicker2.Text;
        }

        /// <summary>
        /// 摄像头设定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void bt_setting_Click(object sender, EventArgs e)
        {
            // Opens the camera dialog modally. On OK, it stops any running stream and opens the
            // chosen device by its moniker. It uses the first video capability, and for snapshots
            // the first snapshot capability, falling back to the video capability when the device
            // reports none. A device with no video capabilities only shows a message and leaves no
            // stream running.
            if (formSet == null)
            {
                formSet = new Fm_CamerSet();
                formSet.cameras = DeviceList;
                if (formSet.ShowDialog() == DialogResult.OK)
                {
                    Disconnect();
                    videoSource = new VideoCaptureDevice(videoDevices[formSet.selectedIndex].MonikerString);
                    if (videoSource.VideoCapabilities.Length < 1)
                    {
                        MessageBox.Show("无法识别该摄像头，请更换或重新选择摄像头！");
                    }
                    else
                    {
                        videoSource.VideoResolution = videoSource.VideoCapabilities[0];
                        videoSource.SnapshotResolution = videoSource.SnapshotCapabilities.Length < 1 ? videoSource.VideoCapabilities[0] : videoSource.SnapshotCapabilities[0];
                        videoSourcePlayer1.VideoSource = videoSource;
                        videoSourcePlayer1.Start();
                    }

                }
                formSet.Close();
                formSet = null;
                Dvg1FirstRowSelected();
            }
        }

        /// <summary>
        /// dvg1第一行选中并且获取焦点
        /// </summary>
        private void Dvg1FirstRowSelected()
        {
            // Also called from background tasks through PassengerDvg1Info, which works only
            // because the cross-thread check was turned off in the constructor.
            this.dataGridView1.Focus();
            if (dataGridView1.Rows.Count > 0)
                this.dataGridView1.Rows[0].Cells[0].Selected = true;
        }

        /// <summary>
        /// 拍摄
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_trigger_Click(object sender, EventArgs e)
        {
            TriggerCamera();
            Dvg1FirstRowSelected();
        }

        /// <summary>
        /// Returns true whenever a device is set, without checking whether a frame was obtained.
        /// The null check in the 放行 branch is what catches a missing frame.
        /// </summary>
        private bool TriggerCamera()
        {
            if (videoSource != null)
            {
                videoSource.SimulateTrigger();
                bitmap = videoSourcePlayer1.GetCurrentVideoFrame();

                SetImage(bitmap);
                return true;
            }
            else
            {
                MessageBox.Show("请先连接相机！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        /// <summary>
        /// The new image is shown before the old one is disposed, so the box never holds a disposed
        /// image. Because bitmap and the box's image are the same object, the previous capture is
        /// disposed here. lock(this) serializes swaps made from different threads.
        /// </summary>
        public void SetImage(Bitmap bitmap)
        {
            lock (this)
            {
                Bitmap bOld = (Bitmap)pictureBox1.Image;

                pictureBox1.Image = bitmap;

                if (bOld != null)
                {
                    bOld.Dispose();
                }
            }
        }

        /// <summary>
        /// 加载证件类型
        /// </summary>
        private void LoadCardTypeInfo()
        {
            // Binding Id as the value member lets SelectedValue be compared with and set to
            // (int)CertType values.
            cbb_cardType.DataSource = CardTypeInfo.GetCardTypeInfo();
            cbb_cardType.DisplayMember = "CardTypeDesc";
            cbb_cardType.ValueMember = "Id";
        }

        /// <summary>
        /// Clears the certificate box and the passenger grid and hides the lblCruise hint; the
        /// argument does not affect what it does.
        /// </summary>
        private void HideSearchPassenger(string lblInfo = "")
        {
            EmptySearchPassenger();
            lblCruise.Hide();
        }

        private void EmptySearchPassenger()
        {
            tb_cdt.Text = string.Empty;
            dataGridView1.DataSource = null;
        }

        /// <summary>
        /// Shows the search box, search button and passenger grid, then empties them through
        /// EmptySearchPassenger.
        /// </summary>
        private void ShowSearchPassenger()
        {
            tb_cdt.Show();
            btSearch.Show();
            dataGridView1.Show();
            EmptySearchPassenger();
        }

        /// <summary>
        /// 重置查询条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_reset_Click(object sender, EventArgs e)
        {
            // Clearing lastCardno means the card still on the reader counts as new, so the next
            // tick searches for it again. The stored filters are cleared too, but the next 查询
            // reads them again from the controls.
            tb_cdt.Text = "";
            txt_passengerName.Text = "";
            cbb_cardType.SelectedValue = 0;
            EmptySearchPassenger();
            lastCardno = string.Empty;
            pageIndex = 1;
            totalNums = 1;
            cardType = 0;
            cdt = "";
            psgName = "";
            Dvg1FirstRowSelected();
        }

        /// <summary>
        /// 是否可以进行刷新查询
        /// </summary>
        /// <returns></returns>
        private bool RefreshGvg()
        {
            // Prunes finished refresh tasks. While any is still running, it refuses a new search
            // and leaves the button disabled. Otherwise it restores the button before the caller
            // sets it to "正在查询".
            acount++;
            taskRefreshGvg.RemoveWhere(a => a.IsCompleted);
            if (taskRefreshGvg.Count > 0)
            {
                return false;
            }

            SetBtSearchInfo("查询(&Q)", true);
            return true;
        }

        /// <summary>
        /// Starts three tasks: rebuilding the summary grid on the UI thread, refreshing the voyage
        /// grid, and loading page 1 of passengers. The search button stays disabled until
        /// PassengerDvg1Info re-enables it, and RefreshGvg rejects new clicks until all three
        /// finish.
        /// </summary>
        private void btSearch_Click(object sender, EventArgs e)
        {
            if (!RefreshGvg())
                return;

            SetBtSearchInfo("正在查询", false);

            var taskCruise = new Task(() =>
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    InitCruiseDvg();
                }));
            });
            taskCruise.Start();
            taskRefreshGvg.Add(taskCruise);

            var taskCruiseDvg2 = new Task(() =>
            {
                CruiseDvg2Info();
            });
            taskCruiseDvg2.Start();
            taskRefreshGvg.Add(taskCruiseDvg2);

            var taskPassenger = new Task(() =>
            {
                // Each new search starts on page 1 with 10 rows, using filters read now from the
                // controls, so later paging keeps these filters.
                rows = 10;
                pageIndex = 1;
                SetSearchProValue();
                lbl_pageInfo.Text = "页码:";
                PassengerDvg1Info(pageIndex, rows);
            });
            taskPassenger.Start();
            taskRefreshGvg.Add(taskPassenger);
        }

        /// <summary>
        /// The lock keeps a search from running alongside the resend loop's body. When a paging
        /// button calls this on the UI thread, the UI waits for the query and for any resend pass
        /// in progress.
        /// </summary>
        private void PassengerDvg1Info(int pageIndex, int rows)
        {
            lock (lockObj)
            {
                SearchPassengers(cdt, psgName, cardType, pageIndex, rows);
            }
            Dvg1FirstRowSelected();
            SetBtSearchInfo("查询(&Q)", true);
        }

        /// <summary>
        /// (int)SelectedValue throws if the combo box has no selected item.
        /// </summary>
        private void SetSearchProValue()
        {
            cdt = tb_cdt.Text.Trim();
            psgName = txt_passengerName.Text.Trim();
            cardType = (int)cbb_cardType.SelectedValue;
        }

        /// <summary>
        /// Invoke blocks a background caller until the UI thread has updated the button; called on
        /// the UI thread, it runs immediately.
        /// </summary>
        private void SetBtSearchInfo(string text, bool enableFlag)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                btSearch.Text = text;
                btSearch.Enabled = enableFlag;
            }));
        }

        /// <summary>
        /// 查询旅客信息
        /// </summary>
        private void SearchPassengers(string srcdt, string srpsgName = "", int srCardType = (int)CertType.身份证, int pageIndex = 1, int rows = 10)
        {
            // Always limits results to plans in "underway" status for currentPort; totalNums is
            // written through ref. A null result leaves the grid as it was. Card-triggered calls
            // pass only the number, so the name filter is empty and the type defaults to ID card.
            bool isOk = false;
            var psgCdt = new PsgCdt();
            psgCdt.CertNumber = srcdt;
            psgCdt.CardType = srCardType;
            psgCdt.PsgName = srpsgName;
            psgCdt.CruisePlanStatus = "underway";
            var results = simpleBll.GetSearchInfo(psgCdt, ref isOk, ref totalNums, currentPort, "", pageIndex, rows);
            if (results != null)
            {
                if (this.InvokeRequired)
                    this.Invoke(new SetDvgInfo(LoadDvg1DataInfo), srcdt, results);
                else
                {
                    LoadDvg1DataInfo(srcdt, results);
                }
            }
        }

        /// <summary>
        /// Hides the last two columns, and also the third from last unless the table is the
        /// "未找到符合条件的数据！" result. It puts the searched number into tb_cdt, which is how a card read
        /// fills the search box, then updates the page label.
        /// </summary>
        private void LoadDvg1DataInfo(string srcdt, DataTable dt)
        {
            dataGridView1.DataSource = null;
            this.dataGridView1.DataSource = dt;
            this.dataGridView1.Columns[dataGridView1.Columns.Count - 1].Visible = false;
            this.dataGridView1.Columns[dataGridView1.Columns.Count - 2].Visible = false;
            if (dt.Columns.IndexOf("未找到符合条件的数据！") < 0)
                this.dataGridView1.Columns[dataGridView1.Columns.Count - 3].Visible = false;
            tb_cdt.Text = srcdt;
            SetPageInfo();
        }

        private void SetPageInfo()
        {
            // Uses the pageIndex field, not the number just queried; callers keep the two equal.
            // Example: 23 matches at 10 rows give Ceiling(2.3) = 3, so page 1 shows "页码:1/3". 0
            // matches and page 0 are both shown as 1.
            int allPageNum = (int)Math.Ceiling(totalNums / (rows * 1.0));
            lbl_pageInfo.Text = string.Format("页码:{0}/{1}", pageIndex < 1 ? 1 : pageIndex, allPageNum == 0 ? 1 : allPageNum);
        }

        /// <summary>
        /// Adds 核验, 放行 and 取消 to dataGridView1 and 查验结束 and 取消 to dataGridView2, in that order;
        /// this order is what the cell indexes 0 to 2 elsewhere rely on.
        /// </summary>
        private void AddButtonColumn()
        {
            dgv.AddDisableButtonToDgv("btCheck", "", "核验", dataGridView1, true, true);
            dgv.AddDisableButtonToDgv("btPass", "", "放行", dataGridView1, false, false);
            dgv.AddDisableButtonToDgv("btCancel", "", "取消", dataGridView1, false, false);
            dgv.AddDisableButtonToDgv("btCruise", "", "查验结束", dataGridView2, true, true);
            dgv.AddDisableButtonToDgv("btCruiseCancel", "", "取消", dataGridView2, false, false);
        }

        /// <summary>
        /// Dvg3的按钮点击，【查看未登船】
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView3_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the button column opens the dialog for that row's CruiseId modally. After
            // it closes, the summary and voyage grids are reloaded, since the dialog may have
            // changed counts.
            if (dataGridView3.CurrentRow == null)
            {
                return;
            }

            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                var column = dataGridView3.Columns[e.ColumnIndex];
                if (column is DataGridViewDisableButtonColumn)
                {
                    if (unverifiedInfo == null)
                    {
                        unverifiedInfo = new UnverifiedInfo();
                        unverifiedInfo.CurrentPort = currentPort;
                        unverifiedInfo.CurrentCruise = dataGridView3.CurrentRow.Cells["CruiseId"].Value.ToString();
                        unverifiedInfo.ShowDialog();
                    }
                    unverifiedInfo.Close();
                    unverifiedInfo = null;
                    InitCruiseDvg();
                    CruiseDvg2Info();
                }
            }
        }

        /// <summary>
        /// Dvg1的按钮点击，【核验】，【放行】，【取消】
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // CheckOpt first rejects rows already finished. Row and cell are captured before any
            // dialog or capture. CheckFireEvent clears other rows left photographed but not
            // passed, and the departure check stops every button once the plan has left.
            if (!CheckOpt())
            {
                return;
            }

            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                var column = dataGridView1.Columns[e.ColumnIndex];
                if (column is DataGridViewDisableButtonColumn)
                {
                    var temprow = this.dataGridView1.CurrentRow;
                    var tempcell = this.dataGridView1.CurrentCell;
                    CheckFireEvent(column);
                    if (CheckCruisePlanIsPass(dataGridView1.CurrentRow.Cells["CruisePlanId"].Value.ToString()))
                    {
                        return;
                    }

                    // 核验 captures a photo, enables this row's 放行 and tags the row 1. For example,
                    // 核验 on row A and then on row B makes CheckFireEvent revert A to its start
                    // state before B is photographed. A Tag still on the 核验 cell blocks repeat
                    // clicks.
                    if (column.Name == "btCheck" && dataGridView1.CurrentCell.Tag == null)
                    {
                        //核验：拍照
                        if (!AutoCapturePicture())
                        {
                            return;
                        }
                        EnableBtPass();
                        dataGridView1.CurrentRow.Tag = 1;
                    }
                    else if (column.Name == "btPass" && dataGridView1.CurrentCell.Tag == null && (dataGridView1.CurrentCell as DataGridViewDisableButtonCell).Enabled)
                    {
                        //放行
                        if (bitmap == null)
                        {
                            MessageBox.Show("请先拍照再放行！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        var certtype = dataGridView1.CurrentRow.Cells["证件类别"].Value.ToString();
                        var certno = dataGridView1.CurrentRow.Cells["证件号"].Value.ToString();
                        var psId = dataGridView1.CurrentRow.Cells["Id"].Value.ToString();
                        var cruisePlanId = dataGridView1.CurrentRow.Cells["CruisePlanId"].Value.ToString();
                        var cardName = dataGridView1.CurrentRow.Cells["姓名"].Value.ToString();
                        var dgvSex = dataGridView1.CurrentRow.Cells["性别"].Value.ToString();
                        int ageType = 0;
                        if (CheckCruisePlanIsPass(cruisePlanId))
                        {
                            return;
                        }
                        if (certtype != "身份证")
                        {
                            var ckPsgType = new CkPsgType();
                            if (ckPsgType.ShowDialog() == DialogResult.OK)
                            {
                                ageType = ckPsgType.psgType;
                            }
                            else
                            {
                                return;
                            }
                        }
                        string errRemarkInfo = "";
                        if (!CheckCertType(certtype, certno, cardName, dgvSex, out errRemarkInfo))
                        {
                            return;
                        }

                        // Runs off the UI thread. An ID card is treated as read for this passenger
                        // only when the reader's last number equals the number shown in lblIdCard.
                        // In that case the reader's zp.bmp is moved to
                        // picFileDir\{cruisePlanId}\{yyyy-MM-dd}\{guid}$$card.bmp. The scene photo
                        // is always saved as {guid}$$screen.jpeg in the same folder.
                        var taskBoard = new Task(() =>
                        {
                            byte[] sceenBytes = null;
                            byte[] cardBytes = null;
                            var psgArgs = new PassengerArgs();
                            psgArgs.certType = certtype;
                            psgArgs.certNo = certno;
                            psgArgs.psId = psId;
                            psgArgs.cruisePlanId = cruisePlanId;
                            psgArgs.sceenUrl = string.Empty;
                            psgArgs.cardUrl = string.Empty;
                            psgArgs.throughPortId = currentPort;
                            psgArgs.checkinId = currentOptor;
                            psgArgs.checkinTime = DateTime.Now;
                            psgArgs.ageType = ageType;
                            psgArgs.remark = errRemarkInfo;
                            try
                            {
                                try
                                {
                                    if (certtype == "身份证" && lastCardno == lblIdCard.Text && !string.IsNullOrEmpty(lastCardno))
                                    {
                                        var cardDir = picFileDir + "\\" + psgArgs.cruisePlanId + "\\" + DateTime.Now.ToString("yyyy-MM-dd");
                                        StreamUtil.CkAndCreatePath(cardDir);
                                        psgArgs.cardUrl = cardDir + "\\" + Guid.NewGuid().ToString() + "$$card.bmp";
                                        StreamUtil.MoveBmpFile(Application.StartupPath + "\\Packages resoure\\CRV100UC\\zp.bmp", psgArgs.cardUrl);
                                        cardBytes = StreamUtil.GetBytesBs64Bmp(StreamUtil.GetBitmap(psgArgs.cardUrl));
                                    }
                                    var sceenDir = picFileDir + "\\" + psgArgs.cruisePlanId + "\\" + DateTime.Now.ToString("yyyy-MM-dd");
                                    StreamUtil.CkAndCreatePath(sceenDir);
                                    psgArgs.sceenUrl = sceenDir + "\\" + Guid.NewGuid().ToString() + "$$screen.jpeg";
                                    if (!File.Exists(psgArgs.sceenUrl))
                                    {
                                        using (var sceenFile = File.Create(psgArgs.sceenUrl)) bitmap.Save(sceenFile, ImageFormat.Jpeg);
                                    }
                                    sceenBytes = StreamUtil.GetBytesBs64Bmp(bitmap);
                                    // Offline, the record is stored with flag 1 for the resend
                                    // loop. Online, it is stored with flag 2, the row is marked
                                    // boarded, and the message is queued. An unreachable broker
                                    // stores it again with flag 1. Any other error stores flag 0,
                                    // shows an error and puts the row back to "未登船" with only 核验
                                    // enabled.
                                    if (!rabbitMqConnectStatus)
                                    {
                                        psgArgs.sendFlag = 1;
                                        simpleBll.OptSendMsg(psgArgs, cardinfo, sceenBytes, cardBytes);
                                        sceenBytes = null;
                                        cardBytes = null;
                                        SetGvd1BtShow(temprow, tempcell, "已登船", 2, false, false, true, false);
                                        // Returning inside the try still runs the finally that
                                        // clears the selection, but skips the two grid refreshes
                                        // after it.
                                        return;
                                    }
                                    psgArgs.sendFlag = 2;
                                    var baseMsg = simpleBll.OptSendMsg(psgArgs, cardinfo, sceenBytes, cardBytes);
                                    SetGvd1BtShow(temprow, tempcell, "已登船", 2, false, false, true, false);
                                    RabbitMQHelper.SendInfoToQueue(baseMsg);
                                    sceenBytes = null;
                                    cardBytes = null;
                                }
                                catch (BrokerUnreachableException)
                                {
                                    psgArgs.sendFlag = 1;
                                    simpleBll.OptSendMsg(psgArgs, cardinfo, sceenBytes, cardBytes);
                                    sceenBytes = null;
                                    cardBytes = null;
                                    SetGvd1BtShow(temprow, tempcell, "已登船", 2, false, false, true, false);
                                }
                                catch (Exception ex)
                                {
                                    psgArgs.sendFlag = 0;
                                    simpleBll.OptSendMsg(psgArgs, cardinfo, sceenBytes, cardBytes);
                                    SetGvd1BtShow(temprow, tempcell, "未登船", null, true, false, false, true);
                                    sceenBytes = null;
                                    cardBytes = null;
                                    EventLog.NLoger.Log nlog = new EventLog.NLoger.Log();
                                    nlog.Error("（取消核验放行操作：）请重试。" + "StackTrace:" + ex.StackTrace + "//" + "Message:" + ex.Message);
                                    MessageBox.Show("请重试。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                            }
                            finally
                            {
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    dataGridView1.ClearSelection();
                                }));
                            }
                            // On the online path, both summary grids are reloaded on the UI thread
                            // so the boarding counts include this passenger.
                            this.Invoke(new MethodInvoker(() =>
                            {
                                InitCruiseDvg();
                            }));
                            this.Invoke(new MethodInvoker(() =>
                            {
                                CruiseDvg2Info();
                            }));
                        });
                        // The "正在处理" state leaves 核验 disabled, tags the row 2 and tags this cell
                        // true, so CheckOpt ignores more clicks on 放行 until the task rewrites the
                        // row.
                        SetGvd1BtShow(temprow, tempcell, "正在处理", 2, false, false, false, false);
                        taskBoard.Start();
                        taskHs.Add(taskBoard);
                        taskLoadGvgHs.Add(taskBoard);
                    }
                    else if (column.Name == "btCancel" && dataGridView1.CurrentCell.Tag == null && (dataGridView1.CurrentCell as DataGridViewDisableButtonCell).Enabled)
                    {
                        //取消放行
                        if (!CheckCancel("是否确定取消放行？"))
                            return;
                        // 取消 asks for confirmation, then runs a task that mirrors 放行. Offline it
                        // writes flag 1 and online flag 2 before queuing. An unreachable broker
                        // writes flag 1, and any other error writes flag 0 and restores the "已登船"
                        // state.
                        var certtype = dataGridView1.CurrentRow.Cells["证件类别"].Value.ToString();
                        var certno = dataGridView1.CurrentRow.Cells["证件号"].Value.ToString();
                        var psId = dataGridView1.CurrentRow.Cells["Id"].Value.ToString();
                        var cruisePlanId = dataGridView1.CurrentRow.Cells["CruisePlanId"].Value.ToString();

                        var taskBoard = new Task(() =>
                        {
                            var psgArgs = new PassengerArgs();
                            psgArgs.certType = certtype;
                            psgArgs.certNo = certno;
                            psgArgs.psId = psId;
                            psgArgs.cruisePlanId = cruisePlanId;
                            psgArgs.sceenUrl = string.Empty;
                            psgArgs.cardUrl = string.Empty;
                            psgArgs.throughPortId = currentPort;
                            psgArgs.checkinId = currentOptor;
                            psgArgs.checkinTime = DateTime.Now;
                            try
                            {
                                // Photos are deleted only when every other tracked task has
                                // completed; Task.CurrentId lets this task ignore itself.
                                if (taskHs.All(a => a.IsCompleted || a.Id == Task.CurrentId))
                                {
                                    DeletePicInfo(psgArgs);
                                }
                                if (!rabbitMqConnectStatus)
                                {
                                    psgArgs.sendFlag = 1;
                                    simpleBll.OptCancelSendMsg(psgArgs, cardinfo);
                                    SetGvd1BtCancelShow(temprow, tempcell, "未登船", null);
                                    return;
                                }
                                psgArgs.sendFlag = 2;
                                var baseMsg = simpleBll.OptCancelSendMsg(psgArgs, cardinfo);
                                SetGvd1BtCancelShow(temprow, tempcell, "未登船", null);
                                RabbitMQHelper.SendInfoToQueue(baseMsg);
                            }
                            catch (BrokerUnreachableException)
                            {
                                psgArgs.sendFlag = 1;
                                simpleBll.OptCancelSendMsg(psgArgs, cardinfo);
                                SetGvd1BtCancelShow(temprow, tempcell, "未登船", null);
                            }
                            catch (Exception ex)
                            {
                                psgArgs.sendFlag = 0;
                                simpleBll.OptCancelSendMsg(psgArgs, cardinfo);
                                SetGvd1BtCancelShow(temprow, tempcell, "已登船", 2);
                                EventLog.NLoger.Log nlog = new EventLog.NLoger.Log();
                                nlog.Error("(取消发行操作：)请重试！" + "StackTrace:" + ex.StackTrace + "//" + "Message:" + ex.Message);
                                MessageBox.Show("请重试！" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            this.Invoke(new MethodInvoker(() =>
                            {
                                InitCruiseDvg();
                            }));
                            this.Invoke(new MethodInvoker(() =>
                            {
                                CruiseDvg2Info();
                            }));
                        });
                        SetGvd1BtShow(temprow, tempcell, "正在处理", 2, false, false, false, false);
                        taskBoard.Start();
                        taskHs.Add(taskBoard);
                        taskLoadGvgHs.Add(taskBoard);
                    }
                }
            }
        }

        /// <summary>
        /// 航次是否已经发航
        /// </summary>
        /// <param name="cruisePlanId"></param>
        /// <returns></returns>
        private bool CheckCruisePlanIsPass(string cruisePlanId)
        {
            // Asks the data layer whether the plan has already left this port, and shows a notice
            // when it has.
            var isPass = simpleBll.CkCPIsPass(cruisePlanId, currentPort);
            if (isPass)
            {
                MessageBox.Show("已经发航，不能操作!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return isPass;
        }

        /// <summary>
        /// Always paints the row white, whether it ends up unboarded or back in the boarded state.
        /// </summary>
        private void SetGvd1BtCancelShow(DataGridViewRow temprow, DataGridViewCell currentCell, string strinfo, object tagValue)
        {
            DoCancelPassBtEffort(temprow, currentCell, tagValue);
            temprow.Cells["状态"].Value = strinfo;
            temprow.DefaultCellStyle = SetRowCancelBkColor();
        }

        /// <summary>
        /// 删除旅客的照片
        /// </summary>
        /// <param name="psgArgs"></param>
        private void DeletePicInfo(PassengerArgs psgArgs)
        {
            // Loads the stored passenger matching the arguments and deletes each of its two image
            // files that exists. Empty paths are skipped.
            var passenger = simpleBll.GetPassenger(psgArgs);
            if (!string.IsNullOrEmpty(passenger.certImgUrl) && File.Exists(passenger.certImgUrl))
            {
                File.Delete(passenger.certImgUrl);
            }
            if (!string.IsNullOrEmpty(passenger.sceneImgUrl) && File.Exists(passenger.sceneImgUrl))
            {
                File.Delete(passenger.sceneImgUrl);
            }
        }

        /// <summary>
        /// Shared by both cancel actions; only OK counts as yes.
        /// </summary>
        private static bool CheckCancel(string tipMsg)
        {
            if (MessageBox.Show(tipMsg, "查验结束 提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Only the combination of row Tag "2" and a non-null Tag on the clicked cell blocks the
        /// click. For example, after a pass the 放行 cell holds Tag true and is blocked, while 取消
        /// holds Tag null and stays clickable.
        /// </summary>
        private bool CheckOpt()
        {
            if (dataGridView1.CurrentRow == null)
            {
                return false;
            }
            if (dataGridView1.CurrentRow.Tag != null)
            {
                if (dataGridView1.CurrentRow.Tag.ToString() == "2" && dataGridView1.CurrentCell.Tag != null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Compares now with the row's 发航时间 and ArriveDate cells: before departure, or after
        /// arrival, it shows a message and returns false. Parse errors throw to the caller.
        /// </summary>
        private bool CheckDateLegal()
        {
            var curdtime = DateTime.Now;
            var deptDate = DateTime.Parse(dataGridView1.CurrentRow.Cells["发航时间"].Value.ToString());
            var arriveDate = DateTime.Parse(dataGridView1.CurrentRow.Cells["ArriveDate"].Value.ToString());
            if (DateTime.Compare(curdtime, deptDate) < 0)
            {
                MessageBox.Show("当前航次未发航，无法对乘客放行！", "未发航，无法放行", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (DateTime.Compare(curdtime, arriveDate) > 0)
            {
                MessageBox.Show("当前航次已结束，无法对乘客放行！", "发航结束，无法放行", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks only the arrival side. cruisePlanArrDate.Value throws if no voyage row was
        /// clicked first, since only GetDgv2Date sets it.
        /// </summary>
        private bool CheckCruisePlanDateLegal()
        {
            var curdtime = DateTime.Now;
            if (DateTime.Compare(curdtime, cruisePlanArrDate.Value) > 0)
            {
                MessageBox.Show("已经到港，无法发航！", "已经到港", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies the button states, writes the status text, and paints the row green only when
        /// bkSetBool is true.
        /// </summary>
        private void SetGvd1BtShow(DataGridViewRow temprow, DataGridViewCell currentCell, string strinfo, object tagValue, bool bt1Bool, bool bt2Bool, bool bkSetBool, bool bt3Bool = false)
        {
            DoPassBtEffort(temprow, currentCell, tagValue, bt1Bool, bt2Bool, bt3Bool);
            temprow.Cells["状态"].Value = strinfo;
            if (bkSetBool)
            {
                temprow.DefaultCellStyle = SetRowBkColor();
            }
        }

        /// <summary>
        /// Rows whose 状态 contains "已登船" get back the boarded state after each rebind. 核验 and 放行 are
        /// disabled and tagged true, 取消 is enabled, the row Tag is 2 and the background is green.
        /// </summary>
        private void DataGridView1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.ItemDeleted)
            {
                var bkDefaultCellStyle = SetRowBkColor();
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    if (row.Cells["状态"].Value.ToString().Contains("已登船"))
                    {
                        row.Tag = 2;
                        var dcellBt1 = ((DataGridViewDisableButtonCell)row.Cells[0]);
                        dcellBt1.Enabled = false;
                        dcellBt1.Tag = true;
                        var dcellBt2 = ((DataGridViewDisableButtonCell)row.Cells[1]);
                        dcellBt2.Enabled = false;
                        dcellBt2.Tag = true;
                        var dcellBt3 = ((DataGridViewDisableButtonCell)row.Cells[2]);
                        dcellBt3.Enabled = true;
                        row.DefaultCellStyle = bkDefaultCellStyle;
                    }
                }
            }
        }

        /// <summary>
        /// Clones the grid's default style so that changing BackColor affects only the rows it is
        /// assigned to. The same dataGridView1 base is used for dataGridView2 rows.
        /// </summary>
        private DataGridViewCellStyle SetRowBkColor()
        {
            var cellStyle = dataGridView1.DefaultCellStyle.Clone();
            cellStyle.BackColor = Color.Green;
            return cellStyle;
        }

        private DataGridViewCellStyle SetRowCancelBkColor()
        {
            var cellStyle = dataGridView1.DefaultCellStyle.Clone();
            cellStyle.BackColor = Color.White;
            return cellStyle;
        }

        private DataGridViewCellStyle SetRowSelectedBkColor()
        {
            var cellStyle = dataGridView1.DefaultCellStyle.Clone();
            cellStyle.BackColor = Color.LightBlue;
            return cellStyle;
        }

        private DataGridViewCellStyle SetRowSelectedGrayBkColor()
        {
            var cellStyle = dataGridView1.DefaultCellStyle.Clone();
            cellStyle.BackColor = Color.Gray;
            return cellStyle;
        }

        /// <summary>
        /// Same as the fixed-colour helpers, but with the base grid and colour chosen by the
        /// caller.
        /// </summary>
        private DataGridViewCellStyle SetRowCellBkColor(DataGridView dgv, Color color)
        {
            var cellStyle = dgv.DefaultCellStyle.Clone();
            cellStyle.BackColor = color;
            return cellStyle;
        }

        /// <summary>
        /// Cell 0 gets bt1Bool. The clicked cell gets bt2Bool with Tag set to its opposite, and the
        /// row gets tagValue. A null tagValue clears the Tags on cell 0 and on the clicked cell. A
        /// non-null one enables 取消 (cell 2). bt3Bool, applied last, disables cell 2 again. In the
        /// pass-failure call (null, true, false, false, true), this gives the start state with only
        /// 核验 clickable.
        /// </summary>
        private void DoPassBtEffort(DataGridViewRow currentrow, DataGridViewCell currentCell, object tagValue, bool bt1Bool, bool bt2Bool, bool bt3Bool = false)
        {
            var dcellBt1 = ((DataGridViewDisableButtonCell)currentrow.Cells[0]);
            dcellBt1.Enabled = bt1Bool;
            dcellBt1.Selected = bt1Bool;
            var dcellCurrent = ((DataGridViewDisableButtonCell)currentCell);
            dcellCurrent.Enabled = bt2Bool;
            currentCell.Selected = bt2Bool;
            dcellCurrent.Tag = !bt2Bool;
            currentrow.Tag = tagValue;
            if (tagValue == null)
            {
                dcellBt1.Tag = null;
                dcellCurrent.Tag = null;
            }
            else
            {
                var dcellBt3 = ((DataGridViewDisableButtonCell)currentrow.Cells[2]);
                dcellBt3.Enabled = true;
                dcellBt3.Selected = true;
                dcellBt3.Tag = null;
            }
            if (bt3Bool)
            {
                var dcellBt3 = ((DataGridViewDisableButtonCell)currentrow.Cells[2]);
                dcellBt3.Enabled = false;
                dcellBt3.Selected = false;
            }
        }

        /// <summary>
        /// A null tagValue returns the row to its start state: only 核验 is enabled, and 取消 is tagged
        /// true so it stays ignored. A non-null value gives the boarded state: only 取消 is enabled,
        /// and 核验 and 放行 are tagged true. Both paths leave the row Tag at 2.
        /// </summary>
        private void DoCancelPassBtEffort(DataGridViewRow currentrow, DataGridViewCell currentCell, object tagValue)
        {
            if (tagValue == null)
            {
                var dcellBt1 = ((DataGridViewDisableButtonCell)currentrow.Cells[0]);
                dcellBt1.Enabled = true;
                dcellBt1.Selected = true;
                var dcellBt2 = ((DataGridViewDisableButtonCell)currentrow.Cells[1]);
                dcellBt2.Enabled = false;
                dcellBt2.Selected = false;
                var dcellBt3 = ((DataGridViewDisableButtonCell)currentrow.Cells[2]);
                dcellBt3.Enabled = false;
                dcellBt3.Selected = false;
                dcellBt3.Tag = true;
                currentrow.Tag = 2;
                dcellBt1.Tag = null;
                dcellBt2.Tag = null;
            }
            else
            {
                var dcellBt1 = ((DataGridViewDisableButtonCell)currentrow.Cells[0]);
                dcellBt1.Enabled = false;
                dcellBt1.Selected = false;
                var dcellBt2 = ((DataGridViewDisableButtonCell)currentrow.Cells[1]);
                dcellBt2.Enabled = false;
                dcellBt2.Selected = false;
                var dcellBt3 = ((DataGridViewDisableButtonCell)currentrow.Cells[2]);
                dcellBt3.Enabled = true;
                dcellBt3.Selected = true;
                dcellBt3.Tag = null;
                currentrow.Tag = 2;
                dcellBt1.Tag = true;
                dcellBt2.Tag = true;
            }
        }

        /// <summary>
        /// 还原其他已核验未放行的行
        /// </summary>
        /// <param name="column"></param>
        private void CheckFireEvent(DataGridViewColumn column)
        {
            // Runs only for 核验 clicks. Every row tagged 1 (photographed but not passed) gets 核验
            // back, loses 放行, and has its cell Tags and row Tag cleared. The (int) cast holds
            // because every row Tag set in this form is an int.
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.Tag != null)
                {
                    if ((int)row.Tag == 1 && column.Name == "btCheck")
                    {
                        var dcellBt1 = ((DataGridViewDisableButtonCell)row.Cells[0]);
                        dcellBt1.Enabled = true;
                        dcellBt1.Selected = true;
                        dcellBt1.Selected = false;
                        dcellBt1.Tag = null;
                        var dcellBt2 = ((DataGridViewDisableButtonCell)row.Cells[1]);
                        dcellBt2.Enabled = false;
                        dcellBt2.Selected = true;
                        dcellBt2.Selected = false;
                        dcellBt2.Tag = null;
                        row.Tag = null;
                    }
                }
            }
        }

        /// <summary>
        /// Checks only "身份证" rows; others always pass. With no reader, the operator must confirm.
        /// With a reader, a differing number is logged and confirmed without a remark. A matching
        /// number with a different name or sex fills errinfo, which becomes the pass remark, and
        /// asks for confirmation.
        /// </summary>
        private bool CheckCertType(string certtype, string certno, string cardName, string dgvSex, out string errinfo)
        {
            errinfo = "";
            if (certtype == "身份证" && lb_status.Tag == null)
            {
                if (MessageBox.Show("未检测到读卡器连接！确认放行操作？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    return false;
                }
            }
            if (certtype == "身份证" && lb_status.Tag != null)
            {
                if (lblIdCard.Text.Trim() != certno)
                {
                    EventLog.NLoger.Log nlog = new EventLog.NLoger.Log();
                    nlog.Error("身份证号一致：lblIdCard.Text:" + lblIdCard.Text.Trim() + "/ certno:" + certno);
                    var dialogResult = MessageBox.Show("读取的证件号:" + lblIdCard.Text + "与录入号码:" + certno + "不一致，确认放行？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (dialogResult == DialogResult.OK)
                        return true;
                    else
                        return false;
                }
                else if (lblName.Text.Trim() != cardName || lblSex.Text.Trim() != dgvSex)
                {
                    var msg = "该证件有不一致的信息，确认放行？" + Environment.NewLine + "录入姓名： " + cardName + "   录入性别：" + dgvSex + Environment.NewLine + "读取姓名： " + lblName.Text + "   读取性别：" + lblSex.Text;
                    errinfo = "录入姓名： " + cardName + "   录入性别：" + dgvSex + "读取姓名： " + lblName.Text + "   读取性别：" + lblSex.Text;
                    var dialogResult = MessageBox.Show(msg, "信息不一致提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    if (dialogResult == DialogResult.OK)
                        return true;
                    else
                        return false;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Same as TriggerCamera, reached from the 核验 button.
        /// </summary>
        private bool AutoCapturePicture()
        {
            return TriggerCamera();
        }

        /// <summary>
        /// Enables 放行 and disables 核验 on the current row. Tag false is still non-null, so the
        /// CellClick check on the 核验 cell blocks it until CheckFireEvent or a rebind clears the
        /// Tag.
        /// </summary>
        private void EnableBtPass()
        {
            var dcellBt2 = ((DataGridViewDisableButtonCell)dataGridView1.CurrentRow.Cells[1]);
            dcellBt2.Enabled = true;
            dcellBt2.Selected = true;
            var dcellCurrent = ((DataGridViewDisableButtonCell)dataGridView1.CurrentCell);
            dcellCurrent.Enabled = false;
            dataGridView1.CurrentCell.Selected = false;
            dcellCurrent.Tag = false;
        }

        /// <summary>
        /// Called from the timer thread after a successful read. Each getter receives a buffer
        /// larger than the length it is given. Each result is decoded as GB2312 with NUL characters
        /// removed and then trimmed. The photo comes from the fixed zp.bmp path, the same file the
        /// pass task later moves. Any failure, including the birthday conversion in
        /// GenerateCardinfo, appears in a message box.
        /// </summary>
        public void FillData()
        {
            try
            {
                cardBitmap = null;
                pb_cardimage.ImageLocation = Application.StartupPath + "\\Packages resoure\\CRV100UC\\zp.bmp";

                byte[] name = new byte[40];
                int length = 30;
                CVRSDK.GetPeopleName(ref name[0], ref length);
                byte[] samid = new byte[40];
                length = 36;
                CVRSDK.GetPeopleIDCode(ref samid[0], ref length);
                byte[] nation = new byte[30];
                length = 3;
                CVRSDK.GetPeopleNation(ref nation[0], ref length);
                byte[] startdate = new byte[30];
                length = 16;
                CVRSDK.GetStartDate(ref startdate[0], ref length);
                byte[] birthday = new byte[30];
                length = 16;
                CVRSDK.GetPeopleBirthday(ref birthday[0], ref length);
                byte[] address = new byte[100];
                length = 70;
                CVRSDK.GetPeopleAddress(ref address[0], ref length);
                byte[] enddate = new byte[30];
                length = 16;
                CVRSDK.GetEndDate(ref enddate[0], ref length);
                byte[] department = new byte[70];
                length = 30;
                CVRSDK.GetDepartment(ref department[0], ref length);
                byte[] sex = new byte[30];
                length = 3;
                CVRSDK.GetPeopleSex(ref sex[0], ref length);
                byte[] sams = new byte[70];
                CVRSDK.CVR_GetSAMID(ref sams[0]);

                lblAddress.Text = Encoding.GetEncoding("GB2312").GetString(address).Replace("\0", "").Trim();

                lblSex.Text = Encoding.GetEncoding("GB2312").GetString(sex).Replace("\0", "").Trim();
                lblBirthday.Text = Encoding.GetEncoding("GB2312").GetString(birthday).Replace("\0", "").Trim();
                lblDept.Text = Encoding.GetEncoding("GB2312").GetString(department).Replace("\0", "").Trim();
                lblIdCard.Text = Encoding.GetEncoding("GB2312").GetString(samid).Replace("\0", "").Trim();
                lblName.Text = Encoding.GetEncoding("GB2312").GetString(name).Replace("\0", "").Trim();
                lblNation.Text = Encoding.GetEncoding("GB2312").GetString(nation).Replace("\0", "").Trim();
                lalsamid.Text = Encoding.GetEncoding("GB2312").GetString(sams).Replace("\0", "").Trim();
                var vstart = Encoding.GetEncoding("GB2312").GetString(startdate).Replace("\0", "").Trim();
                var vend = Encoding.GetEncoding("GB2312").GetString(enddate).Replace("\0", "").Trim();
                // Joins start and end of validity with a hyphen; both are also stored on cardinfo.
                lblValidDate.Text = vstart + "-" + vend;

                GenerateCardinfo(vstart, vend);
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 生成cardinfo对象
        /// </summary>
        private void GenerateCardinfo(string vstart, string vend)
        {
            // A new object replaces the old one before any field is set. If Convert.ToDateTime
            // fails on the birthday text, cardinfo keeps only the address from this read.
            cardinfo = new CardInfo();
            cardinfo.address = lblAddress.Text;
            cardinfo.birthDate = Convert.ToDateTime(lblBirthday.Text);
            cardinfo.issuesOrganization = lblDept.Text;
            cardinfo.nation = lblNation.Text;
            cardinfo.samid = lalsamid.Text;
            cardinfo.validityFrom = vstart;
            cardinfo.validityTo = vend;
        }

        /// <summary>
        /// 读卡。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_OpenCard_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Per tick: CVR_Authenticate and then CVR_Read_Content(4) must each return 1 before the
        /// labels are filled. A card whose number equals lastCardno stops here, so a card left on
        /// the reader is searched only once. A new number starts a search only when the search box
        /// is visible and no card search is still running.
        /// </summary>
        private void OptReadCard()
        {
            if (iRetCOM == 1 || iRetUSB == 1)
            {
                var readState = CVRSDK.CVR_Authenticate();
                if (readState == 1)
                {
                    var rtn = CVRSDK.CVR_Read_Content(4);
                    if (rtn == 1)
                    {
                        cardBitmap = null;
                        pb_cardimage.ImageLocation = null;

                        lb_status.Text = "读卡操作成功！";

                        FillData();

                        if (lastCardno == lblIdCard.Text)
                        {
                            return;
                        }

                        if (tb_cdt.Visible && CardGvg())
                        {
                            try
                            {
                                lock (lockObj)
                                {
                                    // lastCardno is updated only when a search is started. If
                                    // CardGvg refused, the next tick sees the card as new and
                                    // tries again.
                                    lastCardno = lblIdCard.Text;
                                    var taskBoard = new Task(() =>
                                    {
                                        SearchPassengers(lastCardno);

                                    });
                                    taskBoard.Start();
                                    taskcardGvg.Add(taskBoard);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.StackTrace);
                            }

                        }
                    }
                    else
                    {
                        lb_status.Text = "读卡操作失败！";
                    }
                }
                else
                {
                    // When authentication does not return 1, the status shows the name from the
                    // last card read.
                    lb_status.Text = "当前信息:" + lblName.Text;
                }
            }
            else
            {
                MessageBox.Show("初始化失败！连接身份证阅读器后，需重启软件。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resets to page 1 and reloads it with the stored filters.
        /// </summary>
        private void bt_first_Click(object sender, EventArgs e)
        {
            pageIndex = 1;
            PassengerDvg1Info(1, rows);
        }

        /// <summary>
        /// Stops at page 1: pressing it on page 1 reloads page 1.
        /// </summary>
        private void bt_prev_Click(object sender, EventArgs e)
        {
            pageIndex--;
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            PassengerDvg1Info(pageIndex, rows);
        }

        /// <summary>
        /// Clamps against the page count before querying, and again afterwards because the query
        /// refreshes totalNums. Example: 23 matches give 3 pages, so "next" on page 3 reloads page
        /// 3. With 0 matches the page becomes 0, which SetPageInfo displays as 1.
        /// </summary>
        private void bt_next_Click(object sender, EventArgs e)
        {
            pageIndex++;
            int allPageNum = (int)Math.Ceiling(totalNums / (rows * 1.0));
            if (pageIndex > allPageNum)
            {
                pageIndex = allPageNum;
            }
            PassengerDvg1Info(pageIndex, rows);
            allPageNum = (int)Math.Ceiling(totalNums / (rows * 1.0));
            if (pageIndex > allPageNum)
            {
                pageIndex = allPageNum;
            }
        }

        /// <summary>
        /// Jumps to the last page by the current total, then recomputes with the total the query
        /// returned.
        /// </summary>
        private void bt_last_Click(object sender, EventArgs e)
        {
            pageIndex = (int)Math.Ceiling(totalNums / (rows * 1.0));
            PassengerDvg1Info(pageIndex, rows);
            pageIndex = (int)Math.Ceiling(totalNums / (rows * 1.0));
        }

        /// <summary>
        /// Enter moves focus with a Tab and then runs the same search as 查询. With KeyPreview on,
        /// the form's KeyDown handler also sees this Enter key before this handler runs.
        /// </summary>
        private void tb_cdt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                SendKeys.Send("{tab}");
                this.btSearch_Click(sender, e);
            }
          
        }
    }
}
