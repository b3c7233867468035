/*
 * Writes BatchAlarmDataTable into an iTextSharp Document as a PdfPTable with a repeating header
 * row and a gray full-width date row at each change of date. Each channel gets a value cell, whose
 * font switches to the alarm font when the value lies outside the two limits in AlarmDataTable.
 * SetMargins picks portrait or landscape A4 by channel count, sets maxRecordPerPage, and either
 * writes a title (combined report) or starts a new page. Generate calls it first, and again before
 * each page when fixed-header paging is on.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Globalization;

namespace com.dalrodor.reportutil
{
    class AlarmDataReport_PDF_Format_1 : AlarmDataReport
    {
        /// <summary>
        /// This is the page budget for fixed-header paging. SetMargins overwrites it with 43 for
        /// landscape or 73 for portrait on every call, so the initial constant matters only before
        /// the first call.
        /// </summary>
        int maxRecordPerPage = ReportConstants.MAX_RECORDS_PER_PAGE;

        /// <summary>
        /// The orientation is chosen by channel count, which is Columns.Count minus the time
        /// column. Margins are fractions of the page width and height the document had on entry,
        /// read before SetPageSize. In iTextSharp, the new size and margins apply from the next
        /// page begun.
        /// </summary>
        private void SetMargins(Document document)
        {
            float documentWidth = document.PageSize.Width;
            float documentHeight = document.PageSize.Height;

            if (base.BatchAlarmDataTable.Columns.Count - 1 > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
            {
                maxRecordPerPage = 43;
                document.SetPageSize(PageSize.A4.Rotate());
                document.SetMargins((documentWidth * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX]),
                                    (documentWidth * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX]),
                                    (documentHeight * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX]),
                                    (documentHeight * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]));
            }
            else
            {
                maxRecordPerPage = 73;
                document.SetPageSize(PageSize.A4);
                document.SetMargins((documentWidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX]),
                                    (documentWidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX]),
                                    (documentHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX]),
                                    (documentHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]));
            }

            // A combined report stays on the current page and adds the report name as a centered
            // title between blank lines. Otherwise, NewPage starts the page that takes the new
            // size and margins.
            if (base.ReportInputs.IsCombineReport)
            {
                document.Add(new Paragraph("\n"));
                Paragraph paraTitle = new Paragraph(base.ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                paraTitle.SetAlignment("CENTER");
                document.Add(paraTitle);
                document.Add(new Paragraph("\n"));
            }
            else
            {
                document.NewPage();
                document.Add(new Paragraph(""));
            }
        }

        /// <summary>
        /// When the report is combined or the header is not fixed, the loop never writes the table.
        /// It is added once at the end, and iTextSharp breaks it across pages.
        /// </summary>
        internal override void Generate(Document document)
        {
            try
            {
                ReportLogger.Write("AlarmDataReport_PDF_Format_1 @ Generate() ------------------------ ");
                this.SetMargins(document);

                // CHAPTER & SECTION
                Chapter chapter = new Chapter("", ReportConstants.ONE_UNIT);
                chapter.NumberDepth = ReportConstants.ZERO_UNIT;
                Section section = chapter.AddSection("", ReportConstants.ZERO_UNIT);

                // TABLE
                int iRecordTotal = base.BatchAlarmDataTable.Rows.Count;
                int iModuleChannelCount = base.BatchAlarmDataTable.Columns.Count;
                PdfPTable tableRecord = new PdfPTable(iModuleChannelCount);
                tableRecord.WidthPercentage = 98f;
                tableRecord.HorizontalAlignment = Element.ALIGN_CENTER;
                tableRecord.SpacingBefore = 3f;
                // HeaderRows = 1 makes the first row, written by createTableHeaders, repeat on
                // each page the table spans and survive DeleteBodyRows.
                tableRecord.HeaderRows = 1;

                string[] strHeader = new string[iModuleChannelCount];
                strHeader[0] = "Time";
                for (int i = ReportConstants.ONE_UNIT; i < iModuleChannelCount; i++)
                {
                    strHeader[i] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][i - 1].ToString() + " \n " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][i - 1].ToString() + " \n " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][i - 1].ToString();
                }

                this.ReportFormat.createTableHeaders(tableRecord, strHeader);

                DateTime dtDataTime = default(DateTime);
                DateTime? prevDate = null;
                int iRecMaxPerPage = maxRecordPerPage;
                int irecCtr = 0;
                for (int i = 0; i < base.BatchAlarmDataTable.Rows.Count; i++)
                {
                    irecCtr = irecCtr + 1;
                    dtDataTime = DateTime.ParseExact(base.BatchAlarmDataTable.Rows[i][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);

                    string strDate = null;
                    if (dtDataTime.Date != prevDate)
                    {
                        prevDate = dtDataTime.Date;
                        strDate = dtDataTime.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);
                        Chunk chunkFooter = new Chunk(strDate, ReportConstants.DATA_TABLE_HEADER_FONT);
                        Phrase phraseFooter = new Phrase(chunkFooter);
                        PdfPCell cellDate = new PdfPCell(phraseFooter);
                        cellDate.BackgroundColor = BaseColor.LightGray;
                        cellDate.Border = 0;
                        cellDate.HorizontalAlignment = Element.ALIGN_CENTER;
                        cellDate.Colspan = iModuleChannelCount;
                        tableRecord.AddCell(cellDate);
                        // A date row is charged as two records against the page budget. With 73
                        // per page and one date change, the page is flushed after 71 records.
                        iRecMaxPerPage = iRecMaxPerPage - 2;
                    }

                    strDate = dtDataTime.ToString(ReportConstants.TIME_STAMP_FORMAT);
                    // Shading follows the overall record index, not the position on the page, so
                    // records 5, 10, 15 and so on get BLOCK_CELL_BACKGROUND.
                    BaseColor cellBackgroundColor = (i + ReportConstants.ONE_UNIT) % ReportConstants.FIVE_UNIT == ReportConstants.ZERO_UNIT ? ReportConstants.BLOCK_CELL_BACKGROUND : null;
                    this.ReportFormat.createCell(tableRecord, strDate, false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT, cellBackgroundColor, ReportConstants.ZERO_UNIT, ReportConstants.ONE_UNIT, ReportConstants.FIVE_UNIT, ReportConstants.EIGHT_UNIT);

                    for (int index = 1; index < iModuleChannelCount; index++)
                    {
                        double dataValue = double.Parse(base.BatchAlarmDataTable.Rows[i][index].ToString());
                        Font alarmDataFont = ReportConstants.DATA_TABLE_TEXT_FONT;

                        // AlarmDataTable rows 0 and 1 hold two limits for channel column index-1,
                        // in either order. The branch orders them so that a value strictly outside
                        // the band between them gets the alarm font. With limits 10 and 50, the
                        // values 55 and 9 alarm, while 50 does not.
                        if (double.Parse(AlarmDataTable.Rows[1][index - 1].ToString()) < double.Parse(AlarmDataTable.Rows[0][index - 1].ToString()))
                        {
                            if (dataValue > double.Parse(AlarmDataTable.Rows[0][index - 1].ToString()) || dataValue < double.Parse(AlarmDataTable.Rows[1][index - 1].ToString()))
                            {
                                alarmDataFont = ReportConstants.DATA_TABLE_ALARM_TEXT_FONT;
                            }
                        }
                        else
                        {
                            if (dataValue < double.Parse(AlarmDataTable.Rows[0][index - 1].ToString()) || dataValue > double.Parse(AlarmDataTable.Rows[1][index - 1].ToString()))
                            {
                                alarmDataFont = ReportConstants.DATA_TABLE_ALARM_TEXT_FONT;
                            }
                        }
                        string formatedDataValue = String.Format(base.ReportInputs.GetPrecision, dataValue);
                        BaseColor cellBG_Color = (i + ReportConstants.ONE_UNIT) % ReportConstants.FIVE_UNIT == ReportConstants.ZERO_UNIT ? ReportConstants.BLOCK_CELL_BACKGROUND : null;
                        this.ReportFormat.createCell(tableRecord, formatedDataValue, false, alarmDataFont, cellBG_Color, ReportConstants.ZERO_UNIT, ReportConstants.ONE_UNIT, ReportConstants.FIVE_UNIT, ReportConstants.EIGHT_UNIT);
                    }

                    // add PdfPTable to Document once it reached maximum record number per page
                    if (!base.ReportInputs.IsCombineReport && base.ReportInputs.IsFixedHeader)
                    {
                        // Pages are built by hand only for a non-combined report with a fixed
                        // header. The table is written once the record counter reaches the budget,
                        // or at the last record.
                        if (irecCtr >= iRecMaxPerPage || base.BatchAlarmDataTable.Rows.Count == (i + 1))
                        {
                            document.Add(tableRecord);
                            // DeleteBodyRows clears the data rows but keeps the header row for the
                            // next chunk. SetMargins then opens the next page and resets the
                            // budget, except after the last record.
                            tableRecord.DeleteBodyRows();

                            if ((base.BatchAlarmDataTable.Rows.Count == (i + 1)) == false)
                                SetMargins(document);

                            iRecMaxPerPage = maxRecordPerPage;
                            irecCtr = 0;
                        }
                    }

                }

                // add PdfPTable to Document
                if (base.ReportInputs.IsCombineReport || base.ReportInputs.IsFixedHeader == false)
                    document.Add(tableRecord);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the document keeps whatever was added
                // before the failure.
                ReportLogger.Write("AlarmDataReport_PDF_Format_1 @ GenerateReport() Exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// This PDF format has no string output, so the HTML overload always throws.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
