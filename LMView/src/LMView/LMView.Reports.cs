using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using com.dalrodor.reportutil;

namespace LMView
{
    /// <summary>
    /// The report of the opened .lm file through the report engine (ReportUtility): the file's
    /// tables go into a ReportGenerator, the sections follow the saved report sequence and a PDF
    /// takes the header and footer chosen in the Header Footer dialog.
    /// </summary>
    public partial class LMView
    {
        /// <summary>
        /// The file type picked in the dialog is the report's format; the filters are in the order
        /// of Constants.ReportFormat (CSV, PDF, HTML).
        /// </summary>
        private void reportMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.Title = "Report";
            saveFileDialog.FileName = "";
            saveFileDialog.Filter = "CSV File|*.csv|PDF File|*.pdf|HTML File|*.html";
            saveFileDialog.FilterIndex = 2;
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK || saveFileDialog.FileName == "")
                return;

            writeReport((Constants.ReportFormat)(saveFileDialog.FilterIndex - 1), getReportInfo(saveFileDialog.FileName));
        }

        /// <summary>
        /// The report's inputs from the opened file: the first enabled device, the batch sheet's
        /// entries and the time span of the data table.
        /// </summary>
        private ReportInfo getReportInfo(string reportPath)
        {
            ReportInfo reportInfo = new ReportInfo();
            reportInfo.ReportPath = reportPath;
            reportInfo.ReportTittle = getAppSetting(Constants.REPORT_TITLE_KEY, "LMView Report");
            reportInfo.LMDevice = littleMasterFileData.getEnableLMDevices()[0];
            reportInfo.ReportGenerationTime = DateTime.Now;
            reportInfo.DateTimeFormat = Constants.DATE_AND_TIME_FORMAT;
            reportInfo.BatchInfo = new List<KeyValuePair<string, string>>();
            // The names are kept as stored, padded to the length of their fields.
            foreach (DataRow row in littleMasterFileData.BatchConfigurationDataTable(reportInfo.DateTimeFormat).Rows)
                reportInfo.BatchInfo.Add(new KeyValuePair<string, string>(row[0].ToString(), row[1].ToString().TrimEnd('\0', ' ')));
            reportInfo.ActivationEnergy = activationEnergy;
            reportInfo.StartTime = littleMasterDataTable.filterMinDateTime;
            reportInfo.EndTime = littleMasterDataTable.filterMaxDateTime;
            return reportInfo;
        }

        /// <summary>
        /// Writes the bytes the report engine returns to the report's file.
        /// </summary>
        public void writeReport(Constants.ReportFormat format, ReportInfo reportInfo)
        {
            try
            {
                byte[] report = getReportGenerator(format, reportInfo).GenerateReport();
                if (report == null)
                    throw new InvalidOperationException("The report engine returned no report.");
                File.WriteAllBytes(reportInfo.ReportPath, report);
                MyMessageBox.ShowBox(reportInfo.ReportPath + " \n" + format + " File Created.", "Report", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
            }
            catch (Exception ex)
            {
                Logger.Log(ex.Message);
                MyMessageBox.ShowBox(format + " report is not generated due to Error.", "Error", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Error);
            }
        }

        /// <summary>
        /// A ReportGenerator filled as ReportUtility reads it: the readings, the channel, limit and
        /// MKT tables, one stage over the data table's span with the sections of the saved
        /// sequence, and for a PDF the saved header and footer.
        /// </summary>
        private ReportGenerator getReportGenerator(Constants.ReportFormat format, ReportInfo reportInfo)
        {
            ReportLogger.LoggerPath = Application.StartupPath;
            new ReportFormat().SetDateTimeFormat(reportInfo.DateTimeFormat);
            ReportGenerator generator = ReportGenerator.GetInstance((ReportConstants.ReportFormat)Enum.Parse(typeof(ReportConstants.ReportFormat), format.ToString()));
            generator.DateTimeFormat = reportInfo.DateTimeFormat;
            generator.BatchDataTable = getReportDataTable(reportInfo.DateTimeFormat);
            generator.BatchAlarmDataTable = generator.BatchDataTable.Copy();
            generator.ChannelDataTable = new DataTable();
            generator.ChannelDataTable.Merge(channelDataTable);
            foreach (DataRow row in generator.ChannelDataTable.Rows)
                row.ItemArray = Array.ConvertAll(row.ItemArray, value => (object)value.ToString().TrimEnd('\0', ' '));
            generator.AlarmDataTable = alarmDataTable;
            generator.CustomDataTable = lmDataTable;

            // The tagged readings mark the tag data graph, laid out as the graph reads them: [0]
            // the tag's letter (A, R, E, P), [1] the date and time, then the data table's columns.
            DataTable markers = new DataTable();
            markers.Columns.Add("Tag Name");
            foreach (DataColumn column in littleMasterDataTable.Columns)
                markers.Columns.Add(column.ColumnName);
            foreach (DataRow tag in tagDataTable.Rows)
            {
                DataRow row = markers.NewRow();
                row[0] = tag["Tag Name"];
                row[1] = DateTime.ParseExact(tag["Date And Time"].ToString(), tagDataTable.DateTimeFormat, CultureInfo.CurrentCulture).ToString(reportInfo.DateTimeFormat, CultureInfo.InvariantCulture);
                for (int j = 2; j < markers.Columns.Count; j++)
                    if (tagDataTable.Columns.Contains(markers.Columns[j].ColumnName))
                        row[j] = tag[markers.Columns[j].ColumnName];
                markers.Rows.Add(row);
            }
            generator.MarkerDataTable = markers;

            // ReportUtility pairs MKT column i with channel column i, so the MKT table gets the
            // channel table's columns, each device's temperature column filled from MKTDataTable.
            DataTable mkt = new DataTable();
            BitArray temperatureChannels = new BitArray(channelDataTable.Columns.Count);
            for (int i = 0; i < channelDataTable.Columns.Count; i++)
            {
                mkt.Columns.Add(channelDataTable.Columns[i].ColumnName, typeof(double));
                temperatureChannels[i] = channelDataTable.Columns[i].ColumnName.Contains("Temperature");
            }
            foreach (DataRow reading in mktDataTable.Rows)
            {
                DataRow row = mkt.NewRow();
                foreach (DataColumn column in mktDataTable.Columns)
                    for (int i = 0; i < mkt.Columns.Count; i++)
                        if (temperatureChannels[i] && mkt.Columns[i].ColumnName.Split('\n')[0] == column.ColumnName.Split('\n')[0])
                            row[i] = reading[column];
                mkt.Rows.Add(row);
            }
            generator.MKTDataTable = mkt;
            if (generator is CSVReport)
                ((CSVReport)generator).SetMinMaxDataTable(minMaxDataTable);

            BatchInfo batchInfo = generator.BatchInfo;
            batchInfo.BatchName = reportInfo.BatchInfo[0].Value;
            batchInfo.OperatorName = reportInfo.BatchInfo[1].Value;
            batchInfo.BatchStartTime = reportInfo.StartTime.Ticks;
            batchInfo.BatchStopTime = reportInfo.EndTime.Ticks;
            batchInfo.StoreInterval = littleMasterFileData.getInterval();
            // Start and stop have lines of their own, so the six fields are the other entries. The
            // CSV report writes the batch name on a line of its own too; its sixth field is left
            // without a key.
            List<KeyValuePair<string, string>> batchFields = reportInfo.BatchInfo.FindAll(x => !(generator is CSVReport && x.Key == "Batch Name"));
            List<KeyValuePair<string, string>> fields = batchFields.FindAll(x => !x.Key.StartsWith("Report st"));
            fields.Add(new KeyValuePair<string, string>("", ""));
            batchInfo.Field1 = fields[0];
            batchInfo.Field2 = fields[1];
            batchInfo.Field3 = fields[2];
            batchInfo.Field4 = fields[3];
            batchInfo.Field5 = fields[4];
            batchInfo.Field6 = fields[5];
            batchInfo.BatchFields = batchFields;
            foreach (LMDevice device in littleMasterFileData.getEnableLMDevices())
            {
                DeviceInfo deviceInfo = new DeviceInfo();
                deviceInfo.DeviceName = device.SerialNumber;
                deviceInfo.CompanyName = "";
                deviceInfo.ProductCode = device.ProductCode;
                deviceInfo.SerialNumber = device.SerialNumber;
                deviceInfo.VersionNumber = device.VersionNumber;
                deviceInfo.DataFormat = littleMasterFileData.getUnit();
                deviceInfo.Accuracy = "";
                deviceInfo.CalibrationCertificateNumber = "";
                deviceInfo.CalibrationCertificateValidityUpto = "";
                deviceInfo.CalibratedBy = "";
                generator.DeviceInfo.Add(deviceInfo);
            }

            ReportInputs reportInputs = generator.ReportInputs();
            reportInputs.ReportTitle = reportInfo.ReportTittle;
            reportInputs.CompanyName = getAppSetting(Constants.COMPANY_NAME_KEY, "");
            reportInputs.AdditionalInformation = "";
            reportInputs.IsBatchInfoInReport = true;
            reportInputs.IsDeviceInfoInReport = true;
            reportInputs.ActivityEnergy = reportInfo.ActivationEnergy;
            reportInputs.ReportStartTime = reportInfo.StartTime;
            reportInputs.ReportEndTime = reportInfo.EndTime;
            reportInputs.SetPrecision = Constants.DECIMAL_FORMAT == "1" ? ReportConstants.Precision.ZERO_DECIMAL_PLACE
                : Constants.DECIMAL_FORMAT == "0.1" ? ReportConstants.Precision.ONE_DECIMAL_PLACE : ReportConstants.Precision.TWO_DECIMAL_PLACE;
            reportInputs.IsFixedHeader = getAppSetting(Constants.HEADER_KEY, "") == "";

            Header_Footer headerFooter = generator.GetHeader_Footer();
            if (headerFooter != null)
                setHeaderFooter(headerFooter, reportInfo);

            // CSV has no stages: it writes the readings only.
            if (generator.GetStageInfo() == null)
                return generator;
            StageInfo stage = new StageInfo();
            stage.StartTime = reportInfo.StartTime;
            stage.EndTime = reportInfo.EndTime;
            stage.Interval = 1;
            stage.Note = "Default";
            stage.ReportTypes = new List<ReportTypes>();
            int graph = 0;
            foreach (ReportConstants.ReportType type in Constants.GetReportTypesInSequence())
            {
                ReportTypes section = generator.ReportTypes(type);
                if (section == null)
                    continue;
                section.SelectedChannels = type == ReportConstants.ReportType.MKT_REPORT ? temperatureChannels : new BitArray(channelDataTable.Columns.Count, true);
                // The names of Customize Report Sequence; the second data graph is the one with
                // the tagged readings marked.
                section.ReportName = ReportConstants.getReportTitle(type);
                if (type == ReportConstants.ReportType.CUSTOM_REPORT)
                    section.ReportName = "Tag Data";
                if (type == ReportConstants.ReportType.AVERAGE_SUMMARY_REPORT)
                    section.ReportName = "Min Max Avg Report";
                if (type == ReportConstants.ReportType.DATA_GRAPH && graph++ == 1)
                {
                    section.ReportName = "Tag Data Graph";
                    section.IsGraphWithMarker = true;
                }
                stage.ReportTypes.Add(section);
            }
            generator.GetStageInfo().Add(stage);
            if (format == Constants.ReportFormat.HTML)
                generator.ReportImagePath = Path.GetDirectoryName(Path.GetFullPath(reportInfo.ReportPath));
            return generator;
        }

        /// <summary>
        /// The choices of the Header Footer dialog as the application settings keep them: an image
        /// header when a header image is saved, else the fixed header with the batch entries; a
        /// custom footer when its text is saved, else the footer with the report info (on all
        /// pages or the last) or the fixed footer.
        /// </summary>
        private void setHeaderFooter(Header_Footer headerFooter, ReportInfo reportInfo)
        {
            headerFooter.Header = getAppSetting(Constants.HEADER_KEY, "");
            if (headerFooter.Header != "")
                headerFooter.HeaderType = ReportConstants.HeaderType.IMAGE;
            else
            {
                // One line: a header that wraps onto more lines leaves an empty page after each
                // section.
                headerFooter.HeaderType = ReportConstants.HeaderType.CUSTOM;
                headerFooter.HeaderFields().Add(new Header().Name(reportInfo.BatchInfo[0].Key).Value(reportInfo.BatchInfo[0].Value).Visible(true));
                headerFooter.HeaderFields().Add(new Header().Name(reportInfo.BatchInfo[1].Key).Value(reportInfo.BatchInfo[1].Value).Visible(true));
                headerFooter.HeaderFields().Add(new Header().Name("Start").Value(reportInfo.StartTime.ToString(reportInfo.DateTimeFormat)).Visible(true));
                headerFooter.HeaderFields().Add(new Header().Name("Stop").Value(reportInfo.EndTime.ToString(reportInfo.DateTimeFormat)).Visible(true));
            }

            headerFooter.Footer = getAppSetting(Constants.FOOTER_KEY, "");
            headerFooter.IsFixedPageFooterWithReportInfo = headerFooter.Footer == "" && getAppSetting(Constants.FOOTER_WITH_REPORT_INFO_KEY, "False") == "True";
            headerFooter.IsFixedFooter = headerFooter.Footer == "" && !headerFooter.IsFixedPageFooterWithReportInfo;
            headerFooter.ReportInfoOnPage = (ReportConstants.ReportInfoOn)int.Parse(getAppSetting(Constants.REPORT_INFO_ON_KEY, "0"));
            // The report info footer prints four fields, two to a line.
            headerFooter.FooterFields().Add(new Header().Name("Report Generated On").Value(reportInfo.ReportGenerationTime.ToString(reportInfo.DateTimeFormat)).Visible(true));
            headerFooter.FooterFields().Add(new Header().Name("Logger").Value(reportInfo.LMDevice.SerialNumber).Visible(true));
            headerFooter.FooterFields().Add(new Header().Name("Performed By").Value("____________________").Visible(true));
            headerFooter.FooterFields().Add(new Header().Name("Reviewed By").Value("____________________").Visible(true));
        }

        /// <summary>
        /// The readings as ReportUtility reads them: [0] the date and time in the report's format,
        /// then one value per channel, all text.
        /// </summary>
        private DataTable getReportDataTable(string dateTimeFormat)
        {
            DataTable table = new DataTable();
            foreach (DataColumn column in littleMasterDataTable.Columns)
                table.Columns.Add(column.ColumnName).Caption = column.Caption.Replace("\n", " ");
            foreach (DataRow reading in littleMasterDataTable.Rows)
            {
                DataRow row = table.NewRow();
                row[0] = ((DateTime)reading[0]).ToString(dateTimeFormat, CultureInfo.InvariantCulture);
                for (int j = 1; j < table.Columns.Count; j++)
                    row[j] = reading[j].ToString();
                table.Rows.Add(row);
            }
            return table;
        }
    }
}
