/*
 * Drives the main inspection window FM_MsgChecked end to end: the load with its devices, camera
 * capture, the card reader, passenger release and cancel, the unboarded list, Excel manifest
 * import, paged search and ending a voyage's inspection. xUnit builds a new instance for each
 * test, so every test starts from Store.Prepare, a fresh token and a new form. Dispose closes that
 * form and removes the card file. Handlers are private and called by name through Priv.Call.
 * Actions that raise messages or dialogs run inside Ui.Answer, and background results are awaited
 * with Ui.Until.
 */
using AForge.Controls;
using Entity;
using MsgAuthentication.helper;
using NPOI.HSSF.UserModel;
using Repository;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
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
        /// <summary>
        /// Writing this file next to the test binaries is how the card test puts a card on the
        /// reader. It is deleted in the constructor and in Dispose so no card carries over from
        /// another test.
        /// </summary>
        static readonly string CardFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "card.txt");
        readonly FM_MsgChecked form;

        public MainWindowTests()
        {
            Store.Prepare();
            File.Delete(CardFile);
            // A real token from GetToken is passed to the window, as sign-in would pass it.
            var token = (NetworkArgs)Priv.Call(typeof(Fm_Login), "GetToken", "admin", "Admin12345");
            form = new FM_MsgChecked(Store.Port, "admin", "吴淞口码头", token);
        }

        public void Dispose()
        {
            File.Delete(CardFile);
            // Closing runs inside Ui.Answer, so any message the close raises is handled the same
            // way as in the tests.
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
        List<string> ClickPassenger(string column, Action<Form> onDialog = null)
        {
            int col = Grid.Columns[column].Index;
            // CurrentCell is moved to the clicked cell first, so anything the handler reads from
            // the grid's current cell matches row 0 and the column in the event args.
            Grid.CurrentCell = Grid[col, 0];
            return Ui.Answer(() => Priv.Call(form, "DataGridView1_CellClick", Grid, new DataGridViewCellEventArgs(col, 0)), onDialog: onDialog);
        }

        void Search(string certNumber)
        {
            // Searches page 1 of 10 rows by certificate number, with no name and card type 0,
            // which the form search test shows lists every card type. The assertion makes sure the
            // wanted passenger is in row 0, the row ClickPassenger uses.
            Priv.Call(form, "SearchPassengers", certNumber, "", 0, 1, 10);
            Assert.Equal(certNumber, Grid.Rows[0].Cells["证件号"].Value);
        }

        void StartCamera()
        {
            // Opens the camera settings and accepts the preselected device, then waits for the
            // first video frame; checks and photos need a running camera.
            Ui.Answer(() => Priv.Call(form, "bt_setting_Click", null, EventArgs.Empty),
                onDialog: dialog => Priv.Call(dialog, "bt_ok_Click", null, EventArgs.Empty));
            Assert.True(Ui.Until(() => Control<VideoSourcePlayer>("videoSourcePlayer1").GetCurrentVideoFrame() != null));
        }

        [Fact]
        public void WindowLoadsWithDevicesOfflineAndTheVoyageSummary()
        {
            var voyage = Store.Voyage("CP-LOAD");
            Store.Create(Store.Passenger("P-LOAD-1", "李雷", "LOAD0001", voyage), Store.Passenger("P-LOAD-2", "韩梅梅", "LOAD0002", voyage, status: "board"));
            // an arrived voyage whose SendFlag is empty: the load removes it, its passenger and its photos
            var over = Store.Voyage("CP-LOAD-OVER");
            over.ArriveDate = DateTime.Today.AddDays(-2);
            Store.Create(Store.Passenger("P-LOAD-OVER", "过期", "LOAD0009", over));
            // The update runs on the same database file the window loads from, after Store.Create
            // has written the voyage.
            new SqLiteHelper(Store.DbFile + ";password=<db-password>").ExecuteNonQuery("update CruisePlan set SendFlag = null where Id = @Id", new[] { new System.Data.SQLite.SQLiteParameter("@Id", "CP-LOAD-OVER") });
            // The photo folder, named after the voyage id under picFileDir, is created only so
            // that its removal can be observed.
            var photos = Directory.CreateDirectory(Path.Combine(FM_MsgChecked.picFileDir, "CP-LOAD-OVER")).FullName;
            form.Show();
            // The cleanup runs after Show, so the test polls until both the passenger row and the
            // folder are gone.
            Assert.True(Ui.Until(() => Store.Read("P-LOAD-OVER") == null && !Directory.Exists(photos)));
            Assert.Equal(new[] { "Virtual Camera" }, form.DeviceList);
            Assert.Equal("1", Control<Label>("lb_status").Tag);
            var summary = Control<DataGridView>("dataGridView3").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["CruiseId"].Value == "CP-LOAD");
            // planNums counts both passengers of the voyage and passNums only the boarded one,
            // giving 2 and 1; the cells hold longs, hence 2L and 1L.
            Assert.Equal(2L, summary.Cells["planNums"].Value);
            Assert.Equal(1L, summary.Cells["passNums"].Value);
            // Card type 111 is the value preselected in the card type box after the load.
            Assert.Equal(111, Control<ComboBox>("cbb_cardType").SelectedValue);
            // The test also waits until the load has set RabbitMQHelper.ReDoFlag to 1.
            Assert.True(Ui.Until(() => RabbitMQHelper.ReDoFlag == 1));
        }

        [Fact]
        public void CameraIsPickedItsVideoRunsAndAPhotoIsTaken()
        {
            // A settings dialog with no camera chosen refuses OK with the choose-camera message.
            var none = new Fm_CamerSet();
            Ui.Answer(() => none.Show());
            Assert.Equal(new[] { "请选择摄像头" }, Ui.Answer(() => Priv.Call(none, "bt_ok_Click", null, EventArgs.Empty)));

            form.Show();
            StartCamera();
            Ui.Answer(() => Priv.Call(form, "bt_trigger_Click", null, EventArgs.Empty));
            // After the trigger, pictureBox1 holds an image 640 pixels wide.
            Assert.Equal(640, Control<PictureBox>("pictureBox1").Image.Width);
        }

        [Fact]
        public void CardOnTheReaderIsShownCheckedAndReleasedWithPhotos()
        {
            var voyage = Store.Voyage("CP-CARD");
            Store.Create(Store.Passenger("P-CARD", "王芳", "310101199001011234", voyage));
            form.Show();
            // Once the file appears, the window reads it as the card on the reader and lists the
            // passenger with that number; the name, address and two validity lines are checked
            // below.
            File.WriteAllLines(CardFile, new[] { "王芳", "男", "汉", "1990-01-01", "上海市黄浦区中山东一路1号", "310101199001011234", "上海市公安局黄浦分局", "2020-01-01", "2040-01-01", "05.01-20200101-0001" });
            Assert.True(Ui.Until(() => Grid.Rows.Count == 1 && (string)Grid.Rows[0].Cells["证件号"].Value == "310101199001011234"));
            Assert.Equal("王芳", Control<Label>("lblName").Text);
            // The valid-date label joins the from and to dates with a hyphen.
            Assert.Equal("2020-01-01-2040-01-01", Control<Label>("lblValidDate").Text);

            // A check before the camera runs is refused; after StartCamera, both check and release
            // go through with no message.
            Assert.Equal(new[] { "请先连接相机！" }, ClickPassenger("btCheck"));
            StartCamera();
            Assert.Empty(ClickPassenger("btCheck"));
            Assert.Empty(ClickPassenger("btPass"));
            // The release is written in the background, so the test polls for board status.
            Assert.True(Ui.Until(() => Store.Read("P-CARD").status == "board"));
            var boarded = Store.Read("P-CARD");
            // sendFlag 1 is the offline value, matching a window with no MQ connection; the
            // address comes from the card.
            Assert.Equal(1, boarded.sendFlag);
            Assert.Equal("admin", boarded.checkinId);
            Assert.Equal("上海市黄浦区中山东一路1号", boarded.address);
            Assert.True(File.Exists(boarded.sceneImgUrl));
            Assert.True(File.Exists(boarded.certImgUrl));
            // The stored card image is 102 pixels wide.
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
            // Release stays disabled until the passenger is checked, and clicking it now starts no
            // background task.
            Assert.False(((DataGridViewDisableButtonCell)Grid.Rows[0].Cells["btPass"]).Enabled);
            ClickPassenger("btPass");
            Assert.Empty(Priv.Get<HashSet<System.Threading.Tasks.Task>>(form, "taskHs"));
            ClickPassenger("btCheck");
            // A passport release asks for an age group, and choosing child stores ageType 1.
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
            // Cancel asks for confirmation. The passenger then goes back to noboarding, sendFlag
            // stays 1, and the scene photo is deleted in the background.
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
            // The summary row is found by CruiseId rather than by position, since other voyages
            // may be listed too.
            int row = summary.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["CruiseId"].Value == "CP-UNV").Index;
            int col = summary.Columns["btCruise1"].Index;
            summary.CurrentCell = summary[col, row];
            DataTable listed = null;
            Ui.Answer(() => Priv.Call(form, "DataGridView3_CellClick", summary, new DataGridViewCellEventArgs(col, row)), onDialog: dialog =>
            {
                // The dialog's grid is bound to a DataTable of the unboarded passengers, and
                // closing the dialog lets the click return.
                listed = (DataTable)Priv.Get<DataGridView>(dialog, "dataGridView1").DataSource;
                dialog.Close();
            });
            // The ordinal sort makes the check independent of the order in which the dialog lists
            // the names.
            Assert.Equal(new[] { "张三", "李四" }, listed.Rows.Cast<DataRow>().Select(r => (string)r["姓名"]).OrderBy(n => n, StringComparer.Ordinal));
        }

        /// <summary>
        /// A manifest as ExcelHelper reads it: a title row, a header row, then 25 fields and their
        /// salted MD5 a passenger.
        /// </summary>
        static string Manifest(string name, params string[][] rows)
        {
            var book = new HSSFWorkbook();
            var sheet = book.CreateSheet("旅客");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("旅客名单");
            var header = sheet.CreateRow(1);
            // The header has one cell per field plus MD5: for 25 fields, F0 to F24 and MD5 in
            // column 25.
            for (int i = 0; i < rows[0].Length + 1; i++)
                header.CreateCell(i).SetCellValue(i < rows[0].Length ? "F" + i : "MD5");
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r + 2);
                for (int i = 0; i < rows[r].Length; i++)
                    row.CreateCell(i).SetCellValue(rows[r][i]);
                // The hash covers the fields joined with no separator plus a fixed suffix, written
                // as lower-case hex, so changing any field afterwards breaks it.
                var hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(string.Concat(rows[r]) + "MsgAuthentication"));
                row.CreateCell(rows[r].Length).SetCellValue(string.Concat(hash.Select(b => b.ToString("x2"))));
            }
            var path = Path.Combine(Store.Root, name);
            using (var file = File.Create(path))
                book.Write(file);
            return path;
        }

        static string[] ManifestRow(string id, string certNumber, string voyageId = "CP-XLS")
        {
            // Builds 25 fields with departure yesterday and arrival three days ahead, so Search
            // finds the imported passenger; an empty voyageId triggers the missing-voyage error.
            return new[] { id, "Anna Lee", "2", "414", certNumber, "US", "美国", "noboarding", "1", "T9", Store.Port, voyageId, "035", "036", "C9", "R9",
                DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd HH:mm"), "underway", "4", DateTime.Today.AddDays(3).ToString("yyyy-MM-dd HH:mm"), "星光号", "Star", "吴淞口", "济州", "日韩线" };
        }

        List<string> Import(string path)
        {
            // The import handler gets the path both through the private pathStr field and through
            // the text box.
            Priv.Set(form, "pathStr", path);
            Control<TextBox>("txt_path").Text = path;
            return Ui.Answer(() => Priv.Call(form, "bt_import_Click", null, EventArgs.Empty));
        }

        [Fact]
        public void ExcelManifestIsImportedOnceAndFaultyFilesAreRefused()
        {
            var manifest = Manifest("manifest.xls", ManifestRow("P-XLS-1", "XLS00001"), ManifestRow("P-XLS-2", "XLS00002"));
            // Two data rows give a count of 2, and importing the same file again is refused as
            // already uploaded.
            Assert.Equal(new[] { "excel导入成功,本次共计：2条数据。" }, Import(manifest));
            Assert.Equal("US", Store.Read("P-XLS-1").countryId);
            Search("XLS00001");
            Assert.Equal("美国", Grid.Rows[0].Cells["国籍"].Value);
            Assert.Equal(new[] { "已经上传，无需再次导入！" }, Import(manifest));

            var badHash = Manifest("bad-md5.xls", ManifestRow("P-XLS-3", "XLS00003"));
            HSSFWorkbook book;
            using (var file = File.OpenRead(badHash))
                book = new HSSFWorkbook(file);
            // A field is changed after its hash was written. The first data row has sheet index 2,
            // which the message reports as row 3.
            book.GetSheetAt(0).GetRow(2).GetCell(1).SetCellValue("Tampered");
            using (var file = File.Create(badHash))
                book.Write(file);
            Assert.Equal(new[] { "excel导入失败，第3行，MD5值校验失败！无法导入" }, Import(badHash));
            Assert.Equal(new[] { "excel导入失败，excel中存在字段【航次Id】为空的值,请联系数据提供方！" }, Import(Manifest("no-voyage.xls", ManifestRow("P-XLS-4", "XLS00004", ""))));
            // Taking 24 fields puts the MD5 in column 24 and leaves one field short, which is
            // refused as incomplete.
            Assert.Equal(new[] { "excel导入失败，传入excel中字段不齐全，无法导入，请检查！" }, Import(Manifest("narrow.xls", ManifestRow("P-XLS-5", "XLS00005").Take(24).ToArray())));
            // The tampered file stored nothing of its row.
            Assert.Null(Store.Read("P-XLS-3"));
        }

        [Fact]
        public void PassengerSearchPagesFiltersAnswersEnterAndResets()
        {
            var voyage = Store.Voyage("CP-FORM");
            // Twelve passengers: the last one a passport (414), the rest type 111. At 10 rows a
            // page that makes two pages, the second holding 2 rows that start at number 11.
            Store.Create(Enumerable.Range(1, 12).Select(i => Store.Passenger("P-FORM-" + i, "表单" + i, "FORM" + i.ToString("D4"), voyage, certType: i == 12 ? 414 : 111)).ToArray());
            form.Show();
            var pageInfo = Control<Label>("lbl_pageInfo");
            Control<TextBox>("tb_cdt").Text = "FORM";
            // Card type 0 lists all types.
            Control<ComboBox>("cbb_cardType").SelectedValue = 0;
            Priv.Call(form, "btSearch_Click", null, EventArgs.Empty);
            Assert.True(Ui.Until(() => pageInfo.Text == "页码:1/2" && Grid.Rows.Count == 10));
            Priv.Call(form, "bt_next_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "页码:2/2", "11" }, new[] { pageInfo.Text, Grid.Rows[0].Cells["序号"].Value.ToString() });
            Priv.Call(form, "bt_first_Click", null, EventArgs.Empty);
            Assert.Equal(10, Grid.Rows.Count);
            Priv.Call(form, "bt_last_Click", null, EventArgs.Empty);
            Assert.Equal(2, Grid.Rows.Count);
            Priv.Call(form, "bt_prev_Click", null, EventArgs.Empty);
            Assert.Equal("页码:1/2", pageInfo.Text);

            Control<TextBox>("txt_passengerName").Text = "表单1";
            // Among these passengers only number 12 has type 414, so adding the name filter leaves
            // that single row.
            Control<ComboBox>("cbb_cardType").SelectedValue = 414;
            Priv.Call(form, "btSearch_Click", null, EventArgs.Empty);
            Assert.True(Ui.Until(() => Grid.Rows.Count == 1 && (string)Grid.Rows[0].Cells["证件号"].Value == "FORM0012"));

            Priv.Call(form, "bt_reset_Click", null, EventArgs.Empty);
            // Reset unbinds the grid. Enter (character 13) in tb_cdt then runs the search the way
            // the button does.
            Assert.Null(Grid.DataSource);
            Control<TextBox>("tb_cdt").Text = "FORM0005";
            Priv.Call(form, "tb_cdt_KeyPress", Control<TextBox>("tb_cdt"), new KeyPressEventArgs((char)13));
            Assert.True(Ui.Until(() => Grid.Rows.Count == 1 && (string)Grid.Rows[0].Cells["证件号"].Value == "FORM0005"));
        }

        [Fact]
        public void VoyageInspectionEndsAfterTheCountPromptAndTheServiceCheckThenIsCancelled()
        {
            // This voyage id is one the service accepts for this port in CheckCPillegal, so ending
            // the inspection passes the service check.
            var voyage = Store.Voyage("CP2026001", "查验号");
            Store.Create(Store.Passenger("P-END-1", "孔一", "END00001", voyage, status: "board"), Store.Passenger("P-END-2", "曹二", "END00002", voyage));
            form.Show();
            Control<TextBox>("txt_curiseName").Text = "查验号";
            Priv.Call(form, "bt_SearchCruise_Click", null, EventArgs.Empty);
            var voyages = Control<DataGridView>("dataGridView2");
            Assert.Equal("未发航", voyages.Rows[0].Cells["状态"].Value);
            // Clicks a cell in row 0 of the voyage grid and waits inside Ui.Answer until every
            // task in taskHs is complete, so messages raised by the background part are collected
            // as well.
            Func<string, List<string>> click = column =>
            {
                int col = voyages.Columns[column].Index;
                voyages.CurrentCell = voyages[col, 0];
                return Ui.Answer(() =>
                {
                    Priv.Call(form, "DataGridView2_CellClick", voyages, new DataGridViewCellEventArgs(col, 0));
                    Ui.Until(() => (Priv.Get<HashSet<System.Threading.Tasks.Task>>(form, "taskHs")).All(t => t.IsCompleted));
                });
            };
            // One of the two passengers is still unboarded, so the prompt counts 1 before the
            // success message; afterwards the voyage is marked passed and shows as departed.
            Assert.Equal(new[] { "还剩下1位乘客未登船，是否确定查验结束？", "成功发航！" }, click("btCruise"));
            Assert.True(new CommonBll().CkCPIsPass("CP2026001", Store.Port));
            Assert.Equal("已发航", voyages.Rows[0].Cells["状态"].Value);

            // Cancelling asks for confirmation and clears the passed mark.
            Assert.Equal(new[] { "是否确定取消？" }, click("btCruiseCancel"));
            Assert.False(new CommonBll().CkCPIsPass("CP2026001", Store.Port));
        }
    }
}
