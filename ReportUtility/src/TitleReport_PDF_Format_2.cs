/*
 * Builds the title page of a PDF report as a single iTextSharp chapter and adds it to the
 * document. The chapter holds a centered report title and company subtitle, then optional
 * sections: free-text additional information, a bulleted list of batch/test details, and a table
 * of data loggers. Which sections appear depends on the report input flags, on empty text and on
 * how many devices are listed. Any exception is written to the report log and swallowed, so a
 * failure leaves the document without a title page. The string-returning overload is not
 * supported.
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
    internal class TitleReport_PDF_Format_2 : TitleReport 
    {
        

        /// <summary>
        /// Turns the margin fractions into points by multiplying them by the page size. For
        /// example, a 595-point-wide page with a fraction of 0.05 gives a margin of 29.75. The left
        /// and right margins both take the entry at RIGHT_MARGIN_INDEX.
        /// </summary>
        private void SetMargins(iTextSharp.text.Document document)
        {
            float width = document.PageSize.Width, height = document.PageSize.Height;
            document.SetMargins((width * Margins[ReportConstants.RIGHT_MARGIN_INDEX]), (width * Margins[ReportConstants.RIGHT_MARGIN_INDEX]), (height * Margins[ReportConstants.TOP_MARGIN_INDEX]), (height * Margins[ReportConstants.BOTTOM_MARGIN_INDEX]));
        }

        /// <summary>
        /// Builds the whole chapter in memory and hands it to the document in one Add call at the
        /// end.
        /// </summary>
        internal override void Generate(iTextSharp.text.Document document)
        {
            // An exception anywhere below, such as a null field key hitting ToUpper, skips
            // document.Add, so nothing from this page reaches the PDF.
            try
            {
                ReportLogger.Write("TitleReport_PDF_Format_2 @ Generate() ------------------------ ");
                Paragraph title = new Paragraph(ReportInputs.ReportTitle, ReportConstants.REPORT_TITLE_FONT);
                title.SetAlignment("CENTER");
                // NumberDepth 0 stops iTextSharp from putting the chapter number "1." in front of
                // the title.
                Chapter chapter = new Chapter(title, 1); chapter.NumberDepth = 0;
                Paragraph subTitle = new Paragraph(ReportInputs.CompanyName, ReportConstants.REPORT_SUB_TITLE_FONT); subTitle.SetAlignment("CENTER");
                chapter.Add(subTitle);

                // A two-space paragraph serves as vertical spacing, and the same object is added
                // again further down.
                Paragraph blankline = new Paragraph("  "); chapter.Add(blankline);

                // The additional-information section is created only when that text is not the
                // empty string.
                if (ReportInputs.AdditionalInformation != "")
                {
                    Paragraph additionInformation = new Paragraph(ReportInputs.AdditionalInformation, ReportConstants.TITLE_PAGE_TEXT_FONT);
                    // Depth 0 keeps the section heading unnumbered, like the chapter.
                    Section additionInformationSection = chapter.AddSection(additionInformation, 0);
                    blankline = new Paragraph("  "); additionInformationSection.Add(blankline);

                }

                // The DateTime(long) constructor reads the stored values as ticks, which are
                // 100-nanosecond units counted from 0001-01-01.
                DateTime dtstart = new DateTime(BatchInfo.BatchStartTime);
                DateTime dtstop = new DateTime(BatchInfo.BatchStopTime);

                // Invariant culture makes the printed date independent of the machine's regional
                // settings.
                String dtstartString = dtstart.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                String dtstopString = dtstop.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);


                if (ReportInputs.IsBatchInfoInReport)
                {
                    Paragraph BatchAndTestDetails = new Paragraph("Batch/Test Details :", ReportConstants.TITLE_PAGE_TOPIC_FONT);

                    Section BatchAndTestDetailsSection = chapter.AddSection(BatchAndTestDetails, 0);

                    // An unnumbered list whose items are indented 10 points for the bullet symbol.
                    List BatchAndTestDetailsList = new List(false, 10);

                    BatchAndTestDetailsSection.Add(blankline);

                    // Each custom field line shows the upper-cased key, a colon and then the
                    // value. The paragraph is always built, but it is listed only when the key has
                    // at least one character.
                    Paragraph par1 = new Paragraph();
                    par1.Add(new Chunk(BatchInfo.Field1.Key.ToUpper() + " : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                    par1.Add(new Chunk(BatchInfo.Field1.Value, ReportConstants.TITLE_PAGE_TEXT_FONT));
                    if(BatchInfo.Field1.Key.Length>0)BatchAndTestDetailsList.Add(new iTextSharp.text.ListItem(par1));

                   
                    Paragraph par2 = new Paragraph();
                    par2.Add(new Chunk(BatchInfo.Field2.Key.ToUpper() + " : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                    par2.Add(new Chunk(BatchInfo.Field2.Value, ReportConstants.TITLE_PAGE_TEXT_FONT));
                    if (BatchInfo.Field2.Key.Length > 0) BatchAndTestDetailsList.Add(new iTextSharp.text.ListItem(par2));

                    Paragraph par3 = new Paragraph();
                    par3.Add(new Chunk(BatchInfo.Field3.Key.ToUpper() + " : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                    par3.Add(new Chunk(BatchInfo.Field3.Value, ReportConstants.TITLE_PAGE_TEXT_FONT));
                    if (BatchInfo.Field3.Key.Length > 0) BatchAndTestDetailsList.Add(new iTextSharp.text.ListItem(par3));

                    Paragraph par4 = new Paragraph();
                    par4.Add(new Chunk(BatchInfo.Field4.Key.ToUpper() + " : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                    par4.Add(new Chunk(BatchInfo.Field4.Value, ReportConstants.TITLE_PAGE_TEXT_FONT));
                    if (BatchInfo.Field4.Key.Length > 0) BatchAndTestDetailsList.Add(new iTextSharp.text.ListItem(par4));

                    Paragraph par5 = new Paragraph();
                    par5.Add(new Chunk(BatchInfo.Field5.Key.ToUpper() + " : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                    par5.Add(new Chunk(BatchInfo.Field5.Value, ReportConstants.TITLE_PAGE_TEXT_FONT));
                    if (BatchInfo.Field5.Key.Length > 0) BatchAndTestDetailsList.Add(new iTextSharp.text.ListItem(par5));

                    Paragraph par6 = new Paragraph();
                    par6.Add(new Chunk(BatchInfo.Field6.Key.ToUpper() + " : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                    par6.Add(new Chunk(BatchInfo.Field6.Value, ReportConstants.TITLE_PAGE_TEXT_FONT));
                    if (BatchInfo.Field6.Key.Length > 0) BatchAndTestDetailsList.Add(new iTextSharp.text.ListItem(par6));

                    // Unlike the custom fields, the start time, stop time and interval lines are
                    // always listed.
                    Paragraph par7 = new Paragraph();
                    par7.Add(new Chunk("START DATE AND TIME : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                    par7.Add(new Chunk(dtstartString, ReportConstants.TITLE_PAGE_TEXT_FONT));
                    
                    
                    BatchAndTestDetailsList.Add(new iTextSharp.text.ListItem(par7));

                    Paragraph par8 = new Paragraph();
                    par8.Add(new Chunk("STOP DATE AND TIME : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                    par8.Add(new Chunk(dtstopString, ReportConstants.TITLE_PAGE_TEXT_FONT));
                    
                    BatchAndTestDetailsList.Add(new iTextSharp.text.ListItem(par8));

                    Paragraph par9 = new Paragraph();
                    par9.Add(new Chunk("INTERVAL (HH:MM:SS) : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
                    // StoreInterval is read as seconds, and its Hours, Minutes and Seconds parts
                    // are each padded to two digits. For example, 3725 seconds gives 01:02:05.
                    String interval = String.Format("{0,0:00}:{1,0:00}:{2,0:00}", TimeSpan.FromSeconds(BatchInfo.StoreInterval).Hours, TimeSpan.FromSeconds(BatchInfo.StoreInterval).Minutes, TimeSpan.FromSeconds(BatchInfo.StoreInterval).Seconds);
                    par9.Add(new Chunk(interval, ReportConstants.TITLE_PAGE_TEXT_FONT));
                    BatchAndTestDetailsList.Add(new iTextSharp.text.ListItem(par9));

                    BatchAndTestDetailsSection.Add(BatchAndTestDetailsList);

                    // Adds two blank lines after the list to separate it from the next section.
                    BatchAndTestDetailsSection.Add(blankline); BatchAndTestDetailsSection.Add(blankline);
                }

                if (ReportInputs.IsDeviceInfoInReport)
                {
                    // With no devices the heading and table are left out, even when the flag asks
                    // for device info.
                    if (DeviceInfo.Count > 0)
                    {
                        Paragraph deviceDetail = new Paragraph("Data Logger Details :", ReportConstants.TITLE_PAGE_TOPIC_FONT);
                        Section deviceDetailSection = chapter.AddSection(deviceDetail, 0);

                        List deviceDetailList = new List(false, 10);

                        deviceDetailSection.Add(blankline);

                        /* Table Format */
                        int size = DeviceInfo.Count + 1; //No. of rows
                        int cols = 3;
                        
                        var deviceInfoTable = new PdfPTable(cols); //No. of columns
                        // The table spans 60% of the available width and is centered.
                        deviceInfoTable.WidthPercentage = 60;
                        deviceInfoTable.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                        deviceInfoTable.SpacingBefore = 3f;          // Space Before table starts, like margin-top in CSS

                        // The array holds the three header captions, not column widths, and passes
                        // them to the header builder.
                        string[] widths = new string[] { "Sr.No.", "Serial Number", "ID Name" };

                        ReportFormat.createTableHeaders(deviceInfoTable, widths);

                        // Running serial number for the first column, starting at 1. The
                        // post-increment shows the current value and then advances it.
                        int count = 1;
                        foreach (DeviceInfo dInfo in DeviceInfo)
                        {

                            // The table has three columns, so the three cells added here fill
                            // exactly one row per device.
                            ReportFormat.createCell(deviceInfoTable, (count++).ToString(), false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 1, 1, Element.ALIGN_MIDDLE, 10f, 3f);
                            ReportFormat.createCell(deviceInfoTable, dInfo.SerialNumber, false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 1, 1, Element.ALIGN_MIDDLE, 10f, 3f);
                            ReportFormat.createCell(deviceInfoTable, dInfo.DeviceName, false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 1, 1, Element.ALIGN_MIDDLE, 10f, 3f);
                        }

                        deviceDetailSection.Add(deviceInfoTable);
                    }
                }
                // The chapter is added only after every section has been built successfully.
                document.Add(chapter);
            }
            catch (Exception ex)
            {
                ReportLogger.Write("TitleReport_PDF_Format_2 @ Generate() Exception : " + ex.ToString());
            }
           
        }

        /// <summary>
        /// Plain-text output is not available for this format, and any caller gets
        /// NotSupportedException.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
