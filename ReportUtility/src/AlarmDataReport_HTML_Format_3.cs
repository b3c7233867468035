/*
 * Fills the alarm data section of the embedded HTML template for one stage. Generate cuts the
 * template on its markers, fills the stage and report captions, repeats the header cell piece once
 * per channel, then walks BatchAlarmDataTable in row order. A date row is written whenever the
 * calendar date changes, followed by one record row per data row whose value cells are built by
 * CreateDataReportDataColumnChannel. Header text comes from ChannelDataTable, and value formatting
 * comes from AlarmDataTable row 3 when that row exists, otherwise from the report-wide precision.
 */
using System;
using iTextSharp.text;
using System.Globalization;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// HTML alarm data report with device-level headers and per-channel decimal precision taken
    /// from the alarm table.
    /// </summary>
    class AlarmDataReport_HTML_Format_3 : AlarmDataReport
    {
        internal override void Generate(Document document)
        {
            // This format only produces output through the string overload; a PDF caller gets
            // NotSupportedException.
            throw new NotSupportedException();
        }

        internal override string Generate()
        {
            // An empty template skips all processing, and the empty string is returned as the
            // report.
            string strHtmlReport = ReportUtility.Properties.Resources.HtmlReportTemplate_1;
            if (strHtmlReport != "")
            {
                // The template must contain at least one {STAGE} marker, or index 1 below throws.
                string[] arrStageDelimit = strHtmlReport.Split(new String[] { "{STAGE}" }, StringSplitOptions.None);

                string strStage = arrStageDelimit[1];
                string[] arrAlarmDataReportDelimit = strStage.Split(new String[] { "{ALARM_DATA_REPORT}" }, StringSplitOptions.None);
                // Only the text between the first and second {ALARM_DATA_REPORT} markers is kept;
                // anything before the first marker is dropped.
                string strAlarmDataReport = arrAlarmDataReportDelimit[1];
                // The comparison is exact and case-sensitive, so a note of "default" is shown with
                // a "Stage : " caption and a bracketed report name.
                if (base.Stage.Note == "Default")
                {
                    strAlarmDataReport = strAlarmDataReport.Replace("{STAGE_NAME}", "");
                    strAlarmDataReport = strAlarmDataReport.Replace("{REPORT_TYPE}", ReportName);
                }
                else
                {
                    strAlarmDataReport = strAlarmDataReport.Replace("{STAGE_NAME}", "Stage : " + base.Stage.Note);
                    strAlarmDataReport = strAlarmDataReport.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
                }

                int iModuleChannelCount = base.BatchAlarmDataTable.Columns.Count;
                string strAlarmDataReportTemp = strAlarmDataReport;
                // Colspan counts the time column too, e.g. 5 for time plus 4 channels.
                strAlarmDataReportTemp = strAlarmDataReportTemp.Replace("{ALARM_DATA_REPORT_COLSPAN}", iModuleChannelCount.ToString());
                strAlarmDataReport = strAlarmDataReportTemp;
                // Element [0] is the table start, [1] is the single header cell piece and [2] is
                // everything after it, so the template needs two of these markers.
                string[] arrHeaderColumnChannelDelimit = strAlarmDataReport.Split(new String[] { "{HEADER_COLUMN_CHANNEL}" }, StringSplitOptions.None);
                string strHeaderColumDeviceChannel = arrHeaderColumnChannelDelimit[1];

                string strHeaderColumDeviceChannelPopulated = this.CreateDataReportHeaderColumnChannel(strHeaderColumDeviceChannel);
                strAlarmDataReport = arrHeaderColumnChannelDelimit[0] + strHeaderColumDeviceChannelPopulated;
                strAlarmDataReportTemp = arrHeaderColumnChannelDelimit[2];
                string[] dataRowArray = null;
                string strDataRowArray = "";
                DateTime? prevDate = null;
                for (int i = 0; i < base.BatchAlarmDataTable.Rows.Count; i++)
                {
                    // Column 0 must match DATE_TIME_FORMAT exactly under the invariant culture, or
                    // FormatException ends the report.
                    DateTime dtDataTime = DateTime.ParseExact(base.BatchAlarmDataTable.Rows[i][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                    string strDate = dtDataTime.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);

                    // The same split is redone on every pass; the [2] piece from the last pass
                    // closes the table after the loop.
                    dataRowArray = strAlarmDataReportTemp.Split(new String[] { "{DATA_ROW}" }, StringSplitOptions.None);
                    string strDataRow = dataRowArray[0];
                    string strDataRecordRow = dataRowArray[1];
                    // Stays empty for a record on the same date as the one before, so only the
                    // first record of each day carries a date row.
                    string strDate_Time = "";
                    // Date rows are keyed on calendar date change.
                    if (dtDataTime.Date != prevDate)
                    {
                        prevDate = dtDataTime.Date;

                        // Example: two records on one day and one on the next give two date rows,
                        // placed before the first and the third record.
                        strDate_Time = strDataRow.Replace("{ALARM_DATA_REPORT_COLSPAN}", iModuleChannelCount.ToString());
                        strDate_Time = strDate_Time.Replace("{DATE}", strDate);
                    }

                    // No format provider is passed here, so the time text follows the current
                    // culture.
                    strDate = dtDataTime.ToString(ReportConstants.TIME_STAMP_FORMAT);
                    strDataRecordRow = strDataRecordRow.Replace("{TIME}", strDate);
                    string[] dataChannelArray = strDataRecordRow.Split(new String[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);
                    string dataChannel = dataChannelArray[1];
                    string strRecordDataRow = this.CreateDataReportDataColumnChannel(dataChannel, i);

                    // Each record is the text before the first cell marker, then the repeated
                    // cells, then the text after the second marker.
                    strDataRowArray += strDate_Time + dataChannelArray[0] + strRecordDataRow + dataChannelArray[2];
                }
                // dataRowArray is null when there are no rows, so an empty table throws here.
                strAlarmDataReport = strAlarmDataReport + strDataRowArray + dataRowArray[2];

                strHtmlReport = strAlarmDataReport;
            }
            return strHtmlReport;
        }
        private string CreateDataReportHeaderColumnChannel(string strHeaderColumnChannelTemplate)
        {
            // The loop runs Columns.Count - 1 times, one header cell per channel; for example, 5
            // columns give 4 cells.
            int iModuleChannelCount = base.BatchAlarmDataTable.Columns.Count;

            string tableHeaderColumnChannel = "";
            string[] strChannelDescription = new string[iModuleChannelCount];

            strChannelDescription[0] = "Time";
            for (int index = 1; index < iModuleChannelCount; index++)
            {
                // Data column N is described by channel table column N-1 because column 0 of the
                // data is the timestamp.
                strChannelDescription[index] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][index - 1].ToString() + "<br>" + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][index - 1].ToString() + "<br>" + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][index - 1].ToString() + "<br>" + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][index - 1].ToString();
                // Each cell is a fresh copy of the piece with only {DEVICE_NAME} replaced, so any
                // other placeholder in it is left as it is.
                tableHeaderColumnChannel += strHeaderColumnChannelTemplate.Replace("{DEVICE_NAME}", strChannelDescription[index]);
            }

            return tableHeaderColumnChannel;
        }
        /// <summary>
        /// Builds the record rows with no date rows, taking {TIME} from the re-formatted timestamp
        /// and filling the cells the same way Generate does.
        /// </summary>
        private string CreateDataReportRows(string strDataRowTemplate)
        {
            string strDataRowArray = "";
            for (int i = 0; i < base.BatchAlarmDataTable.Rows.Count; i++)
            {
                string strDataRow = strDataRowTemplate;
                DateTime dtDataTime = DateTime.ParseExact(base.BatchAlarmDataTable.Rows[i][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                string strDateString = dtDataTime.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                // With a format such as "yyyy-MM-dd HH:mm:ss", index 1 is the HH:mm:ss part; a
                // format with more than one space would cut the time short.
                string[] strDateTime = strDateString.Split(new char[] { ' ' });

                strDataRow = strDataRow.Replace("{TIME}", strDateTime[1]);
                string[] dataChannelArray = strDataRow.Split(new String[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);
                string dataChannel = dataChannelArray[1];
                string strRecordDataRow = this.CreateDataReportDataColumnChannel(dataChannel, i);

                strDataRowArray = strDataRowArray + dataChannelArray[0] + strRecordDataRow + dataChannelArray[2];
            }
            return strDataRowArray;
        }

        private string CreateDataReportDataColumnChannel(string strDataColumnChannelTemplate, int irecNo)
        {
            int iModuleChannelCount = base.BatchAlarmDataTable.Columns.Count;
            string tableDataColumnChannel = "";
            for (int index = 1; index < iModuleChannelCount; index++)
            {
                // double.Parse uses the current culture, so the decimal separator in the table
                // must match it.
                double dataValue = double.Parse(base.BatchAlarmDataTable.Rows[irecNo][index].ToString());
                // GetPrecision is a composite format string that receives the value as argument
                // {0}.
                String formatedDataValue = String.Format(base.ReportInputs.GetPrecision, dataValue);

                // When the alarm table has a fourth row, its entry for this channel is an integer
                // precision that replaces the report-wide format; it must parse as int or the
                // report fails.
                if (base.AlarmDataTable.Rows.Count > 3)
                {
                    // The precision is read from column index - 1 because data column 0 is the
                    // timestamp, so AlarmDataTable columns line up with the channels.
                    formatedDataValue = String.Format(ReportConstants.GetPrecision(int.Parse(base.AlarmDataTable.Rows[3][index - 1].ToString())), dataValue);
                }

                tableDataColumnChannel += strDataColumnChannelTemplate.Replace("{DATA_VALUE}", formatedDataValue);
            }
            // Returns the cells for one record in column order, from column 1 to Columns.Count -
            // 1.
            return tableDataColumnChannel;
        }
    }
}
