/*
 * Renders a batch data graph into an iText PDF document, together with a colour legend that labels
 * each series by axis and a five-column annotation table. SetMargins runs first and picks
 * landscape A4, or portrait A4 for combined reports with few enough channels, adding a title for
 * combined reports. Generate then draws the chart with the annotation table passed to the graph,
 * converts it to an iText image and builds the legend and the annotation table. Combined reports
 * get only the image. Errors are logged and end the method without being passed on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using System.Data;
using System.Windows.Forms;

namespace com.dalrodor.reportutil
{
    using GraphicsUtility.CLASS;
    using ZedGraph;
    using GraphicsUtility.UI;
    using com.dalrodor.reportutil;
    using iTextSharp.text.pdf;
    using System.Drawing.Imaging;
    using System.Globalization;

    class DataGraph_PDF_Format_1_3 : DataGraph
    {
        private void SetMargins(Document document)
        {
            // The page dimensions are read before the page size changes, so the margins are
            // fractions of the incoming page size.
            float width = document.PageSize.Width;
            float height = document.PageSize.Height;
            iTextSharp.text.Rectangle pSize = PageSize.A4.Rotate();
            document.SetPageSize(pSize);
            document.SetMargins(width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX], width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX], height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX], height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            if (this.ReportInputs.IsCombineReport)
            {
                // Portrait is used only for combined reports whose column count minus one is at
                // most MAXIMUM_CHANNELS_FOR_PORTRAIT; every other case stays landscape.
                if (!(BatchDataTable.Columns.Count - 1 > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT))
                {
                    // Portrait setting is used also for single data report and data and graph report as
                    // there are large header and column heading for these also.
                    pSize = PageSize.A4;
                    document.SetPageSize(pSize);
                    document.SetMargins(width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX], width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX], height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX], height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);

                    // Sets the inherited Width and Height properties to the portrait graph size.
                    Width = 550;
                    Height = 350;
                }

                document.Add(new Paragraph("\n"));
                Paragraph reportTitle = new Paragraph(this.ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                reportTitle.SetAlignment("CENTER");

                document.Add(reportTitle);
                document.Add(new Paragraph("\n"));
            }

        }
        internal override void Generate(Document document)
        {
            try
            {
                ReportLogger.Write("DataGraph_PDF_Format_1_3 @ Generate() ------------------------ ");
                SetMargins(document);

                // Chart size is 700x375 normally and 550x400 for a combined report; there is no
                // image-header case, and the batch table gets no UNDER/OVER blanking before
                // drawing.
                int height = 375;
                int width = 700;

                if (this.ReportInputs.IsCombineReport)
                {
                    height = 400;
                    width = 550;
                
                }
                Graph graph = new Graph();

                ZedGraphControl zCtlGraph = null;
                // AnnotationDataTable is passed in both branches; only the marker table and flag
                // depend on IsGraphWithMarker and on a non-null marker table.
                if(MarkerDataTable == null || !this.IsGraphWithMarker){
                    zCtlGraph = graph.getGraph(BatchDataTable, AlarmDataTable, null, "", GraphConstants.ChartType.CHART,
                                               false, false, AnnotationDataTable, ReportConstants.DATE_TIME_FORMAT);
                }
                else {
                    zCtlGraph = graph.getGraph(BatchDataTable, AlarmDataTable, MarkerDataTable, "", GraphConstants.ChartType.CHART,
                                               true, false, AnnotationDataTable,ReportConstants.DATE_TIME_FORMAT);  
                }

                zCtlGraph.Height = height;
                zCtlGraph.Width = width;
                iTextSharp.text.Image gr = iTextSharp.text.Image.GetInstance((byte[])new System.Drawing.ImageConverter().ConvertTo(zCtlGraph.GetImage(), typeof(byte[])));
                Chapter chapter = new Chapter("", 1);
                chapter.NumberDepth = 0;
                Section section = chapter.AddSection("", 0);
                List<SeriesInfo> seriesInfoList = graph.getSeriesInfo();
                Table seriesColorCode = new Table(10);
                seriesColorCode.Padding = 1;
                seriesColorCode.TableFitsPage = true;
                seriesColorCode.AutoFillEmptyCells = false;
                seriesColorCode.Border = 0;
                seriesColorCode.Width = 98;

                seriesColorCode.SetAlignment("CENTER");
                foreach (SeriesInfo seriesInfo in seriesInfoList)
                {
                    // Series on the Y2 axis are labelled separately from those on the Y axis
                    iTextSharp.text.BaseColor iTextColor = new iTextSharp.text.BaseColor(seriesInfo.Color().ToArgb());
                    // Each legend cell starts with a line naming the axis, for example "Y2 Axis"
                    // above the series name; the first value assigned here is always replaced by
                    // one of the branches.
                    string seriesInfoName = seriesInfo.Name();
                    if (seriesInfo.IsOnY2Axis())
                        seriesInfoName = "Y2 Axis\n" + seriesInfo.Name();
                    else
                        seriesInfoName = "Y Axis\n" + seriesInfo.Name();
                    Chunk ck = new Chunk(seriesInfoName, FontFactory.GetFont(FontFactory.HELVETICA, 8, 0, iTextColor));
                    iTextSharp.text.Cell seriesInfoCell = new iTextSharp.text.Cell(ck);
                    seriesInfoCell.Leading = 10;
                    seriesInfoCell.HorizontalAlignment = Element.ALIGN_MIDDLE;
                    seriesInfoCell.Border = 0;
                    seriesColorCode.AddCell(seriesInfoCell);
                }
           
                //Code added for annotation table - START
                int columnCount = 5;
                // Five columns at 65 percent width; HeaderRows = 1 repeats the header row when the
                // table crosses a page.
                PdfPTable table = new PdfPTable(columnCount);
                table.WidthPercentage = 65;
                table.HorizontalAlignment = Element.ALIGN_CENTER;
                table.SpacingBefore = 3;
                table.HeaderRows = 1; // this is the end of the table header
                // One header label is taken per PickReportParameter value; the array holds
                // columnCount entries, so more than five enum values overflow it, and the catch
                // then logs and stops.
                string[] anntateColumnHeader = new string[columnCount];
                int index = 0;
                foreach (ReportConstants.PickReportParameter p in System.Enum.GetValues(typeof(ReportConstants.PickReportParameter)))
                {
                    anntateColumnHeader[index++] = ReportConstants.getPickReportLabel(p);
                }
                this.ReportFormat.createTableHeaders(table, anntateColumnHeader);

                // AnnotationDataTable is read without a null check; a null table throws here and
                // is logged, after SetMargins has already set the page size and added any title.
                for (int cellsCounter = 0; cellsCounter < AnnotationDataTable.Rows.Count; cellsCounter++)
                {
                    char[] delimiter = "\r\n".ToCharArray();
                    // Column 2 is split on each '\r' and '\n' separately, so CRLF endings leave
                    // empty pieces: "A\r\nB" gives "A", "", "B", which fill three cells.
                    String[] annotation = AnnotationDataTable.Rows[cellsCounter][2].ToString().Split(delimiter);
                    // Each row always adds exactly five cells, padded with empty strings, which
                    // keeps the columns aligned; pieces after the fifth are dropped.
                    for (int i = 0; i < columnCount; i++)
                    {
                        if (annotation.Length >= (i + 1))
                        {
                            this.ReportFormat.createCell(table, annotation[i], false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8);

                        }
                        else
                        {
                            this.ReportFormat.createCell(table, "", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8);
                        }
                    }
                }                
                //Code added for annotation table - END
                Chapter annotationChapter = new Chapter("", 1);
                annotationChapter.NumberDepth = 0;
                Section annotationSection = annotationChapter.AddSection("", 0);

                // Combined reports get only the image. Otherwise the image follows a blank line in
                // an indented section, and a second chapter holds the legend, a blank line and the
                // annotation table.
                if (this.ReportInputs.IsCombineReport)
                {                    
                    document.Add(gr);

                }
                else
                {
                    section.Add(new Paragraph(" "));
                    section.Add(gr);
                    section.Indentation = 50f;
                    annotationSection.Add(seriesColorCode);


                    annotationSection.Add(new Paragraph("\n"));
                    annotationSection.Add(table);

                    document.Add(chapter);

                    document.Add(annotationChapter);
                
                }
 
            }
            catch (Exception ex)
            {

                ReportLogger.Write("DataGraph_PDF_Format_1_3 @ Generate() Exception : " + ex.ToString());

            }

        }

        internal override string Generate()
        {
            //This function is only applicable for HTML reports, not the case for PDF reports.
            throw new NotSupportedException();
        }
    }
}
