/*
 * Renders the second MKT report format into an iText PDF Document, giving each channel its value
 * in degrees C, F and K. SetMargins first sets A4 size and margins and, in combined mode, writes
 * the title. Generate then builds a three-column table with a header row and an activation energy
 * row. After those come four rows per MKTDataTable column: a grey row with the channel name and
 * unit, and one row per temperature scale. Channel name and unit are read from the column caption
 * itself.
 */
using System;
using System.Windows.Forms;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    class MKTReport_PDF_Format_2 : MKTReport
    {
        /// <summary>
        /// Page size is read before the switch to A4, so the margins scale with the previous page
        /// size; in combined mode the title lines are written here, ahead of the table.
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

            // Without MKT data the method returns before touching the margins or the title.
            if (MKTDataTable == null)
            {
                ReportLogger.Write("MKTReport_PDF_Format_2 @ Generate() return --> MKTDataTable == null ");
                return;
            }
            try
            {
                ReportLogger.Write("MKTReport_PDF_Format_2 @ Generate() ------------------------ " + ReportName);
            SetMargins(document);
            
                // This unnumbered chapter is used only for standalone reports, and adding it
                // starts a new page in iText.
                Chapter chapterLogs = new Chapter("", 1);
                chapterLogs.NumberDepth = 0;
                iTextSharp.text.Section sectionLogs = chapterLogs.AddSection("", 0);

                int col = 3;
                // The table has three columns, so each group of three createCell calls below forms
                // one row.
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

                for (int i = 0; i < MKTDataTable.Columns.Count; i++)
                {

                    // The caption must hold the name and unit separated by a line break, so T1, a
                    // line break, then C gives name T1 and unit C. Without a line break, index 1
                    // does not exist and the exception, caught below, ends the table.
                    string channelName = MKTDataTable.Columns[i].Caption.Split("\n".ToCharArray())[0];
                    string channelUnit = MKTDataTable.Columns[i].Caption.Split("\n".ToCharArray())[1];
                    // The value from calculateMKT is shown as degrees C; F is C times 1.8 plus 32,
                    // so 25.00 gives 77.00.
                    double MKT = calculateMKT(i);
                    string MKTDegC = string.Format("{0:F}", MKT);
                    string MKTDegF = string.Format("{0:F}", (MKT * 1.8) + 32);
                    // Kelvin here adds 273.15, so 25.00 C prints as 298.15.
                    string MKTDegK = string.Format("{0:F}", (MKT + 273.15));

                    ReportFormat.createCell(reportTable, channelName, true, ReportConstants.TABLE_HEADER_FONT, BaseColor.LightGray, Element.ALIGN_LEFT, 1, 5, -1);
                    // The empty middle cell keeps the channel heading row at three cells.
                    ReportFormat.createCell(reportTable, "", true, ReportConstants.TABLE_HEADER_FONT, BaseColor.LightGray, Element.ALIGN_LEFT, 1, 5, -1);
                    ReportFormat.createCell(reportTable, channelUnit, true, ReportConstants.TABLE_HEADER_FONT, BaseColor.LightGray, Element.ALIGN_LEFT, 1, 5, -1);

                    ReportFormat.createCell(reportTable, "MKT", false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, -1);
                    ReportFormat.createCell(reportTable, MKTDegC, false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, -1);
                    ReportFormat.createCell(reportTable, "Deg C", false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, -1);

                    ReportFormat.createCell(reportTable, "MKT", false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);
                    ReportFormat.createCell(reportTable, MKTDegF, false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);
                    ReportFormat.createCell(reportTable, "Deg F", false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);

                    ReportFormat.createCell(reportTable, "MKT", false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);
                    ReportFormat.createCell(reportTable, MKTDegK, false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);
                    ReportFormat.createCell(reportTable, "Deg K", false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);

                }
                // Combined reports flow after earlier content without a page break, while
                // standalone ones go inside the chapter.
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
                // Exceptions are only logged, and any title already written by SetMargins stays in
                // the document.
                ReportLogger.Write("MKTReport_PDF_Format_2 @ Generate() Exception : " + ex.ToString());
            }

        }

        internal override string Generate()
        {
            // Only PDF output is supported here; the string overload throws.
            throw new NotSupportedException();
        }
    }
}
