/*
 * Builds running page headers and footers for a PDF report with iTextSharp's older HeaderFooter
 * API and stores them in Document.Header and Document.Footer. SetHeader and SetFooter first save
 * the passed Document in a field and then call one private builder chosen by HeaderType or by the
 * two footer flags. The builders take no arguments and write through that field, so they rely on
 * one of the setters having run first. Header builders place the report title, with an optional
 * stage note, in a table together with either rule rows, up to eight header entries, or a logo
 * beside the area name and the start and end dates. Each builder catches and logs its own
 * exceptions, so a failure before the final assignment leaves the document's existing header or
 * footer unchanged.
 */
using System;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Globalization;
using iTextSharp.text.pdf.draw;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Members used here but not declared, such as HeaderType, StageNote, ReportName, lstHeader,
    /// Header, Footer, BatchInfo, ReportInputs and the footer flags, come from Header_Footer. The
    /// two overrides below are the only entry points into this class.
    /// </summary>
    internal class HeaderFooter_PDF_Format_4 : Header_Footer
    {
        /// <summary>
        /// Shared by all builders as their output target; it is null until SetHeader or SetFooter
        /// assigns it, and each later call to either setter replaces it.
        /// </summary>
        private Document document = null;

        internal override void SetHeader(Document document)
        {
            // Saved before dispatch because the builders get no parameter and assign
            // document.Header through this field.
            this.document = document;
            // Only BLANK, CUSTOM and IMAGE set a header; any other header type leaves the document
            // header as it was.
            if (HeaderType == ReportConstants.HeaderType.BLANK)
                BlankPageHeader();
            if (HeaderType == ReportConstants.HeaderType.CUSTOM)
                CustomPageHeader();
            if (HeaderType == ReportConstants.HeaderType.IMAGE)
                ImagePageHeader();
        }

        internal override void SetFooter(Document document)
        {
            // Saved for the same reason as in SetHeader; the footer builders set document.Footer
            // through this field.
            this.document = document;
            // A fixed footer wins over the report info footer when both flags are set; with
            // neither, the custom footer text is used.
            if (IsFixedFooter)
                FixedPageFooter();
            else if (IsFixedPageFooterWithReportInfo)
                FixedPageFooterWithReportInfo();
            else
                CustomPageFooter();
        }

        /// <summary>
        /// BlankPageHeader
        /// </summary>
        private void BlankPageHeader()
        {
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_4 @ BlankPageHeader() ------------------------ ");
                // Created with a zero-size Helvetica font to act only as a container; it is
                // cleared and then holds just the table.
                Phrase pHeaderText = new Phrase("", FontFactory.GetFont(BaseFont.HELVETICA, 0, 0));
                // Two full-width rows: the title with a top rule and a blank row carrying the
                // bottom rule.
                Table headerTable = new Table(4, 2);
                // Asks the old Table layout to keep the table on one page instead of splitting it,
                // and to fill any missing cells with empty ones.
                headerTable.TableFitsPage = true;
                headerTable.AutoFillEmptyCells = true;
                // For this Table type, Width is a percentage of the available page width.
                headerTable.Width = 98; 
                headerTable.Border = Rectangle.NO_BORDER;

                Cell headerCell = new Cell();
                Chunk title = null;
                Anchor anchor = null;

                // "Default", null and empty all mean no stage, so the title shows the report name
                // alone; otherwise it reads "Stage : note (name)".
                if (StageNote == "Default" || (StageNote == null || StageNote == ""))
                {
                    // The plain title is the report name alone, e.g. "Sales" stays "Sales"; with a
                    // StageNote of "QA" the else branch gives "Stage : QA (Sales)".
                    title = new Chunk(ReportName, ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchor = new Anchor(title);
                    anchor.Name = ReportName;
                }
                else
                {
                    title = new Chunk("Stage : " + StageNote + " (" + ReportName + ")", ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchor = new Anchor(title);
                    anchor.Name = ReportName + " - " + StageNote;
                }
                headerCell = new Cell(title);
                headerCell.HorizontalAlignment = Element.ALIGN_CENTER;
                headerCell.Leading = 18f;
                headerCell.Border = Rectangle.TOP_BORDER;
                headerCell.BorderColorTop = iTextSharp.text.BaseColor.Black; 
                headerCell.BorderWidthTop = 0.5f; 
                // Spanning all four columns makes the title one full-width row, so its top rule
                // runs across the whole header.
                headerCell.Colspan = 4;
                headerCell.VerticalAlignment = Element.ALIGN_TOP;
                headerTable.AddCell(headerCell);

                // A single space gives the second row content, so the row takes up height and its
                // bottom rule is drawn below the title.
                headerCell = new Cell(new Chunk(" "));
                headerCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                headerCell.Leading = 15f;
                headerCell.Colspan = 4;
                headerCell.Border = Rectangle.BOTTOM_BORDER;
                headerCell.BorderColorBottom = iTextSharp.text.BaseColor.Black;
                headerCell.BorderWidthBottom = 0.5f; 
                headerTable.AddCell(headerCell);

                // Removes the empty-string content the phrase was created with, so the header
                // holds only the table.
                pHeaderText.Clear();
                pHeaderText.Add(headerTable);
                // The false argument builds a header without an automatic page number.
                HeaderFooter pageHeader = new HeaderFooter(pHeaderText, false);
                // The table draws its own rules, so the header's own top and bottom borders are
                // turned off.
                pageHeader.DisableBorderSide(Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER);
                document.Header = pageHeader;
            }
            catch (Exception ex)
            {
                // Only logged; document.Header is not touched when an exception occurs before the
                // assignment.
                ReportLogger.Write("HeaderFooter_PDF_Format_4 @ BlankPageHeader() Exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// CustomPageHeader
        /// </summary>
        private void CustomPageHeader()
        {
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_4 @ CustomPageHeader() ------------------------ ");
                string pStartTime = this.ReportInputs.ReportStartTime.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                string pEndTime = this.ReportInputs.ReportEndTime.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);

                Phrase pHeaderText = new Phrase("", FontFactory.GetFont(BaseFont.HELVETICA, 0, 0));
                // Unlike BlankPageHeader, this uses PdfPTable, where WidthPercentage sets the
                // width as a share of the page.
                PdfPTable headerTable = new PdfPTable(4);
                headerTable.WidthPercentage = 98;
                headerTable.HorizontalAlignment = Element.ALIGN_CENTER;
                // The title row is marked as the header row of this table.
                headerTable.HeaderRows = 1;

                

                PdfPCell headerCell = new PdfPCell();
                Chunk chnkTitle = null;
                Anchor anchor = null;

                if (StageNote == "Default" || (StageNote == null || StageNote == ""))
                {
                    chnkTitle = new Chunk(ReportName, ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchor = new Anchor(chnkTitle);
                    anchor.Name = ReportName;
                }
                else
                {
                    chnkTitle = new Chunk("Stage : " + StageNote + " (" + ReportName + ")", ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchor = new Anchor(chnkTitle);
                    anchor.Name = ReportName + " - " + StageNote;
                }
                // The title cell spans all four columns so it forms the first row by itself, ahead
                // of the grid of header entries.
                headerCell = new PdfPCell(new Phrase(chnkTitle));
                headerCell.HorizontalAlignment = Element.ALIGN_CENTER;
                headerCell.Border = Rectangle.NO_BORDER;
                headerCell.Colspan = 4;
                headerCell.VerticalAlignment = Element.ALIGN_TOP;
                headerCell.BorderColorTop = iTextSharp.text.BaseColor.Black; 
                headerCell.BorderWidthTop = 1.0f; 
                headerCell.PaddingTop = 5f;
                headerTable.AddCell(headerCell);

                // At most the first 8 header entries are read, so the info block never exceeds two
                // rows of four columns; skipped entries still count against the 8.
                int intloop = lstHeader.Count >= 8 ? 8 : lstHeader.Count;
                // ii counts the cells actually added, while i counts the entries read; e.g. 3
                // entries with none skipped give ii = 3, and the padding loop then adds 5 blanks.
                // An empty lstHeader gives intloop = 0 and eight blank cells.
                int ii = 0;
                for (int i = 0; i < intloop; i++)
                {
                    // Load Number, Std. Load Pattern and Protocol are left out of the page header;
                    // they take no slot in ii.
                    if (lstHeader[i].Name() == ("Load Number") || lstHeader[i].Name() == ("Std. Load Pattern") || lstHeader[i].Name() == ("Protocol"))
                        continue;

                    // A hidden entry still fills its cell with a blank, so the entries after it
                    // keep their grid positions.
                    if (lstHeader[i].Visible())
                        chnkTitle = new Chunk(lstHeader[i].Name() + " : " + lstHeader[i].Value(), ReportConstants.PAGE_HEADER_TEXT_FONT);
                    else
                        chnkTitle = new Chunk(" ", ReportConstants.PAGE_HEADER_TEXT_FONT);

                    // Cells have no colspan, so they fill the four columns left to right, four
                    // entries to a row.
                    headerCell = new PdfPCell(new Phrase(chnkTitle));
                    headerCell.HorizontalAlignment = Element.ALIGN_MIDDLE;
                    headerCell.Border = Rectangle.NO_BORDER;
                    headerCell.PaddingTop = 5f;
                    headerTable.AddCell(headerCell);
                    ii = ii + 1;
                }
                // Pads with blank cells up to 8, so the 4-column table always gets whole rows;
                // e.g. 8 entries with 2 skipped give ii = 6 and 2 blanks are added.
                for (int i = ii; i < 8; i++)
                {
                    chnkTitle = new Chunk(" ", ReportConstants.PAGE_HEADER_TEXT_FONT);
                    headerCell = new PdfPCell(new Phrase(chnkTitle));
                    headerCell.HorizontalAlignment = Element.ALIGN_MIDDLE;
                    headerCell.Border = Rectangle.NO_BORDER;
                    headerCell.PaddingTop = 5f;
                    headerTable.AddCell(headerCell);
                }
                
                // Closing full-width row that ends the table after the two rows of header entries.
                headerCell = new PdfPCell(new Phrase(new Chunk(" ")));
                headerCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                headerCell.Colspan = 4;
                headerCell.Border = Rectangle.NO_BORDER;
                headerCell.BorderColorTop = iTextSharp.text.BaseColor.Black; 
                headerCell.BorderWidthTop = 1.0f; 
                headerCell.PaddingTop = 5f;
                headerTable.AddCell(headerCell);

                pHeaderText.Clear();
                pHeaderText.Add(headerTable);
                // No page number is added, and the header's own top and bottom borders are turned
                // off just below because the table handles the layout.
                HeaderFooter pageHeader = new HeaderFooter(pHeaderText, false);
                pageHeader.DisableBorderSide(Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER);
                pageHeader.Alignment = Element.ALIGN_CENTER;
                document.Header = pageHeader;
                
            }
            catch (Exception ex)
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_4 @ CustomPageHeader() Exception : " + ex.ToString());
            }          
        }

        /// <summary>
        /// FixedPageHeader
        /// </summary>
        private void FixedPageHeader()
        {
            // Builds the same title-and-blank-row layout as BlankPageHeader with a PdfPTable, but
            // leaves the rule to the header's own bottom border rather than to cell borders.
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_4 @ FixedPageHeader() ------------------------ ");
                Phrase pHeaderText = new Phrase("", FontFactory.GetFont(BaseFont.HELVETICA, 0, 0));
                PdfPTable headerTable = new PdfPTable(4);
                headerTable.WidthPercentage = 98;
                headerTable.HorizontalAlignment = Element.ALIGN_CENTER;
                headerTable.HeaderRows = 1;

                PdfPCell headerCell = new PdfPCell();
                Chunk title = null;
                Anchor anchor = null;

                if (StageNote == "Default" || (StageNote == null || StageNote == ""))
                {
                    title = new Chunk(ReportName, ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchor = new Anchor(title);
                    anchor.Name = ReportName;
                }
                else
                {
                    title = new Chunk("Stage : " + StageNote + " (" + ReportName + ")", ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchor = new Anchor(title);
                    anchor.Name = ReportName + " - " + StageNote;
                }
                headerCell = new PdfPCell(new Phrase(title));
                headerCell.HorizontalAlignment = Element.ALIGN_CENTER;
                headerCell.Border = Rectangle.NO_BORDER;
                headerCell.BorderColorTop = iTextSharp.text.BaseColor.Black;
                headerCell.BorderWidthTop = 1f; 
                headerCell.Colspan = 4;
                headerCell.VerticalAlignment = Element.ALIGN_TOP;
                headerTable.AddCell(headerCell);

                // A blank full-width row after the title adds space above the header's bottom
                // border.
                headerCell = new PdfPCell(new Phrase(new Chunk(" ")));
                headerCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                headerCell.Colspan = 4;
                headerCell.Border = Rectangle.NO_BORDER;
                headerCell.BorderColorTop = iTextSharp.text.BaseColor.Black;
                headerCell.BorderWidthTop = 1f; 
                headerTable.AddCell(headerCell);

                pHeaderText.Clear();
                pHeaderText.Add(headerTable);
                HeaderFooter pageHeader = new HeaderFooter(pHeaderText, false);
                // Setting Border to BOTTOM_BORDER alone keeps only a rule under the whole header.
                pageHeader.Border = Rectangle.BOTTOM_BORDER;
                pageHeader.Alignment = Element.ALIGN_CENTER;
                document.Header = pageHeader;             
            }
            catch (Exception ex)
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_4 @ FixedPageHeader() Exception : " + ex.ToString());
            }
            
        }

        /// <summary>
        /// ImagePageHeader
        /// </summary>
        private void ImagePageHeader()
        {
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_4 @ ImagePageHeader() ------------------------ ");
                string pStartTime = this.ReportInputs.ReportStartTime.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                string pEndTime = this.ReportInputs.ReportEndTime.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);

                // Filled step by step: first the logo and date table, then the title, so the title
                // is printed below the table.
                Phrase pHeaderText = new Phrase();
                // A failure anywhere in this block drops the table, yet the title is still added
                // and the header is still set.
                try
                {
                    iTextSharp.text.Image headerLogo = null;
                    // A failure loading or scaling the image is ignored. If loading fails,
                    // headerLogo stays null and a blank cell takes its place; if only the scaling
                    // fails, the logo is used at its natural size.
                    try
                    {
                        headerLogo = iTextSharp.text.Image.GetInstance(Header);
                        float width = headerLogo.Width;
                        float height = headerLogo.Height;
                        headerLogo.Alignment = Element.ALIGN_MIDDLE;
                        // Fits the logo inside a 264 x 50 box by taking the smaller of the two
                        // ratios; e.g. a 528 x 50 image gives 0.5 and 1.0, so it is scaled to 50
                        // percent.
                        float pic_perfect_ratio = 264 / width;
                        // A tall image such as 100 x 200 gives 2.64 and 0.25, so the height limit
                        // wins and it is scaled to 25 percent, 25 x 50.
                        float tbl_perfect_ratio = 50f / height;
                        float ratio;
                        if (tbl_perfect_ratio >= pic_perfect_ratio)
                            ratio = pic_perfect_ratio;
                        else
                            ratio = tbl_perfect_ratio;
                        //Pic Settings
                        float picWidth = width * ratio;
                        float picHeight = height * ratio;

                        //Change the size of the image using scale percentage.
                        headerLogo.ScalePercent(ratio * 100f);
                    }
                    catch (Exception)
                    {
                    }

                    // Two columns by three rows: the text lines go in the left column and the logo
                    // goes in the right.
                    Table headerTable = new Table(2, 3);
                    headerTable.TableFitsPage = true;
                    headerTable.AutoFillEmptyCells = true;
                    headerTable.Width = 98;
                    headerTable.Border = Rectangle.NO_BORDER; //LAfter25Dec2012OR5-25Dec2012,TABLE BORDER NOT VISIBLE IN PDF FILE.

                    // The area name shown is BatchInfo.BatchName, placed in the first row of the
                    // left column.
                    Cell headerCell = new Cell(new Chunk("Area Name : " + BatchInfo.BatchName, ReportConstants.PAGE_HEADER_TEXT_FONT));
                    headerCell.Border = Rectangle.NO_BORDER; //LAfter25Dec2012OR5-25Dec2012,TABLE BORDER NOT VISIBLE IN PDF FILE.
                    headerTable.AddCell(headerCell);

                    // The Chunk offsets of 0, 0 place the image without shifting it from the text
                    // baseline.
                    if (headerLogo != null)
                        headerCell = new Cell(new Chunk(headerLogo, 0, 0));
                    else
                        headerCell = new Cell(new Chunk(" "));
                    headerCell.Border = Rectangle.NO_BORDER; //LAfter25Dec2012OR5-25Dec2012,TABLE BORDER NOT VISIBLE IN PDF FILE.
                    // The logo cell spans all three rows of the right column while area, start and
                    // end date fill the left column in that order, so the AddCell order must stay
                    // as it is.
                    headerCell.Rowspan = 3;
                    headerCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    headerCell.VerticalAlignment = Element.ALIGN_TOP;
                    headerTable.AddCell(headerCell);

                    // Placed after the logo cell, so it fills the second row of the left column
                    // while the logo's rowspan covers the right column.
                    headerCell = new Cell(new Chunk("Start Date : " + pStartTime, ReportConstants.PAGE_HEADER_TEXT_FONT));
                    headerCell.Border = Rectangle.NO_BORDER; //LAfter25Dec2012OR5-25Dec2012,TABLE BORDER NOT VISIBLE IN PDF FILE.
                    headerTable.AddCell(headerCell);

                    headerCell = new Cell(new Chunk("End Date : " + pEndTime, ReportConstants.PAGE_HEADER_TEXT_FONT));
                    headerCell.Border = Rectangle.NO_BORDER; //LAfter25Dec2012OR5-25Dec2012,TABLE BORDER NOT VISIBLE IN PDF FILE.
                    headerTable.AddCell(headerCell);

                    // Added ahead of the title, so the title is printed under the table.
                    pHeaderText.Add(headerTable);
                }
                catch (Exception)
                {
                }

                Chunk title = null;
                iTextSharp.text.Anchor anchor = null;

                if (StageNote == "Default" || (StageNote == null || StageNote == ""))
                {
                    // An empty report name is replaced with a single space before it is used in
                    // the title chunk and anchor name.
                    if (ReportName == null || ReportName == "")
                        ReportName = " ";

                    title = new Chunk(ReportName, ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchor = new Anchor(title);
                    anchor.Name = ReportName;
                }
                else
                {
                    title = new Chunk("Stage : " + StageNote + " (" + ReportName + ")", ReportConstants.PAGE_HEADER_TITLE_FONT);
                    anchor = new Anchor(title);
                    anchor.Name = ReportName + " - " + StageNote;
                }

                // The whole phrase, table then title, becomes the header with no page number and a
                // rule along its bottom edge.
                pHeaderText.Add(title);
                HeaderFooter pageHeader = new HeaderFooter(pHeaderText, false);
                pageHeader.Border = Rectangle.BOTTOM_BORDER;
                pageHeader.Alignment = Element.ALIGN_CENTER;
                document.Header = pageHeader;
            }
            catch (Exception ex)
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_4 @ ImagePageHeader() Exception : " + ex.ToString());
            }
        }

        //Footer Methods..
        /// <summary>
        /// FixedPageFooter
        /// </summary>
        private void FixedPageFooter()
        {
            // The footer is one line of three labels, each followed by blank space for a
            // signature, and it is repeated on every page.
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_4 @ FixedPageFooter() ------------------------ ");
                // The leading spaces in each label set the gap that separates it from the blank
                // area before it.
                Chunk checkedBy = new Chunk("    Checked By : ", ReportConstants.PAGE_FOOTER_FONT);
                // White lines drawn under the labels are invisible, leaving 75 percent-wide blank
                // space after each label for a signature.
                VerticalPositionMark stampCheckedBy = new LineSeparator(0f, 75f, iTextSharp.text.BaseColor.White, Element.ALIGN_LEFT, -5f);
                Chunk chkCheckedBySeparator = new Chunk(stampCheckedBy);

                Chunk reviewedBy = new Chunk("    Reviewed By : ", ReportConstants.PAGE_FOOTER_FONT);
                VerticalPositionMark stampReviewedBy = new LineSeparator(0f, 75f, iTextSharp.text.BaseColor.White, Element.ALIGN_LEFT, -5f);
                Chunk chkReviewedBySeparator = new Chunk(stampReviewedBy);

                Chunk approvedBy = new Chunk("    Approved by : ", ReportConstants.PAGE_FOOTER_FONT);
                VerticalPositionMark stampAApprovedBy = new LineSeparator(0f, 75f, iTextSharp.text.BaseColor.White, Element.ALIGN_LEFT, -5f);
                Chunk chkApprovedBySeparator = new Chunk(stampAApprovedBy);

                // The labels and separators are held in a phrase, which sits in a paragraph nested
                // inside pPara; HeaderFooter accepts the Paragraph because it derives from Phrase.
                Paragraph pPara = new Paragraph();
                Phrase footerPhrase = new Phrase();
                Paragraph footerParagraph = new Paragraph();
                footerPhrase.Add(checkedBy);
                footerPhrase.Add(chkCheckedBySeparator);
                footerPhrase.Add(reviewedBy);
                footerPhrase.Add(chkReviewedBySeparator);
                footerPhrase.Add(approvedBy);
                footerPhrase.Add(chkApprovedBySeparator);
                footerParagraph.Add(footerPhrase);
                pPara.Add(footerParagraph);

                // The false argument keeps the page number out of the signature line.
                document.Footer = new HeaderFooter(pPara, false);
            }
            catch (Exception ex)
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_4 @ FixedPageFooter() Exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// Sets a footer made only of empty lines, which keeps space free at the bottom of each
        /// page.
        /// </summary>
        private void FixedPageFooterWithReportInfo()
        {
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_4 @ FixedPageFooterWithReportInfo() ------------------------ ");
                // The footer font is given here so the blank lines below take their height from
                // it.
                Phrase pHeaderText = new Phrase("", ReportConstants.PAGE_FOOTER_FONT);
                // Three blank lines reserve footer height only; no text is printed.
                pHeaderText.Add(new Chunk("\n\n\n", pHeaderText.Font));
                // The false argument adds no page number, so the footer stays fully blank.
                document.Footer = new HeaderFooter(pHeaderText, false);
            }
            catch (Exception ex)
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_4 @ FixedPageFooterWithReportInfo() Exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// CustomPageFooter
        /// </summary>
        private void CustomPageFooter()
        {
            // Prints the inherited Footer text in the footer font as the footer of every page.
            try
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_4 @ CustomPageFooter() ------------------------ ");
                Phrase pHeaderText = new Phrase("", ReportConstants.PAGE_FOOTER_FONT);
                // The chunk is given the phrase's own font, so the custom text matches the footer
                // font.
                pHeaderText.Add(new Chunk(this.Footer, pHeaderText.Font));
                // Trailing line breaks add space below the custom footer text.
                pHeaderText.Add(new Chunk("\n\n", pHeaderText.Font));
                // The false argument adds no page number after the custom text.
                document.Footer = new HeaderFooter(pHeaderText, false);
            }
            catch (Exception ex)
            {
                ReportLogger.Write("HeaderFooter_PDF_Format_4 @ CustomPageFooter() Exception : " + ex.ToString());
            }
        }
    }
}
