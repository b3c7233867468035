/*
 * Sets report layout options and builds iTextSharp table cells. Every setter writes a static in
 * ReportConstants, so a change made through any ReportFormat instance applies to all reports
 * generated afterwards in the process. The cell helpers cover both PdfPTable and the older Table
 * type. The shorter PdfPTable createCell overloads pass padding 0 and column span 1 on to the full
 * overload, which builds and adds the cell.
 */
using System;
using iTextSharp.text.pdf;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text;
using System.Windows.Forms;

namespace com.dalrodor.reportutil
{
    public class ReportFormat
    {
        public ReportFormat()
        {
        }

        /// <summary>
        /// The global template chosen here is what the GetInstance factories switch on, so it must
        /// be set before a report is generated.
        /// </summary>
        public void SetReportTemplates(ReportConstants.ReportTemplates reportTemplate)
        {
            ReportConstants.REPORT_TEMPLATES = reportTemplate;
        }

        /// <summary>
        /// Stored as a four-element array in the order left, right, top, bottom.
        /// </summary>
        public void SetTitlePageMargins(float fLeft, float fRight, float fTop, float fBottom)
        {
            ReportConstants.TITLE_PAGE_MARGINS = (new float[] { fLeft, fRight, fTop, fBottom });
        }

        public void SetPortraitPageMargins(float fLeft, float fRight, float fTop, float fBottom)
        {
            ReportConstants.PORTRAIT_PAGE_MARGINS = (new float[] { fLeft, fRight, fTop, fBottom });
        }

        public void SetLandscapePageMargins(float fLeft, float fRight, float fTop, float fBottom)
        {
            ReportConstants.LANDSCAPE_PAGE_MARGINS = (new float[] { fLeft, fRight, fTop, fBottom });
        }

        public void SetMaximumChannelsForPortrait(int iValue)
        {
            ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT = iValue;
        }

        public void SetMaxRecordsPerPage(int iValue)
        {
            ReportConstants.MAX_RECORDS_PER_PAGE = iValue;
        }

        public void SetHeaderCellBackground(iTextSharp.text.BaseColor objColor)
        {
            ReportConstants.HEADER_CELL_BACKGROUND = objColor;
        }

        public void SetBlockCellBackground(iTextSharp.text.BaseColor objColor)
        {
            ReportConstants.BLOCK_CELL_BACKGROUND = objColor;
        }

        public void SetTimestampCellBackground(iTextSharp.text.BaseColor objColor)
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
        /// Example: "dd/MM/yyyy HH:mm:ss" sets DATE_TIME_FORMAT to the whole string and
        /// DATE_STAMP_FORMAT to "dd/MM/yyyy". A null argument is stored as DATE_TIME_FORMAT, then
        /// Split throws; the catch swallows it and DATE_STAMP_FORMAT stays unchanged.
        /// </summary>
        public void SetDateTimeFormat(string sFormat)
        {
            try
            {
                ReportConstants.DATE_TIME_FORMAT = sFormat;

                string[] strArr = sFormat.Split(new char[]{' '});

                if (strArr.Length > 0)
                    ReportConstants.DATE_STAMP_FORMAT = strArr[0];
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Header cells get a gray background, no border, centering on both axes and leading -1, so
        /// the default leading is kept.
        /// </summary>
        internal void createTableHeaders(PdfPTable table, string[] headerNames)
        {
            foreach (string label in headerNames)
            {
                createCell(table, label, true, ReportConstants.DATA_TABLE_HEADER_FONT,
                    iTextSharp.text.BaseColor.Gray, 0, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, -1f);
            }
        }

        /// <summary>
        /// Passes padding 0 and column span 1 to the full overload.
        /// </summary>
        internal void createCell(PdfPTable table, string value, bool header, iTextSharp.text.Font font,
            iTextSharp.text.BaseColor background, int border, int hAlign, int vAlign, float leading)
        {
            createCell(table, value, header, font,
            background, border, hAlign, vAlign, leading, 0.0f, 1);
        }

        internal void createCell(PdfPTable table, string value, bool header, iTextSharp.text.Font font,
            iTextSharp.text.BaseColor background, int border, int hAlign, int vAlign, float leading, float padding)
        {
            createCell(table, value, header, font,
                    background, border, hAlign, vAlign, leading, padding, 1);
        }

        /// <summary>
        /// The float border is truncated to int before the full overload is called.
        /// </summary>
        internal void createCell(PdfPTable table, string value, bool header, iTextSharp.text.Font font,
            iTextSharp.text.BaseColor background, float border, int hAlign, int vAlign, float leading, float padding)
        {
            createCell(table, value, header, font,
                    background, (int)border, hAlign, vAlign, leading, padding, 1);
        }

        internal void createCell(PdfPTable table, string value, bool header, iTextSharp.text.Font font,
            iTextSharp.text.BaseColor background, int border, int hAlign, int vAlign, float leading, float padding, int colSpan)
        {
            // Counts the lines in the text; a header "Temp\n(C)" gives 2 rows, so the fixed height
            // set below is 30.
            int iNoOfRows = (value.Split("\n".ToCharArray())).Length;

            PdfPCell cell = new PdfPCell(new iTextSharp.text.Phrase(value, font));

            if (background != null)
                cell.BackgroundColor = background;
            cell.Border = border;

            // A value of -1 or less for alignment or leading leaves that setting at the library
            // default.
            if (hAlign > -1)
                cell.HorizontalAlignment = hAlign;

            if (vAlign > -1)
                cell.VerticalAlignment = vAlign;

            if (leading > -1)
                cell.SetLeading(leading, 0f);

            if (header)
                cell.FixedHeight = 15 * iNoOfRows;

            cell.Colspan = colSpan;
            // Padding is always applied, so the overloads without a padding argument produce cells
            // with zero padding.
            cell.Padding = padding;

            table.AddCell(cell);
        }

        /// <summary>
        /// EndHeaders is called after the loop so that all the header cells just added are marked
        /// as the table's header.
        /// </summary>
        internal void createTableHeaders(Table table, string[] headerNames)
        {
            foreach (string label in headerNames)
            {
                createCell(table, label, true, ReportConstants.DATA_TABLE_HEADER_FONT,
                    iTextSharp.text.BaseColor.Gray, 0, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, -1f);
            }

            table.EndHeaders();
        }

        /// <summary>
        /// Unlike the PdfPTable version, horizontal alignment is always applied, with no -1 check,
        /// and there is no fixed height, padding or column span.
        /// </summary>
        internal void createCell(Table table, string value, bool header, iTextSharp.text.Font font,
            iTextSharp.text.BaseColor background, int border, int hAlign, int vAlign, float leading)
        {
            Chunk chunk = new Chunk(value, font);
            Cell cell = new Cell(chunk);

            if (header)
                cell.Header = header;

            if (background != null)
                cell.BackgroundColor = background;

            cell.Border = border;
            cell.HorizontalAlignment = hAlign;
            
            if (vAlign > -1)
                cell.VerticalAlignment = vAlign;
            
            if (leading > -1f)
                cell.Leading = leading;

            table.AddCell(cell);
        }

        /// <summary>
        /// Works the same as the Table createCell above, but also returns the added cell so the
        /// caller can keep a reference to it.
        /// </summary>
        internal Cell _createCell(Table table, string value, bool header, iTextSharp.text.Font font,
            iTextSharp.text.BaseColor background, int border, int hAlign, int vAlign, float leading)
        {
            Chunk chunk = new Chunk(value, font);
            Cell cell = new Cell(chunk);

            if (header)
                cell.Header = header;

            if (background != null)
                cell.BackgroundColor = background;

            cell.Border = border;
            cell.HorizontalAlignment = hAlign;

            if (vAlign > -1)
                cell.VerticalAlignment = vAlign;

            if (leading > -1f)
                cell.Leading = leading;

            table.AddCell(cell);

            return cell;
        }
    }
}
