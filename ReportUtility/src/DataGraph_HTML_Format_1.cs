using System;
using System.Drawing.Imaging;
using GraphicsUtility.CLASS;
using GraphicsUtility.UI;
using iTextSharp.text;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Class representing Data Graph report. A Data Graph report contains time information with respect to parameter values and it is 
    /// represented in graph format. This class with respect to Styles-1 HTML format.
    /// </summary>
    /// <example>
    /// The Data Graph report contains time vs. Measured Temperature and time vs. Set Point Temperature plotted in a graph.
    /// </example>
    class DataGraph_HTML_Format_1 : DataGraph
    {
        #region METHOD Generate
        /// <summary>
        /// Method to generate report.
        /// </summary>
        /// <param name="document"></param>
        internal override void Generate(Document document)
        {
            // HTML reports are produced only as strings through Generate().
            throw new NotSupportedException();
        }

        /// <summary>
        /// Method to generate report.
        /// </summary>
        /// <returns>returns report in the form of string</returns>
        internal override string Generate()
        {
            string strTemplate = ReportUtility.Properties.Resources.HtmlReportTemplate_1;
            string strFinalReport = "";

            // if report format string is not blank
            if (strTemplate != "")
            {
                // The template must contain at least one {STAGE} marker; text before it is
                // dropped, and with no marker index 1 throws.
                string[] strSplitReportBody = strTemplate.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);      // split report format in 2 parts based on string "{STAGE}"

                strFinalReport = strSplitReportBody[1];
                // Likewise needs a {DATA_GRAPH} marker; only text after it is kept as the report
                // body.
                string[] strSplitReportBody1 = strFinalReport.Split(new string[] { "{DATA_GRAPH}" }, StringSplitOptions.None);      // split report format in 2 parts based on string "{DATA_GRAPH}"

                string strFinalReport1 = strSplitReportBody1[1];

                // update html with stage name
                if (Stage.Note == "Default")
                {
                    strFinalReport1 = strFinalReport1.Replace("{STAGE_NAME}", "");
                    strFinalReport1 = strFinalReport1.Replace("{REPORT_TYPE}", ReportName);
                }
                else
                {
                    strFinalReport1 = strFinalReport1.Replace("{STAGE_NAME}", "Stage : " + Stage.Note);
                    strFinalReport1 = strFinalReport1.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
                }

                // ********************* graph report ********************************

                Graph graph = new Graph();

                // create graph with or without marker
                ZedGraph.ZedGraphControl zGC = null;

                // Markers are drawn only when marker data exists and the marker option is on.
                if (MarkerDataTable == null || !IsGraphWithMarker)
                    zGC = graph.getGraph(BatchDataTable, AlarmDataTable, null, "", GraphConstants.ChartType.TIME, false, false, null, ReportConstants.DATE_TIME_FORMAT);
                else
                    zGC = graph.getGraph(BatchDataTable, AlarmDataTable, MarkerDataTable, "", GraphConstants.ChartType.TIME, true, false, null, ReportConstants.DATE_TIME_FORMAT);

                zGC.Height = Height;
                zGC.Width = Width;

                // save graph as an image
                try
                {
                    // The tag graph uses its own file name so it does not overwrite the data graph
                    // image in the same folder.
                    if(ReportName == "Tag Data Graph")
                        zGC.GetImage().Save(ReportImagePath + "TagDataGraph.PNG", ImageFormat.Png);
                    else
                        zGC.GetImage().Save(ReportImagePath + "DataGraph.PNG", ImageFormat.Png);

                }
                catch (Exception ex)
                {
                    // do nothing
                }

                // replace graph image placeholder with image name
                if(ReportName == "Tag Data Graph")
                    strFinalReport1 = strFinalReport1.Replace("{GRAPH_IMAGE_SOURCE}", "Images/TagDataGraph.PNG");
                else
                    strFinalReport1 = strFinalReport1.Replace("{GRAPH_IMAGE_SOURCE}", "Images/DataGraph.PNG");

                strTemplate = strFinalReport1;
            }

            // An empty template is returned unchanged as an empty string.
            return strTemplate;
        } 
        #endregion
    }
}
