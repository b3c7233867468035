/*
 * Builds a PDF alarm table that lists, for each data channel, its two alarm limits and every
 * period in which the channel's samples fell outside them. Generate(Document) first calls
 * SetMargins to switch to an A4 page with scaled margins. It then walks BatchAlarmDataTable column
 * by column: column 0 holds timestamps, and column i pairs with column i-1 of ChannelDataTable and
 * AlarmDataTable. Each alarm period becomes two rows of a six-column table. The table goes
 * straight into the document for a combined report, or into an unnumbered chapter otherwise. Any
 * exception, such as an unparsable number or timestamp, is logged and swallowed, and the table is
 * then not added.
 */
using System;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Globalization;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// PDF layout for the alarm report: one gray header row per channel, then two rows per alarm
    /// period.
    /// </summary>
    class AlarmReport_PDF_Format_1 : AlarmReport
    {
        /// <summary>
        /// Sets an A4 page with margins given as fractions of the page size, and in a combined
        /// report adds the centred report title.
        /// </summary>
        private void SetMargins(Document document)
        {
            // Width and height are read before SetPageSize(A4), so the margins are fractions of
            // the page size the document had on entry; a fraction of 0.05 on a 595-point-wide page
            // gives 29.75 points.
            float pageWidth = document.PageSize.Width;
            float pageHeight = document.PageSize.Height;

            document.SetPageSize(PageSize.A4);
            document.SetMargins(pageWidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                        pageWidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                        pageHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                                    pageHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);

            // A combined report has no chapter around its table, so the title is written here
            // between two blank paragraphs.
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
        /// Must run after the data tables are filled. It adds content to the document and returns
        /// nothing; failures show up only in the log.
        /// </summary>
        internal override void Generate(Document document)
        {
            try
            {
                ReportLogger.Write(this.GetType().Name + " @ Generate() ------------------------ ");
                SetMargins(document);

                // Empty-titled chapter with NumberDepth 0, so no chapter number is printed; it is
                // used only when the report is not combined.
                Chapter chapter = new Chapter("", 1);
                chapter.NumberDepth = 0;
                Section section = chapter.AddSection("", 0);

                // Six columns, so the six cells of a channel header, and each group of six cells
                // of an alarm period, fill exactly one table row.
                var colnum = 6;
                PdfPTable table = new PdfPTable(colnum);
                table.WidthPercentage = 90;
                table.HorizontalAlignment = Element.ALIGN_CENTER;
                table.SpacingBefore = 3;
                // Starts at 1 because column 0 of BatchAlarmDataTable holds the timestamps; a
                // table with only that column gives an empty table.
                for (int i = 1; i < BatchAlarmDataTable.Columns.Count; i++)
                {
                    string Name = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][i - 1].ToString();

                    // Row 0 of AlarmDataTable is read as maxValue and row 1 as minValue;
                    // double.Parse uses the current culture.
                    double maxValue = double.Parse(AlarmDataTable.Rows[0][i - 1].ToString());
                    double minValue = double.Parse(AlarmDataTable.Rows[1][i - 1].ToString());

                    // GetPrecision is used as a composite format string with one argument, so it
                    // decides the decimals of every value shown.
                    string strmaxValue = String.Format(ReportInputs.GetPrecision, maxValue);
                    string strminValue = String.Format(ReportInputs.GetPrecision, minValue);

                    // Header row: channel name, an empty cell, then the two label and limit pairs,
                    // all shaded light gray.
                    ReportFormat.createCell(table, Name, true, ReportConstants.DATA_TABLE_ALARM_TEXT_FONT,
                                        BaseColor.LightGray, 0, 0, 5, 10);

                    ReportFormat.createCell(table, "", true, ReportConstants.DATA_TABLE_TEXT_FONT,
                                        BaseColor.LightGray, 0, 0, 5, 10);

                    ReportFormat.createCell(table, "Alarm High : ", true, ReportConstants.DATA_TABLE_ALARM_TEXT_FONT,
                                        BaseColor.LightGray, 0, 0, 5, 10);

                    ReportFormat.createCell(table, strminValue, true, ReportConstants.DATA_TABLE_ALARM_TEXT_FONT,
                                       BaseColor.LightGray, 0, 0, 5, 10);

                    ReportFormat.createCell(table, "Alarm Low : ", true, ReportConstants.DATA_TABLE_ALARM_TEXT_FONT,
                                       BaseColor.LightGray, 0, 0, 5, 10);

                    ReportFormat.createCell(table, strmaxValue, true, ReportConstants.DATA_TABLE_ALARM_TEXT_FONT,
                                       BaseColor.LightGray, 0, 0, 5, 10);


                    // Per-channel state machine: bInAlarm is set by the first out-of-range sample,
                    // whose row StartIndex keeps, and bOutAlarm by the first in-range sample after
                    // it. When both are set, one period is written and the state resets.
                    bool bInAlarm = false;
                    bool bOutAlarm = false;
                    int StartIndex = 0;
                    TimeSpan totalAlarmTime = new TimeSpan();
                    for (int j = 0; j < BatchAlarmDataTable.Rows.Count; j++)
                    {
                        double value = double.Parse(BatchAlarmDataTable.Rows[j][i].ToString());
                        // Normal band: with min 10 and max 50, samples 5 and 60 are in alarm,
                        // while 10 and 50 are not.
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
                            // Reached when minValue is not below maxValue. With min 50 and max 10,
                            // samples 60 and 5 alarm and 30 does not; if both limits are equal,
                            // every other value alarms.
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


                        // The sample in row j that came back into range closes the period, so its
                        // timestamp and value form the Alarm Off pair.
                        if (bInAlarm == true && bOutAlarm == true)
                        {
                            string strDataAlarmOn = String.Format(ReportInputs.GetPrecision, double.Parse(BatchAlarmDataTable.Rows[StartIndex][i].ToString()));
                            string strDataAlarmOff = String.Format(ReportInputs.GetPrecision, value);

                            DateTime time_alarmOn = DateTime.ParseExact(BatchAlarmDataTable.Rows[StartIndex][0].ToString(), ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                            DateTime time_alarmOff = DateTime.ParseExact(BatchAlarmDataTable.Rows[j][0].ToString(), ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                            // ParseExact throws if a timestamp does not match DATE_TIME_FORMAT,
                            // which ends the whole report in the catch block.
                            TimeSpan diff = time_alarmOff.Subtract(time_alarmOn);


                            ReportFormat.createCell(table, "Alarm On : ", false,
                                                    ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);

                            // The timestamp text is parsed and formatted again with the same
                            // format and invariant culture, so the printed text is in that format.
                            ReportFormat.createCell(table,
                                ((DateTime.ParseExact(BatchAlarmDataTable.Rows[StartIndex][0].ToString(), ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture))).ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture),
                                false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);

                            ReportFormat.createCell(table, "Value : ", false,
                                                    ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);

                            ReportFormat.createCell(table, strDataAlarmOn,
                                                     false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);


                            ReportFormat.createCell(table, "", false,
                                                    ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);

                            ReportFormat.createCell(table, "", false,
                                                    ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);


                            ReportFormat.createCell(table, "Alarm Off : ", false,
                                                    ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);

                            ReportFormat.createCell(table,
                                                                    ((DateTime.ParseExact(BatchAlarmDataTable.Rows[j][0].ToString(), ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture))).ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture),
                                                                    false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);


                            ReportFormat.createCell(table, "Value : ", false,
                                                    ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);

                            ReportFormat.createCell(table, strDataAlarmOff, false,
                                                    ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);

                            ReportFormat.createCell(table, "Total Time : ", false,
                                                    ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);

                            // Uses the Days, Hours, Minutes and Seconds components, so 26 h 5 min
                            // 3 s prints as "1 dd 2 hr 5 mn 3 sc".
                            ReportFormat.createCell(table, diff.Days.ToString() + " dd " + diff.Hours.ToString() + " hr " + diff.Minutes.ToString() + " mn " + diff.Seconds.ToString() + " sc",
                                false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);

                            // Clearing both flags lets a later out-of-range sample in the same
                            // column open a new period.
                            totalAlarmTime += diff;
                            bInAlarm = false;
                            bOutAlarm = false;
                        }

                    }

                    // A period still open after the last row is written with the batch stop time
                    // as its end.
                    if (bInAlarm == true && bOutAlarm == false)
                    {
                        // lastValue holds the value at the period's start row, and strDataAlarmOff
                        // the value in the table's last row.
                        string lastValue = String.Format(ReportInputs.GetPrecision, double.Parse(BatchAlarmDataTable.Rows[StartIndex][i].ToString()));
                        string strDataAlarmOff = String.Format(ReportInputs.GetPrecision, double.Parse(BatchAlarmDataTable.Rows[(BatchAlarmDataTable.Rows.Count - 1)][i].ToString()));

                        DateTime time_value = DateTime.ParseExact(BatchAlarmDataTable.Rows[StartIndex][0].ToString(), ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                        // BatchInfo.BatchStopTime is passed to the DateTime constructor, so it is
                        // read as a tick count; the duration runs from the start row's timestamp
                        // to that instant.
                        DateTime time_alarmOff = new DateTime(BatchInfo.BatchStopTime);
                        TimeSpan diff = time_alarmOff.Subtract(time_value);

                        ReportFormat.createCell(table, "Alarm On : ", false,
                                                        ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);


                        // ToString is called here without a culture, so the current culture is
                        // used, unlike the invariant culture in the closed-period rows.
                        ReportFormat.createCell(table,
                            DateTime.ParseExact(BatchAlarmDataTable.Rows[StartIndex][0].ToString(), ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture).ToString(ReportConstants.DATE_TIME_FORMAT),
                            false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);


                        ReportFormat.createCell(table, "Value : ", false,
                                                        ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);


                        ReportFormat.createCell(table, lastValue, false,
                                                             ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);


                        ReportFormat.createCell(table, "", false,
                                                        ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);

                        ReportFormat.createCell(table, "", false,
                                                        ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);




                        // The closing row of an open period is labelled "Alarm Off" with the stop
                        // time.
                        ReportFormat.createCell(table, "Alarm Off : ", false,
                                                        ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);


                        ReportFormat.createCell(table,
                                                            new DateTime(BatchInfo.BatchStopTime).ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture),
                                                            false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);


                        ReportFormat.createCell(table, "Value : ", false,
                                                        ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);


                        ReportFormat.createCell(table, strDataAlarmOff, false,
                                                             ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);

                        ReportFormat.createCell(table, "Total Time : ", false,
                                                        ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);

                        ReportFormat.createCell(table, diff.Days.ToString() + " dd " + diff.Hours.ToString() + " hr " + diff.Minutes.ToString() + " mn " + diff.Seconds.ToString() + " sc",
                            false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);

                        totalAlarmTime += diff;

                    }
                }

                // A combined report already has its title from SetMargins, so the table is added
                // alone; otherwise it goes into the chapter's section.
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
                // The full exception text, including the stack trace, goes to the log; nothing is
                // rethrown to the caller.
                ReportLogger.Write(this.GetType().Name + " @ Generate() Exception : " + ex.ToString());
            }

        }

        /// <summary>
        /// This format only draws into a PDF Document, so the string overload always throws.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
