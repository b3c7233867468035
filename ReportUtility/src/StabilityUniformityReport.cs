
/*
 * Factory and naming base for the stability and uniformity report. GetInstance returns the PDF or
 * HTML Format_1 subclass for the requested format and null for any other, and ReportName defaults
 * to "Stability & Uniformity" but can be replaced.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;

namespace com.dalrodor.reportutil
{
    internal abstract class StabilityUniformityReport : ReportTypes
    {
        internal static StabilityUniformityReport GetInstance(ReportConstants.ReportFormat reportFormat)
        {
            if (reportFormat == ReportConstants.ReportFormat.PDF)
            {
                return new StabilityUniformityReport_PDF_Format_1();
            }
            else if (reportFormat == ReportConstants.ReportFormat.HTML)
            {
                return new StabilityUniformityReport_HTML_Format_1();
            }
            else
                return null;
        }

        private string strReportName = "Stability & Uniformity";
        public override string ReportName
        {
            get { return strReportName; }
            set { strReportName = value; }
        }
    }
}
