/*
 * Builds the running page header and footer of a PDF report on an iTextSharp Document, picking one
 * layout from the header type and the footer flags inherited from Header_Footer. SetHeader and
 * SetFooter first store the Document in a field, then call one private builder; every builder
 * reads that field, so it must be set before any builder runs. Header builders put together a
 * report or stage title, and optionally a scaled logo and visible report-info items, in a Phrase
 * wrapped in a HeaderFooter. Each builder catches its own exceptions and logs them, so a failure
 * leaves the previous header or footer in place.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Image = iTextSharp.text.Image;
using Rectangle = iTextSharp.text.Rectangle;

namespace com.dalrodor.reportutil 
{

	class HeaderFooter_PDF_Format_3 : Header_Footer
	{
		/// <summary>
		/// Document being decorated; assigned on every SetHeader/SetFooter call and read by all the
		/// private builders.
		/// </summary>
		Document document;

		/// <summary>
		/// Stores the document, then runs the builder that matches HeaderType; a type matching none
		/// of the four values leaves document.Header unchanged.
		/// </summary>
		internal override void SetHeader(Document document)
		{
			this.document = document;
			if (this.HeaderType == ReportConstants.HeaderType.BLANK) this.BlankPageHeader();
			if (this.HeaderType == ReportConstants.HeaderType.CUSTOM) this.CustomPageHeader();
			if (this.HeaderType == ReportConstants.HeaderType.IMAGE) this.ImagePageHeader();
			if (this.HeaderType == ReportConstants.HeaderType.COMBO) this.ImageWithInfoHeader();
		}

		/// <summary>
		/// Footer choice has a fixed precedence: the signature footer wins over the report-info
		/// footer, and the custom text footer is used only when neither flag is set.
		/// </summary>
		internal override void SetFooter(Document document)
		{
			this.document = document;
			if (IsFixedFooter)
				this.FixedPageFooter();
			else if (IsFixedPageFooterWithReportInfo)
				this.FixedPageFooterWithReportInfo();
			else
				this.CustomPageFooter();
		}

		private void BlankPageHeader()
		{
			try
			{

				ReportLogger.Write("PDFReport @ ImageWithInfoHeader() ------------------------ ");

				string startTime = this.ReportInputs.ReportStartTime.ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
				string endTime = this.ReportInputs.ReportEndTime.ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);

				Phrase p = new Phrase();

                Chunk HeaderStageTitle = null;
                Anchor StageTitle = null;
                // A StageNote of "Default", null or empty gives a title of the report name alone;
                // any other value gives "Stage : note (name)".
                if (StageNote == "Default" || StageNote == null || StageNote == "")
                {
                    // An empty or null name is replaced by a single space, so the chunk always has
                    // text.
                    if (ReportName == null || ReportName == "") ReportName = " ";
                    HeaderStageTitle = new Chunk(ReportName, ReportConstants.PAGE_HEADER_TITLE_FONT);
                    StageTitle = new Anchor(HeaderStageTitle);
                    StageTitle.Name = ReportName;
                }
                else
                {
                    HeaderStageTitle = new Chunk("Stage : " + StageNote + " (" + ReportName + ")", ReportConstants.PAGE_HEADER_TITLE_FONT);
                    StageTitle = new Anchor(HeaderStageTitle);
                    StageTitle.Name = ReportName + " - " + StageNote;
                }

                p.Add(HeaderStageTitle);

				// false turns off the page number that HeaderFooter would otherwise add to the
				// phrase.
				HeaderFooter header = new HeaderFooter(p, false);

				header.Border = Rectangle.BOTTOM_BORDER;
				header.Alignment = Element.ALIGN_CENTER;

				document.Header = header;
			}
			catch (System.Exception ex)
			{
				ReportLogger.Write("PDFReport @ ImageWithInfoHeader() Exception : " + ex.ToString());
			}
		}

		private void CustomPageHeader()
		{
			try
			{



				// The phrase is only a container: it is cleared and refilled with the table before
				// use, so its font does not style the visible text.
				Phrase p = new Phrase("", FontFactory.GetFont("Helvetica", 0, 0));

				PdfPTable table = new PdfPTable(4);

				table.WidthPercentage = 100;
				table.HorizontalAlignment = Element.ALIGN_CENTER;
				// The title row is marked as the table's header row, so it repeats if the table
				// splits.
				table.HeaderRows = 1;

				PdfPCell cell = new PdfPCell();


				Chunk HeaderStageTitle = null;
                Anchor StageTitle = null;
                if (StageNote == "Default")
                {
                    HeaderStageTitle = new Chunk(ReportName, ReportConstants.PAGE_HEADER_TITLE_FONT);
                    StageTitle = new Anchor(HeaderStageTitle);
                    StageTitle.Name = ReportName;
                }
                else
                {
                    HeaderStageTitle = new Chunk("Stage : " + StageNote + " (" + ReportName + ")", ReportConstants.PAGE_HEADER_TITLE_FONT);
                    StageTitle = new Anchor(HeaderStageTitle);
                    StageTitle.Name = ReportName + " - " + StageNote;
                }

				cell = new PdfPCell(new Phrase(HeaderStageTitle));
				cell.HorizontalAlignment = Element.ALIGN_CENTER;
				cell.Border = Rectangle.NO_BORDER;
				// The title spans all four columns, so it fills the whole first row.
				cell.Colspan = 4;
				cell.VerticalAlignment = Element.ALIGN_TOP;
				cell.BorderColorTop = BaseColor.Black;
				cell.BorderWidthTop = 1f;
				cell.PaddingTop = 5;
				table.AddCell(cell);

				// Adding ReportInfo row

				List<Header> lst = lstHeader.FindAll(x => x.Visible());

				// cols is the number of info items, capped at 4; it decides how the last row of
				// items gets padded.
				int cols = 4;

				if (lst.Count > 4) cols = 4;
				else cols = lst.Count;



				// Items fill the four columns left to right, wrapping onto new rows, so for
				// example 6 items take one full row and two cells of the next.
				for (int i = 0; i < lst.Count; i++)
				{
					cell = new PdfPCell(new Phrase(lst[i].Name() + " : " + lst[i].Value(), ReportConstants.PAGE_HEADER_TEXT_FONT));
					cell.Border = 0;
					table.AddCell(cell);
				}

				// With fewer than 4 items, blank cells fill the row up to 4, and 0 items give a
				// whole blank row.
				if (cols < 4)
				{
					for (int i = lst.Count; i < 4; i++)
					{
						cell = new PdfPCell(new Phrase(" "));
						cell.Border = 0;
						table.AddCell(cell);
					}
				}
				else
				{
					// With 4 or more items, 4 - (count % 4) blanks are added: 6 items give mod 2
					// and two blanks to finish the second row, while 8 items give mod 0 and a full
					// row of four blanks.
					int mod = lst.Count % cols;
					int index = cols - mod;
					for (int i = 0; i < index; i++)
					{
						cell = new PdfPCell(new Phrase(" "));
						cell.Border = 0;
						table.AddCell(cell);
					}
				}


				// Full-width blank row closing the table below the info rows.
				cell = new PdfPCell(new Phrase(" "));
				cell.HorizontalAlignment = Element.ALIGN_RIGHT;
				cell.Colspan = 4;
				cell.Border = 0;
				cell.BorderColorTop = BaseColor.Black;
				cell.BorderWidthTop = 1f;
				cell.PaddingTop = 5;
				table.AddCell(cell);



				p.Clear();
				p.Add(table);

				HeaderFooter header = new HeaderFooter(p, false);

				// Removes the top and bottom borders of the header box so that only the table's
				// own cell settings show.
				header.DisableBorderSide(Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER);

				document.Header = header;
			}
			catch (System.Exception ex)
			{
				ReportLogger.Write("HeaderFooter_PDF_Format_3 @ ImageWithInfoHeader() Exception1: " + ex.ToString());
			}
		}

		/// <summary>
		/// Title-only table header with a blank full-width row under it; SetHeader calls none of
		/// the header types with it.
		/// </summary>
		private void FixedPageHeader()
		{
			try
			{

				ReportLogger.Write("HeaderFooter_PDF_Format_3 @ FixedPageHeader() ------------------------ ");
				Phrase p = new Phrase("", FontFactory.GetFont("Helvetica", 0, 0));

				PdfPTable table = new PdfPTable(4);

				table.WidthPercentage = 100;
				table.HorizontalAlignment = Element.ALIGN_CENTER;
				table.HeaderRows = 1;

				PdfPCell cell = new PdfPCell();

                Chunk HeaderStageTitle = null;
                Anchor StageTitle = null;
                if (StageNote == "Default" || StageNote == null || StageNote == "")
                {
                    HeaderStageTitle = new Chunk(ReportName, ReportConstants.PAGE_HEADER_TITLE_FONT);
                    StageTitle = new Anchor(HeaderStageTitle);
                    StageTitle.Name = ReportName;
                }
                else
                {
                    HeaderStageTitle = new Chunk("Stage : " + StageNote + " (" + ReportName + ")", ReportConstants.PAGE_HEADER_TITLE_FONT);
                    StageTitle = new Anchor(HeaderStageTitle);
                    StageTitle.Name = ReportName + " - " + StageNote;
                }

				cell = new PdfPCell(new Phrase(HeaderStageTitle));
				cell.HorizontalAlignment = Element.ALIGN_CENTER;
				cell.Border = Rectangle.NO_BORDER;
				cell.BorderColorTop = BaseColor.Black;
				cell.BorderWidthTop = 1f;
				cell.Colspan = 4;
				cell.VerticalAlignment = Element.ALIGN_TOP;
				table.AddCell(cell);

				// Blank full-width row that gives space between the title and the page body.
				cell = new PdfPCell(new Phrase(new Chunk(" ")));
				cell.HorizontalAlignment = Element.ALIGN_RIGHT;
				cell.Colspan = 4;
				cell.Border = 0;
				cell.BorderColorTop = BaseColor.Black;
				cell.BorderWidthTop = 1f;
				table.AddCell(cell);

				p.Clear();
				p.Add(table);

				HeaderFooter header = new HeaderFooter(p, false);

				header.DisableBorderSide(Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER);

				document.Header = header;
			}
			catch (System.Exception ex)
			{
				ReportLogger.Write("HeaderFooter_PDF_Format_3 @ FixedPageHeader() Exception : " + ex.ToString());
			}
		}

		/// <summary>
		/// Builds a header with the logo, alone in a one-column table, above the title line.
		/// </summary>
		private void ImagePageHeader()
		{
			try
			{

				ReportLogger.Write("HeaderFooter_PDF_Format_3 @ ImageWithInfoHeader() ------------------------ ");

				Phrase p = new Phrase();
				// Adding Header image
				try
				{
					Image headerImage = null;
					try
					{
						// Header is the logo source given to Image.GetInstance; if loading fails
						// the inner catch leaves headerImage null and a blank cell is used
						// instead.
						headerImage = Image.GetInstance(Header);
						float width = headerImage.Width;
						float height = headerImage.Height;
						headerImage.Alignment = Element.ALIGN_MIDDLE;

						// Scales only when the logo exceeds the HeaderImageWidth x
						// HeaderImageHeight box, and takes the smaller ratio so both sides fit: a
						// 528x50 image in a 264x50 box gives ratios 0.5 and 1, so ScalePercent(50)
						// makes it 264x25.
						if (width > HeaderImageWidth || height > HeaderImageHeight)
						{
							float widthScale = HeaderImageWidth / width;
							float heightScale = HeaderImageHeight / height;
							float scale = 0f;
							if (heightScale >= widthScale)
								scale = widthScale;
							else
								scale = heightScale;

							float scaleWidth = width * scale;
							float scaleHeight = height * scale;
							headerImage.ScalePercent(scale * 100);
						}
					}
					catch (System.Exception)
					{
					}

					// The rowspan counts every entry in lstHeader, hidden ones too, and is at
					// least 1.
					int rowspan = lstHeader.Count > 0 ? lstHeader.Count : 1;


					Table table = new Table(1);
					table.TableFitsPage = true;
					table.AutoFillEmptyCells = true;
					table.Width = 98;
					table.Border = 0;

					Cell cell = null;
					// Chunk offsets of 0,0 place the image with no shift inside its cell.
					if (headerImage != null) cell = new Cell(new Chunk(headerImage, 0, 0));
					else cell = new Cell(new Chunk(" "));

					cell.Border = 0;
					cell.Rowspan = rowspan;

					// Left and Right align the logo to that side; any other position centres it.
					if (this.HeaderLogoPosition == ReportConstants.HeaderLogoPosition.Left)
						cell.HorizontalAlignment = Element.ALIGN_LEFT;
					else if (this.HeaderLogoPosition == ReportConstants.HeaderLogoPosition.Right)
						cell.HorizontalAlignment = Element.ALIGN_RIGHT;
					else
						cell.HorizontalAlignment = Element.ALIGN_CENTER;

					cell.VerticalAlignment = Element.ALIGN_TOP;
					cell.Border = 0;
					table.AddCell(cell);

					// If building the logo table fails, the outer catch skips it and the header
					// still gets the title below.
					p.Add(table);
				}
				catch (System.Exception)
				{
				}

				Chunk HeaderStageTitle = null;
                Anchor StageTitle = null;
                if (StageNote == "Default" || StageNote == null || StageNote == "")
                {
                    if (ReportName == null || ReportName == "") ReportName = " ";
                    HeaderStageTitle = new Chunk(ReportName, ReportConstants.PAGE_HEADER_TITLE_FONT);
                    StageTitle = new Anchor(HeaderStageTitle);
                    StageTitle.Name = ReportName;
                }
                else
                {
                    HeaderStageTitle = new Chunk("Stage : " + StageNote + " (" + ReportName + ")", ReportConstants.PAGE_HEADER_TITLE_FONT);
                    StageTitle = new Anchor(HeaderStageTitle);
                    StageTitle.Name = ReportName + " - " + StageNote;
                }

				p.Add(HeaderStageTitle);

				HeaderFooter header = new HeaderFooter(p, false);

				// Only a bottom border is drawn, giving a rule under the header.
				header.Border = Rectangle.BOTTOM_BORDER;
				header.Alignment = Element.ALIGN_CENTER;

				document.Header = header;
			}
			catch (System.Exception ex)
			{
				ReportLogger.Write("HeaderFooter_PDF_Format_3 @ ImageWithInfoHeader() Exception : " + ex.ToString());
			}
		}

		private void FixedPageFooter()
		{
			try
			{

				ReportLogger.Write("HeaderFooter_PDF_Format_3 @ FixedPageFooter() ------------------------ ");

				Phrase p = new Phrase("",ReportConstants.PAGE_FOOTER_FONT);

				// Two signature lines with blank lines after each, all in the footer font.
				p.Add(new Chunk("Performed by:___________________________ Date:__________", p.Font));
				p.Add(new Chunk("\n\n", p.Font));
				p.Add(new Chunk("Reviewed  by:___________________________ Date:__________", p.Font));
				p.Add(new Chunk("\n\n", p.Font));

				document.Footer = new HeaderFooter(p, false);
			}
			catch (System.Exception ex)
			{
				ReportLogger.Write("HeaderFooter_PDF_Format_3 @ FixedPageFooter() Exception : " + ex.ToString());
			}
		}

		private void FixedPageFooterWithReportInfo()
		{
			try
			{

				ReportLogger.Write("HeaderFooter_PDF_Format_3 @ FixedPageFooterWithReportInfo() ------------------------ ");

				Phrase p = new Phrase("", ReportConstants.PAGE_FOOTER_FONT);
				// Three empty lines keep space at the bottom of each page without printing any
				// text.
				p.Add(new Chunk("\n\n\n", p.Font));
				document.Footer = new HeaderFooter(p, false);
			}
			catch (System.Exception ex)
			{
				ReportLogger.Write("HeaderFooter_PDF_Format_3 @ FixedPageFooterWithReportInfo() Exception : " + ex.ToString());
			}
		}

		private void CustomPageFooter()
		{
			try
			{
				ReportLogger.Write("HeaderFooter_PDF_Format_3 @ CustomPageFooter() ------------------------ ");

				Phrase p = new Phrase("", ReportConstants.PAGE_FOOTER_FONT);
				// Footer holds the footer text, printed as it is.
				p.Add(new Chunk(this.Footer, p.Font));
				document.Footer = new HeaderFooter(p, false);
			}
			catch (System.Exception ex)
			{
				ReportLogger.Write("HeaderFooter_PDF_Format_3 @ CustomPageFooter() Exception : " + ex.ToString());
			}
		}

		/// <summary>
		/// Builds the combined header: a table of the logo and the visible info items, laid out by
		/// HeaderLogoPosition, followed by the title line.
		/// </summary>
		private void ImageWithInfoHeader()
		{
			try
			{

				ReportLogger.Write("HeaderFooter_PDF_Format_3 @ ImageWithInfoHeader() ------------------------ ");

				string startTime = this.ReportInputs.ReportStartTime.ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
				string endTime = this.ReportInputs.ReportEndTime.ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);

				Phrase p = new Phrase();

				
				// Adding Header image
				try
				{
					Image headerImage = null;
					try
					{
						headerImage = Image.GetInstance(Header);
						float width = headerImage.Width;
						float height = headerImage.Height;
						headerImage.Alignment = Element.ALIGN_MIDDLE;
						// Unlike ImagePageHeader, the logo is always fitted to a 264x50 box, so
						// small images are enlarged: a 132x25 image gives ratios 2 and 2 and is
						// scaled to 200 percent.
						float widthScale = 264 / width;
						float heightScale = 50 / height;
						float scale = 0f;
						if (heightScale >= widthScale)
							scale = widthScale;
						else
							scale = heightScale;

						float scaleWidth = width * scale;
						float scaleHeight = height * scale;
						headerImage.ScalePercent(scale * 100);
					}
					catch (System.Exception)
					{
					}

					List<Header> lst = lstHeader.FindAll(x => x.Visible());

					// rows is the visible item count, at least 1, and is the rowspan of the logo
					// cell.
					int rows = lst.Count > 0 ? lst.Count : 1;

					Table table;
					// Right layout: two columns, with the first item in column 0 of row 0, the
					// logo spanning all rows in column 1, and the remaining items filling column 0
					// row by row.
					if (HeaderLogoPosition == ReportConstants.HeaderLogoPosition.Right)
					{
						if (lst.Count > 0)
							table = new Table(2, rows);
						else
							table = new Table(1, rows);

						table.TableFitsPage = true;
						table.AutoFillEmptyCells = true;
						table.Width = 98;
						table.Border = 0;


						Cell cell = null;
						if (lst.Count > 0)
						{
							cell = new Cell(new Chunk(lst[0].Name() + " : " + lst[0].Value(), ReportConstants.PAGE_HEADER_TEXT_FONT));
							cell.Border = Cell.NO_BORDER;
							table.AddCell(cell);
						}
						if (headerImage != null) cell = new Cell(new Chunk(headerImage, 0, 0));
						else cell = new Cell(new Chunk(" "));

						cell.Border = Cell.NO_BORDER;
						cell.Rowspan = rows;
						cell.HorizontalAlignment = Element.ALIGN_RIGHT;
						cell.VerticalAlignment = Element.ALIGN_TOP;

						table.AddCell(cell);

						for (int count = 1; count < lst.Count; count++)
						{
							cell = new Cell(new Chunk(lst[count].Name() + " : " + lst[count].Value(), ReportConstants.PAGE_HEADER_TEXT_FONT));
							cell.Border = Cell.NO_BORDER;
							table.AddCell(cell);
						}
					}
					else if (HeaderLogoPosition == ReportConstants.HeaderLogoPosition.Left)
					{
						// Left layout: three columns, with the logo spanning all rows, then a
						// blank spacer column spanning all rows, then the items stacked in the
						// third column.
						if (lst.Count > 0)
							table = new Table(3, rows);
						else
							table = new Table(1, rows);

						table.TableFitsPage = true;
						table.AutoFillEmptyCells = true;
						table.Width = 98;
						table.Border = 0;

						Cell cell = null;

						if (headerImage != null) cell = new Cell(new Chunk(headerImage, 0, 0));
						else cell = new Cell(new Chunk(" "));

						cell.Border = Cell.NO_BORDER;
						cell.Rowspan = rows;
						cell.HorizontalAlignment = Element.ALIGN_LEFT;
						cell.VerticalAlignment = Element.ALIGN_TOP;

						table.AddCell(cell);
						
						// With no visible items the table has one column and holds the logo only.
						if (table.Columns > 1)
						{
							cell = new Cell(new Chunk(" "));
							cell.Border = Cell.NO_BORDER;
							cell.Rowspan = rows;
							cell.HorizontalAlignment = Element.ALIGN_LEFT;
							cell.VerticalAlignment = Element.ALIGN_TOP;

							table.AddCell(cell);

							for (int count = 0; count < lst.Count; count++)
							{
								// Items named Load Number, Std. Load Pattern or Protocol are left
								// out of the Left and centred layouts, but not out of the Right
								// one.
								if ((lst[count].Name() == "Load Number") || (lst[count].Name() == "Std. Load Pattern") || (lst[count].Name() == "Protocol")) continue;
								cell = new Cell(new Chunk(lst[count].Name() + " : " + lst[count].Value(), ReportConstants.PAGE_HEADER_TEXT_FONT));

								cell.Border = Cell.NO_BORDER;
								cell.HorizontalAlignment = Element.ALIGN_LEFT;
								table.AddCell(cell);

							}
						}
					}
					else
					{

						// Centred layout: with more than 3 items they are split over two columns,
						// so rows = ceil(count / 2), for example 7 items give 4 rows; with 1 to 3
						// items rows stays at the item count.
						if (lst.Count > 3)
							rows = (lst.Count % 2 == 0 ? (lst.Count / 2) : (lst.Count / 2) + 1);

						table = new Table(3, rows);
						table.TableFitsPage = true;
						// Cells here are placed at explicit row/column positions, so empty cells
						// are not filled in automatically.
						table.AutoFillEmptyCells = false;
						table.Width = 98;
						table.Border = 0;

						Cell cell = null;
						// The first item goes to row 0, column 0 even when its name is one of
						// those skipped later.
						if (lst.Count > 0) cell = new Cell(new Chunk(lst[0].Name() + " : " + lst[0].Value(), ReportConstants.PAGE_HEADER_TEXT_FONT));
						else cell = new Cell(new Chunk(" "));

						cell.Border = Cell.NO_BORDER;
						table.AddCell(cell);

						if (headerImage != null) cell = new Cell(new Chunk(headerImage, 0, 0));
						else cell = new Cell(new Chunk(" "));
						cell.Border = Cell.NO_BORDER;
						cell.Rowspan = rows;
						cell.HorizontalAlignment = Element.ALIGN_CENTER;
						cell.VerticalAlignment = Element.ALIGN_TOP;

						table.AddCell(cell);

						// x is the target row and y the target column; placement starts at row 1
						// of column 0, under the first item.
						int x = 1;
						int y = 0;
						for (int count = 1; count < lst.Count; count++)
						{
							if ((lst[count].Name() == "Load Number") || (lst[count].Name() == "Std. Load Pattern") || (lst[count].Name() == "Protocol")) continue;
							cell = new Cell(new Chunk(lst[count].Name() + " : " + lst[count].Value(), ReportConstants.PAGE_HEADER_TEXT_FONT));
							cell.Border = Cell.NO_BORDER;
							table.AddCell(cell, x, y);

							// After row rows-1 of column 0 is filled, placement jumps to row 0 of
							// column 2: with 6 items and rows 3, items 1 and 2 go to (1,0) and
							// (2,0), then items 3 to 5 go to (0,2), (1,2) and (2,2). Skipped items
							// do not move the position.
							if (x++ < rows - 1) continue;
							x = 0;
							y = 2;
						}
					}
					p.Add(table);
				}
				catch (System.Exception)
				{
				}

                Chunk HeaderStageTitle = null;
                Anchor StageTitle = null;
                if (StageNote == "Default" || StageNote == null || StageNote == "")
                {
                    if (ReportName == null || ReportName == "") ReportName = " ";
                    HeaderStageTitle = new Chunk(ReportName, ReportConstants.PAGE_HEADER_TITLE_FONT);
                    StageTitle = new Anchor(HeaderStageTitle);
                    StageTitle.Name = ReportName;
                }
                else
                {
                    HeaderStageTitle = new Chunk("Stage : " + StageNote + " (" + ReportName + ")", ReportConstants.PAGE_HEADER_TITLE_FONT);
                    StageTitle = new Anchor(HeaderStageTitle);
                    StageTitle.Name = ReportName + " - " + StageNote;
                }

				// The title always follows the logo table, even when the table could not be built.
				p.Add(HeaderStageTitle);

				HeaderFooter header = new HeaderFooter(p, false);

				header.Border = Rectangle.BOTTOM_BORDER;
				header.Alignment = Element.ALIGN_CENTER;

				document.Header = header;
			}
			catch (System.Exception ex)
			{
				ReportLogger.Write("HeaderFooter_PDF_Format_3 @ ImageWithInfoHeader() Exception : " + ex.ToString());
			}
		}
	}
}
