/*
 * Builds the event report as either a PDF table or an HTML string from the rows and columns of
 * EventDataTable. GetInstance picks the format subclass, and the caller then uses the Generate
 * overload that format supports; the other overload throws NotSupportedException. The HTML path
 * cuts a resource template at marker tokens and repeats its header, row and cell pieces once per
 * column and row. The PDF path sets A4 orientation and margins by column count, then writes one
 * header row plus one row of cells per data row. In combined-report mode both the PDF title and
 * the table go straight into the document instead of into a chapter.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportUtility.Properties;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Shared base for the event report formats: it holds the report name and a margin array, and
    /// reports its type as EVENT_REPORT.
    /// </summary>
    internal abstract class EventReport : ReportTypes
    {
        /// <summary>
        /// Four page-margin fractions, exposed and replaceable through Margins.
        /// </summary>
        private float[] fPageMargins = new float[]{0.08f, 0.03f, 0.02f, 0.02f}; 

        /// <summary>
        /// Default title; HTML output puts it in {REPORT_TYPE} and the PDF uses it as the title in
        /// combined-report mode.
        /// </summary>
        private string strReportName = "Event Report";

        protected EventReport() { }

        internal abstract override void Generate(Document document);

        /// <summary>
        /// Factory keyed on output format: PDF and HTML each get their Format_1 subclass, and any
        /// other format gives null, so callers must check the result.
        /// </summary>
        internal static EventReport GetInstance(ReportConstants.ReportFormat reportFormat)
        {
            if (reportFormat == ReportConstants.ReportFormat.PDF) return new EventReport_PDF_Format_1();

            else if (reportFormat == ReportConstants.ReportFormat.HTML) return new EventReport_HTML_Format_1();

            else return null;
        }

        internal abstract override string Generate();

        public float[] Margins { get { return fPageMargins; } set { fPageMargins = value; } }

        public override string ReportName { get { return strReportName; } set { strReportName = value; } }

        public override ReportConstants.ReportType ReportType { get { return ReportConstants.ReportType.EVENT_REPORT; } }
    }

    internal class EventReport_HTML_Format_1 : EventReport
    {
        /// <summary>
        /// The HTML format only produces a string, so the Document overload always throws.
        /// </summary>
        internal override void Generate(Document document)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Fills the HTML template by splitting it at marker tokens and rebuilding it piece by
        /// piece; any exception, such as a missing marker making an index out of range, turns the
        /// whole result into an empty string.
        /// </summary>
        internal override string Generate()
        {
            string scriptHtml = Resources.HtmlReportTemplate_1;
            try
            {
                // An empty template is returned unchanged as an empty string.
                if (scriptHtml != "")
                {
                    // Only the text between the first and second {EVENT_REPORT} markers is used;
                    // anything outside that pair is dropped.
                    string[] split = scriptHtml.Split(new string[] { "{EVENT_REPORT}" }, StringSplitOptions.None);
                    string strReport_1 = split[1];

                    // The stage "Default" gets no stage label and the bare report name; any other
                    // stage gives "Stage : name" and the name in parentheses.
                    if (Stage.Note == "Default")
                    {
                        strReport_1 = strReport_1.Replace("{STAGE_NAME}", "");
                        strReport_1 = strReport_1.Replace("{REPORT_TYPE}", ReportName);
                    }
                    else
                    {
                        strReport_1 = strReport_1.Replace("{STAGE_NAME}", "Stage : " + Stage.Note);
                        strReport_1 = strReport_1.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
                    }

                    int colCount = EventDataTable.Columns.Count;
                    string temp = strReport_1;
                    // The colspan equals the column count so a spanning cell covers the full width
                    // of the data table.
                    temp = temp.Replace("{DATA_REPORT_COLSPAN}", colCount.ToString());

                    strReport_1 = temp;

                    // Split into prefix [0], one header cell template [1] and the remainder [2];
                    // the header template is repeated once per column.
                    string[] split1 = strReport_1.Split(new string[] { "{HEADER_COLUMN_CHANNEL}" }, StringSplitOptions.None);
                    string strHeaderColumnChannelTemplate = split1[1];

                    string headerColumnChannelTemplate = CreateDataReportHeaderColumnChannel(strHeaderColumnChannelTemplate);

                    strReport_1 = split1[0] + headerColumnChannelTemplate;

                    // The remainder after the header markers holds the {DATA_ROW} section, which
                    // is filled below.
                    temp = split1[2];

                    // The row template is emitted once per data row, with its
                    // {DATA_CHANNEL_COLUMN} cell template emitted once per column. For example, 3
                    // columns and 2 rows give 3 header cells and 2 rows of 3 cells each.
                    if (EventDataTable.Rows.Count > 0)
                    {


                        string[] split21 = null;
                        string dataRowChannelTemplate1 = "";
                        for (int ii = 0; ii < EventDataTable.Rows.Count; ii++)
                        {
                            // The same text is split on every pass, so split21 after the loop
                            // still holds the prefix and suffix around the row template.
                            split21 = temp.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);

                            string strDataRowChannelTemplate1 = split21[1];

                            string[] split3;
                            // The row template splits into the row opening [0], the per-cell
                            // template [1] and the row closing [2].
                            split3 = strDataRowChannelTemplate1.Split(new string[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);

                            string strDataColumnChannelTemplate1 = split3[1];

                            string dataColumnChannelTemplate1 = CreateDataReportDataColumnChannel(strDataColumnChannelTemplate1, ii);

                            dataRowChannelTemplate1 += split3[0] + dataColumnChannelTemplate1 + split3[2];
                        }

                        // Report so far, then the text before the rows, all built rows, and the
                        // text after them.
                        strReport_1 = strReport_1 + split21[0] + dataRowChannelTemplate1 + split21[2];
                    }
                    else
                    {
                       
                        // get the no of columns.
                        string[] split11 = null;

                        // With no rows the row template is dropped entirely, leaving only the text
                        // before and after it.
                        split11 = temp.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);

                        strReport_1 = strReport_1 + split11[0] + split11[2];

                    }

                    scriptHtml = strReport_1;
                }
            }
            catch (System.Exception)
            {
                // Any failure while filling the template gives an empty string rather than an
                // exception.
                scriptHtml = "";
            }
            return scriptHtml;
        }

        /// <summary>
        /// Repeats the header cell template once per column, putting the column's ColumnName in
        /// {HEADER_NAME}, in column order.
        /// </summary>
        private string CreateDataReportHeaderColumnChannel(string strHeaderColumnChannelTemplate)
        {
            int chanCount = EventDataTable.Columns.Count;
            string headerColumnChannelTemplate = "";

            string[] headerLabel = new string[chanCount];

            for (int ii = 0; ii < chanCount; ii++)
            {
                headerLabel[ii] = EventDataTable.Columns[ii].ColumnName;

                headerColumnChannelTemplate += strHeaderColumnChannelTemplate.Replace("{HEADER_NAME}", headerLabel[ii]);
            }
            return headerColumnChannelTemplate;
        }

        /// <summary>
        /// Builds one row's cells by repeating the cell template for each column, with that row's
        /// value as a string in {EVENT_VALUE}.
        /// </summary>
        private string CreateDataReportDataColumnChannel(string strDataColumnChannelTemplate, int irecNo)
        {
            int chanCount = EventDataTable.Columns.Count;      
            string dataColumnChannelTemplate = "";

            for (int ii = 0; ii < chanCount; ii++)
            {
                string strData = EventDataTable.Rows[irecNo][ii].ToString();

                dataColumnChannelTemplate += strDataColumnChannelTemplate.Replace("{EVENT_VALUE}", strData);
            }
            return dataColumnChannelTemplate;
        }
    }

    internal class EventReport_PDF_Format_1 : EventReport
    {
        /// <summary>
        /// Picks page orientation and margins before any content is added, then in combined-report
        /// mode writes a centred title.
        /// </summary>
        private void SetMargins(Document document)
        {
            // Width and height are read before SetPageSize, so the margin fractions scale the page
            // size the document had on entry.
            float width = document.PageSize.Width;
            float height = document.PageSize.Height;

            // Tables wider than MAXIMUM_CHANNELS_FOR_PORTRAIT columns get a rotated A4 page; the
            // rest stay portrait A4.
            if (EventDataTable.Columns.Count > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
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

            // In combined-report mode the report name becomes a centred title between blank lines,
            // written directly to the document.
            if (ReportInputs.IsCombineReport)
            {
                document.Add(new Paragraph("\n"));

                Paragraph ph = new Paragraph(ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                ph.SetAlignment("CENTER");
                document.Add(ph);

                document.Add(new Paragraph("\n"));

            }
        }

        /// <summary>
        /// Writes the event table to the document. A null table only logs and returns; any
        /// exception is logged and swallowed, and content already added, such as the title, stays
        /// in place.
        /// </summary>
        internal override void Generate(Document document)
        {
            if (EventDataTable == null )
            {
                ReportLogger.Write("EventReport_PDF_Format_1 @ Generate() return --> EventDataTable == null || EventDataTable.Rows.Count == 0 ");
                return;
            }

            try
            {
                ReportLogger.Write("EventReport_PDF_Format_1 @ Generate() ------------------------ ");
                SetMargins(document);

                // NumberDepth 0 keeps iText from printing a chapter number in front of the empty
                // title.
                Chapter chapter1 = new Chapter("", 1);
                chapter1.NumberDepth = 0;

                Section section1 = chapter1.AddSection("", 0);

                int rows = EventDataTable.Rows.Count;
                int columns = EventDataTable.Columns.Count;   

                // One PDF column per data column, 98% of the page width and centred (alignment 1).
                PdfPTable table3 = new PdfPTable(columns);
                table3.WidthPercentage = 98;
                table3.HorizontalAlignment = 1;
                table3.SpacingBefore = 3;
                
                // The first row is the header, which iText repeats at the top of each page the
                // table spans.
                table3.HeaderRows = 1;

                // With exactly four columns the last one gets twice the width of each of the
                // others: 40% of the table against 20%.
                if (columns == 4)
                    table3.SetWidths(new int[] { 20, 20, 20, 40 });


                string[] tableHeader = new string[columns];    
                for (int jj=0; jj< columns;jj++)                
                {
                    // PDF headers use each column's Caption, while the HTML header uses
                    // ColumnName.
                    tableHeader[jj] = EventDataTable.Columns[jj].Caption;
                }
                ReportFormat.createTableHeaders(table3, tableHeader);

                if (rows > 0)
                {
                    for (int ii = 0; ii < rows; ii++)  // EventDataTable.Rows.Count
                    {
                        BaseColor dataLableColor = null;

                        for (int jj = 0; jj < columns; jj++)
                        {
                            string strData = EventDataTable.Rows[ii][jj].ToString();

                            ReportFormat.createCell(table3, strData, false, ReportConstants.DATA_TABLE_TEXT_FONT, dataLableColor,
                                  0, 1, 5, 8);
                        }
                    }
                }
                else
                {
                    // An empty table still gets one row of "-" cells, so the header never stands
                    // alone.
                    for (int jj = 0; jj < columns; jj++)
                    {
                        ReportFormat.createCell(table3, "-", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                              0, 1, 5, 8);
                    }

                }
                // Combined reports add the table directly after the title; standalone reports wrap
                // it in the numberless chapter and section.
                if (ReportInputs.IsCombineReport)
                {
                    document.Add(table3);
                }
                else
                {
                    section1.Add(table3);        
                    document.Add(chapter1);
                }
            }
            catch (Exception ex)
            {
                ReportLogger.Write("EventReport_PDF_Format_1 @ Generate() Exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// The PDF format only writes into a Document, so the string overload always throws.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
