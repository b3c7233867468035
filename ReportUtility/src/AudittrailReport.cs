/*
 * Abstract base for audit trail reports. It fixes the report type and holds a settable name and
 * margin array, and its static GetInstance chooses the concrete PDF or HTML class from the
 * requested format and the global ReportConstants.REPORT_TEMPLATES setting.
 */
using System;

using iTextSharp.text;
using iTextSharp.text.pdf;


namespace com.dalrodor.reportutil
{
    abstract class AudittrailReport : ReportTypes
    {      
        /// <summary>
        /// Four page margin fractions per instance, exposed through Margins, whose setter swaps in
        /// the caller's array itself.
        /// </summary>
        private float[] fPageMargins = new float[] { 0.08f, 0.03f, 0.02f, 0.02f };
        private string strReportName = "Audit trail Report";

        protected AudittrailReport()
        {
        }

        internal abstract override void Generate(Document document);
        internal abstract override String Generate();

        ///<exception cref="ReportUtilityException">Generic Report Exception</exception>
        internal static AudittrailReport GetInstance(ReportConstants.ReportFormat reportFormat)
        {
            // FORMAT_1 to FORMAT_4 all map to the same PDF class here, and to the same HTML class
            // below; the template only matters in that other values fall through.
            if (reportFormat == ReportConstants.ReportFormat.PDF &&
                (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1 ||
                ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2 ||
                ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3 ||
                ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4))
            {
                return new AudittrailReport_PDF_Format_1();
            }

            if (reportFormat == ReportConstants.ReportFormat.HTML &&
                (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1 ||
                ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2 ||
                ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3 ||
                ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4))
            {
                return new AudittrailReport_HTML_Format_1();
            }
            
            // Any format other than PDF or HTML, or a template outside FORMAT_1-FORMAT_4, gives
            // null instead of an exception.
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
            get { return ReportConstants.ReportType.AUDITTRAIL_REPORT ; }
        }
    }
}
