/*
 * Builds the page header and footer of an iTextSharp PDF report from report settings held on the
 * Header_Footer base. SetHeader and SetFooter are the entry points: each stores the Document in a
 * field and then picks one private builder, which reads that field and assigns the result to
 * document.Header or document.Footer. The text headers lay out a four-column PdfPTable that starts
 * with a full-width title row and ends with a full-width spacer row. The image header puts a
 * scaled logo above the title instead. Every builder logs on entry and logs any exception rather
 * than throwing, so a failed build leaves the document's previous header or footer in place.
 */
using iTextSharp.text.pdf;
using iTextSharp.text;
using System;
using System.Windows.Forms;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Formats headers and footers for one PDF layout; the settings it reads (HeaderType,
    /// StageNote, ReportName, lstHeader, Header, Footer and others) come from the Header_Footer
    /// base.
    /// </summary>
    class HeaderFooter_PDF_Format_1 : Header_Footer
    {
        /// <summary>
        /// Target document, set by SetHeader or SetFooter before any builder runs, because the
        /// builders take no parameter and assign to this field's Header or Footer.
        /// </summary>
        private Document document;

        /// <summary>
        /// Chooses the header builder from HeaderType: BLANK gives a title with no data fields,
        /// CUSTOM gives the title plus up to eight fields from lstHeader, and IMAGE gives a logo
        /// plus the title.
        /// </summary>
        internal override void SetHeader (Document document)
        {
            // This must be set before dispatch, since the private builders read only the field.
            this.document = document;
            // The three checks are independent ifs. If HeaderType matches none of them, no header
            // is set and the document keeps whatever header it already had.
            if (HeaderType == ReportConstants.HeaderType.BLANK)
                BlankPageHeader();
            if (HeaderType == ReportConstants.HeaderType.CUSTOM)
                CustomPageHeader();
            if (HeaderType == ReportConstants.HeaderType.IMAGE)
                ImagePageHeader();
        }

        /// <summary>
        /// Chooses the footer builder by priority: IsFixedFooter wins over
        /// IsFixedPageFooterWithReportInfo, and CustomPageFooter is the fallback when both are
        /// false.
        /// </summary>
        internal override void SetFooter (Document document)
        {
            this.document = document;
            if (IsFixedFooter)
                FixedPageFooter();
            else if (IsFixedPageFooterWithReportInfo)
                FixedPageFooterWithReportInfo();
            else
                CustomPageFooter();
        }




        /// <summary>
        /// Header holding only the report title over a blank spacer row, with no batch or field
        /// data.
        /// </summary>
        private void BlankPageHeader()
        {
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_1 @ BlankPageHeader() ------------------------ ");

                Phrase phrsHeaderPhrase = new Phrase("", iTextSharp.text.FontFactory.GetFont("Helvetica", 0, 0));
                // Four columns match the other headers, so the title and spacer cells span all of
                // them with Colspan 4.
                PdfPTable headerTable = new PdfPTable(4);
                headerTable.WidthPercentage = 100;
                headerTable.HorizontalAlignment = 1;
                // Marks the first row, the title, as a header row, so it repeats if the table is
                // split.
                headerTable.HeaderRows = 1;

                //Report Name
                PdfPCell cellBlank = new PdfPCell();
                Chunk reportName = null;
                Anchor anchorReportName = null;
                // A StageNote of null, empty or "Default" shows the plain report name. Any other
                // value wraps it, e.g. StageNote "QA" and ReportName "Assay" give "Stage : QA
                // (Assay)".
                if (StageNote == "Default" || StageNote == null || StageNote == "")
                {
                    reportName = new Chunk(ReportName, ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchorReportName = new Anchor(reportName);
                    anchorReportName.Name = ReportName;
                }
                else
                {
                    reportName = new Chunk("Stage : " + StageNote + " (" + ReportName + ")",
                        ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchorReportName = new Anchor(reportName);
                    anchorReportName.Name = ReportName + " - " + StageNote;
                }
                cellBlank = new PdfPCell(new Phrase(reportName));
                // Border is cleared before the top width and colour are set; the top settings then
                // draw a single rule above the title.
                cellBlank.Border = 0;
                cellBlank.BorderColorTop = BaseColor.Black;
                cellBlank.BorderWidthTop = 1f;
                cellBlank.Colspan = 4;
                cellBlank.PaddingTop = 5f;
                cellBlank.HorizontalAlignment = 1;
                cellBlank.VerticalAlignment = 4;
                headerTable.AddCell(cellBlank);

                // Full-width spacer row under the title with its own top rule, which separates the
                // header from the page body.
                cellBlank = new PdfPCell(new Phrase(new Chunk(" ")));
                cellBlank.HorizontalAlignment = 2;
                cellBlank.Colspan = 4;
                cellBlank.PaddingTop = 5f;
                cellBlank.Border = 0;
                cellBlank.BorderColorTop = BaseColor.Black;
                cellBlank.BorderWidthTop = 1f;
                headerTable.AddCell(cellBlank);
                // The phrase was created with an empty string, so clearing it leaves the table as
                // its only content before it is wrapped into the header.
                phrsHeaderPhrase.Clear();
                phrsHeaderPhrase.Add(headerTable);
                HeaderFooter header = new HeaderFooter(phrsHeaderPhrase, false);
                header.DisableBorderSide(Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER);
                document.Header = header;
            }
            catch (Exception ex)
            {
                // Any failure is only logged, so the document keeps its previous header.
                ReportLogger.Write("HeaderFooter_PDF_Format_1 @ BlankPageHeader() Exception : " + ex.ToString());
            }
        }






        /// <summary>
        /// Header with the title and eight batch fields in two rows of four, including start and
        /// stop times taken from the batch data.
        /// </summary>
        private void FixedPageHeader()
        {
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_1 @ FixedPageHeader() ------------------------ ");

                // Start time comes from column 0 of the first row and stop time from column 0 of
                // the last row. Both must parse exactly in DATE_TIME_FORMAT. An empty table or a
                // mismatched value throws, which the catch below logs, and no header is set.
                DateTime dStartTime = DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(),
                    ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                DateTime dStopTime = DateTime.ParseExact(BatchDataTable.Rows[BatchDataTable.Rows.Count - 1][0].ToString(),
                    ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);

                // Parsing and then formatting with the same format and invariant culture makes
                // sure each value really matches DATE_TIME_FORMAT before it is shown.
                String sStartTime = dStartTime.ToString(ReportConstants.DATE_TIME_FORMAT,
                    System.Globalization.CultureInfo.InvariantCulture);
                String sStopTime = null;
                sStopTime = dStopTime.ToString(ReportConstants.DATE_TIME_FORMAT,
                            System.Globalization.CultureInfo.InvariantCulture);

                Phrase phrsHeaderPhrase = new Phrase("", iTextSharp.text.FontFactory.GetFont("Helvetica", 0, 0));
                
                PdfPTable headerTable = new PdfPTable(4);
                headerTable.WidthPercentage = 100;
                headerTable.HorizontalAlignment = 1;
                headerTable.HeaderRows = 1;

                //Report Name
                PdfPCell cellBlank = new PdfPCell();
                Chunk reportName = null;
                Anchor anchorReportName = null;
                if (StageNote == "Default" || StageNote == null || StageNote == "")
                {
                    reportName = new Chunk(ReportName, ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchorReportName = new Anchor(reportName);
                    anchorReportName.Name = ReportName;
                }
                else
                {
                    reportName = new Chunk("Stage : " + StageNote + " (" + ReportName + ")",
                        ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchorReportName = new Anchor(reportName);
                    anchorReportName.Name = ReportName + " - " + StageNote;
                }
                cellBlank = new PdfPCell(new Phrase(reportName));
                cellBlank.Border = 0;
                cellBlank.BorderColorTop = BaseColor.Black;
                cellBlank.BorderWidthTop = 1f;
                cellBlank.Colspan = 4;
                cellBlank.PaddingTop = 5f;
                cellBlank.HorizontalAlignment = 1;
                cellBlank.VerticalAlignment = 4;
                headerTable.AddCell(cellBlank);

                //Report Time Range and other Info
                reportName = new Chunk(BatchInfo.Field1.Key + " : " + BatchInfo.Field1.Value, 
                    ReportConstants.PAGE_HEADER_TEXT_FONT);
                // Cells fill the four columns left to right, so the order Field1, Start, Field3,
                // Field5 then Field2, Stop, Field4, Field6 puts Field1/Field2, Start/Stop,
                // Field3/Field4 and Field5/Field6 in the same columns.
                cellBlank = new PdfPCell(new Phrase(reportName));
                cellBlank.HorizontalAlignment = Element.ALIGN_MIDDLE;
                cellBlank.Border = 0;
                cellBlank.PaddingTop = 5f;
                headerTable.AddCell(cellBlank);

                reportName = new Chunk("Start Time : " + sStartTime, ReportConstants.PAGE_HEADER_TEXT_FONT);
                cellBlank = new PdfPCell(new Phrase(reportName));
                cellBlank.HorizontalAlignment = Element.ALIGN_MIDDLE;
                cellBlank.Border = 0;
                cellBlank.PaddingTop = 5f;
                headerTable.AddCell(cellBlank);

                reportName = new Chunk(BatchInfo.Field3.Key + " : " + BatchInfo.Field3.Value, 
                    ReportConstants.PAGE_HEADER_TEXT_FONT);
                cellBlank = new PdfPCell(new Phrase(reportName));
                cellBlank.HorizontalAlignment = Element.ALIGN_MIDDLE;
                cellBlank.Border = 0;
                cellBlank.PaddingTop = 5f;
                headerTable.AddCell(cellBlank);

                reportName = new Chunk(BatchInfo.Field5.Key + " : " + BatchInfo.Field5.Value, 
                    ReportConstants.PAGE_HEADER_TEXT_FONT);
                cellBlank = new PdfPCell(new Phrase(reportName));
                cellBlank.HorizontalAlignment = Element.ALIGN_MIDDLE;
                cellBlank.Border = 0;
                cellBlank.PaddingTop = 5f;
                headerTable.AddCell(cellBlank);

                reportName = new Chunk(BatchInfo.Field2.Key + " : " + BatchInfo.Field2.Value, 
                    ReportConstants.PAGE_HEADER_TEXT_FONT);
                cellBlank = new PdfPCell(new Phrase(reportName));
                cellBlank.HorizontalAlignment = Element.ALIGN_MIDDLE;
                cellBlank.Border = 0;
                cellBlank.PaddingTop = 5f;
                headerTable.AddCell(cellBlank);

                reportName = new Chunk("Stop Time : " + sStopTime, ReportConstants.PAGE_HEADER_TEXT_FONT);
                cellBlank = new PdfPCell(new Phrase(reportName));
                cellBlank.HorizontalAlignment = Element.ALIGN_MIDDLE;
                cellBlank.Border = 0;
                cellBlank.PaddingTop = 5f;
                headerTable.AddCell(cellBlank);

                reportName = new Chunk(BatchInfo.Field4.Key + " : " + BatchInfo.Field4.Value, 
                    ReportConstants.PAGE_HEADER_TEXT_FONT);
                cellBlank = new PdfPCell(new Phrase(reportName));
                cellBlank.HorizontalAlignment = Element.ALIGN_MIDDLE;
                cellBlank.Border = 0;
                cellBlank.PaddingTop = 5f;
                headerTable.AddCell(cellBlank);

                reportName = new Chunk(BatchInfo.Field6.Key + " : " + BatchInfo.Field6.Value, 
                    ReportConstants.PAGE_HEADER_TEXT_FONT);
                cellBlank = new PdfPCell(new Phrase(reportName));
                cellBlank.HorizontalAlignment = Element.ALIGN_MIDDLE;
                cellBlank.Border = 0;
                cellBlank.PaddingTop = 5f;
                headerTable.AddCell(cellBlank);

                // Closing spacer row with a top rule, the same as in the other text headers.
                cellBlank = new PdfPCell(new Phrase(new Chunk(" ")));
                cellBlank.HorizontalAlignment = 2;
                cellBlank.Colspan = 4;
                cellBlank.Border = 0;
                cellBlank.PaddingTop = 5f;
                cellBlank.BorderColorTop = BaseColor.Black;
                cellBlank.BorderWidthTop = 1f;
                headerTable.AddCell(cellBlank);

                phrsHeaderPhrase.Clear();
                phrsHeaderPhrase.Add(headerTable);
                HeaderFooter header = new HeaderFooter(phrsHeaderPhrase, false);
                header.DisableBorderSide(Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER);
                document.Header = header;
            }
            catch (Exception ex)
            {
                // Failures here, including the date parsing above, leave the existing header
                // untouched.
                ReportLogger.Write("HeaderFooter_PDF_Format_1 @ FixedPageHeader() Exception : " + ex.ToString());
            }
        }


        /// <summary>
        /// Header with the title followed by exactly eight field cells taken from lstHeader, so the
        /// grid always forms two full rows of four.
        /// </summary>
        private void CustomPageHeader()
        {
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_1 @ CustomPageHeader() ------------------------ ");

                Phrase phrsHeaderPhrase = new Phrase("", iTextSharp.text.FontFactory.GetFont("Helvetica", 0, 0));
                PdfPTable headerTable = new PdfPTable(4);
                headerTable.WidthPercentage = 100;
                headerTable.HorizontalAlignment = 1;
                headerTable.HeaderRows = 1;

                //Report Name
                PdfPCell cellBlank = new PdfPCell();
                Chunk reportName = null;
                Anchor anchorReportName = null;
                if (StageNote == "Default" || StageNote == null || StageNote == "")
                {
                    reportName = new Chunk(ReportName, ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchorReportName = new Anchor(reportName);
                    anchorReportName.Name = ReportName;
                }
                else
                {
                    reportName = new Chunk("Stage : " + StageNote + " (" + ReportName + ")",
                        ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchorReportName = new Anchor(reportName);
                    anchorReportName.Name = ReportName + " - " + StageNote;
                }
                cellBlank = new PdfPCell(new Phrase(reportName));
                cellBlank.Border = 0;
                cellBlank.BorderColorTop = BaseColor.Black;
                cellBlank.BorderWidthTop = 1f;
                cellBlank.Colspan = 4;
                cellBlank.PaddingTop = 5f;
                cellBlank.HorizontalAlignment = 1;
                cellBlank.VerticalAlignment = 4;
                headerTable.AddCell(cellBlank);

                // At most the first eight entries are used. With more than eight, the rest are
                // dropped.
                int size = lstHeader.Count >= 8 ? 8 : lstHeader.Count;

                int i = 0;
                for (i = 0; i < size; i++)
                {
                    // Hidden entries and entries with an empty name still take a cell, but a blank
                    // one, so the remaining fields keep their grid positions.
                    if (lstHeader[i].Visible() && lstHeader[i].Name().Length > 0)
                        reportName = new Chunk(lstHeader[i].Name() + " : " + lstHeader[i].Value(), ReportConstants.PAGE_HEADER_TEXT_FONT);
                    else
                        reportName = new Chunk(" ", ReportConstants.PAGE_HEADER_TEXT_FONT);
                    cellBlank = new PdfPCell(new Phrase(reportName));
                    cellBlank.HorizontalAlignment = Element.ALIGN_MIDDLE;
                    cellBlank.Border = 0;
                    cellBlank.PaddingTop = 5f;
                    headerTable.AddCell(cellBlank);
                }

                // Pads with blank cells up to eight. For example, five entries leave i at 5 and
                // add three blanks, which completes the second row of four.
                for (int j = i; j < 8; j++)
                {
                    reportName = new Chunk(" ", ReportConstants.PAGE_HEADER_TEXT_FONT);
                    cellBlank = new PdfPCell(new Phrase(reportName));
                    cellBlank.HorizontalAlignment = Element.ALIGN_MIDDLE;
                    cellBlank.Border = 0;
                    cellBlank.PaddingTop = 5f;
                    headerTable.AddCell(cellBlank);
                }

                // Closing full-width spacer with a top rule under the field rows.
                cellBlank = new PdfPCell(new Phrase(new Chunk(" ")));
                cellBlank.HorizontalAlignment = 2;
                cellBlank.Colspan = 4;
                cellBlank.PaddingTop = 5f;
                cellBlank.Border = 0;
                cellBlank.BorderColorTop = BaseColor.Black;
                cellBlank.BorderWidthTop = 1f;
                headerTable.AddCell(cellBlank);

                phrsHeaderPhrase.Clear();
                phrsHeaderPhrase.Add(headerTable);
                HeaderFooter header = new HeaderFooter(phrsHeaderPhrase, false);
                header.DisableBorderSide(Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER);
                document.Header = header;
            }
            catch (Exception ex)
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_1 @ CustomPageHeader() Exception : " + ex.ToString());
            }
        }


        /// <summary>
        /// Header made of the image from Header above the report title, with a bottom border and
        /// centered alignment.
        /// </summary>
        private void ImagePageHeader()
        {
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_1 @ ImagePageHeader() ------------------------ ");
                
                //Header-Image Table - Start
                Phrase phrsHeaderImagePhrase = new Phrase();

                // Image loading and scaling are isolated here. If they fail, the exception is
                // swallowed and the header still shows the title text without a logo.
                try
                {
                    iTextSharp.text.Image headerImg = iTextSharp.text.Image.GetInstance(Header);
                    float imageWidth = headerImg.Width;
                    float imageHeight = headerImg.Height;
                    headerImg.Alignment = iTextSharp.text.Image.MIDDLE_ALIGN | iTextSharp.text.Image.TEXTWRAP;

                    // The image is only shrunk, never enlarged, and only when either dimension
                    // exceeds the HeaderImageWidth/HeaderImageHeight bounds.
                    if (imageWidth > HeaderImageWidth || imageHeight > HeaderImageHeight)
                    {
                        // Takes the smaller ratio so both dimensions fit while keeping the aspect
                        // ratio. For example, a 400x100 image with bounds 200x80 gives 0.5 and
                        // 0.8, and ScalePercent(50) yields 200x50.
                        float widthPercent = (float) HeaderImageWidth / imageWidth;
                        float heightPercent = (float) HeaderImageHeight / imageHeight;
                        float selectedPercent;
                        if (heightPercent >= widthPercent)
                            selectedPercent = widthPercent;
                        else
                            selectedPercent = heightPercent;

                        headerImg.ScalePercent(selectedPercent * 100);
                    }

                    //Logo Table
                    PdfPTable logoTable = new PdfPTable(1);
                    // A one-column, full-width table carries the logo, centered horizontally in
                    // its borderless cell.
                    logoTable.WidthPercentage = 100;

                    //Add Logo Image To Table
                    PdfPCell logoImgCell = new PdfPCell(headerImg, false);
                    logoImgCell.HorizontalAlignment = 1;
                    logoImgCell.VerticalAlignment = 4;
                    logoImgCell.Border = 0;
                    logoTable.AddCell(logoImgCell);
                    phrsHeaderImagePhrase.Add(logoTable);
                }
                catch (Exception)
                {
                }

                Chunk chkOrgName = null;
                Anchor achrOrgName = null;
                // Same stage-note rule as the text headers, but the title begins with a newline so
                // it sits on its own line below the logo table.
                if (StageNote == "Default" || StageNote == null || StageNote == "")
                {
                    chkOrgName = new Chunk("\n" + ReportName, ReportConstants.PAGE_HEADER_TITLE_FONT);
                    achrOrgName = new Anchor(chkOrgName);
                    achrOrgName.Name = ReportName;
                }
                else
                {
                    chkOrgName = new Chunk("\nStage : " + StageNote + " (" + ReportName + ")",
                        ReportConstants.PAGE_HEADER_TITLE_FONT);
                    achrOrgName = new Anchor(chkOrgName);
                    achrOrgName.Name = ReportName + " - " + StageNote;
                }

                // The title is added after the logo, so it appears beneath it in the header
                // phrase.
                phrsHeaderImagePhrase.Add(chkOrgName);

                HeaderFooter header = new HeaderFooter(phrsHeaderImagePhrase, false);
                // Only a bottom border is kept, which draws a line between the header and the page
                // body.
                header.Border = Rectangle.BOTTOM_BORDER;
                header.Alignment = Element.ALIGN_CENTER;
                document.Header = header;

                //Header-Image Table - End
            }
            catch (Exception ex)
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_1 @ ImagePageHeader() Exception : " + ex.ToString());
            }
        }



        /// <summary>
        /// Footer with two signature and date lines, each followed by blank lines. The wording
        /// depends on ReportInputs.IsAuditTrailDLLReport.
        /// </summary>
        private void FixedPageFooter()
        {
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_1 @ FixedPageFooter() ------------------------ ");

                if (ReportInputs.IsAuditTrailDLLReport)
                {
                    Phrase phrsFooter = new Phrase("", ReportConstants.PAGE_FOOTER_FONT);
                    // In this variant the signature lines are spaces, not underscores, and the
                    // labels are "Generated by" and "Checked by".
                    phrsFooter.Add(new Chunk("Generated by:                                                            Date:          ", phrsFooter.Font));
                    phrsFooter.Add(new Chunk("\n\n", phrsFooter.Font));
                    phrsFooter.Add(new Chunk("Checked by:                                                               Date:          ", phrsFooter.Font));
                    phrsFooter.Add(new Chunk("\n\n", phrsFooter.Font));
                    document.Footer = new HeaderFooter(phrsFooter, false);
                }
                else
                {
                    Phrase phrsFooter = new Phrase("", ReportConstants.PAGE_FOOTER_FONT);
                    // In the default variant the labels are "Performed by" and "Reviewed by", with
                    // underscores marking the places to sign and date.
                    phrsFooter.Add(new Chunk("Performed by:___________________________ Date:__________", phrsFooter.Font));
                    phrsFooter.Add(new Chunk("\n\n", phrsFooter.Font));
                    phrsFooter.Add(new Chunk("Reviewed  by:___________________________ Date:__________", phrsFooter.Font));
                    phrsFooter.Add(new Chunk("\n\n", phrsFooter.Font));
                    document.Footer = new HeaderFooter(phrsFooter, false);
                }
            }
            catch (Exception ex)
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_1 @ FixedPageFooter() Exception : " + ex.ToString());
            }
        }


        /// <summary>
        /// Footer with no text, only three line breaks, so it takes up footer lines without
        /// printing anything.
        /// </summary>
        private void FixedPageFooterWithReportInfo()
        {
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_1 @ FixedPageFooterWithReportInfo() ------------------------ ");

                Phrase phrsFooter = new Phrase("", ReportConstants.PAGE_FOOTER_FONT);
                phrsFooter.Add(new Chunk("\n\n\n", phrsFooter.Font));
                document.Footer = new HeaderFooter(phrsFooter, false);
            }
            catch (Exception ex)
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_1 @ FixedPageFooterWithReportInfo() Exception : " + ex.ToString());
            }
        }


        /// <summary>
        /// Footer showing the Footer string followed by two line breaks. It is used whenever
        /// neither fixed footer option is set.
        /// </summary>
        private void CustomPageFooter()
        {
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_1 @ CustomPageFooter() ------------------------ ");

                Phrase phrsFooter = new Phrase("", ReportConstants.PAGE_FOOTER_FONT);
                phrsFooter.Add(new Chunk(Footer, phrsFooter.Font));
                phrsFooter.Add(new Chunk("\n\n", phrsFooter.Font));
                // If building the footer fails, the catch only logs, and any earlier footer on the
                // document stays in place.
                document.Footer = new HeaderFooter(phrsFooter, false);
            }
            catch (Exception ex)
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_1 @ CustomPageFooter() Exception : " + ex.ToString());
            }
        }
    }
}
