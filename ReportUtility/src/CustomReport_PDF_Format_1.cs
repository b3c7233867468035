/*
 * Writes CustomDataTable into an iTextSharp document as one table with a header row and one cell
 * per data value. Generate first calls SetMargins, which picks A4 portrait or landscape from the
 * column count and, for a combined report, writes the report title. Generate then builds the table
 * and adds it either straight to the document or inside an unnumbered chapter. Exceptions are
 * logged through ReportLogger and not rethrown.
 */
using System;

using iTextSharp.text;
using iTextSharp.text.pdf;


namespace com.dalrodor.reportutil
{
    class CustomReport_PDF_Format_1 : CustomReport
    {
        private int maxRecordPerPage = ReportConstants.MAX_RECORDS_PER_PAGE;

        #region Set Page Margin

        /// <summary>
        /// Set document and page Margins
        /// </summary>
        /// <param name="document">Document</param>
        private void SetMargins(Document document)
        {
            // Width and height are read before SetPageSize, so the margins are fractions of the
            // page size in effect before this call, not of the size chosen below.
            float fPageWidth = document.PageSize.Width;
            float fPageHeight = document.PageSize.Height;

            // The first column is not counted toward the channel limit. With a limit of 8, a
            // 9-column table stays portrait and a 10-column table turns landscape.
            if ((CustomDataTable.Columns.Count - 1) > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
            {
                maxRecordPerPage = 45;
                document.SetPageSize(PageSize.A4.Rotate());
                document.SetMargins(fPageWidth * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                    fPageWidth * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                    fPageHeight * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                    fPageHeight * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }
            else
            {
                maxRecordPerPage = 75;
                document.SetPageSize(PageSize.A4);
                document.SetMargins(fPageWidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                    fPageWidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                    fPageHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                    fPageHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }

            // In a combined report the table later goes straight into the document, so this title,
            // framed by blank lines, is the only heading written for it.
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
        /// Generate HTML Document
        /// </summary>
        /// <returns></returns>
        internal override string Generate()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Create the Report
        /// </summary>
        /// <param name="document">iTextsharp document</param>
        internal override void Generate(Document document)
        {
            try
            {
                ReportLogger.Write("CustomReport_PDF_Format_1 @ Generate() ------------------------ ");

                SetMargins(document);
                Section chapterSection;
                // An empty title and NumberDepth 0 give a chapter with no visible number or
                // heading. It only wraps the section that holds the table.
                Chapter chapter = new Chapter("", 1);
                chapter.NumberDepth = 0;

                chapterSection = chapter.AddSection("", 0);

                int iRowCount = CustomDataTable.Rows.Count;
                int iColumnCount = CustomDataTable.Columns.Count;

                PdfPTable table = new PdfPTable(iColumnCount);
                table.WidthPercentage = 98;
                table.HorizontalAlignment = Element.ALIGN_CENTER;
                table.SpacingBefore = 3;
                // The first row is marked as the header, which PdfPTable repeats at the top of
                // each page the table spans.
                table.HeaderRows = 1;

                string[] headers = new string[iColumnCount];

                for (int iHeaderCount = 0; iHeaderCount < iColumnCount; iHeaderCount++)
                {
                    headers[iHeaderCount] = CustomDataTable.Columns[iHeaderCount].Caption;
                }

                // The headers must be added before any data cell so that they fill the first row.
                ReportFormat.createTableHeaders(table, headers);

                int iRecordCount = 1;

                for (int iRow = 0; iRow < iRowCount; iRow++)
                {
                    // Rows whose first cell reads TAG are gray and do not advance iRecordCount.
                    // Other rows are counted from 1, and every fifth one gets
                    // BLOCK_CELL_BACKGROUND. For rows D, D, TAG, D, D, D the counts are 1, 2,
                    // none, 3, 4, 5, so only the sixth row is shaded.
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

                // Without a chapter the table follows directly after whatever SetMargins or
                // earlier reports wrote.
                if (ReportInputs.IsCombineReport)
                {
                    document.Add(table);
                }
                else
                {
                    chapterSection.Add(table);
                    document.Add(chapter);
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged, so the caller is not told. Anything already added to
                // the document, such as the title from SetMargins, stays in it.
                ReportLogger.Write("CustomReport_PDF_Format_1 @ Generate() Exception : " + ex.ToString());
            }

        }

    }
}
