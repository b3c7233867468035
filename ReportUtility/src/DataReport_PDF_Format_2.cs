/*
 * Writes a batch of timestamped channel readings into an iText PDF document as tables with a Time
 * column followed by a group of channel columns. Generate works out how many channel groups are
 * needed. For each group it calls SetMargins to choose portrait or landscape A4, then builds a
 * header row from ChannelDataTable and fills rows from BatchDataTable. It inserts a grey date band
 * whenever the date changes and uses AlarmDataTable to label or highlight values. SetMargins also
 * sets the shared ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE value that Generate uses when slicing
 * columns. Exceptions are logged rather than rethrown.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace com.dalrodor.reportutil
{
    internal class DataReport_PDF_Format_2 : DataReport
    {
        /// <summary>
        /// Rows allowed per page before a fixed-header flush; SetMargins overwrites it with 43 for
        /// landscape or 66 for portrait on every call, so this initial value matters only before
        /// the first call.
        /// </summary>
        private int maxRecordPerPage = ReportConstants.MAX_RECORDS_PER_PAGE;
        private Chapter dataChapter = null;
        private Section dataSection = null;
        /// <summary>
        /// Chooses orientation, margins and row budget from the batch's total column count, then
        /// either writes the report title (combined report) or starts a new page; Generate calls it
        /// at the start of each column group and after each fixed-header flush that is not the
        /// last.
        /// </summary>
        private void SetMargins(Document document)
        {
            // Generate computes its group count before its first call here, so that count uses
            // whatever value this static held on entry, while the later column slicing uses 20.
            ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE=20;
            // Width and height are read before SetPageSize below, so the margins are fractions of
            // the page size in effect on entry, not of the orientation chosen here.
            float width = document.PageSize.Width;
            float height = document.PageSize.Height;
            // The count includes the Time column and covers the whole batch, not the current
            // group, so every group of one report gets the same orientation.
            if (BatchDataTable.Columns.Count > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
            {
                maxRecordPerPage = 43;
                // In iText, page size and margins set on the Document take effect when the next
                // page begins, which the non-combined branch below forces with NewPage.
                document.SetPageSize(PageSize.A4.Rotate());
                document.SetMargins(
                    width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                    width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                    height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                    height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]
                );
            }
            else
            {
                maxRecordPerPage = 66;
                document.SetPageSize(PageSize.A4);
                document.SetMargins(
                    width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                    width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                    height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                    height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]
                );
            }
            // Combined report: the title goes between blank lines with no page break, so the new
            // size and margins wait until iText starts a page on its own.
            if (ReportInputs.IsCombineReport)
            {
                document.Add(new Paragraph("\n"));
                Paragraph title = new Paragraph(ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                title.SetAlignment("CENTER");
                document.Add(title);
                document.Add(new Paragraph("\n"));
            }
            else
            {
                // Separate reports begin each group and each flushed chunk on a fresh page, so the
                // orientation chosen above applies to it.
                document.NewPage();
                document.Add(new Paragraph(""));
            }
        }
        internal override void Generate(Document document)
        {
            try
            {
                ReportLogger.Write("DataReport_PDF_Format_2 @ Generate() ------------------------ ");
                int remainder = 0;
                // The group count is the ceiling of the channel count (columns minus Time) over
                // the per-page limit. With 45 columns and a limit of 20, the 44 channels give
                // quotient 2 and remainder 4, so there are 3 groups.
                int quotient = Math.DivRem(BatchDataTable.Columns.Count - 1, ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE, out remainder);
                if (remainder > 0) quotient++;
                // Index in BatchDataTable of the first channel in the current group; it advances
                // by the limit after each pass, giving 1, 21 and 41 when the limit is 20.
                int strt_col = 1;
                for (int j = 0; j < quotient; j++)
                {
                    SetMargins(document);
                    Chapter dataChapter = new Chapter("", 1);
                    dataChapter.NumberDepth=0; 
                    Section dataSection = dataChapter.AddSection("", 0);
                    int numRows = BatchDataTable.Rows.Count;
                    int numColumns = BatchDataTable.Columns.Count;
                    // At least one full group: earlier groups get the limit and the last gets the
                    // rest. With 44 channels and a limit of 20 the widths are 20, 20 and 4. With
                    // exactly 40 channels the last group still gets 20, because the remainder is
                    // zero.
                    if ((BatchDataTable.Columns.Count - 1) / ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE > 0)
                    {
                        if ((j + 1) == quotient)
                            numColumns = BatchDataTable.Columns.Count - 1 - (j * ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE);
                        else
                            numColumns = ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE;
                    }
                    else
                    {
                        // Fewer channels than the limit: a single group holds them all, and the
                        // Time column is removed from the count.
                        numColumns--;
                    }
                    PdfPTable table = new PdfPTable(numColumns + 1);
                    table.WidthPercentage = 98;
                    table.HorizontalAlignment = Element.ALIGN_CENTER;
                    table.SpacingBefore = 3.0f;
                    // The first row is the header, which iText repeats on each page the table
                    // spans and keeps when body rows are deleted.
                    table.HeaderRows = 1;

                    string[] headertitle = new string[numColumns + 1];
                    headertitle[0] = "\n Time \n";
                    int i = 1;
                    for (int counter = strt_col; counter < numColumns + strt_col; counter++)
                    {
                        // ChannelDataTable has no Time column, so BatchDataTable column counter
                        // maps to its column counter-1; each header stacks device, channel name,
                        // tag and unit on separate lines.
                        headertitle[i++] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][counter - 1].ToString() + " \n " +
                                ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][counter - 1].ToString() + " \n " +
                                ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][counter - 1].ToString() + " \n " +
                                ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][counter - 1].ToString() + "";
                    }

                    ReportFormat.createTableHeaders(table, headertitle);
                    DateTime dt = new DateTime();
                    // Null forces a date band before the very first row.
                    DateTime? lastDay = null;
                    // countdownHeader is the data-row budget for the current chunk; pageNum counts
                    // data rows added since the last flush.
                    int countdownHeader = maxRecordPerPage;
                    int pageNum = 0;
                    for (int rowNumber = 0; rowNumber < BatchDataTable.Rows.Count; rowNumber++)
                    {
                        pageNum++;
                        // Column 0 must match DATE_TIME_FORMAT exactly; a mismatch throws, and the
                        // catch below ends the whole report, leaving whatever was already added to
                        // the document.
                        dt = DateTime.ParseExact(BatchDataTable.Rows[rowNumber][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                        string prntVal = null;
                        // A new date row appears whenever the date changes.
                        if (dt.Date != lastDay)
                        {
                            prntVal = dt.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);
                            Chunk c = new Chunk(prntVal, ReportConstants.DATA_TABLE_HEADER_FONT);
                            Phrase p = new Phrase(c);
                            PdfPCell cell = new PdfPCell(p);
                            cell.BackgroundColor = BaseColor.LightGray;
                            cell.Border = 0;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            cell.Colspan = numColumns + 1;
                            table.AddCell(cell);
                            lastDay = dt.Date;
                            // A date band uses up two data rows of the budget. With 66 rows per
                            // page and one date change early in a chunk, the chunk flushes after
                            // 62 data rows: 66 minus 2 for each of the two bands.
                            countdownHeader -= 2;
                        }
                        prntVal = dt.ToString(ReportConstants.TIME_STAMP_FORMAT);
                        // Every fifth row (the 5th, 10th and so on, counting from one) gets the
                        // block background; other rows keep the default.
                        BaseColor backgroundColor = ((rowNumber + 1) % 5 == 0)
                                                        ? ReportConstants.BLOCK_CELL_BACKGROUND
                                                        : null;
                        ReportFormat.createCell(table, prntVal, false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT, backgroundColor, 0, 1, 5, 8.0f); 
                        for (int colNumber = strt_col; colNumber < numColumns + strt_col; colNumber++)
                        {
                            Font fnt = ReportConstants.DATA_TABLE_TEXT_FONT;
                            string s = "-";
                            // Over-range and under-range markers are printed as they are and skip
                            // the limit checks.
                            if (BatchDataTable.Rows[rowNumber][colNumber].ToString().StartsWith("UNDER") || BatchDataTable.Rows[rowNumber][colNumber].ToString().StartsWith("OVER"))
                            {
                                s = BatchDataTable.Rows[rowNumber][colNumber].ToString();
                            }
                            else
                            {

                                // Any other value must parse as a number in the current culture;
                                // it is then formatted with the precision format string from
                                // ReportInputs.
                                double val = double.Parse(BatchDataTable.Rows[rowNumber][colNumber].ToString());
                                s = string.Format(ReportInputs.GetPrecision, val);
                                // AlarmDataTable rows 0 and 1 hold each channel's two limits; a
                                // third row, when present, holds a channel type that can replace
                                // the limit check.
                                if (AlarmDataTable.Rows.Count > 2)
                                {
                                    // Contact channels show OFF inside the open range −10 to 10
                                    // and ON inside 90 to 110. Values in neither range keep their
                                    // numeric text, and no alarm font is applied to them.
                                    if (AlarmDataTable.Rows[2][colNumber - 1].ToString() == "POT_FR_CONTACT")
                                    {
                                        if (val > -10 && val < 10)
                                            s = "OFF";
                                        if (val > 90 && val < 110)
                                            s = "ON";
                                    }
                                    else
                                        if (AlarmDataTable.Rows[2][colNumber - 1].ToString() == "TTL_LEVEL")
                                        {
                                            if (val > -10 && val < 10)
                                                s = "LOW";
                                            if (val > 90 && val < 110)
                                                s = "HIGH";
                                        }
                                        else
                                        {
                                            // The limits may come in either order, and the larger
                                            // one acts as the upper bound. With row 0 = 50 and row
                                            // 1 = 10, a value of 60 or 5 gets the alarm font; with
                                            // the limits swapped the result is the same. Equal
                                            // limits fall to the else branch, so any value
                                            // different from the limit is flagged.
                                            if (double.Parse(AlarmDataTable.Rows[1][colNumber - 1].ToString()) < double.Parse(AlarmDataTable.Rows[0][colNumber - 1].ToString()))
                                            {
                                                if (val > double.Parse(AlarmDataTable.Rows[0][colNumber - 1].ToString()) ||
                                                        val < double.Parse(AlarmDataTable.Rows[1][colNumber - 1].ToString()))
                                                {
                                                    fnt = ReportConstants.DATA_TABLE_ALARM_TEXT_FONT;
                                                }
                                            }
                                            else
                                            {
                                                if (val < double.Parse(AlarmDataTable.Rows[0][colNumber - 1].ToString()) ||
                                                        val > double.Parse(AlarmDataTable.Rows[1][colNumber - 1].ToString()))
                                                {
                                                    fnt = ReportConstants.DATA_TABLE_ALARM_TEXT_FONT;
                                                }
                                            }
                                        }

                                }
                                else
                                {
                                    // Same two-order limit check, used when AlarmDataTable has no
                                    // type row.
                                    if (double.Parse(AlarmDataTable.Rows[1][colNumber - 1].ToString()) < double.Parse(AlarmDataTable.Rows[0][colNumber - 1].ToString()))
                                    {
                                        if (val > double.Parse(AlarmDataTable.Rows[0][colNumber - 1].ToString()) ||
                                                val < double.Parse(AlarmDataTable.Rows[1][colNumber - 1].ToString()))
                                        {
                                            fnt = ReportConstants.DATA_TABLE_ALARM_TEXT_FONT;
                                        }
                                    }
                                    else
                                    {
                                        if (val < double.Parse(AlarmDataTable.Rows[0][colNumber - 1].ToString()) ||
                                                val > double.Parse(AlarmDataTable.Rows[1][colNumber - 1].ToString()))
                                        {
                                            fnt = ReportConstants.DATA_TABLE_ALARM_TEXT_FONT;
                                        }
                                    }
                                }
                            }
                            // Recomputed for the same row, so the value cells share the Time
                            // cell's shading.
                            backgroundColor = ((rowNumber + 1) % 5 == 0)
                                                    ? ReportConstants.BLOCK_CELL_BACKGROUND
                                                    : null;
                            ReportFormat.createCell(table, s, false, fnt, backgroundColor, 0, 1, 5, 8.0f);
                        }
                        // Fixed-header mode for separate reports writes the table in page-sized
                        // chunks, each on its own page, instead of letting iText split one long
                        // table.
                        if (!ReportInputs.IsCombineReport && ReportInputs.IsFixedHeader)
                        {
                            // Flush when the row budget is used up, or at the last row of the
                            // batch.
                            if (pageNum >= countdownHeader || BatchDataTable.Rows.Count == rowNumber + 1)
                            {

                                document.Add(table);
                                // The header row is kept, so the next chunk reuses the same table
                                // and headers.
                                table.DeleteBodyRows();
                                if (BatchDataTable.Rows.Count != rowNumber + 1)
                                    SetMargins(document);
                                countdownHeader = maxRecordPerPage;
                                pageNum = 0;
                            }
                        }
                    }
                    // Combined and non-fixed modes add each group's table once and let iText break
                    // it across pages with the repeated header.
                    if (ReportInputs.IsCombineReport || !ReportInputs.IsFixedHeader)
                        document.Add(table);
                    strt_col = strt_col + ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the caller gets back a partly filled
                // document and no exception.
                ReportLogger.Write("DataReport_PDF_Format_2 @ Generate() Exception : " + ex.ToString());
            }
        }


        /// <summary>
        /// This format only writes into a supplied Document; the string overload always throws
        /// NotSupportedException.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }
        private List<DataTable> GetDataTables(DataTable batchDataTable)
        {
            List<DataTable> decomposedTables = new List<DataTable>();
            //first add column count check
            if (batchDataTable.Columns.Count > (ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE + 1))
            {
                int currentCount = 0;
                DataTable currentTable = new DataTable();

                DataColumn column = new DataColumn(batchDataTable.Columns[0].ColumnName, batchDataTable.Columns[0].DataType);
                column.Caption = batchDataTable.Columns[0].Caption;
                currentTable.Columns.Add(column);

                for (int i = 1; i < batchDataTable.Columns.Count; i++)
                {
                    if (currentCount > ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE)
                    {
                        foreach (DataRow row in batchDataTable.Rows)
                        {
                            DataRow cloned_row = currentTable.NewRow();
                            foreach (DataColumn cloned_column in currentTable.Columns)
                            {
                                cloned_row[cloned_column.ColumnName] = row[cloned_column.ColumnName];
                            }
                            currentTable.Rows.Add(cloned_row);
                        }
                        decomposedTables.Add(currentTable);
                        currentTable = new DataTable();

                        column = new DataColumn(batchDataTable.Columns[0].ColumnName, batchDataTable.Columns[0].DataType);
                        column.Caption = batchDataTable.Columns[0].Caption;
                        currentTable.Columns.Add(column);

                        currentCount = 0;
                    }
                    column = new DataColumn(batchDataTable.Columns[i].ColumnName, batchDataTable.Columns[i].DataType);
                    column.Caption = batchDataTable.Columns[i].Caption;
                    currentTable.Columns.Add(column);
                    currentCount++;
                }
                if (currentCount > 0)
                {
                    foreach (DataRow row in batchDataTable.Rows)
                    {
                        DataRow cloned_row = currentTable.NewRow();
                        foreach (DataColumn cloned_column in currentTable.Columns)
                        {
                            cloned_row[cloned_column.ColumnName] = row[cloned_column.ColumnName];
                        }
                        currentTable.Rows.Add(cloned_row);
                    }
                    decomposedTables.Add(currentTable);
                }
            }
            else
                decomposedTables.Add(batchDataTable);
            return decomposedTables;
        }
    }
}
