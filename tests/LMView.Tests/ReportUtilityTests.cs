/*
 * Tests for the report engine: each test builds a filled ReportGenerator through Generator,
 * sometimes edits one of its tables, stages or global ReportConstants settings, then calls
 * GenerateReport and searches the returned bytes. PDF output is turned into searchable text by
 * PdfText, and HTML and CSV output is decoded as UTF-8. AssertInOrder checks that the expected
 * labels and values appear in report order, not just somewhere. The ReportConstants settings are
 * static and shared, so Dispose puts them back after every test. Each test class instance also
 * gets its own temporary folder, which receives the log and any graph images.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;
using Xunit;

namespace LMView.Tests
{
    // LMView has a ReportConstants of its own; these tests are about ReportUtility's.
    using com.dalrodor.reportutil;
    using RT = com.dalrodor.reportutil.ReportConstants.ReportType;
    using RF = com.dalrodor.reportutil.ReportConstants.ReportFormat;

    /// <summary>
    /// The report engine ReportUtility, asked as a caller asks it through ReportGenerator: a batch
    /// of three channels, ten readings a minute apart, limits 115..124, with readings above (124.6,
    /// 124.9) and below (114.8) them.
    /// </summary>
    public class ReportUtilityTests : IDisposable
    {
        /// <summary>
        /// Used to write the Time column and the DateTimeFormat, so report timestamps and expected
        /// strings use the same pattern.
        /// </summary>
        const string Fmt = "dd-MM-yyyy HH:mm:ss";
        static readonly DateTime T0 = new DateTime(2024, 3, 1, 10, 0, 0);
        /// <summary>
        /// Row i is the reading taken i minutes after T0, and the columns are CH1, CH2 and CH3. The
        /// readings outside 115..124 are [3,0] at 10:03, [6,0] at 10:06 and [8,1] at 10:08.
        /// </summary>
        static readonly string[,] Readings =
        {
            { "118.0", "117.5", "118.2" }, { "120.5", "120.1", "120.8" }, { "121.4", "121.2", "121.5" },
            { "124.6", "121.8", "122.2" }, { "122.0", "121.6", "122.6" }, { "121.5", "121.3", "121.9" },
            { "124.9", "121.6", "121.4" }, { "121.2", "121.3", "121.1" }, { "120.8", "114.8", "120.6" },
            { "119.5", "118.9", "119.8" }
        };
        /// <summary>
        /// The GUID makes each instance's folder unique; xUnit creates a new instance for each
        /// test, so tests never share images or log files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "reportutil-" + Guid.NewGuid().ToString("N"));

        public ReportUtilityTests()
        {
            Directory.CreateDirectory(dir);
            // Sends the engine's log into this folder, where the audit-trail test reads
            // ReportUtility.log back.
            ReportLogger.LoggerPath = dir;
        }

        /// <summary>
        /// xUnit calls this after each test. Template, industry and header type are static, and
        /// several tests change them, so later tests would otherwise inherit those settings.
        /// </summary>
        public void Dispose()
        {
            ReportConstants.REPORT_TEMPLATES = ReportConstants.ReportTemplates.FORMAT_1;
            ReportConstants.REPORT_FOR_INDUSTRY = ReportConstants.ReportForIndustry.Pharma;
            ReportConstants.CurrentHeaderType = ReportConstants.HeaderType.BLANK;
            // Recursive delete, because HTML tests write an Images subfolder (and per-template
            // folders) under dir.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Every column is untyped (string), so cells hold the report's text exactly, including
        /// "NaN" and "OVER" placed by later tests.
        /// </summary>
        static DataTable Table(string[] columns, params string[][] rows)
        {
            DataTable table = new DataTable();
            foreach (string column in columns)
                table.Columns.Add(column);
            foreach (string[] row in rows)
                table.Rows.Add(row);
            return table;
        }

        /// <summary>
        /// Only shortens the jagged-array literals for table rows.
        /// </summary>
        static string[] Row(params string[] cells) { return cells; }

        // The batch as the program hands it over: every table filled, one stage over the whole
        // batch with the given sections, each on all three channels.
        static ReportGenerator Generator(RF format, params RT[] sections)
        {
            string[] channels = { "CH1", "CH2", "CH3" };
            // Every table and input below is set on this one instance before the caller gets it;
            // GenerateReport reads them all later.
            ReportGenerator generator = ReportGenerator.GetInstance(format);
            // Builds the ten rows as time text plus three readings, e.g. i = 3 gives 10:03:00 on
            // T0's date, 124.6, 121.8, 122.2. The invariant culture keeps the separators fixed
            // whatever the machine culture.
            string[][] rows = Enumerable.Range(0, 10).Select(i => Row(T0.AddMinutes(i).ToString(Fmt, CultureInfo.InvariantCulture),
                Readings[i, 0], Readings[i, 1], Readings[i, 2])).ToArray();
            generator.BatchDataTable = Table(new[] { "Time", "CH1", "CH2", "CH3" }, rows);
            // Separate copies, so a test can change one table (e.g. only the alarm table's last
            // time) without changing the others.
            generator.BatchAlarmDataTable = generator.BatchDataTable.Copy();
            generator.FilteredBatchDataTable = generator.BatchDataTable.Copy();
            // Five rows per channel; the tests expect location, tag and unit (e.g. "Chamber Top",
            // "TT-101", "DegC") in the report column headings.
            generator.ChannelDataTable = Table(channels, Row("Logger-A", "Logger-A", "Logger-A"), Row("1", "2", "3"),
                Row("Chamber Top", "Chamber Mid", "Chamber Drain"), Row("TT-101", "TT-102", "TT-103"), Row("DegC", "DegC", "DegC"));
            // Row 0 is the low limit and row 1 the high limit; every alarm the tests expect comes
            // from comparing Readings with these.
            generator.AlarmDataTable = Table(channels, Row("115", "115", "115"), Row("124", "124", "124"));
            // The same readings without the Time cell, one column per channel.
            generator.MKTDataTable = Table(channels, rows.Select(r => r.Skip(1).ToArray()).ToArray());
            foreach (DataColumn column in generator.MKTDataTable.Columns)
                column.Caption = column.ColumnName + "\nDegC";
            generator.CustomDataTable = Table(new[] { "Item", "Reading" }, Row("TAG", "Load 7"), Row("Operator", "R. Iyer"));
            generator.EventDataTable = Table(new[] { "Time", "Event" }, Row("01-03-2024 10:03:00", "Door opened"));
            generator.AudittrailDataTable = Table(new[] { "Time", "User", "Activity" }, Row("01-03-2024 09:58:00", "admin", "Batch started"));
            generator.AcknowledgeAlarmDataTable = Table(new[] { "Time", "Channel", "Acknowledged by" }, Row("01-03-2024 10:04:00", "CH1", "supervisor"));
            generator.QualityBatchDataTable = Table(new[] { "Time", "Quality", "Batch" }, Row(rows[2][0], "Grade A", "B-77"));
            // Newline-separated annotation on the 10:03 reading; the Rubber runs look for its
            // "Grade A" and "B-77" parts.
            generator.AnnotationDataTable = Table(new[] { "Time", "Value", "Text", "Series" }, Row(rows[3][0], "124.6", "Grade A\nB-77\n45\n124.6\n2.1", "CH1"));
            generator.DateTimeFormat = Fmt;

            BatchInfo batch = generator.BatchInfo;
            batch.BatchName = "AC-2024-031";
            batch.Field1 = new KeyValuePair<string, string>("Batch", "AC-2024-031");
            batch.Field2 = new KeyValuePair<string, string>("Product", "Vials 10 ml");
            batch.Field3 = new KeyValuePair<string, string>("Operator", "R. Iyer");
            batch.Field4 = new KeyValuePair<string, string>("Load", "7");
            batch.Field5 = new KeyValuePair<string, string>("Cycle", "Liquid");
            batch.Field6 = new KeyValuePair<string, string>("Remark", "-");
            // Only Field1 goes into BatchFields; Field2 to Field6 are set on the object but not
            // added to the list.
            batch.BatchFields.Add(batch.Field1);
            // Start and stop are stored as ticks and cover the same nine minutes as the readings.
            batch.BatchStartTime = T0.Ticks;
            batch.BatchStopTime = T0.AddMinutes(9).Ticks;
            batch.StoreInterval = 60;
            generator.DeviceInfo.Add(new DeviceInfo { DeviceName = "Logger-A", CompanyName = "Acme Instruments", ProductCode = "LM-08",
                SerialNumber = "4711", Accuracy = "0.1", CalibrationCertificateNumber = "CC-9", CalibrationCertificateValidityUpto = "31-12-2024", CalibratedBy = "NABL" });

            // ReportInputs() returns the inputs object that is filled in below; the tests later
            // call it again to set further flags.
            ReportInputs inputs = generator.ReportInputs();
            inputs.ReportTitle = "Autoclave Validation";
            inputs.CompanyName = "Acme Labs";
            inputs.AdditionalInformation = "Chamber 2";
            inputs.IsBatchInfoInReport = true;
            inputs.IsDeviceInfoInReport = true;
            inputs.IsAutoGenerated = true;
            inputs.SetPrecision = ReportConstants.Precision.ONE_DECIMAL_PLACE;
            inputs.ActivityEnergy = 83.144;
            inputs.IsF0Report = true;
            inputs.IsF0FhReport = true;
            inputs.ZValue = 10;
            inputs.BaseTemperature = 121.1;
            inputs.CalculationTemperature = 100;
            inputs.SterilizationTemperatureMin = 121;
            inputs.SterilizationTemperatureMax = 124;
            inputs.SterilizationHoldTime = "3";
            inputs.F0_FhValueMin = 1;
            inputs.ControlChannel = "CH1";
            // The CSV export takes no stage, so only PDF and HTML get observation, conclusion and
            // sections.
            if (format != RF.CSV)
            {
                generator.GetObservationConclustion().Observation = "Chamber Top went over the limit twice.";
                generator.GetObservationConclustion().Conclusion = "Cycle accepted.";
                // One stage from T0 to T0 + 9 minutes, interval 1; tests change this stage's
                // EndTime or Interval through GetStageInfo()[0].
                StageInfo stage = new StageInfo { StartTime = T0, EndTime = T0.AddMinutes(9), Interval = 1, Note = "Default", ReportTypes = new List<ReportTypes>() };
                foreach (RT section in sections)
                {
                    ReportTypes type = generator.ReportTypes(section);
                    // All three bits set, so every section reports all three channels.
                    type.SelectedChannels = new BitArray(3, true);
                    stage.ReportTypes.Add(type);
                }
                generator.GetStageInfo().Add(stage);
            }
            return generator;
        }

        // Text of every page: the strings the content streams show, joined by spaces.
        static string PdfText(byte[] pdf)
        {
            // Page numbers are 1-based in PdfReader, hence the loop from 1 to NumberOfPages.
            PdfReader reader = new PdfReader(pdf);
            StringBuilder text = new StringBuilder();
            // Reads the raw content stream as Windows-1252 and matches each literal string in
            // parentheses, allowing escaped characters such as \) inside. The Replace then drops
            // the backslash of each escape, so "\(x\)" becomes "(x)".
            for (int page = 1; page <= reader.NumberOfPages; page++)
                foreach (Match m in Regex.Matches(Encoding.GetEncoding(1252).GetString(reader.GetPageContent(page)), @"\(((?:\\.|[^\\)])*)\)"))
                    text.Append(Regex.Replace(m.Groups[1].Value, @"\\(.)", "$1")).Append(' ');
            return text.ToString();
        }

        /// <summary>
        /// The sections both full-report tests request, in the order the index and body are
        /// expected to list them.
        /// </summary>
        static readonly RT[] MainSections = { RT.DATA_REPORT, RT.DATA_GRAPH, RT.ALARM_REPORT, RT.ALARM_DATA_REPORT, RT.AVERAGE_REPORT,
            RT.AVERAGE_SUMMARY_REPORT, RT.MKT_REPORT, RT.CUSTOM_REPORT, RT.EVENT_REPORT };

        // Each string must occur in the text after the one before it.
        static void AssertInOrder(string text, params string[] parts)
        {
            // Search position; it only moves forward, so a repeated label such as "Data Report"
            // (first in the index, then as a heading) must be found twice.
            int at = 0;
            foreach (string part in parts)
            {
                int found = text.IndexOf(part, at, StringComparison.Ordinal);
                Assert.True(found >= 0, "\"" + part + "\" not found after position " + at + " in:\n" + text);
                // The next part is searched for after the end of this match, so parts cannot
                // overlap.
                at = found + part.Length;
            }
        }

        [Fact]
        public void PdfReportShowsIndexTitleHeaderFooterAndEverySection()
        {
            // Custom header with one visible field and a footer, to check both on the later pages.
            ReportGenerator generator = Generator(RF.PDF, MainSections);
            Header_Footer headerFooter = generator.GetHeader_Footer();
            headerFooter.HeaderType = ReportConstants.HeaderType.CUSTOM;
            headerFooter.HeaderFields().Add(new Header().Name("Site").Value("Plant 3").Visible(true));
            headerFooter.Footer = "QA copy";

            // Expected order: the index listing, then the title page data, then each section's
            // values, then the observation and conclusion.
            string text = PdfText(generator.GenerateReport());

            AssertInOrder(text, "Index", "Data Report", "Data Graph", "Alarm Report", "Alarm Data Report", "Statistical Calculations",
                "Interval Calculations", "MKT Calculations", "Custom Report", "Event Report",
                "Autoclave Validation", "Acme Labs", "AC-2024-031", "Logger-A", "CC-9",
                "Data Report", "Chamber Top", "TT-101", "10:03:00", "124.6", "10:08:00", "114.8",
                "Data Graph", "CH1", "CH2", "CH3",
                "Alarm Report", "Chamber Top", "01-03-2024 10:03:00", "124.6", "01-03-2024 10:06:00", "124.9", "Chamber Mid", "01-03-2024 10:08:00", "114.8",
                "Alarm Data Report", "124.6",
                "Statistical Calculations", "10:08:00", "114.8", "2", "120.8", "1",
                "Interval Calculations", "Chamber Mid", "114.8", "01-03-2024 10:08:00",
                "MKT Calculations", "83.144", "Chamber Top", "121.56",
                "Custom Report", "TAG", "Load 7", "Operator", "R. Iyer",
                "Event Report", "01-03-2024 10:03:00", "Door opened",
                "Observation", "Chamber Top went over the limit twice.", "Cycle accepted.");
            // Header and footer are on every page after the title page.
            int pages = Regex.Matches(text, @"Page \d+ of").Count;
            // Each page-number stamp is counted once; header and footer must appear on exactly one
            // page fewer.
            Assert.Equal(pages - 1, Regex.Matches(text, "QA copy").Count);
            Assert.Equal(pages - 1, Regex.Matches(text, "Site : Plant 3").Count);
        }

        [Fact]
        public void HtmlReportShowsEverySectionAndWritesTheGraphBesideIt()
        {
            // HTML writes graph images under ReportImagePath, so it must point at the test folder
            // before generating.
            ReportGenerator generator = Generator(RF.HTML, MainSections);
            generator.ReportImagePath = dir;

            string page = Encoding.UTF8.GetString(generator.GenerateReport());

            // "<td>10:08:00</td><td>120.8</td><td>114.8</td>" is Readings row 8, the CH2 low alarm
            // beside CH1's reading.
            AssertInOrder(page, "<h1>Autoclave Validation</h1>", "Acme Labs", "AC-2024-031", "Logger-A", "LM-4711",
                "<b>Data Report<br>", "Chamber Top<br>TT-101<br>DegC", "<td>10:03:00</td><td>124.6</td>", "<td>10:08:00</td><td>120.8</td><td>114.8</td>",
                "<b>Data Graph<br>", "<img src=\"Images/DataGraph.PNG\">",
                "<b>Alarm Report<br>", "Chamber Top", "01-03-2024 10:03:00", "124.6", "Chamber Mid", "01-03-2024 10:08:00", "114.8",
                "<b>Alarm Data Report<br>", "<td>124.9</td>",
                "<b>Statistical Calculations<br>", "<td>10:08:00</td><td>114.8</td><td>2</td>",
                "<b>Interval Calculations<br>", "<td>Chamber Mid</td><td>114.80</td><td>01-03-2024 10:08:00</td>",
                "<b>MKT Calculations<br>", "83.144", "<td>Chamber Top</td><td>121.56</td>",
                "<b>Custom Report<br>", "<td>TAG</td><td>Load 7</td>",
                "<b>Event Report<br>", "<td>Door opened</td>",
                "Chamber Top went over the limit twice.", "Cycle accepted.", "</html>");
            // No {NAME}-style placeholder of the HTML template may be left unreplaced.
            Assert.DoesNotMatch(@"\{[A-Z0-9_]+\}", page);
            // The page links Images/DataGraph.PNG, so the file must exist under dir/Images, at
            // least 700 by 350 pixels.
            using (System.Drawing.Image graph = System.Drawing.Image.FromFile(Path.Combine(dir, "Images", "DataGraph.PNG")))
                Assert.True(graph.Width >= 700 && graph.Height >= 350, graph.Size.ToString());
        }

        [Fact]
        public void AlarmDataReportStartsADateRowForAReadingAWeekLater()
        {
            ReportGenerator generator = Generator(RF.HTML, RT.ALARM_DATA_REPORT);
            // Only the alarm table's last record moves to seven days after T0; the stage is
            // extended to eight days so that record is still inside it.
            generator.BatchAlarmDataTable.Rows[9][0] = T0.AddDays(7).ToString(Fmt, CultureInfo.InvariantCulture);
            generator.GetStageInfo()[0].EndTime = T0.AddDays(8);
            generator.ReportImagePath = dir;

            string page = Encoding.UTF8.GetString(generator.GenerateReport());

            // The records before the jump share one date row; the moved record must start a new
            // date row and show just its time and reading.
            AssertInOrder(page, "<b>Alarm Data Report<br>", "01-03-2024", "<td>10:08:00</td>", "08-03-2024", "<td>10:00:00</td><td>119.5</td>");
        }

        [Fact]
        public void AverageSummaryLeavesAMissingReadingOutOfTheAverage()
        {
            ReportGenerator generator = Generator(RF.HTML, RT.AVERAGE_SUMMARY_REPORT);
            // CH3's 10:09 reading becomes NaN. The other nine average 1090.3 / 9 = 121.144, shown
            // as 121.14; min 118.20 at 10:00 and max 122.60 at 10:04 stay the same.
            generator.BatchDataTable.Rows[9][3] = "NaN";
            generator.ReportImagePath = dir;

            string page = Encoding.UTF8.GetString(generator.GenerateReport());

            Assert.Contains("<td>Chamber Drain</td><td>118.20</td><td>01-03-2024 10:00:00</td><td>122.60</td><td>01-03-2024 10:04:00</td><td>121.14</td>", page);
        }

        [Fact]
        public void IntervalCalculationsFormat2IsWrittenWithAnOverReadingInTheSecondChannel()
        {
            // Dispose resets this static template after the test.
            ReportConstants.REPORT_TEMPLATES = ReportConstants.ReportTemplates.FORMAT_2;
            ReportGenerator generator = Generator(RF.HTML, RT.AVERAGE_SUMMARY_REPORT);
            // CH2 at 10:04 becomes "OVER" in both the data and alarm tables; the test passes if
            // the section heading is written rather than the run failing.
            generator.BatchDataTable.Rows[4][2] = "OVER";
            generator.BatchAlarmDataTable.Rows[4][2] = "OVER";
            generator.ReportImagePath = dir;

            Assert.Contains("<b>Interval Calculations<br>", Encoding.UTF8.GetString(generator.GenerateReport()));
        }

        [Fact]
        public void CsvExportHoldsTheBatchHeaderAndEveryReading()
        {
            // No sections are passed, and the CSV branch of Generator adds no stage either.
            string csv = Encoding.UTF8.GetString(Generator(RF.CSV).GenerateReport());

            // Expected lines use plain commas, while the header lines above use ", " between
            // cells.
            string[] rows = Enumerable.Range(0, 10).Select(i => T0.AddMinutes(i).ToString(Fmt, CultureInfo.InvariantCulture) + "," +
                Readings[i, 0] + "," + Readings[i, 1] + "," + Readings[i, 2]).ToArray();
            AssertInOrder(csv, new[] { "BATCH :  , AC-2024-031", "START DATE AND TIME :  , 01-03-2024 10:00:00",
                "Date Time, Chamber Top, Chamber Mid, Chamber Drain", ", TT-101, TT-102, TT-103", ", DegC, DegC, DegC" }.Concat(rows).ToArray());
        }

        [Fact]
        public void EveryTemplateAndIndustryWritesEachSectionInPdfAndHtml()
        {
            // The nine main sections plus five more, giving fourteen sections for Pharma.
            RT[] all = MainSections.Concat(new[] { RT.STABILITY_UNIFORMITY_REPORT, RT.F0_FH_REPORT, RT.HOLD_TIME_REPORT,
                RT.AUDITTRAIL_REPORT, RT.ALARM_DATA_GRAPH }).ToArray();
            RT[] rubber = { RT.DATA_REPORT, RT.DATA_GRAPH, RT.ALARM_DATA_GRAPH };
            // Each template in the enum is combined with both industries; Dispose resets both
            // statics at the end.
            foreach (ReportConstants.ReportTemplates template in Enum.GetValues(typeof(ReportConstants.ReportTemplates)))
                foreach (ReportConstants.ReportForIndustry industry in new[] { ReportConstants.ReportForIndustry.Pharma, ReportConstants.ReportForIndustry.Rubber })
                {
                    ReportConstants.REPORT_TEMPLATES = template;
                    ReportConstants.REPORT_FOR_INDUSTRY = industry;
                    bool isRubber = industry == ReportConstants.ReportForIndustry.Rubber;
                    RT[] sections = isRubber ? rubber : all;
                    // FORMAT_2 has no Rubber variants; PDF FORMAT_1 and FORMAT_2 have no alarm data graph.
                    string[] values = isRubber ? (template == ReportConstants.ReportTemplates.FORMAT_2 ? new[] { "124.6" } : new[] { "124.6", "Grade A", "B-77" })
                        : new[] { "124.6", "Load 7", "Door opened", "Batch started", "83.144", "00:05:00", "121.1", "12.0" };
                    string label = template + " " + industry + ": ";

                    // The comparison relies on the template enum order: ALARM_DATA_GRAPH is asked
                    // for in PDF only from FORMAT_3 on.
                    ReportGenerator pdf = Generator(RF.PDF, sections.Where(s => s != RT.ALARM_DATA_GRAPH || template >= ReportConstants.ReportTemplates.FORMAT_3).ToArray());
                    string text = PdfText(pdf.GenerateReport());
                    // The index comes before the title text, so everything before "Autoclave
                    // Validation" is searched for the section names.
                    string index = text.Substring(0, text.IndexOf("Autoclave Validation"));
                    foreach (ReportTypes section in pdf.GetStageInfo()[0].ReportTypes)
                        Assert.True(index.Contains(section.ReportName), label + section.ReportName + " missing from the index:\n" + text);
                    foreach (string value in values)
                        Assert.True(text.Contains(value), label + value + " missing from the PDF:\n" + text);

                    ReportGenerator html = Generator(RF.HTML, sections);
                    // A separate image folder for each template and industry, so the File.Exists
                    // checks below can only find images from this run.
                    html.ReportImagePath = Path.Combine(dir, template + "-" + industry);
                    string page = Encoding.UTF8.GetString(html.GenerateReport());
                    // The HTML stability section writes nothing (its Generate returns null).
                    foreach (ReportTypes section in html.GetStageInfo()[0].ReportTypes.Where(s => s.ReportName != "Stability & Uniformity"))
                        Assert.True(page.Contains("<b>" + section.ReportName + "<br>"), label + section.ReportName + " missing from the HTML:\n" + page);
                    foreach (string value in values)
                        Assert.True(page.Contains(value), label + value + " missing from the HTML:\n" + page);
                    Assert.DoesNotMatch(@"\{[A-Z0-9_]+\}", page);
                    // Both section lists contain DATA_GRAPH and ALARM_DATA_GRAPH, so both images
                    // are expected for every combination.
                    foreach (string image in new[] { "DataGraph.PNG", "AlarmDataGraph.PNG" })
                        Assert.True(File.Exists(Path.Combine(html.ReportImagePath, image)), label + image);
                }
        }

        [Fact]
        public void StageWithoutIntervalTakesEveryReading()
        {
            ReportGenerator generator = Generator(RF.HTML, RT.DATA_REPORT);
            // With interval 0 the stage is expected to list every reading rather than run without
            // end.
            generator.GetStageInfo()[0].Interval = 0;
            generator.ReportImagePath = dir;

            // Run on a task with a 60-second wait, so a hang fails the test instead of blocking
            // the run.
            System.Threading.Tasks.Task<byte[]> run = System.Threading.Tasks.Task.Run(() => generator.GenerateReport());

            Assert.True(run.Wait(TimeSpan.FromSeconds(60)), "the report did not finish");
            // All ten times start with "10:0" (10:00 to 10:09), so ten such rows means that no
            // reading was dropped or repeated.
            Assert.Equal(10, Regex.Matches(Encoding.UTF8.GetString(run.Result), "<tr><td>10:0").Count);
        }

        [Fact]
        public void OneRecordStageWritesStatisticsWithZeroCycleTime()
        {
            foreach (ReportConstants.ReportTemplates template in new[] { ReportConstants.ReportTemplates.FORMAT_1, ReportConstants.ReportTemplates.FORMAT_2, ReportConstants.ReportTemplates.FORMAT_3 })
                foreach (RF format in new[] { RF.PDF, RF.HTML })
                {
                    ReportConstants.REPORT_TEMPLATES = template;
                    ReportGenerator generator = Generator(format, RT.AVERAGE_REPORT);
                    // Start and end are both T0, so the stage holds only the 10:00 record and its
                    // cycle time is 00:00:00.
                    generator.GetStageInfo()[0].EndTime = T0;
                    generator.ReportImagePath = dir;
                    byte[] report = generator.GenerateReport();
                    string text = format == RF.PDF ? PdfText(report) : Encoding.UTF8.GetString(report);
                    AssertInOrder(text, "Statistical Calculations", "10:00:00", "00:00:00");
                }
        }

        [Fact]
        public void StabilityAndUniformityLeaveARecordWithNoReadingOut()
        {
            ReportGenerator generator = Generator(RF.PDF, RT.STABILITY_UNIFORMITY_REPORT);
            // Every channel of the 10:09 record becomes NaN, so the whole record has no reading.
            for (int col = 1; col <= 3; col++)
                generator.BatchDataTable.Rows[9][col] = "NaN";

            string text = PdfText(generator.GenerateReport());

            // Channel averages 121.7, 120.1 and 121.1; record averages 117.9 to 122.9.
            AssertInOrder(text.Substring(text.IndexOf("Average Max", StringComparison.Ordinal)),
                "Uniformity", "121.7", "120.1", "1.5", "122.9", "117.9", "5.0");
        }

        [Fact]
        public void CombinedLethalityReportHoldsTheChartParameters()
        {
            foreach (ReportConstants.ReportTemplates template in new[] { ReportConstants.ReportTemplates.FORMAT_1, ReportConstants.ReportTemplates.FORMAT_2 })
            {
                ReportConstants.REPORT_TEMPLATES = template;
                ReportGenerator generator = Generator(RF.PDF, RT.F0_FH_REPORT);
                // The flag is set on the inputs object Generator already filled, after the
                // sections were added.
                generator.ReportInputs().IsCombineReport = true;

                // ZValue 10 is expected with one decimal place, as "10.0".
                AssertInOrder(PdfText(generator.GenerateReport()), "Base Temperature", "121.1", "Z Value", "10.0", "Where,");
            }
        }

        [Fact]
        public void AuditTrailReportWritesTheSameSectionForEachStage()
        {
            ReportGenerator generator = Generator(RF.PDF, RT.AUDITTRAIL_REPORT);
            generator.ReportInputs().IsAuditTrailDLLReport = true;
            // The second stage's section gets no SelectedChannels, unlike those added by
            // Generator.
            StageInfo second = new StageInfo { StartTime = T0, EndTime = T0.AddMinutes(9), Interval = 1, Note = "Night shift", ReportTypes = new List<ReportTypes>() };
            second.ReportTypes.Add(generator.ReportTypes(RT.AUDITTRAIL_REPORT));
            generator.GetStageInfo().Add(second);

            // One "Batch started" per stage: the same audit-trail rows are written once for each
            // of the two stages.
            Assert.Equal(2, Regex.Matches(PdfText(generator.GenerateReport()), "Batch started").Count);

            // The same section twice in one stage cannot be indexed; the failure is logged.
            second.ReportTypes.Add(generator.ReportTypes(RT.AUDITTRAIL_REPORT));
            // This call must return normally; the engine catches the exception and writes it to
            // the log in dir.
            generator.GenerateReport();
            Assert.Contains("GenerateAuditTrailReport() Exception", File.ReadAllText(Path.Combine(dir, "ReportUtility.log")));
        }
    }
}
