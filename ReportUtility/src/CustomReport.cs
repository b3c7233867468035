/*
 * Abstract base for custom reports. It fixes the report type, holds a settable name and margin
 * array, and its static GetInstance picks the concrete class from the output format and the global
 * ReportConstants.REPORT_TEMPLATES setting.
 */
using System;

using iTextSharp.text;
using iTextSharp.text.pdf;

using System.Windows.Forms;

namespace com.dalrodor.reportutil
{
    abstract class CustomReport : ReportTypes
    {                   
        /// <summary>
        /// Default margin fractions, one array per instance; the Margins setter swaps in the
        /// caller's array itself.
        /// </summary>
        private float[] fPageMargins = new float[] { 0.08f, 0.03f, 0.02f, 0.02f };
        private string strReportName = "Custom Report";

        protected CustomReport()
        {
        }       

        internal abstract override void Generate(Document document);
        internal abstract override String Generate();

        ///<exception cref="ReportUtilityException">Generic Report Exception</exception>
        internal static CustomReport GetInstance(ReportConstants.ReportFormat reportFormat)
        {
            // For PDF, FORMAT_1 and FORMAT_2 have their own classes, while FORMAT_3 and FORMAT_4
            // share CustomReport_PDF_Format_3.
            if (reportFormat == ReportConstants.ReportFormat.PDF)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1 )
                {
                    return new CustomReport_PDF_Format_1();
                }
                else if ( ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2 )
                {
                    return new CustomReport_PDF_Format_2();
                }
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3 ||
                         ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4 )
                {
                    return new CustomReport_PDF_Format_3();   // We are using PDF Format 3
                }
            }           

            // HTML has no third class: FORMAT_3 and FORMAT_4 reuse CustomReport_HTML_Format_1.
            if (reportFormat == ReportConstants.ReportFormat.HTML)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                {
                    return new CustomReport_HTML_Format_1();
                }
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2)
                {
                    return new CustomReport_HTML_Format_2();
                }
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3 ||
                         ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4)
                {
                    return new CustomReport_HTML_Format_1();   // We are using HTML Format 1
                }
            }
            // Reached for a format other than PDF or HTML, or a template outside
            // FORMAT_1-FORMAT_4; callers get null, not an exception.
            return null;   // its better to use exception here
        }

        public float[] Margins
        {
            get { return this.fPageMargins; }
            set { this.fPageMargins = value; }
        }

        public override string ReportName
        {
            get { return this.strReportName; }
            set { this.strReportName = value; }
        }

        public override ReportConstants.ReportType ReportType
        {
            get { return ReportConstants.ReportType.CUSTOM_REPORT; }
        }
    }
}
