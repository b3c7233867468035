using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace LMView.Tests
{
    /// <summary>
    /// The logger link: the Modbus ASCII framing, then the online jobs of the main window against
    /// the stand-in logger (stubs/LoggerSim), started here on a free port.
    /// </summary>
    public class LoggerTests
    {
        [Fact]
        public void RegisterReadFrameCarriesItsLrcAndAReplyWithAWrongLrcIsRefused()
        {
            // Port 0 lets the system pick a free port. The peer acts as the logger for exactly two
            // requests and records each request line before writing the matching reply.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            List<string> requests = new List<string>();
            // The first reply's bytes 60 03 08 16 07 00 00 2A 01 42 19 sum to 0x10E, whose low
            // byte is 0x0E. Its LRC is therefore -0x0E & 0xFF = 0xF2, while the second reply
            // carries F3.
            Task peer = Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    // The same reply twice: first with its LRC (F2), then with a wrong one.
                    foreach (string reply in new[] { ":600308160700002A014219F2\r\n", ":600308160700002A014219F3\r\n" })
                    {
                        requests.Add(reader.ReadLine());
                        byte[] bytes = Encoding.ASCII.GetBytes(reply);
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
            });
            // LoggerAt points modbus at this listener only inside the block, so later tests get
            // the previous host and port back.
            using (new LoggerAt(((IPEndPoint)listener.LocalEndpoint).Port))
            {
                modbus link = new modbus();
                // Register 200 is sent as 00C8. The call returns only the eight data bytes after
                // the reply's address, function code and byte count (60 03 08).
                byte[] data = link.readMultipleRegisters(200, 4);
                Assert.Equal(new byte[] { 0x16, 0x07, 0x00, 0x00, 0x2A, 0x01, 0x42, 0x19 }, data);
                // The second reply differs only in its LRC, so the link must throw rather than
                // return the same data again.
                Assert.Throws<IOException>(() => link.readMultipleRegisters(200, 4));
                link.closeCommPort();
            }
            // The wait is bounded so that a peer still blocked on a read cannot hang the test.
            peer.Wait(5000);
            listener.Stop();
            // 60 03 00C8 0004, LRC = -(0x60 + 0x03 + 0xC8 + 0x04) = 0xD1.
            Assert.Equal(new[] { ":600300C80004D1", ":600300C80004D1" }, requests);
        }

        [Fact]
        public void ConnectShowsTheLoggersIdentityGoOfflineClosesTheLinkAndWithNoLoggerItStaysOffline()
        {
            using (StandIn logger = new StandIn(1))
            using (Boxes boxes = new Boxes())
            using (MainWindow main = new MainWindow())
            {
                LMView window = main.Window;
                Assert.False(Constants.OFFLINE);
                string panel = string.Join("|", window.Controls.OfType<SplitContainer>().Single().Panel1.Controls[0].Controls.OfType<Label>().Select(l => l.Text));
                Assert.Equal("Device|Status|Online|Serial No.|00000001|Product No.|210030|Version No.|V 5.02|Sensors|Temperature|Channels|1|Memory|34560 readings|Battery|2.98 V", panel);
                // A count of one shows the window holds a single connection to the logger.
                Assert.Equal(1, logger.Server.Clients);

                window.goOffline();
                Assert.True(Constants.OFFLINE);
                Assert.Null(window.littleMasterMain.littleMasterDevice);
                // The server removes a client on that client's own thread once the stream closes,
                // so the count is polled rather than checked at once.
                Assert.True(waitFor(() => logger.Server.Clients == 0));
                // The stopped reading thread tells of no device error.
                Stopwatch watch = Stopwatch.StartNew();
                // This is used purely as a 300 ms message pump, giving any error box from the
                // stopping reading thread time to appear.
                waitFor(() => watch.ElapsedMilliseconds > 300);
                Assert.Empty(Application.OpenForms.OfType<MyMessageBox>());

                // With the server stopped, the connection attempt fails. Boxes clicks the
                // resulting error box and keeps its text for the assert below.
                logger.Server.Stop();
                window.ConnectDevice();
                Assert.True(Constants.OFFLINE);
                Assert.Null(window.littleMasterMain.littleMasterDevice);
                Assert.Contains(boxes.Texts, t => t.Contains("Error Communicating With Device"));
                Assert.Contains("offline", window.Controls.OfType<StatusStrip>().Single().Items[0].Text.ToLower());
            }
        }

        [Fact]
        public void LiveReadingsReachTheGaugeAndBatteryBarAndAreSavedToCsv()
        {
            // GetTempFileName creates an empty file, which the writer then overwrites.
            string csv = Path.GetTempFileName();
            LoggerSim.LoggerDevice sensor;
            using (StandIn logger = new StandIn(1))
            using (new Boxes())
            using (MainWindow main = new MainWindow())
            {
                // The device is kept outside the using blocks so the CSV rows can be checked
                // against its temperature curve after the logger has stopped.
                sensor = logger.Server.Device;
                CurrentDataPanel currentData = main.Window.littleMasterMain.currentDataPanel;
                StreamWriter writer = new StreamWriter(csv);
                currentData.CSVFile = writer;
                currentData.setSave = true;
                Control gauges = main.Window.Controls.OfType<SplitContainer>().Single().Panel2;
                // The gauge is found by its type name and its Value is read by reflection. waitFor
                // polls until the gauge is within 0.3 of the logger's temperature now.
                Control thermometer = gauges.Controls.Cast<Control>().Single(c => c.GetType().Name == "Thermometer");
                Assert.True(waitFor(() => Math.Abs((float)thermometer.GetType().GetProperty("Value").GetValue(thermometer)
                    - logger.Server.Device.TemperatureAt(logger.Server.Device.Now)) < 0.3));
                // 2.98 V between the logger's 2.40 V and 3.00 V.
                Assert.Equal(96, gauges.Controls.OfType<ProgressBar>().Single().Value);
                // A few more readings, the window's thread answering the reading thread's calls.
                Stopwatch watch = Stopwatch.StartNew();
                waitFor(() => watch.ElapsedMilliseconds > 500);
                // The window goes offline before the writer is closed, so the reading thread is
                // stopped before its stream goes away.
                main.Window.goOffline();
                writer.Close();
            }
            string[] rows = File.ReadAllLines(csv);
            File.Delete(csv);
            Assert.True(rows.Length >= 2);
            // The last row is left out of the checks. Every other row must hold a time within 30 s
            // of now and a temperature within 0.3 of the logger's at that time.
            foreach (string row in rows.Take(rows.Length - 1))
            {
                string[] cells = row.Split(',');
                DateTime time = DateTime.ParseExact(cells[0], "dd-MMM-yyyy HH:mm:ss", null);
                Assert.True(Math.Abs((time - DateTime.Now).TotalSeconds) < 30);
                Assert.InRange(double.Parse(cells[1]) - sensor.TemperatureAt(time), -0.3, 0.3);
            }
        }

        [Fact]
        public void BatchSetUpInTheDialogIsReadBackFromTheLogger()
        {
            // The start is an hour ahead so the batch is still pending on reconnect. It is cut to
            // whole seconds because the start and stop are compared by ticks below.
            DateTime start = wholeSecond(DateTime.Now.AddHours(1));
            using (new StandIn(1))
            using (Boxes boxes = new Boxes())
            using (MainWindow main = new MainWindow())
            {
                ConfigurationBatchOnLM dialog = new ConfigurationBatchOnLM(main.Window.littleMasterMain, main.Window.littleMasterMain.littleMasterDevice);
                // The fields are kept in the dialog's control order, so every ElementAt index
                // below depends on that order.
                List<Control> fields = dialog.Controls.Cast<Control>().Where(c => !(c is Label)).ToList();
                fields.OfType<TextBox>().ElementAt(0).Text = "Batch 7";
                fields.OfType<TextBox>().ElementAt(1).Text = "Ann";
                fields.OfType<DateTimePicker>().ElementAt(0).Value = start;
                fields.OfType<DateTimePicker>().ElementAt(1).Value = start.AddHours(2);
                decimal[] numbers = { 120, 30.5M, 20.4M, 90, 15, 20 }; // interval, alarms, delays, acknowledge
                for (int i = 0; i < numbers.Length; i++)
                    fields.OfType<NumericUpDown>().ElementAt(i).Value = numbers[i];
                fields.OfType<ComboBox>().ElementAt(0).SelectedIndex = 1; // F
                fields.OfType<CheckBox>().Single().Checked = true;
                fields.OfType<ComboBox>().ElementAt(1).SelectedIndex = 1; // MM-dd-yyyy
                dialog.Show(main.Window);
                fields.OfType<Button>().Single(b => b.Name == "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Contains(boxes.Texts, t => t.Contains("Batch is Configured Successfully."));

                // A new connection reads what the logger holds.
                main.Window.goOffline();
                // Reconnecting reads the configuration back from the logger, so the asserts check
                // what the logger stored rather than what the dialog held.
                main.Window.ConnectDevice();
                BatchConfiguration config = main.Window.littleMasterMain.littleMasterDevice.getBatchConfiguration();
                // The name comes back padded with spaces to ten characters: "Batch 7" plus three.
                Assert.Equal("Batch 7   ", config.getBatchName());
                Assert.Equal("Ann", config.getOperatorName());
                Assert.Equal(start.Ticks, config.getStartTime());
                Assert.Equal(start.AddHours(2).Ticks, config.getStopTime());
                Assert.Equal(120, config.getInterval());
                // Two hours at 120 s is 7200 / 120 = 60 intervals, and counting the first reading
                // gives 61 readings.
                Assert.Equal(61, config.getNumberOfReadings());
                Assert.Equal(new[] { 30.5, 20.4 }, new[] { config.getAlarmTempHigh(), config.getAlarmTempLow() });
                Assert.Equal(new[] { 90, 15, 20 }, new[] { config.getAlarmHighDelay(), config.getAlarmLowDelay(), config.getAlarmAcknowledge() });
                Assert.Equal('F', config.getUnit());
                Assert.True(config.getDisplayPermenantOn());
                Assert.Equal("MM-dd-yyyy HH:mm:ss", config.GetDateTimeFormat());
                // The pending batch is told on connecting.
                Assert.Contains(boxes.Texts, t => t.Contains("Batch is configured to start at " + start.ToString("dd-MMM-yyyy HH:mm:ss")));
            }
        }

        [Fact]
        public void StopEndsTheRunningBatchAtTheLoggersTime()
        {
            using (StandIn logger = new StandIn(1))
            using (new Boxes())
            using (MainWindow main = new MainWindow())
            {
                DateTime start = wholeSecond(DateTime.Now);
                setUpBatch(main.Window, start, start.AddHours(1), 60);
                Assert.True(main.Window.littleMasterMain.stopBatch());

                LittleMasterDevice device = main.Window.littleMasterMain.littleMasterDevice;
                device.readBatchConfiguration();
                // Stop must record a stop time between the batch start and the logger's own clock,
                // not the hour-later stop that was set up.
                Assert.InRange(device.getBatchConfiguration().getStopTime(), start.Ticks, logger.Server.Device.Now.Ticks);
            }
        }

        [Fact]
        public void DownloadWritesTheStoredReadingsIntoAnLmFileOverAnOlderOne()
        {
            string file = Path.GetTempFileName();
            // An older, longer file at the target: the download does not truncate it.
            byte[] oldRecord = { (byte)'N', 0x01, 0x01, 0x20, 0x10, 0x00, 0x10, 0x27 };
            // 1000 copies of an 8-byte record make an 8000-byte file. Its tail outlasts the
            // download, yet the file must still read back as one device with only the new
            // readings.
            File.WriteAllBytes(file, Enumerable.Range(0, 1000).SelectMany(i => oldRecord).ToArray());
            // The logger's clock runs a minute a second.
            LoggerSim.LoggerDevice sensor;
            DateTime start;
            using (StandIn logger = new StandIn(60))
            using (Boxes boxes = new Boxes())
            using (MainWindow main = new MainWindow())
            {
                sensor = logger.Server.Device;
                // This gives the next whole minute. For example, 10:15:42.3 becomes 10:15:42, plus
                // 60 - 42 = 18 s, which is 10:16:00.
                start = wholeSecond(DateTime.Now).AddSeconds(60 - DateTime.Now.Second);
                setUpBatch(main.Window, start, start.AddDays(1), 60);
                // At 60 times speed the logger passes start plus 3.5 minutes within seconds. By
                // then readings at start and at +1, +2 and +3 minutes exist, and the range 4 to 8
                // allows for later ones.
                Assert.True(waitFor(() => logger.Server.Device.Now > start.AddMinutes(3.5)));

                main.Window.downloadStoredBatchFromLM(file);
                Assert.Contains(boxes.Texts, t => t.Contains("Download Successful."));
                main.Window.goOffline();
            }
            // The file is read after the window and logger are gone, so only what the download
            // wrote is checked.
            LittleMasterFileData data = new LittleMasterFileData(file);
            File.Delete(file);
            LMDevice device = data.getLMDevices().Single();
            Assert.Equal("00000001", device.SerialNumber);
            Assert.Equal(start.ToString("dd-MMM-yyyy HH:mm:ss"), data.getsStartTime());
            Assert.Equal(start.Ticks, device.BatchConfiguration.getStartTime());
            Assert.Equal("Ann", device.BatchConfiguration.getOperatorName());
            List<BatchData> readings = device.BatchData1;
            Assert.InRange(readings.Count, 4, 8);
            for (int i = 0; i < readings.Count; i++)
            {
                Assert.Equal(start.AddMinutes(i), readings[i].DataTime);
                Assert.InRange(readings[i].TempValue - sensor.TemperatureAt(start.AddMinutes(i)), -0.006, 0.006);
            }
        }

        [Fact]
        public void TemperatureAndHumidityLoggerShowsTwoGaugesAndItsDownloadOpensWithTheHumidity()
        {
            string file = Path.GetTempFileName();
            using (StandIn logger = new StandIn(60))
            {
                LoggerSim.LoggerDevice sensor = logger.Server.Device;
                // The product code is set before the window opens, so the connection reads the
                // two-sensor code.
                sensor.ProductCode = "211030";
                using (new Boxes())
                using (MainWindow main = new MainWindow())
                {
                    SplitContainer split = main.Window.Controls.OfType<SplitContainer>().Single();
                    Assert.Contains("|Sensors|Temperature, Humidity|Channels|2|", string.Join("|", split.Panel1.Controls[0].Controls.OfType<Label>().Select(l => l.Text)));
                    Control humidity = split.Panel2.Controls.Cast<Control>().Single(c => c.Name == "thermHumidity");
                    // Live humidity is allowed to differ by up to 2 %RH, since the gauge and the
                    // logger's curve are sampled at different moments.
                    Assert.True(waitFor(() => Math.Abs((float)humidity.GetType().GetProperty("Value").GetValue(humidity) - sensor.HumidityAt(sensor.Now)) < 2));

                    DateTime start = wholeSecond(DateTime.Now).AddSeconds(60 - DateTime.Now.Second);
                    setUpBatch(main.Window, start, start.AddDays(1), 60);
                    Assert.True(waitFor(() => sensor.Now > start.AddMinutes(3.5)));
                    main.Window.downloadStoredBatchFromLM(file);
                    main.Window.goOffline();

                    // Every reading at its minute with the logger's humidity (to 0.1 %RH), and
                    // the humidity column's own minimum and maximum.
                    main.Window.openDownloadedBatch(file);
                    System.Data.DataTable data = main.Window.getLittleMasterTableModel();
                    Assert.Equal("00000001\nHumidity (%RH)", data.Columns[2].ColumnName);
                    Assert.InRange(data.Rows.Count, 4, 8);
                    for (int i = 0; i < data.Rows.Count; i++)
                    {
                        Assert.Equal(start.AddMinutes(i), (DateTime)data.Rows[i][0]);
                        Assert.InRange((double)data.Rows[i][2] - sensor.HumidityAt(start.AddMinutes(i)), -0.11, 0.01);
                    }
                    // In the min/max grid, rows 1 and 3 hold the minimum and maximum as strings,
                    // and column 2 is the humidity.
                    System.Data.DataTable minMax = (System.Data.DataTable)((DataGridView)main.Window.Controls.Find("dataGridViewMinMax", true)[0]).DataSource;
                    Assert.Equal(data.Rows.Cast<System.Data.DataRow>().Min(r => (double)r[2]), double.Parse((string)minMax.Rows[1][2]));
                    Assert.Equal(data.Rows.Cast<System.Data.DataRow>().Max(r => (double)r[2]), double.Parse((string)minMax.Rows[3][2]));
                }
            }
            File.Delete(file);
        }

        [Fact]
        public void DisposableLoggersDownloadOpensWithEveryReadingItHolds()
        {
            string file = Path.Combine(Path.GetTempPath(), "LoggerTests-disposable.lm");
            File.Delete(file);
            // The batch starts at the next whole minute, at least ten seconds ahead.
            long ticks = DateTime.Now.AddSeconds(70).Ticks;
            // Adding 70 s and cutting to the minute puts the start between 10 and 70 s ahead. For
            // example, 10:15:49.9 gives 10:16:00, which is 10.1 s later, and 10:15:50 gives
            // 10:17:00, which is 70 s later.
            DateTime start = new DateTime(ticks - ticks % TimeSpan.TicksPerMinute);
            using (StandIn logger = new StandIn(1))
            using (Boxes boxes = new Boxes())
            {
                // This test runs the logger as product 110030, whose connection opens the file and
                // batch dialogs that the two queued actions fill in.
                logger.Server.Device.ProductCode = "110030";
                // Connecting asks for the file and the batch, which is set up and saved at once.
                boxes.Forms.Enqueue(dialog =>
                {
                    // The file name goes into the first editable combo box, searched one level
                    // into child controls.
                    dialog.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = file;
                    dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                });
                // The second modal dialog gets a one-hour batch from the start at 60 s intervals.
                boxes.Forms.Enqueue(dialog =>
                {
                    List<DateTimePicker> times = dialog.Controls.OfType<DateTimePicker>().ToList();
                    times[0].Value = start;
                    times[1].Value = start.AddHours(1);
                    dialog.Controls.OfType<NumericUpDown>().First().Value = 60;
                    dialog.Controls.OfType<Button>().Single(b => b.Name == "btnOK").PerformClick();
                });
                // The window is created only after both actions are queued, because connecting
                // shows the dialogs while it opens.
                using (MainWindow main = new MainWindow())
                {
                    // The timeout is raised to 75 s because the start may be up to 70 s away.
                    Assert.True(waitFor(() => logger.Server.Device.Now > start.AddSeconds(2), 75));
                    main.Window.downloadStoredBatchFromLM(file);
                    main.Window.openDownloadedBatch(file);
                    List<BatchData> readings = new LittleMasterFileData(file).getLMDevices().Single().BatchData1;
                    Assert.Equal(start, readings[0].DataTime);
                    // Every reading stored in the file must appear, in order, as a row of the
                    // opened table.
                    Assert.Equal(readings.Select(r => r.DataTime), main.Window.getLittleMasterTableModel().Rows.Cast<System.Data.DataRow>().Select(r => (DateTime)r[0]));
                    main.Window.goOffline();
                }
            }
            File.Delete(file);
        }

        [Fact]
        public void DownloadOfABatchNotYetStartedIsRefused()
        {
            // The fixed name is deleted first, so the File.Exists check below can only see a file
            // this download made.
            string file = Path.Combine(Path.GetTempPath(), "LoggerTests-not-started.lm");
            File.Delete(file);
            using (new StandIn(1))
            using (Boxes boxes = new Boxes())
            using (MainWindow main = new MainWindow())
            {
                DateTime start = wholeSecond(DateTime.Now.AddHours(1));
                setUpBatch(main.Window, start, start.AddHours(1), 60);
                main.Window.downloadStoredBatchFromLM(file);
                Assert.Contains(boxes.Texts, t => t.Contains("Can not download.\nBatch has not started yet!!"));
                Assert.False(File.Exists(file));
                main.Window.goOffline();
            }
        }

        /// <summary>
        /// Sets up a batch as the dialog does: clsSetUpBatchOnLM with the logger's clock set to
        /// the PC's.
        /// </summary>
        private static void setUpBatch(LMView window, DateTime start, DateTime stop, int interval)
        {
            clsSetUpBatchOnLM setUp = new clsSetUpBatchOnLM(window.littleMasterMain);
            setUp.batchNameField = "Batch";
            setUp.operatorNameField = "Ann";
            setUp.startDateField = start;
            setUp.stopDateField = stop;
            setUp.currentDateField = DateTime.Now;
            // The set-up takes the interval in milliseconds, so 60 s becomes 60000.
            setUp.intervalField = interval * 1000L;
            setUp.configureBatch();
        }

        private static DateTime wholeSecond(DateTime t)
        {
            // Ticks are cut to the second, so 10:15:42.7 becomes 10:15:42.
            return new DateTime(t.Ticks - t.Ticks % TimeSpan.TicksPerSecond);
        }

        /// <summary>Pumps the window's messages until the condition holds, at most 10 s or the seconds given.</summary>
        private static bool waitFor(Func<bool> condition, int seconds = 10)
        {
            // waitFor returns false on timeout. Callers either assert the result or ignore it when
            // the call is meant purely as a timed message pump.
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > seconds * 1000)
                    return false;
                // DoEvents runs the window's messages, the Boxes timer and any BeginInvoke calls
                // on the test thread between checks.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>Points modbus at a host port for the test's time.</summary>
        private class LoggerAt : IDisposable
        {
            /// <summary>
            /// Field initializers run before the constructor body, so these hold the previous host
            /// and port, which Dispose puts back.
            /// </summary>
            private readonly string host = modbus.LoggerHost;
            private readonly int port = modbus.LoggerPort;

            public LoggerAt(int loggerPort)
            {
                modbus.LoggerHost = "127.0.0.1";
                modbus.LoggerPort = loggerPort;
            }

            public virtual void Dispose()
            {
                modbus.LoggerHost = host;
                modbus.LoggerPort = port;
            }
        }

        /// <summary>The stand-in logger on a free port, its clock running speed times as fast.</summary>
        private class StandIn : LoggerAt
        {
            public readonly LoggerSim.Server Server;

            public StandIn(double speed) : this(new LoggerSim.Server(new LoggerSim.LoggerDevice(speed), 0))
            {
            }

            /// <summary>
            /// The server is started inside the base constructor's argument so its real port is
            /// known before LoggerAt sets modbus.LoggerPort.
            /// </summary>
            private StandIn(LoggerSim.Server server) : base(start(server))
            {
                Server = server;
            }

            private static int start(LoggerSim.Server server)
            {
                server.Start();
                return server.Port;
            }

            /// <summary>
            /// The server stops before the old host and port come back.
            /// </summary>
            public override void Dispose()
            {
                Server.Stop();
                base.Dispose();
            }
        }

        /// <summary>The main window as Program.Main opens it; closing it goes offline.</summary>
        private class MainWindow : IDisposable
        {
            /// <summary>
            /// The window is constructed before the constructor body runs, so only Show sees
            /// APPS_FIRST_TIME_RUN cleared.
            /// </summary>
            public readonly LMView Window = new LMView();

            public MainWindow()
            {
                Constants.APPS_FIRST_TIME_RUN = false;
                Window.Show();
                // One pump lets the messages posted by Show run before the test goes on.
                Application.DoEvents();
            }

            public void Dispose()
            {
                Window.Close();
                Window.Dispose();
            }
        }

        /// <summary>
        /// Answers every modal message box the program shows (OK or Yes) and keeps its texts,
        /// and any other modal dialog with the next of Forms, run from the dialog's own loop.
        /// </summary>
        private class Boxes : IDisposable
        {
            public readonly List<string> Texts = new List<string>();
            public readonly Queue<Action<Form>> Forms = new Queue<Action<Form>>();
            /// <summary>
            /// Holds each modal dialog already given an action, so a dialog never takes two.
            /// </summary>
            private readonly HashSet<Form> answered = new HashSet<Form>();
            /// <summary>
            /// A WinForms timer ticks on the window's thread only while messages are pumped,
            /// whether by waitFor or by a dialog's own modal loop.
            /// </summary>
            private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

            public Boxes()
            {
                timer.Interval = 50;
                timer.Tick += answer;
                timer.Start();
            }

            private void answer(object sender, EventArgs e)
            {
                // Forms.Count is checked before answered.Add, so a dialog seen while the queue is
                // empty is not marked and can still be served on a later tick. Each action is
                // posted with BeginInvoke so it runs from the dialog's loop after this tick
                // returns.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is MyMessageBox) && Forms.Count > 0 && answered.Add(f)).ToList())
                {
                    Action<Form> action = Forms.Dequeue();
                    form.BeginInvoke((Action)(() => action(form)));
                }
                foreach (MyMessageBox box in Application.OpenForms.OfType<MyMessageBox>().ToList())
                {
                    Button button = box.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>()))
                        .OfType<Button>().FirstOrDefault(b => b.Text == "OK" || b.Text == "Yes");
                    // A box that is not yet modal, belongs to another thread or has no OK or Yes
                    // button is skipped and tried again on the next tick.
                    if (!box.Modal || box.InvokeRequired || button == null)
                        continue;
                    // The text is taken from labels at the top level and one level down, joined
                    // with spaces.
                    Texts.Add(string.Join(" ", box.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>()))
                        .OfType<Label>().Select(l => l.Text)));
                    button.PerformClick();
                }
            }

            public void Dispose()
            {
                timer.Stop();
                timer.Dispose();
            }
        }
    }
}
