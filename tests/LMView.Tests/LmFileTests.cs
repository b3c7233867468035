/*
 * Builds two .lm files once per test class by setting up batches on a LoggerSim server and
 * downloading them through the main window. Each test then opens a file offline and runs one menu
 * job on it: open, graph, PDF, HTML, CSV, edit, analysis or password change. Window points the
 * static modbus host and port at a port with no listener, opens the file via File > Open, and
 * restores the old values on Dispose. Answers runs on a Windows Forms timer that keeps firing
 * inside modal loops, answering message boxes, file dialogs and registered windows. Because of
 * that, files must be queued and handlers registered before the menu click that opens them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Xunit;
using ZedGraph;

namespace LMView.Tests
{
    /// <summary>
    /// The jobs on a downloaded .lm file, each from the main window's menu: the file is made once
    /// by the stand-in logger (stubs/LoggerSim) and the window's download, then opened offline.
    /// </summary>
    public class LmFileTests : IClassFixture<LmFileTests.Downloaded>
    {
        /// <summary>
        /// The fixture is made once for the class, so the tests share its files. Tests write their
        /// outputs under new names in the same folder and never change batch.lm.
        /// </summary>
        private readonly Downloaded lm;

        public LmFileTests(Downloaded lm)
        {
            this.lm = lm;
        }

        [Fact]
        public void OpenShowsTheDeviceAndTheFilesReadingsTagsSummaryAndBatch()
        {
            using (Answers answers = new Answers())
            using (Window main = new Window(answers, lm.File))
            {
                // The first control in the left panel of the window's only SplitContainer, which
                // must be the offline panel once a file is open.
                Control panel = main.W.Controls.OfType<SplitContainer>().Single().Panel1.Controls[0];
                Assert.IsType<OfflinePanel>(panel);
                List<string> fields = all(panel).OfType<TextBox>().Select(t => t.Text).ToList();
                // "00000001" is the same text that heads the CSV reading column; "Ann" is the
                // operator set in Downloaded.
                Assert.Contains("00000001", fields);
                Assert.Contains("Ann", fields);

                DataTable data = main.W.getLittleMasterTableModel();
                // 24 hours at 300 s is 288 intervals; counting both ends gives 289 readings.
                Assert.Equal(289, data.Rows.Count);
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    DateTime time = lm.Start.AddSeconds(i * Downloaded.Interval);
                    Assert.Equal(time, (DateTime)data.Rows[i][0]);
                    // A stored reading may be up to 0.11 below the sensor's value at that time and
                    // at most 0.01 above it.
                    Assert.InRange((double)data.Rows[i][1] - lm.Sensor.TemperatureAt(time), -0.11, 0.01);
                }

                // Alarm set and reset alternate, each at a reading with that reading's value.
                DataTable tags = main.Grid("dataGridViewTag");
                // At least one set and one reset, so the alternation check below covers both
                // kinds.
                Assert.True(tags.Rows.Count >= 2);
                for (int i = 0; i < tags.Rows.Count; i++)
                {
                    // Even tag rows must be "A" and odd rows "R", so the list must start with a
                    // set.
                    Assert.Equal(i % 2 == 0 ? "A" : "R", tags.Rows[i]["Tag Name"]);
                    // Single requires exactly one reading at the tag's time when both are written
                    // in DATE_AND_TIME_FORMAT.
                    DataRow reading = data.Rows.Cast<DataRow>().Single(r => ((DateTime)r[0]).ToString(Constants.DATE_AND_TIME_FORMAT) == (string)tags.Rows[i]["Date And Time"]);
                    // Column 2 holds the tag's value; passing it through GetFormatedValue before
                    // comparing matches how the reading itself is shown.
                    Assert.Equal((double)reading[1], double.Parse(Constants.GetFormatedValue(tags.Rows[i][2].ToString())));
                }

                List<double> values = data.Rows.Cast<DataRow>().Select(r => (double)r[1]).ToList();
                DataTable minMax = main.Grid("dataGridViewMinMax");
                // Rows 1 and 3 of the min/max grid hold the minimum and maximum as text in column
                // 1.
                Assert.Equal(values.Min(), double.Parse((string)minMax.Rows[1][1]));
                Assert.Equal(values.Max(), double.Parse((string)minMax.Rows[3][1]));
                // The MKT grid has one row per reading.
                Assert.Equal(289, main.Grid("dataGridViewMKT").Rows.Count);

                Dictionary<string, string> batch = main.Grid("dataGridViewBatch").Rows.Cast<DataRow>().ToDictionary(r => (string)r[0], r => r[1].ToString());
                Assert.Equal(lm.Start.ToString(Constants.DATE_AND_TIME_FORMAT), batch["Report start date and time"]);
                Assert.Equal(((DateTime)data.Rows[data.Rows.Count - 1][0]).ToString(Constants.DATE_AND_TIME_FORMAT), batch["Report stop date and time"]);
                // The store interval is Interval, 300 seconds.
                Assert.Equal("300", batch["Store interval (Seconds)"]);
                // The alarm limits 19 and 25 set in Downloaded are shown with one decimal.
                Assert.Equal(new[] { "19.0", "25.0" }, new[] { batch["Alarm low limit (C)"], batch["Alarm high limit (C)"] });
            }
        }

        [Fact]
        public void GraphShowsTheReadingsOverTheAlarmBandZoomsSavesAndTakesItsProperties()
        {
            // The PNG saved from the graph window; its path is queued only when the save dialog is
            // about to open.
            string png = Path.Combine(lm.Folder, "graph.png");
            int points = 0;
            BoxObj band = null;
            double span = 0, zoomedSpan = 0, rezoomedSpan = 0;
            string title = null;
            using (Answers answers = new Answers())
            using (Window main = new Window(answers, lm.File))
            {
                // The graph window is handled inside Answers, and results go into locals. The
                // assertions run after the window closes, because an exception inside the handler
                // is only rethrown when Answers is disposed.
                answers.On(f => f is LMGraph, f =>
                {
                    GraphPane pane = ((LMGraph)f).getChart().GraphPane;
                    points = pane.CurveList.Single().Points.Count;
                    band = pane.GraphObjList.OfType<BoxObj>().Single();
                    span = pane.XAxis.Scale.Max - pane.XAxis.Scale.Min;
                    // MenuStrip derives from ToolStrip, so it is excluded to find the graph
                    // toolbar.
                    ToolStrip tools = f.Controls.OfType<ToolStrip>().Single(t => !(t is MenuStrip));
                    // One zoom-in halves the X span, as the assertion on zoomedSpan checks.
                    tools.Items["zoomInBothAxisButton"].PerformClick();
                    zoomedSpan = pane.XAxis.Scale.Max - pane.XAxis.Scale.Min;
                    // After a zoom-out, zooming in starts again from the whole batch.
                    tools.Items["zoomOutBothAxisButton"].PerformClick();
                    tools.Items["zoomInBothAxisButton"].PerformClick();
                    rezoomedSpan = pane.XAxis.Scale.Max - pane.XAxis.Scale.Min;
                    // Queued just before the save click, so the file dialog that click opens takes
                    // this path.
                    answers.Files.Enqueue(png);
                    tools.Items["saveGraphButton"].PerformClick();
                    tools.Items["graphPropertiesButton"].PerformClick();
                    // The properties dialog is modeless, so it is found among the open forms while
                    // the handler keeps running.
                    Form properties = Application.OpenForms.Cast<Form>().Single(p => p.GetType().Name == "GraphProperties");
                    all(properties).OfType<TextBox>().Single(t => t.Name == "textBoxTitleText").Text = "Cold room";
                    all(properties).OfType<Button>().Single(b => b.Name == "btnOK").PerformClick();
                    title = pane.Title.Text;
                    // Closing the graph window lets the menu click return, and with it the test.
                    f.Close();
                });
                main.Click("graphMenuItem");
            }
            Assert.Equal(289, points);
            // A BoxObj's Y is its top in axis units and its height extends down: 25 - 6 = 19, so
            // the band covers the alarm limits 19 to 25.
            Assert.Equal(25, band.Location.Y);
            Assert.Equal(6, band.Location.Height);
            Assert.Equal(ZOrder.E_BehindCurves, band.ZOrder);
            // Compared to 6 decimal places, because the spans are OLE date values in days.
            Assert.Equal(span / 2, zoomedSpan, 6);
            Assert.Equal(span / 2, rezoomedSpan, 6);
            Assert.Equal("Cold room", title);
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(png))
                Assert.True(image.Width > 100);
        }

        [Fact]
        public void PdfReportHasTheFilesTablesMktAndGraphAndTheFooterOnEveryPage()
        {
            string pdf = Path.Combine(lm.Folder, "report.pdf");
            using (Answers answers = new Answers())
            using (Window main = new Window(answers, lm.File))
            {
                answers.Files.Enqueue(pdf);
                main.Click("pdfReportMenuItem");
                // The confirmation box is answered by Answers, which keeps its label text.
                Assert.Contains(answers.Texts, t => t.Contains("PDF File Created."));
            }
            PdfReader reader = new PdfReader(pdf);
            int pages = reader.NumberOfPages;
            List<string> all = new List<string>();
            for (int page = 1; page <= pages; page++)
            {
                // Page content streams are decoded as Windows-1252, and the text of each "(...)Tj"
                // show operator is collected in drawing order.
                string content = Encoding.GetEncoding(1252).GetString(reader.GetPageContent(page));
                List<string> texts = Regex.Matches(content, @"\((.*?)\)Tj").Cast<Match>().Select(m => m.Groups[1].Value.Trim()).ToList();
                // The first three texts on every page must be the footer "Page", n, "of N".
                Assert.Equal(new[] { "Page", page.ToString(), "of " + pages }, texts.Take(3));
                all.AddRange(texts);
            }
            reader.Close();
            Assert.Contains(lm.Start.ToString("dd-MMM-yyyy HH:mm:ss"), all);
            // The 300-second store interval written as hours:minutes:seconds.
            Assert.Contains("00:05:00", all);
            // The MKT of the readings in degrees C, as the summary table works it out.
            double mkt = double.Parse(all[all.IndexOf("MKT") + 1]);
            // Compared within 0.1 of the MKT the fixture works out from the rounded sensor
            // readings.
            Assert.InRange(mkt - lm.Mkt, -0.1, 0.1);
            Assert.Contains(lm.Start.ToString(Constants.DATE_AND_TIME_FORMAT), all);
            Assert.Contains("Data Graph", all);
        }

        [Fact]
        public void HtmlReportHasTheFilesTablesMktAndTheGraphImage()
        {
            string html = Path.Combine(lm.Folder, "report.html");
            string png = Path.ChangeExtension(html, ".png");
            int gridRows;
            using (Answers answers = new Answers())
            using (Window main = new Window(answers, lm.File))
            {
                // The readings and the tags between them, as the data grid shows them.
                gridRows = ((DataTable)((DataGrid)main.W.Controls.Find("dataGridLM", true)[0]).DataSource).Rows.Count;
                answers.Files.Enqueue(html);
                main.Click("htmlReportMenuItem");
            }
            string text = File.ReadAllText(html);
            Assert.Contains("<td>" + lm.Start.ToString("dd-MMM-yyyy HH:mm:ss") + "</td>", text);
            // Each grid row should give one right-aligned cell starting with a dd-dd-dddd date and
            // a space.
            Assert.Equal(gridRows, Regex.Matches(text, "<td align=\"right\">\\d\\d-\\d\\d-\\d{4} ").Count);
            // The MKT value is read from the markup that follows the "MKT : " label.
            double mkt = double.Parse(Regex.Match(text, "MKT : </body>\\s*&nbsp&nbsp&nbsp&nbsp\\s*<body><font color=red><b>([0-9.]+)<").Groups[1].Value);
            Assert.InRange(mkt - lm.Mkt, -0.1, 0.1);
            // The image sits next to the HTML file, has the same name with .png, and is referenced
            // by a relative path.
            Assert.Contains("<img src=\".\\" + Path.GetFileName(png) + "\"", text);
            Assert.True(File.Exists(png));
        }

        [Fact]
        public void CsvExportHasTheBatchTheReadingsAndTheSummary()
        {
            string csv = Path.Combine(lm.Folder, "report.csv");
            using (Answers answers = new Answers())
            using (Window main = new Window(answers, lm.File))
            {
                answers.Files.Enqueue(csv);
                main.Click("csvExportMenuItem");
                Assert.Contains(answers.Texts, t => t.Contains("csv File Created."));
            }
            List<string> lines = File.ReadAllLines(csv).ToList();
            // The fourth line of the export holds the batch start time.
            Assert.Equal("Report start date and time," + lm.Start.ToString(Constants.DATE_AND_TIME_FORMAT), lines[3]);
            // The data grid: the readings numbered, the tags between them.
            List<string> rows = lines.SkipWhile(l => l != "Sr.No, Date And Time, 00000001 Temperature (C), ").Skip(1).TakeWhile(l => l != "").ToList();
            Assert.StartsWith("1," + lm.Start.ToString(Constants.DATE_AND_TIME_FORMAT) + ",", rows[0]);
            // Rows not starting with "TAG," are the readings, 289 of them.
            Assert.Equal(289, rows.Count(r => !r.StartsWith("TAG,")));
            Assert.StartsWith("MKT,", lines.Last());
        }

        [Fact]
        public void EditedReadingIsSavedAsANewLmFileThatOpensWithIt()
        {
            string saved = Path.Combine(lm.Folder, "edited.lm");
            using (Answers answers = new Answers())
            using (Window main = new Window(answers, lm.File))
            {
                // Values and tags are copied before editing so they can be compared after the
                // saved file is reloaded.
                LMDevice opened = main.W.getLittleMasterFileData().getLMDevices().Single();
                List<double> values = opened.BatchData1.Select(r => r.TempValue).ToList();
                List<string> tags = opened.TaggedData.Select(t => t.GetDataType() + " " + t.DataTime + " " + t.TempValue).ToList();
                answers.On(f => f is UI.UpdateLMData, f =>
                {
                    DataGridView grid = all(f).OfType<DataGridView>().Single();
                    // Reading 2; 18.57 is 1856.99... hundredths.
                    grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "2").Cells[2].Value = "18.57";
                    // After a click on reading 2, text typed into reading 4, reached by the
                    // keyboard, is undone to reading 4's own value; a tag typed to 400, which the
                    // file cannot hold, is undone too.
                    Func<string, DataGridViewCell> cell = n => grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == n).Cells[2];
                    grid.CurrentCell = cell("2");
                    // OnCellClick is protected, so it is called by reflection to act as a click on
                    // reading 2's value cell (column 2).
                    typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(2, grid.CurrentCell.RowIndex) });
                    // Registered once: the first window captioned "Edit Data!!" that the typed
                    // edits bring up is closed.
                    answers.On(b => b.Text == "Edit Data!!", b => b.Close());
                    foreach (KeyValuePair<string, string> typed in new Dictionary<string, string> { { "4", "abc" }, { "TAG", "400" } })
                    {
                        grid.CurrentCell = cell(typed.Key);
                        // BeginEdit(true) selects the cell text, the editing control takes the
                        // typed text, and EndEdit commits it. That commit lets the grid's
                        // validation undo the value.
                        grid.BeginEdit(true);
                        grid.EditingControl.Text = typed.Value;
                        grid.EndEdit();
                    }
                    answers.Files.Enqueue(saved);
                    // Saving writes the queued file. The assertions below expect the main window
                    // to hold the saved file's data afterwards.
                    all(f).OfType<Button>().Single(b => b.Name == "btnSave").PerformClick();
                });
                main.Click("editDataMenuItem");

                LMDevice device = main.W.getLittleMasterFileData().getLMDevices().Single();
                // Table row 1 is reading 2; the main table shows 18.5 while the device data holds
                // 18.57.
                Assert.Equal(18.5, (double)main.W.getLittleMasterTableModel().Rows[1][1]);
                values[1] = 18.57;
                // The undone reading 4 keeps the value its cell shows.
                values[3] = Constants.GetFormatedValue(values[3]);
                Assert.Equal(values, device.BatchData1.Select(r => r.TempValue));
                // Editing a value does not move its time: reading 2 stays at Start plus 300 s.
                Assert.Equal(lm.Start.AddSeconds(Downloaded.Interval), device.BatchData1[1].DataTime);
                // The tags are unchanged, so the "400" typed into the tag row did not reach the
                // file.
                Assert.Equal(tags, device.TaggedData.Select(t => t.GetDataType() + " " + t.DataTime + " " + t.TempValue));
                // The batch start time and date format in the saved file are those of the
                // downloaded one.
                Assert.Equal(lm.Start.Ticks, device.BatchConfiguration.getStartTime());
                Assert.Equal("dd-MM-yyyy HH:mm:ss", device.BatchConfiguration.GetDateTimeFormat());

                // The same file in Fahrenheit: a reading edited in F is kept in C.
                string fahrenheit = Path.Combine(lm.Folder, "fahrenheit.lm");
                byte[] content = File.ReadAllBytes(lm.File);
                // Overwrites the byte after Constants.UNIT_OFFSET in a copy of the file, which the
                // assertion below expects to make the file open in Fahrenheit.
                content[Constants.UNIT_OFFSET + 1] = 0x0F;
                File.WriteAllBytes(fahrenheit, content);
                answers.Files.Enqueue(fahrenheit);
                // The open dialog takes the Fahrenheit copy queued just above.
                main.Click("openMenuItem");
                answers.On(f => f is UI.UpdateLMData, f =>
                {
                    DataGridView grid = all(f).OfType<DataGridView>().Single();
                    // Reading 3 is set to 77 F; (77 - 32) × 5 / 9 = 25 C.
                    grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "3").Cells[2].Value = "77";
                    answers.Files.Enqueue(Path.Combine(lm.Folder, "fahrenheit-edited.lm"));
                    all(f).OfType<Button>().Single(b => b.Name == "btnSave").PerformClick();
                });
                main.Click("editDataMenuItem");
                Assert.Equal('F', main.W.getLittleMasterFileData().getUnit());
                // BatchData1[2] is reading 3, stored as 25 C to two decimals while the file's unit
                // stays F.
                Assert.Equal(25, main.W.getLittleMasterFileData().getLMDevices().Single().BatchData1[2].TempValue, 2);
            }
        }

        [Fact]
        public void AnalysisShowsEachRunOfReadingsOutsideTheAlarmLimits()
        {
            DataTable periods = null;
            List<string> expected = new List<string>();
            using (Answers answers = new Answers())
            using (Window main = new Window(answers, lm.File))
            {
                // The analysis window is matched by its Name; its grid's DataSource is kept and
                // the window closed.
                answers.On(f => f.Name == "Analysis", f =>
                {
                    periods = (DataTable)all(f).OfType<DataGrid>().Single().DataSource;
                    f.Close();
                });
                main.Click("analysisMenuItem");
                // A period runs from its first reading below 19 or above 25 to the first reading
                // back inside; one still open ends with the batch.
                string state = "In";
                foreach (DataRow row in main.W.getLittleMasterTableModel().Rows)
                {
                    double value = (double)row[1];
                    string kind = value < 19 ? "Min" : value > 25 ? "Max" : "In";
                    if (kind == state)
                        continue;
                    if (state != "In")
                        expected[expected.Count - 1] += " " + row[0];
                    if (kind != "In")
                        expected.Add(kind + " " + row[0]);
                    state = kind;
                }
                if (state != "In")
                    expected[expected.Count - 1] += " " + lm.Start.AddHours(24);
            }
            // More than one period, so the check covers both a closed run and the next one.
            Assert.True(expected.Count > 1);
            // Each grid row is written as kind, start and end, with the same default DateTime text
            // as the expected strings.
            Assert.Equal(expected, periods.Rows.Cast<DataRow>().Select(p => p["Out of Limit"] + " " + p["Start Time"] + " " + p["End Time"]));
        }

        [Fact]
        public void AnalysisOfAFileWithNoReadingOutsideTheLimitsOpensWithNoPeriodAndClosesAndTheProgramGoesOn()
        {
            string caption = null;
            using (Answers answers = new Answers())
            using (Window main = new Window(answers, lm.InLimitFile))
            {
                answers.On(f => f.Name == "Analysis", f =>
                {
                    caption = all(f).OfType<DataGrid>().Single().CaptionText;
                    f.Close();
                });
                main.Click("analysisMenuItem");
                // The in-limit file covers two hours at 300 s: 24 intervals, 25 readings.
                Assert.Equal(25, main.W.getLittleMasterTableModel().Rows.Count);
                // The main window is still up after the empty analysis window closes.
                Assert.True(main.W.Visible);
            }
            Assert.Equal("Out of Limit Periods : 0", caption);
        }

        [Fact]
        public void PasswordIsCheckedAgainstTheFileAndTheNewOneStoredAWrongOneRefused()
        {
            string current = Environment.CurrentDirectory;
            // The password change runs with the fixture folder as the current directory; the
            // finally block restores the old one for later tests.
            Environment.CurrentDirectory = lm.Folder;
            try
            {
                using (Answers answers = new Answers())
                using (Window main = new Window(answers, null))
                {
                    // A wrong old password is tried first, then the right one, each through its
                    // own menu click.
                    foreach (string old in new[] { "wrong", "<DEFAULT_PASSWORD>" })
                    {
                        // A new handler is registered for each click, since Answers uses each
                        // handler only once.
                        answers.On(f => f.Text == "Change Password", f =>
                        {
                            // The three text boxes are taken in control order: old password, new
                            // password and its repeat.
                            List<TextBox> boxes = f.Controls.OfType<TextBox>().ToList();
                            boxes[0].Text = old;
                            boxes[1].Text = boxes[2].Text = "n3w pass";
                            f.Controls.OfType<Button>().Single(b => b.Text == "&OK").PerformClick();
                        });
                        main.Click("changePasswordMenuItem");
                    }
                    // Exactly two boxes: the refusal for "wrong" and the confirmation for the
                    // right one.
                    Assert.Equal(2, answers.Texts.Count);
                    Assert.Contains("Wrong Password.", answers.Texts[0]);
                    Assert.Contains("Password Changed.", answers.Texts[1]);
                }
                // After the change, only the new password is accepted.
                Assert.True(LittleMasterUtils.authenticatePassword("n3w pass"));
                Assert.False(LittleMasterUtils.authenticatePassword("<DEFAULT_PASSWORD>"));
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }
        }

        /// <summary>
        /// Yields every nested control depth-first, each parent before its children, since Controls
        /// alone lists only direct children.
        /// </summary>
        private static IEnumerable<Control> all(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in all(child))
                    yield return grandChild;
            }
        }

        /// <summary>
        /// An .lm file as a user gets it: a batch set up on the stand-in logger (alarm 19 to 25 C,
        /// no delays, 5 min interval, 24 hours, the logger's clock running 10 hours a second) and
        /// downloaded by the main window.
        /// </summary>
        public class Downloaded : IDisposable
        {
            /// <summary>
            /// The store interval in seconds; the batch setup takes it in milliseconds.
            /// </summary>
            public const int Interval = 300;
            /// <summary>A folder of this run's own for the file and what the jobs write.</summary>
            public readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "LmFileTests-" + Process.GetCurrentProcess().Id)).FullName;
            public readonly string File, InLimitFile;
            public readonly DateTime Start;
            public readonly LoggerSim.LoggerDevice Sensor;
            /// <summary>The MKT of the stored readings, as Constants works it out.</summary>
            public readonly double Mkt;

            public Downloaded()
            {
                File = Path.Combine(Folder, "batch.lm");
                InLimitFile = Path.Combine(Folder, "in-limit.lm");
                // Port 0 lets the server take a free port, which is read back from server.Port.
                LoggerSim.Server server = new LoggerSim.Server(new LoggerSim.LoggerDevice(36000), 0);
                server.Start();
                Sensor = server.Device;
                // The static host and port are saved here and restored in finally, so later
                // windows do not reach this server.
                string host = modbus.LoggerHost;
                int port = modbus.LoggerPort;
                modbus.LoggerHost = "127.0.0.1";
                modbus.LoggerPort = server.Port;
                Constants.APPS_FIRST_TIME_RUN = false;
                try
                {
                    using (Answers answers = new Answers())
                    using (LMView window = new LMView())
                    {
                        window.Show();
                        Application.DoEvents();
                        // Two logger hours (0.2 s here) before the start, so that no reading is missed.
                        DateTime now = new DateTime(2026, 3, 20, 6, 0, 0);
                        Start = now.AddHours(2);
                        clsSetUpBatchOnLM setUp = new clsSetUpBatchOnLM(window.littleMasterMain);
                        setUp.batchNameField = "Batch";
                        setUp.operatorNameField = "Ann";
                        setUp.startDateField = Start;
                        setUp.stopDateField = Start.AddHours(24);
                        setUp.currentDateField = now;
                        // 300 × 1000 = 300000 ms.
                        setUp.intervalField = Interval * 1000L;
                        setUp.alarmTempHighField = "25";
                        setUp.alarmTempLowField = "19";
                        setUp.alarmHighDelayField = setUp.alarmLowDelayField = 0;
                        setUp.configureBatch();
                        Stopwatch watch = Stopwatch.StartNew();
                        // Waits until the logger's clock is half an hour past the stop time, or 20
                        // real seconds have passed. DoEvents keeps the window's messages flowing
                        // while it waits.
                        while (Sensor.Now < Start.AddHours(24.5) && watch.ElapsedMilliseconds < 20000)
                        {
                            Application.DoEvents();
                            Thread.Sleep(20);
                        }
                        window.downloadStoredBatchFromLM(File);
                        // Then two hours of the same readings, all within the limits 0 to 50 C.
                        setUp.currentDateField = now;
                        setUp.stopDateField = Start.AddHours(2);
                        setUp.alarmTempHighField = "50";
                        setUp.alarmTempLowField = "0";
                        setUp.configureBatch();
                        // The same stopwatch gives a 40-second budget for both waits together.
                        while (Sensor.Now < Start.AddHours(2.5) && watch.ElapsedMilliseconds < 40000)
                        {
                            Application.DoEvents();
                            Thread.Sleep(20);
                        }
                        window.downloadStoredBatchFromLM(InLimitFile);
                        // The window goes offline before closing so the download is finished with
                        // the logger.
                        window.goOffline();
                        window.Close();
                    }
                }
                finally
                {
                    server.Stop();
                    modbus.LoggerHost = host;
                    modbus.LoggerPort = port;
                }
                // Rebuilds the 289 readings from the sensor, rounded to two decimals, to work out
                // the MKT that the reports should show.
                List<BatchData> readings = Enumerable.Range(0, 289).Select(i => new BatchData { TempValue = Math.Round(Sensor.TemperatureAt(Start.AddSeconds(i * Interval)), 2) }).ToList();
                Mkt = Constants.calculateMKT(readings, 83.144);
            }

            public void Dispose()
            {
                // Recursive delete removes the .lm files and every report the tests wrote.
                Directory.Delete(Folder, true);
            }
        }

        /// <summary>
        /// The main window with no logger answering, and the file opened through File > Open.
        /// </summary>
        private class Window : IDisposable
        {
            public readonly LMView W;
            /// <summary>
            /// The static logger address is captured when the field is set, before the constructor
            /// changes it, and restored in Dispose.
            /// </summary>
            private readonly string host = modbus.LoggerHost;
            private readonly int port = modbus.LoggerPort;

            public Window(Answers answers, string lmFile)
            {
                // A listener on port 0 gets a free port and is stopped at once. The window is then
                // pointed at a port where nothing answers.
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                modbus.LoggerHost = "127.0.0.1";
                modbus.LoggerPort = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                // Set to true here, while the fixture sets it to false while downloading.
                Constants.APPS_FIRST_TIME_RUN = true;
                W = new LMView();
                W.Show();
                Application.DoEvents();
                if (lmFile == null)
                    return;
                // Queued before the click so the open dialog takes this file.
                answers.Files.Enqueue(lmFile);
                Click("openMenuItem");
            }

            public void Click(string menuItem)
            {
                // Searches the drop-down items of every top-level menu item; Single throws if the
                // name is missing or appears twice.
                W.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Name == menuItem).PerformClick();
                Application.DoEvents();
            }

            public DataTable Grid(string name)
            {
                // Returns the grid's bound table, so tests read the shown values rather than cell
                // controls.
                return (DataTable)((DataGridView)W.Controls.Find(name, true)[0]).DataSource;
            }

            public void Dispose()
            {
                // Closes and disposes the window before restoring the logger address it was using.
                W.Close();
                W.Dispose();
                modbus.LoggerHost = host;
                modbus.LoggerPort = port;
            }
        }

        /// <summary>
        /// Answers what the program asks while a test runs: message boxes with OK or Yes (their
        /// texts kept), file dialogs with the next queued file name, and a window matching a given
        /// test with the given action, once.
        /// </summary>
        private class Answers : IDisposable
        {
            /// <summary>
            /// The label texts of each message box answered, in order.
            /// </summary>
            public readonly List<string> Texts = new List<string>();
            /// <summary>
            /// File names for the next file dialogs, one taken per dialog.
            /// </summary>
            public readonly Queue<string> Files = new Queue<string>();
            /// <summary>
            /// Handlers matched against each new window in the order they were registered; each is
            /// removed once used.
            /// </summary>
            private readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> actions = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
            /// <summary>
            /// A form already handled is skipped on later ticks while it closes.
            /// </summary>
            private readonly HashSet<Form> answered = new HashSet<Form>();
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, including inside modal dialog loops,
            /// so it can answer dialogs that block the test's click.
            /// </summary>
            private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            /// <summary>
            /// Only the first handler exception is kept and rethrown from Dispose.
            /// </summary>
            private Exception failure;

            public Answers()
            {
                // Checks the open windows every 50 ms.
                timer.Interval = 50;
                timer.Tick += answer;
                timer.Start();
            }

            public void On(Func<Form, bool> window, Action<Form> action)
            {
                actions.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(window, action));
            }

            private void answer(object sender, EventArgs e)
            {
                // Copied with ToList, since answering can close forms and change OpenForms during
                // the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Visible || answered.Contains(form))
                        continue;
                    if (form is MyMessageBox)
                    {
                        Button button = all(form).OfType<Button>().FirstOrDefault(b => b.Text == "OK" || b.Text == "Yes");
                        // Only a box shown modally with an OK or Yes button is answered here.
                        if (!form.Modal || button == null)
                            continue;
                        answered.Add(form);
                        // All label texts of the box are joined with spaces, so tests can search
                        // them with Contains.
                        Texts.Add(string.Join(" ", all(form).OfType<System.Windows.Forms.Label>().Select(l => l.Text)));
                        button.PerformClick();
                    }
                    else if (form.GetType().Name == "DialogForm" && Files.Count > 0)
                    {
                        answered.Add(form);
                        // The file name goes into the first plain, editable ComboBox of the
                        // dialog; drop-down-list combos are skipped.
                        all(form).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = Files.Dequeue();
                        // Save or Open accepts the dialog with that name.
                        form.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                    }
                    else
                    {
                        // The first registered handler whose test matches the form is used.
                        int i = actions.FindIndex(a => a.Key(form));
                        if (i < 0)
                            continue;
                        answered.Add(form);
                        Action<Form> action = actions[i].Value;
                        actions.RemoveAt(i);
                        // Run from the window's message loop, so that the boxes and dialogs the
                        // action opens are answered in turn.
                        form.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                action(form);
                            }
                            catch (Exception ex)
                            {
                                // Only the first failure is kept.
                                failure = failure ?? ex;
                                // The form is closed after a failure so the click that opened it
                                // can return.
                                form.Close();
                            }
                        }));
                    }
                }
            }

            public void Dispose()
            {
                timer.Stop();
                timer.Dispose();
                if (failure != null)
                    throw new Exception("answering a window failed", failure);
            }
        }
    }
}
