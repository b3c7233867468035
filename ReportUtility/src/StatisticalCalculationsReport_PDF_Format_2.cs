/*
 * Builds the same 11-column statistics table as the other PDF layouts, one row per batch record
 * with a date banner at each change of day. It sets a fixed leading on the banner cells and
 * computes the cycle time for the first record without touching a second row. SetMargins runs
 * before any content, and a single BatchRecordStatistics gives each row its figures after compute
 * is called for that index. Any exception is logged and the table is then dropped.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// PDF layout whose table is added once, with page breaks left to iText.
    /// </summary>
    class StatisticalCalculationsReport_PDF_Format_2 : StatisticalCalculationsReport
    {

        /// <summary>
        /// Left and right margins come from the page width and top and bottom from the height. On a
        /// 595-point-wide page a fraction of 0.03 gives about 17.9 points. In combined mode the
        /// report name is written as a centred heading, since no page break separates this report
        /// from the previous one.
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
        /// Rows are collected into one PdfPTable and added only after the loop. An exception
        /// anywhere in the loop is logged, and no part of the table is added.
        /// </summary>
        internal override void Generate(Document document)
        {
            try
            {
                ReportLogger.Write("StatisticalCalculationsReport_PDF_Format_2 @ Generate() ------------------------ ");

                SetMargins(document);

                // The number is hidden by NumberDepth 0, so the chapter only holds the section
                // that carries the table in standalone mode.
                Chapter chapter = new Chapter("", 1);
                chapter.NumberDepth = 0;

                Section section = chapter.AddSection("", 0);

                int iRows = (int)BatchDataTable.Rows.Count;

                // The header array, the cells written per record and the banner span all depend on
                // this count of 11.
                int iColumns = 11;
                PdfPTable table = new PdfPTable(iColumns);
                table.WidthPercentage = 98;
                table.HorizontalAlignment = Element.ALIGN_CENTER;
                table.SpacingBefore = 03f;
                // The header row is repeated by iText on each new page of the table.
                table.HeaderRows = 1;

                String[] sHeaderNames = new string[] { "Time", "Minimum", "Min Channel", "Maximum", "Max Channel", "Max-Min", "Average", "Std. Dev.", "Max-Avg", "Avg-Min", "Cycle Time" };
                ReportFormat.createTableHeaders(table, sHeaderNames);

                DateTime Dt = DateTime.MinValue;
                // null never equals a date, so the first record always opens with a date
                // banner.
                DateTime? iNewDay = null;
                // A single instance serves all rows. Each iteration calls compute with the current
                // index before reading any value.
                BatchRecordStatistics batchRecordStatistics = new BatchRecordStatistics(BatchDataTable, ChannelDataTable, SelectedChannels);

                for (Int32 iIndex = 0; iIndex < iRows; iIndex++)
                {
                    // Assumes column 0 holds the timestamp in DATE_TIME_FORMAT. A mismatch throws
                    // and ends the report through the catch.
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
                        // Fixed leading of 12 points with no font-relative part, so banner height
                        // does not grow with the header font size.
                        dateCell.SetLeading(12, 0);
                        dateCell.Colspan = iColumns;

                        table.AddCell(dateCell);

                        iNewDay = Dt.Date;
                    }

                    sDateStamp = Dt.ToString(ReportConstants.TIME_STAMP_FORMAT);
                    // The timestamp cell keeps a light-grey background on every row, apart from
                    // the banding.
                    ReportFormat.createCell(table, sDateStamp, false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT, BaseColor.LightGray, 00, 1, 05, ReportConstants.REPORT_TABLE_LEADING);
                    batchRecordStatistics.compute(iIndex);
                    // Every fifth record, by zero-based index 4, 9, 14 and so on, gets
                    // BLOCK_CELL_BACKGROUND. The others pass null.
                    baseColor = ((iIndex + 1) % 5 == 0) ? ReportConstants.BLOCK_CELL_BACKGROUND : null;

                    sValue = null;
                    dMinimum = batchRecordStatistics.getMinVal();
                    // NaN prints as "--". Other values go through GetPrecision as the format
                    // string.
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
                    // NaN in either operand gives NaN here, so the cell shows "--" as well. A
                    // maximum of 10 and a minimum of 3 give 7.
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
                    // Like the spread, these offsets are plain differences of the values already
                    // read, so they share their NaN handling.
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
                    // Elapsed time is index times the gap between the first two records, e.g. 5 s
                    // gap at index 12 gives 60 s; the first record shows zero without reading a
                    // second record.
                    Dt = (iIndex == 0) ? new DateTime(0) : new DateTime(iIndex * (DateTime.ParseExact(BatchDataTable.Rows[1][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks - DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks));
                    sCycleTime = Dt.ToString(ReportConstants.TIME_STAMP_FORMAT);
                    ReportFormat.createCell(table, sCycleTime, false, ReportConstants.DATA_TABLE_TEXT_FONT, baseColor, 00, 1, 05, ReportConstants.REPORT_TABLE_LEADING);
                }

                // In combined mode the table follows the title heading directly. Otherwise it is
                // placed in the chapter's section and the chapter is added.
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
                ReportLogger.Write("StatisticalCalculationsReport_PDF_Format_2 @ Generate() Exception : " + e.ToString());
            }
        }

        /// <summary>
        /// Text output is not supported by this PDF layout.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
