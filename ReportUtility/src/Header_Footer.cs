/*
 * Abstract base for PDF page header and footer renderers. GetInstance picks a concrete format
 * class from the global template setting, and callers then fill the header and footer lists and
 * the report properties. The subclass's SetHeader and SetFooter then draw these onto an iText
 * Document. The header type is not stored per instance but in a static on ReportConstants, so
 * every instance sees the same value.
 */
using System.Collections.Generic;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text.xml;
using System.Security.Cryptography;


namespace com.dalrodor.reportutil
{
    public abstract class Header_Footer
    {

        /// <summary>
        /// HeaderFields and FooterFields return these lists by reference, so callers add Header
        /// entries straight into them; the constructor creates both empty.
        /// </summary>
        internal List<Header> lstHeader = null;
        internal List<Header> lstFooter = null;

        /// <summary>
        /// Default header image size is 528 wide by 100 high, exposed through HeaderImageWidth and
        /// HeaderImageHeight.
        /// </summary>
        internal int imageHeight = 100;
        internal int imageWidth = 528;

        public bool IsFixedFooter { get; set; }
        public ReportConstants.HeaderType HeaderType
        {

            get { return ReportConstants.CurrentHeaderType; }
            set { ReportConstants.CurrentHeaderType = value; }
        }
        /// <summary>
        /// The constructor is internal, so only code in this assembly, such as the format
        /// subclasses, can construct one.
        /// </summary>
        internal Header_Footer()
        {
            lstHeader = new List<Header>();
            lstFooter = new List<Header>();
        }

        internal abstract void SetFooter(Document document);

        internal abstract void SetHeader(Document document);

        internal static Header_Footer GetInstance()
        {
            // Any template value other than the four formats yields null, so callers must check
            // the result before use.
            if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                return new HeaderFooter_PDF_Format_1();
            else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2)
                return new HeaderFooter_PDF_Format_2();
            else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3)
                return new HeaderFooter_PDF_Format_3();
            else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4)
                return new HeaderFooter_PDF_Format_4();
            else
                return null;
        }

        public List<Header> HeaderFields()
        {
            return lstHeader;
        }

        public List<Header> FooterFields()
        {
            return lstFooter;
        }

        public bool IsFixedPageFooterWithReportInfo { get; set; }
        public ReportConstants.ReportInfoOn ReportInfoOnPage { get; set; }
        public ReportConstants.HeaderLogoPosition HeaderLogoPosition { get; set; }
        public string UserName { get; set; }

        public string Footer { get; set; }
        public string Header { get; set; }

        internal BatchInfo BatchInfo { get; set; }
        internal List<DeviceInfo> GetDeviceInfo { get; set; }
        internal AuditTrailInfo AuditTrailInfo { get; set; }
        internal string ReportName { get; set; }
        internal string StageNote { get; set; }
        internal DataTable BatchDataTable { get; set; }
        internal ReportFormat ReportFormat { get; set; }
        internal ReportInputs ReportInputs { get; set; }

        internal int HeaderImageWidth
        {
            get { return imageWidth; }
            set { imageWidth = value; }
        }
        internal int HeaderImageHeight
        {
            get { return imageHeight; }
            set { imageHeight = value; }
        }
    }
}
