/*
 * Builds an HTML hold-time report from the embedded template resource. The template is split on
 * placeholder markers, each marked chunk is filled, and the filled parts are joined back together.
 * Generate first chooses the Z value and temperatures for the report kind. It then runs three
 * fillers in order: the per-channel statistics table, the min/max summary, and the conclusion
 * table of acceptance criteria against actual values. The first filler creates the shared
 * batchChannelStatistics. The conclusion filler reads that object without creating it, so it has
 * to run after the table filler, which is the order Generate uses.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using GraphicsUtility;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ZedGraph;
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using System.Data.Common;
using ReportUtility.Properties;


namespace com.dalrodor.reportutil
{
    /// <summary>
    /// HTML variant of the hold-time report. The same template chunks serve F0, Fh and Fd reports,
    /// and only labels, lethality parameters and the formula image change between them.
    /// </summary>
    class HoldTimeReport_HTML_Format_1: HoldTimeReport
    {
        /// <summary>
        /// Z value for the current report kind. Generate sets it; it stays 0 if neither the Fh nor
        /// the Fd flag is set.
        /// </summary>
        private double dZValue;
        /// <summary>
        /// Base temperature for the current report kind, chosen in Generate alongside dZValue.
        /// </summary>
        private double dBaseTemperature;
        /// <summary>
        /// Calculation temperature chosen in Generate. It is stored here but not read again in this
        /// class.
        /// </summary>
        private double dCalculationTemperature;
        /// <summary>
        /// Statistics source shared by the table, summary and conclusion fillers. GetHoldTimeReport
        /// creates it and applies the Z value and base temperature; the later fillers reuse that
        /// instance.
        /// </summary>
        BatchChannelStatistics batchChannelStatistics = null;

        internal override string Generate()
        {
            // The Fh block runs first, so if both flags are set the Fd block below overwrites
            // these values.
            if (ReportInputs.IsF0FhReport)
            {
                dZValue = ReportInputs.ZValue;
                dBaseTemperature = ReportInputs.BaseTemperature;
                dCalculationTemperature = ReportInputs.CalculationTemperature;
            }

            // Fd inputs have their own Z value and temperatures, separate from the F0/Fh ones.
            if (ReportInputs.IsFdReport)
            {
                dZValue = ReportInputs.ZValueForFd;
                dBaseTemperature = ReportInputs.BaseTemperatureForFd;
                dCalculationTemperature = ReportInputs.CalculationTemperatureForFd;
            }

            // Stays empty, and is returned as such, when the template resource is empty.
            string reportContent = "";
            
            string strHoldTimeReport = Resources.HtmlReportTemplate_1;
            if (strHoldTimeReport != "")
            {
                // Only the text between the first and second {STAGE} markers is kept. For example,
                // "A{STAGE}B{STAGE}C" splits to ["A","B","C"] and only "B" is used.
                string[] arrHoldTimeReport = strHoldTimeReport.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);
                reportContent = arrHoldTimeReport[1];

                // The filled middle chunk is joined only to the text after the second marker, so
                // any text before the first {HOLD_TIME_REPORT} is not carried over.
                string[] arrReportTemperatureLineChart = reportContent.Split(new string[] { "{HOLD_TIME_REPORT}" }, StringSplitOptions.None);
                // This call may return null when no statistics exist. C# concatenation treats null
                // as an empty string, so the table simply disappears from the output.
                string strHoldTimeReportChunk = GetHoldTimeReport(arrReportTemperatureLineChart[1]);
                reportContent = strHoldTimeReportChunk + arrReportTemperatureLineChart[2];

                // Uses the same three-part split, but here the text before the marker is kept as
                // well.
                string[] arrHoldTimeSummaryReport = reportContent.Split(new string[] { "{HOLD_TIME_SUMMARY_REPORT}" }, StringSplitOptions.None);
                string strArrHoldTimeSummaryReportChunk = GetHoldTimeSummaryReport(arrHoldTimeSummaryReport[1]);
                reportContent = arrHoldTimeSummaryReport[0] + strArrHoldTimeSummaryReportChunk + arrHoldTimeSummaryReport[2];

                // The conclusion chunk ends the result; any text after the second conclusion
                // marker is dropped.
                string[] arrHoldTimeConclusionReport = reportContent.Split(new string[] { "{HOLD_TIME_CONCLUSION_REPORT}" }, StringSplitOptions.None);
                string strArrHoldTimeConclusionReportChunk = GetHoldTimeConclusionReport(arrHoldTimeConclusionReport[1]);
                reportContent = arrHoldTimeConclusionReport[0] + strArrHoldTimeConclusionReportChunk;
            }

            return reportContent;
        }

        /// <summary>
        /// Fills the stage heading and the per-channel statistics table. It creates the shared
        /// statistics object, then expands the header-cell template once per parameter and the row
        /// template once per channel.
        /// </summary>
        private string GetHoldTimeReport(string strHoldTimeReportContent)
        {
            // A stage noted as "Default" gets no stage label and an unbracketed report name. Any
            // other note yields "Stage : <note>" and the name in parentheses.
            if (Stage.Note == "Default")
            {
                strHoldTimeReportContent = strHoldTimeReportContent.Replace("{STAGE_NAME}", "");
                strHoldTimeReportContent = strHoldTimeReportContent.Replace("{REPORT_TYPE}", ReportName);
            }
            else
            {
                strHoldTimeReportContent = strHoldTimeReportContent.Replace("{STAGE_NAME}", "Stage : " + Stage.Note );
                strHoldTimeReportContent = strHoldTimeReportContent.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
            }

            // Creating the instance here, after the Z value and base temperature are chosen, is
            // what lets the later fillers reuse configured statistics.
            batchChannelStatistics = new BatchChannelStatistics(BatchDataTable, SelectedChannels);
            // Fd reports use the Fd values picked in Generate; every other kind reads the F0/Fh
            // inputs directly. IsHoleBatchF0Calculation is passed through unchanged.
            batchChannelStatistics.setZValue(ReportInputs.IsFdReport ? dZValue : ReportInputs.ZValue);
            batchChannelStatistics.setBaseTemperature(ReportInputs.IsFdReport ? dBaseTemperature : ReportInputs.BaseTemperature, ReportInputs.IsHoleBatchF0Calculation);

            ChannelStatistics[] channelStatistics = batchChannelStatistics.getHoldTimeChannelStatistics();

            if (channelStatistics == null) return null;

            // One column per hold-time parameter plus one for the channel name. For example, an
            // enum with 6 values gives a colspan of 7.
            int iNoOfColumn = Enum.GetValues(typeof(ReportConstants.HoldTimeStatisticsParameter)).Length + 1;

            strHoldTimeReportContent = strHoldTimeReportContent.Replace("{HOLD_TIME_REPORT_COLSPAN}", iNoOfColumn.ToString());

            // Only slot 0 of this array is ever filled; it supplies the "Channel" header text.
            string[] arrHoldTimeReportHeaderColumn = new string[iNoOfColumn];
            arrHoldTimeReportHeaderColumn[0] = "Channel";

            strHoldTimeReportContent = strHoldTimeReportContent.Replace("{CHANNEL}", arrHoldTimeReportHeaderColumn[0]);

            // The middle part is a single header-cell template, which is repeated once per
            // parameter.
            string[] deviceDataHeaderColumnTemplate = strHoldTimeReportContent.Split(new string[] { "{HOLD_TIME_REPORT_COLUMN}" }, StringSplitOptions.None);
            string strDeviceDataHeaderColumnTemplate = deviceDataHeaderColumnTemplate[1];

            string strDeviceDataHeaderColumn = CreateHoldTimeReportHeaderColumnChannel(strDeviceDataHeaderColumnTemplate);

            strHoldTimeReportContent = deviceDataHeaderColumnTemplate[0] + strDeviceDataHeaderColumn + deviceDataHeaderColumnTemplate[2];

            // The middle part between the {DATA_ROW} markers is the template for one channel's
            // row.
            string[] deviceDataRowTemplate = strHoldTimeReportContent.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None); ;
            string strDeviceDataRowTemplate = deviceDataRowTemplate[1];

            string strDeviceDataRow = CreateHoldTimeReportRows(strDeviceDataRowTemplate);

            strHoldTimeReportContent = deviceDataRowTemplate[0] + strDeviceDataRow + deviceDataRowTemplate[2];
            return strHoldTimeReportContent;
        }

        /// <summary>
        /// Builds the header cells in enum order, one per parameter, by repeating the cell template
        /// with {COLUMN_HEADER} replaced. The returned string holds the parameter headers only; the
        /// channel header is filled separately.
        /// </summary>
        private string CreateHoldTimeReportHeaderColumnChannel(string strHeaderColumnChannelTemplate)
        {
            int iNoOfColumn = Enum.GetValues(typeof(ReportConstants.HoldTimeStatisticsParameter)).Length + 1;
            string strHeaderColumn = "";

            // Sized one larger than the number of parameters, so the last slot stays empty.
            string[] arrHoldTimeReportHeaderColumn = new string[iNoOfColumn];

            int i = 0;
            foreach (ReportConstants.HoldTimeStatisticsParameter param in Enum.GetValues(typeof(ReportConstants.HoldTimeStatisticsParameter)))
            {
                // The lethality column is labelled by report kind: the F0 flag is checked first,
                // then Fh, and anything else is labelled Fd.
                if (param == ReportConstants.HoldTimeStatisticsParameter.F0_VALUE)
                {
                    if (ReportInputs.IsF0Report)
                        arrHoldTimeReportHeaderColumn[i] = "F0 Value";
                    else if (ReportInputs.IsF0FhReport)
                        arrHoldTimeReportHeaderColumn[i] = "Fh Value";
                    else
                        arrHoldTimeReportHeaderColumn[i] = "Fd Value";
                }
                else
                {
                    arrHoldTimeReportHeaderColumn[i] = ReportConstants.getHoldTimeStatisticsLabel(param);
                }
                strHeaderColumn = strHeaderColumn + strHeaderColumnChannelTemplate.Replace("{COLUMN_HEADER}", arrHoldTimeReportHeaderColumn[i]);
                i++;
            }
            return strHeaderColumn;
        }

        /// <summary>
        /// Emits one table row per channel with one cell per parameter, in the same enum order as
        /// the header cells so that values line up with their labels.
        /// </summary>
        private string CreateHoldTimeReportRows(string strDeviceDataRowTemplate)
        {
            string strDeviceDataRow = "";
            // An instance created here has not had setZValue or setBaseTemperature called on it.
            if(batchChannelStatistics == null)
                batchChannelStatistics = new BatchChannelStatistics(BatchDataTable, SelectedChannels);
            
            ChannelStatistics[] channelStatistics = batchChannelStatistics.getHoldTimeChannelStatistics();

            if (channelStatistics == null) return null;

            // Column m of ChannelDataTable and entry m of channelStatistics are taken to describe
            // the same channel. The statistics array therefore needs at least as many entries as
            // the table has columns.
            for (int m = 0; m < ChannelDataTable.Columns.Count; m++)
            {
                string strHoldTimeStatisticsRow = "";
                string strRow = strDeviceDataRowTemplate;
                // The channel name comes from the row at CHANNELDATATABLE_CHANNELNAME_INDEX in
                // this channel's column.
                string strHoldTimeStatisticsRowWithChanlNo = strRow.Replace("{CHANNEL_NO}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][m].ToString());
                // The part between the {DATA_CHANNEL_COLUMN} markers is the cell template,
                // repeated once per parameter.
                string[] deviceDataRowChunkWithChanlNo = strHoldTimeStatisticsRowWithChanlNo.Split(new string[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);
                string strDeviceDataRowChunkWithChanlNo = deviceDataRowChunkWithChanlNo[1];

                string row = "";
                foreach (ReportConstants.HoldTimeStatisticsParameter param in Enum.GetValues(typeof(ReportConstants.HoldTimeStatisticsParameter)))
                {
                    string add = "";
                    // Start, stop and duration are held as tick counts, so each is turned into a
                    // DateTime to apply its time format. For example, a 90 s duration is
                    // 900,000,000 ticks, which becomes 00:01:30 on the first day. Every other
                    // parameter goes through a numeric format string.
                    if (param == ReportConstants.HoldTimeStatisticsParameter.HOLD_START_TIME || param == ReportConstants.HoldTimeStatisticsParameter.HOLD_STOP_TIME || param == ReportConstants.HoldTimeStatisticsParameter.HOLD_DURATION)
                        add = new DateTime((long)channelStatistics[m].getParameterValue(param)).ToString(ReportConstants.getHoldTimeStatisticsFormat(param));
                    else
                        add = string.Format(ReportConstants.getHoldTimeStatisticsFormat(param), channelStatistics[m].getParameterValue(param));
                    row += strDeviceDataRowChunkWithChanlNo.Replace("{DATA_VALUE}", add);
                }
                // Reassembles the row by putting the filled cells back between the row's leading
                // and trailing template text.
                strHoldTimeStatisticsRowWithChanlNo = deviceDataRowChunkWithChanlNo[0] + row + deviceDataRowChunkWithChanlNo[2];
                strHoldTimeStatisticsRow = strHoldTimeStatisticsRow + strHoldTimeStatisticsRowWithChanlNo;
                strDeviceDataRow = strDeviceDataRow + strHoldTimeStatisticsRow;
            }

            return strDeviceDataRow;
        }

        /// <summary>
        /// Fills the summary with the lowest minimum temperature, the highest maximum temperature
        /// and the lowest and highest lethality, each tagged with the channel number where it
        /// occurs, plus the spread between the extreme temperatures.
        /// </summary>
        private string GetHoldTimeSummaryReport(string strArrHoldTimeSummaryReport)
        {
            if (batchChannelStatistics == null)
                batchChannelStatistics = new BatchChannelStatistics(BatchDataTable, SelectedChannels);

            ChannelStatistics[] channelStatistics = batchChannelStatistics.getHoldTimeChannelStatistics();

            if (channelStatistics == null) return null;

            // Seeded from channel 0, so an empty statistics array throws here.
            double dSummaryMin = channelStatistics[0].getMinVal(), dSummaryMax = channelStatistics[0].getMaxVal();

            int iSummaryMinIndex = 0;
            int iSummaryMaxIndex = 0;

            double dMinLethality = channelStatistics[0].getF0Value(), dMaxLethality = channelStatistics[0].getF0Value();

            int iMinLethalityIndex = 0;
            int iMaxLethalityIndex = 0;

            // Starting at 0 only compares channel 0 with itself. The strict comparisons mean that
            // on a tie the earliest channel keeps the title.
            for (int i = 0; i < channelStatistics.Length; i++)
            {

                if (channelStatistics[i].getMinVal() < dSummaryMin)
                {
                    dSummaryMin = channelStatistics[i].getMinVal();
                    iSummaryMinIndex = i;
                }

                if (channelStatistics[i].getMaxVal() > dSummaryMax)
                {
                    dSummaryMax = channelStatistics[i].getMaxVal();
                    iSummaryMaxIndex = i;
                }
            }

            // getF0Value serves as the lethality figure for F0, Fh and Fd alike; only the labels
            // below differ.
            for (int i = 0; i < channelStatistics.Length; i++)
            {
                if (channelStatistics[i].getF0Value() < dMinLethality)
                {
                    dMinLethality = channelStatistics[i].getF0Value();
                    iMinLethalityIndex = i;
                }

                if (channelStatistics[i].getF0Value() > dMaxLethality)
                {
                    dMaxLethality = channelStatistics[i].getF0Value();
                    iMaxLethalityIndex = i;
                }
            }

            // The array index maps back to a ChannelDataTable column, and that column's
            // CHANNELDATATABLE_CHANNELNUMBER_INDEX cell must parse as an integer, otherwise
            // int.Parse throws.
            int iSummaryMinChannelNo = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][iSummaryMinIndex].ToString());
            int iSummaryMaxChannelNo = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][iSummaryMaxIndex].ToString());
            int iMinLethalityChannelNo = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][iMinLethalityIndex].ToString());
            int iMaxLethalityChannelNo = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][iMaxLethalityIndex].ToString());

            string HoldTimeSummaryReportt = strArrHoldTimeSummaryReport;
            // Renders as the formatted value followed by " at Ch " and the channel number.
            HoldTimeSummaryReportt = HoldTimeSummaryReportt.Replace("{HOLD_TIME_MIN}", String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, dSummaryMin) + " at Ch " + iSummaryMinChannelNo.ToString());
            HoldTimeSummaryReportt = HoldTimeSummaryReportt.Replace("{HOLD_TIME_MAX}", String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, (dSummaryMax)) + " at Ch " + iSummaryMaxChannelNo.ToString());
            // Deviation is the highest maximum minus the lowest minimum across all channels. For
            // example, 121.5 - 120.8 gives 0.7 before formatting.
            HoldTimeSummaryReportt = HoldTimeSummaryReportt.Replace("{HOLD_TIME_MAX_DEVIATION}", String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, dSummaryMax - dSummaryMin));
            if (ReportInputs.IsF0Report)
            {
                HoldTimeSummaryReportt = HoldTimeSummaryReportt.Replace("{MIN_LETHALITY}", "Min. Lethality (F0)");
                HoldTimeSummaryReportt = HoldTimeSummaryReportt.Replace("{MIN_LETHALITY_VALUE}", String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, dMinLethality) + " at Ch " + iMinLethalityChannelNo.ToString());
                HoldTimeSummaryReportt = HoldTimeSummaryReportt.Replace("{MAX_LETHALITY}", "Max. Lethality (F0)");
                HoldTimeSummaryReportt = HoldTimeSummaryReportt.Replace("{MAX_LETHALITY_VALUE}", String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, (dMaxLethality)) + " at Ch " + iMaxLethalityChannelNo.ToString());
            }
            else if(ReportInputs.IsF0FhReport)
            {
                HoldTimeSummaryReportt = HoldTimeSummaryReportt.Replace("{MIN_LETHALITY}", "Min. Lethality (Fh)");
                HoldTimeSummaryReportt = HoldTimeSummaryReportt.Replace("{MIN_LETHALITY_VALUE}", String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, dMinLethality) + " at Ch " + iMinLethalityChannelNo.ToString());
                HoldTimeSummaryReportt = HoldTimeSummaryReportt.Replace("{MAX_LETHALITY}", "Max. Lethality (Fh)");
                HoldTimeSummaryReportt = HoldTimeSummaryReportt.Replace("{MAX_LETHALITY_VALUE}", String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, (dMaxLethality)) + " at Ch " + iMaxLethalityChannelNo.ToString());
            }
            else
            {
                HoldTimeSummaryReportt = HoldTimeSummaryReportt.Replace("{MIN_LETHALITY}", "Min. Lethality (Fd)");
                HoldTimeSummaryReportt = HoldTimeSummaryReportt.Replace("{MIN_LETHALITY_VALUE}", String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, dMinLethality) + " at Ch " + iMinLethalityChannelNo.ToString());
                HoldTimeSummaryReportt = HoldTimeSummaryReportt.Replace("{MAX_LETHALITY}", "Max. Lethality (Fd)");
                HoldTimeSummaryReportt = HoldTimeSummaryReportt.Replace("{MAX_LETHALITY_VALUE}", String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, (dMaxLethality)) + " at Ch " + iMaxLethalityChannelNo.ToString());

            }

            strArrHoldTimeSummaryReport = HoldTimeSummaryReportt;
            return strArrHoldTimeSummaryReport;
        }

        /// <summary>
        /// Fills the acceptance-criteria table by comparing configured limits with the measured
        /// extremes. It recomputes the same extremes as the summary and inserts the formula image
        /// for the report kind.
        /// </summary>
        private string GetHoldTimeConclusionReport(string strArrHoldTimeConclusionReport)
        {
            // Reads the field set in GetHoldTimeReport without a null check, which is why Generate
            // calls this method last.
            ChannelStatistics[] channelStatistics = batchChannelStatistics.getHoldTimeChannelStatistics();

            if (channelStatistics == null) return null;

            double dSummaryMin = channelStatistics[0].getMinVal(), dSummaryMax = channelStatistics[0].getMaxVal();

            int iSummaryMinIndex = 0;
            int iSummaryMaxIndex = 0;

            double dMinLethality = channelStatistics[0].getF0Value(), dMaxLethality = channelStatistics[0].getF0Value();

            int iMinLethalityIndex = 0;
            int iMaxLethalityIndex = 0;

            // Starting at 1 skips the self-comparison with the channel 0 seed. The results match
            // the summary's loops.
            for (int i = 1; i < channelStatistics.Length; i++)
            {

                if (channelStatistics[i].getMinVal() < dSummaryMin)
                {
                    dSummaryMin = channelStatistics[i].getMinVal();
                    iSummaryMinIndex = i;
                }

                if (channelStatistics[i].getMaxVal() > dSummaryMax)
                {
                    dSummaryMax = channelStatistics[i].getMaxVal();
                    iSummaryMaxIndex = i;
                }
            }

            for (int i = 1; i < channelStatistics.Length; i++)
            {
                if (channelStatistics[i].getF0Value() < dMinLethality)
                {
                    dMinLethality = channelStatistics[i].getF0Value();
                    iMinLethalityIndex = i;
                }

                if (channelStatistics[i].getF0Value() > dMaxLethality)
                {
                    dMaxLethality = channelStatistics[i].getF0Value();
                    iMaxLethalityIndex = i;
                }
            }

            // The reported hold duration is taken from the channel with the lowest lethality, not
            // from the longest or shortest hold.
            long lDuration = channelStatistics[iMinLethalityIndex].getHoldDuration();


            string HoldTimeConclusionReportt = strArrHoldTimeConclusionReport;
            string[] arrHoldTimeConclusionHeader = new string[3];
            arrHoldTimeConclusionHeader[0] = "Parameter";
            HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{PARAMETER}", arrHoldTimeConclusionHeader[0]);
            arrHoldTimeConclusionHeader[1] = "Acceptance Criteria";
            HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{ACCEPTANCE_CRITERIA}", arrHoldTimeConclusionHeader[1]);
            arrHoldTimeConclusionHeader[2] = "Actual Value";
            HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{ACTUAL_VALUE}", arrHoldTimeConclusionHeader[2]);

            string strFormat = null;

            // An unset limit is represented as NaN and is shown as "-NA-" rather than formatted.
            strFormat = double.IsNaN(ReportInputs.SterilizationTemperatureMin) ? "-NA-" : String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, ReportInputs.SterilizationTemperatureMin);
            
            HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{STERILIZATION_TEMPRATURE_MIN}", strFormat);

            strFormat = double.IsNaN(dSummaryMin) ? "-NA-" : String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, dSummaryMin);

            HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{MIN_TEMP_VALUE}", strFormat);

            strFormat = double.IsNaN(ReportInputs.SterilizationTemperatureMax) ? "-NA-" : String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, ReportInputs.SterilizationTemperatureMax);
            
            HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{STERILIZATION_TEMPRATURE_MAX}", strFormat);

            strFormat = double.IsNaN(dSummaryMax) ? "-NA-" : String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, dSummaryMax);

            HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{MAX_TEMP_VALUE}", strFormat);

            DateTime dtime = new DateTime(0);
            // The hold time input is in minutes and is converted to ticks: minutes × 60 s ×
            // 10,000,000 ticks per second. For example, "15" gives 9,000,000,000 ticks, which
            // formats as 15 minutes. long.Parse throws if the text is not a whole number.
            if (ReportInputs.SterilizationHoldTime != null && ReportInputs.SterilizationHoldTime != "")
            {
                long lLongHoldTime = ((long.Parse(ReportInputs.SterilizationHoldTime) * 60) * (long)10000000);
                dtime = new DateTime(lLongHoldTime);
                HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{STERILIZATION_TIME_MIN}", dtime.ToString(ReportConstants.TIME_STAMP_FORMAT));
            }
            else
            {
                HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{STERILIZATION_TIME_MIN}", " -NA- ");
            }

            // Shows the duration ticks as a time of day on the first day, using the same format as
            // the required hold time.
            dtime = new DateTime(lDuration);
            HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{DURATION}", dtime.ToString(ReportConstants.TIME_STAMP_FORMAT));

            // F0_FhValueMin is the minimum-lethality criterion for every report kind, including
            // Fd.
            strFormat = double.IsNaN(ReportInputs.F0_FhValueMin)? "-NA-" : String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, ReportInputs.F0_FhValueMin);

            HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{MINIMUM_LETHALITY_VALUE}", strFormat);

            strFormat = double.IsNaN(dMinLethality) ? "-NA-" : String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, dMinLethality);

            HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{MIN_F0_VALUE}", strFormat);

            // There is no configured maximum-lethality criterion, so that cell is always " -NA- ".
            HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{MAXIMUM_LETHALITY_VALUE}", " -NA- ");

            strFormat = double.IsNaN(dMaxLethality) ? "-NA-" : String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, dMaxLethality);

            HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{MAX_F0_VALUE}", strFormat);

            HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{CONTROL_CHANNEL}", ReportInputs.ControlChannel);
            // Each branch saves the formula bitmap under ReportImagePath. The src it writes uses
            // the same file name under ReportImageWebPath plus "Images/".
            if (ReportInputs.IsF0Report)
            {
                HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{FORMULA_HEADER}", "Formula for Lethality or Sterilization :");
                Resources.F0.Save(ReportImagePath + "F0.PNG", ImageFormat.Png);
                HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{IMAGE_SOURCE}", ReportImageWebPath+"Images/F0.PNG");
            }
            else if (ReportInputs.IsF0FhReport)
            {
                HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{FORMULA_HEADER}", "Formula for Lethality or Sterilization :");
                Resources.F0Fh.Save(ReportImagePath+"Fh.PNG", ImageFormat.Png);
                HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{IMAGE_SOURCE}", ReportImageWebPath + "Images/Fh.PNG");
            }
            else
            {
                HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{FORMULA_HEADER}", "Formula for Depyrogenation :");
                Resources.Fd.Save(ReportImagePath+"Fd.PNG", ImageFormat.Png);
                HoldTimeConclusionReportt = HoldTimeConclusionReportt.Replace("{IMAGE_SOURCE}", ReportImageWebPath + "Images/Fd.PNG");
            }
            strArrHoldTimeConclusionReport = HoldTimeConclusionReportt;
            return strArrHoldTimeConclusionReport;
        }

        /// <summary>
        /// The document-based overload is not supported by this class; only the string-returning
        /// Generate produces output.
        /// </summary>
        internal override void Generate(Document document)
        {
            throw new NotSupportedException();
        }
    }
}
