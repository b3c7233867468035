/*
 * Builds the HTML alarm report from the resource template HtmlReportTemplate_1 by cutting it at
 * marker strings and filling placeholders. Generate keeps the text after the {STAGE} and
 * {ALARM_REPORT} markers, fills the stage and title, and hands the section between the
 * {CHANNEL_NO_HEADER} markers to CreateAlarmReportRows. That method reads each channel's two
 * limits from AlarmDataTable, scans the matching BatchAlarmDataTable column for out-of-limit
 * spans, and returns one block per channel in place of that section.
 */
using System;
using System.Globalization;
using ReportUtility.Properties;

namespace com.dalrodor.reportutil
{
    partial class AlarmReport_HTML_Format_1 : AlarmReport
    {
        internal override string Generate()
        {
            string htmlReportTemplate = Resources.HtmlReportTemplate_1;
            if (htmlReportTemplate != "")
            {
                // The template must contain {STAGE}, {ALARM_REPORT} and two {CHANNEL_NO_HEADER}
                // markers or an index below throws; text before {STAGE} and between it and
                // {ALARM_REPORT} is dropped.
                string[] splitparts = htmlReportTemplate.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);

                string after = splitparts[1];

                string[] splitparts2 = after.Split(new string[] { "{ALARM_REPORT}" }, StringSplitOptions.None);

                string after2 = splitparts2[1];

                //Observe if there's a new stage and replace it

                if (Stage.Note == "Default")
                {
                    // With the stage note "Default" the stage line is blanked and the title is the
                    // bare report name; otherwise a note such as "Heat" gives "Stage : Heat" and
                    // the name in parentheses.
                    after2 = after2.Replace("{STAGE_NAME}", "");
                    after2 = after2.Replace("{REPORT_TYPE}", ReportName);
                }
                else
                {
                    after2 = after2.Replace("{STAGE_NAME}", "Stage : " + Stage.Note);
                    after2 = after2.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
                }

                string[] channel = after2.Split(new string[] { "{CHANNEL_NO_HEADER}" }, StringSplitOptions.None);
                string ChannelNumberHeaderTemplate = channel[1];

                string dataReport = CreateAlarmReportRows(ChannelNumberHeaderTemplate);

                after2 = channel[0] + dataReport + channel[2];

                htmlReportTemplate = after2;
            }
            return htmlReportTemplate;
        }
        /// <summary>
        /// The template is cut at {ALARM_DATA_ROW}: part 0 is the channel header with {CHANNEL_NO},
        /// {ALARM_HIGH} and {ALARM_LOW}, part 1 is repeated once per alarm span, and part 2 closes
        /// the channel.
        /// </summary>
        private string CreateAlarmReportRows(string strChannelNumberHeaderTemplate)
        {
            string strAlarmReport = "";
            string[] rows = strChannelNumberHeaderTemplate.Split(new string[] { "{ALARM_DATA_ROW}" }, StringSplitOptions.None);
            string singleRow = rows[0];

            int columnsize = BatchAlarmDataTable.Columns.Count * 3;

            string[] deviceName = new string[columnsize];

            // AlarmDataTable row 0 feeds {ALARM_LOW} and row 1 feeds {ALARM_HIGH}; in
            // BatchAlarmDataTable column 0 holds the timestamp, so channel iCount is read from
            // column iCount + 1.
            for (int iCount = 0; iCount < AlarmDataTable.Columns.Count; iCount++)
            {
                double Lalrm = double.Parse(AlarmDataTable.Rows[0][iCount].ToString());
                double Halrm = double.Parse(AlarmDataTable.Rows[1][iCount].ToString());

                string strAlarmRow = rows[1];
                string strRow = "";
                int icnt = iCount + 1;

                deviceName[(iCount + 1)] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][iCount].ToString();
                string strChannelName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][iCount].ToString();
                string strChannelNumber = singleRow.Replace("{CHANNEL_NO}", strChannelName);

                strChannelNumber = strChannelNumber.Replace("{ALARM_HIGH}", Halrm.ToString());
                strChannelNumber = strChannelNumber.Replace("{ALARM_LOW}", Lalrm.ToString());

                // bIsSoakOut marks an open span that began at row IstrtSoakPoint, and bIsSoakIn
                // marks its return inside the limits; both are cleared together once the span is
                // written.
                bool bIsSoakOut = false;
                bool bIsSoakIn = false;
                int IstrtSoakPoint = 0;

                TimeSpan Total_SoakTime = new TimeSpan();
                Total_SoakTime = new TimeSpan(0);

                string SoakTime = "";

                string strChannelAlarm = "";
                
                for (int index = 0; index < BatchAlarmDataTable.Rows.Count; index++)
                {                    
                    // Every sample must parse as a number; no blank or placeholder cell is skipped
                    // here.
                    double Value = double.Parse(BatchAlarmDataTable.Rows[index][icnt].ToString());

                    // The limits may come in either order because the in-range band always lies
                    // between them, and a value equal to a limit counts as inside. With limits 10
                    // and 20, samples 15, 22, 25, 18 open a span at the 22 row and close it at the
                    // 18 row.
                    if (Halrm < Lalrm)
                    {
                        if ((Value < Halrm) || (Value > Lalrm))
                        {
                            if (!bIsSoakOut)
                                IstrtSoakPoint = index;

                            bIsSoakOut = true;
                        }
                        else
                        {
                            if (bIsSoakOut)
                                bIsSoakIn = true;
                        }
                    }
                    else
                    {
                        if ((Value > Halrm) || (Value < Lalrm))
                        {
                            if (!bIsSoakOut)
                                IstrtSoakPoint = index;

                            bIsSoakOut = true;
                        }
                        else
                        {
                            if (bIsSoakOut)
                                bIsSoakIn = true;
                        }
                    }

                    // A closed span takes its Alarm On value and time from the row that opened it
                    // and its Alarm Off value and time from the current row; the times are read
                    // from column 0 in DATE_TIME_FORMAT.
                    if ((bIsSoakOut) && (bIsSoakIn))
                    {
                        string valueOut = string.Format(ReportInputs.GetPrecision, double.Parse(BatchAlarmDataTable.Rows[IstrtSoakPoint][icnt].ToString()));
                        string valueIn = string.Format(ReportInputs.GetPrecision, Value);
                        DateTime timeOut = DateTime.ParseExact(BatchAlarmDataTable.Rows[IstrtSoakPoint][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                        DateTime timeIn = DateTime.ParseExact(BatchAlarmDataTable.Rows[index][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);

                        string tOut = timeOut.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                        string tIn = timeIn.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);

                        // The row template is appended to the earlier spans before the
                        // replacements, so each Replace meets placeholders only in the new copy,
                        // because the earlier rows were already filled.
                        SoakTime += strAlarmRow;
                        SoakTime = SoakTime.Replace("{TIME_OUT}", "Alarm On : ");
                        SoakTime = SoakTime.Replace("{TIME_OUT_DATE}", tOut);
                        SoakTime = SoakTime.Replace("{TIME_OUT_VALUE}", valueOut);

                        SoakTime = SoakTime.Replace("{TIME_IN}", "Alarm Off : ");
                        SoakTime = SoakTime.Replace("{TIME_IN_DATE}", tIn);
                        SoakTime = SoakTime.Replace("{TIME_IN_VALUE}", valueIn);

                        // The duration prints the Days, Hours, Minutes and Seconds components, so
                        // a span of 1 h 5 min 30 s gives "0 dd 1 hr 5 mn 30 sc".
                        TimeSpan soakTime = timeIn.Subtract(timeOut);
                        SoakTime = SoakTime.Replace("{TOTAL_TIME}", soakTime.Days + " dd " + soakTime.Hours + " hr " + soakTime.Minutes + " mn " + soakTime.Seconds + " sc");

                        // Running Total of Soak Time
                        Total_SoakTime += timeIn.Subtract(timeOut);

                        bIsSoakOut = false;
                        bIsSoakIn = false;

                        strChannelAlarm = SoakTime + rows[2];
                        strRow = SoakTime;
                    }

                }
                // A span still open after the last row is closed with the last row's value, and
                // BatchInfo.BatchStopTime is passed to the DateTime constructor as its Off time;
                // the row follows all closed spans.
                if ((bIsSoakOut) && (bIsSoakIn == false))
                {
                    //Since Batch On/Alarm Off row needs to be towards the end

                    string valueOut = string.Format(ReportInputs.GetPrecision, double.Parse(BatchAlarmDataTable.Rows[IstrtSoakPoint][icnt].ToString()));
                    string valueIn = string.Format(ReportInputs.GetPrecision, double.Parse(BatchAlarmDataTable.Rows[BatchAlarmDataTable.Rows.Count - 1][icnt].ToString()));

                    DateTime timeOut = DateTime.ParseExact(BatchAlarmDataTable.Rows[IstrtSoakPoint][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                    DateTime timeIn = new DateTime(BatchInfo.BatchStopTime);
                    string tOut = timeOut.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                    string tIn = timeIn.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);

                    strAlarmRow = SoakTime + strAlarmRow.Replace("{TIME_OUT}", "Alarm On : ");
                    strAlarmRow = strAlarmRow.Replace("{TIME_OUT_DATE}", tOut);
                    strAlarmRow = strAlarmRow.Replace("{TIME_OUT_VALUE}", valueOut);

                    strAlarmRow = strAlarmRow.Replace("{TIME_IN}", "Alarm Off : ");
                    strAlarmRow = strAlarmRow.Replace("{TIME_IN_DATE}", tIn);
                    strAlarmRow = strAlarmRow.Replace("{TIME_IN_VALUE}", valueIn);

                    TimeSpan soakTime = timeIn.Subtract(timeOut);
                    strAlarmRow = strAlarmRow.Replace("{TOTAL_TIME}", soakTime.Days + " dd " + soakTime.Hours + " hr " + soakTime.Minutes + " mn " + soakTime.Seconds + " sc");

                    // Running Total of Soak Time
                    Total_SoakTime += timeIn.Subtract(timeOut);

                    strChannelAlarm = strAlarmRow + rows[2];
                    strRow = strAlarmRow;
                }
                // With no open span, strRow holds the text of all closed spans, or is empty when
                // the channel never left its limits, leaving just the header and the closing part.
                if ((bIsSoakOut == false) && (bIsSoakIn == false))
                {
                    strChannelAlarm = strRow + rows[2];
                }

                strChannelNumber += strChannelAlarm;
                strAlarmReport += strChannelNumber;
            }
            return strAlarmReport;
        }

        /// <summary>
        /// This HTML report only builds a string; writing into a PDF Document always throws
        /// NotSupportedException.
        /// </summary>
        internal override void Generate(iTextSharp.text.Document document)
        {
            throw new NotSupportedException();
        }
    }
}
