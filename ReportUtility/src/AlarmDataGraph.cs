/*
 * Builds the alarm data graph part of a report, either as an HTML fragment or as content added to
 * an iTextSharp PDF document. The abstract base's GetInstance picks a concrete subclass from the
 * requested output format and the global REPORT_TEMPLATES and REPORT_FOR_INDUSTRY settings. The
 * caller must then use the Generate overload that matches that format, because the other overload
 * throws NotImplementedException. HTML variants cut the graph section out of a resource template,
 * fill its stage, title and image tags, and save the ZedGraph chart as a PNG under
 * ReportImagePath. PDF variants set the page size and margins, add the chart as an image with a
 * coloured series legend, and the Rubber variant also adds an annotation table.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using iTextSharp.text;
using iTextSharp.text.pdf;


namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Holds the chart size and margin settings shared by every format subclass, and the factory
    /// that chooses one of them; the data tables, Stage and report flags the subclasses read are
    /// inherited members, not declared here.
    /// </summary>
    abstract class AlarmDataGraph : ReportTypes
    {
        /// <summary>
        /// Default page margins as four fractions of page size, readable and replaceable through
        /// Margins.
        /// </summary>
        private float[] fPageMargins = new float[] { 0.08f, 0.03f, 0.02f, 0.02f };
        /// <summary>
        /// Default title. The HTML Format_1 variants compare this against "Tag Data Graph" to
        /// choose the PNG file name, so renaming the report to exactly that text switches the image
        /// file.
        /// </summary>
        private string strReportName = "Alarm Data Graph";
        /// <summary>
        /// Default chart size in pixels (750 x 375) that the HTML Format_1 and Format_3 variants
        /// apply to the ZedGraph control; the PDF variants size the chart from their own local
        /// values instead.
        /// </summary>
        private int iWidth = 750;
        private int iHeight = 375;

        /// <summary>
        /// Each subclass implements only the overload for its own format; the other one throws
        /// NotImplementedException.
        /// </summary>
        internal abstract override void Generate(iTextSharp.text.Document document);
        internal abstract override string Generate();

        /// <summary>
        /// Chooses by format, then template, then industry. Examples: PDF, FORMAT_4, Rubber gives
        /// AlarmDataGraph_PDF_Format_1_3; HTML, FORMAT_2 gives AlarmDataGraph_HTML_Format_1
        /// whatever the industry; PDF with FORMAT_1 or FORMAT_2 matches no branch.
        /// </summary>
        internal static AlarmDataGraph GetInstance(ReportConstants.ReportFormat reportFormat)
        {
            if (reportFormat == ReportConstants.ReportFormat.PDF)
            {
                if ((ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3) || (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4))
                {
                    if(ReportConstants.REPORT_FOR_INDUSTRY == ReportConstants.ReportForIndustry.Rubber)
                    return new AlarmDataGraph_PDF_Format_1_3();
                    else
                        return new AlarmDataGraph_PDF_Format_1();
                }
            }
            else if (reportFormat == ReportConstants.ReportFormat.HTML)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                {
                    if (ReportConstants.REPORT_FOR_INDUSTRY == ReportConstants.ReportForIndustry.Rubber)
                        return new AlarmDataGraph_HTML_Format_1_3();
                    else
                        return new AlarmDataGraph_HTML_Format_1();
                }
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2)
                {
                    return new AlarmDataGraph_HTML_Format_1();
                }
                else if ((ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3) || (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4))
                {
                    if (ReportConstants.REPORT_FOR_INDUSTRY == ReportConstants.ReportForIndustry.Rubber)
                        return new AlarmDataGraph_HTML_Format_3_3();
                    else
                        return new AlarmDataGraph_HTML_Format_3();
                }
            }

            // Any unmatched format or template combination ends here, so callers must check for
            // null before calling Generate.
            return null;
        }

        
        /// <summary>
        /// Setting Width or Height before Generate changes the chart size in the variants that read
        /// them; the PDF SetMargins methods write 550 x 350 here for portrait combined reports.
        /// </summary>
        public int Width { get { return iWidth; } set { iWidth = value; } }
        public int Height { get { return iHeight; } set { iHeight = value; } }
        public float[] Margins { get { return fPageMargins; } set { fPageMargins = value; } }
        public override string ReportName { get { return strReportName; } set { strReportName = value; } }
        /// <summary>
        /// Fixed at DATA_GRAPH for every subclass, whatever ReportName is set to.
        /// </summary>
        public override ReportConstants.ReportType ReportType { get { return ReportConstants.ReportType.DATA_GRAPH; } }
    }

    /// <summary>
    /// Chosen for HTML with FORMAT_1 outside the Rubber industry, and for every HTML FORMAT_2
    /// report; it draws markers but no annotations.
    /// </summary>
    class AlarmDataGraph_HTML_Format_1 : AlarmDataGraph
    {
        internal override void Generate(iTextSharp.text.Document document)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Loads HtmlReportTemplate_1, keeps only the alarm graph section of the stage block, fills
        /// the stage and title tags, renders and saves the chart, then points the image tag at the
        /// saved file.
        /// </summary>
        internal override string Generate()
        {
            string result = ReportUtility.Properties.Resources.HtmlReportTemplate_1;
            if(result != "")
            {
                // The template needs at least one STAGE_TAG, and the stage section at least one
                // ALARM_DATA_GRAPH_TAG; otherwise indexing [1] throws. Index 1 is the text after
                // the first tag, up to the next one.
                string[] templateArray = result.Split(new string[] { ReportConstants.STAGE_TAG }, StringSplitOptions.None);
                string section = templateArray[1];
                string[] sectionArray = section.Split(new string [] {ReportConstants.ALARM_DATA_GRAPH_TAG}, StringSplitOptions.None);
                string generatedStyle = sectionArray[1];
                // With Note "Default" the stage line is blanked and the bare title is used. With
                // Note "Cure" the stage line becomes "Stage : Cure" and the title becomes "(Alarm
                // Data Graph)".
                if (this.Stage.Note == "Default")
                {
                    generatedStyle = generatedStyle.Replace(ReportConstants.STAGE_NAME_TAG, "");
                    generatedStyle = generatedStyle.Replace(ReportConstants.REPORT_TYPE_TAG, ReportName);
                }
                else
                {
                    generatedStyle = generatedStyle.Replace(ReportConstants.STAGE_NAME_TAG, "Stage : " + this.Stage.Note);
                    generatedStyle = generatedStyle.Replace(ReportConstants.REPORT_TYPE_TAG, "(" + ReportName + ")");
                }
                
                GraphicsUtility.CLASS.Graph graph = new GraphicsUtility.CLASS.Graph();

                ZedGraph.ZedGraphControl zg = null;
                // Markers are drawn only when a marker table exists and IsGraphWithMarker is set.
                // Otherwise a null table is passed with the marker flag false.
                if (MarkerDataTable == null || !IsGraphWithMarker)
                    zg = graph.getGraph(BatchAlarmDataTable, AlarmDataTable, null, "", GraphicsUtility.UI.GraphConstants.ChartType.LineChart, false, false, null, ReportConstants.DATE_TIME_FORMAT);
                else
                    zg = graph.getGraph(BatchAlarmDataTable, AlarmDataTable, MarkerDataTable, "", GraphicsUtility.UI.GraphConstants.ChartType.LineChart, true, false, null, ReportConstants.DATE_TIME_FORMAT);


                // The size must be set before GetImage so the saved PNG uses Width x Height, 750 x
                // 375 by default.
                zg.Height = Height;
                zg.Width = Width;


                //graph image
                try
                {
                    // The file name depends on ReportName, so a "Tag Data Graph" report does not
                    // overwrite AlarmDataGraph.PNG. The name must stay the same as the one placed
                    // in the src tag below.
                    if (ReportName == "Tag Data Graph")
                        zg.GetImage().Save(ReportImagePath + "TagDataGraph.PNG", System.Drawing.Imaging.ImageFormat.Png);
                    else
                        zg.GetImage().Save(ReportImagePath + "AlarmDataGraph.PNG", System.Drawing.Imaging.ImageFormat.Png);
                }
                catch (Exception)
                {
                }

                // The src is built from ReportImageWebPath plus "Images/", while the file is
                // written under ReportImagePath, so the two paths must point at the same folder.
                if (ReportName == "Tag Data Graph")
                    generatedStyle = generatedStyle.Replace(ReportConstants.GRAPH_IMAGE_SOURCE_TAG, ReportImageWebPath + "Images/" + "TagDataGraph.PNG");
                else
                    generatedStyle = generatedStyle.Replace(ReportConstants.GRAPH_IMAGE_SOURCE_TAG, ReportImageWebPath + "Images/" + "AlarmDataGraph.PNG");

                // Only the filled graph section is returned, not the whole template.
                result = generatedStyle;
            }

            // An empty resource string is returned unchanged, so the caller gets "" rather than an
            // exception.
            return result;
        }

    }

    /// <summary>
    /// Chosen for HTML with FORMAT_1 in the Rubber industry. It differs from
    /// AlarmDataGraph_HTML_Format_1 by passing AnnotationDataTable to the chart and by its fixed
    /// chart size.
    /// </summary>
    class AlarmDataGraph_HTML_Format_1_3 : AlarmDataGraph
    {
        internal override void Generate(iTextSharp.text.Document document)
        {
            throw new NotImplementedException();
        }

        internal override string Generate()
        {
            string result = ReportUtility.Properties.Resources.HtmlReportTemplate_1;
            if (result != "")
            {
                string[] templateArray = result.Split(new string[] { ReportConstants.STAGE_TAG }, StringSplitOptions.None);
                string section = templateArray[1];
                string[] sectionArray = section.Split(new string [] {ReportConstants.ALARM_DATA_GRAPH_TAG}, StringSplitOptions.None);
                string generatedStyle = sectionArray[1];
                if (this.Stage.Note == "Default")
                {
                    generatedStyle = generatedStyle.Replace(ReportConstants.STAGE_NAME_TAG, "");
                    generatedStyle = generatedStyle.Replace(ReportConstants.REPORT_TYPE_TAG, ReportName);
                }
                else
                {
                    generatedStyle = generatedStyle.Replace(ReportConstants.STAGE_NAME_TAG, "Stage : " + this.Stage.Note);
                    generatedStyle = generatedStyle.Replace(ReportConstants.REPORT_TYPE_TAG, "(" + ReportName + ")");
                }
                
                GraphicsUtility.CLASS.Graph graph = new GraphicsUtility.CLASS.Graph();

                ZedGraph.ZedGraphControl zg = null;
                if (MarkerDataTable == null || !IsGraphWithMarker)
                    zg = graph.getGraph(BatchAlarmDataTable, AlarmDataTable, null, "", GraphicsUtility.UI.GraphConstants.ChartType.LineChart, false, false, AnnotationDataTable, ReportConstants.DATE_TIME_FORMAT);
                else
                    zg = graph.getGraph(BatchAlarmDataTable, AlarmDataTable, MarkerDataTable, "", GraphicsUtility.UI.GraphConstants.ChartType.LineChart, true, false, AnnotationDataTable, ReportConstants.DATE_TIME_FORMAT);


                // Fixed 700 x 400 here, so the Width and Height properties have no effect in this
                // variant.
                zg.Height = 400;
                zg.Width = 700;

                iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance((byte[])new System.Drawing.ImageConverter().ConvertTo(zg.GetImage(), typeof(byte[])));        
                
                //graph image
                try
                {
                    if (ReportName == "Tag Data Graph")
                        zg.GetImage().Save(ReportImagePath + "TagDataGraph.PNG", System.Drawing.Imaging.ImageFormat.Png);
                    else
                        zg.GetImage().Save(ReportImagePath + "AlarmDataGraph.PNG", System.Drawing.Imaging.ImageFormat.Png);
                }
                catch (Exception)
                {
                }

                if (ReportName == "Tag Data Graph")
                    generatedStyle = generatedStyle.Replace(ReportConstants.GRAPH_IMAGE_SOURCE_TAG, ReportImageWebPath + "Images/" + "TagDataGraph.PNG");
                else
                    generatedStyle = generatedStyle.Replace(ReportConstants.GRAPH_IMAGE_SOURCE_TAG, ReportImageWebPath + "Images/" + "AlarmDataGraph.PNG");

                result = generatedStyle;
            }

            return result;
        }

    }

    /// <summary>
    /// Chosen for HTML with FORMAT_3 or FORMAT_4 outside Rubber. It uses HtmlReportTemplate_3,
    /// never draws markers or annotations, and always writes AlarmDataGraph.PNG, even when
    /// ReportName is "Tag Data Graph".
    /// </summary>
    class AlarmDataGraph_HTML_Format_3 : AlarmDataGraph
    {
        internal override void Generate(iTextSharp.text.Document document)
        {
            throw new NotImplementedException();
        }

        internal override string Generate()
        {
            string result = ReportUtility.Properties.Resources.HtmlReportTemplate_3;
            if (result != "")
            {
                string[] templateArray = result.Split(new string[] { ReportConstants.STAGE_TAG }, StringSplitOptions.None);
                string section = templateArray[1];
                string[] sectionArray = section.Split(new string[] { ReportConstants.ALARM_DATA_GRAPH_TAG }, StringSplitOptions.None);
                string generatedStyle = sectionArray[1];
                if (this.Stage.Note == "Default")
                {
                    generatedStyle = generatedStyle.Replace(ReportConstants.STAGE_NAME_TAG, "");
                    generatedStyle = generatedStyle.Replace(ReportConstants.REPORT_TYPE_TAG, ReportName);
                }
                else
                {
                    generatedStyle = generatedStyle.Replace(ReportConstants.STAGE_NAME_TAG, "Stage : " + this.Stage.Note);
                    generatedStyle = generatedStyle.Replace(ReportConstants.REPORT_TYPE_TAG, "(" + ReportName + ")");
                }
                
                GraphicsUtility.CLASS.Graph graph = new GraphicsUtility.CLASS.Graph();

                // No marker table, no annotation table and the marker flag false, so
                // IsGraphWithMarker is ignored here.
                ZedGraph.ZedGraphControl zg = graph.getGraph(BatchAlarmDataTable, AlarmDataTable, null, "", GraphicsUtility.UI.GraphConstants.ChartType.LineChart, false, false, null, ReportConstants.DATE_TIME_FORMAT);

                zg.Width = Width;
                zg.Height = Height;


                //graph image
                try
                {
                    // Any save failure is swallowed, and the HTML below still refers to the file
                    // name.
                    zg.GetImage().Save(ReportImagePath + "AlarmDataGraph.PNG", System.Drawing.Imaging.ImageFormat.Png);
                }
                catch (Exception)
                {
                }


                    // The src is relative ("Images/...") without ReportImageWebPath, so it
                    // resolves against wherever the generated HTML is opened.
                    generatedStyle = generatedStyle.Replace(ReportConstants.GRAPH_IMAGE_SOURCE_TAG, "Images/" + "AlarmDataGraph.PNG");

                result = generatedStyle;
            }

            return result;
        }

    }

    /// <summary>
    /// Chosen for HTML with FORMAT_3 or FORMAT_4 in the Rubber industry; same flow as
    /// AlarmDataGraph_HTML_Format_3, but with markers and annotations.
    /// </summary>
    class AlarmDataGraph_HTML_Format_3_3 : AlarmDataGraph
    {
        internal override void Generate(iTextSharp.text.Document document)
        {
            throw new NotImplementedException();
        }

        internal override string Generate()
        {
            string result = ReportUtility.Properties.Resources.HtmlReportTemplate_3;
            if (result != "")
            {
                string[] templateArray = result.Split(new string[] { ReportConstants.STAGE_TAG }, StringSplitOptions.None);
                string section = templateArray[1];
                string[] sectionArray = section.Split(new string[] { ReportConstants.ALARM_DATA_GRAPH_TAG }, StringSplitOptions.None);
                string generatedStyle = sectionArray[1];
                if (this.Stage.Note == "Default")
                {
                    generatedStyle = generatedStyle.Replace(ReportConstants.STAGE_NAME_TAG, "");
                    generatedStyle = generatedStyle.Replace(ReportConstants.REPORT_TYPE_TAG, ReportName);
                }
                else
                {
                    generatedStyle = generatedStyle.Replace(ReportConstants.STAGE_NAME_TAG, "Stage : " + this.Stage.Note);
                    generatedStyle = generatedStyle.Replace(ReportConstants.REPORT_TYPE_TAG, "(" + ReportName + ")");
                }
                
                GraphicsUtility.CLASS.Graph graph = new GraphicsUtility.CLASS.Graph();

                ZedGraph.ZedGraphControl zg = null;

                // Always passes MarkerDataTable with the marker flag true, whatever
                // IsGraphWithMarker is or whether the table is null, and adds the annotation
                // table.
                zg = graph.getGraph(BatchAlarmDataTable, AlarmDataTable, MarkerDataTable, "", GraphicsUtility.UI.GraphConstants.ChartType.LineChart, true, false, AnnotationDataTable, ReportConstants.DATE_TIME_FORMAT);

                zg.Width = Width;
                zg.Height = Height;


                //graph image
                try
                {
                    // Overwrites any earlier AlarmDataGraph.PNG in the same folder; a failure is
                    // ignored.
                    zg.GetImage().Save(ReportImagePath + "AlarmDataGraph.PNG", System.Drawing.Imaging.ImageFormat.Png);
                }
                catch (Exception)
                {
                }


                generatedStyle = generatedStyle.Replace(ReportConstants.GRAPH_IMAGE_SOURCE_TAG, "Images/" + "AlarmDataGraph.PNG");

                result = generatedStyle;
            }

            return result;
        }

    }

    /// <summary>
    /// Chosen for PDF with FORMAT_3 or FORMAT_4 outside Rubber; adds the chart and a series legend
    /// to the document passed in.
    /// </summary>
    class AlarmDataGraph_PDF_Format_1 : AlarmDataGraph
    {
        /// <summary>
        /// Switches to A4 landscape, then, for a combined report with few enough channels, to A4
        /// portrait with portrait margins, and finally adds a centred title between blank lines.
        /// </summary>
        private void SetMargins(iTextSharp.text.Document document)
        {
            // The size is read before SetPageSize, so the margins are fractions of the incoming
            // page's width and height, not of the new A4 size.
            float width = document.PageSize.Width;
            float height = document.PageSize.Height;

            document.SetPageSize(iTextSharp.text.PageSize.A4.Rotate());
            document.SetMargins(width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                         width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                         height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                         height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            // Only combined reports can switch to portrait and get their own title; a standalone
            // graph stays landscape with no title here.
            if (ReportInputs.IsCombineReport)
            {
                // One column of the table is excluded from the count. Example: 6 columns gives 5
                // channels, which go portrait if MAXIMUM_CHANNELS_FOR_PORTRAIT is 5 or more.
                if (BatchAlarmDataTable.Columns.Count - 1 <= ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
                {
                    document.SetPageSize(iTextSharp.text.PageSize.A4);
                    document.SetMargins(width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                                     width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                                     height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                                     height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
                    Width = 550;
                    Height = 350;
                }

                // The title block is added directly to the document, so it comes before the chart
                // that Generate adds.
                document.Add(new iTextSharp.text.Paragraph("\n"));
                iTextSharp.text.Paragraph reportNameParagraph = new iTextSharp.text.Paragraph(ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                reportNameParagraph.SetAlignment("CENTER");

                document.Add(reportNameParagraph);
                document.Add(new iTextSharp.text.Paragraph("\n"));
            }
        }

        /// <summary>
        /// Must call SetMargins first so the page setup and title come before the chart. It then
        /// renders the chart, builds a legend table from the series the chart produced, and adds
        /// content depending on IsCombineReport.
        /// </summary>
        internal override void Generate(iTextSharp.text.Document document)
        {
            try
            {
                ReportLogger.Write("AlarmDataGraph_PDF_Format_1 @ Generate() ------------------------ ");

                SetMargins(document);

                // Standalone charts are 700 x 375 and combined ones 550 x 400; these locals, not
                // the Width and Height properties, size the chart.
                int height = 375;
                int width = 700;
                if (ReportInputs.IsCombineReport)
                {
                    height = 400;
                    width = 550;
                }

                //Create Graph
                GraphicsUtility.CLASS.Graph graph = new GraphicsUtility.CLASS.Graph();

                ZedGraph.ZedGraphControl zg = null;
                if (MarkerDataTable == null || !IsGraphWithMarker)
                    zg = graph.getGraph(BatchAlarmDataTable, AlarmDataTable, null, "", GraphicsUtility.UI.GraphConstants.ChartType.LineChart, false, false, null, ReportConstants.DATE_TIME_FORMAT);
                else
                    zg = graph.getGraph(BatchAlarmDataTable, AlarmDataTable, MarkerDataTable, "", GraphicsUtility.UI.GraphConstants.ChartType.LineChart, true, false, null, ReportConstants.DATE_TIME_FORMAT);

                zg.Height = height;
                zg.Width = width;

                // ImageConverter turns the rendered Bitmap into encoded image bytes, from which
                // iTextSharp builds an embeddable image.
                iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance((byte[])new System.Drawing.ImageConverter().ConvertTo(zg.GetImage(), typeof(byte[])));

                //Create Chapter
                iTextSharp.text.Chapter imageChapter = new iTextSharp.text.Chapter("", 1);
                // NumberDepth 0 hides the chapter number, so the chapter only groups content
                // without a visible heading number.
                imageChapter.NumberDepth = 0;
                iTextSharp.text.Section imageSection = imageChapter.AddSection("", 0);


                iTextSharp.text.Chapter seriesInfoChapter = new iTextSharp.text.Chapter("", 1);
                seriesInfoChapter.NumberDepth = 0;
                iTextSharp.text.Section seriesInfoSection = seriesInfoChapter.AddSection("", 0);


                //Prepare Series Info
                List<GraphicsUtility.UI.SeriesInfo> seriesInfo = graph.getSeriesInfo();

                //Create Table
                iTextSharp.text.Table table = new iTextSharp.text.Table(10);
                // Ten columns, one legend cell per series; an eleventh series wraps to a second
                // row.
                table.Padding = 1;
                table.TableFitsPage = true;
                table.AutoFillEmptyCells = false;
                // Width is a percentage of the available page width.
                table.Width = 98;
                table.Border = 0;
                table.SetAlignment("CENTER");

                
                //create column
                foreach (GraphicsUtility.UI.SeriesInfo info in seriesInfo)
                {
                    // Each legend name is printed in its series colour, converted from the
                    // System.Drawing ARGB value.
                    iTextSharp.text.BaseColor cellColor = new iTextSharp.text.BaseColor(info.Color().ToArgb());
                    Chunk chunk = new Chunk(info.Name(), FontFactory.GetFont(FontFactory.HELVETICA, 8, iTextSharp.text.Font.NORMAL, cellColor));
                    iTextSharp.text.Cell cell = new iTextSharp.text.Cell(chunk);
                    cell.Leading = 10;
                    cell.HorizontalAlignment = 5;
                    cell.Border = 0;
                    table.AddCell(cell);
                }

                // A combined report gets only the chart image; the legend table is built but not
                // added.
                if (ReportInputs.IsCombineReport)
                {
                    //Draing Combine Report
                    document.Add(image);
                }
                else
                {
                    //Drawing Graph
                    imageSection.Add(image);
                    imageSection.Indentation = 50;
                    seriesInfoSection.Add(table);

                    // The image chapter is added before the legend chapter, so the legend prints
                    // below the chart.
                    document.Add(imageChapter);
                    document.Add(seriesInfoChapter);
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so anything already added to the
                // document stays and the caller carries on.
                ReportLogger.Write("AlarmDataGraph_PDF_Format_1 @ Generate() Exception : " + ex.ToString());
            }

        }
        internal override string Generate()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Chosen for PDF with FORMAT_3 or FORMAT_4 in the Rubber industry. Compared with
    /// AlarmDataGraph_PDF_Format_1, it adds annotations to the chart, Y or Y2 axis labels to the
    /// legend, and an annotation table.
    /// </summary>
    class AlarmDataGraph_PDF_Format_1_3 : AlarmDataGraph
    {
        /// <summary>
        /// Same page-size, margin and title logic as AlarmDataGraph_PDF_Format_1.SetMargins.
        /// </summary>
        private void SetMargins(iTextSharp.text.Document document)
        {
            float width = document.PageSize.Width;
            float height = document.PageSize.Height;

            document.SetPageSize(iTextSharp.text.PageSize.A4.Rotate());
            document.SetMargins(width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                         width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                         height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                         height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            if (ReportInputs.IsCombineReport)
            {
                if (BatchAlarmDataTable.Columns.Count - 1 <= ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
                {
                    document.SetPageSize(iTextSharp.text.PageSize.A4);
                    document.SetMargins(width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                                     width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                                     height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                                     height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
                    Width = 550;
                    Height = 350;
                }

                document.Add(new iTextSharp.text.Paragraph("\n"));
                iTextSharp.text.Paragraph reportNameParagraph = new iTextSharp.text.Paragraph(ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                reportNameParagraph.SetAlignment("CENTER");

                document.Add(reportNameParagraph);
                document.Add(new iTextSharp.text.Paragraph("\n"));
            }
        }

        /// <summary>
        /// Same flow as AlarmDataGraph_PDF_Format_1.Generate, plus an annotation table.
        /// AnnotationDataTable must be non-null, or the row count access throws and the exception
        /// is only logged.
        /// </summary>
        internal override void Generate(iTextSharp.text.Document document)
        {
            try
            {
                ReportLogger.Write("AlarmDataGraph_PDF_Format_1_3 @ Generate() ------------------------ ");

                SetMargins(document);

                int height = 375;
                int width = 700;
                if (ReportInputs.IsCombineReport)
                {
                    height = 400;
                    width = 550;
                }

                //Create Graph
                GraphicsUtility.CLASS.Graph graph = new GraphicsUtility.CLASS.Graph();

                ZedGraph.ZedGraphControl zg = null;
                // AnnotationDataTable is passed in both branches, so annotations are drawn with or
                // without markers.
                if (MarkerDataTable == null || !IsGraphWithMarker)
                    zg = graph.getGraph(BatchAlarmDataTable, AlarmDataTable, null, "", GraphicsUtility.UI.GraphConstants.ChartType.LineChart, false, false, AnnotationDataTable, ReportConstants.DATE_TIME_FORMAT);
                else
                    zg = graph.getGraph(BatchAlarmDataTable, AlarmDataTable, MarkerDataTable, "", GraphicsUtility.UI.GraphConstants.ChartType.LineChart, true, false, AnnotationDataTable, ReportConstants.DATE_TIME_FORMAT);

                zg.Height = height;
                zg.Width = width;

                iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance((byte[])new System.Drawing.ImageConverter().ConvertTo(zg.GetImage(), typeof(byte[])));

                //Create Chapter
                iTextSharp.text.Chapter imageChapter = new iTextSharp.text.Chapter("", 1);
                imageChapter.NumberDepth = 0;
                iTextSharp.text.Section imageSection = imageChapter.AddSection("", 0);


                iTextSharp.text.Chapter seriesInfoChapter = new iTextSharp.text.Chapter("", 1);
                seriesInfoChapter.NumberDepth = 0;
                iTextSharp.text.Section seriesInfoSection = seriesInfoChapter.AddSection("", 0);


                //Prepare Series Info
                List<GraphicsUtility.UI.SeriesInfo> seriesInfo = graph.getSeriesInfo();

                //Create Table
                iTextSharp.text.Table table = new iTextSharp.text.Table(10);
                table.Padding = 1;
                table.TableFitsPage = true;
                table.AutoFillEmptyCells = false;
                table.Width = 98;
                table.Border = 0;
                table.SetAlignment("CENTER");

                //create column
                foreach (GraphicsUtility.UI.SeriesInfo info in seriesInfo)
                {
                    iTextSharp.text.BaseColor cellColor = new iTextSharp.text.BaseColor(info.Color().ToArgb());
                    string infoName = info.Name();
                    // Each legend label names its axis. A series "Temp" on the second axis prints
                    // as "Y2 Axis" over "Temp" on two lines.
                    if(info.IsOnY2Axis())
                        infoName = "Y2 Axis\n" + info.Name();
                    else
                        infoName = "Y Axis\n" + info.Name();

                    Chunk chunk = new Chunk(infoName, FontFactory.GetFont(FontFactory.HELVETICA, 8, iTextSharp.text.Font.NORMAL, cellColor));
                    iTextSharp.text.Cell cell = new iTextSharp.text.Cell(chunk);
                    cell.Leading = 10;
                    cell.HorizontalAlignment = 5;
                    cell.Border = 0;
                    table.AddCell(cell);
                }

                //For Annotation Table
                int dataRowCount = AnnotationDataTable.Rows.Count;
                // Five columns, centred at 65 percent of the page width; the header row is
                // repeated when the table runs onto another page.
                int oNoOfCols = 5;
                PdfPTable annotationtable = new PdfPTable(oNoOfCols);
                annotationtable.WidthPercentage = 65;
                annotationtable.HorizontalAlignment = Element.ALIGN_CENTER;
                annotationtable.SpacingBefore = 3f;
                annotationtable.HeaderRows = 1;


                // Headers come from the PickReportParameter values in enum order; the array has
                // room for five.
                String[] oTableColHeaders = new String[oNoOfCols];
                int oTableColIndex = 0;
                foreach (ReportConstants.PickReportParameter oReportParam in Enum.GetValues(typeof(ReportConstants.PickReportParameter)))
                {
                    oTableColHeaders[oTableColIndex++] = ReportConstants.getPickReportLabel(oReportParam);
                }

                ReportFormat.createTableHeaders(annotationtable, oTableColHeaders);

                // Only column 2 of each annotation row is read; its lines are spread across the
                // five table columns.
                for (int oTableRow = 0; oTableRow < AnnotationDataTable.Rows.Count; oTableRow++)
                {
                    // Each character of Environment.NewLine counts as a separator on its own.
                    char[] splitChar = Environment.NewLine.ToCharArray();
                    string[] stringArray = AnnotationDataTable.Rows[oTableRow][2].ToString().Split(splitChar);
                    for (int oTableCol = 0; oTableCol < oNoOfCols; oTableCol++)
                    {
                        // Surplus parts beyond five are dropped, and missing ones become empty
                        // cells. With three parts, the last two cells are blank.
                        if (stringArray.Length >= oTableCol + 1)
                            ReportFormat.createCell(annotationtable, (stringArray[oTableCol]), false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 1, 5, 8);
                        else
                            ReportFormat.createCell(annotationtable, "", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 1, 5, 8);
                    }

                }


                // This chapter holds both the legend and the annotation table; the
                // seriesInfoChapter built above is not added in this variant.
                iTextSharp.text.Chapter annotationChapter = new iTextSharp.text.Chapter("", 1);
                annotationChapter.NumberDepth = 0;
                iTextSharp.text.Section annotationTableSection = annotationChapter.AddSection("", 0);



                // A combined report gets only the chart image; neither the legend nor the
                // annotation table is added.
                if (ReportInputs.IsCombineReport)
                {
                    //Draing Combine Report
                    document.Add(image);
                }
                else
                {
                    //Drawing Graph

                    imageSection.Add(new iTextSharp.text.Paragraph(" "));
                    // A blank paragraph is placed before the image to push it down from the top of
                    // its section.
                    imageSection.Add(image);
                    imageSection.Indentation = 50;
                    // Order within the chapter is legend, blank line, then annotation table.
                    annotationTableSection.Add(table);
                    annotationTableSection.Add(new iTextSharp.text.Paragraph("\n"));
                    
                    annotationTableSection.Add(annotationtable);
                    
                    // The chart chapter is added first, so the legend and annotations print below
                    // it.
                    document.Add(imageChapter);
                    document.Add(annotationChapter);
                }

            }
            catch (Exception ex)
            {
                // Logged and swallowed like the other PDF variant, so partial content may remain
                // in the document.
                ReportLogger.Write("AlarmDataGraph_PDF_Format_1_3 @ Generate() Exception : " + ex.ToString());
            }

        }
        internal override string Generate()
        {
            throw new NotImplementedException();
        }
    }

}
