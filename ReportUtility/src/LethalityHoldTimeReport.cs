/*
 * Abstract base for the lethality (F0) calculation section. GetInstance picks a concrete PDF or
 * HTML subclass from the requested format and the global template setting. Subclasses implement
 * both Generate overloads, and the base supplies margins, the display name and a fixed report
 * type.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    abstract class LethalityHoldTimeReport : ReportTypes
    {
        /// <summary>
        /// Margins for each instance, separate from the global margins in ReportConstants; the
        /// setter replaces the whole array.
        /// </summary>
        float[] fPageMargins = { 0.08f, 0.03f, 0.02f, 0.02f };

        string strReportName = "Lethality Calculations";

        internal abstract override void Generate(Document document);

        internal abstract override string Generate();

        /// <summary>
        /// PDF: FORMAT_1 gives PDF_Format_1, and FORMAT_2 to FORMAT_4 give PDF_Format_2. HTML:
        /// FORMAT_1 and FORMAT_2 give their own classes, and FORMAT_3 or FORMAT_4 give
        /// HTML_Format_3. Any other combination returns null, which callers must handle.
        /// </summary>
        internal static LethalityHoldTimeReport GetInstance(ReportConstants.ReportFormat reportFormat)
        {
            
            if (reportFormat == ReportConstants.ReportFormat.PDF)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                    return new LethalityHoldTimeReport_PDF_Format_1();
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2 ||
                    ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3 ||
                    ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4)
                    return new LethalityHoldTimeReport_PDF_Format_2();
            }
            else if (reportFormat == ReportConstants.ReportFormat.HTML)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                    return new LethalityHoldTimeReport_HTML_Format_1();
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2)
                    return new LethalityHoldTimeReport_HTML_Format_2();
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3 ||
                    ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4)
                    return new LethalityHoldTimeReport_HTML_Format_3();
            }

            return null;
        }

        public float[] Margins
        {
            get
            {
                return fPageMargins;
            }
            set
            {
                fPageMargins = value;
            }
        }

        public override string ReportName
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

        /// <summary>
        /// Always F0_FH_REPORT whichever subclass is created; there is no setter.
        /// </summary>
        public override ReportConstants.ReportType ReportType
        {
            get
            {
                return ReportConstants.ReportType.F0_FH_REPORT;
            }
        }

    }
}
