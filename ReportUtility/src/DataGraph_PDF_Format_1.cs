/*
 * Renders the batch data as a line chart and places it in the PDF, optionally followed by a legend
 * of series names. SetMargins runs first. It switches to A4 landscape, or to portrait in a
 * combined report with few enough channels, and in a combined report it writes the report name as
 * a centred title. Generate then builds the chart through one Graph instance and converts the
 * control's image to bytes for iText. It reads the series names and colours from that same
 * instance for the legend. Any exception is logged and swallowed, so the document keeps whatever
 * was added before the failure.
 */
using System;
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using GraphicsUtility;
using GraphicsUtility.UI;
using GraphicsUtility.CLASS;
using ZedGraph;
using System.Windows.Forms;
using System.Drawing;

namespace com.dalrodor.reportutil
{
    class DataGraph_PDF_Format_1 : DataGraph
    {
        #region Set PDF document page sizes and margins
        /// <summary>
        /// Margins are computed from the page width and height read on entry, before SetPageSize
        /// changes them, so they scale with the incoming page size rather than with the new one.
        /// </summary>
        private void SetMargins(Document document)
        {
            float width = document.PageSize.Width;
            float height = document.PageSize.Height;
            document.SetPageSize(PageSize.A4.Rotate());
            document.SetMargins(
                width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            if (ReportInputs.IsCombineReport)
            {
                // One column is left out of the count, as in the other report classes, where
                // column 0 holds the time stamp. A combined report with at most
                // MAXIMUM_CHANNELS_FOR_PORTRAIT channels replaces the landscape settings just made
                // with portrait A4.
                if (BatchDataTable.Columns.Count - 1 <= ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
                {
                    document.SetPageSize(PageSize.A4);
                    document.SetMargins(
                        width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                        width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                        height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                        height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
                    this.Width = 550;
                    this.Height = 350;
                }
                // Blank paragraphs before and after set the title apart; the title is written only
                // for combined reports.
                document.Add(new Paragraph("\n"));
                Paragraph para = new Paragraph( ReportName , ReportConstants.TITLE_PAGE_TOPIC_FONT);
                para.SetAlignment("CENTER");
                document.Add(para);
                document.Add(new Paragraph("\n"));
            }
        }
        #endregion

        internal override void Generate(Document document)
        {
            try
            {
                //Set margins
                ReportLogger.Write("DataGraph_PDF_Format_1 @ Generate() ------------------------ ");
                SetMargins(document);
                // Write data to PDF report
                int ZedGraphHeight = 375;
                // Chart size in pixels is 700 by 375 normally and 550 by 400 in a combined report,
                // whose page may be portrait.
                int ZedGraphWidth = 700;
                if (ReportInputs.IsCombineReport)
                {
                    ZedGraphHeight = 400;
                    ZedGraphWidth = 550;
                }
                // The same Graph instance that builds the chart is asked for its series info
                // further down, so the legend describes the chart just drawn.
                Graph objGraph = new Graph();
                // Markers are requested only when a marker table exists and IsGraphWithMarker is
                // set; otherwise null and false are passed in place of the table and the flag.
                ZedGraphControl zGraphCtrl = null;
                // Get ZedGraph
                if (MarkerDataTable == null || (!IsGraphWithMarker))
                    zGraphCtrl = objGraph.getGraph(BatchDataTable, AlarmDataTable, null, "", GraphConstants.ChartType.LINE, false, false, null, ReportConstants.DATE_TIME_FORMAT);
                else
                    zGraphCtrl = objGraph.getGraph(BatchDataTable, AlarmDataTable, MarkerDataTable, "", GraphConstants.ChartType.LINE, true, false, null, ReportConstants.DATE_TIME_FORMAT);
                // The control is sized before GetImage, so the exported bitmap uses these
                // dimensions; ImageConverter then turns that bitmap into a byte array that iText
                // can load.
                zGraphCtrl.Height = ZedGraphHeight;
                zGraphCtrl.Width = ZedGraphWidth;
                // ZedGraph to iText Image
                iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance((byte[])new System.Drawing.ImageConverter().ConvertTo(zGraphCtrl.GetImage(), typeof(byte[])));
                // Two unnumbered chapters, each with one untitled section, hold the chart and the
                // legend separately; NumberDepth 0 suppresses the chapter numbers.
                Chapter chapter1 = new Chapter("", 1);
                chapter1.NumberDepth = 0;
                Section section1 = chapter1.AddSection("", 0);
                Chapter chapter2 = new Chapter("", 1);
                chapter2.NumberDepth = 0;
                Section section2 = chapter2.AddSection("", 0);
                // Get LineLabel(Series) names & RGB to show in color table
                List<SeriesInfo> lineData = objGraph.getSeriesInfo();
                // GRAPH to PDF Legend Table
                iTextSharp.text.Table tableLineInfo = new iTextSharp.text.Table(10);
                // The legend uses the ten-column Table class, so series names flow ten to a row.
                // With AutoFillEmptyCells off, the final row is left short rather than padded.
                // Width 98 is a percentage of the available width.
                tableLineInfo.Padding = 1;
                tableLineInfo.TableFitsPage = true;
                tableLineInfo.AutoFillEmptyCells = false;
                tableLineInfo.Width = 98;//percentage
                tableLineInfo.Border = iTextSharp.text.Rectangle.NO_BORDER;
                tableLineInfo.SetAlignment("CENTER");
                foreach (SeriesInfo line in lineData)
                {
                    // Each series name is written in its own line colour, converted through the
                    // packed ARGB value, so the text itself serves as the colour key.
                    iTextSharp.text.BaseColor itextColor = new iTextSharp.text.BaseColor(line.Color().ToArgb());
                    Chunk chunkSeries = new Chunk(line.Name(), FontFactory.GetFont(FontFactory.HELVETICA, 8, iTextSharp.text.Font.NORMAL, itextColor));
                    Cell cellSeries = new Cell(chunkSeries);
                    cellSeries.Leading = 10;
                    cellSeries.HorizontalAlignment = Element.ALIGN_MIDDLE;
                    cellSeries.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    tableLineInfo.AddCell(cellSeries);
                }
                // A combined report gets only the chart image, added straight to the document; the
                // legend table built above is written only in the standalone layout.
                if (ReportInputs.IsCombineReport)
                {
                    document.Add(img);
                }
                else
                {
                    section1.Add(img);
                    // An indentation of 50 shifts the chart section's content right; it is set on
                    // section1 only, so the legend is not indented.
                    section1.Indentation = 50;
                    section2.Add(tableLineInfo);
                    document.Add(chapter1);
                    document.Add(chapter2);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with their full text and not rethrown, so Generate returns
                // normally even when the chart could not be built.
                ReportLogger.Write("DataGraph_PDF_Format_1 @ Generate() Exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// This class only writes into a PDF Document; the string form is not supported.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
