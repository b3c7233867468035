/*
 * Writes a PDF data table into an iTextSharp Document, with columns for Quality, Batch No, time
 * and one per channel. Generate calls SetMargins first to pick the orientation and the
 * records-per-page budget stored in maxRecordPerPage. It then adds a grey date row whenever the
 * date changes, shades every fifth record, and picks an alarm font for channel values outside the
 * band set by AlarmDataTable rows 0 and 1. With a fixed header and no combined report, the table
 * is flushed in page-sized chunks and SetMargins starts each new page; otherwise the whole table
 * is added once at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using System.Drawing.Imaging;
using iTextSharp.text.pdf;
using System.Drawing;
using System.Globalization;
using System.Data;


namespace com.dalrodor.reportutil
{
    class DataReport_PDF_Format_1_3 : DataReport
    {
        /// <summary>
        /// Sets orientation, margins and the page record budget, then either writes the report
        /// title (for a combined report) or starts a new page. Generate calls it before building
        /// the table and again before each chunk in fixed-header mode.
        /// </summary>
        private void SetMargins(Document document)
        {
            // These are read before SetPageSize, so the margins scale with the page size the
            // document had when this was called, not the one set below.
            float width = document.PageSize.Width;
            float height = document.PageSize.Height;

            // Column 0 is time, so this counts channels; exactly MAXIMUM_CHANNELS_FOR_PORTRAIT
            // channels still gets a portrait page.
            if (BatchDataTable.Columns.Count - 1 > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
            {
                // Fewer records fit on a rotated A4 page than the 73 used for portrait.
                maxRecordPerPage = 43;
                document.SetPageSize(PageSize.A4.Rotate());
                document.SetMargins(width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                    width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                    height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                    height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }
            else
            {
                maxRecordPerPage = 73;
                document.SetPageSize(PageSize.A4);
                document.SetMargins(width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                    width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                    height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                    height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }

            // A combined report keeps flowing on the current page under a centred title. A
            // standalone report goes onto a new page.
            if (ReportInputs.IsCombineReport)
            {
                document.Add(new Paragraph("\n"));
                Paragraph paragraph = new Paragraph(ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                paragraph.SetAlignment("CENTER");
                document.Add(paragraph);
                document.Add(new Paragraph("\n"));
            }
            else
            {
                document.NewPage();
                document.Add(new Paragraph(""));
            }

        }

        /// <summary>
        /// Errors are logged and not rethrown, so whatever was already added to the document before
        /// a failure stays there.
        /// </summary>
        internal override void Generate(Document document)
        {
            try
            {
                ReportLogger.Write("DataReport_PDF_Format_1_3 @ Generate() ------------------------ ");

                SetMargins(document);

                Chapter chapter = new Chapter("", 1);
                chapter.NumberDepth = 0;
                Section dataSection = chapter.AddSection("", 0);

                int rows = BatchDataTable.Rows.Count;
                int columns = BatchDataTable.Columns.Count;

                // Quality, Batch No and Time take three columns, and columns 1 onward each add one
                // channel column, giving columns + 2. For example, 4 batch columns give 6 table
                // columns.
                PdfPTable dataTable = new PdfPTable(columns + 2);

                dataTable.WidthPercentage = 98f;
                dataTable.HorizontalAlignment = Element.ALIGN_CENTER;
                dataTable.SpacingBefore = 3f;
                // The first row is a header, which iTextSharp repeats when the table spans pages
                // and which DeleteBodyRows keeps, so each flushed chunk starts with it.
                dataTable.HeaderRows = 1;

                String[] dataTableHeaders = new String[columns + 2];
                dataTableHeaders[0] = "Quality";
                dataTableHeaders[1] = "Batch No";
                dataTableHeaders[2] = "Time";
                // The header for BatchDataTable column n comes from ChannelDataTable column n-1,
                // as name, tag and unit on separate lines.
                for (int column = 1; column < columns; column++)
                {
                    dataTableHeaders[column + 2] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][column - 1].ToString() + " \n "
                                                 + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][column - 1].ToString() + " \n "
                                                 + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][column - 1].ToString();
                }
                this.ReportFormat.createTableHeaders(dataTable, dataTableHeaders);

                DateTime dataTableTime = new DateTime();
                DateTime? prevDate = null;
                // maxRecords is this page's remaining budget and currentPageRecords the records
                // placed on it. Both are reset after each flush.
                int maxRecords = maxRecordPerPage;
                int currentPageRecords = 0;
                for (int recNo = 0; recNo < BatchDataTable.Rows.Count; recNo++)
                {
                    currentPageRecords++;

                    dataTableTime = DateTime.ParseExact(BatchDataTable.Rows[recNo][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                    String timeString = null;

                    // Adds a full-width grey date row only on the first record, and again whenever
                    // the date changes between consecutive records.
                    if (dataTableTime.Date != prevDate)
                    {
                        timeString = dataTableTime.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);
                        Chunk dateData = new Chunk(timeString, ReportConstants.DATA_TABLE_HEADER_FONT);
                        Phrase dateDataPhrase = new Phrase(dateData);
                        PdfPCell dateDataCell = new PdfPCell(dateDataPhrase);
                        dateDataCell.BackgroundColor = iTextSharp.text.BaseColor.LightGray;
                        dateDataCell.Border = 0;
                        dateDataCell.HorizontalAlignment = Element.ALIGN_CENTER;
                        dateDataCell.Colspan = columns + 2;
                        dataTable.AddCell(dateDataCell);
                        prevDate = dataTableTime.Date;

                        // A date row uses up two record slots. For example, on a portrait page
                        // with a 73-record budget, a date row on the first record moves the flush
                        // to record 71.
                        maxRecords = maxRecords - 2;
                    }

                    timeString = dataTableTime.ToString(ReportConstants.TIME_STAMP_FORMAT);

                     // Every fifth record is shaded (recNo 4, 9, 14 and so on). The value is null
                     // for all others.
                     iTextSharp.text.BaseColor BGcolor = ((recNo + 1) % 5) == 0 ?
                                     ReportConstants.BLOCK_CELL_BACKGROUND : null;


                    // Without a quality table, two blank cells still go in so the row keeps its
                    // column count.
                    if (QualityBatchDataTable != null)
                    {
                        // Matched by comparing the time text in column 0. The first match supplies
                        // quality (column 1) and batch number (column 2), and the whole table is
                        // scanned for every record.
                        List<DataRow> tempBatchDataRow = QualityBatchDataTable.Rows.Cast<DataRow>().Where(a => a[0].ToString() == BatchDataTable.Rows[recNo][0].ToString()).ToList();

                        if (tempBatchDataRow.Count > 0)
                        {
                            this.ReportFormat.createCell(dataTable, tempBatchDataRow[0][1].ToString(), false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT,
                                               BGcolor, 0, 1,
                                               5, 8f);

                            this.ReportFormat.createCell(dataTable, tempBatchDataRow[0][2].ToString(), false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT,
                               BGcolor, 0, 1,
                               5, 8f);
                        }
                        else
                        {
                            this.ReportFormat.createCell(dataTable, "", false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT,
                                               BGcolor, 0, 1,
                                               5, 8f);

                            this.ReportFormat.createCell(dataTable, "", false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT,
                               BGcolor, 0, 1,
                               5, 8f);
                        }
                    }
                    else
                    {
                        this.ReportFormat.createCell(dataTable, "", false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT,
                                               BGcolor, 0, 1,
                                               5, 8f);

                        this.ReportFormat.createCell(dataTable, "", false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT,
                           BGcolor, 0, 1,
                           5, 8f);
                    }

                    this.ReportFormat.createCell(dataTable, timeString, false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT,
                                                 BGcolor, 0, 1,
                                                 5, 8f);

                    for (int column = 1; column < columns; column++)
                    {
                        // Parsed with the current culture, so a non-numeric value throws and ends
                        // the report through the catch below.
                        double objData = double.Parse(BatchDataTable.Rows[recNo][column].ToString());

                        iTextSharp.text.Font TextCellFont = ReportConstants.DATA_TABLE_TEXT_FONT;

                        // Rows 0 and 1 bound a band in either order, and a value outside it gets
                        // the alarm font. For example, 10 and 50 (either way round) flag 60 and 5
                        // but not 30. Equal bounds flag any value different from them.
                        if (double.Parse(AlarmDataTable.Rows[1][column - 1].ToString()) <
                            double.Parse(AlarmDataTable.Rows[0][column - 1].ToString()))
                        {
                            if (objData > double.Parse(AlarmDataTable.Rows[0][column - 1].ToString()) ||
                                objData < double.Parse(AlarmDataTable.Rows[1][column - 1].ToString()))
                            {
                                TextCellFont = ReportConstants.DATA_TABLE_ALARM_TEXT_FONT;
                            }
                        }
                        else
                        {
                            if (objData < double.Parse(AlarmDataTable.Rows[0][column - 1].ToString()) ||
                                objData > double.Parse(AlarmDataTable.Rows[1][column - 1].ToString()))
                            {
                                TextCellFont = ReportConstants.DATA_TABLE_ALARM_TEXT_FONT;
                            }
                        }
                        // ReportInputs.GetPrecision acts as the composite format string for every
                        // channel.
                        String Data = String.Format(ReportInputs.GetPrecision, objData);

                        BGcolor = ((recNo + 1) % 5) == 0 ?
                                     ReportConstants.BLOCK_CELL_BACKGROUND : null;
                        
                        this.ReportFormat.createCell(dataTable, Data, false, TextCellFont,
                                                     BGcolor, 0, 1,
                                                     5, 8f);
                    }



                    // In fixed-header mode the table is written out in chunks, one per page, once
                    // the budget is reached or at the last record.
                    if (ReportInputs.IsCombineReport == false && ReportInputs.IsFixedHeader == true)
                    {
                        if (currentPageRecords >= maxRecords || BatchDataTable.Rows.Count == recNo + 1)
                        {
                            document.Add(dataTable);
                            dataTable.DeleteBodyRows();

                            // After the last record no new page is started. Otherwise SetMargins
                            // reapplies the page setup and calls NewPage, because the report is
                            // not combined on this path.
                            if ((BatchDataTable.Rows.Count != recNo + 1))
                                SetMargins(document);

                            maxRecords = maxRecordPerPage;
                            currentPageRecords = 0;
                        }
                    }
                }
                // In the other modes the table goes in whole, and iTextSharp splits it across
                // pages.
                if (ReportInputs.IsCombineReport == true || ReportInputs.IsFixedHeader == false)
                    document.Add(dataTable);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so callers see a normal return even
                // when the table is incomplete.
                ReportLogger.Write("DataReport_PDF_Format_1_3 @ Generate() Exception : " + ex.ToString());
            }

        }

        /// <summary>
        /// This is only a default; SetMargins replaces it before Generate reads it.
        /// </summary>
        private int maxRecordPerPage = ReportConstants.MAX_RECORDS_PER_PAGE;

        /// <summary>
        /// This format produces PDF only, so the string overload always throws.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
