/*
 * Builds a PDF alarm table like format 1, but on four columns, grouped under a header row for each
 * device and with a total time in alarm for each channel. Samples in BatchAlarmDataTable may be
 * "-" or empty, and those are skipped. They may also be text that starts with "UNDER" or "OVER",
 * and that counts as being in alarm without a number. GetDataValue formats a cell for display and
 * passes such text through unchanged. An open period ends at the last row's timestamp. As in
 * format 1, SetMargins runs first, then the column scan, and then the table is added directly or
 * inside a chapter, with any exception only logged.
 */
using System;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Globalization;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// PDF layout for the alarm report: device header, a name row and a limits row per channel, two
    /// rows per alarm period and a total row.
    /// </summary>
    class AlarmReport_PDF_Format_2 : AlarmReport
    {
        /// <summary>
        /// Same margin rule as format 1: the margins are fractions of the page size on entry, taken
        /// before A4 is set, and a combined report gets a centred title.
        /// </summary>
        private void SetMargins(Document document)
        {
            float pageWidth = document.PageSize.Width;
            float pageHeight = document.PageSize.Height;

            document.SetPageSize(PageSize.A4);
            document.SetMargins(pageWidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                        pageWidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                        pageHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                                    pageHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);

            if (ReportInputs.IsCombineReport)
            {
                document.Add(new Paragraph("\n"));
                Paragraph reportTopic = new Paragraph(ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                reportTopic.SetAlignment("CENTER");
                document.Add(reportTopic);
                document.Add(new Paragraph("\n"));
            }
        }

        /// <summary>
        /// Reads ChannelDataTable, AlarmDataTable and BatchAlarmDataTable, which must already be
        /// filled, and writes only to the document and the log.
        /// </summary>
        internal override void Generate(Document document)
        {
            try
            {
                ReportLogger.Write(this.GetType().Name + " @ Generate() ------------------------ ");
                SetMargins(document);

                Chapter chapter = new Chapter("", 1);
                chapter.NumberDepth = 0;
                Section section = chapter.AddSection("", 0);

                // Four columns, so each group of four cells below (name row, limits row, Time Out,
                // Time In, total) fills exactly one row.
                var colnum = 4;
                PdfPTable table = new PdfPTable(colnum);
                table.WidthPercentage = 60;
                table.HorizontalAlignment = Element.ALIGN_CENTER;
                table.SpacingBefore = 3;
                // A device header is written whenever a channel's device differs from the previous
                // channel's, so channels share a header only if they are adjacent; a device that
                // comes back later gets a second header.
                string currentDevice = "";
                for (int i = 1; i < BatchAlarmDataTable.Columns.Count; i++)
                {
                    string device = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][i - 1].ToString();
                    string number = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][i - 1].ToString();

                    if (device != currentDevice)
                    {
                        ReportFormat.createCell(table, device, true, ReportConstants.DATA_TABLE_HEADER_FONT,
                                          BaseColor.Gray, 0, 1, 5, -1, 3f, 4);
                        currentDevice = device;
                    }
                    string Name = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][i - 1].ToString();
                    string Tag = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][i - 1].ToString();

                    // Row 0 of AlarmDataTable is read as maxValue and row 1 as minValue, as in
                    // format 1.
                    double maxValue = double.Parse(AlarmDataTable.Rows[0][i - 1].ToString());
                    double minValue = double.Parse(AlarmDataTable.Rows[1][i - 1].ToString());

                    string strmaxValue = String.Format(ReportInputs.GetPrecision, maxValue);
                    string strminValue = String.Format(ReportInputs.GetPrecision, minValue);

                    // Gray name row: the channel name and three empty cells.
                    ReportFormat.createCell(table, Name, true, ReportConstants.DATA_TABLE_ALARM_TEXT_FONT,
                                        BaseColor.LightGray, 0, 0, 5, 10, 1f);

                    ReportFormat.createCell(table, "", true, ReportConstants.DATA_TABLE_TEXT_FONT,
                                        BaseColor.LightGray, 0, 0, 5, 10, 1f);

                    ReportFormat.createCell(table, "", true, ReportConstants.DATA_TABLE_TEXT_FONT,
                                        BaseColor.LightGray, 0, 0, 5, 10, 1f);

                    ReportFormat.createCell(table, "", true, ReportConstants.DATA_TABLE_TEXT_FONT,
                                        BaseColor.LightGray, 0, 0, 5, 10, 1f);



                    // Unshaded row below the name row holding the two label and limit pairs.
                    ReportFormat.createCell(table, "Alarm High : ", false, ReportConstants.DATA_TABLE_ALARM_TEXT_FONT,
                                        null, 0, 0, 5, 10, 1f);

                    ReportFormat.createCell(table, strminValue, false, ReportConstants.DATA_TABLE_ALARM_TEXT_FONT,
                                       null, 0, 0, 5, 10, 1f);

                    ReportFormat.createCell(table, "Alarm Low : ", false, ReportConstants.DATA_TABLE_ALARM_TEXT_FONT,
                                       null, 0, 0, 5, 10, 1f);

                    ReportFormat.createCell(table, strmaxValue, false, ReportConstants.DATA_TABLE_ALARM_TEXT_FONT,
                                       null, 0, 0, 5, 10, 1f);


                    // Same state machine as format 1, except that totalAlarmTime is summed and
                    // printed. It is declared inside the loop, so each channel's total starts at
                    // zero.
                    bool bInAlarm = false;
                    bool bOutAlarm = false;
                    int StartIndex = 0;
                    TimeSpan totalAlarmTime = new TimeSpan();
                    for (int j = 0; j < BatchAlarmDataTable.Rows.Count; j++)
                    {
                        // "-" and empty cells are skipped, so they neither open nor close a
                        // period, and j moves on to the next row.
                        if (BatchAlarmDataTable.Rows[j][i].ToString() == "-" || BatchAlarmDataTable.Rows[j][i].ToString() == "")
                            continue;

                        double value = double.NaN;
                        string value_str = BatchAlarmDataTable.Rows[j][i].ToString();
                        // UNDER or OVER text opens a period, or keeps one open, and then
                        // continues. It therefore never closes a period and never reaches
                        // double.Parse.
                        if (value_str.StartsWith("UNDER") || value_str.StartsWith("OVER"))
                        {
                            if (bInAlarm == false)
                                StartIndex = j;

                            bInAlarm = true;
                            continue;
                        }
                        else
                        {
                            // value_str is replaced by the formatted number; it is later shown as
                            // the Time In value.
                            value = double.Parse(BatchAlarmDataTable.Rows[j][i].ToString());
                            value_str = String.Format(ReportInputs.GetPrecision, value);
                        }

                        // With min 10 and max 50, samples 5 and 60 alarm; 10 and 50 do not.
                        if ((minValue) < (maxValue))
                        {
                            if (value < minValue || value > maxValue)
                            {
                                if (bInAlarm == false)
                                    StartIndex = j;

                                bInAlarm = true;

                            }
                            else
                            {
                                if (bInAlarm == true)
                                    bOutAlarm = true;
                            }
                        }

                        else
                        {
                            // Reached when minValue is not below maxValue; with min 50 and max 10,
                            // samples 60 and 5 alarm, and with equal limits any other value
                            // alarms.
                            if (value > minValue || value < maxValue)
                            {
                                if (bInAlarm == false)
                                    StartIndex = j;

                                bInAlarm = true;

                            }
                            else
                            {
                                if (bInAlarm == true)
                                    bOutAlarm = true;
                            }

                        }


                        if (bInAlarm == true && bOutAlarm == true)
                        {
                            // The start cell may hold UNDER or OVER text, so it goes through
                            // GetDataValue instead of double.Parse.
                            string strDataAlarmOn = GetDataValue(BatchAlarmDataTable.Rows[StartIndex][i].ToString());
                            string strDataAlarmOff = String.Format(ReportInputs.GetPrecision, value_str);

                            DateTime time_alarmOn = DateTime.ParseExact(BatchAlarmDataTable.Rows[StartIndex][0].ToString(), ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                            DateTime time_alarmOff = DateTime.ParseExact(BatchAlarmDataTable.Rows[j][0].ToString(), ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);


                            ReportFormat.createCell(table, "Time Out : ", false,
                                                    ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1f);

                            ReportFormat.createCell(table, time_alarmOn.ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture),
                                                false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1f);


                            ReportFormat.createCell(table, "Value : ", false,
                                                    ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1f);

                            ReportFormat.createCell(table, strDataAlarmOn,
                                                     false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1f);

                            ReportFormat.createCell(table, "Time In : ", false,
                                                    ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1f);
                            ReportFormat.createCell(table, time_alarmOff.ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture),
                                                                    false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1f);


                            ReportFormat.createCell(table, "Value : ", false,
                                                    ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1f);

                            ReportFormat.createCell(table, strDataAlarmOff,
                                                    false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1f);

                            // A period of 90 s followed by one of 30 min 30 s gives a total of 32
                            // min.
                            totalAlarmTime += time_alarmOff.Subtract(time_alarmOn);
                            bInAlarm = false;
                            bOutAlarm = false;
                        }

                    }

                    // An open period ends at the last row's timestamp, unlike format 1, which uses
                    // the batch stop time. The last row may be a "-" or empty cell, which is then
                    // shown as is.
                    if (bInAlarm == true && bOutAlarm == false)
                    {
                        string lastValue = GetDataValue(BatchAlarmDataTable.Rows[StartIndex][i].ToString());
                        string lastCell = BatchAlarmDataTable.Rows[(BatchAlarmDataTable.Rows.Count - 1)][i].ToString();
                        // GetDataValue would throw on these cells, so they bypass it.
                        string strDataAlarmOff = (lastCell == "-" || lastCell == "") ? lastCell : GetDataValue(lastCell);

                        DateTime time_value = DateTime.ParseExact(BatchAlarmDataTable.Rows[StartIndex][0].ToString(), ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                        // If the period opened in the last row, Time Out and Time In are the same
                        // and the period adds zero time.
                        DateTime time_alarmOff = DateTime.ParseExact(BatchAlarmDataTable.Rows[(BatchAlarmDataTable.Rows.Count - 1)][0].ToString(), ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);

                        ReportFormat.createCell(table, "Time Out : ", false,
                                                        ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1f);


                        // ToString without a culture formats with the current culture, unlike the
                        // closed-period rows.
                        ReportFormat.createCell(table,
                            DateTime.ParseExact(BatchAlarmDataTable.Rows[StartIndex][0].ToString(), ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture).ToString(ReportConstants.DATE_TIME_FORMAT),
                            false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1f);


                        ReportFormat.createCell(table, "Value : ", false,
                                                        ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1f);


                        ReportFormat.createCell(table, lastValue, false,
                                                             ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1f);


                        ReportFormat.createCell(table, "Time In : ", false,
                                                        ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1f);


                        ReportFormat.createCell(table,
                                                             DateTime.ParseExact(BatchAlarmDataTable.Rows[(BatchAlarmDataTable.Rows.Count - 1)][0].ToString(), ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture).ToString(ReportConstants.DATE_TIME_FORMAT),
                                                                false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1f);


                        ReportFormat.createCell(table, "Value : ", false,
                                                        ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1f);


                        ReportFormat.createCell(table, strDataAlarmOff, false,
                                                             ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1f);

                        totalAlarmTime += time_alarmOff.Subtract(time_value);
                    }

                    // The total row is written for every channel; a channel with no periods shows
                    // "0 dd 0 hr 0 mn 0 sc".
                    ReportFormat.createCell(table, "Total Time In Alarm : ", false,
                            ReportConstants.DATA_TABLE_ALARM_TEXT_FONT, null, 0, 0, 5, 10, 1f);

                    ReportFormat.createCell(table, totalAlarmTime.Days.ToString() + " dd " +
                                                        totalAlarmTime.Hours.ToString() + " hr " +
                                                        totalAlarmTime.Minutes.ToString() + " mn " +
                                                        totalAlarmTime.Seconds.ToString() + " sc",
                        false, ReportConstants.DATA_TABLE_ALARM_TEXT_FONT, null, 0, 0, 5, 10, 1f);

                    // Two empty cells complete the four-cell total row.
                    ReportFormat.createCell(table, "", false,
                                                    ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1f);

                    ReportFormat.createCell(table, "", false,
                                                    ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1f);
                }

                // The combined report's title comes from SetMargins; otherwise the table is
                // wrapped in the unnumbered chapter.
                if (ReportInputs.IsCombineReport)
                {
                    document.Add(table);
                }
                else
                {
                    section.Add(table);
                    document.Add(chapter);
                }


            }
            catch (Exception ex)
            {
                // Logs the full exception and stops; content added before the failure, such as the
                // title, stays in the document.
                ReportLogger.Write(this.GetType().Name + " @ Generate() Exception : " + ex.ToString());
            }

        }

        /// <summary>
        /// Returns UNDER or OVER text unchanged and formats anything else as a number with
        /// GetPrecision. Other text makes double.Parse throw, which ends Generate in its catch
        /// block.
        /// </summary>
        private string GetDataValue(string strValue)
        {
            if (strValue.StartsWith("UNDER") || strValue.StartsWith("OVER"))
                return strValue;

            return String.Format(ReportInputs.GetPrecision, (double.Parse(strValue)));

        }

        /// <summary>
        /// Only the Document overload is supported; the string form always throws.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
