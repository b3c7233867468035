/*
 * Builds the same two HTML sections from the HtmlReportTemplate_2 resource: a per-channel
 * statistics table, then the channels holding the lowest and highest minimum, maximum and average.
 * The data source depends on ReportInputs.IsCombineIntervalCalReport: when it is set, statistics
 * come from BatchAlarmDataTable, otherwise from BatchDataTable, and no cells are rewritten first.
 * Numbers use the format from ReportInputs.GetPrecision unless AlarmDataTable has more than three
 * rows. In that case row 3 gives each channel an integer, which ReportConstants.GetPrecision turns
 * into that channel's format. Each builder cuts its piece out of the template by splitting on
 * paired markers and fills it by string replacement.
 */
#region Import Namespaces
using System;
using System.Globalization;
using iTextSharp.text;
#endregion

namespace com.dalrodor.reportutil
{
    class IntervalCalculationsReport_HTML_Format_3 : IntervalCalculationsReport
    {
        #region PDF Generation Methods
        internal override void Generate(Document document)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// The average summary comes first and the interval summary second. Each builder creates
        /// its own statistics object, so the source table is processed twice.
        /// </summary>
        internal override string Generate()
        {
            string htmlContent = GetAverageSummaryReport();// Generate report in order
            string htmlContent1 = GetAverageIntervalSummaryReport();// Generate report in order
            string phtmlContent=htmlContent+htmlContent1; 
            return phtmlContent;
        }
        #endregion
        #region Generate Report
        /// <summary>
        /// To Generate the "AverageSummaryReport" with selected device table data
        /// It will call all the necessary function for complete generation of "AverageSummaryReport"
        /// </summary>
        /// <returns></returns>
        private string GetAverageSummaryReport()
        {
            // Get template for HeaderDataRow
            string template_HTML = ReportUtility.Properties.Resources.HtmlReportTemplate_2;
            // An empty template resource is returned unchanged as the empty string.
            if (template_HTML != string.Empty)
            {
                // The template needs at least two "{STAGE}" markers, and the text between the
                // first two is used. With fewer markers, index 1 does not exist and
                // IndexOutOfRangeException is thrown.
                string[] arrTemplateSplit = template_HTML.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);
                string strSubTemplate1 = arrTemplateSplit[1];
                // Element 1 is the section between the first two "{AVERAGE_SUMMARY_REPORT}"
                // markers.
                string[] arrSubTemplateSplit = strSubTemplate1.Split(new string[] { "{AVERAGE_SUMMARY_REPORT}" }, StringSplitOptions.None);
                string strHeaderDataRowTemplate = arrSubTemplateSplit[1];
                // Only a note equal to "Default" suppresses the stage caption. Any other note
                // gives "Stage : " plus the note, and the report name is wrapped in parentheses.
                if (Stage.Note == "Default")
                {
                    strHeaderDataRowTemplate = strHeaderDataRowTemplate.Replace("{STAGE_NAME}", "");
                    strHeaderDataRowTemplate = strHeaderDataRowTemplate.Replace("{REPORT_TYPE}", ReportName);
                }
                else
                {
                    strHeaderDataRowTemplate = strHeaderDataRowTemplate.Replace("{STAGE_NAME}", "Stage : " + Stage.Note);
                    strHeaderDataRowTemplate = strHeaderDataRowTemplate.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
                }
                // Get label headers
                int iCountOfColumn = Enum.GetValues(typeof(ReportConstants.ChannelStatisticsParameter)).Length
                           + 1
                           ;
                // The header colspan is one per statistics parameter plus one for the channel
                // column; with 8 parameters it would be 9.
                strHeaderDataRowTemplate = strHeaderDataRowTemplate.Replace("{AVERAGE_SUMMARY_REPORT_COLSPAN}", iCountOfColumn.ToString());
                string[] strLabel = new string[iCountOfColumn];
                int index = 0;
                // Only this first slot is used; it supplies the "Channel" text for {CHANNEL}.
                strLabel[index++] = "Channel";
                string strProcessedHeaderDataRowTemplate = strHeaderDataRowTemplate;
                strProcessedHeaderDataRowTemplate = strProcessedHeaderDataRowTemplate.Replace("{CHANNEL}", strLabel[0]);
                strHeaderDataRowTemplate = strProcessedHeaderDataRowTemplate;
                // Element 1 between the first two "{AVERAGE_SUMMARY_REPORT_COLUMN}" markers is the
                // header cell template. It is expanded per parameter and rejoined with elements 0
                // and 2, dropping the markers.
                string[] strSplitHeaderDataRowTemplate = strHeaderDataRowTemplate.Split(new string[] { "{AVERAGE_SUMMARY_REPORT_COLUMN}" }, StringSplitOptions.None);
                string strHeaderColumnChannelTemplate = strSplitHeaderDataRowTemplate[1];
                string strHeaderColumnTemplate = CreateAverageSummaryReportHeaderColumnChannel(strHeaderColumnChannelTemplate);
                strHeaderDataRowTemplate = strSplitHeaderDataRowTemplate[0]
                                        + strHeaderColumnTemplate
                                        + strSplitHeaderDataRowTemplate[2];
                // The split runs on the header already filled in, so element 0 holds it, and
                // element 1 is the device-row template between the first two "{DEVICE_DATA_ROW}"
                // markers.
                string[] strSplitDeviceDataRowTemplate = strHeaderDataRowTemplate.Split(new string[] { "{DEVICE_DATA_ROW}" }, StringSplitOptions.None);
                string strDeviceDataRowTemplate = strSplitDeviceDataRowTemplate[1];
                // Device rows span one column more than the header, for example 10 against 9.
                strDeviceDataRowTemplate = strDeviceDataRowTemplate.Replace("{AVERAGE_SUMMARY_REPORT_COLSPAN}", (iCountOfColumn + 1).ToString());
                string strDeviceDataTemplate = CreateAverageSummaryReportDeviceRows(strDeviceDataRowTemplate);
                strHeaderDataRowTemplate = strSplitDeviceDataRowTemplate[0]
                                        + strDeviceDataTemplate
                                        + strSplitDeviceDataRowTemplate[2];
                // Only this section is returned, not the rest of the template.
                template_HTML = strHeaderDataRowTemplate;
            }
            return template_HTML;
        }
        /// <summary>
        /// To Create the "AverageSummaryReport" - CreateAverageSummaryReportHeaderColumnChannel
        /// </summary>
        /// <returns></returns>
        private string CreateAverageSummaryReportHeaderColumnChannel(string strHeaderColumnChannelTemplate)
        {
            // Emits one header cell per parameter, in Enum.GetValues order (ascending underlying
            // value), with "{COLUMN_HEADER}" replaced by the parameter's label. The device rows
            // use the same order, so columns line up.
            int iCountOfColumn = Enum.GetValues(typeof(ReportConstants.ChannelStatisticsParameter)).Length;
            string result = "";
            string[] strLabel = new string[iCountOfColumn];
            int index = 0;
            foreach (ReportConstants.ChannelStatisticsParameter parameter in Enum.GetValues(typeof(ReportConstants.ChannelStatisticsParameter)))
            {
                strLabel[index] = ReportConstants.getChannelStatisticsLabel(parameter);
                result += strHeaderColumnChannelTemplate.Replace("{COLUMN_HEADER}", strLabel[index]);
                index++;
            }
            return result;
        }
        /// <summary>
        /// To Create the "AverageSummaryReport" - CreateAverageSummaryReportDeviceRows
        /// </summary>
        /// <returns></returns>
        private string CreateAverageSummaryReportDeviceRows(string strDeviceDataRowTemplate)
        {
            string result = "";
            // Before the first "{DATA_ROW}" is the device heading template; between the first two
            // markers is the channel row template.
            string[] strSplitDeviceDataRowTemplate = strDeviceDataRowTemplate.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);
            string strDeviceSubDataRowTemplate1 = strSplitDeviceDataRowTemplate[0];
            string strDeviceSubDataRowTemplate2 = strSplitDeviceDataRowTemplate[1];
            // Assigned in one of the two branches below, so it is never used while still null.
            BatchChannelStatistics batchChannelStatistics = null;
            //if inpupt configuration selected then use report as input (selected value at Config Page).
            //otherwise use datalog reports
            if (this.ReportInputs.IsCombineIntervalCalReport)
            {
                batchChannelStatistics = new BatchChannelStatistics(BatchAlarmDataTable, AlarmDataTable, SelectedChannels);
            
            }
            else
            {
                 batchChannelStatistics = new BatchChannelStatistics(BatchDataTable, AlarmDataTable, SelectedChannels);
            
            }


            // The array is indexed by ChannelDataTable column position, which relies on both
            // listing the channels in the same order.
            ChannelStatistics[] fullBatchChannelStatistics = batchChannelStatistics.getFullBatchChannelStatistics();

            string strDeviceName = "";
            // Each ChannelDataTable column is one channel, and its fixed rows give the device name
            // and channel name.
            for (int iCount = 0; iCount < ChannelDataTable.Columns.Count; iCount++)
            {
                string partOfResult = "";//To filter empty result
                String strChannelDeviceName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][iCount].ToString();
                string tempResult = "";//To store temp data
                // A heading is written each time the device name changes from the previous column.
                // Devices A, A, B, A therefore get headings before the first, third and fourth
                // channels.
                if (strDeviceName != strChannelDeviceName)
                {
                    strDeviceName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][iCount].ToString();
                    tempResult = strDeviceSubDataRowTemplate1.Replace("{DEVICE_NAME}", strDeviceName);
                    partOfResult = tempResult;
                }
                string strDeviceChannelName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][iCount].ToString();
                // {CHANNEL_NO} takes the text from the channel-name row.
                string strProcessedDeviceDataRowTemplate = strDeviceSubDataRowTemplate2.Replace("{CHANNEL_NO}", strDeviceChannelName);
                // The cell template is element 1 between the first two "{DATA_CHANNEL_COLUMN}"
                // markers and is repeated once per parameter.
                string[] strSplitDeviceDataRowTemplate1 = strProcessedDeviceDataRowTemplate.Split(new string[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);
                string strDataChannelTemplate = strSplitDeviceDataRowTemplate1[1];
                string strIndividualChannelDataTemplate = "";
                foreach (ReportConstants.ChannelStatisticsParameter parameter in Enum.GetValues(typeof(ReportConstants.ChannelStatisticsParameter)))
                {
                    string value = "";
                    // Time parameters are cast to long and read as DateTime ticks, then formatted
                    // with DATE_TIME_FORMAT in the invariant culture. The precision rules below do
                    // not apply to them.
                    if (parameter == ReportConstants.ChannelStatisticsParameter.MINIMUM_VALUE_TIME
                        || parameter == ReportConstants.ChannelStatisticsParameter.MAXIMUM_VALUE_TIME)
                        value = new DateTime((long)fullBatchChannelStatistics[iCount].getParameterValue(parameter)).ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                    else
                    {
                        // The ReportInputs.GetPrecision format is the default. It is computed even
                        // when the line below replaces it.
                        value = string.Format(ReportInputs.GetPrecision, fullBatchChannelStatistics[iCount].getParameterValue(parameter));
                        // When AlarmDataTable has more than three rows, row 3 at this channel's
                        // column must hold integer text. int.Parse turns it into the argument for
                        // ReportConstants.GetPrecision, and that format replaces the default;
                        // non-integer text throws FormatException. With three or fewer rows, the
                        // default stays.
                        if (AlarmDataTable.Rows.Count > 3)
                            value = string.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][iCount].ToString())), fullBatchChannelStatistics[iCount].getParameterValue(parameter));
                        
                    }

                        
                        strIndividualChannelDataTemplate += strDataChannelTemplate.Replace("{DATA_VALUE}", value);
                }

                // Elements 0 and 2 wrap the expanded cells, and the markers are dropped.
                strProcessedDeviceDataRowTemplate = strSplitDeviceDataRowTemplate1[0]
                                        + strIndividualChannelDataTemplate
                                        + strSplitDeviceDataRowTemplate1[2];
                // tempResult holds the device heading only when a new device starts, so the
                // heading comes right before that device's first row.
                tempResult += strProcessedDeviceDataRowTemplate;
                result += tempResult;
            }
            return result;
        }
        /// <summary>
        /// To Generate the "AverageIntervalSummaryReport" with selected device table data
        /// It will call all the necessary function for complete generation of "AverageIntervalSummaryReport"
        /// </summary>
        /// <returns></returns>
        private string GetAverageIntervalSummaryReport()
        {
            // Get template for HeaderDataRow
            string template_HTML = ReportUtility.Properties.Resources.HtmlReportTemplate_2;
            // With an empty template, the empty string is returned without computing statistics.
            if (template_HTML != string.Empty)
            {
                string[] arrTemplateSplit = template_HTML.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);
                string strSubTemplate1 = arrTemplateSplit[1];
                // Uses the text between the first two "{AVERAGE_INTERVAL_SUMMARY_REPORT}" markers
                // in the first "{STAGE}" block.
                string[] arrSubTemplateSplit = strSubTemplate1.Split(new string[] { "{AVERAGE_INTERVAL_SUMMARY_REPORT}" }, StringSplitOptions.None);
                string strIntervalDataRowTemplate = arrSubTemplateSplit[1];
                //get Full Batch Channel Statistics
                BatchChannelStatistics batchChannelStatistics = new BatchChannelStatistics(this.ReportInputs.IsCombineIntervalCalReport ? BatchAlarmDataTable : BatchDataTable, AlarmDataTable, SelectedChannels);
                ChannelStatistics[] fullBatchChannelStatistics = batchChannelStatistics.getFullBatchChannelStatistics();

                // All four searches start from channel 0, so an empty statistics array throws at
                // this index.
                double minValueSummary = fullBatchChannelStatistics[0].getMinVal();
                double maxValueSummary = fullBatchChannelStatistics[0].getMaxVal();
                double minValueAverage = fullBatchChannelStatistics[0].getAverage();
                double maxValueAverage = fullBatchChannelStatistics[0].getAverage();
                int minValueSummaryChannel = 0;
                int maxValueSummaryChannel = 0;
                int minValueAverageChannel = 0;
                int maxValueAverageChannel = 0;

                #region logic to find minValueSummaryChannel
                // A later channel replaces the pick only with a strictly smaller minimum, so ties
                // keep the earliest channel; minimums 3, 1, 1 select index 1. A NaN value never
                // wins, because comparisons with NaN are false.
                for (int iCount = 1; iCount < fullBatchChannelStatistics.Length; iCount++)
                {
                    if (fullBatchChannelStatistics[iCount].getMinVal() < minValueSummary)
                    {
                        minValueSummary = fullBatchChannelStatistics[iCount].getMinVal();
                        minValueSummaryChannel = iCount;
                    }
                }
                #endregion
                #region logic to find maxValueSummaryChannel
                // The strict greater-than check keeps the earliest of equal maximums.
                for (int iCount = 1; iCount < fullBatchChannelStatistics.Length; iCount++)
                {
                    if (fullBatchChannelStatistics[iCount].getMaxVal() > maxValueSummary)
                    {
                        maxValueSummary = fullBatchChannelStatistics[iCount].getMaxVal();
                        maxValueSummaryChannel = iCount;
                    }
                }
                #endregion
                #region logic to find minValueAverageChannel
                // The minimum-average search follows the same strict rule, starting from channel
                // 0's average.
                for (int iCount = 1; iCount < fullBatchChannelStatistics.Length; iCount++)
                {
                    if (fullBatchChannelStatistics[iCount].getAverage() < minValueAverage)
                    {
                        minValueAverage = fullBatchChannelStatistics[iCount].getAverage();
                        minValueAverageChannel = iCount;
                    }
                }
                #endregion
                #region logic to find maxValueAverageChannel
                // The maximum-average search likewise starts from channel 0's average and moves
                // only on a strictly larger value.
                for (int iCount = 1; iCount < fullBatchChannelStatistics.Length; iCount++)
                {
                    if (fullBatchChannelStatistics[iCount].getAverage() > maxValueAverage)
                    {
                        maxValueAverage = fullBatchChannelStatistics[iCount].getAverage();
                        maxValueAverageChannel = iCount;
                    }
                }
                #endregion
                int minMaxTypesCount = 5;
                // int.Parse throws FormatException unless the channel-number row holds integer
                // text for both chosen channels.
                int minValueSummaryChannelNumber = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][minValueSummaryChannel].ToString());
                int maxValueSummaryChannelNumber = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][maxValueSummaryChannel].ToString());
                int minValueAverageChannelNumber = fullBatchChannelStatistics[minValueAverageChannel].getChannelIndex();
                int maxValueAverageChannelNumber = fullBatchChannelStatistics[maxValueAverageChannel].getChannelIndex();

                string[] strLabel = new string[minMaxTypesCount];
                strLabel = new string[minMaxTypesCount];
                strLabel[0] = null;
                strLabel[1] = "Summary Min";
                strLabel[2] = "Summary Max";
                strLabel[3] = "Average Min";
                strLabel[4] = "Average Max";
                string strIntervalSummaryDataRowTemplate = strIntervalDataRowTemplate;
                // The short label tokens go first. They cannot match inside tokens such as
                // "{VALUE_AVERAGE_MIN}", where the word follows an underscore, not a brace.
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{SUMMARY_MIN}", strLabel[1]);
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{SUMMARY_MAX}", strLabel[2]);
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{AVERAGE_MIN}", strLabel[3]);
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{AVERAGE_MAX}", strLabel[4]);

                // Device, channel number and tag are looked up by the chosen index in
                // ChannelDataTable, relying on the same column order as the statistics.
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{DEVICE_NAME_SUMMARY_MIN}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][minValueSummaryChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{DEVICE_NAME_SUMMARY_MAX}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][maxValueSummaryChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{DEVICE_NAME_AVERAGE_MIN}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][minValueAverageChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{DEVICE_NAME_AVERAGE_MAX}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][maxValueAverageChannel].ToString());
                // The channel numbers are written with a leading space.
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{CHANNEL_NO_SUMMARY_MIN}", " " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][minValueSummaryChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{CHANNEL_NO_SUMMARY_MAX}", " " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][maxValueSummaryChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{CHANNEL_NO_AVERAGE_MIN}", " " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][minValueAverageChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{CHANNEL_NO_AVERAGE_MAX}", " " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][maxValueAverageChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{CHANNEL_TAG_SUMMARY_MIN}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][minValueSummaryChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{CHANNEL_TAG_SUMMARY_MAX}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][maxValueSummaryChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{CHANNEL_TAG_AVERAGE_MIN}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][minValueAverageChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{CHANNEL_TAG_AVERAGE_MAX}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][maxValueAverageChannel].ToString());
                // With more than three alarm rows, each value is formatted with the precision that
                // row 3 gives for its own chosen channel, so the four values may use different
                // formats. Each cell must parse as an integer.
                if (AlarmDataTable.Rows.Count > 3)
                {
                    strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{VALUE_SUMMARY_MIN}", string.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][minValueSummaryChannel].ToString())), fullBatchChannelStatistics[minValueSummaryChannel].getMinVal()));
                    strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{VALUE_SUMMARY_MAX}", string.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][maxValueSummaryChannel].ToString())), fullBatchChannelStatistics[maxValueSummaryChannel].getMaxVal()));
                    strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{VALUE_AVERAGE_MIN}", string.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][minValueAverageChannel].ToString())), fullBatchChannelStatistics[minValueAverageChannel].getAverage()));
                    strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{VALUE_AVERAGE_MAX}", string.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][maxValueAverageChannel].ToString())), fullBatchChannelStatistics[maxValueAverageChannel].getAverage()));
                }
                else
                {
                    // With three or fewer alarm rows, all four values share the
                    // ReportInputs.GetPrecision format.
                    strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{VALUE_SUMMARY_MIN}", string.Format(ReportInputs.GetPrecision, fullBatchChannelStatistics[minValueSummaryChannel].getMinVal()));
                    strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{VALUE_SUMMARY_MAX}", string.Format(ReportInputs.GetPrecision, fullBatchChannelStatistics[maxValueSummaryChannel].getMaxVal()));
                    strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{VALUE_AVERAGE_MIN}", string.Format(ReportInputs.GetPrecision, fullBatchChannelStatistics[minValueAverageChannel].getAverage()));
                    strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{VALUE_AVERAGE_MAX}", string.Format(ReportInputs.GetPrecision, fullBatchChannelStatistics[maxValueAverageChannel].getAverage()));
                
                }
                // The minimum and maximum times are tick counts rendered through DateTime with
                // DATE_TIME_FORMAT under the invariant culture.
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{TIME_SUMMARY_MIN}", new DateTime(fullBatchChannelStatistics[minValueSummaryChannel].getMinValueTime()).ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture));
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{TIME_SUMMARY_MAX}", new DateTime(fullBatchChannelStatistics[maxValueSummaryChannel].getMaxValueTime()).ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture));
                // Averages have no single time of occurrence, so their time cells show "--".
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{TIME_AVERAGE_MIN}", "--");
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{TIME_AVERAGE_MAX}", "--");
                // Only the filled interval section is returned in place of the template.
                template_HTML = strIntervalSummaryDataRowTemplate;
            }
            return template_HTML;
        }
        #endregion
    }
}
