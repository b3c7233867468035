/*
 * Produces the HTML text of the interval calculations report by filling markers in the
 * HtmlReportTemplate_1 resource. Generate builds two sections, the per-channel average summary and
 * the min/max interval summary, and joins them in that order. Each section is cut out of the
 * template by splitting on a marker pair, filled with values from the channel table and from
 * statistics computed by BatchChannelStatistics, and then stitched back together. Each section
 * builds its own statistics from the same batch, alarm and channel inputs.
 */
using System;
using System.Globalization;

using iTextSharp.text.pdf;

using GraphicsUtility;

namespace com.dalrodor.reportutil
{
    class IntervalCalculationsReport_HTML_Format_1 : IntervalCalculationsReport
    {
        /// <summary>
        /// Only text output is supported; the PDF overload always throws.
        /// </summary>
        internal override void Generate(iTextSharp.text.Document document)
        {
            throw new NotSupportedException();
        }

        internal override string Generate()
        {
            // Get the Averag Summary Report...
            String strAverageSummaryReport = GetAverageSummaryReport();

            // Get the Average Interval Report...
            String strAverageIntervalSummaryReport = GetAverageIntervalSummaryReport();

            return strAverageSummaryReport + strAverageIntervalSummaryReport;
        }

        #region Average Summary Report
        private String GetAverageSummaryReport()
        {
            // An empty template skips all processing, so the section comes back as an empty
            // string.
            string strContent = ReportUtility.Properties.Resources.HtmlReportTemplate_1;
            if (strContent != "")
            {
                // Splitting on a marker and taking element 1 yields the text between its first and
                // second occurrence. Example: "A{STAGE}B{STAGE}C" gives "B". The template must
                // contain each marker at least twice, or the index is out of range.
                string[] strBodyDataSection = strContent.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);
                string strBody = strBodyDataSection[1];
                string[] strBodyData = strBody.Split(new string[] { "{AVERAGE_SUMMARY_REPORT}" }, StringSplitOptions.None);
                string strBodyDataTemplate = strBodyData[1];

                // Only the exact note "Default" omits the stage label; any other note shows "Stage
                // : note" with the report name in parentheses.
                if (this.Stage.Note == "Default")
                {
                    strBodyDataTemplate = strBodyDataTemplate.Replace("{STAGE_NAME}", "");
                    strBodyDataTemplate = strBodyDataTemplate.Replace("{REPORT_TYPE}", ReportName);
                }
                else
                {
                    strBodyDataTemplate = strBodyDataTemplate.Replace("{STAGE_NAME}", "Stage : " + this.Stage.Note);
                    strBodyDataTemplate = strBodyDataTemplate.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
                }

                // One column per statistics parameter plus one for the channel name; for example,
                // six parameters give a span of 7.
                int iColSpan = Enum.GetValues(typeof(ReportConstants.ChannelStatisticsParameter)).Length + 1;
                strBodyDataTemplate = strBodyDataTemplate.Replace("{AVERAGE_SUMMARY_REPORT_COLSPAN}", iColSpan.ToString());

                String[] strReportHeaderTable = new String[iColSpan];
                int iCol = 0;
                strReportHeaderTable[iCol++] = "Channel";  // Set the Heading of the Column Names...
                string strTemp_1 = strBodyDataTemplate;
                strTemp_1 = strTemp_1.Replace("{CHANNEL}", strReportHeaderTable[0]);
                strBodyDataTemplate = strTemp_1;

                // The text between the column markers is the per-column template; it is repeated
                // once per parameter, and pieces 0 and 2 are rejoined without the markers, so text
                // after a third marker would not be kept.
                String[] strDeviceDataSection = strBodyDataTemplate.Split(new string[] { "{AVERAGE_SUMMARY_REPORT_COLUMN}" }, StringSplitOptions.None);
                String strHeaderRowTemplate = strDeviceDataSection[1];
                String strAverageSummaryReportHeaderRow = CreateAverageSummaryReportHeaderColumnChannel(strHeaderRowTemplate);
                strBodyDataTemplate = strDeviceDataSection[0] + strAverageSummaryReportHeaderRow + strDeviceDataSection[2];

                // The data-row template is cut out the same way and replaced by one filled row per
                // channel.
                string[] strDeviceDataRowSection = strBodyDataTemplate.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);
                string strDataRowTemplate = strDeviceDataRowSection[1];

                String strAverageSummaryReportDataRow = CreateAverageSummaryReportDeviceRows(strDataRowTemplate);
                strBodyDataTemplate = strDeviceDataRowSection[0] + strAverageSummaryReportDataRow + strDeviceDataRowSection[2];

                strContent = strBodyDataTemplate;
            }
            return strContent;
        }

        /// <summary>
        /// Create the Column Header...
        /// </summary>
        /// <param name="strHeaderColumnChannelTemplate"></param>
        /// <returns></returns>
        private String CreateAverageSummaryReportHeaderColumnChannel(String strHeaderColumnChannelTemplate)
        {

            // One header per parameter, in Enum.GetValues order, which is the order of the
            // underlying values; the data cells below use the same order, so headers and values
            // line up.
            int iColSpan = Enum.GetValues(typeof(ReportConstants.ChannelStatisticsParameter)).Length;
            string strRow = "";
            String[] strHeaders = new String[iColSpan];
            int i = 0;
            foreach (ReportConstants.ChannelStatisticsParameter cp in Enum.GetValues(typeof(ReportConstants.ChannelStatisticsParameter)))
            {
                strHeaders[i] = ReportConstants.getChannelStatisticsLabel(cp);
                strRow += strHeaderColumnChannelTemplate.Replace("{COLUMN_HEADER}", strHeaders[i]);
                i++;
            }

            return strRow;
        }

        private String CreateAverageSummaryReportDeviceRows(String strDeviceDataRowTemplate)
        {
            string strDataRows = "";
            // The caller passes the text already cut out between the markers, so it normally
            // contains no marker and piece 0 is the whole row template.
            string[] strDeviceRows = strDeviceDataRowTemplate.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);
            string strDataRow = strDeviceRows[0];

            // The statistics array is indexed in parallel with the columns of ChannelDataTable, so
            // it needs at least one entry per column.
            BatchChannelStatistics batchChannelStatistics = new BatchChannelStatistics(BatchDataTable, AlarmDataTable, SelectedChannels);
            ChannelStatistics[] cs = batchChannelStatistics.getFullBatchChannelStatistics();

            for (int i = 0; i < ChannelDataTable.Columns.Count; i++)
            {
                string strRow = "";
                // ChannelDataTable is laid out with one column per channel and one row per
                // attribute; this reads the name row for channel i.
                string sRow = strDataRow.Replace("{CHANNEL_NO}", ChannelDataTable.Rows[(int)ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][i].ToString());

                string[] strDataChannelSection = sRow.Split(new string[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);
                string strDataChannelColumn = strDataChannelSection[1];
                string strChannel = "";
                foreach (ReportConstants.ChannelStatisticsParameter cp in Enum.GetValues(typeof(ReportConstants.ChannelStatisticsParameter)))
                {
                    // -- for the Time Addition calculatin.. 
                    string strChannelStatisticParameterValue = "";
                    // Time parameters are held as DateTime ticks in a numeric value; they are cast
                    // back to long and formatted as dates rather than passed through the numeric
                    // format.
                    if (cp == ReportConstants.ChannelStatisticsParameter.MINIMUM_VALUE_TIME || cp == ReportConstants.ChannelStatisticsParameter.MAXIMUM_VALUE_TIME)
                    {
                        strChannelStatisticParameterValue = (new DateTime((long)cs[i].getParameterValue(cp))).ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // Every other parameter is formatted with its own format string from
                        // ReportConstants.
                        strChannelStatisticParameterValue = String.Format(ReportConstants.getChannelStatisticsFormat(cp), cs[i].getParameterValue(cp));
                    }
                    strChannel += strDataChannelColumn.Replace("{DATA_VALUE}", strChannelStatisticParameterValue);
                }
                // Rebuilds the row with the filled cells in place of the column section; the
                // channel name was already set.
                sRow = strDataChannelSection[0] + strChannel + strDataChannelSection[2];
                strRow += sRow;
                strDataRows += strRow;
            }
            return strDataRows;
        }
        #endregion

        #region Average Interval Summary Report
        private String GetAverageIntervalSummaryReport()
        {
            string strContent = ReportUtility.Properties.Resources.HtmlReportTemplate_1;
            if (strContent != "")
            {
                // Cuts out the section between the interval summary markers, using the same split
                // rule as the average summary.
                string[] strBodyDataSection = strContent.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);
                string strBody = strBodyDataSection[1];
                string[] strBodyData = strBody.Split(new string[] { "{AVERAGE_INTERVAL_SUMMARY_REPORT}" }, StringSplitOptions.None);
                string strBodyDataTemplate = strBodyData[1];

                BatchChannelStatistics batchChannelStatistics = new BatchChannelStatistics(BatchDataTable, AlarmDataTable, SelectedChannels);
                ChannelStatistics[] cs = batchChannelStatistics.getFullBatchChannelStatistics();

                // Seeds all four extremes from the first channel, so at least one channel
                // statistic is needed.
                double dMinSummary = cs[0].getMinVal();
                double dMaxSummary = cs[0].getMaxVal();
                double dMinAverage = cs[0].getAverage();
                double dMaxAverage = cs[0].getAverage();

                int iMinSummaryIndex = 0;
                int iMaxSummaryIndex = 0;
                int iMinAverageIndex = 0;
                int iMaxAverageIndex = 0;

                // Strict comparisons keep the earlier channel on ties. Example: minimum values
                // 2.0, 1.5, 1.5 give index 1, not 2.
                for (int i = 1; i < cs.Length; i++)
                {
                    // Find minimum summary
                    if (cs[i].getMinVal() < dMinSummary)
                    {
                        dMinSummary = cs[i].getMinVal();
                        iMinSummaryIndex = i;
                    }

                    // Find maximum summary
                    if (cs[i].getMaxVal() > dMaxSummary)
                    {
                        dMaxSummary = cs[i].getMaxVal();
                        iMaxSummaryIndex = i;
                    }

                    // Find minimum average
                    if (cs[i].getAverage() < dMinAverage)
                    {
                        dMinAverage = cs[i].getAverage();
                        iMinAverageIndex = i;
                    }

                    // Find maximum average
                    if (cs[i].getAverage() > dMaxAverage)
                    {
                        dMaxAverage = cs[i].getAverage();
                        iMaxAverageIndex = i;
                    }
                }

                int iRows = 5;
                int iChannelNoSummaryMin = 0;
                int iChannelNoSummaryMax = 0;
                int iChannelIndexAverageMin = 0;
                int iChannelIndexAverageMax = 0;

                iChannelNoSummaryMin = Int32.Parse(ChannelDataTable.Rows[(int)ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][iMinSummaryIndex].ToString());
                iChannelNoSummaryMax = Int32.Parse(ChannelDataTable.Rows[(int)ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][iMaxSummaryIndex].ToString());
                iChannelIndexAverageMin = cs[iMinAverageIndex].getChannelIndex();
                iChannelIndexAverageMax = cs[iMaxAverageIndex].getChannelIndex();

                // Find minimum and Maximum values for an interval...
                String[] strChannelSummaryCalculations = new String[iRows];
                strChannelSummaryCalculations = new String[iRows];
                strChannelSummaryCalculations[0] = null;
                strChannelSummaryCalculations[(int)ReportConstants.CHANNELSUMMARYCALCULATION_INDEX.SUMMARY_MIN_INDEX] = "Summary Min";
                strChannelSummaryCalculations[(int)ReportConstants.CHANNELSUMMARYCALCULATION_INDEX.SUMMARY_MAX_INDEX] = "Summary Max";
                strChannelSummaryCalculations[(int)ReportConstants.CHANNELSUMMARYCALCULATION_INDEX.AVERAGE_MIN_INDEX] = "Average Min";
                strChannelSummaryCalculations[(int)ReportConstants.CHANNELSUMMARYCALCULATION_INDEX.AVERAGE_MAX_INDEX] = "Average Max";

                string strParameterBeforeTemplate = strBodyDataTemplate;
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{SUMMARY_MIN}", strChannelSummaryCalculations[(int)ReportConstants.CHANNELSUMMARYCALCULATION_INDEX.SUMMARY_MIN_INDEX]);
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{SUMMARY_MAX}", strChannelSummaryCalculations[(int)ReportConstants.CHANNELSUMMARYCALCULATION_INDEX.SUMMARY_MAX_INDEX]);
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{AVERAGE_MIN}", strChannelSummaryCalculations[(int)ReportConstants.CHANNELSUMMARYCALCULATION_INDEX.AVERAGE_MIN_INDEX]);
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{AVERAGE_MAX}", strChannelSummaryCalculations[(int)ReportConstants.CHANNELSUMMARYCALCULATION_INDEX.AVERAGE_MAX_INDEX]);
                // The channel numbers get a leading space; the tags below are inserted as they
                // are.
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{CHANNEL_NO_SUMMARY_MIN}", " " + ChannelDataTable.Rows[(int)ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][iMinSummaryIndex].ToString());
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{CHANNEL_NO_SUMMARY_MAX}", " " + ChannelDataTable.Rows[(int)ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][iMaxSummaryIndex].ToString());
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{CHANNEL_NO_AVERAGE_MIN}", " " + ChannelDataTable.Rows[(int)ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][iMinAverageIndex].ToString());
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{CHANNEL_NO_AVERAGE_MAX}", " " + ChannelDataTable.Rows[(int)ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][iMaxAverageIndex].ToString());
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{CHANNEL_TAG_SUMMARY_MIN}", ChannelDataTable.Rows[(int)ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][iMinSummaryIndex].ToString());
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{CHANNEL_TAG_SUMMARY_MAX}", ChannelDataTable.Rows[(int)ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][iMaxSummaryIndex].ToString());
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{CHANNEL_TAG_AVERAGE_MIN}", ChannelDataTable.Rows[(int)ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][iMinAverageIndex].ToString());
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{CHANNEL_TAG_AVERAGE_MAX}", ChannelDataTable.Rows[(int)ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][iMaxAverageIndex].ToString());
                // Values use the precision format string from ReportInputs, unlike the
                // per-parameter formats in the summary rows.
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{VALUE_SUMMARY_MIN}", String.Format(ReportInputs.GetPrecision, cs[iMinSummaryIndex].getMinVal()));
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{VALUE_SUMMARY_MAX}", String.Format(ReportInputs.GetPrecision, cs[iMaxSummaryIndex].getMaxVal()));
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{VALUE_AVERAGE_MIN}", String.Format(ReportInputs.GetPrecision, cs[iMinAverageIndex].getAverage()));
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{VALUE_AVERAGE_MAX}", String.Format(ReportInputs.GetPrecision, cs[iMaxAverageIndex].getAverage()));
                // The min and max rows show when the extreme reading occurred, from its stored
                // ticks; an average has no single time, so its rows show "--".
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{TIME_SUMMARY_MIN}", (new DateTime(cs[iMinSummaryIndex].getMinValueTime()).ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture)));
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{TIME_SUMMARY_MAX}", (new DateTime(cs[iMaxSummaryIndex].getMaxValueTime()).ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture)));
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{TIME_AVERAGE_MIN}", "--");
                strParameterBeforeTemplate = strParameterBeforeTemplate.Replace("{TIME_AVERAGE_MAX}", "--");
                strBodyDataTemplate = strParameterBeforeTemplate;


                strContent = strBodyDataTemplate;
            }

            return strContent;
        }
        #endregion

    }
}
