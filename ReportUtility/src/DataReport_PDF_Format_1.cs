/*
 * Writes the batch data into a PDF as one PdfPTable whose first row, the channel headers, repeats
 * on every page. SetMargins picks portrait or landscape from the channel count and sets how many
 * lines fit on a page. Generate then adds, for each batch row, a shaded date row when the date
 * changes, the time, and one cell per channel. A value outside its channel's limits gets an alarm
 * font. In a standalone fixed-header report the table is flushed each time the line budget runs
 * out; otherwise it is added once at the end.
 */
using System;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Globalization;
using System.Drawing;
using System.Drawing.Imaging;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// PDF data table with a repeating header row, a shaded date row at each change of date and
    /// alarm highlighting.
    /// </summary>
    class DataReport_PDF_Format_1 : DataReport
    {
        #region member variables
        /// <summary>
        /// Lines per page. SetMargins overwrites it with 43 for landscape or 73 for portrait before
        /// Generate uses it.
        /// </summary>
        private int maxRecordPerPage = ReportConstants.MAX_RECORDS_PER_PAGE;
        #endregion

        #region Set PDF document page sizes and margins
        private void SetMargins(Document document)
        {
            // Read before SetPageSize, so the margins scale with the page size the document had on
            // entry.
            float width = document.PageSize.Width;
            float height = document.PageSize.Height;
            //check channel count & set page orientation
            if (BatchDataTable.Columns.Count - 1 > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
            {
                maxRecordPerPage = 43;
                // iText applies a new page size and new margins from the next page it opens, not
                // to the page in progress.
                document.SetPageSize(PageSize.A4.Rotate());
                document.SetMargins(
                width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }
            else
            {
                maxRecordPerPage = 73;
                document.SetPageSize(PageSize.A4);
                document.SetMargins(
                width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }
            // Chapter & Section headers
            if (ReportInputs.IsCombineReport)
            {
                // A combined report continues on the current page under a centred title.
                document.Add(new Paragraph("\n"));
                Paragraph para = new Paragraph(ReportName , ReportConstants.TITLE_PAGE_TOPIC_FONT);
                para.SetAlignment("CENTER");
                document.Add(para);
                document.Add(new Paragraph("\n"));
            }
            else
            {
                // A standalone report starts a new page on every call, which is how each chunk
                // flushed in Generate begins on a fresh page.
                document.NewPage();
                document.Add(new Paragraph(""));
            }
        }
        #endregion
        
        internal override void Generate(Document document)
        {
            try
            {
                ReportLogger.Write("DataReport_PDF_Format_1 @ Generate() ------------------------ ");
                // Must run before the loop, because it sets maxRecordPerPage, the starting value
                // of the page budget below.
                SetMargins(document);
                // Create chapter & section
                Chapter chapter = new Chapter("", 1);
                chapter.NumberDepth = 0;
                Section section = chapter.AddSection("", 0);
                // Write data to PDF report
                int rows = BatchDataTable.Rows.Count;
                int columns = BatchDataTable.Columns.Count;
                // Create PDF Table
                PdfPTable tableDataReport = new PdfPTable(columns);
                // The table takes 98 percent of the available width, centred, with 3 points of
                // space above it.
                tableDataReport.WidthPercentage = 98;
                tableDataReport.HorizontalAlignment = Element.ALIGN_CENTER;
                tableDataReport.SpacingBefore = 3;
                // HeaderRows 1 makes the first row repeat on each page and survive DeleteBodyRows,
                // so every flushed chunk starts with the headers.
                tableDataReport.HeaderRows = 1;// Specifies the header lines common in every page
                // Create PDF Table Headers
                string[] tableHeaders = new String[columns];
                tableHeaders[0] = ReportConstants.DEFAULT_DATA_TABLE_TIME_HEADER;
                for (int iColHeader = 1; iColHeader < columns; ++iColHeader)
                {
                    // Batch column i maps to ChannelDataTable column i - 1; the name, tag and unit
                    // sit on separate lines of one header cell.
                    tableHeaders[iColHeader] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][iColHeader - 1].ToString() + ReportConstants.NEW_LINE_PDF
                        + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][iColHeader - 1].ToString() + ReportConstants.NEW_LINE_PDF
                        + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][iColHeader - 1].ToString();
                }
                ReportFormat.createTableHeaders(tableDataReport, tableHeaders);
                // Fill table contents
                DateTime? datePrev = null;
                // Page budget: each data row counts one line through iLineNo, and each date row
                // takes two off the budget. In portrait (73), the first row adds a date row and
                // leaves 71, so the first chunk holds 71 data rows plus the date row.
                int iRecordsLeftForExecute = maxRecordPerPage;
                int iLineNo = 0;
                for (int iRow = 0; iRow < BatchDataTable.Rows.Count; ++iRow)
                {
                    iLineNo++;
                    // Column 0 must match DATE_TIME_FORMAT exactly; a mismatch throws and ends the
                    // table through the catch below.
                    DateTime dt = DateTime.ParseExact(BatchDataTable.Rows[iRow][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                    string cellValue = null;
                    // Write Date Line
                    iTextSharp.text.BaseColor bkgndColor;
                    // null forces a date row before the first record; later, one is added whenever
                    // the date changes.
                    if (dt.Date != datePrev)
                    {
                        cellValue = dt.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);
                        Chunk chunk = new Chunk(cellValue, ReportConstants.DATA_TABLE_HEADER_FONT);
                        Phrase phrase = new Phrase(chunk);
                        PdfPCell cellDate = new PdfPCell(phrase);
                        cellDate.BackgroundColor = iTextSharp.text.BaseColor.LightGray;
                        cellDate.Border = iTextSharp.text.Rectangle.NO_BORDER;
                        cellDate.HorizontalAlignment = Element.ALIGN_CENTER;
                        cellDate.Colspan = columns;
                        tableDataReport.AddCell(cellDate);
                        datePrev = dt.Date;
                        // Each date row shrinks the budget of the current chunk, so a change of
                        // date mid-page leaves fewer data rows for that page.
                        iRecordsLeftForExecute -= 2;
                    }
                    // Write Time Line
                    cellValue = dt.ToString(ReportConstants.TIME_STAMP_FORMAT);
                    // Every fifth record, counted across the whole table (0-based rows 4, 9, 14
                    // and so on), is shaded, and the count does not restart on a new page.
                    bkgndColor = ((iRow + 1) % 5 == 0 ? ReportConstants.BLOCK_CELL_BACKGROUND : null);
                    //Write datetime
                    ReportFormat.createCell(tableDataReport, cellValue, false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT, bkgndColor, 
                        Element.ALIGN_LEFT, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, 8f);
                    // Write data values
                    for (int iCell = 1; iCell < columns; ++iCell)
                    {
                        // Each value must parse as a number; text such as UNDER or OVER throws
                        // here and stops the table.
                        double dblData = Double.Parse(BatchDataTable.Rows[iRow][iCell].ToString());
                        iTextSharp.text.Font fontHightLightAlarms = ReportConstants.DATA_TABLE_TEXT_FONT;
                        // Check if the data value is out of range.
                        if (Double.Parse(AlarmDataTable.Rows[1][iCell - 1].ToString()) < Double.Parse(AlarmDataTable.Rows[0][iCell - 1].ToString()))
                        {
                            if (dblData > Double.Parse(AlarmDataTable.Rows[0][iCell - 1].ToString()) || dblData < Double.Parse(AlarmDataTable.Rows[1][iCell - 1].ToString()))
                            {
                                fontHightLightAlarms = ReportConstants.DATA_TABLE_ALARM_TEXT_FONT;
                            }
                        }
                        else
                        {
                            if (dblData < Double.Parse(AlarmDataTable.Rows[0][iCell - 1].ToString()) || dblData > Double.Parse(AlarmDataTable.Rows[1][iCell - 1].ToString()))
                            {
                                fontHightLightAlarms = ReportConstants.DATA_TABLE_ALARM_TEXT_FONT;
                            }                            
                        }
                        // GetPrecision is used as a composite format string, with the parsed value
                        // as its only argument.
                        string dblDataFormat = String.Format(ReportInputs.GetPrecision, dblData);
                        bkgndColor = ((iRow + 1) % 5 == 0 ? ReportConstants.BLOCK_CELL_BACKGROUND : null);
                        // If out of range, then highlight
                        ReportFormat.createCell(tableDataReport, dblDataFormat, false, fontHightLightAlarms, bkgndColor, 
                            Element.ALIGN_LEFT, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, 8f);
                    }
                    // If multiple pages available, the table header will be available in the begining of each page
                    if (!ReportInputs.IsCombineReport && ReportInputs.IsFixedHeader)
                    {
                        // The table is flushed when the line count reaches the budget, or on the
                        // last row. Only standalone fixed-header reports flush here; combined or
                        // non-fixed reports add the whole table once after the loop.
                        if (iLineNo >= iRecordsLeftForExecute || BatchDataTable.Rows.Count == iRow + 1)
                        {
                            document.Add(tableDataReport);
                            // Removes the data rows just written but keeps the header row, so the
                            // next chunk starts with the headers.
                            tableDataReport.DeleteBodyRows();
                            // A new page is opened only if rows remain. datePrev is not reset, so
                            // a chunk that continues the same day starts without a date row.
                            if (!(BatchDataTable.Rows.Count == iRow + 1))
                                SetMargins(document);
                            iRecordsLeftForExecute = maxRecordPerPage;
                            iLineNo = 0;
                        }
                    }
                }
                // If combine report USED or Only one page is used.
                if (ReportInputs.IsCombineReport || (!ReportInputs.IsFixedHeader))
                    document.Add(tableDataReport);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown; anything already added to the document
                // stays there.
                ReportLogger.Write("DataReport_PDF_Format_1 @ Generate() Exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// This class only writes into a PDF Document, so the string form is not supported.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
