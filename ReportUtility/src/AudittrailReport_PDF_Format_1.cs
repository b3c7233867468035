/*
 * Writes AudittrailDataTable into the PDF as a table with one column per data column, captions as
 * the repeated header row, and one text cell per value. SetMargins chooses landscape or portrait
 * A4 by column count and writes a centered title for combined reports. Generate then adds the
 * table to the document directly or inside an unnumbered chapter. A null data table means nothing
 * is written, and any exception is logged and swallowed.
 */
using System;

using iTextSharp.text;
using iTextSharp.text.pdf;


namespace com.dalrodor.reportutil
{
    class AudittrailReport_PDF_Format_1 : AudittrailReport
    {
        private void SetMargins(Document document)
        {
            // the page pensize and alignment
            float width = document.PageSize.Width;
            float height = document.PageSize.Height;

            // More columns than MAXIMUM_CHANNELS_FOR_PORTRAIT switch to rotated A4 with the
            // landscape fractions. The fractions multiply the width and height read before the
            // switch.
            if (AudittrailDataTable.Columns.Count > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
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
               
            // In combined mode the title, padded by blank lines, is written before the table.
            if (ReportInputs.IsCombineReport)
            {
                document.Add(new Paragraph("\n"));

                Paragraph title = new Paragraph(ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                title.SetAlignment("CENTER");
                document.Add(title);

                document.Add(new Paragraph("\n"));
            }

        }

        ///<exception cref="ReportUtilityException">Generic Report Exception</exception>
        internal override void Generate(Document document)
        {
            // Checked before SetMargins, so a null table leaves the page size, margins and title
            // untouched.
            if(AudittrailDataTable == null) return;            

            try
            {
                ReportLogger.Write("AudittrailReport_PDF_Format_1 @ Generate() ------------------------ ");
                this.SetMargins(document);
                iTextSharp.text.Chapter chapter;
                iTextSharp.text.Section section;

                ////////////// Always use through chapter instance
                chapter = new iTextSharp.text.Chapter("", 1);
                chapter.NumberDepth = 0;
                section = chapter.AddSection("", 0);
                /////////////////////////////////////////////////////////
                

                int dataRows = AudittrailDataTable.Rows.Count;
                int dataColumns = AudittrailDataTable.Columns.Count;
                PdfPTable datatable = new PdfPTable(dataColumns);
                datatable.WidthPercentage = 98;
                datatable.HorizontalAlignment = Element.ALIGN_CENTER;
                // The first row, the caption headers, repeats on every page the table spans.
                datatable.HeaderRows = 1;

                // Enlist the headers manually 

                string[] headers = new string[dataColumns];

                for (int j = 0; j < dataColumns; j++)
                {                                       
                    headers[j] = AudittrailDataTable.Columns[j].Caption; 
                }

                this.ReportFormat.createTableHeaders(datatable, headers); 

                // With no records, one row of "-" cells is written under the headers.
                if (dataRows > 0)
                {
                    for (int i = 0; i < dataRows; i++)
                    {
                        for (int j = 0; j < dataColumns; j++)
                        {
                            string data = AudittrailDataTable.Rows[i][j].ToString();
                            iTextSharp.text.BaseColor iColor = null;

                            this.ReportFormat.createCell(datatable, data, false, ReportConstants.DATA_TABLE_TEXT_FONT, iColor, 0, 1, 5, 8);
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < dataColumns; j++)
                    {
                        this.ReportFormat.createCell(datatable, "-", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 1, 5, 8);
                    }
                }

                // Combined mode places the table straight after the title; otherwise it is wrapped
                // in the unnumbered chapter.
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
                // The error is logged and swallowed; the caller sees no failure and the table is
                // missing.
                ReportLogger.Write("AudittrailReport_PDF_Format_1 @ Generate() Exception : " + e.ToString());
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
