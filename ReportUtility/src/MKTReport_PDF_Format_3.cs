/*
 * Renders the third MKT report format into an iText PDF Document, showing each channel in degrees
 * C, F and K. It uses the same table layout as the second format but adds a repeating header row
 * and per-channel number precision. SetMargins runs first to set A4 size, margins and, in combined
 * mode, the title. Generate then fills a three-column table with four rows per MKTDataTable
 * column. When AlarmDataTable has a fourth row, that row gives each channel's precision code,
 * which ReportConstants.GetPrecision turns into the format string for all three values.
 */
using System;
using System.Windows.Forms;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    class MKTReport_PDF_Format_3 : MKTReport
    {
        /// <summary>
        /// Margins are computed from the page size in effect before the switch to A4, and the title
        /// lines it writes in combined mode must precede the table.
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

            // Returns before any output when there is no MKT data.
            if (MKTDataTable == null)
            {
                ReportLogger.Write("MKTReport_PDF_Format_3 @ Generate() return --> MKTDataTable == null ");
                return;
            }
            try
            {
                ReportLogger.Write("MKTReport_PDF_Format_3 @ Generate() ------------------------ ");
            SetMargins(document);
            
                // This empty, unnumbered chapter holds standalone output, and adding a Chapter
                // starts a new page in iText.
                Chapter chapterLogs = new Chapter("", 1);
                chapterLogs.NumberDepth = 0;
                iTextSharp.text.Section sectionLogs = chapterLogs.AddSection("", 0);

                int col = 3;
                PdfPTable reportTable = new PdfPTable(col);
                reportTable.WidthPercentage = 65;
                reportTable.HorizontalAlignment = Element.ALIGN_CENTER;
                reportTable.SpacingBefore = 3; //3f;
                // Marks the first row, Parameter, Value, Unit, as a header that PdfPTable repeats
                // at the top of each page when the table breaks.
                reportTable.HeaderRows = 1;

                PdfPTable headerTable = new PdfPTable(col);
                headerTable.WidthPercentage = 65;
                headerTable.HorizontalAlignment = Element.ALIGN_CENTER;

                ReportFormat.createCell(reportTable, "Parameter", true, ReportConstants.DATA_TABLE_HEADER_FONT, BaseColor.Gray, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);
                ReportFormat.createCell(reportTable, "Value", true, ReportConstants.DATA_TABLE_HEADER_FONT, BaseColor.Gray, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);
                ReportFormat.createCell(reportTable, "Unit", true, ReportConstants.DATA_TABLE_HEADER_FONT, BaseColor.Gray, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);

                ReportFormat.createCell(reportTable, "Activation Energy", false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);
                ReportFormat.createCell(reportTable, "" + ReportInputs.ActivityEnergy, false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);
                ReportFormat.createCell(reportTable, "kJ/mol", false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);

                string MKTDegC;
                string MKTDegF;
                string MKTDegK;

                for (int i = 0; i < MKTDataTable.Columns.Count; i++)
                {

                    // Name and unit are the first and second line-break-separated parts of the
                    // caption. A caption with no line break throws on index 1, and the exception,
                    // logged below, ends the table early.
                    string channelName = MKTDataTable.Columns[i].Caption.Split("\n".ToCharArray())[0];
                    string channelUnit = MKTDataTable.Columns[i].Caption.Split("\n".ToCharArray())[1];
                    double MKT = calculateMKT(i);
                    // These defaults use F format with the culture's default decimal digits; F is
                    // C times 1.8 plus 32, so 25.00 becomes 77.00.
                    MKTDegC = string.Format("{0:F}", MKT);
                    MKTDegF = string.Format("{0:F}", (MKT * 1.8) + 32);
                    // Kelvin adds 273.15, so 25.00 C gives 298.15.
                    MKTDegK = string.Format("{0:F}", (MKT + 273.15));

                    // Only a table with more than three rows has row index 3. Its column i must
                    // parse as an integer, otherwise int.Parse throws and the report stops at this
                    // channel.
                    if(AlarmDataTable.Rows.Count > 3)
                    {
                       // The string GetPrecision returns is used as the composite format, so it
                       // must contain a {0} placeholder; the same code is applied to C, F and K.
                       MKTDegC = string.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][i].ToString())), MKT);
                       MKTDegF = string.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][i].ToString())), (MKT * 1.8) + 32);
                       MKTDegK = string.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][i].ToString())), (MKT + 273.15)); 
                    }

                    ReportFormat.createCell(reportTable, channelName, true, ReportConstants.TABLE_HEADER_FONT, BaseColor.LightGray, Element.ALIGN_LEFT, 1, 5, -1);
                    // The blank middle cell keeps the heading row three cells wide.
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
                // Combined reports add the table inline after the title, while standalone ones
                // nest it in the chapter.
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
                // Errors inside the try are logged and not rethrown, and content added before the
                // failure stays in the document.
                ReportLogger.Write("MKTReport_PDF_Format_3 @ Generate() Exception : " + ex.ToString());
            }

        }

        internal override string Generate()
        {
            // The string overload is not supported for this format.
            throw new NotSupportedException();
        }
    }
    
}
