/*
 * Builds an HTML alarm report from an embedded template. The text after {STAGE} and {ALARM_REPORT}
 * is cut out, the stage and title are filled in, and one block is repeated per alarm channel.
 * CreateAlarmReportRows reads each channel's limits and optional precision from AlarmDataTable. It
 * prints a device heading whenever the device changes, then scans the BatchAlarmDataTable samples
 * for periods outside the limits. Each closed period becomes one filled data row with on and off
 * time, value and duration, and a period still open after the last sample closes at the batch stop
 * time. Only the string Generate produces output; the iTextSharp overload throws.
 */
using System;
using System.Globalization;
using ReportUtility.Properties;

namespace com.dalrodor.reportutil
{
    partial class AlarmReport_HTML_Format_3 : AlarmReport
    {
        /// <summary>
        /// Same structure as Format_2, but each channel's values can carry its own decimal
        /// precision.
        /// </summary>
        internal override string Generate()
        {
            // An empty template is returned as "" with no splitting. Any other template must
            // contain both {STAGE} and {ALARM_REPORT}, since taking index [1] of a split throws
            // IndexOutOfRangeException when the marker is absent.
            string htmlReportTemplate = Resources.HtmlReportTemplate_3;
            if (htmlReportTemplate != "")
            {
                string[] splitparts = htmlReportTemplate.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);

                // splitparts[1] is the segment after the first {STAGE}, ending at a second {STAGE}
                // if the template has one; everything outside that segment is dropped.
                string after = splitparts[1];

                string[] splitparts2 = after.Split(new string[] { "{ALARM_REPORT}" }, StringSplitOptions.None);

                string after2 = splitparts2[1];

                //Observe if there's a new stage and replace it

                if (Stage.Note == "Default")
                {
                    // A stage note of "Default" blanks the stage name and shows the report name
                    // bare. Any other note, say "Ramp" with report name "Alarm", gives "Stage :
                    // Ramp" and "(Alarm)".
                    after2 = after2.Replace("{STAGE_NAME}", "");
                    after2 = after2.Replace("{REPORT_TYPE}", ReportName);
                }
                else
                {
                    after2 = after2.Replace("{STAGE_NAME}", "Stage : " + Stage.Note);
                    after2 = after2.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
                }

                // {CHANNEL_NO_HEADER} must occur at least twice. channel[1] is the block repeated
                // per channel, channel[0] and channel[2] are kept around the generated rows, and
                // text after a third marker is lost.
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
            // rows[0] is the device heading template containing {DEVICE_NAME}; rows[1] is the
            // per-channel template. Without {ALARM_CHANNEL_ROW}, reading rows[1] throws.
            string[] rows = strChannelNumberHeaderTemplate.Split(new string[] { "{ALARM_CHANNEL_ROW}" }, StringSplitOptions.None);
            string singleRow = rows[0];
            string chnlRow = rows[1];

            int columnsize = BatchAlarmDataTable.Columns.Count * 3;

            string[] deviceName = new string[columnsize];
            // dName carries the previous channel's device name. Because it starts empty, the first
            // channel gets a heading unless its own device name is empty.
            string dName = "";

            // The channel count comes from AlarmDataTable's columns. ChannelDataTable needs at
            // least that many columns, and BatchAlarmDataTable needs one more because its column 0
            // holds timestamps.
            for (int iCount = 0; iCount < AlarmDataTable.Columns.Count; iCount++)
            {
                // Row 0 holds the low limit and row 1 the high limit. When the table has more than
                // three rows, row 3 holds an integer passed to ReportConstants.GetPrecision, and
                // that format replaces the default for both limits and for sample values. A
                // non-integer cell there throws FormatException.
                double Lalrm = double.Parse(AlarmDataTable.Rows[0][iCount].ToString());
                double Halrm = double.Parse(AlarmDataTable.Rows[1][iCount].ToString());

                // The default number format comes from ReportInputs and is overridden below per
                // channel.
                string strLowAlarm = string.Format(ReportInputs.GetPrecision, Lalrm);
                string strHighAlarm = string.Format(ReportInputs.GetPrecision, Halrm);

                //New changes made for change in alarm table row
                if (AlarmDataTable.Rows.Count > 3)
                {
                    //Two Alarms
                    strLowAlarm = string.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][iCount].ToString())), Lalrm);
                    strHighAlarm = string.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][iCount].ToString())), Halrm);
                }

                string strAlarmRow = "";
                int icnt = iCount + 1;

                deviceName[(iCount + 1)] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][iCount].ToString();
                string strdeviceName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][iCount].ToString();

                string strChannelCounter = "";

                // The heading is added only when the device name changes, so a device whose
                // channels are split by another device's channels gets a heading each time it
                // reappears.
                if (dName != strdeviceName)
                {
                    dName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][iCount].ToString();
                    strChannelCounter = singleRow.Replace("{DEVICE_NAME}", dName);
                }

                string strChannelName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][iCount].ToString();
                string strChannelNumber = chnlRow.Replace("{CHANNEL_NO}", strChannelName);

                // {ALARM_HIGH} receives the low-limit text and {ALARM_LOW} the high-limit text;
                // swapping these lines changes the report output.
                strChannelNumber = strChannelNumber.Replace("{ALARM_HIGH}", strLowAlarm);
                strChannelNumber = strChannelNumber.Replace("{ALARM_LOW}", strHighAlarm);

                // {ALARM_DATA_ROW} must occur twice in the filled channel template. chnlrows[1] is
                // the per-period row with the {TIME_OUT}, {TIME_IN} and {TOTAL_TIME} placeholders,
                // and chnlrows[0] and chnlrows[2] wrap all the period rows.
                string[] chnlrows = strChannelNumber.Split(new string[] { "{ALARM_DATA_ROW}" }, StringSplitOptions.None);
                string dataRows = chnlrows[1];

                // bIsSoakOut opens a period at the first out-of-band sample, and IstrtSoakPoint
                // remembers that row. The first in-band sample after it sets bIsSoakIn and closes
                // the period. With low 10 and high 20, samples 15, 25, 22, 18 open at row 1, stay
                // open at row 2 and close at row 3.
                bool bIsSoakOut = false;
                bool bIsSoakIn = false;
                int IstrtSoakPoint = 0;

                TimeSpan Total_SoakTime = new TimeSpan();
                Total_SoakTime = new TimeSpan(0);

                string SoakTime = "";

                string strChannelAlarm = "";
                // Blank or "-" cells are not skipped here, so any non-numeric sample throws
                // FormatException.
                for (int index = 0; index < BatchAlarmDataTable.Rows.Count; index++)
                {
                    double Value = double.Parse(BatchAlarmDataTable.Rows[index][icnt].ToString());

                    // With reversed limits, low 20 and high 10, the test becomes value < 10 or
                    // value > 20, which is the same band as the normal order.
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
                        // The "on" value is read again from the row that opened the period; the
                        // "off" value is the current in-band sample.
                        string valueOut = string.Format(ReportInputs.GetPrecision, double.Parse(BatchAlarmDataTable.Rows[IstrtSoakPoint][icnt].ToString()));
                        string valueIn = string.Format(ReportInputs.GetPrecision, Value);

                        //New changes made for change in alarm table row
                        if (AlarmDataTable.Rows.Count > 3)
                        {
                            //Two Alarms
                            valueOut = string.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][iCount].ToString())), double.Parse(BatchAlarmDataTable.Rows[IstrtSoakPoint][icnt].ToString()));
                            valueIn = string.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][iCount].ToString())), Value);
                        }

                        // Both timestamps come from column 0 and must match DATE_TIME_FORMAT
                        // exactly, or ParseExact throws FormatException.
                        DateTime timeOut = DateTime.ParseExact(BatchAlarmDataTable.Rows[IstrtSoakPoint][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                        DateTime timeIn = DateTime.ParseExact(BatchAlarmDataTable.Rows[index][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);

                        string tOut = timeOut.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                        string tIn = timeIn.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);

                        // SoakTime already holds the filled rows of earlier periods, which contain
                        // no placeholders any more. The Replace calls below therefore fill only
                        // the newly appended copy.
                        SoakTime += dataRows;
                        SoakTime = SoakTime.Replace("{TIME_OUT}", "Alarm On : ");
                        SoakTime = SoakTime.Replace("{TIME_OUT_DATE}", tOut);
                        SoakTime = SoakTime.Replace("{TIME_OUT_VALUE}", valueOut);

                        SoakTime = SoakTime.Replace("{TIME_IN}", "Alarm Off : ");
                        SoakTime = SoakTime.Replace("{TIME_IN_DATE}", tIn);
                        SoakTime = SoakTime.Replace("{TIME_IN_VALUE}", valueIn);

                        // One period's length: on at 10:00:00 and off at 10:02:30 gives "0 dd 0 hr
                        // 2 mn 30 sc".
                        TimeSpan soakTime = timeIn.Subtract(timeOut);
                        SoakTime = SoakTime.Replace("{TOTAL_TIME}", soakTime.Days + " dd " + soakTime.Hours + " hr " + soakTime.Minutes + " mn " + soakTime.Seconds + " sc");
                        

                        // Running Total of Soak Time
                        Total_SoakTime += timeIn.Subtract(timeOut);

                        // Clearing both flags lets the next out-of-band sample open a new period
                        // with its own start row.
                        bIsSoakOut = false;
                        bIsSoakIn = false;

                        // strAlarmRow is rebuilt after every closed period, so once the scan ends
                        // it wraps all periods closed so far.
                        strAlarmRow = chnlrows[0] + SoakTime + chnlrows[2];
                        strChannelAlarm = SoakTime;
                    }
                }
                // Only a period that opened and never closed reaches this branch. Its row is
                // placed after all the closed ones.
                if ((bIsSoakOut) && (bIsSoakIn == false))
                {
                    //Since Batch On/Alarm Off row needs to be towards the end

                    string valueOut = string.Format(ReportInputs.GetPrecision, double.Parse(BatchAlarmDataTable.Rows[IstrtSoakPoint][icnt].ToString()));
                    // The displayed "off" value is the last sample's, even though that sample lies
                    // outside the band.
                    string valueIn = string.Format(ReportInputs.GetPrecision, double.Parse(BatchAlarmDataTable.Rows[BatchAlarmDataTable.Rows.Count - 1][icnt].ToString()));

                    //New changes made for change in alarm table row
                    if (AlarmDataTable.Rows.Count > 3)
                    {
                        //Two Alarms
                        valueOut = string.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][iCount].ToString())), double.Parse(BatchAlarmDataTable.Rows[IstrtSoakPoint][icnt].ToString()));
                        valueIn = string.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][iCount].ToString())), double.Parse(BatchAlarmDataTable.Rows[BatchAlarmDataTable.Rows.Count - 1][icnt].ToString()));
                    }

                    DateTime timeOut = DateTime.ParseExact(BatchAlarmDataTable.Rows[IstrtSoakPoint][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                    // An alarm still open at the end closes at BatchStopTime (read as ticks); the
                    // value shown is the last sample's.
                    DateTime timeIn = new DateTime(BatchInfo.BatchStopTime);
                    string tOut = timeOut.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                    string tIn = timeIn.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);

                    // Prefixing SoakTime keeps the earlier closed periods ahead of this open one.
                    // Overwriting dataRows is harmless because it is taken fresh from chnlrows for
                    // each channel.
                    dataRows = SoakTime + dataRows.Replace("{TIME_OUT}", "Alarm On : ");
                    dataRows = dataRows.Replace("{TIME_OUT_DATE}", tOut);
                    dataRows = dataRows.Replace("{TIME_OUT_VALUE}", valueOut);

                    dataRows = dataRows.Replace("{TIME_IN}", "Alarm Off : ");
                    dataRows = dataRows.Replace("{TIME_IN_DATE}", tIn);
                    dataRows = dataRows.Replace("{TIME_IN_VALUE}", valueIn);

                    TimeSpan soakTime = timeIn.Subtract(timeOut);
                    dataRows = dataRows.Replace("{TOTAL_TIME}", soakTime.Days + " dd " + soakTime.Hours + " hr " + soakTime.Minutes + " mn " + soakTime.Seconds + " sc");

                    // Running Total of Soak Time
                    Total_SoakTime += timeIn.Subtract(timeOut);

                    strAlarmRow = chnlrows[0] + dataRows + chnlrows[2];
                    strChannelAlarm = dataRows;
                }
                // This branch also runs after the final period closed normally, and then rewraps
                // the same rows. When no period ever opened, strChannelAlarm is empty, so the
                // channel shows its limits and wrapper text only.
                if ((bIsSoakOut == false) && (bIsSoakIn == false))
                {
                    strAlarmRow = chnlrows[0] + strChannelAlarm + chnlrows[2];
                }

                // strChannelCounter is either empty or the device heading, so the heading always
                // comes before its channel block.
                strChannelCounter += strAlarmRow;
                strAlarmReport += strChannelCounter;
            }
            // Channel blocks are concatenated in AlarmDataTable column order.
            return strAlarmReport;
        }

        internal override void Generate(iTextSharp.text.Document document)
        {
            // HTML reports are produced only as strings through Generate().
            throw new NotSupportedException();
        }
    }
}
