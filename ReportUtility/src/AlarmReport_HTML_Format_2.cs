/*
 * Builds an HTML alarm report from HtmlReportTemplate_2 that groups channels under device headers
 * and shows each channel's alarm spans plus its total time in alarm. Generate cuts the template at
 * {STAGE}, {ALARM_REPORT} and {CHANNEL_NO_HEADER} and hands the marked section to
 * CreateAlarmReportRows. For each channel that method reads the two limits from AlarmDataTable and
 * scans the channel's BatchAlarmDataTable column for out-of-limit spans, skipping blank or "-"
 * samples. It also sums the span durations.
 */
using System;
using System.Globalization;
using ReportUtility.Properties;

namespace com.dalrodor.reportutil
{
    partial class AlarmReport_HTML_Format_2 : AlarmReport
    {
        internal override string Generate()
        {
            string htmlReportTemplate = Resources.HtmlReportTemplate_2;
            if (htmlReportTemplate != "")
            {
                // The template needs {STAGE}, {ALARM_REPORT} and two {CHANNEL_NO_HEADER} markers
                // or an index below throws; the section between the last two markers is replaced
                // by the generated channel blocks.
                string[] splitparts = htmlReportTemplate.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);

                string after = splitparts[1];

                string[] splitparts2 = after.Split(new string[] { "{ALARM_REPORT}" }, StringSplitOptions.None);

                string after2 = splitparts2[1];

                //Observe if there's a new stage and replace it

                if (Stage.Note == "Default")
                {
                    // A stage note of "Default" leaves the stage line blank and uses the bare
                    // report name; any other note is labelled, and the name is put in parentheses.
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
        private string CreateAlarmReportRows(string strChannelNumberHeaderTemplate)
        {
            string strAlarmReport = "";
            // The section is cut at {ALARM_CHANNEL_ROW}: part 0 is the device header with
            // {DEVICE_NAME} and part 1 is the per-channel block; text after a second marker is not
            // used.
            string[] rows = strChannelNumberHeaderTemplate.Split(new string[] { "{ALARM_CHANNEL_ROW}" }, StringSplitOptions.None);
            string singleRow = rows[0];
            string chnlRow = rows[1];

            int columnsize = BatchAlarmDataTable.Columns.Count * 3;

            string[] deviceName = new string[columnsize];
            // Holds the previous channel's device name across passes, so a header is written only
            // when the name changes; channels of one device share a header only if their columns
            // are adjacent.
            string dName = "";

            for (int iCount = 0; iCount < AlarmDataTable.Columns.Count; iCount++)
            {
                double Lalrm = double.Parse(AlarmDataTable.Rows[0][iCount].ToString());
                double Halrm = double.Parse(AlarmDataTable.Rows[1][iCount].ToString());

                string strAlarmRow = "";
                int icnt = iCount + 1;

                deviceName[(iCount + 1)] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][iCount].ToString();
                string strdeviceName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][iCount].ToString();

                string strChannelCounter = "";

                if (dName != strdeviceName)
                {
                    dName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][iCount].ToString();
                    strChannelCounter = singleRow.Replace("{DEVICE_NAME}", dName);
                }

                string strChannelName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][iCount].ToString();
                string strChannelNumber = chnlRow.Replace("{CHANNEL_NO}", strChannelName);

                strChannelNumber = strChannelNumber.Replace("{ALARM_HIGH}", Halrm.ToString());    
                strChannelNumber = strChannelNumber.Replace("{ALARM_LOW}", Lalrm.ToString());

                // The channel block is cut again at {ALARM_DATA_ROW}: part 0 opens the channel,
                // part 1 is repeated once per span, and part 2 closes it and may hold
                // {TOTAL_TIME_IN_ALARM}.
                string[] chnlrows = strChannelNumber.Split(new string[] { "{ALARM_DATA_ROW}" }, StringSplitOptions.None);
                string dataRows = chnlrows[1];

                bool bIsSoakOut = false;
                bool bIsSoakIn = false;
                int IstrtSoakPoint = 0;

                TimeSpan Total_SoakTime = new TimeSpan();
                Total_SoakTime = new TimeSpan(0);

                string SoakTime = "";

                string strChannelAlarm = "";
                for (int index = 0; index < BatchAlarmDataTable.Rows.Count; index++)
                {
                    // Blank and "-" cells are skipped, so they neither open nor close a span, and
                    // whenever a span is open IstrtSoakPoint points at a row with a numeric
                    // sample.
                    if ((BatchAlarmDataTable.Rows[index][icnt].ToString() == "-") || (BatchAlarmDataTable.Rows[index][icnt].ToString() == ""))
                        continue;

                    double Value = double.Parse(BatchAlarmDataTable.Rows[index][icnt].ToString());

                    // Values strictly outside the band between the two limits, in either order,
                    // open a span, and the next value inside closes it. With limits 10 and 20,
                    // samples 15, -, 22, 25, 18 give one span from the 22 row to the 18 row.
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

                    if ((bIsSoakOut) && (bIsSoakIn))
                    {
                        string valueOut = string.Format(ReportInputs.GetPrecision, double.Parse(BatchAlarmDataTable.Rows[IstrtSoakPoint][icnt].ToString()));
                        string valueIn = string.Format(ReportInputs.GetPrecision, Value);
                        DateTime timeOut = DateTime.ParseExact(BatchAlarmDataTable.Rows[IstrtSoakPoint][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                        DateTime timeIn = DateTime.ParseExact(BatchAlarmDataTable.Rows[index][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);

                        string tOut = timeOut.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                        string tIn = timeIn.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);

                        // The template is appended before the replacements, so only the new copy
                        // still holds placeholders; these rows use the Time Out and Time In labels
                        // and carry no per-span duration.
                        SoakTime += dataRows;
                        SoakTime = SoakTime.Replace("{TIME_OUT}", "Time Out : ");
                        SoakTime = SoakTime.Replace("{TIME_OUT_DATE}", tOut);
                        SoakTime = SoakTime.Replace("{TIME_OUT_VALUE}", valueOut);
     
                        SoakTime = SoakTime.Replace("{TIME_IN}", "Time In : ");
                        SoakTime = SoakTime.Replace("{TIME_IN_DATE}", tIn);
                        SoakTime = SoakTime.Replace("{TIME_IN_VALUE}", valueIn);

                        // Running Total of Soak Time
                        Total_SoakTime += timeIn.Subtract(timeOut);

                        bIsSoakOut = false;
                        bIsSoakIn = false;

                        // strAlarmRow is rebuilt from all spans so far each time one closes, so
                        // only the last rebuild is kept.
                        strAlarmRow = chnlrows[0] + SoakTime + chnlrows[2];
                        strChannelAlarm = SoakTime;
                    }
                }
                // A span still open after the last row ends at the last row's timestamp; its In
                // value is the last sample as written when that cell is blank or "-", otherwise
                // formatted with GetPrecision.
                if ((bIsSoakOut) && (bIsSoakIn == false))
                {
                    //Since Batch On/Alarm Off row needs to be towards the end

                    string valueOut = string.Format(ReportInputs.GetPrecision, double.Parse(BatchAlarmDataTable.Rows[IstrtSoakPoint][icnt].ToString()));
                    string lastSample = BatchAlarmDataTable.Rows[BatchAlarmDataTable.Rows.Count - 1][icnt].ToString();
                    string valueIn = ((lastSample == "-") || (lastSample == "")) ? lastSample : string.Format(ReportInputs.GetPrecision, double.Parse(lastSample));

                    DateTime timeOut = DateTime.ParseExact(BatchAlarmDataTable.Rows[IstrtSoakPoint][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                    DateTime timeIn = DateTime.ParseExact(BatchAlarmDataTable.Rows[BatchAlarmDataTable.Rows.Count - 1][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                    string tOut = timeOut.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                    string tIn = timeIn.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);

                    dataRows = SoakTime + dataRows.Replace("{TIME_OUT}", "Time Out : ");
                    dataRows = dataRows.Replace("{TIME_OUT_DATE}", tOut);
                    dataRows = dataRows.Replace("{TIME_OUT_VALUE}", valueOut);

                    dataRows = dataRows.Replace("{TIME_IN}", "Time In : ");
                    dataRows = dataRows.Replace("{TIME_IN_DATE}", tIn);
                    dataRows = dataRows.Replace("{TIME_IN_VALUE}", valueIn);

                    // Running Total of Soak Time
                    Total_SoakTime += timeIn.Subtract(timeOut);

                    strAlarmRow = chnlrows[0] + dataRows + chnlrows[2];
                    strChannelAlarm = dataRows;
                }
                // With no open span, strChannelAlarm holds the closed spans or nothing, so a
                // channel that stayed inside its limits still gets its opening and closing parts.
                if ((bIsSoakOut == false) && (bIsSoakIn == false))
                {
                    strAlarmRow = chnlrows[0] + strChannelAlarm + chnlrows[2];
                }

                // The total prints the Days, Hours, Minutes and Seconds components of the summed
                // spans, so spans of 50 min and 1 h 25 min give "0 dd 2 hr 15 mn 0 sc".
                strAlarmRow = strAlarmRow.Replace("{TOTAL_TIME_IN_ALARM}", Total_SoakTime.Days + " dd " + Total_SoakTime.Hours + " hr " + Total_SoakTime.Minutes + " mn " + Total_SoakTime.Seconds + " sc");
                // The device header, empty when the device is unchanged, goes before the channel
                // block.
                strChannelCounter += strAlarmRow;
                strAlarmReport += strChannelCounter;
            }
            return strAlarmReport;
        }

        /// <summary>
        /// Only string output is supported; the PDF overload always throws NotSupportedException.
        /// </summary>
        internal override void Generate(iTextSharp.text.Document document)
        {
            throw new NotSupportedException();
        }
    }
}
