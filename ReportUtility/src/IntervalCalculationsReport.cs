/*
 * Abstract base for interval calculation reports. It holds the default page margins and report
 * name, and a static factory picks the concrete subclass from the requested output format and the
 * global ReportConstants.REPORT_TEMPLATES setting.
 */
using System;

using iTextSharp.text.pdf;

using GraphicsUtility;

namespace com.dalrodor.reportutil
{
    abstract class IntervalCalculationsReport : ReportTypes
    {
        #region Member Variables
        /// <summary>
        /// Page Margins
        /// </summary>
        float[] fPageMargins = { 0.08f, 0.03f, 0.02f, 0.02f };

        /// <summary>
        /// Name of the Report
        /// </summary>
        string strReportName = "Interval Calculations";

        #endregion

        #region Abstract Methods

        /// <summary>
        /// The PDF path writes into the given iTextSharp document; the overload below returns the
        /// report as text, as the HTML subclass does.
        /// </summary>
        abstract internal override void Generate(iTextSharp.text.Document document);
        abstract internal override string Generate();

        #endregion

        #region Static Methods
        /// <summary>
        /// Get Instance of the Object. 
        /// </summary>
        /// <returns></returns>
        static internal IntervalCalculationsReport GetInstance(ReportConstants.ReportFormat reportFormat)
        {
            // FORMAT_3 and FORMAT_4 share the Format_3 class in both outputs; an unknown template
            // or format returns null, so callers must check the result.
            if (reportFormat == ReportConstants.ReportFormat.PDF)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1) return new IntervalCalculationsReport_PDF_Format_1();
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2) return new IntervalCalculationsReport_PDF_Format_2();
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3 || ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4) return new IntervalCalculationsReport_PDF_Format_3();
                else { return null; }
            }
            else if (reportFormat == ReportConstants.ReportFormat.HTML)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1) return new IntervalCalculationsReport_HTML_Format_1();
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2) return new IntervalCalculationsReport_HTML_Format_2();
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3 || ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4) return new IntervalCalculationsReport_HTML_Format_3();
                else { return null; }
            }
            else { return null; }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Get Margins 
        /// </summary>
        public float[] Margins
        {
            // Returns the array itself, so a caller that changes its elements changes this
            // report's margins.
            get { return fPageMargins; }
            set { fPageMargins = value; }
        }

        /// <summary>
        /// Get/Set the Report Name 
        /// </summary>
        public override string ReportName
        {
            get { return strReportName; }
            set { strReportName = value; }
        }

        /// <summary>
        /// Get report Type 
        /// </summary>
        public override ReportConstants.ReportType ReportType
        {
            // Fixed value that cannot be set; every subclass reports this type.
            get { return ReportConstants.ReportType.AVERAGE_SUMMARY_REPORT; }
        }
        #endregion
    }
}
