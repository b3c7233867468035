/*
 * Abstract section that carries free-text Observation and Conclusion values. GetInstance returns
 * the PDF or HTML Format_1 subclass, or null for any other format; unlike the other factories it
 * ignores the global template setting. HTMLReport appends this section after all stage sections.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    public abstract class ObservationConclusion : ReportTypes
    {
        float[] fPageMargins = { 0.08f, 0.03f, 0.02f, 0.02f };

        string strReportName = "Observation Conclusion";

        internal abstract override void Generate(Document document);

        internal abstract override string Generate();

        /// <summary>
        /// Only the format decides the subclass; REPORT_TEMPLATES is not read here.
        /// </summary>
        internal static ObservationConclusion GetInstance(ReportConstants.ReportFormat reportFormat)
        {
            if (reportFormat == ReportConstants.ReportFormat.PDF)
            {
                return new ObservationConclusion_PDF_Format_1();
            }
            else if (reportFormat == ReportConstants.ReportFormat.HTML)
            {
                return new ObservationConclusion_HTML_Format_1();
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
        /// Plain auto-properties that stay null until a caller sets them.
        /// </summary>
        public string Observation
        {
            get;
            set;
        }

        public string Conclusion
        {
            get;
            set;
        }

        public override ReportConstants.ReportType ReportType
        {
            get
            {
                return ReportConstants.ReportType.OBSERVATION_CONCLUSION;
            }
        }

    }
}
