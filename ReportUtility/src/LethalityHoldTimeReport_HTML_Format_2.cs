/*
 * Builds the F0/Fh and Fd lethality sections of an HTML report by cutting the HtmlReportTemplate_2
 * resource at its markers and filling in the pieces. Generate loads one section's Z value and
 * temperatures into fields and calls GenerateReport. GenerateReport computes channel statistics,
 * then builds the header cells, one dated row per value, and the bar chart with its formula block.
 * The fields and the statistics object are shared state. They must be set before the row, chart
 * and formula helpers run, because those helpers read them instead of taking them as arguments.
 */
using System;
using System.Globalization;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Data.SqlClient;
using ReportUtility.Properties;
using ZedGraph;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Same layout as format 1. It differs in four ways: it always uses BatchDataTable, it puts
    /// device, name and "minute" in the headers, it uses the user precision for values and bar
    /// labels, and it picks each row's date from that row's own timestamp.
    /// </summary>
    internal class LethalityHoldTimeReport_HTML_Format_2 : LethalityHoldTimeReport
    {
        /// <summary>
        /// Values for the section being built. Generate sets them, GenerateReport passes them to
        /// the statistics, and GetF0FhFdValue prints them in the formula block.
        /// </summary>
        private double dZValue;
        private double dBaseTemperature;
        private double dCalculationTemperature;

        /// <summary>
        /// Besides picking the section, this flag chooses the chart file name and the formula
        /// header, image and description.
        /// </summary>
        private bool bISF0Report;        // true: Generating F0/Fh report. false: Generating Fd report.

        /// <summary>
        /// GenerateReport assigns this, and CreateFoFhReportRows reads its start index. Rows can
        /// only be built after it is set in the same run, or they use the previous section's
        /// statistics.
        /// </summary>
        private BatchChannelStatistics batchChannelStatistics = null;

        /// <summary>
        /// Runs F0/Fh first and then Fd. The fields set here are read later by GetF0FhFdValue, so
        /// they must be set before each GenerateReport call.
        /// </summary>
        internal override string Generate()
        {
            String strReport = "";
            String strFDReport = "";
            if (ReportInputs.IsF0FhReport)
            {
                dZValue = ReportInputs.ZValue;
                dBaseTemperature = ReportInputs.BaseTemperature;
                dCalculationTemperature = ReportInputs.CalculationTemperature;
                bISF0Report = true;

                strReport = GenerateReport();
            }

            if (ReportInputs.IsFdReport)
            {
                dZValue = ReportInputs.ZValueForFd;
                dBaseTemperature = ReportInputs.BaseTemperatureForFd;
                dCalculationTemperature = ReportInputs.CalculationTemperatureForFd;
                bISF0Report = false;

                strFDReport = GenerateReport();
            }

            // A section that returns null adds nothing here, because a null string joins as empty.
            return strReport + strFDReport;
        }

        /// <summary>
        /// Returns the template unchanged when it is empty, and null when the statistics give no
        /// channels. Otherwise it returns the built section. Each marker it splits on must be
        /// present, or an index read throws.
        /// </summary>
        private String GenerateReport()
        {
            String strF0FhContent = ReportUtility.Properties.Resources.HtmlReportTemplate_2;

            if (strF0FhContent != "")
            {
                //split at first stage
                String[] strSFirstSplit = strF0FhContent.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);

                //split at second stage
                String[] strSecondSplit = strSFirstSplit[1].Split(new string[] { "{F0_FH_REPORT}" }, StringSplitOptions.None);
                
                // Only the text after the first {STAGE} marker is used, up to a second one if
                // present. Within it, only the text after the first {F0_FH_REPORT} marker is used,
                // up to the next one.
                String strFHContent = strSecondSplit[1];

                // The "Default" stage shows no stage name and no brackets around the report name.
                // Any other stage gets a "Stage : " label and a bracketed name.
                if (Stage.Note == "Default")
                {
                    strFHContent = strFHContent.Replace("{STAGE_NAME}", "");
                    strFHContent = strFHContent.Replace("{REPORT_TYPE}", ReportName);
                }
                else
                {
                    strFHContent = strFHContent.Replace("{STAGE_NAME}", "Stage : " + Stage.Note);
                    strFHContent = strFHContent.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
                }

                String strF0FhTableContent = strFHContent;

                // Always uses the unfiltered table, so the filtered flag has no effect in this
                // format.
                batchChannelStatistics = new BatchChannelStatistics(BatchDataTable, SelectedChannels);


                // The Z value and temperatures go in before getF0DataChannelStatistics is called,
                // so the values are computed for this section's settings.
                batchChannelStatistics.setZValue(dZValue);

                // With the individual flag set, the individual setters are used. Otherwise the
                // whole-batch flag is passed to the plain setters.
                if (ReportInputs.IsF0FDCalcIndividual)
                {
                    batchChannelStatistics.setIndividualBaseTemperature(dBaseTemperature);
                    batchChannelStatistics.setIndividualF0CalculationTemperature(dCalculationTemperature);
                }
                else
                {
                    batchChannelStatistics.setBaseTemperature(dBaseTemperature, ReportInputs.IsHoleBatchF0Calculation);
                    batchChannelStatistics.setF0CalculationTemperature(dCalculationTemperature, ReportInputs.IsHoleBatchF0Calculation);
                }


                ChannelStatistics[] selectedChannelsF0Statistics = batchChannelStatistics.getF0DataChannelStatistics();

                if (selectedChannelsF0Statistics == null)
                {
                    return null;
                }

                // Adds one column for Time. This count becomes the colspan of each date header, so
                // ChannelDataTable must have one column per selected channel.
                int iNoOfColumns = this.ChannelDataTable.Columns.Count + 1;

                //split at third stage
                String[] strFhSplitThird = strF0FhTableContent.Split(new string[] { "{HEADER_COLUMN_CHANNEL}" }, StringSplitOptions.None);

                String strF0HeaderColumnChannel = strFhSplitThird[1];
                String strChannelHeaderContent = CreateF0FhFdHeaderColumnChannel(strF0HeaderColumnChannel);
                // Only part [0] and the built header cells are kept from this split, and the
                // section goes on from part [2]. The marker therefore has to appear at least
                // twice.
                strF0FhTableContent = strFhSplitThird[0] + strChannelHeaderContent;

                String strFhSplitFourth = strFhSplitThird[2];
                String[] strFhSplitFifth = null;

                String strF0DataContent = "";

                DateTime? iTempDate = null;
                // The row count comes from the first channel only, and every channel is read at
                // the same index. An empty statistics array throws here.
                int iNoOfRecord = selectedChannelsF0Statistics[0].getF0Values().Length;

                // Example of the date header: row 0 at 10:00:00, a 10-second gap and start index 6
                // add 60 seconds to row i's timestamp. If row 3 reads 23:59:30, its date becomes
                // the next day and a new header is written before that row.
                for (int i = 0; i < iNoOfRecord; i++)
                {
                    // The date is taken from row i's own timestamp plus the start offset (start
                    // index times the row 0 to 1 gap). The table must have at least as many rows
                    // as there are values.
                    DateTime dtTimeVal = new DateTime(DateTime.ParseExact(BatchDataTable.Rows[i][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks + batchChannelStatistics.getF0DataStartIndex() * (DateTime.ParseExact(BatchDataTable.Rows[1][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks - DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks));
                    String strD = dtTimeVal.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);
                    // split at fifth stage
                    strFhSplitFifth = strFhSplitFourth.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);
                    String beginT = strFhSplitFifth[0];
                    String dataT = strFhSplitFifth[1];
                    String endT = strFhSplitFifth[2];
                    String strR = "";

                    // A new date header is added when the date of the row time changes.
                    if (dtTimeVal.Date != iTempDate)
                    {
                        iTempDate = dtTimeVal.Date;
                        strR = beginT.Replace("{FO_FH_REPORT_COLSPAN}", Convert.ToString(iNoOfColumns));
                        strR = strR.Replace("{DATE}", strD);
                    }

                    String strF0DataRow = CreateFoFhReportRows(dataT, selectedChannelsF0Statistics, i);
                    strF0DataContent += strR + strF0DataRow;

                }

                // Split at sixth stage
                String[] strFhSplitSixth = strFhSplitFourth.Split(new string[] { "{F0_FH_GRAPH}" }, StringSplitOptions.None);
                // After the rows, the only further text added is the part after the first
                // {F0_FH_GRAPH} marker, up to a second one if present. The chart and formula block
                // are filled into that part.
                String strF0GraphContent = GetF0FhFdGraph(strFhSplitSixth[1], selectedChannelsF0Statistics);

                strF0DataContent += strF0GraphContent;


                strF0FhTableContent += strF0DataContent;

                strFHContent = strF0FhTableContent;

                strF0FhContent = strFHContent;
            }


            return strF0FhContent;
        }

        /// <summary>
        /// Builds one header cell per ChannelDataTable column. Each cell reads the device row and
        /// the channel-name row at that column.
        /// </summary>
        private String CreateF0FhFdHeaderColumnChannel(String strHeaderColumnChannelTemplate)
        {
            int iNoOfColumns = this.ChannelDataTable.Columns.Count + 1;
            String strReportHeaderColumnChannel = "";
            String[] strReportHeader = new String[iNoOfColumns];
            // The header has three lines, like the channel cells built below. This entry is never
            // emitted.
            strReportHeader[0] = "<br>Time<br>";
            for (int i = 1; i < iNoOfColumns; i++)
            {
                // Each channel header has three lines: device, channel name, and the unit
                // "minute".
                strReportHeader[i] = Convert.ToString(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][i - 1]) + "<br>" + Convert.ToString(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][i - 1]) + "<br>" + "minute";
                strReportHeaderColumnChannel += strHeaderColumnChannelTemplate.Replace("{CHANNEL_NAME}", strReportHeader[i]);
            }

            return strReportHeaderColumnChannel;
        }
        /// <summary>
        /// Builds one table row. It fills in {TIME}, then expands the part between the first two
        /// {DATA_CHANNEL_COLUMN} markers into one cell per channel. The marker must appear at least
        /// twice, because part [2] is read.
        /// </summary>
        private String CreateFoFhReportRows(String strDataRowTemplate, ChannelStatistics[] selectedChannelsF0Statistics, int recNo)
        {
            String strReportDataRows = "";

            if (selectedChannelsF0Statistics == null)
                return null;

            int iNoOfRecord = 0;
            
            iNoOfRecord = selectedChannelsF0Statistics[0].getF0Values().Length;
            
            String strReportDataRow = strDataRowTemplate;
            Debug.WriteLine("Row:  " + recNo.ToString() + " : " + DateTime.Now.ToString());
            
            DateTime dtTimeVal = new DateTime();

            // Row time is built from row 0 plus (recNo + start index) times the sample interval.
            // This can differ from the date-header time above, which is read from row recNo
            // itself.
            dtTimeVal = new DateTime(DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks + (recNo + batchChannelStatistics.getF0DataStartIndex()) * (DateTime.ParseExact(BatchDataTable.Rows[1][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks - DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks));

            String strTimeVal = null;

           
            // Example: row 0 at 08:00:00, a 30-second gap, start index 4 and recNo 3 give 08:00:00
            // plus 7 × 30 seconds, which is 08:03:30. This overload formats with the current
            // culture, while the date header uses the invariant culture.
            strTimeVal = dtTimeVal.ToString(ReportConstants.TIME_STAMP_FORMAT);
            
            strReportDataRow = strReportDataRow.Replace("{TIME}", strTimeVal);            


            //split at first stage
            String[] strF0FhSplitFirst = strReportDataRow.Split(new string[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);
            String strTempReportDataRows = strF0FhSplitFirst[1];
            String strKSITempReportDataRows = CreateF0FhReportDataColumnChannel(strTempReportDataRows, recNo, selectedChannelsF0Statistics);
            strReportDataRows += strF0FhSplitFirst[0] + strKSITempReportDataRows + strF0FhSplitFirst[2];

            return strReportDataRows;
        }

        /// <summary>
        /// Adds one cell per statistics entry, in array order, using the value at recNo. recNo must
        /// be below every channel's value count.
        /// </summary>
        private String CreateF0FhReportDataColumnChannel(String strDataColumnChannelTemplate, int recNo, ChannelStatistics[] selectedChannelsF0Statistics)
        {
            int iNoOfColumns = this.ChannelDataTable.Columns.Count + 1;
            String strReportDataRowsColumns = "";

            if (selectedChannelsF0Statistics == null)
            {
                return null;
            }


            foreach (ChannelStatistics chStat in selectedChannelsF0Statistics)
            {
                // GetPrecision is used as a composite format string, so it needs a {0...}
                // placeholder to show the value.
                String strChannelValue = String.Format(this.ReportInputs.GetPrecision, chStat.getF0Values()[recNo]);
                strReportDataRowsColumns += strDataColumnChannelTemplate.Replace("{DATA_VALUE}", strChannelValue);
            }

            return strReportDataRowsColumns;
        }

        /// <summary>
        /// Draws each channel's final value as a bar and saves the chart as a PNG under
        /// ReportImagePath. It then points the template at the image through the web path and fills
        /// the formula block. It returns null if the control size can't be set.
        /// </summary>
        private String GetF0FhFdGraph(String strF0FhContent, ChannelStatistics[] selectedChannelsF0Statistics)
        {
            ZedGraphControl zgc = new ZedGraphControl();
            GraphPane myPane = zgc.GraphPane;

            String strKSIPicName = strF0FhContent;


            if (selectedChannelsF0Statistics == null)
            {
                return null;
            }

            myPane.Title.Text = "Lethality Graph";
            myPane.XAxis.Title.Text = "Channels";
            myPane.YAxis.Title.Text = "Lethality Value";

            double[] dtValArr = new double[selectedChannelsF0Statistics.Length];
            String[] strNameArr = new String[selectedChannelsF0Statistics.Length];
            
            for (int i = 0; i < selectedChannelsF0Statistics.Length; i++)
            {
                dtValArr[i] = selectedChannelsF0Statistics[i].getF0Value();
                // Bar label i comes from the channel-number row at column i. This ties the order
                // of the statistics to the column order of ChannelDataTable.
                strNameArr[i] = "Ch " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][i].ToString();
            }

            BarItem myCurve = myPane.AddBar("Curve", null, dtValArr, Color.Blue);
            

            myCurve.Bar.Fill.Type = FillType.Solid;
            

            myPane.XAxis.MajorTic.IsBetweenLabels = true;
            myPane.XAxis.Scale.FontSpec.Angle = 90;
            myPane.XAxis.Scale.TextLabels = strNameArr;
            myPane.XAxis.Type = AxisType.Text;
            

            zgc.BackColor = System.Drawing.Color.White;
            zgc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            myPane.Legend.IsVisible = false;
            myPane.Chart.Fill = new Fill(Color.White,
                Color.FromArgb(255, 255, 166), 90F);
            myPane.Fill = new Fill(Color.FromArgb(250, 250, 255));
            // Here GetPrecisions is the numeric format for the bar labels.
            BarItem.CreateBarLabels(myPane, false, this.ReportInputs.GetPrecisions);

            // AxisChange runs after the values and text labels are set, so the scale fits the
            // bars.
            zgc.AxisChange();
            int imgWidth = 520;
            int imgHeight = 300;

            try
            {
                zgc.Width = imgWidth;
                zgc.Height = imgHeight;
            }
            catch
            {
                return null;
            }

            string strChartFile = bISF0Report ? "F0FhChart.PNG" : "FdChart.PNG";
            try
            {
                // F0/Fh and Fd sections use their own file names. Save errors are ignored, so a
                // later run can replace the image or leave an old one.
                zgc.GetImage().Save(ReportImagePath + strChartFile, System.Drawing.Imaging.ImageFormat.Png);
            }
            catch (FileNotFoundException)
            { }
            catch (IOException)
            { }

            // The image link is written even when the save failed, so the page may show an older
            // image or none.
            strF0FhContent = strKSIPicName.Replace("{GRAPH_IMAGE_SOURCE}", ReportImageWebPath + "Images/" + strChartFile);

            strKSIPicName = strF0FhContent;

            strKSIPicName = GetF0FhFdGraphData(strKSIPicName);

            strF0FhContent = strKSIPicName;

            return strF0FhContent;
        }

        /// <summary>
        /// Replaces the part between the first two {F0_FH_GRAPH_REPORT} markers with its filled-in
        /// formula text. The marker must appear at least twice.
        /// </summary>
        private String GetF0FhFdGraphData(String strF0FhContent)
        {
            String strKSIPicData = strF0FhContent;
            
            String[] strFhSplitFirst = strKSIPicData.Split(new string[] { "{F0_FH_GRAPH_REPORT}" }, StringSplitOptions.None);
            String strF0FhValue = GetF0FhFdValue(strFhSplitFirst[1]);
            

            strKSIPicData = strFhSplitFirst[0] + strF0FhValue + strFhSplitFirst[2];            

            return strKSIPicData;
        }

        /// <summary>
        /// Fills in the temperatures and Z value with the fixed two-part format, not the user
        /// precision used for the data cells. It then picks the formula header, image and
        /// description from the section flag.
        /// </summary>
        private String GetF0FhFdValue(String strF0FhContent)
        {
            String strKSIPicValue = strF0FhContent;            

            strKSIPicValue = strKSIPicValue.Replace("{BASE_TEMPRATURE}", String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, dBaseTemperature));
           
            strKSIPicValue = strKSIPicValue.Replace("{Z_VALUE}", String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2,dZValue));
            
            strKSIPicValue = strKSIPicValue.Replace("{LETHALITY_CALCULATION_TEMP}", String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, dCalculationTemperature));
            
            // Unlike format 1, every F0/Fh section saves to and links "Fh.PNG". The F0 and Fh text
            // still differs below.
            if (bISF0Report)
            {
                strKSIPicValue = strKSIPicValue.Replace("{FORMULA_HEADER}", "Formula for Lethality or Sterilization :");
                Resources.F0Fh.Save(ReportImagePath + "Fh.PNG", System.Drawing.Imaging.ImageFormat.Png);
                strKSIPicValue = strKSIPicValue.Replace("{FORMULA_IMAGE_SOURCE}", ReportImageWebPath + "Images/" + "Fh.PNG");
            }
            else
            { 
                strKSIPicValue = strKSIPicValue.Replace("{FORMULA_HEADER}", "Formula for Depyrogenation :");
                Resources.Fd.Save(ReportImagePath + "Fd.PNG", System.Drawing.Imaging.ImageFormat.Png);
                strKSIPicValue = strKSIPicValue.Replace("{FORMULA_IMAGE_SOURCE}", ReportImageWebPath + "Images/" + "Fd.PNG");
            }
            
            
            // The description is plain text kept aligned with spaces and newlines. The template
            // must keep that whitespace for it to line up.
            String strFormulaDesc = "\n\n";
            
            // Inside the F0/Fh section, IsF0Report only changes the wording between F0 and Fh. The
            // image and header are the same for both.
            if (bISF0Report && ReportInputs.IsF0Report)
                strFormulaDesc += "Where,   F0 = number of equivalent minutes of steam sterilization at given base \n                       temperature.\n";
            else if (bISF0Report && !ReportInputs.IsF0Report)
                strFormulaDesc += "Where,   Fh = number of equivalent minutes of heat sterilization at given base \n                       temperature.\n";
            else
                strFormulaDesc += "Where,   Fd = number of equivalent minutes of steam depyrogenation at given base \n                       temperature.\n";

            strFormulaDesc += "                dt = the time interval between successive temperature measurements in second.\n                ta = the observed temperature at that particular time in °C.\n                tb = base temperature in °C.\n     \t           Z  = it is measured in °C, and is the reciprocal of the slope of the thermal \n                       death curve for the target microorganism or spore.";

            strKSIPicValue = strKSIPicValue.Replace("{FORMULA_DESCRIPTION}", strFormulaDesc);

            strF0FhContent = strKSIPicValue;

            return strF0FhContent;
        }

        internal override void Generate(Document document)
        {
            // HTML reports are produced only as strings through Generate().
            throw new NotSupportedException();
        }
    }
}
