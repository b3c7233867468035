/*
 * Renders one batch's per-record statistics as an 11-column PDF table. Each record gets a time
 * cell, the minimum and maximum with their channels, the spread, the average, the standard
 * deviation, two offsets and an elapsed cycle time. Generate first sets margins through
 * SetMargins, then walks BatchDataTable in row order. It inserts a full-width date banner whenever
 * the calendar day changes and has one BatchRecordStatistics compute each row's figures. The
 * finished table goes into the document directly for combined reports, or through an unnumbered
 * chapter section otherwise.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Emits the whole table in one piece and leaves page breaking to iText.
    /// </summary>
    class StatisticalCalculationsReport_PDF_Format_1 : StatisticalCalculationsReport
     {

        /// <summary>
        /// Margins are fractions of the current page size, so a top fraction of 0.02 on an
        /// 842-point-high page gives about 16.8 points. Nothing here starts a new page, so in
        /// combined mode a centred report-name heading between blank paragraphs marks where this
        /// report begins.
        /// </summary>
        private void SetMargins(Document document)
        {
            float fDocWidth = document.PageSize.Width; // A4 Page Size : 595
            float fDocHeight = document.PageSize.Height; // A4 Page Size : 842
            
            document.SetMargins(fDocWidth * Margins[ReportConstants.RIGHT_MARGIN_INDEX], fDocWidth * Margins[ReportConstants.RIGHT_MARGIN_INDEX], fDocHeight * Margins[ReportConstants.TOP_MARGIN_INDEX], fDocHeight * Margins[ReportConstants.BOTTOM_MARGIN_INDEX]);

            if (ReportInputs.IsCombineReport)
            {
                document.Add(new Paragraph("\n"));
                Paragraph paragraph = new Paragraph(ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                paragraph.SetAlignment("CENTER");
                document.Add(paragraph);
                document.Add(new Paragraph("\n"));
            }
        }

        /// <summary>
        /// The table is built in memory and added only after the loop. Any exception, such as a
        /// timestamp that does not match DATE_TIME_FORMAT, is logged, and no table rows from this
        /// run reach the document. A title already added by SetMargins stays.
        /// </summary>
        internal override void Generate(Document document)
        {
            try
            {
                ReportLogger.Write("StatisticalCalculationsReport_PDF_Format_1 @ Generate() ------------------------ ");

                SetMargins(document);

                // NumberDepth 0 hides the chapter number, and both titles are empty, so the
                // chapter and section add no visible heading.
                Chapter chapter = new Chapter("", 1);
                chapter.NumberDepth = 0;

                Section section = chapter.AddSection("", 0);

                int iTotalRecords = (int)BatchDataTable.Rows.Count;

                // This must equal the 11 header names and the 11 cells added per record. It is
                // also the banner's column span, so each banner fills a row by itself.
                int iColumns = 11;
                PdfPTable table = new PdfPTable(iColumns);
                table.WidthPercentage = 98;
                table.HorizontalAlignment = Element.ALIGN_CENTER;
                table.SpacingBefore = 03f;
                // iText repeats the first row at the top of each page the table spills onto.
                table.HeaderRows = 1;

                String[] sHeaderNames = new string[] { "Time", "Minimum", "Min Channel", "Maximum", "Max Channel", "Max-Min", "Average", "Std. Dev.", "Max-Avg", "Avg-Min", "Cycle Time" };
                ReportFormat.createTableHeaders(table, sHeaderNames);

                DateTime Dt = DateTime.MinValue;
                // null matches no date, so the first record always gets a date banner.
                DateTime? iNewDay = null;
                // Created once and reused for every record. compute is called with the record
                // index before any getter runs in that iteration.
                BatchRecordStatistics batchRecordStatistics = new BatchRecordStatistics(BatchDataTable, ChannelDataTable, SelectedChannels);

                for (Int32 iIndex = 0; iIndex < iTotalRecords; iIndex++)
                {
                    // Column 0 of each batch row must be a timestamp in DATE_TIME_FORMAT.
                    // Otherwise ParseExact throws and the catch below ends the report.
                    Dt = DateTime.ParseExact(BatchDataTable.Rows[iIndex][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);

                    String sDateStamp = null;
                    BaseColor baseColor;
                    String sValue;
                    double dMinimum;
                    double dMaximum;
                    double dMaxMin;
                    double dAverage;
                    double dStdDev;
                    double dMaxAvg;
                    double dAvgMin;
                    String sCycleTime;

                    // A new banner starts whenever the date differs from the previous record's.
                    if ((Dt.Date != iNewDay))
                    {
                        sDateStamp = Dt.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);

                        Chunk dateChunk = new Chunk(sDateStamp, ReportConstants.DATA_TABLE_HEADER_FONT);
                        PdfPCell dateCell = new PdfPCell(new Phrase(dateChunk));
                        dateCell.BackgroundColor = BaseColor.LightGray;
                        dateCell.Border = 0;
                        dateCell.HorizontalAlignment = Element.ALIGN_CENTER;
                        dateCell.Colspan = iColumns;

                        table.AddCell(dateCell);

                        iNewDay = Dt.Date;
                    }

                    sDateStamp = Dt.ToString(ReportConstants.TIME_STAMP_FORMAT);
                    // The time cell is always light grey, whatever the five-row banding gives the
                    // other cells.
                    ReportFormat.createCell(table, sDateStamp, false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT, BaseColor.LightGray, 00, 1, 05, ReportConstants.REPORT_TABLE_LEADING);
                    batchRecordStatistics.compute(iIndex);
                    // Shades every fifth record: indexes 4, 9 and 14 get BLOCK_CELL_BACKGROUND,
                    // and the rest get a null background.
                    baseColor = ((iIndex + 1) % 5 == 0) ? ReportConstants.BLOCK_CELL_BACKGROUND : null;

                    sValue = null;
                    dMinimum = batchRecordStatistics.getMinVal();
                    // A NaN result prints as "--". Otherwise GetPrecision is the composite format
                    // string that receives the value.
                    if (!double.IsNaN(dMinimum))
                        sValue = String.Format(ReportInputs.GetPrecision, dMinimum);
                    else
                        sValue = "--";
                    ReportFormat.createCell(table, sValue, false, ReportConstants.DATA_TABLE_TEXT_FONT, baseColor, 00, 1, 05, ReportConstants.REPORT_TABLE_LEADING);

                    ReportFormat.createCell(table, batchRecordStatistics.getMinChannelsString(), false, ReportConstants.DATA_TABLE_TEXT_FONT, baseColor, 00, 1, 05, ReportConstants.REPORT_TABLE_LEADING);

                    dMaximum = (batchRecordStatistics.getMaxVal());
                    if (!double.IsNaN(dMaximum))
                        sValue = String.Format(ReportInputs.GetPrecision, dMaximum);
                    else
                        sValue = "--";
                    ReportFormat.createCell(table, sValue, false, ReportConstants.DATA_TABLE_TEXT_FONT, baseColor, 00, 1, 05, ReportConstants.REPORT_TABLE_LEADING);

                    ReportFormat.createCell(table, batchRecordStatistics.getMaxChannelsString(), false, ReportConstants.DATA_TABLE_TEXT_FONT, baseColor, 00, 1, 05, ReportConstants.REPORT_TABLE_LEADING);
                    // The spread comes from the raw doubles, so a NaN on either side carries
                    // through and shows "--". A minimum of 2.5 and a maximum of 7.25 give 4.75.
                    dMaxMin = (dMaximum - dMinimum);
                    if (!double.IsNaN(dMaxMin))
                        sValue = String.Format(ReportInputs.GetPrecision, dMaxMin);
                    else
                        sValue = "--";
                    ReportFormat.createCell(table, sValue, false, ReportConstants.DATA_TABLE_TEXT_FONT, baseColor, 00, 1, 05, ReportConstants.REPORT_TABLE_LEADING);
                    dAverage = (batchRecordStatistics.getAverage());
                    if (!double.IsNaN(dAverage))
                        sValue = String.Format(ReportInputs.GetPrecision, dAverage);
                    else
                        sValue = "--";
                    ReportFormat.createCell(table, sValue, false, ReportConstants.DATA_TABLE_TEXT_FONT, baseColor, 00, 1, 05, ReportConstants.REPORT_TABLE_LEADING);
                    dStdDev = (batchRecordStatistics.getStdDev());
                    if (!double.IsNaN(dStdDev))
                        sValue = String.Format(ReportInputs.GetPrecision, dStdDev);
                    else
                        sValue = "--";
                    ReportFormat.createCell(table, sValue, false, ReportConstants.DATA_TABLE_TEXT_FONT, baseColor, 00, 1, 05, ReportConstants.REPORT_TABLE_LEADING);
                    dMaxAvg = (dMaximum - dAverage);
                    if (!double.IsNaN(dMaxAvg))
                        sValue = String.Format(ReportInputs.GetPrecision, dMaxAvg);
                    else
                        sValue = "--";
                    ReportFormat.createCell(table, sValue, false, ReportConstants.DATA_TABLE_TEXT_FONT, baseColor, 00, 1, 05, ReportConstants.REPORT_TABLE_LEADING);
                    dAvgMin = (dAverage - dMinimum);
                    if (!double.IsNaN(dAvgMin))
                        sValue = String.Format(ReportInputs.GetPrecision, dAvgMin);
                    else
                        sValue = "--";
                    ReportFormat.createCell(table, sValue, false, ReportConstants.DATA_TABLE_TEXT_FONT, baseColor, 00, 1, 05, ReportConstants.REPORT_TABLE_LEADING);
                    // Cycle time assumes a constant interval taken from the first two records:
                    // with records 10 s apart, index 3 gives 30 s shown as a time of day. A batch
                    // with one record shows a cycle time of zero.
                    Dt = (iTotalRecords > 1) ? new DateTime((iIndex) * (DateTime.ParseExact(BatchDataTable.Rows[1][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks - DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks)) : new DateTime(0);
                    sCycleTime = Dt.ToString(ReportConstants.TIME_STAMP_FORMAT);
                    ReportFormat.createCell(table, sCycleTime, false, ReportConstants.DATA_TABLE_TEXT_FONT, baseColor, 00, 1, 05, ReportConstants.REPORT_TABLE_LEADING);
                }

                // Combined reports put the table right after their title heading. Standalone
                // reports add it through the chapter's section.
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
            catch (Exception e)
            {
                ReportLogger.Write("StatisticalCalculationsReport_PDF_Format_1 @ Generate() Exception : " + e.ToString());
            }
        }

        /// <summary>
        /// This PDF format produces output only through the Document overload, so the text overload
        /// always throws.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
