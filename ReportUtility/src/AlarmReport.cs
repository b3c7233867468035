/*
 * Base type for alarm reports: the static GetInstance picks a concrete PDF or HTML alarm report
 * from the requested output format and the shared setting ReportConstants.REPORT_TEMPLATES, and
 * callers then drive the returned object through one of the two abstract Generate overloads. It
 * also holds the page margins and report name that subclasses read, and it fixes the report type
 * to ALARM_REPORT.
 */
using GraphicsUtility;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    abstract class AlarmReport : ReportTypes
    {
        /// <summary>
        /// Four fractional margin values exposed through Margins; the getter hands out this same
        /// array, so a caller that edits its elements changes this report's margins.
        /// </summary>
        float[] fPageMargins = { 0.08f, 0.03f, 0.02f, 0.02f };
        string strReportName = "Alarm Report";

        internal abstract override void Generate(Document document);

        internal abstract override string Generate();

        /// <summary>
        /// The template choice comes from shared static state rather than from a parameter, so
        /// every call made under the same setting picks the same layout.
        /// </summary>
        static internal AlarmReport GetInstance(ReportConstants.ReportFormat reportFormat)
        {
            if (reportFormat == ReportConstants.ReportFormat.PDF)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                    return new AlarmReport_PDF_Format_1(); 
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2)
                    return new AlarmReport_PDF_Format_2(); 
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3)
                    return new AlarmReport_PDF_Format_4(); 
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4)
                    return new AlarmReport_PDF_Format_4(); 
            }
            else if (reportFormat == ReportConstants.ReportFormat.HTML)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                    return new AlarmReport_HTML_Format_1();
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2)
                    return new AlarmReport_HTML_Format_2();
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3)
                    return new AlarmReport_HTML_Format_4();
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4)
                    return new AlarmReport_HTML_Format_4();
            }
            // Reached for any format or template value not matched above, so callers must check
            // for null before calling Generate.
            return null;
        }
        internal float[] Margins
        {
            get { return fPageMargins; }
            set { fPageMargins = value; }
        }
        public override string ReportName
        {
            get { return strReportName; }
            set { strReportName = value; }
        }
        public override ReportConstants.ReportType ReportType
        {
            get { return ReportConstants.ReportType.ALARM_REPORT; }
        }
    }
}
