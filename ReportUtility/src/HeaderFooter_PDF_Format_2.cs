/*
 * Builds the page header and footer that iTextSharp draws on each page of a PDF report. SetHeader
 * and SetFooter store the target Document in a field, then call one private builder chosen from
 * HeaderType or from the footer flags. Each builder assembles a Phrase, wraps it in a HeaderFooter
 * without page numbering, and assigns it to Document.Header or Document.Footer. The builders read
 * the document field, so they depend on one of the two public methods having set it first. Each
 * builder catches and logs its own exceptions, so a failure before the assignment leaves the
 * earlier header or footer in place and the report carries on.
 */
using System;

using System.Linq;

using System.Windows.Forms;
using System.Drawing;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    class HeaderFooter_PDF_Format_2 : Header_Footer
    {
        /// <summary>
        /// Target document shared by the builders; it is assigned on each SetHeader or SetFooter
        /// call and read by whichever builder that call selects.
        /// </summary>
        private iTextSharp.text.Document document;

        #region Public Override Methods

        internal override void SetHeader(iTextSharp.text.Document document)
        {
            // A null StageNote means no header is built, and the document field is not updated on
            // this path.
            if (this.StageNote == null) { return; }

            this.document = document;
            // The three checks are independent, but HeaderType can equal only one of these values,
            // so at most one builder runs; any other value leaves the header unchanged.
            if (HeaderType == ReportConstants.HeaderType.BLANK) { BlankPageHeader(); }
            if (HeaderType == ReportConstants.HeaderType.CUSTOM) { CustomPageHeader(); }
            if (HeaderType == ReportConstants.HeaderType.IMAGE) { ImagePageHeader(); }

        }
        internal override void SetFooter(iTextSharp.text.Document document)
        {
            this.document = document;
            // Footer choice works by priority: IsFixedFooter wins even when
            // IsFixedPageFooterWithReportInfo is also true, and the custom footer is the fallback
            // when neither flag is set.
            if (this.IsFixedFooter) { FixedPageFooter(); }
            else if (this.IsFixedPageFooterWithReportInfo) { FixedPageFooterWithReportInfo(); }
            else { CustomPageFooter(); }
        }

        #endregion

        #region Header
        /// <summary>
        /// Title-only header: a four-column table holding one title row and one empty row, both
        /// spanning all four columns and each carrying a 1-point black rule on top.
        /// </summary>
        private void BlankPageHeader()
        {
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_2 @ BlankPageHeader() ------------------------ ");

                // The phrase starts with empty text at size zero; it is cleared below and ends up
                // holding only the table, so this font never shows.
                iTextSharp.text.Phrase phHeader = new iTextSharp.text.Phrase("", iTextSharp.text.FontFactory.GetFont("Helvetica", 0.0f, 0));

                // Four equal columns across 100 percent of the width between the page margins;
                // both rows here span all four.
                iTextSharp.text.pdf.PdfPTable headerTable = new iTextSharp.text.pdf.PdfPTable(4);
                headerTable.WidthPercentage = 100;
                headerTable.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                // Marks the first row, the title, as the table's header row, which iTextSharp
                // repeats if the table is split.
                headerTable.HeaderRows = 1;
                iTextSharp.text.pdf.PdfPCell variableCell = new iTextSharp.text.pdf.PdfPCell();

                iTextSharp.text.Chunk linkHeader = null;
                iTextSharp.text.Anchor anchorHeader = null;

                // Title rule: a StageNote of "Default", null or empty gives the report name alone;
                // any other note adds a stage prefix. For example, note "Heat" and name "Interval
                // Calculations" give "Stage : Heat (Interval Calculations)".
                if ((this.StageNote == "Default" || this.StageNote == null) || this.StageNote == "")
                {
                    linkHeader = new iTextSharp.text.Chunk(ReportName, ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchorHeader = new iTextSharp.text.Anchor(linkHeader);
                    anchorHeader.Name = ReportName;
                }
                else
                {
                    linkHeader = new iTextSharp.text.Chunk("Stage : " + this.StageNote + " (" + ReportName + ")", ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchorHeader = new iTextSharp.text.Anchor(linkHeader);
                    anchorHeader.Name = ReportName + " - " + StageNote;
                }

                variableCell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(linkHeader));
                variableCell.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_MIDDLE;
                // Border 0 clears every side first; setting BorderWidthTop afterwards turns the
                // top side back on, so this order leaves a single rule above the title.
                variableCell.Border = 0;
                variableCell.BorderColorTop = iTextSharp.text.BaseColor.Black;
                variableCell.BorderWidthTop = 1.0f;
                variableCell.PaddingTop = 5f;

                variableCell.Colspan = 4;
                // This centered alignment replaces the value set a few lines above, because the
                // later assignment wins.
                variableCell.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                variableCell.VerticalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_TOP;
                headerTable.AddCell(variableCell);

                // Blank spacer row across the table, giving a second rule and 5 points of padding
                // under the title.
                variableCell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(new iTextSharp.text.Chunk(" ")));
                variableCell.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_RIGHT;
                variableCell.Colspan = 4;
                variableCell.Border = 0;
                variableCell.BorderColorTop = iTextSharp.text.BaseColor.Black;
                variableCell.BorderWidthTop = 1.0f;
                variableCell.PaddingTop = 5f;
                headerTable.AddCell(variableCell);

                phHeader.Clear();
                phHeader.Add(headerTable);
                // Passing false tells iTextSharp not to append a page number to the header text.
                iTextSharp.text.HeaderFooter headerFooter = new iTextSharp.text.HeaderFooter(phHeader, false);
                // Removes the top and bottom box lines of the HeaderFooter itself, so only the
                // cell rules are drawn.
                headerFooter.DisableBorderSide(iTextSharp.text.Rectangle.TOP_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER);
                // Assigning replaces any header that was set before.
                document.Header = headerFooter;
            }
            catch (Exception ex)
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_2 @ BlankPageHeader() Exception : " + ex.ToString());
            }
        }
        /// <summary>
        /// Same title row as the blank header, then up to eight name : value items laid out as two
        /// rows of four, then the spacer row.
        /// </summary>
        private void CustomPageHeader()
        {
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_2 @ CustomPageHeader() ------------------------ ");
                // Reads the first column of the first and last batch rows as timestamps; an empty
                // table or a value not in DATE_TIME_FORMAT is skipped and the header is still
                // built.
                try
                {
                    DateTime firstRowTime = System.DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                    DateTime lastRowTime = System.DateTime.ParseExact(BatchDataTable.Rows[BatchDataTable.Rows.Count - 1][0].ToString(), ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);

                    string FirstRuntime = firstRowTime.ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);

                    string LastRuntime = null;
                    LastRuntime = lastRowTime.ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception) { }

                iTextSharp.text.Phrase phHeader = new iTextSharp.text.Phrase("", iTextSharp.text.FontFactory.GetFont("Helvetica", 0.0f, 0));

                iTextSharp.text.pdf.PdfPTable headerTable = new iTextSharp.text.pdf.PdfPTable(4);
                headerTable.WidthPercentage = 100;
                headerTable.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                headerTable.HeaderRows = 1;
                iTextSharp.text.pdf.PdfPCell variableCell = new iTextSharp.text.pdf.PdfPCell();

                iTextSharp.text.Chunk linkHeader = null;
                iTextSharp.text.Anchor anchorHeader = null;

                if ((this.StageNote == "Default" || this.StageNote == null) || this.StageNote == "")
                {
                    linkHeader = new iTextSharp.text.Chunk(ReportName, ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchorHeader = new iTextSharp.text.Anchor(linkHeader);
                    anchorHeader.Name = ReportName;
                }
                else
                {
                    linkHeader = new iTextSharp.text.Chunk("Stage : " + this.StageNote + " (" + ReportName + ")", ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchorHeader = new iTextSharp.text.Anchor(linkHeader);
                    anchorHeader.Name = ReportName + " - " + StageNote;
                }

                variableCell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(linkHeader));
                variableCell.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_MIDDLE;
                variableCell.Border = 0;
                variableCell.BorderColorTop = iTextSharp.text.BaseColor.Black;
                variableCell.BorderWidthTop = 1.0f;
                variableCell.PaddingTop = 5f;

                variableCell.Colspan = 4;
                variableCell.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                variableCell.VerticalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_TOP;
                headerTable.AddCell(variableCell);

                // At most eight items are shown; items after the eighth are dropped.
                int headerLimit = lstHeader.Count >= 8 ? 8 : lstHeader.Count;
                int i = 0;
                for (i = 0; i < headerLimit; i++)
                {
                    // A hidden item still takes its cell, filled with a blank, so the visible
                    // items keep their places in the grid.
                    if (lstHeader[i].Visible())
                        linkHeader = new iTextSharp.text.Chunk(lstHeader[i].Name() + " : " + lstHeader[i].Value(), ReportConstants.PAGE_HEADER_TEXT_FONT);
                    else
                        linkHeader = new iTextSharp.text.Chunk(" ", ReportConstants.PAGE_HEADER_TEXT_FONT);
                    variableCell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(linkHeader));
                    variableCell.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_MIDDLE;
                    variableCell.Border = 0;
                    variableCell.PaddingTop = 5f;
                    headerTable.AddCell(variableCell);
                }
                // Pads with blank cells from where the first loop stopped, so there are always
                // eight item cells and both rows are complete. Example: five items leave i at 5,
                // and this loop adds the cells for 5, 6 and 7.
                for (int j = i; j < 8; j++)
                {
                    linkHeader = new iTextSharp.text.Chunk(" ", ReportConstants.PAGE_HEADER_TEXT_FONT);
                    variableCell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(linkHeader));
                    variableCell.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_MIDDLE;
                    variableCell.Border = 0;
                    variableCell.PaddingTop = 5f;
                    headerTable.AddCell(variableCell);
                }

                variableCell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(new iTextSharp.text.Chunk(" ")));
                variableCell.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_RIGHT;
                variableCell.Colspan = 4;
                variableCell.Border = 0;
                variableCell.BorderColorTop = iTextSharp.text.BaseColor.Black;
                variableCell.BorderWidthTop = 1.0f;
                variableCell.PaddingTop = 5f;
                headerTable.AddCell(variableCell);


                phHeader.Clear();
                phHeader.Add(headerTable);
                iTextSharp.text.HeaderFooter headerFooter = new iTextSharp.text.HeaderFooter(phHeader, false);
                headerFooter.DisableBorderSide(iTextSharp.text.Rectangle.TOP_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER);
                document.Header = headerFooter;
            }
            catch (Exception ex)
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_2 @ CustomPageHeader() Exception : " + ex.ToString());
            }
        }
        /// <summary>
        /// Builds the same title and spacer rows as BlankPageHeader and assigns them through the
        /// document field.
        /// </summary>
        private void FixedPageHeader()
        {
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_2 @ FixedPageHeader() ------------------------ ");

                iTextSharp.text.Phrase phHeader = new iTextSharp.text.Phrase("", iTextSharp.text.FontFactory.GetFont("Helvetica", 0.0f, 0));

                iTextSharp.text.pdf.PdfPTable headerTable = new iTextSharp.text.pdf.PdfPTable(4);
                headerTable.WidthPercentage = 100;
                headerTable.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                headerTable.HeaderRows = 1;
                iTextSharp.text.pdf.PdfPCell variableCell = new iTextSharp.text.pdf.PdfPCell();

                iTextSharp.text.Chunk linkHeader = null;
                iTextSharp.text.Anchor anchorHeader = null;

                if ((this.StageNote == "Default" || this.StageNote == null) || this.StageNote == "")
                {
                    linkHeader = new iTextSharp.text.Chunk(ReportName, ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchorHeader = new iTextSharp.text.Anchor(linkHeader);
                    anchorHeader.Name = ReportName;
                }
                else
                {
                    linkHeader = new iTextSharp.text.Chunk("Stage : " + this.StageNote + " (" + ReportName + ")", ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchorHeader = new iTextSharp.text.Anchor(linkHeader);
                    anchorHeader.Name = ReportName + " - " + StageNote;
                }

                variableCell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(linkHeader));
                variableCell.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_MIDDLE;
                variableCell.Border = 0;
                variableCell.BorderColorTop = iTextSharp.text.BaseColor.Black;
                variableCell.BorderWidthTop = 1.0f;
                variableCell.PaddingTop = 5f;

                variableCell.Colspan = 4;
                variableCell.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                variableCell.VerticalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_TOP;
                headerTable.AddCell(variableCell);

                variableCell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(new iTextSharp.text.Chunk(" ")));
                variableCell.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_RIGHT;
                variableCell.Colspan = 4;
                variableCell.Border = 0;
                variableCell.BorderColorTop = iTextSharp.text.BaseColor.Black;
                variableCell.BorderWidthTop = 1.0f;
                variableCell.PaddingTop = 5f;
                headerTable.AddCell(variableCell);

                phHeader.Clear();
                phHeader.Add(headerTable);
                iTextSharp.text.HeaderFooter headerFooter = new iTextSharp.text.HeaderFooter(phHeader, false);
                headerFooter.DisableBorderSide(iTextSharp.text.Rectangle.TOP_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER);
                this.document.Header = headerFooter;

            }
            catch (Exception ex)
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_2 @ FixedPageHeader() Exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// Header with an image above the title: the image is loaded from Header, scaled to 65
        /// percent and centered in a one-column, full-width table.
        /// </summary>
        private void ImagePageHeader()
        {
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_2 @ ImagePageHeader() ------------------------ ");
                #region Load Image
                iTextSharp.text.Phrase headerPhrase = new iTextSharp.text.Phrase();

                // If the image cannot be loaded or placed, the exception is swallowed and the
                // header keeps only the title text.
                try
                {
                    // We retrieve the image
                    iTextSharp.text.Image jpg = iTextSharp.text.Image.GetInstance(Header);

                    // We obtain the width & height of the image.
                    float width = jpg.Width;
                    float height = jpg.Height;

                    jpg.Alignment = iTextSharp.text.Image.ALIGN_MIDDLE;
                    jpg.ScalePercent(65f);

                    iTextSharp.text.pdf.PdfPTable imageTable = new iTextSharp.text.pdf.PdfPTable(1);
                    imageTable.WidthPercentage = 100;

                    // Passing false keeps the image at its scaled size rather than fitting it to
                    // the cell.
                    iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell(jpg, false);
                    cell.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                    cell.VerticalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_TOP;
                    cell.Border = 0;
                    imageTable.AddCell(cell);

                    headerPhrase.Add(imageTable);
                }
                catch (Exception) { }

                #endregion


                #region Add Report Name
                iTextSharp.text.Chunk inkHeader = null;
                iTextSharp.text.Anchor anHeader = null;

                if ((this.StageNote == "Default" || this.StageNote == null) || this.StageNote == "")
                {
                    // The leading newline puts the title on its own line below the image table.
                    inkHeader = new iTextSharp.text.Chunk("\n" + ReportName, ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anHeader = new iTextSharp.text.Anchor(inkHeader);
                    anHeader.Name = ReportName;
                }
                else
                {
                    inkHeader = new iTextSharp.text.Chunk("\nStage : " + this.StageNote + " (" + ReportName + ")", ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anHeader = new iTextSharp.text.Anchor(inkHeader);
                    anHeader.Name = ReportName + " - " + StageNote;
                }

                // The title is added after the image, so it sits under it; if the image failed to
                // load, the phrase begins with the title.
                headerPhrase.Add(inkHeader);

                #endregion

                iTextSharp.text.HeaderFooter headerFooter = new iTextSharp.text.HeaderFooter(headerPhrase, false);
                // Unlike the table-based headers, this one keeps a bottom border under the image
                // and the title.
                headerFooter.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER;
                headerFooter.Alignment = iTextSharp.text.Element.ALIGN_CENTER;

                this.document.Header = headerFooter;
            }
            catch (Exception ex)
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_2 @ ImagePageHeader() Exception : " + ex.ToString());
            }
        }


        #endregion

        #region Footer
        /// <summary>
        /// Footer with two signature lines, one for who performed the work and one for who reviewed
        /// it, each followed by two line breaks.
        /// </summary>
        private void FixedPageFooter()
        {
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_2 @ FixedPageFooter() ------------------------ ");
                iTextSharp.text.Phrase phFooter = new iTextSharp.text.Phrase("", ReportConstants.PAGE_FOOTER_FONT);

                phFooter.Add(new iTextSharp.text.Chunk("Performed by:___________________________ Date:__________", phFooter.Font));
                phFooter.Add(new iTextSharp.text.Chunk("\n\n", phFooter.Font));
                phFooter.Add(new iTextSharp.text.Chunk("Reviewed  by:___________________________ Date:__________", phFooter.Font));
                phFooter.Add(new iTextSharp.text.Chunk("\n\n", phFooter.Font));

                document.Footer = new iTextSharp.text.HeaderFooter(phFooter, false);
            }
            catch (Exception ex)
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_2 @ FixedPageFooter() Exception : " + ex.ToString());
            }
        }
        /// <summary>
        /// Footer made only of three line breaks; it shows no text and only reserves space at the
        /// bottom of the page.
        /// </summary>
        private void FixedPageFooterWithReportInfo()
        {
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_2 @ FixedPageFooterWithReportInfo() ------------------------ ");
                iTextSharp.text.Phrase phFooter = new iTextSharp.text.Phrase("", ReportConstants.PAGE_FOOTER_FONT);

                phFooter.Add(new iTextSharp.text.Chunk("\n\n\n", phFooter.Font));

                document.Footer = new iTextSharp.text.HeaderFooter(phFooter, false);
            }
            catch (Exception ex)
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_2 @ FixedPageFooterWithReportInfo() Exception : " + ex.ToString());
            }
            
        }

        /// <summary>
        /// Footer showing the Footer text in the footer font, followed by two line breaks of
        /// spacing.
        /// </summary>
        private void CustomPageFooter()
        {
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_2 @ CustomPageFooter() ------------------------ ");
                iTextSharp.text.Phrase phFooter = new iTextSharp.text.Phrase("", ReportConstants.PAGE_FOOTER_FONT);

                phFooter.Add(new iTextSharp.text.Chunk(Footer, phFooter.Font));
                phFooter.Add(new iTextSharp.text.Chunk("\n\n", phFooter.Font));

                document.Footer = new iTextSharp.text.HeaderFooter(phFooter, false);

            }
            catch (Exception ex)
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_2 @ CustomPageFooter() Exception : " + ex.ToString());
            }
        }


        #endregion

    }
}
