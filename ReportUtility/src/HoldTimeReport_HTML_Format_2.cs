/*
 * Builds the hold-time section of an HTML report by cutting an embedded template apart at
 * placeholder markers and filling three parts in turn. The parts are a per-channel statistics
 * table, a summary of the extremes with the channel each was found on, and a conclusion that puts
 * acceptance criteria beside actual values. Generate calls GetHoldTimeReport first. That call
 * creates the shared batchChannelStatistics field, configured with the Z value and base
 * temperature picked from ReportInputs, and the summary and conclusion reuse it. Any exception
 * along the way yields an empty string, and PDF output is not supported.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Hold-time report that renders to an HTML string from a resource template, taking its data
    /// from the inherited tables, selected channels and ReportInputs.
    /// </summary>
    internal class HoldTimeReport_HTML_Format_2 : HoldTimeReport
    {
        /// <summary>
        /// Created in GetHoldTimeReport and read by the later section builders, so it lives for the
        /// whole Generate call; GetHoldTimeConclusionReport uses it without a null check and
        /// depends on running after the other builders.
        /// </summary>
        BatchChannelStatistics batchChannelStatistics = null;
        #region Global Varaibels

        /// <summary>
        /// Z value, base temperature and calculation temperature, filled in Generate from the Fh or
        /// Fd input set; on a fresh instance they stay 0 when neither flag is set.
        /// </summary>
        private double dZValue;
        private double dBaseTemperature;
        private double dCalculationTemperature;

        #endregion
        /// <summary>
        /// Runs the three section builders in a fixed order over one working string; each step
        /// splits on its marker, keeps the part at index 1 as the sub-template and rebuilds the
        /// string around the filled result.
        /// </summary>
        internal override string Generate()
        {
            // If both flags are set, the Fd block runs second and its values win.
            if (ReportInputs.IsF0FhReport)
            {
                dZValue = ReportInputs.ZValue;
                dBaseTemperature = ReportInputs.BaseTemperature;
                dCalculationTemperature = ReportInputs.CalculationTemperature;
            }
            if (ReportInputs.IsFdReport)
            {
                dZValue = ReportInputs.ZValueForFd;
                dBaseTemperature = ReportInputs.BaseTemperatureForFd;
                dCalculationTemperature = ReportInputs.CalculationTemperatureForFd;
            }

            // Stays empty when the template is null, and is reset to empty by the catch on any
            // failure, so callers get either the complete section or "".
            string sHoldTimeContent = "";
            string htmlTemplateString = ReportUtility.Properties.Resources.HtmlReportTemplate_2;
            try
            {
                // A null resource skips all processing and returns the empty string.
                if (htmlTemplateString != null)
	            {		 
                    string[] strArrStage = htmlTemplateString.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);
                    // Only the part between the first and second {STAGE} markers is used; a
                    // template with fewer than two markers throws IndexOutOfRange here, which the
                    // catch swallows, so Generate returns an empty string.
                    sHoldTimeContent = strArrStage[1];

                    // build Hold Time Report section
                    string[] strArrHoldTimeReportSection = sHoldTimeContent.Split(new string[] { "{HOLD_TIME_REPORT}" }, StringSplitOptions.None);
                    // A null return, which happens when no hold-time statistics exist, is joined
                    // as an empty string in the next concatenation.
                    string strHoldTimeReportContent = GetHoldTimeReport(strArrHoldTimeReportSection[1]);

                    // Only the filled table and the text after the second marker are kept; any
                    // text in front of the first {HOLD_TIME_REPORT} marker is not carried forward.
                    sHoldTimeContent = strHoldTimeReportContent + strArrHoldTimeReportSection[2];
                    // build Hold Time Summary Section
                    string[] strArrHoldTimeSummarySection = sHoldTimeContent.Split(new string[] { "{HOLD_TIME_SUMMARY_REPORT}" }, StringSplitOptions.None);
                    // Must run after GetHoldTimeReport so that batchChannelStatistics already
                    // carries the chosen Z value and base temperature.
                    string strHoldTimeSummaryContent = GetHoldTimeSummaryReport(strArrHoldTimeSummarySection[1]);

                    // The summary is spliced between the text before and after its markers, so
                    // surrounding template text is kept here.
                    sHoldTimeContent = strArrHoldTimeSummarySection[0] + strHoldTimeSummaryContent + strArrHoldTimeSummarySection[2];

                    // build Hold Time Conclusion Section
                    string[] strArrHoldTimeConclusionSection = sHoldTimeContent.Split(new string[] { "{HOLD_TIME_CONCLUSION_REPORT}" }, StringSplitOptions.None);
                    // The conclusion is the last section, so it is appended after index 0 and the
                    // text after its closing marker is not used.
                    string strArrHoldTimeConclusionContent = GetHoldTimeConclusionReport(strArrHoldTimeConclusionSection[1]);

                    sHoldTimeContent = strArrHoldTimeConclusionSection[0] + strArrHoldTimeConclusionContent;
	            }
            }
            catch(Exception )
            {
                // Index errors from missing markers, parse failures and statistics errors all
                // arrive here, and the whole section becomes blank.
                sHoldTimeContent = "";
            }

            return sHoldTimeContent;
        }
        /// <summary>
        /// Fills the stage heading, builds and configures batchChannelStatistics, then expands the
        /// column header and the per-channel data rows; returns null when there are no hold-time
        /// statistics.
        /// </summary>
        private string GetHoldTimeReport(string strHoldTimeReportContent)
        {
            //set the ReportType
            if (Stage.Note == "Default")
            {
                // The "Default" stage gets no stage label and a bare report name; other stages get
                // "Stage : <note>" and the name in parentheses.
                strHoldTimeReportContent = strHoldTimeReportContent.Replace("{STAGE_NAME}" , "");
                strHoldTimeReportContent = strHoldTimeReportContent.Replace("{REPORT_TYPE}" , ReportName);
            }
            else
            {
                strHoldTimeReportContent = strHoldTimeReportContent.Replace("{STAGE_NAME}" , ("Stage : " + Stage.Note)) ;
                strHoldTimeReportContent = strHoldTimeReportContent.Replace("{REPORT_TYPE}" , ("(" + ReportName + ")"));
            }

            // The filtered table is used only when the filtered calculation is requested; the
            // statistics object always receives SelectedChannels.
            if (ReportInputs.IsFilteredF0Calculation)
                batchChannelStatistics = new BatchChannelStatistics(FilteredBatchDataTable, SelectedChannels);
            else
                batchChannelStatistics = new BatchChannelStatistics(BatchDataTable, SelectedChannels);

            // Configured before getHoldTimeChannelStatistics is called below, so the statistics
            // use the Z value chosen in Generate.
            batchChannelStatistics.setZValue(dZValue);

            // Chooses between a per-channel base temperature setting and the batch-wide one, which
            // also takes the whole-batch flag.
            if (ReportInputs.IsF0FDCalcIndividual)
            {
                batchChannelStatistics.setIndividualBaseTemperature(dBaseTemperature);
            }
            else
            {
                batchChannelStatistics.setBaseTemperature(dBaseTemperature, ReportInputs.IsHoleBatchF0Calculation);
            }

            ChannelStatistics[] holdTimeChannelStatistics = batchChannelStatistics.getHoldTimeChannelStatistics();

            if (holdTimeChannelStatistics == null)
                return null;

            // HoldTimeStatisticsParameter size
            int iHoldTimeStatisticsParameterEnumLength = Enum.GetValues(typeof(ReportConstants.HoldTimeStatisticsParameter)).Length + 1;

            // The header colspan is the number of HoldTimeStatisticsParameter values plus one for
            // the Channel column; for example, 5 parameters give a colspan of 6.
            strHoldTimeReportContent = strHoldTimeReportContent.Replace("{HOLD_TIME_REPORT_COLSPAN}", iHoldTimeStatisticsParameterEnumLength.ToString());

            // Column Header - Channel
            string[] colHeaders = new string[iHoldTimeStatisticsParameterEnumLength];
            int iloopCounter = 0;

            // Only slot 0 of this array is used here, to hold the fixed "Channel" heading.
            colHeaders[iloopCounter++] = "Channel";

            strHoldTimeReportContent = strHoldTimeReportContent.Replace("{CHANNEL}", colHeaders[0]);

            // Parts 0 and 2 around the {HOLD_TIME_REPORT_COLUMN} markers are kept, and part 1 is
            // repeated once per parameter by the header builder.
            string[] strArrHoldTimeColumnChannelSection = strHoldTimeReportContent.Split(new string[] { "{HOLD_TIME_REPORT_COLUMN}" }, StringSplitOptions.None);
            string strHoldTimeColumnChannelContent = strArrHoldTimeColumnChannelSection[1];
            string strHeaderColumnChannel = CreateHoldTimeReportHeaderColumnChannel(strHoldTimeColumnChannelContent);
            strHoldTimeReportContent = strArrHoldTimeColumnChannelSection[0] + strHeaderColumnChannel + strArrHoldTimeColumnChannelSection[2];

            // The device-row block between the {DEVICE_DATA_ROW} markers becomes the template for
            // all data rows.
            string[] strArrDataChannelSection = strHoldTimeReportContent.Split(new string[] { "{DEVICE_DATA_ROW}" }, StringSplitOptions.None);
            string strDataChannelColumnContent = strArrDataChannelSection[1];
            // The device heading row spans one more column than the header; with 5 parameters the
            // header spans 6 and the device row spans 7.
            strDataChannelColumnContent = strDataChannelColumnContent.Replace("{HOLD_TIME_REPORT_COLSPAN}", (iHoldTimeStatisticsParameterEnumLength+1).ToString());
            // This call reuses batchChannelStatistics from the field instead of building a new
            // one, so the configuration above carries into the row values.
            string strDataChannelColumn = CreateHoldTimeReportRows(strDataChannelColumnContent);

            strHoldTimeReportContent = strArrDataChannelSection[0] + strDataChannelColumn + strArrDataChannelSection[2];

            return strHoldTimeReportContent;
        }

        /// <summary>
        /// Repeats the header-cell template once per HoldTimeStatisticsParameter value in enum
        /// order, replacing {COLUMN_HEADER} with that parameter's label; the data rows use the same
        /// order, so headers and values line up.
        /// </summary>
        private string CreateHoldTimeReportHeaderColumnChannel(string strHeaderColumnChannelTemplate)
        {
            int iChannelStatisticsParameterEnumLength = Enum.GetValues(typeof(ReportConstants.HoldTimeStatisticsParameter)).Length + 1;
            string straHeaderColumnChannel = "";

            string[] colHeaders = new string[iChannelStatisticsParameterEnumLength];
            int iloopCounter = 0;

            foreach (ReportConstants.HoldTimeStatisticsParameter channelStatParamName in Enum.GetValues(typeof(ReportConstants.HoldTimeStatisticsParameter)))
            {
                // The lethality column label follows the report type, checked in the order F0, Fh,
                // then Fd for everything else.
                if (channelStatParamName == ReportConstants.HoldTimeStatisticsParameter.F0_VALUE)
                {
                    if (ReportInputs.IsF0Report)
                        colHeaders[iloopCounter] = "F0 Value";
                    else if (ReportInputs.IsF0FhReport)
                        colHeaders[iloopCounter] = "Fh Value";
                    else                        
                        colHeaders[iloopCounter] = "Fd Value";
                }
                else
                {
                    colHeaders[iloopCounter] = ReportConstants.getHoldTimeStatisticsLabel(channelStatParamName);                    
                }
                // Each pass appends a full copy of the cell template, so the result has exactly
                // one cell per enum value.
                straHeaderColumnChannel += strHeaderColumnChannelTemplate.Replace("{COLUMN_HEADER}", colHeaders[iloopCounter]);
                iloopCounter++;
            }
            return straHeaderColumnChannel;

        }
        /// <summary>
        /// Emits one row per ChannelDataTable column, which means one row per channel. A device
        /// heading row goes in front of each run of channels sharing a device name. The statistics
        /// array is indexed by that same column index, so it must hold at least one entry per
        /// column and in the same order.
        /// </summary>
        private string CreateHoldTimeReportRows(string strDeviceDataRowTemplate)
        {
            string strDataRows = "";
            // Part 0 is the device heading tag, which takes {DEVICE_NAME}, and part 1 is the
            // per-channel row template.
            string[] strArrDataChannelSection = strDeviceDataRowTemplate.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);
            string strDeviceDataRowStartTag = strArrDataChannelSection[0];
            string strDataRowTemplate = strArrDataChannelSection[1];

            // Not reached in the Generate flow, where GetHoldTimeReport has already set the field;
            // this branch builds from BatchDataTable and sets no Z value or base temperature.
            if (batchChannelStatistics == null)
                batchChannelStatistics = new BatchChannelStatistics(BatchDataTable, SelectedChannels);

            ChannelStatistics[] holdTimeChannelStatistics = batchChannelStatistics.getHoldTimeChannelStatistics();

            if (holdTimeChannelStatistics == null)
                return null;

            // Tracks the last device written so that only a change of device adds a heading; a
            // device that reappears after another device gets a second heading.
            string strPrevDevice = "";

            // Each column of ChannelDataTable is one channel, and fixed row indices from
            // ReportConstants hold its device name, channel name and channel number.
            for (int iColumnCount = 0; iColumnCount < ChannelDataTable.Columns.Count; iColumnCount++)
            {
                //BUILD DATA ROW 
                string strDevice = "";
                string strCurDevice = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][iColumnCount].ToString();

                string strCurCheckType = "";

                // For example, device names A, A, B produce a heading before the first and third
                // rows only.
                if (strPrevDevice != strCurDevice)
                {
                    strPrevDevice = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][iColumnCount].ToString();
                    strDevice = strDeviceDataRowStartTag.Replace("{DEVICE_NAME}", strPrevDevice);
                    strCurCheckType = strDevice;
                }

                // replace ChannelName column value
                string strDataChannel = strDataRowTemplate.Replace("{CHANNEL_NO}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][iColumnCount].ToString());

                // Part 1 is the value-cell template, repeated once per parameter; parts 0 and 2
                // wrap the row.
                string[] strArrDataRowChannelSection = strDataChannel.Split(new string[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);

                string strDataChannelRowStart = strArrDataRowChannelSection[1];
                string strDataChannelColumn = "";

                // create HoldtimeReport Value Columns
                foreach (ReportConstants.HoldTimeStatisticsParameter channelStatParamName in Enum.GetValues(typeof(ReportConstants.HoldTimeStatisticsParameter)))
                {
                    string strheadertext = "";
                    // The three time parameters are stored as tick counts and formatted as
                    // DateTime values; all other parameters go through string.Format with the
                    // parameter's format string.
                    switch (channelStatParamName)
                    {
                        case ReportConstants.HoldTimeStatisticsParameter.HOLD_START_TIME:
                        case ReportConstants.HoldTimeStatisticsParameter.HOLD_STOP_TIME:
                        case ReportConstants.HoldTimeStatisticsParameter.HOLD_DURATION:
                            // A duration of 90 minutes is 54,000,000,000 ticks, which becomes
                            // 01:30 on the first day of year 1, so the time format shows it as a
                            // time of day.
                            strheadertext = (new DateTime((long)holdTimeChannelStatistics[iColumnCount].getParameterValue(channelStatParamName))).ToString(ReportConstants.getHoldTimeStatisticsFormat(channelStatParamName));
                            break;
                        default:
                            strheadertext = string.Format(ReportConstants.getHoldTimeStatisticsFormat(channelStatParamName), holdTimeChannelStatistics[iColumnCount].getParameterValue(channelStatParamName));
                            break;
                    }
                    strDataChannelColumn += strDataChannelRowStart.Replace("{DATA_VALUE}", strheadertext);
                }

                // The cells for this channel are joined and then wrapped in the row's opening and
                // closing parts.
                strDataChannel = strArrDataRowChannelSection[0] + strDataChannelColumn + strArrDataRowChannelSection[2];

                // The row is appended to the device heading, or to an empty string when the device
                // has not changed.
                strCurCheckType += strDataChannel;
                strDataRows += strCurCheckType;
            }

            return strDataRows;
        }

        /// <summary>
        /// Finds the lowest getMinVal, the highest getMaxVal and the lowest and highest getF0Value
        /// across all channels, maps each winning index to its channel number, and writes them with
        /// the spread between max and min; returns null when there are no statistics.
        /// </summary>
        private string GetHoldTimeSummaryReport(string strArrHoldTimeSummaryReport)
        {
            if (batchChannelStatistics == null)
                batchChannelStatistics = new BatchChannelStatistics(BatchDataTable, SelectedChannels);

            ChannelStatistics[] holdTimeChannelStatistics = batchChannelStatistics.getHoldTimeChannelStatistics();

            if (holdTimeChannelStatistics == null)
                return null;
            // Element 0 seeds both extremes, so an empty statistics array throws here, and
            // Generate then returns "".
            double fHoldTimeMin = holdTimeChannelStatistics[0].getMinVal(); ;
            double fHoldTimeMax = holdTimeChannelStatistics[0].getMaxVal();
            int iHoldTimeMinIndex = 0;
            int iHoldTimeMaxIndex = 0;


            double fMinLetharthy = holdTimeChannelStatistics[0].getF0Value();
            double fMaxLetharthy = holdTimeChannelStatistics[0].getF0Value();
            int iMinLetharthyIndex = 0;
            int iMaxLetharthyIndex = 0;
            // The loop starts at 0, so the first pass compares the seed with itself; strict
            // comparisons keep the earliest channel when values tie.
            for (int i = 0; i < holdTimeChannelStatistics.Length; i++)
            {
                if (holdTimeChannelStatistics[i].getMinVal() < fHoldTimeMin)
                {
                    fHoldTimeMin = holdTimeChannelStatistics[i].getMinVal();
                    iHoldTimeMinIndex = i;
                }
                if (holdTimeChannelStatistics[i].getMaxVal() > fHoldTimeMax)
                {
                    fHoldTimeMax = holdTimeChannelStatistics[i].getMaxVal();
                    iHoldTimeMaxIndex = i;
                }
            }

            for (int i = 0; i < holdTimeChannelStatistics.Length; i++)
            {
                if (holdTimeChannelStatistics[i].getF0Value() < fMinLetharthy)
                {
                    fMinLetharthy = holdTimeChannelStatistics[i].getF0Value();
                    iMinLetharthyIndex = i;
                }
                if (holdTimeChannelStatistics[i].getF0Value() > fMaxLetharthy)
                {
                    fMaxLetharthy = holdTimeChannelStatistics[i].getF0Value();
                    iMaxLetharthyIndex = i;
                }
            }

            // The array index is turned into the channel number stored in ChannelDataTable;
            // int.Parse throws when that cell is not an integer.
            int iChannelHoldTimeMinIndex = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][iHoldTimeMinIndex].ToString());
            int iChannelHoldTimeMaxIndex = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][iHoldTimeMaxIndex].ToString());
            int iMinLethalityIndex = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][iMinLetharthyIndex].ToString());
            int iMaxLethalityIndex = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][iMaxLetharthyIndex].ToString());


            string strSummaryReport = strArrHoldTimeSummaryReport;
            // Each value is formatted with CHANNEL_DATA_FORMAT_2 and followed by " at Ch " and the
            // channel number.
            strSummaryReport = strSummaryReport.Replace("{HOLD_TIME_MIN}", (string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, fHoldTimeMin) + " at Ch " + iChannelHoldTimeMinIndex.ToString()));
            strSummaryReport = strSummaryReport.Replace("{HOLD_TIME_MAX}", (string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, fHoldTimeMax) + " at Ch " + iChannelHoldTimeMaxIndex.ToString()));
            // The deviation is max minus min; for example, a min of 121.1 and a max of 122.3 give
            // 1.2 before formatting.
            strSummaryReport = strSummaryReport.Replace("{HOLD_TIME_MAX_DEVIATION}", (string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, (fHoldTimeMax - fHoldTimeMin))));
            // Only the labels change between F0, Fh and Fd; the values written are the same
            // extremes in each branch.
            if (ReportInputs.IsF0Report)
            {
                strSummaryReport = strSummaryReport.Replace("{MIN_LETHALITY}", "Min. Lethality (F0)");
                strSummaryReport = strSummaryReport.Replace("{MIN_LETHALITY_VALUE}", (string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, fMinLetharthy) + " at Ch " + iMinLethalityIndex.ToString()));
                strSummaryReport = strSummaryReport.Replace("{MAX_LETHALITY}", "Max. Lethality (F0)");
                strSummaryReport = strSummaryReport.Replace("{MAX_LETHALITY_VALUE}", (string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, fMaxLetharthy) + " at Ch " + iMaxLethalityIndex.ToString()));
            }
            else if (ReportInputs.IsF0FhReport)
            {
                strSummaryReport = strSummaryReport.Replace("{MIN_LETHALITY}", "Min. Lethality (Fh)");
                strSummaryReport = strSummaryReport.Replace("{MIN_LETHALITY_VALUE}", (string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, fMinLetharthy) + " at Ch " + iMinLethalityIndex.ToString()));
                strSummaryReport = strSummaryReport.Replace("{MAX_LETHALITY}", "Max. Lethality (Fh)");
                strSummaryReport = strSummaryReport.Replace("{MAX_LETHALITY_VALUE}", (string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, fMaxLetharthy) + " at Ch " + iMaxLethalityIndex.ToString()));
            }
            else
            {
                strSummaryReport = strSummaryReport.Replace("{MIN_LETHALITY}", "Min. Lethality (Fd)");
                strSummaryReport = strSummaryReport.Replace("{MIN_LETHALITY_VALUE}", (string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, fMinLetharthy) + " at Ch " + iMinLethalityIndex.ToString()));
                strSummaryReport = strSummaryReport.Replace("{MAX_LETHALITY}", "Max. Lethality (Fd)");
                strSummaryReport = strSummaryReport.Replace("{MAX_LETHALITY_VALUE}", (string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, fMaxLetharthy) + " at Ch " + iMaxLethalityIndex.ToString()));
            }
            strArrHoldTimeSummaryReport = strSummaryReport;

            return strArrHoldTimeSummaryReport;
        }
        /// <summary>
        /// Fills the acceptance table by pairing each input limit from ReportInputs with the
        /// matching actual extreme, and writes the formula image for the report type. It relies on
        /// batchChannelStatistics having been set by the earlier builders. Returns null when there
        /// are no statistics.
        /// </summary>
        private string GetHoldTimeConclusionReport(string strArrHoldTimeConclusionReport)
        {

            // Called without a null check on the field, so this must run after GetHoldTimeReport
            // or GetHoldTimeSummaryReport.
            ChannelStatistics[] holdTimeChannelStatistics = batchChannelStatistics.getHoldTimeChannelStatistics();

            if (holdTimeChannelStatistics == null)
                return null;

            double fHoldTimeMin = holdTimeChannelStatistics[0].getMinVal();
            double fHoldTimeMax = holdTimeChannelStatistics[0].getMaxVal();
            int iHoldTimeMinIndex = 0;
            int iHoldTimeMaxIndex = 0;

            double fMinLetharthy = holdTimeChannelStatistics[0].getF0Value();
            double fMaxLetharthy = holdTimeChannelStatistics[0].getF0Value();
            int iMinLetharthyIndex = 0;
            int iMaxLetharthyIndex = 0;
            // This scan starts at 1 because element 0 is already the seed; ties keep the lowest
            // index, as in the summary.
            for (int i = 1; i < holdTimeChannelStatistics.Length; i++)
            {
                if (holdTimeChannelStatistics[i].getMinVal() < fHoldTimeMin)
                {
                    fHoldTimeMin = holdTimeChannelStatistics[i].getMinVal();
                    iHoldTimeMinIndex = i;
                }
                if (holdTimeChannelStatistics[i].getMaxVal() > fHoldTimeMax)
                {
                    fHoldTimeMax = holdTimeChannelStatistics[i].getMaxVal();
                    iHoldTimeMaxIndex = i;
                }
            }
            // F0 Values
            for (int i = 1; i < holdTimeChannelStatistics.Length; i++)
            {
                if (holdTimeChannelStatistics[i].getF0Value() < fMinLetharthy)
                {
                    fMinLetharthy = holdTimeChannelStatistics[i].getF0Value();
                    iMinLetharthyIndex = i;
                }
                if (holdTimeChannelStatistics[i].getF0Value() > fMaxLetharthy)
                {
                    fMaxLetharthy = holdTimeChannelStatistics[i].getF0Value();
                    iMaxLetharthyIndex = i;
                }
            }

            //Duration
            long lDuration = holdTimeChannelStatistics[iMinLetharthyIndex].getHoldDuration();

            string strConclusionReport = strArrHoldTimeConclusionReport;

            // Fixed column headings for the criteria table, written into three placeholders in the
            // same order.
            string[] strParaAcceptCriteriaActualvalue = 
			{"Parameter", 
			 "Acceptance Criteria", 
			 "Actual Value"};

            strConclusionReport = strConclusionReport.Replace("{PARAMETER}", strParaAcceptCriteriaActualvalue[0]);
            strConclusionReport = strConclusionReport.Replace("{ACCEPTANCE_CRITERIA}", strParaAcceptCriteriaActualvalue[1]);
            strConclusionReport = strConclusionReport.Replace("{ACTUAL_VALUE}", strParaAcceptCriteriaActualvalue[2]);

            string strValue = null;
            // An input limit of NaN is shown as "-NA-"; measured values get the same NaN check
            // below.
            strValue = double.IsNaN(ReportInputs.SterilizationTemperatureMin) ? "-NA-" : string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, ReportInputs.SterilizationTemperatureMin);
            strConclusionReport = strConclusionReport.Replace("{STERILIZATION_TEMPRATURE_MIN}", strValue);

            strValue = double.IsNaN(fHoldTimeMin) ? "-NA-" : string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, fHoldTimeMin);
            strConclusionReport = strConclusionReport.Replace("{MIN_TEMP_VALUE}", strValue);

            strValue = double.IsNaN(ReportInputs.SterilizationTemperatureMax) ? "-NA-" : string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, ReportInputs.SterilizationTemperatureMax);
            strConclusionReport = strConclusionReport.Replace("{STERILIZATION_TEMPRATURE_MAX}", strValue);

            strValue = double.IsNaN(fHoldTimeMax) ? "-NA-" : string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, fHoldTimeMax);
            strConclusionReport = strConclusionReport.Replace("{MAX_TEMP_VALUE}", strValue);

            DateTime dt = new DateTime(0);
            // A null or empty hold time prints " -NA- "; any other value must parse as a whole
            // number of minutes, or long.Parse throws and the report becomes empty.
            if (ReportInputs.SterilizationHoldTime != null && ReportInputs.SterilizationHoldTime != "")
            {
                // Minutes are converted to 100-nanosecond ticks; for example, "15" gives 15 × 60 ×
                // 10,000,000 = 9,000,000,000 ticks, which formats as 00:15:00 under a time-of-day
                // pattern.
                long lTime = (long.Parse(ReportInputs.SterilizationHoldTime) * 60L * 10000000L);
                dt = new DateTime(lTime);
                strConclusionReport = strConclusionReport.Replace("{STERILIZATION_TIME_MIN}", dt.ToString(ReportConstants.TIME_STAMP_FORMAT));
            }
            else
            {
                strConclusionReport = strConclusionReport.Replace("{STERILIZATION_TIME_MIN}", " -NA- ");
            }


            // The duration shown comes from the channel with the lowest lethality, and its tick
            // count is formatted like the hold-time limit above.
            dt = new DateTime(lDuration);
            strConclusionReport = strConclusionReport.Replace("{DURATION}", dt.ToString(ReportConstants.TIME_STAMP_FORMAT));

            strValue = double.IsNaN(ReportInputs.F0_FhValueMin) ? "-NA-" : string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, ReportInputs.F0_FhValueMin);
            strConclusionReport = strConclusionReport.Replace("{MINIMUM_LETHALITY_VALUE}", strValue);

            strValue = double.IsNaN(fMinLetharthy) ? "-NA-" : string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, fMinLetharthy);
            strConclusionReport = strConclusionReport.Replace("{MIN_F0_VALUE}", strValue);

            // The maximum lethality limit is never filled from ReportInputs and always reads "
            // -NA- ".
            strConclusionReport = strConclusionReport.Replace("{MAXIMUM_LETHALITY_VALUE}", " -NA- ");

            strValue = double.IsNaN(fMaxLetharthy) ? "-NA-" : string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, fMaxLetharthy);
            strConclusionReport = strConclusionReport.Replace("{MAX_F0_VALUE}", strValue);

            // Written as the raw ControlChannel string with no formatting.
            strConclusionReport = strConclusionReport.Replace("{CONTROL_CHANNEL}", ReportInputs.ControlChannel);

            // The formula label and image follow the same F0, Fh, else Fd order used for the
            // column headers.
            if (ReportInputs.IsF0Report)
            {
                strConclusionReport = strConclusionReport.Replace("{FORMULA_HEADER}", "Formula for Lethality or Sterilization :");
                // The image is written under ReportImagePath while the HTML refers to it as
                // Images/F0.PNG, so ReportImagePath has to be the folder that relative path
                // resolves to.
                ReportUtility.Properties.Resources.F0.Save(ReportImagePath + "F0.PNG", System.Drawing.Imaging.ImageFormat.Png);
                strConclusionReport = strConclusionReport.Replace("{IMAGE_SOURCE}", @"Images/F0.PNG");
            }
            else if (ReportInputs.IsF0FhReport)
            {
                strConclusionReport = strConclusionReport.Replace("{FORMULA_HEADER}", "Formula for Lethality or Sterilization :");
                ReportUtility.Properties.Resources.F0Fh.Save(ReportImagePath + "Fh.PNG", System.Drawing.Imaging.ImageFormat.Png);
                strConclusionReport = strConclusionReport.Replace("{IMAGE_SOURCE}", @"Images/Fh.PNG");
            }
            else
            {
                strConclusionReport = strConclusionReport.Replace("{FORMULA_HEADER}", "Formula for Depyrogenation :");
                ReportUtility.Properties.Resources.Fd.Save(ReportImagePath + "Fd.PNG", System.Drawing.Imaging.ImageFormat.Png);
                strConclusionReport = strConclusionReport.Replace("{IMAGE_SOURCE}", @"Images/Fd.PNG");
            }

            strArrHoldTimeConclusionReport = strConclusionReport;

            return strArrHoldTimeConclusionReport;
        }

        /// <summary>
        /// Only HTML string output is supported, so the iTextSharp Document overload always throws
        /// NotSupportedException.
        /// </summary>
        internal override void Generate(Document document)
        {
            throw new NotSupportedException();
        }
    }
}
