/*
 * Renders the per-record statistics table with its own page control. SetMargins picks portrait or
 * landscape A4 from the batch's column count and sets a per-page record limit to match. In
 * standalone mode with fixed headers, Generate writes the table in chunks: it adds the rows
 * gathered so far, clears the body and calls SetMargins again to start a new page. Each chunk
 * opens with a date banner, and each banner takes two places from the page's limit. Other modes
 * add the table once at the end.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    class StatisticalCalculationsReport_PDF_Format_3 : StatisticalCalculationsReport
    {
        /// <summary>
        /// Per-page record limit. SetMargins overwrites it before Generate reads it.
        /// </summary>
        private int maxRecordPerPage = ReportConstants.MAX_RECORDS_PER_PAGE;

        /// <summary>
        /// Besides the margins, this method fixes the page size and the record limit, and in
        /// standalone mode starts a new page. Generate calls it again after each chunk, so every
        /// chunk lands on its own page.
        /// </summary>
        private void SetMargins(Document document)
        {
            // These are read before SetPageSize, so the margins scale with the page size in effect
            // on entry rather than the one chosen below.
            float fDocWidth = document.PageSize.Width; // A4 Page Size : 595
            float fDocHeight = document.PageSize.Height; // A4 Page Size : 842

            // More batch columns than MAXIMUM_CHANNELS_FOR_PORTRAIT switch to landscape A4, which
            // holds 45 records per page instead of 75.
            if (BatchDataTable.Columns.Count > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
            {
                maxRecordPerPage = 45;
                document.SetPageSize(PageSize.A4.Rotate());
                document.SetMargins(fDocWidth * (float)ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX], fDocWidth * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX], fDocHeight * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX], fDocHeight * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }
            else
            {
                maxRecordPerPage = 75;
                document.SetPageSize(PageSize.A4);
                document.SetMargins(fDocWidth * (float)ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX], fDocWidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX], fDocHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX], fDocHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }

            if (ReportInputs.IsCombineReport)
            {
                document.Add(new Paragraph("\n"));
                Paragraph paragraph = new Paragraph(ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                paragraph.SetAlignment("CENTER");
                document.Add(paragraph);
                document.Add(new Paragraph("\n"));
            }
            else
            {
                // empty Page
                document.NewPage();
                // NewPage applies the size and margins just set. In combined mode no page is
                // started, so the new size takes effect only at the next page break.
                document.Add(new Paragraph(""));
            }
        }

        internal override void Generate(Document document)
        {
            try
            {
                ReportLogger.Write("StatisticalCalculationsReport_PDF_Format_3 @ Generate() ------------------------ ");

                SetMargins(document);

                Chapter chapter = new Chapter("", 1);
                chapter.NumberDepth = 0;

                Section section = chapter.AddSection("", 0);

                int iRows = (int)BatchDataTable.Rows.Count;

                int iColumns = 11;
                PdfPTable table = new PdfPTable(iColumns);
                table.WidthPercentage = 98;
                table.HorizontalAlignment = Element.ALIGN_CENTER;
                table.SpacingBefore = 03f;
                table.HeaderRows = 1;

                String[] sHeaderNames = new string[] { "Time", "Minimum", "Min Channel", "Maximum", "Max Channel", "Max-Min", "Average", "Std. Dev.", "Max-Avg", "Avg-Min", "Cycle Time" };
                ReportFormat.createTableHeaders(table, sHeaderNames);

                DateTime Dt = DateTime.MinValue;
                // null never equals a date, so the first record gets a banner even without
                // bNewPage.
                DateTime? iNewDay = null;
                BatchRecordStatistics batchRecordStatistics = new BatchRecordStatistics(BatchDataTable, ChannelDataTable, SelectedChannels);
                // Space left on the current page. Each banner subtracts 2 and each flush resets it
                // to maxRecordPerPage.
                int MaximumRecords = maxRecordPerPage;
                int iRecordCount = 0;
                // Forces a banner at the top of each chunk so every page states its date.
                bool bNewPage = true;
                for (Int32 iIndex = 0; iIndex < iRows; iIndex++)
                {
                    iRecordCount++;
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

                    // With 75 per page, the opening banner leaves 73. A change of day partway
                    // through the chunk adds a second banner and leaves 71.
                    if ((Dt.Date != iNewDay) | bNewPage)
                    {
                        sDateStamp = Dt.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);

                        Chunk dateChunk = new Chunk(sDateStamp, ReportConstants.DATA_TABLE_HEADER_FONT);
                        Phrase dateStampPhrase = new Phrase(dateChunk);
                        PdfPCell dateCell = new PdfPCell(dateStampPhrase);
                        dateCell.BackgroundColor = BaseColor.LightGray;
                        dateCell.Border = 0;
                        dateCell.HorizontalAlignment = Element.ALIGN_CENTER;
                        dateCell.Colspan = iColumns;

                        table.AddCell(dateCell);

                        iNewDay = Dt.Date;
                        MaximumRecords = MaximumRecords - 2;
                    }
                    // Cleared after the first record so later rows on the page get a banner only
                    // when the date changes.
                    bNewPage = false;
                    sDateStamp = Dt.ToString(ReportConstants.TIME_STAMP_FORMAT);
                    ReportFormat.createCell(table, sDateStamp, false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT, BaseColor.LightGray, 00, 1, 05, ReportConstants.REPORT_TABLE_LEADING);
                    batchRecordStatistics.compute(iIndex);
                    // Uses the batch-wide index, so the five-row banding continues across page
                    // chunks.
                    baseColor = ((iIndex + 1) % 5 == 0) ? ReportConstants.BLOCK_CELL_BACKGROUND : null;

                    sValue = null;
                    dMinimum = batchRecordStatistics.getMinVal();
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
                    // Elapsed time assumes an even interval from the first two records; a
                    // single-record batch shows zero.
                    Dt = new DateTime(iRows > 1 ? iIndex * (DateTime.ParseExact(BatchDataTable.Rows[1][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks - DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks) : 0);
                    sCycleTime = Dt.ToString(ReportConstants.TIME_STAMP_FORMAT);
                    ReportFormat.createCell(table, sCycleTime, false, ReportConstants.DATA_TABLE_TEXT_FONT, baseColor, 00, 1, 05, ReportConstants.REPORT_TABLE_LEADING);

                    // Chunked output applies only to standalone reports with fixed headers. Other
                    // modes let iText break the single table.
                    if (!ReportInputs.IsCombineReport && ReportInputs.IsFixedHeader)
                    {
                        // With 73 places left, the chunk is flushed when the 73rd record is
                        // written, or earlier at the batch's last record.
                        if (iRecordCount >= MaximumRecords || BatchDataTable.Rows.Count == (iIndex + 1))
                        {
                            document.Add(table);
                            // Removes the rows just written but keeps the header row, so the next
                            // chunk starts with the column headings again.
                            table.DeleteBodyRows();

                            // Skipped after the last record so no trailing empty page is started.
                            if (BatchDataTable.Rows.Count != (iIndex + 1))
                                SetMargins(document);

                            MaximumRecords = maxRecordPerPage;
                            iRecordCount = 0;
                            // Resetting these three together starts the next chunk with a full
                            // limit, an empty count and a forced banner.
                            bNewPage = true;
                        }
                    }
                }

                // Fixed-header standalone mode has already written every chunk inside the loop.
                // Only the other modes add the table here.
                if(ReportInputs.IsCombineReport || !ReportInputs.IsFixedHeader)
                {
                    document.Add(table);                    
                }
            }
            catch (Exception e)
            {
                ReportLogger.Write("StatisticalCalculationsReport_PDF_Format_3 @ Generate() Exception : " + e.ToString());
            }
        }

        /// <summary>
        /// This PDF layout produces no text form.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
