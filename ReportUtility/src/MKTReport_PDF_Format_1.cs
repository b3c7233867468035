/*
 * Renders the first MKT report format as a three-column PDF table in an iText Document. Generate
 * first calls SetMargins to set A4 size and margins and, in combined mode, the inline title. It
 * then adds a header row, an activation energy row, a sub-header and one row per MKTDataTable
 * column, taking name and unit from ChannelDataTable and the value from calculateMKT. Combined
 * reports add the table directly, and standalone ones add it inside an unnumbered chapter.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    class MKTReport_PDF_Format_1 : MKTReport
    {
        /// <summary>
        /// Reads the page size before switching to A4, so the margins are fractions of the previous
        /// size; iText applies both changes from the next page. In combined mode it also writes a
        /// blank line, the centred report name and another blank line ahead of the table.
        /// </summary>
        private void SetMargins(Document document)
        {
            /*
             * Portrait PDF Page dimensions
             * here we are scaling page with respected to its width and height
            */
            float iWidth = document.PageSize.Width, iHeight = document.PageSize.Height;
            document.SetPageSize(PageSize.A4);
            //set document margins
            document.SetMargins(iWidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                iWidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                iHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                iHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);

            if (ReportInputs.IsCombineReport)
            {

                document.Add(new Paragraph("\n"));
                Paragraph pReportName = new Paragraph(ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                pReportName.SetAlignment("CENTER");
                document.Add(pReportName);
                document.Add(new Paragraph("\n"));
            }
        }

        internal override void Generate(Document document)
        {

            // With no MKT data nothing is written, not even the margins or the title.
            if (MKTDataTable == null)
            {
                ReportLogger.Write("MKTReport_PDF_Format_1 @ Generate() return --> MKTDataTable == null ");
                return;
            }

            try
            {
                ReportLogger.Write("MKTReport_PDF_Format_1 @ Generate() ------------------------ ");
            SetMargins(document);
            
                // The empty title and NumberDepth 0 keep the chapter and section unnumbered;
                // adding a Chapter to the document starts a new page in iText, which only the
                // standalone path does.
                Chapter chapterLogs = new Chapter("", 1);
                chapterLogs.NumberDepth = 0;
                iTextSharp.text.Section sectionLogs = chapterLogs.AddSection("", 0);

                int col = 3;
                // PdfPTable wraps every three cells into a row, so the createCell calls below must
                // come in groups of three.
                PdfPTable reportTable = new PdfPTable(col);
                reportTable.WidthPercentage = 65;
                reportTable.HorizontalAlignment = Element.ALIGN_CENTER;
                reportTable.SpacingBefore = 3; //3f;


                PdfPTable headerTable = new PdfPTable(col);
                headerTable.WidthPercentage = 65;
                headerTable.HorizontalAlignment = Element.ALIGN_CENTER;
;

                ReportFormat.createCell(reportTable, "Parameter", true, ReportConstants.DATA_TABLE_HEADER_FONT, BaseColor.Gray, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);
                ReportFormat.createCell(reportTable, "Value", true, ReportConstants.DATA_TABLE_HEADER_FONT, BaseColor.Gray, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);
                ReportFormat.createCell(reportTable, "Unit", true, ReportConstants.DATA_TABLE_HEADER_FONT, BaseColor.Gray, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);

                ReportFormat.createCell(reportTable, "Activation Energy", false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);
                ReportFormat.createCell(reportTable, "" + ReportInputs.ActivityEnergy, false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);
                ReportFormat.createCell(reportTable, "kJ/mol", false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);

                ReportFormat.createCell(reportTable, "Channel No", true, ReportConstants.TABLE_HEADER_FONT, BaseColor.LightGray, Element.ALIGN_LEFT, 1, 5, -1);
                ReportFormat.createCell(reportTable, "Value", true, ReportConstants.TABLE_HEADER_FONT, BaseColor.LightGray, Element.ALIGN_LEFT, 1, 5, -1);
                ReportFormat.createCell(reportTable, "Unit", true, ReportConstants.TABLE_HEADER_FONT, BaseColor.LightGray, Element.ALIGN_LEFT, 1, 5, -1);

                // Column i of MKTDataTable is matched with column i of ChannelDataTable for name
                // and unit, so both tables must share channel order and ChannelDataTable needs at
                // least as many columns.
                for (int i = 0; i < MKTDataTable.Columns.Count; i++)
                {
                    int iCol = i;
                    double MKT = calculateMKT(iCol);
                    ReportFormat.createCell(reportTable, ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][iCol].ToString(), false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, -1);
                    // F format without a precision uses the current culture's default decimal
                    // digits, so 25.5 becomes 25.50 with two.
                    ReportFormat.createCell(reportTable, string.Format("{0:F}", MKT), false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, -1); //Channel Value
                    ReportFormat.createCell(reportTable, ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][iCol].ToString(), false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, -1);

                }
                if (ReportInputs.IsCombineReport)
                {
                    document.Add(reportTable);
                }
                else
                {
                    sectionLogs.Add(reportTable);
                    document.Add(chapterLogs);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing ChannelDataTable column, is only logged; content
                // already added, including the title from SetMargins, stays in the document.
                ReportLogger.Write("MKTReport_PDF_Format_1 @ Generate() Exception : " + ex.ToString());
            }

        }

        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
