/*
 * Builds hold-time reports in PDF or HTML from one abstract base. The static factory picks a
 * concrete subclass from the requested format and the shared template setting in
 * ReportConstants.REPORT_TEMPLATES. Subclasses supply both Generate overloads, while this base
 * holds the page margins and report name they share and fixes the report type.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    internal abstract class HoldTimeReport : ReportTypes
    {
        /// <summary>
        /// Default margins for every subclass; the Margins setter stores the caller's array itself,
        /// so later edits to that array change these margins.
        /// </summary>
        private float[] fPageMargins = new float[] { 0.08f, 0.03f, 0.02f, 0.02f };// User Defind PDF Page Margin..
        private string strReportName = "HoldTime Report";// Default Report Name..

        internal static HoldTimeReport GetInstance(ReportConstants.ReportFormat reportFormat)
        {
            if (reportFormat == ReportConstants.ReportFormat.PDF)
            {
                // FORMAT_1 gets the Format_1 class; FORMAT_2, FORMAT_3 and FORMAT_4 all share the
                // Format_2 class.
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                    return new HoldTimeReport_PDF_Format_1();
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2 || ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3
                        || ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4)
                    return new HoldTimeReport_PDF_Format_2();
            }
            if (reportFormat == ReportConstants.ReportFormat.HTML)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                    return new HoldTimeReport_HTML_Format_1();
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2 || ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3
                        || ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4)
                    return new HoldTimeReport_HTML_Format_2();
            }
            // Any other format, or a template outside FORMAT_1 to FORMAT_4, returns null, so
            // callers must check before calling Generate.
            return null;
        }

        internal abstract override void Generate(Document document);

        internal abstract override string Generate();

        public float[] Margins
        {
            get
            {
                return this.fPageMargins;
            }
            set
            {
                this.fPageMargins = value;
            }
        }


        #region ReportTypes Members

        public override string ReportName
        {
            get
            {
                return this.strReportName;
            }
            set
            {
                this.strReportName = value;
            }
        }

        public override ReportConstants.ReportType ReportType
        {
            // Fixed for every subclass, unlike ReportName, which callers may overwrite.
            get { return ReportConstants.ReportType.HOLD_TIME_REPORT; }
        }

        #endregion
    }
}
