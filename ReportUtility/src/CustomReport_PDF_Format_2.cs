/*
 * Writes CustomDataTable into an iTextSharp document as PDF tables. Generate sends the report
 * named Data with Tags to GenerateDataTagReport and otherwise writes a single table of all
 * columns. GenerateDataTagReport treats the first two columns as a row label and a timestamp. It
 * splits the remaining channel columns into groups of at most
 * ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE and writes one table per group, with a separator row
 * at each change of day. SetMargins runs before every table and sets that shared static limit to
 * 20, which changes it for any other code that reads it. Both paths log exceptions instead of
 * rethrowing.
 */
using System;
using System.Globalization;

using iTextSharp.text;
using iTextSharp.text.pdf;


namespace com.dalrodor.reportutil
{
    class CustomReport_PDF_Format_2 : CustomReport
    {
        #region Set Page Margin

        /// <summary>
        /// Set document and page Margins
        /// </summary>
        /// <param name="document">Document</param>
        private void SetMargins(Document document)
        {
            // This assigns a static field shared across the program. In GenerateDataTagReport it
            // happens only after the page count has already been computed.
            ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE = 20;
            // These sizes are read before the page size is changed below, so the margins scale
            // with the previous page size.
            float fPageWidth = document.PageSize.Width;
            float fPageHeight = document.PageSize.Height;

            // Every column counts here, including the label and timestamp columns, even when a
            // table holds only one group of channels.
            if (CustomDataTable.Columns.Count > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
            {
                document.SetPageSize(PageSize.A4.Rotate());
                document.SetMargins(fPageWidth * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                    fPageWidth * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                    fPageHeight * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                    fPageHeight * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }
            else
            {
                document.SetPageSize(PageSize.A4);
                document.SetMargins(fPageWidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                    fPageWidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                    fPageHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                    fPageHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }

            // GenerateDataTagReport calls this once per table, so in a combined report the title
            // and blank lines are repeated before each channel group.
            if (ReportInputs.IsCombineReport)
            {
                document.Add(new Paragraph("\n"));
                Paragraph tagTitle = new Paragraph(ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                tagTitle.SetAlignment("CENTER");
                document.Add(tagTitle);
                document.Add(new Paragraph("\n"));
            }
        }

        #endregion

        /// <summary>
        /// Create the Report
        /// </summary>
        /// <param name="document">iTextsharp document</param>
        internal override void Generate(Document document)
        {
            // The name must match exactly, including case. The tag path has its own logging and
            // error handling.
            if (ReportName == "Data with Tags")
            {
                GenerateDataTagReport(document);
                return;
            }

            try
            {
                ReportLogger.Write("CustomReport_PDF_Format_2 @ Generate() ------------------------ ");

                SetMargins(document);
                Section chapterSection;
                Chapter chapter = new Chapter("", 1);
                chapter.NumberDepth = 0;

                chapterSection = chapter.AddSection("", 0);

                int iRowCount = CustomDataTable.Rows.Count;
                int iColumnCount = CustomDataTable.Columns.Count;

                PdfPTable table = new PdfPTable(iColumnCount);
                table.WidthPercentage = 98;
                table.HorizontalAlignment = Element.ALIGN_CENTER;
                table.SpacingBefore = 3;
                table.HeaderRows = 1;

                string[] headers = new string[iColumnCount];

                for (int iHeaderCount = 0; iHeaderCount < iColumnCount; iHeaderCount++)
                {
                    headers[iHeaderCount] = CustomDataTable.Columns[iHeaderCount].Caption;
                }

                ReportFormat.createTableHeaders(table, headers);

                // Rows whose first cell is TAG are gray and skip the count. Every fifth other row,
                // counting from 1, is shaded with BLOCK_CELL_BACKGROUND.
                int iRecordCount = 1;

                for (int iRow = 0; iRow < iRowCount; iRow++)
                {
                    BaseColor colorBG = null;
                    // Tags should have Gray background
                    if (CustomDataTable.Rows[iRow][0].ToString() == "TAG")
                        colorBG = BaseColor.Gray;
                    else
                        colorBG = (iRecordCount++ % 5 == 0) ? ReportConstants.BLOCK_CELL_BACKGROUND : null;                    

                    for (int iColumnCounter = 0; iColumnCounter < iColumnCount; iColumnCounter++)
                    {
                        string cellText = CustomDataTable.Rows[iRow][iColumnCounter].ToString();

                        ReportFormat.createCell(table, cellText, false, ReportConstants.DATA_TABLE_TEXT_FONT, colorBG, 0, 1, 5, 8);
                    }
                }

                if (ReportInputs.IsCombineReport)
                {
                    document.Add(table);
                }
                else
                {
                    // A blank paragraph puts a line of space between the chapter start and the
                    // table. Combined reports get their spacing from SetMargins instead.
                    chapterSection.Add(new Paragraph(" "));

                    chapterSection.Add(table);

                    document.Add(chapter);
                }
            }
            catch (Exception ex)
            {
                ReportLogger.Write("CustomReport_PDF_Format_2 @ Generate() Exception : " + ex.ToString());
            }

        }

        /// <summary>
        /// Generate Tag Data Report
        /// </summary>
        /// <param name="document">Document</param>
        private void GenerateDataTagReport(Document document)
        {
            try
            {
                ReportLogger.Write("CustomReport_PDF_Format_2 @ GenerateDataTagReport() ------------------------ ");
                int columnDivRemainder;
                // Channel columns are all columns after the first two. With 47 columns there are
                // 45 channels, DivRem(45, 20) gives 2 remainder 5, and the remainder adds a third
                // table. With only two columns the count is 0 and nothing is written. The divisor
                // is whatever MAXIMUM_CHANNELS_FOR_PAGE holds before SetMargins sets it to 20.
                int pageCount = Math.DivRem((CustomDataTable.Columns.Count - 2), ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE, out columnDivRemainder);

                if (columnDivRemainder > 0)
                    pageCount++;

                // This is the index of the first channel column in the current group. It moves
                // forward by the group size after each table.
                int columnStart = 2;

                for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
                {
                    SetMargins(document);
                    Section chapterSection;
                    Chapter chapter = new Chapter("", 1);
                    chapter.NumberDepth = 0;
                    chapterSection = chapter.AddSection("", 0);

                    int iRowCount = CustomDataTable.Rows.Count;
                    int iColumnCount = CustomDataTable.Columns.Count;

                    // When at least one full group exists, every table except the last takes the
                    // full group size and the last takes what is left. For 45 channels the tables
                    // hold 20, 20 and 45 - 40 = 5 channels, starting at columns 2, 22 and 42. With
                    // fewer channels than one group, the single table holds them all, for example
                    // 10 channels from 12 columns.
                    if ((CustomDataTable.Columns.Count - 2) / ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE > 0)
                    {
                        if (pageIndex + 1 == pageCount)
                            iColumnCount = CustomDataTable.Columns.Count - 2 - (pageIndex * ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE);
                        else
                            iColumnCount = ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE;
                    }
                    else
                    {
                        iColumnCount = iColumnCount - 2;
                    }

                    // The two extra columns are the fixed label and timestamp columns, which are
                    // repeated in every table.
                    PdfPTable table = new PdfPTable(iColumnCount + 2);
                    table.WidthPercentage = 98;
                    table.HorizontalAlignment = Element.ALIGN_CENTER;
                    table.SpacingBefore = 3;
                    table.HeaderRows = 1;

                    string[] headers = new string[(iColumnCount + 2)];

                    headers[0] = CustomDataTable.Columns[0].Caption;
                    headers[1] = CustomDataTable.Columns[1].Caption;
                    int headerIndex = 2;

                    for (int iHeaderCount = columnStart; iHeaderCount < (iColumnCount + columnStart); iHeaderCount++)
                    {
                        headers[headerIndex++] = CustomDataTable.Columns[iHeaderCount].Caption;
                    }

                    ReportFormat.createTableHeaders(table, headers);

                    DateTime recTime = new DateTime();
                    // recDay starts null, so the first row always gets a date separator. It is
                    // reset for each table, so every table begins with one.
                    DateTime? recDay = null;
                    int recordCount = 1;
                    for (int iRow = 0; iRow < iRowCount; iRow++)
                    {
                        // Column 1 must match DATE_TIME_FORMAT exactly. A value that does not
                        // parse throws FormatException, which stops all remaining tables while
                        // tables already added stay in the document.
                        recTime = DateTime.ParseExact(CustomDataTable.Rows[iRow][1].ToString(), ReportConstants.DATE_TIME_FORMAT,
                                    CultureInfo.InvariantCulture);
                        string timeStamp = null;

                        //Date Group
                        if (recTime.Date != recDay)
                        {
                            timeStamp = recTime.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);
                            Chunk dateSeperator = new Chunk(timeStamp, ReportConstants.DATA_TABLE_HEADER_FONT);
                            Phrase phrasetemp = new Phrase(dateSeperator);
                            PdfPCell cell = new PdfPCell(phrasetemp);
                            cell.BackgroundColor = BaseColor.LightGray;
                            cell.Border = 0;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            // The separator spans every column, so each new day gets a full-width
                            // row above its first record.
                            cell.Colspan = iColumnCount + 2;
                            table.AddCell(cell);
                            recDay = recTime.Date;
                        }
                        // The timestamp cell shows only the TIME_STAMP_FORMAT text in the current
                        // culture, because the date already appears in the separator row.
                        timeStamp = recTime.ToString(ReportConstants.TIME_STAMP_FORMAT);

                        // The shading count restarts at 1 for each table, so rows are shaded the
                        // same way in every channel group.
                        BaseColor colorBG = null;
                        // Tags should have Gray background
                        if ((CustomDataTable.Rows[iRow][0].ToString() == "TAG"))
                            colorBG = BaseColor.Gray;
                        else
                            colorBG = (recordCount++ % 5 == 0) ? ReportConstants.BLOCK_CELL_BACKGROUND : null;

                        // Cell order matches the header order: label, time, then this group's
                        // channel values.
                        ReportFormat.createCell(table, CustomDataTable.Rows[iRow][0].ToString(),
                                        false, ReportConstants.DATA_TABLE_TEXT_FONT, colorBG, 0, 1, 5, 8);

                        ReportFormat.createCell(table, timeStamp, false, ReportConstants.DATA_TABLE_TEXT_FONT, colorBG, 0, 1, 5, 8);

                        for (int iColumnCounter = columnStart; iColumnCounter < (iColumnCount + columnStart); iColumnCounter++)
                        {
                            string cellText = CustomDataTable.Rows[iRow][iColumnCounter].ToString();

                            ReportFormat.createCell(table, cellText, false, ReportConstants.DATA_TABLE_TEXT_FONT, colorBG, 0, 1, 5, 8);
                        }
                    }

                    if (ReportInputs.IsCombineReport)
                    {
                        document.Add(table);
                    }
                    else
                    {
                        chapterSection.Add(table);
                        document.Add(chapter);
                    }

                    // This step uses the group size, so after the last table columnStart passes
                    // the end without being read again.
                    columnStart = columnStart + ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller cannot tell how many groups
                // were written.
                ReportLogger.Write("CustomReport_PDF_Format_2 @ Generate() Exception : " + ex.ToString());
            }
        }


        /// <summary>
        /// Generate HTML Report
        /// </summary>
        /// <returns></returns>
        internal override string Generate()
        {
            throw new NotImplementedException();
        }
    }
}
