/*
 * Writes the observation and conclusion texts into an iText PDF Document as a titled section.
 * Generate stores the document in a field, because the parameterless SetMargins and
 * GenerateObservationConclusion both read it. It then sets A4 size and margins and adds headed
 * paragraphs for both texts. Combined reports get the report title and an inline section, and
 * standalone ones an unnumbered chapter.
 */
using System;
using System.Windows.Forms;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    class ObservationConclusion_PDF_Format_1 : ObservationConclusion
    {
        private Document document;

        /// <summary>
        /// Margins scale from the page size before the A4 switch, and the combined-mode title lines
        /// are written before the section.
        /// </summary>
        private void SetMargins()
        {
            /*
             * Portrait PDF Page dimensions
             * here we are scaling page with respected to its width and height
            */
            float iWidth = document.PageSize.Width, iHeight = document.PageSize.Height;
            document.SetPageSize(PageSize.A4);
            //set document margins
            document.SetMargins(iWidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                iWidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                iHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                iHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);

            if (ReportInputs.IsCombineReport)
            {

                document.Add(new Paragraph("\n"));
                Paragraph pReportName = new Paragraph(ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                pReportName.SetAlignment("CENTER");
                document.Add(pReportName);
                document.Add(new Paragraph("\n"));
            }
        }

        internal override void Generate(Document document)
        {
            try
            {
                ReportLogger.Write("ObservationConclusion_PDF_Format_1 @ Generate() ------------------------ ");
            this.document = document;
                // Output is skipped when both texts are null or both are empty strings; a null
                // paired with an empty string still passes, since null differs from an empty
                // string.
                if ((Observation != null || Conclusion != null))
                {
                    if (Observation!="" ||Conclusion != "")
                    {
                        
                        SetMargins();
                        GenerateObservationConclusion();
                    }

                    
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and not rethrown.
                ReportLogger.Write("ObservationConclusion_PDF_Format_1 @ Generate() Exception : " + ex.ToString());
            }
        }

        private void GenerateObservationConclusion()
        {
            Chapter chapterLogs = new Chapter("", 1);
            chapterLogs.NumberDepth = 0;
            iTextSharp.text.Section sectionLogs = chapterLogs.AddSection("", 0);
            
            // The same blank paragraph object is added several times as spacing: once before
            // Observation and twice between the two blocks.
            Paragraph newline = new Paragraph("      ");
            sectionLogs.Add(newline);

            Paragraph pObservation = new Paragraph("Observation :", ReportConstants.TITLE_PAGE_TOPIC_FONT);
            sectionLogs.Add(pObservation);
            Paragraph pObservationText = new Paragraph(Observation, ReportConstants.TITLE_PAGE_TEXT_FONT);
            sectionLogs.Add(pObservationText);
            sectionLogs.Add(newline);
            sectionLogs.Add(newline);
            Paragraph pConclusion = new Paragraph("Conclusion :", ReportConstants.TITLE_PAGE_TOPIC_FONT);
            sectionLogs.Add(pConclusion);
            Paragraph pConclusionText = new Paragraph(Conclusion, ReportConstants.TITLE_PAGE_TEXT_FONT);
            sectionLogs.Add(pConclusionText);
            // Adding the section directly keeps combined reports inline, while adding the chapter
            // starts a new page for standalone ones in iText.
            if (ReportInputs.IsCombineReport)
                document.Add(sectionLogs);
            else
                document.Add(chapterLogs);
        }

        internal override string Generate()
        {
            // Only PDF output is supported; the string overload throws.
            throw new NotSupportedException();
        }
    }
}
