/*
 * Builds a PDF title page as one iText chapter and adds it to the document only at the end of
 * Generate, so an exception anywhere before that leaves the page out and produces just a log
 * entry. Generate first picks the chapter title, either the plain report title or the
 * logo-and-title phrase from ImageHeader. It then appends the company name, optional notes, a
 * batch section and a section per device, each controlled by ReportInputs flags. ImageHeader
 * handles its own image errors, so an unreadable logo still gives a title with text, and the
 * string overload of Generate is not supported here.
 */
using System;
using System.Collections.Generic;
using iTextSharp.text.pdf;

using iTextSharp.text;
using System.Drawing;

using System.Windows.Forms;

using System.Globalization;
using Image = iTextSharp.text.Image;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Title page with an optional logo, any number of batch fields, an optional version line and a
    /// detailed list per device.
    /// </summary>
    internal class TitleReport_PDF_Format_3 : TitleReport
    {


        /// <summary>
        /// Margins are fractions of the page size, and both side margins use the right-margin
        /// fraction: a 595-point-wide page with a fraction of 0.1 gives 59.5 points on the left and
        /// on the right.
        /// </summary>
        private void SetMargins(iTextSharp.text.Document document)
        {
            float width = document.PageSize.Width, height = document.PageSize.Height;
            document.SetMargins((width * Margins[ReportConstants.RIGHT_MARGIN_INDEX]), (width * Margins[ReportConstants.RIGHT_MARGIN_INDEX]), (height * Margins[ReportConstants.TOP_MARGIN_INDEX]), (height * Margins[ReportConstants.BOTTOM_MARGIN_INDEX]));
        }



        /// <summary>
        /// Each piece is attached to the local chapter rather than to the document, which gets the
        /// chapter only once every section has been built.
        /// </summary>
        internal override void Generate(iTextSharp.text.Document document)
        {
            try
            {
                ReportLogger.Write("TitleReport_PDF_Format_3 @ Generate() ------------------------ ");

                Chapter chapter;
                // With the logo flag on, the chapter title is a phrase holding the logo table
                // followed by the report title text.
                if (ReportInputs.TittlePageWithLogo == true)
                {
                    Paragraph titleWithLogo = new Paragraph(ImageHeader());
                    titleWithLogo.SetAlignment("CENTER");
                    // The chapter constructor needs a number, and depth 0 keeps that number from
                    // being printed, so the title appears unnumbered.
                    chapter = new Chapter(titleWithLogo, 1); chapter.NumberDepth = 0;
                }
                else
                {
                    Paragraph title = new Paragraph(ReportInputs.ReportTitle, ReportConstants.REPORT_TITLE_FONT);
                    title.SetAlignment("CENTER");
                    chapter = new Chapter(title, 1); chapter.NumberDepth = 0;
                }

                // The company name sits directly under the title in the chapter body, ahead of
                // every section added below.
                Paragraph subTitle = new Paragraph(ReportInputs.CompanyName, ReportConstants.REPORT_SUB_TITLE_FONT); subTitle.SetAlignment("CENTER");
                chapter.Add(subTitle);

                // One Paragraph object is reused as the spacer in several places, so the same
                // instance may be added more than once.
                Paragraph blankline = new Paragraph("  "); chapter.Add(blankline);

                // The test compares against the empty string only, so a null value is not skipped
                // by this check.
                if (ReportInputs.AdditionalInformation != "")
                {
                    Paragraph additionInformation = new Paragraph(ReportInputs.AdditionalInformation, ReportConstants.TITLE_PAGE_TEXT_FONT);
                    Section additionInformationSection = chapter.AddSection(additionInformation, 0);
                    // Replacing the spacer here means the batch and device sections add this new
                    // paragraph, not the one already placed in the chapter body.
                    blankline = new Paragraph("  "); additionInformationSection.Add(blankline);

                }

                // Both values are read as DateTime ticks and converted even when the batch section
                // is turned off, so a tick count outside the DateTime range still throws and drops
                // the whole page.
                DateTime dtstart = new DateTime(BatchInfo.BatchStartTime);
                DateTime dtstop = new DateTime(BatchInfo.BatchStopTime);

                // Invariant culture keeps month names and separators the same whatever the
                // machine's regional settings are.
                String dtstartString = dtstart.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                String dtstopString = dtstop.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);


                if (ReportInputs.IsBatchInfoInReport)
                {
                    Paragraph BatchAndTestDetails = new Paragraph("Batch/Test Details :", ReportConstants.TITLE_PAGE_TOPIC_FONT);

                    Section BatchAndTestDetailsSection = chapter.AddSection(BatchAndTestDetails, 0);

                    List BatchAndTestDetailsList = new List(false, 10);

                    // The spacer is added before the list, so there is a gap between the heading
                    // and the first bullet.
                    BatchAndTestDetailsSection.Add(blankline);

                    // Fields come out in the order BatchFields yields them, and unlike the
                    // fixed-field layout, empty keys are not skipped.
                    foreach (KeyValuePair<string, string> entry in BatchInfo.BatchFields)
                    {
                        Paragraph par1 = new Paragraph();


                        // A null key throws at ToUpper, which skips the rest of the page through
                        // the outer catch.
                        par1.Add(new Chunk(entry.Key.ToUpper() + " : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                        par1.Add(new Chunk(entry.Value, ReportConstants.TITLE_PAGE_TEXT_FONT));

                        BatchAndTestDetailsList.Add(new iTextSharp.text.ListItem(par1));
                   }

                    // The start and stop times always follow the batch fields, even when
                    // BatchFields is empty.
                    Paragraph par7 = new Paragraph();
                    par7.Add(new Chunk("START DATE AND TIME : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                    par7.Add(new Chunk(dtstartString, ReportConstants.TITLE_PAGE_TEXT_FONT));


                    BatchAndTestDetailsList.Add(new iTextSharp.text.ListItem(par7));

                    Paragraph par8 = new Paragraph();
                    par8.Add(new Chunk("STOP DATE AND TIME : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                    par8.Add(new Chunk(dtstopString, ReportConstants.TITLE_PAGE_TEXT_FONT));

                    BatchAndTestDetailsList.Add(new iTextSharp.text.ListItem(par8));

                    // Zero or a negative version number leaves the line out.
                    if(ReportInputs.VersionNo>0)
                    {
                        Paragraph par = new Paragraph();
                        par.Add(new Chunk("VERSION NUMBER : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                        par.Add(new Chunk(ReportInputs.VersionNo.ToString(), ReportConstants.TITLE_PAGE_TEXT_FONT));
                        BatchAndTestDetailsList.Add(new iTextSharp.text.ListItem(par));
                    }   

                    BatchAndTestDetailsSection.Add(BatchAndTestDetailsList);

                    // The spacer is added twice to leave a wider gap before the device section.
                    BatchAndTestDetailsSection.Add(blankline); BatchAndTestDetailsSection.Add(blankline);
                }

                if (ReportInputs.IsDeviceInfoInReport)
                {
                    // The heading is only added when there is at least one device, so an empty
                    // list leaves no orphan "Data Logger Details" title.
                    if (DeviceInfo.Count > 0)
                    {
                        Paragraph deviceDetail = new Paragraph("Data Logger Details :", ReportConstants.TITLE_PAGE_TOPIC_FONT);
                        Section deviceDetailSection = chapter.AddSection(deviceDetail, 0);

                        
                        //Create a dot point list            
                        foreach (DeviceInfo info in DeviceInfo)
                        {
                            // A new List is created for each device, so every device gets its own
                            // bullet block instead of all devices sharing one list.
                            List deviceDetailList = new List(false, 10);
                            // This single-space paragraph separates one device block from the
                            // next, and it also comes before the first block.
                            Paragraph par = new Paragraph(" ");
                            deviceDetailSection.Add(par);
                            Paragraph par1 = new Paragraph();
                            par1.Add(new Chunk("NAME : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                            par1.Add(new Chunk(info.DeviceName, ReportConstants.TITLE_PAGE_TEXT_FONT));
                            deviceDetailList.Add(new iTextSharp.text.ListItem(par1));



                            Paragraph par2 = new Paragraph();
                            par2.Add(new Chunk("MAKE : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                            par2.Add(new Chunk(info.CompanyName, ReportConstants.TITLE_PAGE_TEXT_FONT));
                            deviceDetailList.Add(new iTextSharp.text.ListItem(par2));

                            Paragraph par3 = new Paragraph();
                            par3.Add(new Chunk("RANGE : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                            par3.Add(new Chunk(info.GetSensorType, ReportConstants.TITLE_PAGE_TEXT_FONT));
                            deviceDetailList.Add(new iTextSharp.text.ListItem(par3));

                            Paragraph par4 = new Paragraph();
                            par4.Add(new Chunk("MODEL : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                            par4.Add(new Chunk(info.ProductCode, ReportConstants.TITLE_PAGE_TEXT_FONT));
                            deviceDetailList.Add(new iTextSharp.text.ListItem(par4));

                            Paragraph par5 = new Paragraph();
                            par5.Add(new Chunk("SERIAL No. : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                            par5.Add(new Chunk(info.SerialNumber, ReportConstants.TITLE_PAGE_TEXT_FONT));
                            deviceDetailList.Add(new iTextSharp.text.ListItem(par5));

                            Paragraph par6 = new Paragraph();
                            par6.Add(new Chunk("ACCURACY : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                            par6.Add(new Chunk(info.Accuracy, ReportConstants.TITLE_PAGE_TEXT_FONT));
                            // Empty calibration entries are left out; Name, Make, Range, Model and
                            // Serial always show even when empty. A null in any of these fields
                            // throws and drops the page.
                            if (info.Accuracy.Length > 0) deviceDetailList.Add(new iTextSharp.text.ListItem(par6));

                            Paragraph par7 = new Paragraph();
                            par7.Add(new Chunk("CALIBRATION CERTIFICATE No. : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                            par7.Add(new Chunk(info.CalibrationCertificateNumber, ReportConstants.TITLE_PAGE_TEXT_FONT));
                            if (info.CalibrationCertificateNumber.Length > 0) deviceDetailList.Add(new iTextSharp.text.ListItem(par7));


                            Paragraph par8 = new Paragraph();
                            par8.Add(new Chunk("VALID UP TO : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                            par8.Add(new Chunk(info.CalibrationCertificateValidityUpto, ReportConstants.TITLE_PAGE_TEXT_FONT));
                            if (info.CalibrationCertificateValidityUpto.Length > 0) deviceDetailList.Add(new iTextSharp.text.ListItem(par8));

                            Paragraph par9 = new Paragraph();
                            par9.Add(new Chunk("CERTIFYING AGENCY : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                            par9.Add(new Chunk(info.CalibratedBy, ReportConstants.TITLE_PAGE_TEXT_FONT));
                            if (info.CalibratedBy.Length > 0) deviceDetailList.Add(new iTextSharp.text.ListItem(par9));

                            deviceDetailSection.Add(deviceDetailList);
                        }
                        
                    }
                }
                // This is the only call that writes to the document, so a failure in any earlier
                // step means the title page does not appear at all.
                document.Add(chapter);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller carries on with the rest
                // of the report without being told that the title page was skipped.
                ReportLogger.Write("TitleReport_PDF_Format_3 @ Generate() Exception : " + ex.ToString());
            }

        }


        /// <summary>
        /// Returns a phrase that holds a one-cell logo table followed by the centred report title.
        /// If the logo cannot be loaded or scaled, the catch skips the table and the phrase holds
        /// only the title.
        /// </summary>
        private Phrase ImageHeader()
        {
            //With logo & image
            Phrase phrase = new Phrase();
            try
            {
                // The logo is loaded from ReportLogoPath; if it cannot be read, control goes
                // straight to the empty catch, before the table is created.
                Image img = Image.GetInstance(ReportInputs.ReportLogoPath);

                float width = img.Width, height = img.Height;

                img.Alignment = Image.ALIGN_MIDDLE;
                // Scale to fit a 528 x 100 point box, keeping the aspect ratio: a 1056 x 100 logo
                // gives 0.5 and 1.0, so 0.5 is used and it prints at 528 x 50.
                float horizontalScale = 528 / width;
                float verticalScale = 100 / height;
                float scalePercent=0;
                // The smaller factor wins, so small images are enlarged as well as large ones
                // shrunk: a 100 x 50 logo gives 5.28 and 2.0, so 2.0 is used and it prints at 200
                // x 100.
                if (verticalScale >= horizontalScale)
                    scalePercent = horizontalScale;
                else scalePercent = verticalScale;
                // These sizes are worked out but not used by anything below.
                float newWidth = width * scalePercent;
                float newHeight = height * scalePercent;
                // ScalePercent takes a percentage, so the factor is multiplied by 100.
                img.ScalePercent(scalePercent * 100);
                
                // A single-column table at full width gives the logo a cell that spans the text
                // area, so the centre alignment below puts it in the middle of the page.
                PdfPTable tblLogo = new PdfPTable(1);
                tblLogo.WidthPercentage = 100;


                // false keeps the image at its set scale instead of stretching it to the cell
                // width.
                PdfPCell cellLogo = new PdfPCell(img, false);
                cellLogo.HorizontalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
                cellLogo.VerticalAlignment = Element.ALIGN_TOP;
                // A border of 0 removes the cell outline so only the image shows.
                cellLogo.Border = 0;
                tblLogo.AddCell(cellLogo);

                // The table goes into the phrase before the title, which places the logo above the
                // title text.
                phrase.Add(tblLogo);
            }
            catch (Exception)
            { }
            // The leading newline keeps the title text off the bottom edge of the logo.
            Paragraph title = new Paragraph("\n" + ReportInputs.ReportTitle, ReportConstants.REPORT_TITLE_FONT);
            title.SetAlignment("CENTER");
            phrase.Add(title);
            return phrase;
        }

        /// <summary>
        /// Only the PDF overload produces output; asking this layout for a string result always
        /// throws NotSupportedException.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
