using System;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Class representing Data Graph report. A Data Graph report contains time information with respect to parameter values and it is 
    /// represented in graph format.
    /// </summary>
    /// <example>
    /// The Data Graph report contains time vs. Measured Temperature and time vs. Set Point Temperature plotted in a graph.
    /// </example>
    abstract class DataGraph : ReportTypes
    {
        #region |Private Variables|

        #region |Declaration|

        // width of the graph
        private int iWidth = 750;

        // height of the graph
        private int iHeight = 375;

        // page margins. This is the default margin. Format can override it.
        // LEFT             
        // RIGHT            
        // TOP              
        // BOTTOM   
        private float[] fPageMargins = new float[4] { 0.08f, 0.03f, 0.02f, 0.02f };

        // report name
        private string strReportName = "Data Graph";
        #endregion

        #endregion

        #region |Public Properties|

        /// <summary>
        /// Property to get or set width of the graph.
        /// </summary>
        public int Width { get { return iWidth; } set { iWidth = value; } }

        /// <summary>
        /// Property to get or set height of the graph.
        /// </summary>
        public int Height { get { return iHeight; } set { iHeight = value; } }

        /// <summary>
        /// Property to get or set page margins.
        /// </summary>
        public float[] Margins { get { return fPageMargins; } set { fPageMargins = value; } }

        /// <summary>
        /// Property to get or set report name.
        /// </summary>
        public override string ReportName { get { return strReportName; } set { strReportName = value; } }

        /// <summary>
        /// Property to get report type.
        /// </summary>
        public override ReportConstants.ReportType ReportType { get { return ReportConstants.ReportType.DATA_GRAPH; } }

        #endregion

        #region |Public Methods|

        #region METHOD Generate
        /// <summary>
        /// Method to generate Data Graph report.
        /// </summary>
        /// <param name="document">this contains PDF document in which report to be generated</param>
        abstract internal override void Generate(iTextSharp.text.Document document);

        /// <summary>
        /// Method to generate report.
        /// </summary>
        /// <returns>report as any object</returns>
        abstract internal override String Generate();
        #endregion

        #region METHOD GetInstance
        /// <summary>
        /// Method to create objects of type DataGraph.
        /// </summary>
        /// <param name="reportFormat">
        /// Report format to generate report in.
        /// </param>
        /// <returns>DataGraph report object</returns>
        internal static DataGraph GetInstance(ReportConstants.ReportFormat reportFormat)
        {
            // Picks the concrete report by output format, template and industry; Rubber uses the
            // 1_3 variant under formats 1, 3 and 4.
            if (reportFormat == ReportConstants.ReportFormat.PDF)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                {
                    if (ReportConstants.REPORT_FOR_INDUSTRY == ReportConstants.ReportForIndustry.Rubber)
                        return new DataGraph_PDF_Format_1_3();

                    return new DataGraph_PDF_Format_1();
                }
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2)
                {
                    return new DataGraph_PDF_Format_2();
                }
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3 ||
                         ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4)
                {
                    if (ReportConstants.REPORT_FOR_INDUSTRY == ReportConstants.ReportForIndustry.Rubber)
                        return new DataGraph_PDF_Format_1_3();

                    return new DataGraph_PDF_Format_1();
                }
            }
            else if (reportFormat == ReportConstants.ReportFormat.HTML)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                {
                    if (ReportConstants.REPORT_FOR_INDUSTRY == ReportConstants.ReportForIndustry.Rubber)
                        return new DataGraph_HTML_Format_1_3();

                    return new DataGraph_HTML_Format_1();
                }
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2)
                {
                    return new DataGraph_HTML_Format_2();
                }
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3 ||
                         ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4)
                {
                    if (ReportConstants.REPORT_FOR_INDUSTRY == ReportConstants.ReportForIndustry.Rubber)
                        return new DataGraph_HTML_Format_1_3();

                    return new DataGraph_HTML_Format_1();
                }
            }
            // Any other format or template returns null, so callers must check before use.
            return null;
        }
        #endregion

        #endregion
    }
}
