/*
 * Applies report layout choices and builds table cells for iTextSharp output. The setters keep no
 * state of their own: each writes straight into a ReportConstants static. One call therefore
 * changes margins, limits, colors or date formats for every later report in the process, whichever
 * instance made it. The cell helpers come in two families, for PdfPTable and for the older Table
 * type. In the PdfPTable family the shorter createCell overloads forward to the full one with
 * padding 0 and a column span of 1, and the header builders add one styled cell per name.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.html;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using GtekUtility;

namespace LMView
{
    public class ReportFormat
    {

        public ReportFormat()
        {
           
        }

        #region Setter methods

        public void SetReportTemplates(ReportConstants.ReportTemplates reportTemplate)
        {
            ReportConstants.REPORT_TEMPLATES = reportTemplate;
        }


        /// <summary>
        /// Allocates a fresh four-entry array in left, right, top, bottom order, so code still
        /// holding the previous array keeps the old margins.
        /// </summary>
        public void SetTitlePageMargins(float fLeft, float fRight, float fTop, float fBottom)
        {
            ReportConstants.TITLE_PAGE_MARGINS = new float[] { fLeft, fRight, fTop, fBottom };
        }

        public void SetPortraitPageMargins(float fLeft, float fRight, float fTop, float fBottom)
        {
            ReportConstants.PORTRAIT_PAGE_MARGINS = new float[] { fLeft, fRight, fTop, fBottom };
        }

        public void SetLandscapePageMargins(float fLeft, float fRight, float fTop, float fBottom)
        {
            ReportConstants.LANDSCAPE_PAGE_MARGINS = new float[] { fLeft, fRight, fTop, fBottom };
        }


        public void SetMaximumChannelsForPortrait(int iValue)
        {
            ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT = iValue;
        }


        public void SetMaxRecordsPerPage(int iValue)
        {
            ReportConstants.MAX_RECORDS_PER_PAGE = iValue;
        }


        public void SetHeaderCellBackground(BaseColor objColor)
        {
            ReportConstants.HEADER_CELL_BACKGROUND = objColor;
        }

        public void SetBlockCellBackground(BaseColor objColor)
        {
            ReportConstants.BLOCK_CELL_BACKGROUND = objColor;
        }

        public void SetTimestampCellBackground(BaseColor objColor)
        {
            ReportConstants.TIMESTAMP_CELL_BACKGROUND = objColor;
        }

        public void SetDateStampFormat(string sFormat)
        {
            ReportConstants.DATE_STAMP_FORMAT = sFormat;
        }

        public void SetTimeStampFormat(string sFormat)
        {
            ReportConstants.TIME_STAMP_FORMAT = sFormat;
        }

        /// <summary>
        /// Also derives DATE_STAMP_FORMAT from the text before the first space: "dd/MM/yyyy HH:mm"
        /// gives "dd/MM/yyyy", and a format without a space is copied whole. TIME_STAMP_FORMAT is
        /// left unchanged.
        /// </summary>
        public void SetDateTimeFormat(string sFormat)
        {
            try
            {
                ReportConstants.DATE_TIME_FORMAT = sFormat;
                string[] splitArray = sFormat.Split(new char[] { ' ' });
                if (splitArray.Length > 0)
                {
                    ReportConstants.DATE_STAMP_FORMAT = splitArray[0];
                }
            }
            catch (Exception ex)
            {
                // A null format is stored before Split throws, so DATE_TIME_FORMAT ends up null
                // while DATE_STAMP_FORMAT keeps its value, and the exception shows only in this
                // message box.
                MessageBox.Show("SetDateTimeFormat exception : " + ex.ToString());
            }
        }

        #endregion Setter methods

        #region Private methods

        #region iTextSharp.text.pdf.PdfPTable methods

        /// <summary>
        /// Adds one header cell per name, in order, LightGray and centered, with leading left at
        /// the default; the fill does not follow ReportConstants.HEADER_CELL_BACKGROUND.
        /// </summary>
        internal void createTableHeaders(PdfPTable table, string[] headerNames)
        {
            foreach (string header in headerNames)
            {
                createCell(table, header, true, ReportConstants.DATA_TABLE_HEADER_FONT, BaseColor.LightGray, 0, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, -1);
            }
        }

        internal void createCell(PdfPTable table, string value, bool header, Font font, BaseColor background, int border, int hAlign, int vAlign, float leading)
        {
            createCell(table, value, header, font, background, border, hAlign, vAlign, leading, 0f, 1);
        }

        internal void createCell(PdfPTable table, string value, bool header, Font font, BaseColor background, int border, int hAlign, int vAlign, float leading, float padding)
        {
            createCell(table, value, header, font, background, border, hAlign, vAlign, leading, padding, 1);
        }


        /// <summary>
        /// Every header gets the same fixed height, border and column span; with a span of 2 in a
        /// six-column table, three names fill one row.
        /// </summary>
        internal void createPdfPTableHeaders(PdfPTable table, string[] headerNames, float height, int border, int colSpan)
        {
            foreach (string header in headerNames)
            {
                createPdfPCell(table, header, true, ReportConstants.DATA_TABLE_HEADER_FONT, BaseColor.LightGray, height, border, colSpan);
            }
        }

        /// <summary>
        /// Always centers both ways and uses the caller's fixed height; a null background leaves
        /// the cell unfilled.
        /// </summary>
        internal void createPdfPCell(PdfPTable table, string value, bool header, Font font, BaseColor backgournd, float height, int border, int colSpan)
        {
            PdfPCell cell = new PdfPCell(new Phrase(value, font));
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = height;
            cell.Border = border;
            cell.Colspan = colSpan;
            if (backgournd != null) cell.BackgroundColor = backgournd;
            table.AddCell(cell);
        }

        internal void createCell(PdfPTable table, string value, bool header, Font font, BaseColor background, int border, int hAlign, int vAlign, float leading, float padding, int colSpan)
        {
            // Counts lines by splitting on newline so header cells can grow: "Temp\n(C)" has 2
            // lines and gets a fixed height of 30. value must not be null, since Split runs on it
            // before anything else.
            int numberOfRows = value.Split("\n".ToCharArray()).Length;


            PdfPCell cell = new PdfPCell(new Phrase(value, font));
            if (background != null) cell.BackgroundColor = background;

            cell.Border = border;

            // A value of -1 for alignment or leading keeps iTextSharp's default for that setting;
            // leading is set as a fixed amount with no font-relative part.
            if (hAlign > -1) cell.HorizontalAlignment = hAlign;
            if (vAlign > -1) cell.VerticalAlignment = vAlign;
            if (leading > -1) cell.SetLeading(leading, 0f);
            if (header == true)
            {
                cell.FixedHeight = 15 * numberOfRows; //height
            }

            cell.Colspan = colSpan;
            // Sets padding on all four sides; the shorter overloads pass 0.
            cell.Padding = padding;
            table.AddCell(cell);
        }

        #endregion iTextSharp.text.pdf.PdfPTable methods

        #region iTextSharp.text.Table methods



        /// <summary>
        /// EndHeaders marks the rows added so far as the table's header rows, so it must come after
        /// the last header cell and before any data cell. These headers use Gray, not the LightGray
        /// of the PdfPTable version.
        /// </summary>
        internal void createTableHeaders(Table table, string[] headerNames)
        {
            foreach (string header in headerNames)
            {
                createCell(table, header, true, ReportConstants.DATA_TABLE_HEADER_FONT, BaseColor.Gray, 0, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, -1);
            }
            table.EndHeaders();
        }

        /// <summary>
        /// Unlike the PdfPTable helper, this assigns hAlign unconditionally, so callers must pass a
        /// real Element alignment; only vAlign and leading accept -1 to keep the default.
        /// </summary>
        internal void createCell(Table table, string value, bool header, Font font, BaseColor background, int border, int hAlign, int vAlign, float leading)
        {
            iTextSharp.text.Chunk chunk = new Chunk(value, font);
            Cell cell = new Cell(chunk);
            if (header == true) cell.Header = header;
            if (background != null) cell.BackgroundColor = background;

            cell.Border = border;

            cell.HorizontalAlignment = hAlign;
            if (vAlign > -1) cell.VerticalAlignment = vAlign;
            if (leading > -1) cell.Leading = leading;

            table.AddCell(cell);
        }

        /// <summary>
        /// Builds and adds a cell exactly as createCell for Table does, then returns that same cell
        /// for callers that need the instance.
        /// </summary>
        internal Cell _createCell(Table table, string value, bool header, Font font, BaseColor background, int border, int hAlign, int vAlign, float leading)
        {
            iTextSharp.text.Chunk chunk = new Chunk(value, font);
            Cell cell = new Cell(chunk);
            if (header == true) cell.Header = header;
            if (background != null) cell.BackgroundColor = background;

            cell.Border = border;

            cell.HorizontalAlignment = hAlign;
            if (vAlign > -1) cell.VerticalAlignment = vAlign;
            if (leading > -1) cell.Leading = leading;
            table.AddCell(cell);

            return cell;
        }
        #endregion iTextSharp.text.Table methods
        #endregion Private methods
    }
}
