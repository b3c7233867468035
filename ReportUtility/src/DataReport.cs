/*
 * Base for tabular data reports, and the factory that picks the concrete builder. GetInstance
 * chooses a class from the requested format (PDF or HTML) together with the global
 * REPORT_TEMPLATES and REPORT_FOR_INDUSTRY settings. The base also holds a replaceable margin
 * array and the report name, which defaults to "Data Report".
 */
using iTextSharp.text;

namespace com.dalrodor.reportutil
{
    abstract class DataReport : ReportTypes
    {
        //Document A4 Width Portrait
        private float[] fPageMargins = new float[4] { 0.08f, 0.03f, 0.02f, 0.02f };
        private string strReportName = "Data Report";

        /// <summary>
        /// Generate report using a chosen implementation (PDF / HTML).
        /// </summary>
        internal abstract override void Generate(Document document);
        /// <summary>
        /// DataReport_HTML_Format_1 and DataReport_HTML_Format_2 return their markup from this
        /// overload, while DataReport_PDF_Format_1 writes through the Document overload and throws
        /// here.
        /// </summary>
        internal abstract override string Generate();

        /// <summary>
        /// Returns null for any combination not listed. That includes an unlisted industry under
        /// FORMAT_1, FORMAT_3 or FORMAT_4 and any format other than PDF or HTML, so callers must
        /// check the result before calling Generate.
        /// </summary>
        internal static DataReport GetInstance(ReportConstants.ReportFormat reportFormat)
        {
            if (reportFormat == ReportConstants.ReportFormat.PDF)
            {
                // Pharma and Tyre share one class; Rubber gets its own variant, suffixed _3.
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                {
                    if (ReportConstants.REPORT_FOR_INDUSTRY == ReportConstants.ReportForIndustry.Pharma)
                        return new DataReport_PDF_Format_1();
					else if (ReportConstants.REPORT_FOR_INDUSTRY == ReportConstants.ReportForIndustry.Tyre)
                        return new DataReport_PDF_Format_1();
                    else if (ReportConstants.REPORT_FOR_INDUSTRY == ReportConstants.ReportForIndustry.Rubber)
                        return new DataReport_PDF_Format_1_3();
                    }
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2)
                {
                        // FORMAT_2 does not depend on the industry setting.
                        return new DataReport_PDF_Format_2();                    
                }
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3 || ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4)
                {
                    // FORMAT_3 and FORMAT_4 map to the same classes, split by industry in the same
                    // way as FORMAT_1.
                    if (ReportConstants.REPORT_FOR_INDUSTRY == ReportConstants.ReportForIndustry.Pharma)
                        return new DataReport_PDF_Format_3();
                    else if (ReportConstants.REPORT_FOR_INDUSTRY == ReportConstants.ReportForIndustry.Tyre)
                        return new DataReport_PDF_Format_3();
                    else if (ReportConstants.REPORT_FOR_INDUSTRY == ReportConstants.ReportForIndustry.Rubber)
                        return new DataReport_PDF_Format_3_3();
                    }
            }
            else if (reportFormat == ReportConstants.ReportFormat.HTML)
            {
                // The HTML branch mirrors the PDF branch, using the HTML counterparts.
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                {
					if (ReportConstants.REPORT_FOR_INDUSTRY == ReportConstants.ReportForIndustry.Pharma)
                        return new DataReport_HTML_Format_1();
                    else if (ReportConstants.REPORT_FOR_INDUSTRY == ReportConstants.ReportForIndustry.Tyre)
                        return new DataReport_HTML_Format_1();
                    else if (ReportConstants.REPORT_FOR_INDUSTRY == ReportConstants.ReportForIndustry.Rubber)                        
                        return new DataReport_HTML_Format_1_3();
                    }
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2)
                {
                        return new DataReport_HTML_Format_2();
                    }
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3 || ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4)
                {
                    if (ReportConstants.REPORT_FOR_INDUSTRY == ReportConstants.ReportForIndustry.Pharma)
                        return new DataReport_HTML_Format_3();
                    else if (ReportConstants.REPORT_FOR_INDUSTRY == ReportConstants.ReportForIndustry.Tyre)
                        return new DataReport_HTML_Format_3();
                    else if (ReportConstants.REPORT_FOR_INDUSTRY == ReportConstants.ReportForIndustry.Rubber)
                        return new DataReport_HTML_Format_3_3();
                    }
            }
            // Reached for every combination not matched above.
            return null;
        }

        /// <summary>
        /// The setter stores the array reference itself, so a caller that keeps the array it passed
        /// in and edits it later also changes these margins.
        /// </summary>
        public float[] Margins
        {
            get { return fPageMargins; }
            set { fPageMargins = value; }
        }

        /// <summary>
        /// Fixed for this class and all its subclasses, so callers can tell data reports apart from
        /// other report kinds through ReportType.
        /// </summary>
        public override ReportConstants.ReportType ReportType
        {
            get { return ReportConstants.ReportType.DATA_REPORT; }
        }
        /// <summary>
        /// Lets a caller rename the report. The name is written as the title of combined PDF
        /// reports and into the report-type tag of the HTML templates.
        /// </summary>
        public override string ReportName
        {
            get { return strReportName; }
            set { strReportName = value; }
        }
    }
}
