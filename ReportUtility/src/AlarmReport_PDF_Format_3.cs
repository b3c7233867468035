/*
 * Builds a PDF table of alarm events for a batch. For every data channel it prints the channel
 * name with its high and low limits. It then scans the channel's readings row by row and writes an
 * on/off pair, with values and duration, for each stretch spent outside the limits. SetMargins
 * runs first, setting A4 portrait and, in combined reports, a centered title; Generate then fills
 * a six-column PdfPTable and adds it either straight to the document or inside an unnumbered
 * chapter. BatchAlarmDataTable column 0 holds row timestamps, and channel n is described in column
 * n-1 of ChannelDataTable and AlarmDataTable.
 */
using System;
using System.Globalization;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using GraphicsUtility;

namespace com.dalrodor.reportutil
{
    class AlarmReport_PDF_Format_3 : AlarmReport
    {
        /// <summary>
        /// Width and height are read before SetPageSize, so the margins are fractions of the page
        /// size the document had on entry, not necessarily of A4. In combined mode a blank line,
        /// the centered ReportName title and another blank line are written before the table.
        /// </summary>
        private void SetMargins(Document document)
        {
            // the page pensize and alignment
            float width = document.PageSize.Width;
            float height = document.PageSize.Height;

            // the page pensize and alignment
            document.SetPageSize(PageSize.A4);
            document.SetMargins(width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);

            if (ReportInputs.IsCombineReport)
            {
                document.Add(new Paragraph("\n"));

                Paragraph title = new Paragraph(ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                title.SetAlignment("CENTER");
                document.Add(title);

                document.Add(new Paragraph("\n"));
            }
        }

        ///<exception cref="ReportUtilityException">Generic Report Exception</exception>
        internal override void Generate(Document document)
        {
            try
            {
                ReportLogger.Write("AlarmReport_PDF_Format_3 @ Generate() ------------------------ ");

                // Must run before the table is built because, in combined mode, it writes the
                // title paragraphs that have to come before the table in the document.
                this.SetMargins(document);

                ////////////// Always use through chapter instance
                iTextSharp.text.Chapter chapter = new iTextSharp.text.Chapter("", 1);
                // NumberDepth 0 turns off chapter numbering, so the wrapper adds no number text
                // around its empty title.
                chapter.NumberDepth = 0;
                iTextSharp.text.Section section = chapter.AddSection("", 0);
                /////////////////////////////////////////////////////////


                int dataRows = (BatchAlarmDataTable.Columns.Count * 3);
                // Six columns fit the six cells written for each channel line (name, blank, high
                // label, high, low label, low) and for each On and Off line.
                int dataColumns = 6;
                PdfPTable datatable = new PdfPTable(dataColumns);
                datatable.WidthPercentage = 90;
                datatable.HorizontalAlignment = Element.ALIGN_CENTER;
                // The table's first row is repeated at the top of every page the table spans.
                datatable.HeaderRows = 1;

                // Starting from an empty name means the first channel always opens a device
                // header, unless its own device name is empty.
                string currentDeviceName = "";

                // Starts at 1 because column 0 of BatchAlarmDataTable holds the timestamps. If
                // that is the only column, the loop never runs and no channel lines are written.
                for (int colIndex = 1; colIndex < BatchAlarmDataTable.Columns.Count; colIndex++)
                {
                    string deviceName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][colIndex - 1].ToString();
                    string channelNumber = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][colIndex - 1].ToString();

                    // A gray header is written only when the device differs from the previous
                    // channel's. Adjacent channels of one device share a header; devices A, A, B,
                    // A give headers A, B, A.
                    if (deviceName != currentDeviceName)
                    {
                        // store new header
                        this.ReportFormat.createCell(datatable, deviceName, true, ReportConstants.DATA_TABLE_HEADER_FONT, iTextSharp.text.BaseColor.Gray, 0, 1, 5, -1, 3, dataColumns);

                        currentDeviceName = deviceName;
                    }

                    string channelname = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][colIndex - 1].ToString();
                    string channeltag = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][colIndex - 1].ToString();
                    // Row 0 of AlarmDataTable holds the low limit and row 1 the high limit. A
                    // value that does not parse throws, and the catch below ends the whole report.
                    double alarmLow = double.Parse(AlarmDataTable.Rows[0][colIndex - 1].ToString());
                    double alarmHigh = double.Parse(AlarmDataTable.Rows[1][colIndex - 1].ToString());

                    string lowText = String.Format(ReportInputs.GetPrecision, alarmLow);
                    string highText = String.Format(ReportInputs.GetPrecision, alarmHigh);
                    // With a fourth row in AlarmDataTable, row 3 of this channel's column is
                    // parsed as an int and passed to ReportConstants.GetPrecision. That format
                    // replaces the report-wide ReportInputs.GetPrecision for this channel's limits
                    // and event values.
                    if (AlarmDataTable.Rows.Count > 3)
                    {
                        lowText = String.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][colIndex - 1].ToString())), alarmLow);
                        highText = String.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][colIndex - 1].ToString())), alarmHigh);
                    }
                    this.ReportFormat.createCell(datatable, channelname, true, ReportConstants.DATA_TABLE_ALARM_TEXT_FONT, iTextSharp.text.BaseColor.LightGray, 0, 0, 5, 10, 1);
                    this.ReportFormat.createCell(datatable, "", true, ReportConstants.DATA_TABLE_TEXT_FONT, iTextSharp.text.BaseColor.LightGray, 0, 0, 5, 10, 1);
                    this.ReportFormat.createCell(datatable, "Alarm High : ", true, ReportConstants.DATA_TABLE_ALARM_TEXT_FONT, iTextSharp.text.BaseColor.LightGray, 0, 0, 5, 10);
                    this.ReportFormat.createCell(datatable, highText, true, ReportConstants.DATA_TABLE_ALARM_TEXT_FONT, iTextSharp.text.BaseColor.LightGray, 0, 0, 5, 10);
                    this.ReportFormat.createCell(datatable, "Alarm Low : ", true, ReportConstants.DATA_TABLE_ALARM_TEXT_FONT, iTextSharp.text.BaseColor.LightGray, 0, 0, 5, 10);
                    this.ReportFormat.createCell(datatable, lowText, true, ReportConstants.DATA_TABLE_ALARM_TEXT_FONT, iTextSharp.text.BaseColor.LightGray, 0, 0, 5, 10);
                    // Per-channel scan state: alarmAccured marks an open excursion, alarmEnded
                    // marks that a later row came back within limits, and currentActiveAlarm is
                    // the row where the open excursion began. totalMin sums event durations; all
                    // of these start fresh for each channel.
                    bool alarmAccured = false, alarmEnded = false;
                    int currentActiveAlarm = 0;

                    TimeSpan totalMin = new TimeSpan();

                    // Rows are scanned in table order. A reading that does not parse as double
                    // throws, and the catch ends the report.
                    for (int i = 0; i < BatchAlarmDataTable.Rows.Count; i++)
                    {
                        double currentValue = double.Parse(BatchAlarmDataTable.Rows[i][colIndex].ToString());

                        /// alarmHigh and alarmlow needs to be checked with current value.
                        /// if alarmHigh is less than alarmLow then check for value is falling in between alarmHigh and alarmLow
                        /// if alarmHigh is greater than alarmLow then check for value is falling between alarmLow and alarmHigh

                        if (alarmHigh < alarmLow)
                        {
                            // With the limits swapped (high below low), a value is flagged when it
                            // is below alarmHigh or above alarmLow, that is, outside [alarmHigh,
                            // alarmLow]. For example, high 10 and low 50 flag 5 and 60 but not 30.
                            // Both branches therefore flag values outside the span of the two
                            // limits, and a value equal to a limit counts as inside.
                            if (currentValue < alarmHigh || currentValue > alarmLow)
                            {
                                // Only the first out-of-range row of a run sets the start index;
                                // later out-of-range rows leave it unchanged.
                                if (!alarmAccured)
                                    currentActiveAlarm = i;

                                alarmAccured = true;
                            }
                            else
                            {
                                if (alarmAccured)
                                    alarmEnded = true;
                            }
                        }
                        else
                        {
                            // Normal ordering: out of range means above alarmHigh or below
                            // alarmLow, and a value exactly on a limit is in range.
                            if (currentValue > alarmHigh || currentValue < alarmLow)
                            {
                                if (!alarmAccured)
                                    currentActiveAlarm = i;

                                alarmAccured = true;
                            }
                            else
                            {
                                if (alarmAccured)
                                    alarmEnded = true;
                            }
                        }

                        // An excursion closes on the first in-range row after it. Take low 10,
                        // high 50 and readings 20, 60, 70, 40 in rows 0-3: row 1 opens it (start
                        // index 1), row 2 keeps it open and row 3 closes it. The On line shows row
                        // 1's time with 60, and the Off line shows row 3's time with 40.
                        if (alarmAccured && alarmEnded)
                        {
                            string startValuestr = String.Format(ReportInputs.GetPrecision, double.Parse(BatchAlarmDataTable.Rows[currentActiveAlarm][colIndex].ToString()));
                            string stopValuestr = String.Format(ReportInputs.GetPrecision, currentValue);
                            if (AlarmDataTable.Rows.Count > 3)
                            {
                                startValuestr = String.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][colIndex - 1].ToString())), double.Parse(BatchAlarmDataTable.Rows[currentActiveAlarm][colIndex].ToString()));
                                stopValuestr = String.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][colIndex - 1].ToString())), currentValue);
                            }

                            // Column 0 text must match ReportConstants.DATE_TIME_FORMAT exactly
                            // under the invariant culture, or ParseExact throws and the report is
                            // abandoned.
                            DateTime startTime = DateTime.ParseExact(BatchAlarmDataTable.Rows[currentActiveAlarm][0].ToString(), ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                            DateTime endTime = DateTime.ParseExact(BatchAlarmDataTable.Rows[i][0].ToString(), ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                            TimeSpan difference = endTime.Subtract(startTime);

                            this.ReportFormat.createCell(datatable, "Alarm On : ", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1);
                            this.ReportFormat.createCell(datatable, "" + startTime.ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture), false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1);
                            this.ReportFormat.createCell(datatable, "Value : ", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1);
                            this.ReportFormat.createCell(datatable, "" + startValuestr, false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1);
                            this.ReportFormat.createCell(datatable, "", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);
                            this.ReportFormat.createCell(datatable, "", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);

                            this.ReportFormat.createCell(datatable, "Alarm Off : ", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1);
                            this.ReportFormat.createCell(datatable, "" + endTime.ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture), false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1);
                            this.ReportFormat.createCell(datatable, "Value : ", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1);
                            this.ReportFormat.createCell(datatable, "" + stopValuestr, false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1);
                            this.ReportFormat.createCell(datatable, "Total Time : ", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);
                            // The duration is split into days, hours, minutes and seconds, so a
                            // gap of 1 h 30 m 5 s prints as "0 dd 1 hr 30 mn 5 sc".
                            this.ReportFormat.createCell(datatable, difference.Days + " dd " + difference.Hours + " hr " + difference.Minutes + " mn " + difference.Seconds + " sc", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);

                            totalMin += endTime.Subtract(startTime);

                            // Clearing both flags lets the same channel record further excursions
                            // later in the batch.
                            alarmAccured = false;
                            alarmEnded = false;
                        }
                    }

#region nearing end acknowledge code
                    // An excursion still open after the last row is closed at the batch stop. Its
                    // Off value is the last row's reading, but its Off time and duration use
                    // BatchInfo.BatchStopTime, read as a tick count by the DateTime constructor,
                    // not the last row's timestamp.
                    if (alarmAccured && !alarmEnded)
                    {
                        string startValuestr = String.Format(ReportInputs.GetPrecision,double.Parse(BatchAlarmDataTable.Rows[currentActiveAlarm][colIndex].ToString()));
                        string stopValuestr = String.Format(ReportInputs.GetPrecision, double.Parse(BatchAlarmDataTable.Rows[BatchAlarmDataTable.Rows.Count - 1][colIndex].ToString()));
                        if (AlarmDataTable.Rows.Count > 3)
                        {
                            startValuestr = String.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][colIndex - 1].ToString())), double.Parse(BatchAlarmDataTable.Rows[currentActiveAlarm][colIndex].ToString()));
                            stopValuestr = String.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][colIndex - 1].ToString())), double.Parse(BatchAlarmDataTable.Rows[BatchAlarmDataTable.Rows.Count - 1][colIndex].ToString()));
                        }

                        DateTime startTime = DateTime.ParseExact(BatchAlarmDataTable.Rows[currentActiveAlarm][0].ToString(), ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                        DateTime endTime   = new DateTime(BatchInfo.BatchStopTime);
                        TimeSpan difference = endTime.Subtract(startTime);

                        this.ReportFormat.createCell(datatable, "Alarm On : ", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1);
                        this.ReportFormat.createCell(datatable, "" + DateTime.ParseExact(BatchAlarmDataTable.Rows[currentActiveAlarm][0].ToString(), ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture).ToString(ReportConstants.DATE_TIME_FORMAT), false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1);
                        this.ReportFormat.createCell(datatable, "Value : ", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1);
                        this.ReportFormat.createCell(datatable, "" + startValuestr, false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1);
                        this.ReportFormat.createCell(datatable, "", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);
                        this.ReportFormat.createCell(datatable, "", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);

                        this.ReportFormat.createCell(datatable, "Alarm Off : ", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1);
                        this.ReportFormat.createCell(datatable, "" + new DateTime(BatchInfo.BatchStopTime).ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture), false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);
                        this.ReportFormat.createCell(datatable, "Value : ", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1);
                        this.ReportFormat.createCell(datatable, "" + stopValuestr, false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10, 1);
                        this.ReportFormat.createCell(datatable, "Total Time : ", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);
                        this.ReportFormat.createCell(datatable, difference.Days + " dd " + difference.Hours + " hr " + difference.Minutes + " mn " + difference.Seconds + " sc", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 0, 5, 10);

                        totalMin += endTime.Subtract(startTime);
                    }
                }
#endregion

                // In combined mode the table goes directly after the title written by SetMargins;
                // otherwise it goes into the unnumbered chapter's section.
                if (ReportInputs.IsCombineReport)
                {
                    document.Add(datatable);
                }
                else
                {
                    section.Add(datatable);
                    document.Add(chapter);
                }
            }
            catch (Exception e)
            {
                // Failures are only logged, not rethrown. The table is not added, but a title
                // already written by SetMargins stays in the document.
                ReportLogger.Write("AlarmReport_PDF_Format_3 @ Generate() Exception : " + e.ToString());
            }
        }

        ///<exception cref="ReportUtilityException">Generic Report Exception</exception>
        internal override System.String Generate()
        {
            // Currently we do not handle calling this method from this version code of the application. 
            // Instead we call the Generate (iTextSharp.text.Document) method to get the all reports functionality.
            throw new NotImplementedException();
        }
    }
}
