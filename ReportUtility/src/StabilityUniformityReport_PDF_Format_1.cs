/*
 * Renders a batch as a PDF table of timestamped channel readings, with each record followed by its
 * average across channels. The table closes with a row of per-channel averages, and a six-cell
 * summary of stability and uniformity follows it. Generate calls SetMargins first, which picks
 * portrait or landscape from the channel count and stores how many records fit a page in
 * maxRecordPerPage; the paging loop reads that field, and with fixed headers SetMargins runs again
 * at each page break. Record averages come from BatchRecordStatistics one record at a time, and
 * channel averages come from BatchChannelStatistics once for the whole batch. Stability is the
 * spread between the highest and lowest channel average, and uniformity is the spread between the
 * highest and lowest record average.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    class StabilityUniformityReport_PDF_Format_1 : StabilityUniformityReport
    {
        #region Members
        /// <summary>
        /// Record budget for one page; SetMargins overwrites it with the count for the chosen
        /// orientation before Generate reads it.
        /// </summary>
        int maxRecordPerPage = ReportConstants.MAX_RECORDS_PER_PAGE;
        #endregion

        #region Private Methods
        /// <summary>
        /// Chooses the page layout for the next page and starts the report's output on it; it also
        /// runs at every fixed-header page break, so it must leave the document ready for more
        /// table rows.
        /// </summary>
        private void SetMargins(Document document)
        {
            float width = document.PageSize.Width;
            float height = document.PageSize.Height;
            // Column 0 of the batch table is the timestamp, so the channel count is one less than
            // the column count; more channels than the portrait limit switch to landscape A4,
            // which holds fewer rows per page.
            if (BatchDataTable.Columns.Count - 1 > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
            {
                maxRecordPerPage = 43;
                document.SetPageSize(iTextSharp.text.PageSize.A4.Rotate());
                document.SetMargins(width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                        width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                        height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                        height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }
            else
            {
                maxRecordPerPage = 73;
                document.SetPageSize(iTextSharp.text.PageSize.A4);
                document.SetMargins(width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                        width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                        height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                        height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }
            // A combined report shares the document with other reports, so it gets a centred title
            // and no page break; otherwise NewPage starts a fresh page, on which iTextSharp
            // applies the page size and margins set above.
            if (ReportInputs.IsCombineReport)
            {
                document.Add(new Paragraph("\n")); // Empty Space.
                Paragraph p = new Paragraph(ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);   // Topic
                p.SetAlignment("CENTER");
                document.Add(p);
                document.Add(new Paragraph("\n")); // Empty Space.
            }
            else
            {
                document.NewPage();
                document.Add(new Paragraph(""));
            }
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// Writes the data table and the summary into the document; any exception is logged and
        /// swallowed, so content added before the failure stays in the document and the caller sees
        /// no error.
        /// </summary>
        internal override void Generate(Document document)
        {
            try
            {
                ReportLogger.Write("StabilityUniformityReport_PDF_Format_1 @ Generate() ------------------------ ");
                List<double> lChannelAverages = new List<double>();
                List<double> lRecordAverages = new List<double>();
                SetMargins(document);
                Chapter chapter = new Chapter("", 1);
                chapter.NumberDepth = 0;
                Section section = chapter.AddSection("", 0);
                int rowCount = BatchDataTable.Rows.Count;
                int colCount = BatchDataTable.Columns.Count;

                // One column more than the batch table: column 0 holds the time, the channel
                // columns follow, and the last column holds the record average. HeaderRows = 1
                // keeps the header row when body rows are deleted and repeats it when iTextSharp
                // splits the table across pages.
                PdfPTable dataTable = new PdfPTable(colCount + 1);
                dataTable.WidthPercentage = 98f;
                dataTable.HorizontalAlignment = Element.ALIGN_CENTER;
                dataTable.SpacingBefore = 3.0f;
                dataTable.HeaderRows = 1;

                BatchRecordStatistics recordStatistics = new BatchRecordStatistics(BatchDataTable, ChannelDataTable, SelectedChannels);
                BatchChannelStatistics channelStatistics = new BatchChannelStatistics(BatchDataTable, SelectedChannels);
                ChannelStatistics[] batchChannelStatistics = channelStatistics.getFullBatchChannelStatistics();

                // Channel headers are read from ChannelDataTable column col - 1, because channel
                // columns start at 0 there while in the batch table they start at 1.
                string[] strHeader = new string[colCount + 1];
                strHeader[0] = "Time";
                for (int col = 1; col < colCount; col++)
                {
                    strHeader[col] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][col - 1].ToString() + " \n "
                                   + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][col - 1].ToString() + " \n "
                                   + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][col - 1].ToString();
                }
                strHeader[colCount] = "Average";
                ReportFormat.createTableHeaders(dataTable, strHeader);

                DateTime dtTime;
                DateTime? tempcheck = null;
                // Read after SetMargins has run, so the budget matches the chosen orientation,
                // e.g. 73 in portrait.
                int rowsPerPage = maxRecordPerPage;
                int rowsOnPage = 0;

                for (int recNo = 0; recNo < BatchDataTable.Rows.Count; recNo++)
                {
                    rowsOnPage++;
                    dtTime = DateTime.ParseExact(BatchDataTable.Rows[recNo][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                    string strVal = null;
                    BaseColor blockColor;

                    // A date row is emitted on each change of date, and it costs two rows
                    // of the page budget.
                    if (dtTime.Date != tempcheck)
                    {
                        strVal = dtTime.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);
                        Chunk c = new Chunk(strVal, ReportConstants.DATA_TABLE_HEADER_FONT);
                        Phrase p = new Phrase(c);
                        PdfPCell cell = new PdfPCell(p);
                        cell.BackgroundColor = BaseColor.LightGray;
                        cell.Border = 0;
                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                        cell.Colspan = colCount + 1;
                        dataTable.AddCell(cell);
                        tempcheck = dtTime.Date;
                        rowsPerPage -= 2;
                    }

                    strVal = dtTime.ToString(ReportConstants.TIME_STAMP_FORMAT);
                    // Every fifth record (recNo 4, 9, 14, ...) is shaded so rows can be followed
                    // across the wide table.
                    blockColor = ((recNo + 1) % 5 == 0) ? ReportConstants.BLOCK_CELL_BACKGROUND : null;
                    ReportFormat.createCell(dataTable, strVal, false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT, blockColor, 0, 1, 5, 8f);

                    for (int col = 1; col < colCount; col++)
                    {
                        double dValue = double.Parse(BatchDataTable.Rows[recNo][col].ToString());
                        Font valueFont = ReportConstants.DATA_TABLE_TEXT_FONT;
                        // Alarm rows 0 and 1 hold a channel's two limits in either order, and the
                        // greater one acts as the upper limit. Example: row 0 = 50 and row 1 = 10
                        // take the first branch, so a value of 55 or 5 is drawn in the alarm font
                        // and 30 is not. Equal limits take the second branch and flag every value
                        // that differs from them.
                        if (double.Parse(AlarmDataTable.Rows[1][col - 1].ToString()) < double.Parse(AlarmDataTable.Rows[0][col - 1].ToString()))
                        {
                            if (dValue > double.Parse(AlarmDataTable.Rows[0][col - 1].ToString()) || dValue < double.Parse(AlarmDataTable.Rows[1][col - 1].ToString()))
                                valueFont = ReportConstants.DATA_TABLE_ALARM_TEXT_FONT;
                        }
                        else
                        {
                            if (dValue < double.Parse(AlarmDataTable.Rows[0][col - 1].ToString()) || dValue > double.Parse(AlarmDataTable.Rows[1][col - 1].ToString()))
                                valueFont = ReportConstants.DATA_TABLE_ALARM_TEXT_FONT;
                        }
                        // GetPrecision serves as the composite format string, so the channel value
                        // is its argument 0.
                        string strValue = String.Format(this.ReportInputs.GetPrecision, dValue);
                        blockColor = ((recNo + 1) % 5 == 0) ? ReportConstants.BLOCK_CELL_BACKGROUND : null;
                        ReportFormat.createCell(dataTable, strValue, false, valueFont, blockColor, 0, 1, 5, 8f);
                    }

                    recordStatistics.compute(recNo);
                    double dAverage = recordStatistics.getAverage();
                    string strAverage;
                    if (!Double.IsNaN(dAverage))
                    {
                        // Each record's average goes into the uniformity calculation; a record
                        // with no reading (NaN) is left out and shows "--".
                        lRecordAverages.Add(dAverage);
                        strAverage = String.Format(this.ReportInputs.GetPrecision, dAverage);
                    }
                    else strAverage = "--";
                    // blockColor still holds this record's shading, set for the time cell or the
                    // last channel cell.
                    ReportFormat.createCell(dataTable, strAverage, false, ReportConstants.DATA_TABLE_TEXT_FONT, blockColor, 0, 1, 5, ReportConstants.REPORT_TABLE_LEADING);

                    // Channel averages are collected on the last record, with or without the
                    // fixed-header page breaks below.
                    if (BatchDataTable.Rows.Count == recNo + 1)
                    {
                        // This extra row is built from whole-batch channel statistics and has no
                        // record average, so its last cell is "---"; it is the only place
                        // lChannelAverages is filled.
                        ReportFormat.createCell(dataTable, "Average", false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT, ReportConstants.BLOCK_CELL_BACKGROUND, 0, 1, 5, 8f);
                        for (int ch = 0; ch < batchChannelStatistics.Length; ch++)
                        {
                            lChannelAverages.Add(Convert.ToDouble(batchChannelStatistics[ch].getParameterValue(ReportConstants.ChannelStatisticsParameter.AVERAGE)));
                            string strChannelAverage = String.Format(this.ReportInputs.GetPrecision, batchChannelStatistics[ch].getParameterValue(ReportConstants.ChannelStatisticsParameter.AVERAGE));
                            ReportFormat.createCell(dataTable, strChannelAverage, false, ReportConstants.DATA_TABLE_TEXT_FONT, ReportConstants.BLOCK_CELL_BACKGROUND, 0, 1, 5, 8f);
                        }
                        ReportFormat.createCell(dataTable, "---", false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT, ReportConstants.BLOCK_CELL_BACKGROUND, 0, 1, 5, 8f);
                    }

                    if (!ReportInputs.IsCombineReport && ReportInputs.IsFixedHeader)
                    {
                        // Example in portrait: a first record on a new date leaves a budget of 71,
                        // so after 71 same-date records the table so far is flushed.
                        // DeleteBodyRows keeps the header row for the next chunk, and SetMargins
                        // is skipped after the last record so no empty page follows. tempcheck is
                        // not reset here, so a page that continues the same date starts without a
                        // date row.
                        if (rowsOnPage >= rowsPerPage || BatchDataTable.Rows.Count == recNo + 1)
                        {
                            document.Add(dataTable);
                            dataTable.DeleteBodyRows();
                            if (BatchDataTable.Rows.Count != recNo + 1) SetMargins(document);
                            rowsPerPage = maxRecordPerPage;
                            rowsOnPage = 0;
                        }
                    }
                }

                // Without fixed-header paging, the whole table is added once, after the loop.
                if (ReportInputs.IsCombineReport || !ReportInputs.IsFixedHeader) document.Add(dataTable);

                // Empty lists give 0, so an empty batch reports zero stability and uniformity.
                // Example: channel averages of 19.8, 20.1 and 20.5 give a stability of 0.7.
                double dChannelAvgMin = lChannelAverages.Count > 0 ? lChannelAverages.Min() : 0d;
                double dChannelAvgMax = lChannelAverages.Count > 0 ? lChannelAverages.Max() : 0d;
                double dRecordAvgMin = lRecordAverages.Count > 0 ? lRecordAverages.Min() : 0d;
                double dRecordAvgMax = lRecordAverages.Count > 0 ? lRecordAverages.Max() : 0d;
                double dStability = dChannelAvgMax - dChannelAvgMin;
                double dUniformity = dRecordAvgMax - dRecordAvgMin;

                // colCount is reused for the summary table: three channel-average cells come
                // first, then three record-average cells.
                colCount = 6;
                PdfPTable summaryTable = new PdfPTable(colCount);
                summaryTable.WidthPercentage = 75f;
                summaryTable.HorizontalAlignment = Element.ALIGN_CENTER;
                summaryTable.SpacingBefore = 3.0f;

                strHeader = new string[colCount];
                strHeader[0] = "Average Max";
                strHeader[1] = "Average Min";
                strHeader[2] = "Stability";
                strHeader[3] = "Average Max";
                strHeader[4] = "Average Min";
                strHeader[5] = "Uniformity";
                ReportFormat.createTableHeaders(summaryTable, strHeader);

                // The cells follow the header order; only the first one uses the header font.
                ReportFormat.createCell(summaryTable, String.Format(this.ReportInputs.GetPrecision, dChannelAvgMax), false, ReportConstants.TABLE_HEADER_FONT, null, 0, 1, 5, 8f, 1f);
                ReportFormat.createCell(summaryTable, String.Format(this.ReportInputs.GetPrecision, dChannelAvgMin), false, ReportConstants.TABLE_TEXT_FONT, null, 0, 1, 5, 8f, 1f);
                ReportFormat.createCell(summaryTable, String.Format(this.ReportInputs.GetPrecision, dStability), false, ReportConstants.TABLE_TEXT_FONT, null, 0, 1, 5, 8f, 1f);
                ReportFormat.createCell(summaryTable, String.Format(this.ReportInputs.GetPrecision, dRecordAvgMax), false, ReportConstants.TABLE_TEXT_FONT, null, 0, 1, 5, 8f, 1f);
                ReportFormat.createCell(summaryTable, String.Format(this.ReportInputs.GetPrecision, dRecordAvgMin), false, ReportConstants.TABLE_TEXT_FONT, null, 0, 1, 5, 8f, 1f);
                ReportFormat.createCell(summaryTable, String.Format(this.ReportInputs.GetPrecision, dUniformity), false, ReportConstants.TABLE_TEXT_FONT, null, 0, 1, 5, 8f, 1f);

                document.Add(new Paragraph(" "));
                document.Add(summaryTable);
            }
            catch (Exception ex)
            {
                ReportLogger.Write("StabilityUniformityReport_PDF_Format_1 @ Generate() Exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// The PDF variant writes only through Generate(Document); the string form returns empty.
        /// </summary>
        internal override string Generate()
        {
            return "";
        }
        #endregion
    }
}
