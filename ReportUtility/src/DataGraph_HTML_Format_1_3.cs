/*
 * Builds the HTML for a data graph section. It fills the graph part of HtmlReportTemplate_1 with
 * the stage and report name and draws a line chart from BatchDataTable, AlarmDataTable and
 * AnnotationDataTable through GraphicsUtility. It then saves the chart as a PNG under
 * ReportImagePath and points the template's image source at that file. Only the text after the
 * first {STAGE} marker, and within it the text after the first {DATA_GRAPH} marker, is returned.
 */
using System;
using System.Linq;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    class DataGraph_HTML_Format_1_3 : DataGraph
    {
        /// <summary>
        /// Create the Report
        /// </summary>
        /// <param name="document">iTextsharp document</param>
        internal override void Generate(iTextSharp.text.Document document)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Generate HTML Report
        /// </summary>
        /// <returns></returns>
        internal override string Generate()
        {
            string strDataGraphTemplate = ReportUtility.Properties.Resources.HtmlReportTemplate_1;

            // An empty template is returned as is. A missing {STAGE} or {DATA_GRAPH} marker makes
            // the index reads below throw IndexOutOfRangeException.
            if (strDataGraphTemplate != "")
            {
                string[] strBatchSplitArray = strDataGraphTemplate.Split(new String[] { "{STAGE}" }, StringSplitOptions.None);
                string strBatchTemplate = strBatchSplitArray[1];

                string[] strStageSplitArray = strBatchTemplate.Split(new String[] { "{DATA_GRAPH}" }, StringSplitOptions.None);
                string strStageTemplate = strStageSplitArray[1];

                //If Default then remove stage from report
                if (Stage.Note == "Default")
                {
                    strStageTemplate = strStageTemplate.Replace("{STAGE_NAME}", "");
                    strStageTemplate = strStageTemplate.Replace("{REPORT_TYPE}", ReportName);
                }
                else
                {
                    strStageTemplate = strStageTemplate.Replace("{STAGE_NAME}", "Stage : " + Stage.Note);
                    strStageTemplate = strStageTemplate.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
                }

                GraphicsUtility.CLASS.Graph objGraph;
                objGraph = new GraphicsUtility.CLASS.Graph();

                ZedGraph.ZedGraphControl graphImage = null;

                // Markers are drawn only when MarkerDataTable exists and IsGraphWithMarker is set.
                // Otherwise null markers and a false flag are passed.
                if (MarkerDataTable == null || !IsGraphWithMarker)
                    graphImage = objGraph.getGraph(BatchDataTable, AlarmDataTable, null, "",
                        GraphicsUtility.UI.GraphConstants.ChartType.LINE, false, false, AnnotationDataTable, ReportConstants.DATE_TIME_FORMAT);
                else
                    graphImage = objGraph.getGraph(BatchDataTable, AlarmDataTable, MarkerDataTable, "",
                        GraphicsUtility.UI.GraphConstants.ChartType.LINE, true, false, AnnotationDataTable, ReportConstants.DATE_TIME_FORMAT);

                // The size is set before GetImage, so the saved picture is 700 wide by 400 high.
                graphImage.Height = 400;
                graphImage.Width = 700;

                iTextSharp.text.Image gif = iTextSharp.text.Image.GetInstance((byte[])new System.Drawing.ImageConverter().ConvertTo(graphImage.GetImage(), typeof(byte[])));
                {
                    // Save errors are swallowed, so the HTML below still refers to the picture
                    // even when no file was written. ReportImagePath is joined by plain
                    // concatenation and must end with a path separator.
                    try
                    {
                        // Tag Data Graph reports use their own file name, so they do not overwrite
                        // the plain data graph picture in the same folder.
                        if (ReportName == "Tag Data Graph")
                            graphImage.GetImage().Save(ReportImagePath + "TagDataGraph.PNG", System.Drawing.Imaging.ImageFormat.Png);
                        else
                            graphImage.GetImage().Save(ReportImagePath + "DataGraph.PNG", System.Drawing.Imaging.ImageFormat.Png);

                    }
                    catch (Exception)
                    {
                    }
                }

                // The src is a relative path, so the page shows the picture only when the file
                // saved above sits in an Images folder beside the HTML.
                if (ReportName == "Tag Data Graph")
                    strStageTemplate = strStageTemplate.Replace("{GRAPH_IMAGE_SOURCE}", "Images/TagDataGraph.PNG");
                else
                    strStageTemplate = strStageTemplate.Replace("{GRAPH_IMAGE_SOURCE}", "Images/DataGraph.PNG");

                strDataGraphTemplate = strStageTemplate;
            }

            return strDataGraphTemplate;
        }
    }
}
