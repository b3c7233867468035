/*
 * Renders the acknowledged-alarm data as a PDF table that mirrors AcknowledgeAlarmDataTable column
 * for column: captions form the repeated header row, and each data row becomes a row of text
 * cells. SetMargins picks landscape A4 when there are more columns than
 * ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT and portrait otherwise, and adds a centered title
 * for combined reports. Generate then builds the table and places it in the document directly or
 * inside an unnumbered chapter. Errors are logged and the table is dropped.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    class AlarmReport_PDF_Format_4 : AlarmReport 
    {
        private void SetMargins(Document document)
        {
            // Writes a shared static, so this value stays in effect for whatever reads
            // MAXIMUM_CHANNELS_FOR_PAGE afterwards.
            ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE = 20;

            // the page pensize and alignment
            float width = document.PageSize.Width;
            float height = document.PageSize.Height;

            // Width and height are captured before the size change, so the margin fractions apply
            // to the previous dimensions. After rotation, the left and right margins still come
            // from the old width.
            if (AcknowledgeAlarmDataTable.Columns.Count > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
            {
                document.SetPageSize(PageSize.A4.Rotate());
                document.SetMargins(width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                    width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                    height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                    height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }
            else
            {
                document.SetPageSize(PageSize.A4);
                document.SetMargins(width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                    width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                    height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                    height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }
               
            if (ReportInputs.IsCombineReport)
            {
                document.Add(new Paragraph("\n"));

                Paragraph title = new Paragraph(ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                title.Alignment = Element.ALIGN_CENTER;
                document.Add(title);

                document.Add(new Paragraph("\n"));
            }
        }

        ///<exception cref="ReportUtilityException">Generic Report Exception</exception>
        internal override void Generate(Document document)
        {
            try
            {
                ReportLogger.Write("AlarmReport_PDF_Format_4 @ Generate() ------------------------ ");

                // Must run first so the combined-mode title comes before the table.
                this.SetMargins(document);

                ////////////// Always use through chapter instance
                iTextSharp.text.Chapter chapter = new iTextSharp.text.Chapter("", 1);
                chapter.NumberDepth = 0;
                iTextSharp.text.Section section = chapter.AddSection("", 0);
                /////////////////////////////////////////////////////////

                int dataRows = AcknowledgeAlarmDataTable.Rows.Count;
                int dataColumns = AcknowledgeAlarmDataTable.Columns.Count;
                PdfPTable datatable = new PdfPTable(dataColumns);

                datatable.WidthPercentage = 98;
                datatable.HorizontalAlignment = Element.ALIGN_CENTER;
                datatable.SpacingBefore = 3;
       
                  
                // The caption row written by createTableHeaders repeats on each page the table
                // spans.
                datatable.HeaderRows = 1;

                // Exactly four columns get relative widths 20:20:20:40, making the last column
                // twice as wide as each of the others; any other count keeps iTextSharp's equal
                // widths.
                if (dataColumns == 4)
                    datatable.SetWidths(new int[] { 20, 20, 20, 40 });
                
                // Column captions, not column names, become the header text.
                string[] headers = new string[dataColumns];
                
                for (int j = 0; j < dataColumns; j++)
                {
                    headers[j] = AcknowledgeAlarmDataTable.Columns[j].Caption;
                }

                this.ReportFormat.createTableHeaders(datatable, headers); 

                // An empty table still gets one body row of "-" placeholders, so the headers never
                // stand alone.
                if (dataRows > 0)
                {
                    for (int i = 0; i < dataRows; i++)
                    {
                        for (int j = 0; j < dataColumns; j++)
                        {
                            string data = AcknowledgeAlarmDataTable.Rows[i][j].ToString();
                            this.ReportFormat.createCell(datatable, data, false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 1, 5, 10);
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < dataColumns; j++)
                    {
                        this.ReportFormat.createCell(datatable, "-", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 1, 5, 10);
                    }
                }

                // Combined mode places the table right after the title; otherwise it is wrapped in
                // the unnumbered chapter.
                if (ReportInputs.IsCombineReport)
                {
                    document.Add(datatable);
                }
                else
                {
                    section.Add(datatable);
                    document.Add(chapter);
                }
            }
            catch (Exception e)
            {
                // The error is logged and swallowed, so the caller gets no signal that the table
                // is missing.
                ReportLogger.Write("AlarmReport_PDF_Format_4 @ Generate() Exception : " + e.ToString());
            }
        }

        ///<exception cref="ReportUtilityException">Generic Report Exception</exception>
        internal override System.String Generate()
        {
            // Currently we do not handle calling this method from this version code of the application. 
            // Instead we call the Generate (iTextSharp.text.Document) method to get the all reports functionality.
            throw new NotImplementedException();
        }
    }
}
