/*
 * Base for title-page reports. It holds page-margin fractions, the report name, batch, device and
 * audit-trail details, a format helper and the report inputs. The static GetInstance maps an
 * output format and the global REPORT_TEMPLATES setting to a concrete PDF or HTML subclass.
 */
using System.Collections.Generic;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System;



namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Subclasses implement both Generate overloads, one writing into an iText Document and one
    /// returning a string.
    /// </summary>
    public abstract class TitleReport
    {

        /// <summary>
        /// Default margin fractions, indexed by the margin-index constants and scaled by page size
        /// where used.
        /// </summary>
        private float[] fPageMargins = new []{ 0.08f, 0.03f, 0.02f, 0.02f };
        private long lVersionNo = -1;
        private String strReportName = "";

        internal abstract void Generate(Document document);
        internal abstract string Generate();

        /// <summary>
        /// FORMAT_3 and FORMAT_4 share one class per output format. For a PDF format with no
        /// matching template, the PDF branch returns nothing and control falls through to the HTML
        /// check.
        /// </summary>
        internal static TitleReport GetInstance(ReportConstants.ReportFormat reportFormat)
        {
            if (reportFormat == ReportConstants.ReportFormat.PDF)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                    return new TitleReport_PDF_Format_1();
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2)
                    return new TitleReport_PDF_Format_2();
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3 || ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4)
                    return new TitleReport_PDF_Format_3();
            }
            if (reportFormat == ReportConstants.ReportFormat.HTML)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                    return new TitleReport_HTML_Format_1();
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2)
                    return new TitleReport_HTML_Format_2();
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3 || ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4)
                    return new TitleReport_HTML_Format_3();
            }

            // Reached for any format other than PDF or HTML, or when no template matches, so
            // callers receive null.
            return null;
        }

        public float[] Margins
        {
            get { return fPageMargins; }
            set { fPageMargins = value; }
        }

        /// <summary>
        /// Defaults to an empty string, so reading it never returns null unless a caller assigns
        /// null.
        /// </summary>
        public String ReportName
        {
            get
            {
                return strReportName;
            }
            set
            {
                strReportName = value;
            }
        }

        internal BatchInfo BatchInfo
        {
            get; set;
        }
        internal List<DeviceInfo> DeviceInfo
        {
            get; set;
        }
        internal AuditTrailInfo AuditTrailInfo
        {
            get; set;
        }

        internal ReportFormat ReportFormat { get; set; }

        internal ReportInputs ReportInputs { get; set; }
    }
}
