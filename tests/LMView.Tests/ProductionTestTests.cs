/*
 * Drives the production-test module through its forms and checks the results both in the
 * PostgreSQL tables and on the LoggerSim device. The Station fixture is built once for the class:
 * it starts the logger server, redirects the program's appSettings to it, points the job-card
 * paths at a temporary folder and shows the main window. Each test's constructor empties the unit
 * tables, releases the lock and reconnects if needed, and each test's Dispose closes leftover
 * forms and ramp files. Tests open the module through the menu and its password dialog, enter a
 * unit and press buttons. Meanwhile Dialogs hands every modal dialog that appears to the next
 * queued step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Internal;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using com.dalrodor.databaseutil;
using com.dalrodor.lmview;
using Xunit;

namespace LMView.Tests
{
    /// <summary>
    /// The production-test module, opened from the main window's Production Test entry, against
    /// PostgreSQL (LMVIEW_DB as .ci/run sets it, else the program's LMView.exe.config) and the
    /// stand-in logger on a free port. Each test starts from empty unit tables.
    /// </summary>
    public class ProductionTestTests : IClassFixture<ProductionTestTests.Station>, IDisposable
    {
        /// <summary>
        /// Typed into the password dialog that guards the module's menu entry.
        /// </summary>
        const string Password = "<DEFAULT_PASSWORD>";
        /// <summary>
        /// Two-digit week of the current date, with weeks starting on Monday and week 1 being the
        /// first with four days in the year; for example week 7 gives "07". With the two-digit Year
        /// it forms the start of the final serials the tests expect.
        /// </summary>
        static readonly string Week = CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(DateTime.Now, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday).ToString("00");
        static readonly string Year = DateTime.Now.ToString("yy");

        /// <summary>
        /// Taken from the shared Station in the constructor, so every test works with the same
        /// logger, window and folder.
        /// </summary>
        readonly LoggerSim.LoggerDevice device;
        readonly global::LMView.LMView window;
        readonly string jobcardFolder;
        /// <summary>
        /// Text of each dialog answered through Answer or AnswerUntil, in the order they came, for
        /// checks on what the user was told.
        /// </summary>
        readonly List<string> messages = new List<string>();

        /// <summary>
        /// The test station all tests share: the stand-in logger, its clock 600 times as fast, and
        /// the main window online with it; the program's settings point at both.
        /// </summary>
        public class Station : IDisposable
        {
            /// <summary>
            /// Exposed so tests can read back what the program wrote to the logger, such as its
            /// product code and serial number.
            /// </summary>
            public readonly LoggerSim.LoggerDevice Device = new LoggerSim.LoggerDevice(600);
            public readonly LoggerSim.Server Logger;
            public readonly global::LMView.LMView Window;
            /// <summary>
            /// A GUID in the name keeps each run's folder apart; Dispose deletes it with all its
            /// contents.
            /// </summary>
            public readonly string JobcardFolder = Path.Combine(Path.GetTempPath(), "lmview-jobcard-" + Guid.NewGuid().ToString("N"));

            public Station()
            {
                // Port 0 is passed and the port actually used is read back through Logger.Port,
                // which the settings and modbus below take.
                Logger = new LoggerSim.Server(Device, 0);
                Logger.Start();
                // Installed before the window is built, so anything the window reads from
                // appSettings already sees the logger port.
                ProgramSettings.Install(Logger.Port);
                modbus.LoggerHost = "127.0.0.1";
                modbus.LoggerPort = Logger.Port;
                string programFolder = Path.GetDirectoryName(typeof(global::LMView.LMView).Assembly.Location);
                JobCardConstants.XmlFilePath = Path.Combine(programFolder, "LmFactory.xml");
                JobCardConstants.CsvFilePath = JobcardFolder + "/";
                // The ramp test writes its .lm file into this subfolder, and each test's Dispose
                // empties it.
                Directory.CreateDirectory(Path.Combine(JobcardFolder, "RampTest"));
                Window = new global::LMView.LMView();
                Window.Show();
                // One pass of the message loop lets the shown window finish its start-up before
                // the first test runs.
                Application.DoEvents();
            }

            /// <summary>
            /// The window goes first, then the wait of up to 5 s for its data thread, so that
            /// thread is no longer running when the server stops. The settings and the temporary
            /// folder are removed last.
            /// </summary>
            public void Dispose()
            {
                Window.Close();
                Window.Dispose();
                if (Window.littleMasterMain.currentDataThread != null)
                    Window.littleMasterMain.currentDataThread.Join(5000);
                Logger.Stop();
                ProgramSettings.Remove();
                Directory.Delete(JobcardFolder, true);
            }
        }

        public ProductionTestTests(Station station)
        {
            device = station.Device;
            window = station.Window;
            jobcardFolder = station.JobcardFolder;
            // lmview_id_mapping is emptied last; the other tables hold rows keyed by its
            // lmview_test_record_id. Sql fails the test if any delete returns -1.
            foreach (string table in new[] { "lmview_testing_defects", "lmview_ramp_test_record", "lmview_final_mei", "lmview_test_record", "lmview_id_mapping" })
                Sql("DELETE FROM " + table);
            // Opening the module sets lock row 1, as the first test checks, so the lock is
            // released before every test.
            Sql("UPDATE lmview_lock SET lock_flag = false");
            // Reconnects only when an earlier test left the window without a device.
            if (window.littleMasterMain.littleMasterDevice == null)
                window.ConnectDevice();
            Assert.NotNull(window.littleMasterMain.littleMasterDevice);
        }

        public void Dispose()
        {
            // ToList copies the list first, because closing forms changes Application.OpenForms
            // while it is being walked.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                if (form != window)
                    form.Close();
            // Leaves the folder empty so the next ramp test finds exactly one .lm file.
            foreach (string file in Directory.GetFiles(Path.Combine(jobcardFolder, "RampTest")))
                File.Delete(file);
        }

        [Fact]
        public void ModuleListsTheUnitsWithoutFinalSerialAndHidesTheLockLabel()
        {
            // Two units, of which only the one with an empty final serial should be listed, below
            // the "Select" entry.
            Sql("INSERT INTO lmview_id_mapping (device_type, internal_serial_number, final_serial_number, scrap) VALUES ('403152', '05240001', '', false), ('403153', '05240002', '05240002', false)");

            LMJobCard_New module = OpenModule();

            Assert.Equal(new[] { "Select", "403152 - 05240001" }, Find<ListBox>(module, "listBox1").Items.Cast<object>().Select(i => i.ToString()));
            Assert.False(Find<Label>(module, "lblLocked").Visible);
            // The module has taken lock row 1 even though its lock label stays hidden.
            Assert.Equal(true, Scalar("SELECT lock_flag FROM lmview_lock WHERE lock_id = 1"));
        }

        [Fact]
        public void FireMeiWritesTheMeiAndSavesTheNewUnitAtTheJobCardStageAndRefusesAKnownUnit()
        {
            LMJobCard_New module = OpenModule();
            // Week "05", year "24" and code "0001" make the internal serial "05240001" that the
            // saved row must carry.
            EnterUnit(module, "btnTempWithoutDisplay", "05", "24", "0001");

            // An unknown unit gives one box on Submit; Fire MEI then asks two, answered OK and
            // then Yes.
            Dialogs(() => Click(module, "btnSubmit"), Answer("OK"));
            Dialogs(() => Click(module, "btnFireMei"), Answer("OK"), Answer("Yes"));

            DataRow unit = Rows("SELECT * FROM lmview_id_mapping").Single();
            Assert.Equal("403152", unit["device_type"]);
            Assert.Equal("05240001", unit["internal_serial_number"]);
            Assert.Equal("", unit["final_serial_number"]);
            DataRow record = Rows("SELECT * FROM lmview_test_record").Single();
            Assert.Equal(unit["lmview_test_record_id"], record["lmview_test_record_id"]);
            // A new unit is saved at stage 2 with rework 0, and the logger now holds product code
            // 200030.
            Assert.Equal(2, record["current_stage"]);
            Assert.Equal(0, record["rework_number"]);
            Assert.Equal("200030", device.ProductCode);
            Assert.True(Find<Button>(module, "btnJobCard").Enabled);

            // The same unit again: it exists, so Fire MEI stays off and nothing more is saved.
            Dialogs(() => Click(module, "btnSubmit"), Answer("Cancel"));
            Assert.False(Find<Button>(module, "btnFireMei").Enabled);
            Assert.Equal(1L, Scalar("SELECT count(*) FROM lmview_id_mapping"));
            Assert.Contains("Device already exists. Do you want to Continue testing ...", messages);
        }

        [Fact]
        public void SubmitLooksUpTheUnitAndOpensTheFormOfItsStage()
        {
            // Registered at stage 5 with rework 1; the module is expected to open JobcardRampTest
            // for it and show 1 as the trail count.
            AddUnit("05240003", 5, 1);
            LMJobCard_New module = OpenModule();
            EnterUnit(module, "btnTempWithoutDisplay", "05", "24", "0003");

            string shown = null;
            // After the OK box the stage form opens modally; the step reads its labels and closes
            // it, so that the Submit click can return.
            Dialogs(() => Click(module, "btnSubmit"), Answer("OK"), Step(form =>
            {
                shown = form.GetType().Name + " " + Find<Label>(form, "lblDeviceId").Text + " " + Find<Label>(form, "lblTrailCount").Text;
                form.Close();
            }));

            Assert.Equal("JobcardRampTest 403152 - 05240003 1", shown);
            Assert.Equal("1", Find<Label>(module, "lblTrailCount").Text);
            Assert.True(Find<Button>(module, "btnContinueTesting").Enabled);
        }

        [Fact]
        public void RampTestStartsOnTheLoggerThenDownloadsChecksTheEvenStepsSavesTheResultAndViewsTheFile()
        {
            int id = AddUnit("05240004", 5, 2);
            LMJobCard_New module = OpenModule();
            EnterUnit(module, "btnTempWithoutDisplay", "05", "24", "0004");

            Dialogs(() => Click(module, "btnSubmit"), Answer("OK"), Step(form =>
            {
                // Starting the ramp test shows three boxes, each answered OK.
                Dialogs(() => Click(form, "btnStartRampTest"), Answer("OK"), Answer("OK"), Answer("OK"));
                form.Close();
            }));

            DataRow ramp = Rows("SELECT * FROM lmview_ramp_test_record").Single();
            Assert.Equal(id, ramp["lmview_test_record_id"]);
            Assert.Equal(false, ramp["ramp_test_skip"]);
            // The saved start time lies about five minutes ahead of now; anything from 4 to 6
            // minutes ahead is accepted.
            Assert.InRange((DateTime)ramp["ramp_test_start_time"], DateTime.Now.AddMinutes(4), DateTime.Now.AddMinutes(6));
            // Starting the ramp test leaves the unit at stage 5; only the downloaded result moves
            // it on.
            Assert.Equal(5, Scalar("SELECT current_stage FROM lmview_test_record"));

            // The logger's clock runs 600 times as fast: its ten readings are stored within two
            // seconds. The saved times are moved to the past to match.
            Thread.Sleep(2500);
            Sql("UPDATE lmview_ramp_test_record SET ramp_test_start_time = ramp_test_start_time - interval '1 hour', ramp_test_stop_time = ramp_test_stop_time - interval '1 hour'");

            string result = null;
            Dialogs(() => Click(module, "btnContinueTesting"), Step(form =>
            {
                // AnswerUntil clicks OK on each box and stays at the head of the queue until the
                // box with exactly this text has been answered, however many boxes come before it.
                Dialogs(() => Click(form, "btnDownloadRampTest"), AnswerUntil("OK", "Ramp test sucessful.\nPlease remove device battery and reconnect device."));
                result = Find<TextBox>(form, "textBoxRampTestResult").Text + " " + Find<TextBox>(form, "textBoxNoErrorTempRampTest").Text;
                // No step is given, so any dialog opened by View Data fails the test; the file is
                // expected to open in the main window instead, whose title is checked below.
                Dialogs(() => Click(form, "btnViewData"));
                form.Close();
            }));

            ramp = Rows("SELECT * FROM lmview_ramp_test_record").Single();
            // The logger's ramp steps evenly, so the check passes and the unit moves to the 7-day test.
            Assert.Equal("Pass " + ramp["error_in_temp_measurement"], result);
            // result joins the shown pass text and the error count, compared with the error value
            // saved in the row.
            Assert.Equal(true, ramp["ramp_test_result"]);
            Assert.Equal(6, Scalar("SELECT current_stage FROM lmview_test_record"));
            // Single fails if the ramp test wrote no file or more than one.
            string file = Directory.GetFiles(Path.Combine(jobcardFolder, "RampTest"), "*.lm").Single();
            Assert.Equal("LMView - " + Path.GetFileName(file), window.Text);
        }

        [Fact]
        public void SetFinalMeiWritesTheNextFinalSerialToTheLoggerAndSavesIt()
        {
            // Another unit already holds sequence 0004 for this week and year, so the form should
            // propose 0005 next.
            Sql("INSERT INTO lmview_id_mapping (device_type, internal_serial_number, final_serial_number, scrap) VALUES ('403152', '05240004', '" + Week + Year + "0004', false)");
            int id = AddUnit("05240005", 7, 0);
            LMJobCard_New module = OpenModule();
            EnterUnit(module, "btnTempWithoutDisplay", "05", "24", "0005");

            string proposed = null;
            Dialogs(() => Click(module, "btnSubmit"), Answer("OK"), Step(form =>
            {
                // Read before anything is typed: the form pre-fills the week, the year and the
                // next sequence.
                proposed = Find<TextBox>(form, "txtWeek").Text + Find<TextBox>(form, "txtYear").Text + Find<TextBox>(form, "txtProductCode").Text;
                Find<TextBox>(form, "txtWorkOrderNumber").Text = "WO-17";
                Dialogs(() => Click(form, "btnSetFinalMEI"), Answer("OK"), Answer("OK"));
                form.Close();
            }));

            string serial = Week + Year + "0005";
            Assert.Equal(serial, proposed);
            Assert.Equal(serial, Scalar("SELECT final_serial_number FROM lmview_id_mapping WHERE lmview_test_record_id = " + id));
            DataRow mei = Rows("SELECT * FROM lmview_final_mei").Single();
            // Final MEI rows store the product code, " - " and the serial; for example "200010 - "
            // followed by the week, year and 0005.
            Assert.Equal("200010 - " + serial, mei["final_serial_number"]);
            Assert.Equal("WO-17", mei["workoder_number"]);
            Assert.Equal(id, mei["lmview_test_record_id"]);
            Assert.Equal(serial, device.SerialNumber);
            Assert.Equal("200010", device.ProductCode);
        }

        [Fact]
        public void ChangeFinalMeiWritesTheNewProductCodeToTheSameUnitAndSavesIt()
        {
            string serial = Week + Year + "0001";
            Sql("INSERT INTO lmview_id_mapping (device_type, internal_serial_number, final_serial_number, scrap) VALUES ('403152', '05240001', '" + serial + "', false)");
            // The largest id is the row just inserted, since each test starts from empty tables.
            int id = Convert.ToInt32(Scalar("SELECT max(lmview_test_record_id) FROM lmview_id_mapping"));
            Sql("INSERT INTO lmview_final_mei (final_serial_number, lmview_test_record_id, final_mei_datetime) VALUES ('200010 - " + serial + "', " + id + ", now())");
            // The connected logger carries that final MEI.
            device.Handle(new byte[] { 0x60 }.Concat(CommonFunctions.ToByteArray(CommonFunctions.CreateFinalMEI(CommonFunctions.ConvertStringToAsciiString("200010"), serial)).Skip(1)).ToArray());
            window.ConnectDevice();
            LMJobCard_New module = OpenModule();
            // The unit is entered by its internal serial; Change Final MEI opens it by its final one.
            EnterUnit(module, "btnTempWithoutDisplay", "05", "24", "0001");

            string preset = null;
            // A unit that already has a final serial gives two boxes before the change form opens.
            Dialogs(() => Click(module, "btnSubmit"), Answer("OK"), Answer("OK"), Step(form =>
            {
                ComboBox memory = Find<ComboBox>(form, "cmbMemory");
                preset = memory.SelectedItem.ToString();
                // The preset is 8000 for product 200010; choosing 16000 leads to product code
                // 200020, while the serial stays the same.
                memory.SelectedItem = "16000";
                Dialogs(() => Click(form, "btnSetFinalMEI"), Answer("OK"), Answer("OK"));
                form.Close();
            }));

            Assert.Equal("8000", preset);
            // The first final-MEI row is kept and a second one is added, while the id mapping
            // keeps its serial.
            Assert.Equal(new object[] { "200010 - " + serial, "200020 - " + serial },
                Rows("SELECT final_serial_number FROM lmview_final_mei ORDER BY lmview_final_mei_id").Select(r => r[0]));
            Assert.Equal(serial, Scalar("SELECT final_serial_number FROM lmview_id_mapping WHERE lmview_test_record_id = " + id));
            Assert.Equal("200020", device.ProductCode);
            Assert.Equal(serial, device.SerialNumber);
        }

        [Fact]
        public void ScrapRecordsTheDefectAndScrapsTheUnitAtOnce()
        {
            AddUnit("05240007", 5, 0);
            LMJobCard_New module = OpenModule();
            EnterUnit(module, "btnTempWithoutDisplay", "05", "24", "0007");
            // Cancel keeps the stage form closed, so Scrap is pressed on the module itself.
            Dialogs(() => Click(module, "btnSubmit"), Answer("Cancel"));

            // Scrap opens the defect form, where the step ticks the first defect and submits; a
            // confirmation box follows.
            Dialogs(() => Click(module, "btnScrap"), Step(TickFirstDefect), Answer("OK"));

            Assert.Equal(true, Scalar("SELECT scrap FROM lmview_id_mapping"));
            // The defect row records stage 5, the stage the unit was at when scrapped.
            Assert.Equal(5, Scalar("SELECT current_stage FROM lmview_testing_defects"));
            Assert.Equal("Device scrapped.", messages.Last());
        }

        [Fact]
        public void RampTestSkipSavesASkippedRunAndMovesTheUnitToTheSevenDayTest()
        {
            AddUnit("05240008", 5, 0);
            LMJobCard_New module = OpenModule();
            EnterUnit(module, "btnTempWithoutDisplay", "05", "24", "0008");

            string next = null;
            Dialogs(() => Click(module, "btnSubmit"), Answer("OK"), Step(form =>
            {
                // Skip opens Day7Test as a nested modal form while the ramp form is still open;
                // the inner Dialogs handles it.
                Dialogs(() => Click(form, "btnRampTestSkip"), Step(day7 => { next = day7.GetType().Name; day7.Close(); }));
                form.Close();
            }));

            Assert.Equal("Day7Test", next);
            Assert.Equal(true, Scalar("SELECT ramp_test_skip FROM lmview_ramp_test_record"));
            Assert.Equal(6, Scalar("SELECT current_stage FROM lmview_test_record"));
        }

        [Fact]
        public void DatabaseRunsTheAccessStyleSqlOfTheAdoClasses()
        {
            int id = AddUnit("05240009", 5, 0);
            Sql("INSERT INTO lmview_ramp_test_record (lmview_test_record_id, ramp_test_start_time, ramp_test_stop_time) VALUES (" + id + ", now(), now())");
            // en-GB makes ToShortDateString write the day before the month, and the database layer
            // must read it that way to find the row. The original culture is restored in finally
            // even if the query throws.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            DataTable rows;
            try
            {
                // As RampTestRecordADO asks for a period: #date# literals in the current culture,
                // two tables sharing lmview_test_record_id.
                rows = Db().GetDataTable("SELECT * FROM lmview_ramp_test_record INNER JOIN lmview_id_mapping ON lmview_ramp_test_record.lmview_test_record_id = lmview_id_mapping.lmview_test_record_id WHERE ramp_test_start_time BETWEEN #"
                    + DateTime.Today.AddDays(-1).ToShortDateString() + "# AND #" + DateTime.Today.AddDays(1).ToShortDateString() + "# AND ramp_test_skip = FALSE;", new SortedList());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            DataRow row = rows.Rows.Cast<DataRow>().Single();
            // Columns of the same name from both tables come back qualified by table name, and no
            // bare lmview_test_record_id column exists.
            Assert.Equal(id, (int)row["lmview_ramp_test_record.lmview_test_record_id"]);
            Assert.Equal(id, (int)row["lmview_id_mapping.lmview_test_record_id"]);
            Assert.Equal("403152", (string)row["device_type"]);
            Assert.False(rows.Columns.Contains("lmview_test_record_id"));
            // Writing a value shows the returned columns are not read-only.
            row["ramp_test_result"] = true;
            // A failing statement gives -1 instead of throwing.
            Assert.Equal(-1, Db().ExecuteSQL("UPDATE lmview_no_such_table SET x = 1", new SortedList()));
            // MAX over an empty table comes back as null, not DBNull.Value.
            Assert.Null(Db().ExecuteScalar("SELECT MAX(lmview_final_mei_id) from lmview_final_mei;", new SortedList()));
        }

        // Helpers -----------------------------------------------------------------------------

        LMJobCard_New OpenModule()
        {
            // The entry is searched among the drop-down items of every top-level menu, by name.
            ToolStripItem entry = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()).Single(i => i.Name == "productionTestMenuItem");
            // The entry first opens a password dialog; the step types the password into its only
            // TextBox and presses OK.
            Dialogs(() => entry.PerformClick(), Step(form =>
            {
                form.Controls.OfType<TextBox>().Single().Text = Password;
                ClickButton(form, "OK");
            }));
            // Single fails if the module did not open, or if an earlier one is still open.
            return Application.OpenForms.OfType<LMJobCard_New>().Single();
        }

        static void EnterUnit(Form module, string deviceButton, string week, string year, string code)
        {
            Click(module, deviceButton);
            Find<TextBox>(module, "txtYear").Text = year;
            Find<TextBox>(module, "txtWeek").Text = week;
            Find<TextBox>(module, "txtProductCode").Text = code;
        }

        /// <summary>A unit registered earlier: its id mapping and test record.</summary>
        static int AddUnit(string internalSerial, int stage, int rework)
        {
            // Inserted with an empty final serial and not scrapped; the generated id is read back
            // as the largest one.
            Sql("INSERT INTO lmview_id_mapping (device_type, internal_serial_number, final_serial_number, scrap) VALUES ('403152', '" + internalSerial + "', '', false)");
            int id = Convert.ToInt32(Scalar("SELECT max(lmview_test_record_id) FROM lmview_id_mapping"));
            // Columns are filled by position: id, stage, rework number.
            Sql("INSERT INTO lmview_test_record VALUES (" + id + ", " + stage + ", " + rework + ")");
            return id;
        }

        static Database Db()
        {
            // Set once from the program's config file, using the connection string named LMView,
            // so later calls skip reading the file.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("LMVIEW_DB")))
                Environment.SetEnvironmentVariable("LMVIEW_DB", XDocument.Load(typeof(global::LMView.LMView).Assembly.Location + ".config")
                    .Descendants("connectionStrings").Elements("add").Single(e => (string)e.Attribute("name") == "LMView").Attribute("connectionString").Value);
            return AppDatabase.GetInstance();
        }

        static void Sql(string sql)
        {
            // ExecuteSQL reports failure as -1 rather than throwing, so any failing setup
            // statement fails the test here.
            Assert.NotEqual(-1, Db().ExecuteSQL(sql, new SortedList()));
        }

        static object Scalar(string sql)
        {
            return Db().ExecuteScalar(sql, new SortedList());
        }

        static IEnumerable<DataRow> Rows(string sql)
        {
            return Db().GetDataTable(sql, new SortedList()).Rows.Cast<DataRow>();
        }

        static T Find<T>(Control form, string name) where T : Control
        {
            // Searches all nested controls; Single fails when the name is missing or used twice.
            return (T)form.Controls.Find(name, true).Single();
        }

        static void Click(Control form, string name)
        {
            Find<Button>(form, name).PerformClick();
        }

        static void ClickButton(Form form, string text)
        {
            // Mnemonic markers are removed, so "&OK" matches "OK"; nested controls are searched
            // and the first match wins.
            Button button = All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == text);
            button.PerformClick();
        }

        static IEnumerable<Control> All(Control parent)
        {
            // Depth-first, each parent before its children.
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                    yield return d;
            }
        }

        /// <summary>The text of a message box, or the labels of any other dialog.</summary>
        static string MessageOf(Form form)
        {
            // MyMessageBox keeps its text in a private msgbox_text field, read here by reflection.
            // Other forms fall back to an lblMessage label, then to the window title.
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (text != null)
                return (string)text.GetValue(form);
            Control message = form.Controls.Find("lblMessage", true).FirstOrDefault();
            return message != null ? message.Text : form.Text;
        }

        /// <summary>Answers one dialog with this button.</summary>
        Func<Form, bool> Answer(string button)
        {
            // Returns true, so Dialogs drops this step after a single dialog.
            return form => { messages.Add(MessageOf(form)); ClickButton(form, button); return true; };
        }

        /// <summary>Answers every dialog with this button, up to and including the one saying last.</summary>
        Func<Form, bool> AnswerUntil(string button, string last)
        {
            // The message is read again after the click; only a match with last ends the step.
            return form => { messages.Add(MessageOf(form)); ClickButton(form, button); return MessageOf(form) == last; };
        }

        static Func<Form, bool> Step(Action<Form> step)
        {
            return form => { step(form); return true; };
        }

        static void TickFirstDefect(Form form)
        {
            Find<CheckedListBox>(form, "chkboxDefects").SetItemChecked(0, true);
            Click(form, "btnSubmit");
        }

        /// <summary>
        /// Nesting depth of Dialogs calls. Each call's timer acts only while that call is the
        /// innermost, so an outer call never takes a dialog meant for a step's inner Dialogs.
        /// </summary>
        static int level;

        /// <summary>
        /// Runs the action; each modal dialog that opens meanwhile goes to the next step, which
        /// answers it. A step may itself run Dialogs on the dialog it was given.
        /// </summary>
        static void Dialogs(Action action, params Func<Form, bool>[] steps)
        {
            Queue<Func<Form, bool>> queue = new Queue<Func<Form, bool>>(steps);
            // Forms already open are never treated as dialogs of this action; each handled dialog
            // is added too, so no dialog is handled twice.
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            Exception failure = null;
            int mine = ++level;
            // The WinForms timer ticks on the UI thread through the modal dialog's message loop,
            // which keeps running while action waits inside ShowDialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                if (level != mine)
                    return;
                // LastOrDefault takes the newest visible modal form not handled yet.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !before.Contains(f));
                if (dialog == null)
                    return;
                before.Add(dialog);
                // Only peeked: the step's result decides whether it is removed.
                Func<Form, bool> step = queue.Count > 0 ? queue.Peek() : null;
                // BeginInvoke runs the step after the tick has returned, from the dialog's message
                // loop, so a step may open further dialogs and wait on them.
                dialog.BeginInvoke((MethodInvoker)delegate
                {
                    try
                    {
                        // A dialog with no step left fails the test and names its message.
                        if (step == null)
                            throw new InvalidOperationException("Unexpected dialog: " + MessageOf(dialog));
                        if (step(dialog))
                            queue.Dequeue();
                    }
                    catch (Exception e)
                    {
                        // Only the first failure is kept; closing the dialog lets the action
                        // return so the failure can be thrown.
                        failure = failure ?? e;
                        dialog.Close();
                    }
                });
            };
            timer.Start();
            // A dialog nothing answers would hang the run: after 60 s the open dialogs are closed
            // and the test fails.
            System.Threading.Timer watchdog = new System.Threading.Timer(delegate
            {
                // Runs on a pool thread, first after 60 s and then every 5 s, so forms are closed
                // through BeginInvoke on their own thread.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    failure = failure ?? new TimeoutException("Dialog left open: " + open.GetType().Name + " " + MessageOf(open));
                    open.BeginInvoke((MethodInvoker)open.Close);
                }
            }, null, 60000, 5000);
            try
            {
                action();
            }
            finally
            {
                // Both timers stop before level drops, so an outer call's timer resumes only
                // afterwards.
                watchdog.Dispose();
                timer.Stop();
                timer.Dispose();
                level--;
            }
            // The first error from a dialog is thrown after cleanup, kept as the inner exception.
            if (failure != null)
                throw new Exception("In a dialog: " + failure.Message, failure);
            // A step left over means an expected dialog never appeared.
            Assert.Empty(queue);
        }

        /// <summary>
        /// The program's settings as LMView.exe.config gives them, with the logger on the given
        /// port: the test runner's own config file is the one the process reads.
        /// </summary>
        class ProgramSettings : IInternalConfigSystem
        {
            /// <summary>
            /// The config system in place before Install; it answers every section except
            /// appSettings.
            /// </summary>
            readonly IInternalConfigSystem inner;
            readonly NameValueCollection appSettings = new NameValueCollection();

            ProgramSettings(IInternalConfigSystem inner)
            {
                this.inner = inner;
            }

            /// <summary>
            /// The static field holding ConfigurationManager's config system goes by either name,
            /// so both are tried.
            /// </summary>
            static readonly FieldInfo field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)
                ?? typeof(ConfigurationManager).GetField("s_configSystem", BindingFlags.NonPublic | BindingFlags.Static);

            public static void Install(int loggerPort)
            {
                // Reading AppSettings first makes ConfigurationManager set up its config system,
                // so the field holds one to wrap.
                NameValueCollection loaded = ConfigurationManager.AppSettings;
                IInternalConfigSystem current = (IInternalConfigSystem)field.GetValue(null);
                // An installed instance is reused, so a second Install does not wrap
                // ProgramSettings in itself and Remove still restores the original.
                ProgramSettings settings = current as ProgramSettings ?? new ProgramSettings(current);
                // Keys copied from LMView.exe.config; LOGGER_HOST and LOGGER_PORT then overwrite
                // any values from the file.
                foreach (XElement add in XDocument.Load(typeof(global::LMView.LMView).Assembly.Location + ".config").Descendants("appSettings").Elements("add"))
                    settings.appSettings[(string)add.Attribute("key")] = (string)add.Attribute("value");
                settings.appSettings["LOGGER_HOST"] = "127.0.0.1";
                settings.appSettings["LOGGER_PORT"] = loggerPort.ToString();
                field.SetValue(null, settings);
            }

            public static void Remove()
            {
                // Restores the original only when ProgramSettings is the one installed.
                ProgramSettings settings = field.GetValue(null) as ProgramSettings;
                if (settings != null)
                    field.SetValue(null, settings.inner);
            }

            public object GetSection(string configKey)
            {
                // appSettings comes from the collection built in Install; every other section
                // comes from the original system.
                return configKey == "appSettings" ? appSettings : inner.GetSection(configKey);
            }

            public void RefreshConfig(string sectionName)
            {
                inner.RefreshConfig(sectionName);
            }

            public bool SupportsUserConfig
            {
                get { return inner.SupportsUserConfig; }
            }
        }
    }
}
