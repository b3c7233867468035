/*
 * Base for the alarm data report formats, holding default margins and title and a factory that
 * maps output format and the global template setting to a concrete report class.
 */
using System.Windows.Forms;
using iTextSharp.text;
using  iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Base class for Alarm Data Report formats
    /// </summary>
    abstract class AlarmDataReport : ReportTypes
    {
        /// <summary>
        /// Default page margins as four fractions of page size, exposed through Margins.
        /// </summary>
        private float[] fPageMargins = new float[]{0.08f, 0.03f, 0.02f, 0.02f};
        private string  strReportName = "Alarm Data Report";


        internal abstract override void Generate(iTextSharp.text.Document document);
        internal abstract override string Generate();

        /// <summary>
        /// FORMAT_1 maps to the Format_1 class and FORMAT_2 to FORMAT_4 to the Format_3 class, for
        /// both PDF and HTML. Any other format or template returns null, so callers must check for
        /// null.
        /// </summary>
        internal static AlarmDataReport GetInstance(ReportConstants.ReportFormat reportFormat)
        {
            if (reportFormat == ReportConstants.ReportFormat.PDF)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                    return new AlarmDataReport_PDF_Format_1();
                else if ((ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2) || (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3) || (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4))
                    return new AlarmDataReport_PDF_Format_3();
            }
            else if (reportFormat == ReportConstants.ReportFormat.HTML)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                   return new AlarmDataReport_HTML_Format_1();
                else if ((ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2) || (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3) || (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4))
                    return new AlarmDataReport_HTML_Format_3();
            }

            return null;
        }

        public float[] Margins { get { return fPageMargins; } set { fPageMargins = value; } }
        public override string ReportName { get { return strReportName; } set { strReportName = value; } }
        /// <summary>
        /// Always ALARM_DATA_REPORT for every subclass.
        /// </summary>
        public override ReportConstants.ReportType ReportType { get { return ReportConstants.ReportType.ALARM_DATA_REPORT; } }
    }



    
}
