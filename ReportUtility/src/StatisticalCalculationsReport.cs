/*
 * Abstract base for the statistical-calculations report: it holds the page margins and the report
 * name. GetInstance picks the PDF or HTML subclass from the requested output format and the
 * template set in ReportConstants.REPORT_TEMPLATES, and each subclass provides both Generate
 * overloads, one writing into an iTextSharp document and one returning a string.
 */
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace com.dalrodor.reportutil
{
    abstract class StatisticalCalculationsReport : ReportTypes
    {
        #region Members
        /// <summary>
        /// Four page-margin values, replaceable through the Margins property.
        /// </summary>
        float[] fPageMargins = new float[] {0.08f,0.03f,0.02f,0.02f};
        string strReportName = "Statistical Calculations";
        #endregion

        #region Override Methods
        internal abstract override void Generate(Document document);
        internal abstract override string Generate();
        #endregion
        #region Static Methods
        /// <summary>
        /// FORMAT_3 and FORMAT_4 share one PDF subclass, and every HTML template except FORMAT_1
        /// uses the Format_2 subclass; any other format or template falls through to null, which
        /// callers must check.
        /// </summary>
        internal static StatisticalCalculationsReport GetInstance(ReportConstants.ReportFormat reportFormat)
        {
            if (reportFormat == ReportConstants.ReportFormat.PDF)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                    return new StatisticalCalculationsReport_PDF_Format_1();

                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2)
                    return new StatisticalCalculationsReport_PDF_Format_2();

                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3 || ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4)
                    return new StatisticalCalculationsReport_PDF_Format_3();
            }
            else if (reportFormat == ReportConstants.ReportFormat.HTML)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                    return new StatisticalCalculationsReport_HTML_Format_1();

                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2 || ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3 || ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4)
                    return new StatisticalCalculationsReport_HTML_Format_2();
            }

            return null;
        }
        #endregion
        #region Protected Constructor
        /// <summary>
        /// Protected, so instances come from subclasses, normally through GetInstance.
        /// </summary>
        protected StatisticalCalculationsReport() { }
        #endregion

        #region Properties
        public float[] Margins
        {
            get { return fPageMargins; }
            set { fPageMargins = value; }
        }

        public override string ReportName
        {
            get { return strReportName; }
            set { strReportName = value; }
        }

        /// <summary>
        /// Fixed to AVERAGE_REPORT for every subclass, and it cannot be set.
        /// </summary>
        public override ReportConstants.ReportType ReportType
        {
            get { return ReportConstants.ReportType.AVERAGE_REPORT; }
        }
        #endregion
    }
}
