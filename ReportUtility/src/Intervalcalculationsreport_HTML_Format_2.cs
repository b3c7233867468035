/*
 * Builds the HTML for an interval calculations report from the HtmlReportTemplate_2 resource.
 * Generate first rewrites every "UNDER" or "OVER" cell of the batch table to NaN and keeps that
 * table in dtBatchDataTable. It then builds two sections in order: a per-channel table of
 * statistics, and a summary naming the channels with the lowest and highest minimum, maximum and
 * average. Each section is cut out of the template by splitting on paired placeholder markers and
 * keeping the text between them, then filled by string replacement. Both sections compute their
 * statistics from dtBatchDataTable, so the cleanup in Generate has to run before either builder.
 */
#region Import Namespaces
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using iTextSharp.text;
#endregion

namespace com.dalrodor.reportutil
{
    class IntervalCalculationsReport_HTML_Format_2 : IntervalCalculationsReport
    {
        /// <summary>
        /// Holds the batch table after Generate has replaced its "UNDER" and "OVER" cells. It is
        /// null until Generate runs, and both statistics builders read it.
        /// </summary>
        DataTable dtBatchDataTable = null;
        #region PDF Generation Methods
        internal override void Generate(Document document)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Returns the average summary table followed by the interval summary. When the template
        /// resource is empty, each builder returns the empty string, so the result is empty as
        /// well.
        /// </summary>
        internal override string Generate()
        {
            dtBatchDataTable = BatchDataTable;
            // Every column is scanned, so a marker in any column is replaced. A row with markers
            // in several columns is edited once for each such column.
            foreach (DataColumn col in dtBatchDataTable.Columns)
            {
                // Field<string> reads the cell as a string, and only exact, case-sensitive matches
                // of "UNDER" or "OVER" are kept. ToList materialises the matching rows before any
                // cell is changed.
                List<DataRow> list = dtBatchDataTable.AsEnumerable().Where(x => x.Field<string>(col.ColumnName) == "UNDER" || x.Field<string>(col.ColumnName) == "OVER").ToList();
                for (int i = 0; i < list.Count; i++)
                {
                    // The marker text is overwritten with double.NaN, so the statistics computed
                    // later see this value in its place.
                    list[i][col] = double.NaN;
                }
                // AcceptChanges commits the edits, leaving the rows in the Unchanged state. It
                // runs once per column, including columns where nothing was changed.
                dtBatchDataTable.AcceptChanges();
            }
            string phtmlContent;
            // The order of these two calls sets the order of the sections in the returned HTML:
            // the average summary comes first.
            string htmlContent = GetAverageSummaryReport();// Generate report in order
            string htmlContent1 = GetAverageIntervalSummaryReport();// Generate report in order
            phtmlContent = htmlContent + htmlContent1;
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
            // An empty template resource skips all processing, and the empty string is returned as
            // is.
            if (template_HTML != string.Empty)
            {
                // The template must contain at least two "{STAGE}" markers. Element 1 is the text
                // between the first and second marker, and a template with fewer markers makes
                // this index throw IndexOutOfRangeException.
                string[] arrTemplateSplit = template_HTML.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);
                string strSubTemplate1 = arrTemplateSplit[1];
                // Element 1 here is the part between the first two "{AVERAGE_SUMMARY_REPORT}"
                // markers; the split removes the markers themselves.
                string[] arrSubTemplateSplit = strSubTemplate1.Split(new string[] { "{AVERAGE_SUMMARY_REPORT}" }, StringSplitOptions.None);
                string strHeaderDataRowTemplate = arrSubTemplateSplit[1];
                // A note of exactly "Default" gives no stage caption and the bare report name. Any
                // other note is shown as "Stage : " plus the note, with the report name in
                // parentheses; for example, note "Dry" and name "Interval" give "Stage : Dry" and
                // "(Interval)".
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
                // The header spans one column per statistics parameter plus one for the channel
                // name. If the enum had 8 values, the colspan would be 9.
                strHeaderDataRowTemplate = strHeaderDataRowTemplate.Replace("{AVERAGE_SUMMARY_REPORT_COLSPAN}", iCountOfColumn.ToString());
                // Only element 0 of this array is filled, with the "Channel" heading that replaces
                // {CHANNEL}.
                string[] strLabel = new string[iCountOfColumn];
                int index = 0;
                strLabel[index++] = "Channel";
                string strProcessedHeaderDataRowTemplate = strHeaderDataRowTemplate;
                strProcessedHeaderDataRowTemplate = strProcessedHeaderDataRowTemplate.Replace("{CHANNEL}", strLabel[0]);
                strHeaderDataRowTemplate = strProcessedHeaderDataRowTemplate;
                // Splitting on "{AVERAGE_SUMMARY_REPORT_COLUMN}" gives three parts: the text
                // before the first marker, the cell template between the first two, and the rest
                // after the second. The cell template is expanded once per parameter and placed
                // back between the outer parts. Only elements 0 to 2 are rejoined, so text after a
                // third marker would be dropped.
                string[] strSplitHeaderDataRowTemplate = strHeaderDataRowTemplate.Split(new string[] { "{AVERAGE_SUMMARY_REPORT_COLUMN}" }, StringSplitOptions.None);
                string strHeaderColumnChannelTemplate = strSplitHeaderDataRowTemplate[1];
                string strHeaderColumnTemplate = CreateAverageSummaryReportHeaderColumnChannel(strHeaderColumnChannelTemplate);
                strHeaderDataRowTemplate = strSplitHeaderDataRowTemplate[0]
                                        + strHeaderColumnTemplate
                                        + strSplitHeaderDataRowTemplate[2];
                // This split runs after the header cells are expanded, so element 0 already
                // carries the finished header. The device-row template is the text between the
                // first two "{DEVICE_DATA_ROW}" markers.
                string[] strSplitDeviceDataRowTemplate = strHeaderDataRowTemplate.Split(new string[] { "{DEVICE_DATA_ROW}" }, StringSplitOptions.None);
                string strDeviceDataRowTemplate = strSplitDeviceDataRowTemplate[1];
                // Device-row cells span one column more than the header colspan, for example 10
                // when the header uses 9.
                strDeviceDataRowTemplate = strDeviceDataRowTemplate.Replace("{AVERAGE_SUMMARY_REPORT_COLSPAN}", (iCountOfColumn + 1).ToString());
                string strDeviceDataTemplate = CreateAverageSummaryReportDeviceRows(strDeviceDataRowTemplate);
                strHeaderDataRowTemplate = strSplitDeviceDataRowTemplate[0]
                                        + strDeviceDataTemplate
                                        + strSplitDeviceDataRowTemplate[2];
                // Only the filled average summary section is returned. The text outside the first
                // "{STAGE}" block and the "{AVERAGE_SUMMARY_REPORT}" markers is not part of the
                // result.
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
            // Repeats the cell template once per parameter, replacing "{COLUMN_HEADER}" with the
            // label from ReportConstants.getChannelStatisticsLabel. Parameters come in the order
            // Enum.GetValues returns them, which is ascending underlying value. The device rows
            // walk the same enum in the same order, so each heading sits above its value.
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
            // Element 0, before the first "{DATA_ROW}", is the device heading template, and
            // element 1 is the per-channel row template. Anything after a second marker is
            // ignored.
            string[] strSplitDeviceDataRowTemplate = strDeviceDataRowTemplate.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);
            string strDeviceSubDataRowTemplate1 = strSplitDeviceDataRowTemplate[0];
            string strDeviceSubDataRowTemplate2 = strSplitDeviceDataRowTemplate[1];
            //get Full Batch Channel Statistics
            BatchChannelStatistics batchChannelStatistics = new BatchChannelStatistics(dtBatchDataTable, AlarmDataTable, SelectedChannels);
            // The statistics come from dtBatchDataTable, so Generate must have set it first. The
            // array is indexed by the same position as the ChannelDataTable column, which relies
            // on both holding the channels in the same order.
            ChannelStatistics[] fullBatchChannelStatistics = batchChannelStatistics.getFullBatchChannelStatistics();

            string strDeviceName = "";
            // ChannelDataTable has one column per channel. Its rows hold the device name, channel
            // name and other details at the indices given in ReportConstants.
            for (int iCount = 0; iCount < ChannelDataTable.Columns.Count; iCount++)
            {
                string partOfResult = "";//To filter empty result
                String strChannelDeviceName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][iCount].ToString();
                string tempResult = ""; ;//To store temp data
                // A device heading is written only when the device name differs from the previous
                // column's, so neighbouring channels of one device share a heading. For example,
                // devices A, A, B, A give headings before the first, third and fourth channels.
                if (strDeviceName != strChannelDeviceName)
                {
                    strDeviceName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][iCount].ToString();
                    tempResult = strDeviceSubDataRowTemplate1.Replace("{DEVICE_NAME}", strDeviceName);
                    partOfResult = tempResult;
                }
                string strDeviceChannelName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][iCount].ToString();
                // {CHANNEL_NO} is filled from the channel-name row, not the channel-number row.
                string strProcessedDeviceDataRowTemplate = strDeviceSubDataRowTemplate2.Replace("{CHANNEL_NO}", strDeviceChannelName);
                // As in the header, element 1 between the first two "{DATA_CHANNEL_COLUMN}"
                // markers is the cell template. It is repeated once per parameter, and elements 0
                // and 2 wrap the result.
                string[] strSplitDeviceDataRowTemplate1 = strProcessedDeviceDataRowTemplate.Split(new string[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);
                string strDataChannelTemplate = strSplitDeviceDataRowTemplate1[1];
                string strIndividualChannelDataTemplate = "";
                foreach (ReportConstants.ChannelStatisticsParameter parameter in Enum.GetValues(typeof(ReportConstants.ChannelStatisticsParameter)))
                {
                    string value = "";
                    // The two time parameters hold tick counts. The value is cast to long and used
                    // as DateTime ticks, then formatted with DATE_TIME_FORMAT under the invariant
                    // culture, so the text does not depend on the machine's locale.
                    if (parameter == ReportConstants.ChannelStatisticsParameter.MINIMUM_VALUE_TIME
                        || parameter == ReportConstants.ChannelStatisticsParameter.MAXIMUM_VALUE_TIME)
                        value = new DateTime((long)fullBatchChannelStatistics[iCount].getParameterValue(parameter)).ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                    else
                    {
                        // Every other parameter uses its own composite format from
                        // getChannelStatisticsFormat, with the value as argument 0.
                        value = string.Format(ReportConstants.getChannelStatisticsFormat(parameter), fullBatchChannelStatistics[iCount].getParameterValue(parameter));
                    }
                    strIndividualChannelDataTemplate += strDataChannelTemplate.Replace("{DATA_VALUE}", value);
                }
                strProcessedDeviceDataRowTemplate = strSplitDeviceDataRowTemplate1[0]
                                        + strIndividualChannelDataTemplate
                                        + strSplitDeviceDataRowTemplate1[2];
                // When a new device starts, tempResult already holds its heading, so the heading
                // comes before that device's first channel row.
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
            // As in the average summary, an empty template makes this method return the empty
            // string unchanged.
            if (template_HTML != string.Empty)
            {
                string[] arrTemplateSplit = template_HTML.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);
                string strSubTemplate1 = arrTemplateSplit[1];
                // The section used is the text between the first two
                // "{AVERAGE_INTERVAL_SUMMARY_REPORT}" markers inside the first "{STAGE}" block.
                string[] arrSubTemplateSplit = strSubTemplate1.Split(new string[] { "{AVERAGE_INTERVAL_SUMMARY_REPORT}" }, StringSplitOptions.None);
                string strIntervalDataRowTemplate = arrSubTemplateSplit[1];
                //get Full Batch Channel Statistics
                BatchChannelStatistics batchChannelStatistics = new BatchChannelStatistics(dtBatchDataTable, AlarmDataTable, SelectedChannels);
                // A fresh statistics object is built from dtBatchDataTable, separate from the one
                // the device rows used.
                ChannelStatistics[] fullBatchChannelStatistics = batchChannelStatistics.getFullBatchChannelStatistics();

                // Every search starts from channel 0, so at least one channel is required; an
                // empty statistics array makes this index throw.
                double minValueSummary = fullBatchChannelStatistics[0].getMinVal();
                double maxValueSummary = fullBatchChannelStatistics[0].getMaxVal();
                double minValueAverage = fullBatchChannelStatistics[0].getAverage();
                double maxValueAverage = fullBatchChannelStatistics[0].getAverage();
                int minValueSummaryChannel = 0;
                int maxValueSummaryChannel = 0;
                int minValueAverageChannel = 0;
                int maxValueAverageChannel = 0;

                #region logic to find minValueSummaryChannel
                // Only a strictly smaller value moves the pick, so ties keep the earliest channel;
                // for example, minimums 3, 1, 1 select index 1. Any comparison with NaN is false,
                // so a NaN value never replaces the current pick.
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
                // The same tie rule holds: only a strictly larger maximum moves the pick.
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
                // Both average searches start from channel 0's average and follow the same
                // strict-comparison rule.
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
                // int.Parse needs the channel-number row to hold integer text for the two chosen
                // channels. Otherwise it throws FormatException before any placeholder is filled.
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
                // The short label tokens are replaced first. They cannot match inside longer
                // tokens such as "{DEVICE_NAME_SUMMARY_MIN}", because there the word follows an
                // underscore, not a brace.
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{SUMMARY_MIN}", strLabel[1]);
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{SUMMARY_MAX}", strLabel[2]);
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{AVERAGE_MIN}", strLabel[3]);
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{AVERAGE_MAX}", strLabel[4]);

                // The device name, channel number and tag for each pick are read from
                // ChannelDataTable at the chosen index. This again relies on its columns being in
                // the same order as the statistics array.
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{DEVICE_NAME_SUMMARY_MIN}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][minValueSummaryChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{DEVICE_NAME_SUMMARY_MAX}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][maxValueSummaryChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{DEVICE_NAME_AVERAGE_MIN}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][minValueAverageChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{DEVICE_NAME_AVERAGE_MAX}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][maxValueAverageChannel].ToString());
                // Each channel number is written with a leading space.
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{CHANNEL_NO_SUMMARY_MIN}", " " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][minValueSummaryChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{CHANNEL_NO_SUMMARY_MAX}", " " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][maxValueSummaryChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{CHANNEL_NO_AVERAGE_MIN}", " " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][minValueAverageChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{CHANNEL_NO_AVERAGE_MAX}", " " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][maxValueAverageChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{CHANNEL_TAG_SUMMARY_MIN}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][minValueSummaryChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{CHANNEL_TAG_SUMMARY_MAX}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][maxValueSummaryChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{CHANNEL_TAG_AVERAGE_MIN}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][minValueAverageChannel].ToString());
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{CHANNEL_TAG_AVERAGE_MAX}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][maxValueAverageChannel].ToString());
                // All four values use the single format string from ReportInputs.GetPrecision.
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{VALUE_SUMMARY_MIN}", string.Format(ReportInputs.GetPrecision, fullBatchChannelStatistics[minValueSummaryChannel].getMinVal()));
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{VALUE_SUMMARY_MAX}", string.Format(ReportInputs.GetPrecision, fullBatchChannelStatistics[maxValueSummaryChannel].getMaxVal()));
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{VALUE_AVERAGE_MIN}", string.Format(ReportInputs.GetPrecision, fullBatchChannelStatistics[minValueAverageChannel].getAverage()));
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{VALUE_AVERAGE_MAX}", string.Format(ReportInputs.GetPrecision, fullBatchChannelStatistics[maxValueAverageChannel].getAverage()));
                // The minimum and maximum times are tick counts turned into DateTime and formatted
                // with DATE_TIME_FORMAT in the invariant culture.
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{TIME_SUMMARY_MIN}", new DateTime(fullBatchChannelStatistics[minValueSummaryChannel].getMinValueTime()).ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture));
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{TIME_SUMMARY_MAX}", new DateTime(fullBatchChannelStatistics[maxValueSummaryChannel].getMaxValueTime()).ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture));
                // Averages are not tied to a single moment, so both average time cells show "--".
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{TIME_AVERAGE_MIN}", "--");
                strIntervalSummaryDataRowTemplate = strIntervalSummaryDataRowTemplate.Replace("{TIME_AVERAGE_MAX}", "--");
                strIntervalDataRowTemplate = strIntervalSummaryDataRowTemplate;
                // Only the filled interval section is returned, replacing the whole template
                // string.
                template_HTML = strIntervalDataRowTemplate;
            }
            return template_HTML;
        }
        #endregion
    }
}
