using AForge.Controls;
using Entity;
using MsgAuthentication.helper;
using Repository;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MsgAuthentication.Tests
{
    /// <summary>
    /// FM_MsgChecked behind the licence check, on the prepared store, with the camera and card reader
    /// stand-ins; the MQ connection stops at GetQueueArg, so the window works offline.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        static readonly string CardFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "card.txt");
        readonly FM_MsgChecked form;

        public MainWindowTests()
        {
            Store.Prepare();
            File.Delete(CardFile);
            form = new FM_MsgChecked(Store.Port, "admin", "吴淞口码头", new NetworkArgs());
        }

        public void Dispose()
        {
            File.Delete(CardFile);
            Ui.Answer(() => form.Close());
        }

        T Control<T>(string name)
        {
            return Priv.Get<T>(form, name);
        }

        DataGridView Grid
        {
            get { return Control<DataGridView>("dataGridView1"); }
        }

        /// <summary>
        /// Clicks a button cell of the passenger grid, as the grid's CellClick does.
        /// </summary>
        System.Collections.Generic.List<string> ClickPassenger(string column, Action<Form> onDialog = null)
        {
            int col = Grid.Columns[column].Index;
            Grid.CurrentCell = Grid[col, 0];
            return Ui.Answer(() => Priv.Call(form, "DataGridView1_CellClick", Grid, new DataGridViewCellEventArgs(col, 0)), onDialog: onDialog);
        }

        void Search(string certNumber)
        {
            Priv.Call(form, "SearchPassengers", certNumber, "", 0, 1, 10);
            Assert.Equal(certNumber, Grid.Rows[0].Cells["证件号"].Value);
        }

        void StartCamera()
        {
            Ui.Answer(() => Priv.Call(form, "bt_setting_Click", null, EventArgs.Empty),
                onDialog: dialog => Priv.Call(dialog, "bt_ok_Click", null, EventArgs.Empty));
            Assert.True(Ui.Until(() => Control<VideoSourcePlayer>("videoSourcePlayer1").GetCurrentVideoFrame() != null));
        }

        [Fact]
        public void WindowLoadsWithDevicesOfflineAndTheVoyageSummary()
        {
            var voyage = Store.Voyage("CP-LOAD");
            Store.Create(Store.Passenger("P-LOAD-1", "李雷", "LOAD0001", voyage), Store.Passenger("P-LOAD-2", "韩梅梅", "LOAD0002", voyage, status: "board"));
            form.Show();
            Assert.Equal(new[] { "Virtual Camera" }, form.DeviceList);
            Assert.Equal("1", Control<Label>("lb_status").Tag);
            var summary = Control<DataGridView>("dataGridView3").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["CruiseId"].Value == "CP-LOAD");
            Assert.Equal(2L, summary.Cells["planNums"].Value);
            Assert.Equal(1L, summary.Cells["passNums"].Value);
            Assert.Equal(111, Control<ComboBox>("cbb_cardType").SelectedValue);
            Assert.True(Ui.Until(() => RabbitMQHelper.ReDoFlag == 1));
        }

        [Fact]
        public void CameraIsPickedItsVideoRunsAndAPhotoIsTaken()
        {
            var none = new Fm_CamerSet();
            Ui.Answer(() => none.Show());
            Assert.Equal(new[] { "请选择摄像头" }, Ui.Answer(() => Priv.Call(none, "bt_ok_Click", null, EventArgs.Empty)));

            form.Show();
            StartCamera();
            Ui.Answer(() => Priv.Call(form, "bt_trigger_Click", null, EventArgs.Empty));
            Assert.Equal(640, Control<PictureBox>("pictureBox1").Image.Width);
        }

        [Fact]
        public void CardOnTheReaderIsShownCheckedAndReleasedWithPhotos()
        {
            var voyage = Store.Voyage("CP-CARD");
            Store.Create(Store.Passenger("P-CARD", "王芳", "310101199001011234", voyage));
            form.Show();
            File.WriteAllLines(CardFile, new[] { "王芳", "男", "汉", "1990-01-01", "上海市黄浦区中山东一路1号", "310101199001011234", "上海市公安局黄浦分局", "2020-01-01", "2040-01-01", "05.01-20200101-0001" });
            Assert.True(Ui.Until(() => Grid.Rows.Count == 1 && (string)Grid.Rows[0].Cells["证件号"].Value == "310101199001011234"));
            Assert.Equal("王芳", Control<Label>("lblName").Text);
            Assert.Equal("2020-01-01-2040-01-01", Control<Label>("lblValidDate").Text);

            Assert.Equal(new[] { "请先连接相机！" }, ClickPassenger("btCheck"));
            StartCamera();
            Assert.Empty(ClickPassenger("btCheck"));
            Assert.Empty(ClickPassenger("btPass"));
            Assert.True(Ui.Until(() => Store.Read("P-CARD").status == "board"));
            var boarded = Store.Read("P-CARD");
            Assert.Equal(1, boarded.sendFlag);
            Assert.Equal("admin", boarded.checkinId);
            Assert.Equal("上海市黄浦区中山东一路1号", boarded.address);
            Assert.True(File.Exists(boarded.sceneImgUrl));
            Assert.True(File.Exists(boarded.certImgUrl));
            Assert.Equal(102, StreamUtil.GetBitmap(boarded.certImgUrl).Width);
        }

        [Fact]
        public void PassportIsReleasedWithItsAgeTypeThenTheReleaseIsCancelled()
        {
            var voyage = Store.Voyage("CP-PASS");
            Store.Create(Store.Passenger("P-PASS", "John Smith", "E12345678", voyage, certType: 414));
            form.Show();
            StartCamera();
            Search("E12345678");
            ClickPassenger("btCheck");
            ClickPassenger("btPass", dialog =>
            {
                Priv.Get<RadioButton>(dialog, "rb_child").Checked = true;
                Priv.Call(dialog, "bt_ok_Click", null, EventArgs.Empty);
            });
            Assert.True(Ui.Until(() => Store.Read("P-PASS").status == "board"));
            var boarded = Store.Read("P-PASS");
            Assert.Equal(1, boarded.ageType);
            Assert.Equal(1, boarded.sendFlag);
            Assert.True(File.Exists(boarded.sceneImgUrl));

            Search("E12345678");
            Assert.Equal(new[] { "是否确定取消放行？" }, ClickPassenger("btCancel"));
            Assert.True(Ui.Until(() => Store.Read("P-PASS").status == "noboarding"));
            Assert.Equal(1, Store.Read("P-PASS").sendFlag);
            Assert.True(Ui.Until(() => !File.Exists(boarded.sceneImgUrl)));
        }

        [Fact]
        public void UnboardedPassengersOfAVoyageAreListed()
        {
            var voyage = Store.Voyage("CP-UNV");
            Store.Create(Store.Passenger("P-UNV-1", "张三", "UNV0001", voyage), Store.Passenger("P-UNV-2", "李四", "UNV0002", voyage),
                Store.Passenger("P-UNV-3", "王五", "UNV0003", voyage, status: "board"));
            form.Show();
            var summary = Control<DataGridView>("dataGridView3");
            int row = summary.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["CruiseId"].Value == "CP-UNV").Index;
            int col = summary.Columns["btCruise1"].Index;
            summary.CurrentCell = summary[col, row];
            DataTable listed = null;
            Ui.Answer(() => Priv.Call(form, "DataGridView3_CellClick", summary, new DataGridViewCellEventArgs(col, row)), onDialog: dialog =>
            {
                listed = (DataTable)Priv.Get<DataGridView>(dialog, "dataGridView1").DataSource;
                dialog.Close();
            });
            Assert.Equal(new[] { "张三", "李四" }, listed.Rows.Cast<DataRow>().Select(r => (string)r["姓名"]).OrderBy(n => n, StringComparer.Ordinal));
        }
    }
}
