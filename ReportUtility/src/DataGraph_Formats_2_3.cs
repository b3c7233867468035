/*
 * Renders a batch data graph with ZedGraph and places it either into an iText PDF document or into
 * a fragment of an HTML report template. The PDF class first sets the page size and margins. It
 * then blanks UNDER/OVER cells in the batch table, draws the chart, converts it to an iText image
 * and adds it with a colour-coded series legend. The HTML classes cut the data-graph part out of
 * an embedded template, fill its stage and report placeholders, save the chart as a PNG under
 * ReportImagePath and point the fragment at that file. Each class supports one of the two Generate
 * overloads and throws NotSupportedException from the other.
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

    class DataGraph_PDF_Format_2 : DataGraph
    {
        private void SetMargins(Document document)
        {
            // The current page dimensions are read before the page size changes, so every margin
            // below is a fraction of the incoming page size, not of the A4 size being set.
            float width = document.PageSize.Width;
            float height = document.PageSize.Height;
            // Landscape A4 is the default; only the combined-report branch below can switch to
            // portrait.
            document.SetPageSize(PageSize.A4.Rotate());
            document.SetMargins(width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX], width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX], height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX], height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);

            if (this.ReportInputs.IsCombineReport)
            {
                // One column is left out of the channel count, so a 7-column table counts as 6
                // channels and goes portrait whenever 6 does not exceed
                // MAXIMUM_CHANNELS_FOR_PORTRAIT.
                if (!(BatchDataTable.Columns.Count - 1 > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT))
                {                    
                    document.SetPageSize(PageSize.A4);
                    document.SetMargins(width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX], width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX], height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX], height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);

                    // Sets the inherited Width and Height properties to the portrait graph size.
                    Width = 550;
                    Height = 350;
                }

                // Only combined reports get this title block: a blank line, the centred report
                // name, and another blank line.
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
                ReportLogger.Write("DataGraph_PDF_Format_1 @ Generate() ------------------------ ");
                // Runs first so the page size and margins, and any combined-report title, are in
                // place before the graph is added.
                SetMargins(document);
                // strTemp is the same object as BatchDataTable, so the edits below change the
                // table the graph is drawn from.
                DataTable strTemp = BatchDataTable;
                foreach (DataColumn col in strTemp.Columns)
                {
                    // The query is deferred and reads every column as a string; Field<string>
                    // throws InvalidCastException on a non-string column, and the catch below then
                    // logs and stops the whole graph.
                    var rInvalidRows = from oRows in strTemp.AsEnumerable()
                                       where oRows.Field<string>(col.ColumnName) == "UNDER" ||
                                             oRows.Field<string>(col.ColumnName) == "OVER"
                                       select oRows;

                    // The rows are gathered into a list before any row is edited, so the
                    // assignments do not run while the query is still enumerating the table.
                    var listInvalidRows = rInvalidRows.ToList();

                    for (int i = 0; i < listInvalidRows.Count; i++)
                    {
                        // Writes NaN into the matching column of each matching row,
                        // so the graph leaves a gap there instead of a spike.
                        listInvalidRows[i][col] = double.NaN;
                    }

                    // Commits after each column, so every row is back in the Unchanged state
                    // before the next column is scanned.
                    strTemp.AcceptChanges();
                }
            
                // Chart size in pixels: 700x400 by default, 550x400 for a combined report, and
                // 700x375 with an image header; a combined report takes 550x400 even with an image
                // header because it is tested first.
                int height = 400;
                int width = 700;

                if (this.ReportInputs.IsCombineReport)
                {
                    height = 400;
                    width = 550;
                }
                else if (ReportConstants.CurrentHeaderType == ReportConstants.HeaderType.IMAGE)
                {
                    height = 375;
                    width = 700;
                }
                Graph graph = new Graph();
                ZedGraphControl zCtlGraph = null;
                // Markers are drawn only when a marker table exists and IsGraphWithMarker is set;
                // otherwise null markers and a false flag are passed.
                if(MarkerDataTable == null || !this.IsGraphWithMarker){
                    zCtlGraph = graph.getGraph(BatchDataTable, AlarmDataTable, null, "", GraphConstants.ChartType.CHART,
                                               false, false, null, ReportConstants.DATE_TIME_FORMAT);
                }
                else {
                    zCtlGraph = graph.getGraph(BatchDataTable, AlarmDataTable, MarkerDataTable, "", GraphConstants.ChartType.CHART,
                                               true, false, null, ReportConstants.DATE_TIME_FORMAT);  
                }

                // The size is applied before the image is taken below.
                zCtlGraph.Height = height;
                zCtlGraph.Width = width;
                // ImageConverter turns the rendered bitmap into a byte array that iText loads as
                // an image.
                iTextSharp.text.Image gr = iTextSharp.text.Image.GetInstance((byte[])new System.Drawing.ImageConverter().ConvertTo(zCtlGraph.GetImage(), typeof(byte[])));
                // Empty titles with NumberDepth 0 keep the chapters from printing a heading or
                // number; the graph and the legend each get their own chapter.
                Chapter chapter = new Chapter("", 1);
                chapter.NumberDepth = 0;
                Section section = chapter.AddSection("", 0);
                Chapter colorCodechapter = new Chapter("", 1);
                colorCodechapter.NumberDepth = 0;
                Section colorCodesection = colorCodechapter.AddSection("", 0);
                List<SeriesInfo> seriesInfoList = graph.getSeriesInfo();
                // The legend holds ten cells per row, each a borderless cell with the series name
                // in 8-point Helvetica in the series colour; 12 series fill one row and two cells
                // of the next. Its width of 98 is a percentage of the available width.
                Table seriesColorCode = new Table(10);
                seriesColorCode.Padding = 1;
                seriesColorCode.TableFitsPage = true;
                seriesColorCode.AutoFillEmptyCells = false;
                seriesColorCode.Border = 0;
                seriesColorCode.Width = 98;


                seriesColorCode.SetAlignment("CENTER");
                foreach (SeriesInfo seriesInfo in seriesInfoList)
                {
                    iTextSharp.text.BaseColor iTextColor = new iTextSharp.text.BaseColor(seriesInfo.Color().ToArgb());
                    Chunk ck = new Chunk(seriesInfo.Name(), FontFactory.GetFont(FontFactory.HELVETICA, 8, 0, iTextColor));
                    iTextSharp.text.Cell seriesInfoCell = new iTextSharp.text.Cell(ck);
                    seriesInfoCell.Leading = 10;
                    seriesInfoCell.HorizontalAlignment = Element.ALIGN_MIDDLE;
                    seriesInfoCell.Border = 0;
                    seriesColorCode.AddCell(seriesInfoCell);
                }

                // A combined report gets only the bare image, with no legend; otherwise the image
                // sits in a section indented 50 points, followed by the legend chapter.
                if (this.ReportInputs.IsCombineReport)
                {                    
                    document.Add(gr);

                }
                else
                {
                    section.Add(gr);
                    section.Indentation = 50f;
                    colorCodesection.Add(seriesColorCode);

                    document.Add(chapter);
                    document.Add(colorCodechapter);
                }
            }
            catch (Exception ex)
            {

                // Failures are only logged: anything already added to the document stays there,
                // and the caller is not told.
                ReportLogger.Write("DataGraph_PDF_Format_1 @ Generate() Exception : " + ex.ToString());

            }

        }

        internal override string Generate()
        {
            //This function is only applicable for HTML reports, not the case for PDF reports.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Returns the filled data-graph fragment of HtmlReportTemplate_1 instead of writing to a PDF.
    /// </summary>
    class DataGraph_HTML_Format_2 : DataGraph
    {
        internal override void Generate(Document document)
        {
            //This function is only applicable for PDF reports, not the case for HTML reports.
            throw new NotSupportedException();
        }

        internal override string Generate()
        {
            // An empty template skips all of the filling below and is returned unchanged.
            string strDetailedBatchReportTemplate = ReportUtility.Properties.Resources.HtmlReportTemplate_1;

            // Code to replace Under and Over Range values -  START

            DataTable strTemp = BatchDataTable;
            // Same blanking as the PDF format, with NaN written into the matching column.
            foreach (DataColumn col in strTemp.Columns)
            {
                // There is no try/catch here, so an InvalidCastException from Field<string> on a
                // non-string column reaches the caller.
                var rInvalidRows = from oRows in strTemp.AsEnumerable()
                                   where oRows.Field<string>(col.ColumnName) == "UNDER" ||
                                         oRows.Field<string>(col.ColumnName) == "OVER"
                                   select oRows;

                var listInvalidRows = rInvalidRows.ToList();

                for (int i = 0; i < listInvalidRows.Count; i++)
                {
                    listInvalidRows[i][col] = double.NaN;
                }

                strTemp.AcceptChanges();
            }

            // Code to replace Under and Over Range values -  END
            
            if (strDetailedBatchReportTemplate != "")
            {
                // Piece 1 is the text between the first and second {STAGE} markers, or everything
                // after the marker when there is only one; a template without the marker gives a
                // one-element array, and indexing [1] throws.
                string[] stageSections = strDetailedBatchReportTemplate.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);

                string bodySection = stageSections[1];

                // The same cut on {DATA_GRAPH} leaves only the data-graph part of the stage body.
                string[] dataGraphSection =  bodySection.Split(new string[] { "{DATA_GRAPH}" }, StringSplitOptions.None);

                string StrDataGraphSection = dataGraphSection[1];

                // A note of exactly "Default" blanks the stage name and shows the report name
                // bare; a note such as "Mixing" gives "Stage : Mixing" and wraps the report name,
                // for example "(Data Graph)".
                if (this.Stage.Note == "Default")
                {
                    StrDataGraphSection = StrDataGraphSection.Replace("{STAGE_NAME}", "");
                    StrDataGraphSection = StrDataGraphSection.Replace("{REPORT_TYPE}", ReportName);
                }
                else
                {
                    StrDataGraphSection = StrDataGraphSection.Replace("{STAGE_NAME}", "Stage : " +  this.Stage.Note);
                    StrDataGraphSection = StrDataGraphSection.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
                }

                Graph graph = new Graph();
                ZedGraphControl zCtlGraph = null;
                if (MarkerDataTable == null || !this.IsGraphWithMarker)
                {
                    zCtlGraph = graph.getGraph(BatchDataTable, AlarmDataTable, null, "", GraphConstants.ChartType.CHART,
                                                   false, false, null, ReportConstants.DATE_TIME_FORMAT);
                }
                else
                {
                    zCtlGraph = graph.getGraph(BatchDataTable, AlarmDataTable, MarkerDataTable, "", GraphConstants.ChartType.CHART,
                                                   true, false, null, ReportConstants.DATE_TIME_FORMAT);
                }

                // The chart size is fixed at 700x400 here, unlike format 3, which reads the Width
                // and Height properties.
                zCtlGraph.Height = 400;
                zCtlGraph.Width = 700;

                // Save errors are swallowed, so the fragment still points at the file even if it
                // was not written. ReportImagePath is joined by plain concatenation and must end
                // with its own separator.
                try
                {
                    // A "Tag Data Graph" report is saved to its own file name; every other report
                    // name writes DataGraph.PNG.
                    if (ReportName == "Tag Data Graph")
                        zCtlGraph.GetImage().Save(ReportImagePath + "TagDataGraph.PNG", ImageFormat.Png);
                    else
                        zCtlGraph.GetImage().Save(ReportImagePath + "DataGraph.PNG", ImageFormat.Png);
                }
                catch (Exception)
                {

                }

                // This file name has to match the name used in the save above; the relative
                // Images/ path is written into the HTML as is.
                if (ReportName == "Tag Data Graph")
                    StrDataGraphSection = StrDataGraphSection.Replace("{GRAPH_IMAGE_SOURCE}", "Images/TagDataGraph.PNG");
                else
                    StrDataGraphSection = StrDataGraphSection.Replace("{GRAPH_IMAGE_SOURCE}", "Images/DataGraph.PNG");

                // Only the filled fragment is returned, not the whole template.
                strDetailedBatchReportTemplate = StrDataGraphSection;
            }
            return strDetailedBatchReportTemplate;
        }
    }

    /// <summary>
    /// Like format 2, but it uses HtmlReportTemplate_3, skips UNDER/OVER blanking, draws no markers
    /// and takes its chart size from the inherited Width and Height.
    /// </summary>
    class DataGraph_HTML_Format_3 : DataGraph
    {
        internal override void Generate(Document document)
        {
            //This function is only applicable for PDF reports, not the case for HTML reports.
            throw new NotSupportedException();
        }

        internal override string Generate()
        {
            string strDataGraphReportTemplate = ReportUtility.Properties.Resources.HtmlReportTemplate_3;

            if (strDataGraphReportTemplate != "")
            {
                string[] stageSections = strDataGraphReportTemplate.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);

                string bodySection = stageSections[1];

                string[] dataGraphSection = bodySection.Split(new string[] { "{DATA_GRAPH}" }, StringSplitOptions.None);

                string StrDataGraphSection = dataGraphSection[1];

                if (this.Stage.Note == "Default")
                {
                    StrDataGraphSection = StrDataGraphSection.Replace("{STAGE_NAME}", "");
                    StrDataGraphSection = StrDataGraphSection.Replace("{REPORT_TYPE}", ReportName);
                }
                else
                {
                    StrDataGraphSection = StrDataGraphSection.Replace("{STAGE_NAME}", "Stage : " +this.Stage.Note);
                    StrDataGraphSection = StrDataGraphSection.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
                }

                Graph graph = new Graph();
                // Null markers and a false flag are always passed, whatever IsGraphWithMarker
                // says, and no annotation table is given.
                ZedGraphControl zCtlGraph = graph.getGraph(BatchDataTable, AlarmDataTable, null, "", GraphConstants.ChartType.CHART,
                                                false, false, null, ReportConstants.DATE_TIME_FORMAT);
                zCtlGraph.Width = Width;
                zCtlGraph.Height = Height;

                try
                {
                    // Always writes DataGraph.PNG; save failures are ignored, as in format 2.
                    zCtlGraph.GetImage().Save(ReportImagePath + "DataGraph.PNG", ImageFormat.Png);
                }
                catch (Exception)
                {
                }

                StrDataGraphSection = StrDataGraphSection.Replace("{GRAPH_IMAGE_SOURCE}", "Images/DataGraph.PNG");

                strDataGraphReportTemplate = StrDataGraphSection;
            }
            return strDataGraphReportTemplate;
        }


    }

    /// <summary>
    /// Same as format 3, except the chart always gets the marker table, a true marker flag and the
    /// annotation table.
    /// </summary>
    class DataGraph_HTML_Format_3_3 : DataGraph
    {
        internal override void Generate(Document document)
        {
            //This function is only applicable for PDF reports, not the case for HTML reports.
            throw new NotSupportedException();
        }

        internal override string Generate()
        {
            string strDataGraphReportTemplate = ReportUtility.Properties.Resources.HtmlReportTemplate_3;

            if (strDataGraphReportTemplate != "")
            {
                string[] stageSections = strDataGraphReportTemplate.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);

                string bodySection = stageSections[1];

                string[] dataGraphSection = bodySection.Split(new string[] { "{DATA_GRAPH}" }, StringSplitOptions.None);

                string StrDataGraphSection = dataGraphSection[1];

                if (this.Stage.Note == "Default")
                {
                    StrDataGraphSection = StrDataGraphSection.Replace("{STAGE_NAME}", "");
                    StrDataGraphSection = StrDataGraphSection.Replace("{REPORT_TYPE}", ReportName);
                }
                else
                {
                    StrDataGraphSection = StrDataGraphSection.Replace("{STAGE_NAME}", "Stage : " + this.Stage.Note);
                    StrDataGraphSection = StrDataGraphSection.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
                }

                Graph graph = new Graph();
                // IsGraphWithMarker and a null marker table are not checked here; MarkerDataTable
                // is passed as it is.
                ZedGraphControl zCtlGraph = graph.getGraph(BatchDataTable, AlarmDataTable, MarkerDataTable, "", GraphConstants.ChartType.CHART,
                                                true, false, AnnotationDataTable, ReportConstants.DATE_TIME_FORMAT);
                zCtlGraph.Width = Width;
                zCtlGraph.Height = Height;

                try
                {
                    zCtlGraph.GetImage().Save(ReportImagePath + "DataGraph.PNG", ImageFormat.Png);
                }
                catch (Exception)
                {
                }

                StrDataGraphSection = StrDataGraphSection.Replace("{GRAPH_IMAGE_SOURCE}", "Images/DataGraph.PNG");

                strDataGraphReportTemplate = StrDataGraphSection;
            }
            return strDataGraphReportTemplate;
        }
    }
}
