/*
 * Page-event handler that stamps a footer on each page of an iTextSharp PDF as it is written.
 * OnOpenDocument creates the font and templates once. OnEndPage writes "Page N of " and places a
 * shared template after it. OnCloseDocument then fills that template with the total page count, so
 * each page shows the final total even though the total was unknown while pages were written. In
 * secure mode the page number moves left in grey and a printed-by line is added on the right.
 * While IsReportInfoOn is true, each page end also draws up to four labelled footer fields from
 * HeaderFooter in a two- or three-row layout.
 */
using System;
using System.Windows.Forms;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Register it with the PdfWriter's PageEvent before the document opens, so OnOpenDocument runs
    /// before any page end uses the font and templates.
    /// </summary>
    public class ReportUtilityEventHelper: PdfPageEventHelper
    {
        /// <summary>
        /// The writer's direct content layer, drawn over the page body; all footer text goes here.
        /// </summary>
        private PdfContentByte objContentByte;
        /// <summary>
        /// Receives the total page count at close and is placed after each page's "Page N of "
        /// text.
        /// </summary>
        private PdfTemplate objTemplate;
        private PdfTemplate footerTemplate;
        private iTextSharp.text.pdf.PdfTemplate objTemplateForLastPage;
        private iTextSharp.text.pdf.BaseFont objBaseFont = null;
        /// <summary>
        /// Set through IsReportInfoOn; when true, pages get the footer fields and the black,
        /// centred page number even in secure mode.
        /// </summary>
        private bool bLastPage = false;
        private bool isSecureVersion = false;
        /// <summary>
        /// Captured at open so every page's printed-by line shows the same moment.
        /// </summary>
        private DateTime dtPrintTime = DateTime.Now;

        public override void OnOpenDocument(iTextSharp.text.pdf.PdfWriter writer, iTextSharp.text.Document document)
        {
            try
            {
                dtPrintTime = DateTime.Now;
                // Helvetica with CP1252 encoding, not embedded; used for all footer text at 8
                // points.
                objBaseFont = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
                objContentByte = writer.DirectContent;
                // 50 x 50 points gives room for the page-total digits; the template's content is
                // written only in OnCloseDocument.
                objTemplate = objContentByte.CreateTemplate(50, 50);
                objTemplateForLastPage = objContentByte.CreateTemplate(document.PageSize.Width, 50);
                footerTemplate = objContentByte.CreateTemplate(50, 50);
            }
            catch (Exception)
            {
            }
        }

        public override void OnStartPage(iTextSharp.text.pdf.PdfWriter writer, iTextSharp.text.Document document)
        {
        }

        /// <summary>
        /// Runs after each page's content: footer fields first when enabled, then the page number.
        /// </summary>
        public override void OnEndPage(iTextSharp.text.pdf.PdfWriter writer, iTextSharp.text.Document document)
        {
            iTextSharp.text.Rectangle pageSize = null;
            int PageNumber;
            string PageText;
            float PageNumberTextWidth;
            base.OnEndPage(writer, document);

            if (this.bLastPage)
                FooterOnLastPage(writer, document);

            // Normal layout unless secure mode is on and the footer fields are off.
            if (!isSecureVersion || bLastPage)
            {
                PageNumber = writer.PageNumber;
                PageText = "Page " + PageNumber.ToString() + " of ";
                PageNumberTextWidth = objBaseFont.GetWidthPoint(PageText, 8);
                pageSize = document.PageSize;
                objContentByte.SetRgbColorFill(0, 0, 0);
                objContentByte.BeginText();
                objContentByte.SetFontAndSize(this.objBaseFont, 8);
                // GetLeft and GetBottom add offsets to the page edges: on a 595-point-wide page
                // the text starts 272.5 points from the left and 15 up, just left of centre.
                objContentByte.SetTextMatrix(pageSize.GetLeft(pageSize.Width / 2 - 25), pageSize.GetBottom(15));
                objContentByte.ShowText(PageText);
                objContentByte.EndText();
                // The total-page template goes exactly where the "of " text ends, found by
                // measuring that text at the same 8-point size.
                objContentByte.AddTemplate(objTemplate, pageSize.GetLeft(pageSize.Width / 2 - 25) + PageNumberTextWidth, pageSize.GetBottom(15));
            }
            else
            {
                PageNumber = writer.PageNumber;
                PageText = "Page " + PageNumber.ToString() + " of ";
                PageNumberTextWidth = objBaseFont.GetWidthPoint(PageText, 8);
                pageSize = document.PageSize;
                // Secure layout: a grey page number at the left margin and, on the right, who
                // printed the document and when, formatted in the invariant culture.
                objContentByte.SetRgbColorFill(100, 100, 100);
                objContentByte.BeginText();
                objContentByte.SetFontAndSize(objBaseFont, 8);
                objContentByte.SetTextMatrix(pageSize.GetLeft(40), pageSize.GetBottom(15));
                objContentByte.ShowText(PageText);
                objContentByte.EndText();
                objContentByte.AddTemplate(objTemplate, pageSize.GetLeft(40) + PageNumberTextWidth, pageSize.GetBottom(15));
                objContentByte.BeginText();
                objContentByte.SetFontAndSize(objBaseFont, 8);
                // Right-aligned, so the line ends 40 points from the right edge whatever its
                // length.
                objContentByte.ShowTextAligned(iTextSharp.text.Element.ALIGN_RIGHT, "Printed by " + ReportConstants.sReportGeneratedBy + " on " + dtPrintTime.ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture), pageSize.GetRight(40), pageSize.GetBottom(15), 0);
                objContentByte.EndText();
            }
        }

        public override void OnCloseDocument(iTextSharp.text.pdf.PdfWriter writer, iTextSharp.text.Document document)
        {
            base.OnCloseDocument(writer, document);
            objTemplate.BeginText();
            objTemplate.SetFontAndSize(objBaseFont, 8);
            objTemplate.SetTextMatrix(0, 0);
            // By close, PageNumber has already moved past the final page, hence the minus one:
            // after five pages it reads 6 and the template shows 5.
            objTemplate.ShowText((writer.PageNumber - 1).ToString());
            objTemplate.EndText();
        }

        public Header_Footer HeaderFooter
        {
            set;
            get;
        }    

        /// <summary>
        /// Write-only switch; HeaderFooter must be set before this turns true, because each page
        /// end then reads the footer fields.
        /// </summary>
        public bool IsReportInfoOn
        {
            set
            {
                bLastPage = value;
            }
        }

        /// <summary>
        /// Write-only switch for the grey, printed-by footer layout.
        /// </summary>
        public bool IsSecureVersion
        {
            set
            {
                isSecureVersion = value;
            }
        }

        /// <summary>
        /// Indexes 2 and 3 are read only when that many footer fields exist.
        /// </summary>
        private void FooterOnLastPage(iTextSharp.text.pdf.PdfWriter writer, iTextSharp.text.Document document)
        {
            
            iTextSharp.text.Rectangle pageSize = document.PageSize;
            objContentByte.SetRgbColorFill(0, 0, 0);

            // Widens the page-total template to the page width and makes it 150 points tall; the
            // same template is later filled with the page count.
            objTemplate.Width = pageSize.Width;
            objTemplate.Height = 150;

            // The three-row layout is used when field 2 or 3 has a name with at least two
            // semicolons: "A;B;C" splits into three parts and qualifies, while "A;B" splits into
            // two and gets the two-row layout.
            if ((HeaderFooter.FooterFields().Count > 2 && HeaderFooter.FooterFields()[2].Name().Split(';').Length > 2) || (HeaderFooter.FooterFields().Count > 3 && HeaderFooter.FooterFields()[3].Name().Split(';').Length > 2))
                FooterWithMoreThenTwoLine(document);
            else
                FooterWithTwoLine(document);
        }


        /// <summary>
        /// Two-row grid: fields 0 and 1 sit 40 points above the bottom and fields 2 and 3 sit at
        /// 15, with left entries 33 points from the left edge and right entries 200 points in from
        /// the right. Each entry shows "Name : Value", or nothing when the name is empty.
        /// </summary>
        private void FooterWithTwoLine(iTextSharp.text.Document document)
        {
            iTextSharp.text.Rectangle pageSize = document.PageSize;
            string text = "";
            if (HeaderFooter.FooterFields().Count > 0)
            {
                if (HeaderFooter.FooterFields()[0].Name().Length > 0)
                    text = HeaderFooter.FooterFields()[0].Name() + " : " + HeaderFooter.FooterFields()[0].Value();
                else 
                    text = "";

                objContentByte.BeginText();
                objContentByte.SetFontAndSize(objBaseFont, 8);
                objContentByte.SetTextMatrix(pageSize.GetLeft(33), pageSize.GetBottom(40));
                objContentByte.ShowText(text);
                objContentByte.EndText();
            }
            // Placed at the first field's position even when there are no fields.
            objContentByte.AddTemplate(objTemplateForLastPage, pageSize.GetLeft(33), pageSize.GetBottom(40));

            if (HeaderFooter.FooterFields().Count > 1)
            {
                if (HeaderFooter.FooterFields()[1].Name().Length > 0)
                    text = HeaderFooter.FooterFields()[1].Name() + " : " + HeaderFooter.FooterFields()[1].Value();
                else
                    text = "";

                objContentByte.BeginText();
                objContentByte.SetFontAndSize(objBaseFont, 8);
                objContentByte.SetTextMatrix(pageSize.GetLeft(pageSize.Width - 200), pageSize.GetBottom(40));
                objContentByte.ShowText(text);
                objContentByte.EndText();
            }

            if (HeaderFooter.FooterFields().Count > 2)
            {
                if (HeaderFooter.FooterFields()[2].Name().Length > 0)
                    text = HeaderFooter.FooterFields()[2].Name() + " : " + HeaderFooter.FooterFields()[2].Value();
                else
                    text = "";

                objContentByte.BeginText();
                objContentByte.SetFontAndSize(objBaseFont, 8);
                objContentByte.SetTextMatrix(pageSize.GetLeft(33), pageSize.GetBottom(15));
                objContentByte.ShowText(text);
                objContentByte.EndText();
            }

            if (HeaderFooter.FooterFields().Count > 3)
            {
                if (HeaderFooter.FooterFields()[3].Name().Length > 0)
                    text = HeaderFooter.FooterFields()[3].Name() + " : " + HeaderFooter.FooterFields()[3].Value();
                else
                    text = "";

                objContentByte.BeginText();
                objContentByte.SetFontAndSize(objBaseFont, 8);
                objContentByte.SetTextMatrix(pageSize.GetLeft(pageSize.Width - 200), pageSize.GetBottom(15));
                objContentByte.ShowText(text);
                objContentByte.EndText();
            }
        }

        /// <summary>
        /// Three-row grid: fields 0 and 1 sit at 40 points as in the two-row layout. For fields 2
        /// and 3, the first ';' part of the name goes at 28 points with the value, and the second
        /// part goes alone at 15. Example: name "Signed;Approved;x" with value "QA" gives "Signed :
        /// QA" and then "Approved"; any further parts are not drawn.
        /// </summary>
        private void FooterWithMoreThenTwoLine(iTextSharp.text.Document document)
        {
            iTextSharp.text.Rectangle pageSize = document.PageSize;
            string text = "";
            if (HeaderFooter.FooterFields().Count > 0)
            {
                if (HeaderFooter.FooterFields()[0].Name().Length > 0)
                    text = HeaderFooter.FooterFields()[0].Name() + " : " + HeaderFooter.FooterFields()[0].Value();
                else
                    text = "";
                
                objContentByte.BeginText();
                objContentByte.SetFontAndSize(objBaseFont, 8);
                objContentByte.SetTextMatrix(pageSize.GetLeft(33), pageSize.GetBottom(40));
                objContentByte.ShowText(text);
                objContentByte.EndText();                    
            }
            objContentByte.AddTemplate(objTemplateForLastPage, pageSize.GetLeft(33), pageSize.GetBottom(40));

            if (HeaderFooter.FooterFields().Count > 1)
            {
                if (HeaderFooter.FooterFields()[1].Name().Length > 0)
                    text = HeaderFooter.FooterFields()[1].Name() + " : " + HeaderFooter.FooterFields()[1].Value();
                else
                    text = "";

                objContentByte.BeginText();
                objContentByte.SetFontAndSize(objBaseFont, 8);
                objContentByte.SetTextMatrix(pageSize.GetLeft(pageSize.Width - 200), pageSize.GetBottom(40));
                objContentByte.ShowText(text);
                objContentByte.EndText();
            }

            if (HeaderFooter.FooterFields().Count > 2)
            {
                string[] footText = HeaderFooter.FooterFields()[2].Name().Split(';');
                // Split returns at least one element, so this holds even for an empty name.
                if (footText.Length > 0)
                {
                    string strFirstText = footText[0];
                    if (strFirstText.Length > 0)
                        text = strFirstText + " : " + HeaderFooter.FooterFields()[2].Value();
                    else
                        text = "";

                    objContentByte.BeginText();
                    objContentByte.SetFontAndSize(objBaseFont, 8);
                    objContentByte.SetTextMatrix(pageSize.GetLeft(33), pageSize.GetBottom(28));
                    objContentByte.ShowText(text);
                    objContentByte.EndText();
                }
            }

            if (HeaderFooter.FooterFields().Count > 3)
            {
                string[] footText = HeaderFooter.FooterFields()[3].Name().Split(';');
                if (footText.Length > 0)
                {
                    string strFirstText = footText[0];
                    if (strFirstText.Length > 0)
                        text = strFirstText + " : " + HeaderFooter.FooterFields()[3].Value();
                    else
                        text = "";

                    objContentByte.BeginText();
                    objContentByte.SetFontAndSize(objBaseFont, 8);
                    objContentByte.SetTextMatrix(pageSize.GetLeft(pageSize.Width - 200), pageSize.GetBottom(28));
                    objContentByte.ShowText(text);
                    objContentByte.EndText();
                }
            }

            // Second-part line; skipped when the name is empty or has no semicolon.
            if (HeaderFooter.FooterFields().Count > 2)
            {
                if (HeaderFooter.FooterFields()[2].Name().Length > 0)
                {
                    string[] footText = HeaderFooter.FooterFields()[2].Name().Split(';');
                    if (footText.Length > 1)
                    {
                        string strFirstText = footText[1];
                        objContentByte.BeginText();
                        objContentByte.SetFontAndSize(objBaseFont, 8);
                        objContentByte.SetTextMatrix(pageSize.GetLeft(33), pageSize.GetBottom(15));
                        objContentByte.ShowText(strFirstText);
                        objContentByte.EndText();
                    }
                }
            }

            if (HeaderFooter.FooterFields().Count > 3)
            {
                if (HeaderFooter.FooterFields()[3].Name().Length > 0)
                {
                    string[] footText = HeaderFooter.FooterFields()[3].Name().Split(';');
                    if (footText.Length > 1)
                    {
                        string strFirstText = footText[1];
                        objContentByte.BeginText();
                        objContentByte.SetFontAndSize(objBaseFont, 8);
                        objContentByte.SetTextMatrix(pageSize.GetLeft(pageSize.Width - 200), pageSize.GetBottom(15));
                        objContentByte.ShowText(strFirstText);
                        objContentByte.EndText();
                    }
                }
            }
        }
    }
}
