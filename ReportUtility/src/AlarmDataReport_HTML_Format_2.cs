/*
 * Produces the HTML alarm data report as a string by replacing placeholders in the embedded
 * HtmlReportTemplate_1 resource. Generate narrows the template to the {STAGE} and
 * {ALARM_DATA_REPORT} section, fills the title and colspan, and builds one header cell per channel
 * whose label stacks device, channel name, tag and unit. It then appends, for each
 * BatchAlarmDataTable record, an optional date row and a record row of formatted values.
 * Timestamps sit in column 0, and channel column n reads ChannelDataTable column n-1.
 */
using System;
using iTextSharp.text;
using System.Globalization;


namespace com.dalrodor.reportutil
{
    class AlarmDataReport_HTML_Format_2 : AlarmDataReport
    {
        /// <summary>
        /// This HTML format has no PDF output, so the Document overload always throws
        /// NotSupportedException.
        /// </summary>
        internal override void Generate(Document document)
        {
            throw new NotSupportedException();
        }

        internal override string Generate()
        {
            string strHtmlReport = ReportUtility.Properties.Resources.HtmlReportTemplate_1;
            // An empty resource bypasses every step, and the empty string is returned.
            if (strHtmlReport != "")
            {
                // Keeps only the segment after the first {STAGE} marker up to the next one, then
                // does the same with {ALARM_DATA_REPORT}. Without these markers, index [1] throws.
                string[] arrStageDelimit = strHtmlReport.Split(new String[] { "{STAGE}" }, StringSplitOptions.None);

                string strStage = arrStageDelimit[1];
                string[] arrAlarmDataReportDelimit = strStage.Split(new String[] { "{ALARM_DATA_REPORT}" }, StringSplitOptions.None);
                string strAlarmDataReport = arrAlarmDataReportDelimit[1];
                // On an exact match with "Default", the title gets no stage label and the plain
                // report name. Any other note gives "Stage : <note>" and the name in parentheses.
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
                strAlarmDataReportTemp = strAlarmDataReportTemp.Replace("{ALARM_DATA_REPORT_COLSPAN}", iModuleChannelCount.ToString());
                strAlarmDataReport = strAlarmDataReportTemp;
                // Splitting on {HEADER_COLUMN_CHANNEL} gives the header prefix, the header cell
                // template and the remaining row section. Text after a third marker would be lost.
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
                    // Timestamps must match DATE_TIME_FORMAT exactly under the invariant culture,
                    // or ParseExact throws and no report is returned.
                    DateTime dtDataTime = DateTime.ParseExact(base.BatchAlarmDataTable.Rows[i][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                    string strDate = dtDataTime.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);

                    // The parts are the date row template, the record row template, and the tail
                    // that is written once after the last record.
                    dataRowArray = strAlarmDataReportTemp.Split(new String[] { "{DATA_ROW}" }, StringSplitOptions.None);
                    string strDataRow = dataRowArray[0];
                    string strDataRecordRow = dataRowArray[1];
                    string strDate_Time = "";
                    // A new date row appears whenever the date differs from the previous record.
                    if (dtDataTime.Date != prevDate)
                    {
                        // prevDate starts as null, so the first record always gets a date row.
                        // After that, only a change of calendar date adds one.
                        prevDate = dtDataTime.Date;

                        strDate_Time = strDataRow.Replace("{ALARM_DATA_REPORT_COLSPAN}", iModuleChannelCount.ToString());
                        strDate_Time = strDate_Time.Replace("{DATE}", strDate);
                    }

                    strDate = dtDataTime.ToString(ReportConstants.TIME_STAMP_FORMAT);
                    strDataRecordRow = strDataRecordRow.Replace("{TIME}", strDate);
                    string[] dataChannelArray = strDataRecordRow.Split(new String[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);
                    string dataChannel = dataChannelArray[1];
                    string strRecordDataRow = this.CreateDataReportDataColumnChannel(dataChannel, i);

                    // strDate_Time stays empty for records on a date already shown.
                    strDataRowArray += strDate_Time + dataChannelArray[0] + strRecordDataRow + dataChannelArray[2];
                }
                // This needs at least one record, because dataRowArray is only assigned inside the
                // loop.
                strAlarmDataReport = strAlarmDataReport + strDataRowArray + dataRowArray[2];

                strHtmlReport = strAlarmDataReport;
            }
            return strHtmlReport;
        }
        /// <summary>
        /// Each channel column from 1 to count-1 gets a copy of the header cell template, with
        /// {DEVICE_NAME} set to four ChannelDataTable rows (device, name, tag, unit) joined by
        /// &lt;br&gt;. With 3 channels, three cells come out. The "Time" label at index 0 is not
        /// emitted, so the time header belongs in the template.
        /// </summary>
        private string CreateDataReportHeaderColumnChannel(string strHeaderColumnChannelTemplate)
        {
            int iModuleChannelCount = base.BatchAlarmDataTable.Columns.Count;

            string tableHeaderColumnChannel = "";
            string[] strChannelDescription = new string[iModuleChannelCount];

            strChannelDescription[0] = "Time";
            for (int index = 1; index < iModuleChannelCount; index++)
            {
                strChannelDescription[index] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][index - 1].ToString() + "<br>" + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][index - 1].ToString() + "<br>" + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][index - 1].ToString() + "<br>" + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][index - 1].ToString();
                tableHeaderColumnChannel += strHeaderColumnChannelTemplate.Replace("{DEVICE_NAME}", strChannelDescription[index]);
            }

            return tableHeaderColumnChannel;
        }
        /// <summary>
        /// Emits record rows with no date rows. It takes the time as the second space-separated
        /// piece of the reformatted timestamp, relying on DATE_TIME_FORMAT having the time after
        /// its first space.
        /// </summary>
        private string CreateDataReportRows(string strDataRowTemplate)
        {
            string strDataRowArray = "";
            for (int i = 0; i < base.BatchAlarmDataTable.Rows.Count; i++)
            {
                string strDataRow = strDataRowTemplate;
                DateTime dtDataTime = DateTime.ParseExact(base.BatchAlarmDataTable.Rows[i][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                string strDateString = dtDataTime.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                string[] strDateTime = strDateString.Split(new char[] { ' ' });

                strDataRow = strDataRow.Replace("{TIME}", strDateTime[1]);
                string[] dataChannelArray = strDataRow.Split(new String[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);
                string dataChannel = dataChannelArray[1];
                string strRecordDataRow = this.CreateDataReportDataColumnChannel(dataChannel, i);

                strDataRowArray = strDataRowArray + dataChannelArray[0] + strRecordDataRow + dataChannelArray[2];
            }
            return strDataRowArray;
        }

        /// <summary>
        /// Builds the value cells for record irecNo. Each channel value is parsed with double.Parse
        /// under the current culture and formatted with GetPrecision as a composite format string,
        /// with the value as {0}. Unparsable text throws.
        /// </summary>
        private string CreateDataReportDataColumnChannel(string strDataColumnChannelTemplate, int irecNo)
        {
            int iModuleChannelCount = base.BatchAlarmDataTable.Columns.Count;
            string tableDataColumnChannel = "";
            for (int index = 1; index < iModuleChannelCount; index++)
            {
                double dataValue = double.Parse(base.BatchAlarmDataTable.Rows[irecNo][index].ToString());

                String formatedDataValue = String.Format(base.ReportInputs.GetPrecision, dataValue);
                tableDataColumnChannel += strDataColumnChannelTemplate.Replace("{DATA_VALUE}", formatedDataValue);
            }
            return tableDataColumnChannel;
        }
    }
}
