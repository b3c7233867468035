/*
 * Renders alarm data into a PDF as a paged table of timestamped channel readings, followed by a
 * line graph with a coloured legend. Generate splits the channels into blocks of
 * MAXIMUM_CHANNELS_FOR_PAGE columns. For each block, SetMargins picks portrait or landscape A4
 * from the channel count, then every row of BatchAlarmDataTable is written with date headings,
 * every fifth row shaded, and values outside their two alarm limits in an alarm font. SetMargins
 * also writes the shared static MAXIMUM_CHANNELS_FOR_PAGE and the maxRecordPerPage field, which
 * the row loop reads, so it runs before each block's table is built. After the tables, Generate
 * calls GenerateGraph even if a table step failed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DateTime = System.DateTime;
using Image = iTextSharp.text.Image;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Builds its output into an iTextSharp Document passed to Generate, reading readings from
    /// BatchAlarmDataTable, column headings from ChannelDataTable, limits from AlarmDataTable and
    /// optional graph markers from MarkerDataTable, all supplied by the AlarmDataReport base.
    /// </summary>
    class AlarmDataReport_PDF_Format_2 : AlarmDataReport
    {
        /// <summary>
        /// Data rows allowed on one page before the table is flushed; the initial value is replaced
        /// by SetMargins with 43 for landscape or 66 for portrait before Generate first reads it.
        /// </summary>
        private int maxRecordPerPage = ReportConstants.MAX_RECORDS_PER_PAGE;
        /// <summary>
        /// Set Margins for this format of report.
        /// If columns are more than the specified value, report is generated in landscape orientation
        /// Specifies the number of channel to be displayed per page
        /// </summary>
        /// <param name="document"></param>
        private void SetMargins(Document document)
        {
            //Changing the maximum channels for page for this format of report
            ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE = 20;
            //Setting the margin takes into account the size (width & height) of the page. 
            //The MarginLeft, MarginRight, MarginTop, MarginBottom properties are read-only, 
            //so cannot directly make PDF report in landscape orientation. 
            float width = document.PageSize.Width;
            // Both dimensions are read before SetPageSize below, so the margins are fractions of
            // the page size in effect when this method is entered.
            float height = document.PageSize.Height;
            // Column 0 holds the timestamp, so Count - 1 is the channel count; only a count
            // strictly above MAXIMUM_CHANNELS_FOR_PORTRAIT selects landscape.
            if (BatchAlarmDataTable.Columns.Count - 1 > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
            {
                //Set records per page based on orientation of report
                maxRecordPerPage = 43;
                // iText applies a new page size and margins from the next page it starts, which is
                // why they are set before the NewPage call below.
                document.SetPageSize(PageSize.A4.Rotate());
                document.SetMargins(width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                    width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                    height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                    height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);

            }
            else
            {
                //Set records per page based on orientation of report
                maxRecordPerPage = 66;
                document.SetPageSize(PageSize.A4);
                document.SetMargins(width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                    width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                    height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                    height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }

            // In a combined report the table continues on the current page under a centred heading
            // with the report name, with no forced page break.
            if (this.ReportInputs.IsCombineReport)
            {
                document.Add(new Paragraph("\n"));
                Paragraph p = new Paragraph(this.ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                p.SetAlignment("CENTER");
                document.Add(p);
                document.Add(new Paragraph("\n"));
            }
            else
            {
                // A standalone report starts each table chunk on a new page that uses the size and
                // margins just set.
                document.NewPage();
                document.Add(new Paragraph(""));
            }
        }
        /// <summary>
        /// Generates & writes the document into file stream
        /// </summary>
        /// <param name="document"></param>
        internal override void Generate(Document document)
        {
            
            try
            {
                ReportLogger.Write("AlarmDataReport_PDF_Format_2 @ Generate() ------------------------ ");
                // we will count the number of pages needed, with constants.MAXIMUM_CHANNELS_FOR_PAGE Channels per page
                int factor;
                // Pages here are blocks of channels, not rows: 45 channels with 20 per block gives
                // DivRem 2 remainder 5, so 3 blocks. The count uses BatchDataTable's columns and
                // reads MAXIMUM_CHANNELS_FOR_PAGE before the first SetMargins call in this method
                // assigns 20 to it.
                int numberOfPages = Math.DivRem(this.BatchDataTable.Columns.Count - 1, ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE, out factor);
                if (factor > 0)
                    numberOfPages++;
                // First BatchAlarmDataTable column of the current channel block; it starts at 1
                // because column 0 holds the timestamp, and advances by MAXIMUM_CHANNELS_FOR_PAGE
                // per block, giving 1, 21 and 41 in the 45-channel example.
                int LoopStartIndex = 1;
                //Run through every page
                for (int iLoop = 0; iLoop < numberOfPages; iLoop++)
                {
                    
                    //Sets Page Size Based on channel count and assigns margins accordingly. 
                    SetMargins(document);
                    // A failure inside one block is logged by the catch below and the loop goes on
                    // to the next block.
                    try
                    {
                        //Following two section objects writes topics and associated information
                        Chapter chapter = new Chapter("", 1);
                        chapter.NumberDepth = 0;
                        Section DataTableSection = chapter.AddSection("", 0);
                        int rowCount = this.BatchAlarmDataTable.Rows.Count;
                        int columnCount = this.BatchAlarmDataTable.Columns.Count;
                        // With at least MAXIMUM_CHANNELS_FOR_PAGE channels, full blocks take 20
                        // columns and the last takes the rest: for 45 channels, iLoop 2 gets 45 -
                        // 2*20 = 5. With fewer, one block holds every column except the timestamp.
                        if ((this.BatchAlarmDataTable.Columns.Count - 1) / ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE > 0)  
                        {
                            if (iLoop + 1 == numberOfPages)
                                columnCount = this.BatchAlarmDataTable.Columns.Count - 1 - (iLoop) * ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE;
                            else
                                columnCount = ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE;
                        }
                        else
                        {
                            columnCount--;
                        }
                        // The extra column holds the time stamp.
                        PdfPTable CurrentPageDataTable = new PdfPTable(columnCount + 1);
                        CurrentPageDataTable.WidthPercentage = 98;
                        CurrentPageDataTable.HorizontalAlignment = Element.ALIGN_CENTER;
                        CurrentPageDataTable.SpacingBefore = 3;
                        // Marks the first row as the header, so iText repeats it when the table
                        // breaks and DeleteBodyRows keeps it when a page is flushed.
                        CurrentPageDataTable.HeaderRows = 1;
                        //Filling the table with data
                        string[] headers = new string[columnCount + 1];
                        headers[0] = "Time";
                        int offset = 1;
                        for (int j = LoopStartIndex; j < columnCount + LoopStartIndex; j++)
                        {
                            // ChannelDataTable has no time column, so data column j maps to its
                            // column j - 1; its rows supply device, channel name, tag and unit,
                            // stacked on separate lines of the heading.
                            headers[offset++] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][j - 1].ToString() +
                                   " \n " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][j - 1].ToString() +
                                   " \n " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][j - 1].ToString() +
                                   " \n " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][j - 1].ToString();
                        }
                        this.ReportFormat.createTableHeaders(CurrentPageDataTable, headers);
                        // prevDate starts at null so the first row always gets a date heading.
                        DateTime date = new DateTime();
                        DateTime? prevDate = null;
                        // The page budget shrinks by 2 for each date heading added, while
                        // currentPageWrittenRecordsCount counts data rows only.
                        int currentMaxRecordsOnPage = maxRecordPerPage;
                        int currentPageWrittenRecordsCount = 0;
                        for (int i = 0; i < this.BatchAlarmDataTable.Rows.Count; i++)
                        {
                            currentPageWrittenRecordsCount++;
                            // Column 0 must match DATE_TIME_FORMAT exactly; a mismatch throws and
                            // ends this block through the catch below.
                            date = DateTime.ParseExact(this.BatchAlarmDataTable.Rows[i][0].ToString(),
                                                       ReportConstants.DATE_TIME_FORMAT,
                                                       CultureInfo.InvariantCulture);
                            string cellValue = null;
                            // A new date heading is inserted when the date changes between
                            // consecutive rows.
                            if (date.Date != prevDate)
                            {
                                cellValue = date.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);
                                Chunk nameChunk = new Chunk(cellValue, ReportConstants.DATA_TABLE_HEADER_FONT);
                                Phrase phrase = new Phrase(nameChunk);
                                PdfPCell mergedCell = new PdfPCell(phrase);
                                mergedCell.BackgroundColor = BaseColor.LightGray;
                                mergedCell.Border = 0;
                                mergedCell.HorizontalAlignment = Element.ALIGN_CENTER;
                                // The date heading spans the time column plus every channel column
                                // of this block.
                                mergedCell.Colspan = columnCount + 1;
                                CurrentPageDataTable.AddCell(mergedCell);
                                // prevDate is not reset when a page is flushed, so a new page gets
                                // a date heading only if its first row carries a new date.
                                prevDate = date.Date;
                                // For example, a portrait budget of 66 with one heading becomes
                                // 64, so that page is flushed after 64 data rows.
                                currentMaxRecordsOnPage -= 2;
                            }
                            cellValue = date.ToString(ReportConstants.TIME_STAMP_FORMAT);
                            // Shading follows the row index over the whole table, so rows 5, 10,
                            // 15 and so on are shaded regardless of page breaks.
                            BaseColor color = ((i + 1) % 5 == 0 ? ReportConstants.BLOCK_CELL_BACKGROUND : null);
                            this.ReportFormat.createCell(CurrentPageDataTable,
                                                    cellValue,
                                                    false,
                                                    ReportConstants.DATA_TABLE_TIME_STAMP_FONT,
                                                    color,
                                                    0,
                                                    1,
                                                    5,
                                                    8.0f);
                            for (int j = LoopStartIndex; j < columnCount + LoopStartIndex; j++)//j for columns
                            {
                                // Parsed with the current culture; a non-numeric cell throws and
                                // ends this block.
                                double logData = double.Parse(this.BatchAlarmDataTable.Rows[i][j].ToString());
                                Font textFont = ReportConstants.DATA_TABLE_TEXT_FONT;
                                // AlarmDataTable rows 0 and 1 hold two limits per channel in
                                // either order, and a value outside the range between them gets
                                // the alarm font. With limits 80 and 20, values 85 and 15 are
                                // flagged and 50 is not; equal limits flag every value except that
                                // one.
                                if (double.Parse(AlarmDataTable.Rows[1][j - 1].ToString())
                                    < double.Parse(AlarmDataTable.Rows[0][j - 1].ToString()))
                                {
                                    if (logData > double.Parse(AlarmDataTable.Rows[0][j - 1].ToString()) ||
                                        logData < double.Parse(AlarmDataTable.Rows[1][j - 1].ToString()))
                                        textFont = ReportConstants.DATA_TABLE_ALARM_TEXT_FONT;
                                }
                                else
                                {
                                    if (logData < double.Parse(AlarmDataTable.Rows[0][j - 1].ToString()) ||
                                        logData > double.Parse(AlarmDataTable.Rows[1][j - 1].ToString()))
                                        textFont = ReportConstants.DATA_TABLE_ALARM_TEXT_FONT;
                                }
                                // GetPrecision is used as a composite format string applied to the
                                // reading.
                                cellValue = string.Format(this.ReportInputs.GetPrecision, logData);
                                //Highlighting the row
                                color = ((i + 1) % 5 == 0 ? ReportConstants.BLOCK_CELL_BACKGROUND : null);
                                this.ReportFormat.createCell(CurrentPageDataTable,
                                                        cellValue,
                                                        false,
                                                        textFont,
                                                        color,
                                                        0,
                                                        1,
                                                        5,
                                                        8.0f);
                            }
                            // A standalone report writes the table in page-sized pieces, so each
                            // page starts with the repeated header row.
                            if (!this.ReportInputs.IsCombineReport)
                            {
                                // Flushes when the page budget is reached or at the last row, so a
                                // final partial page is also written.
                                if (currentPageWrittenRecordsCount >= currentMaxRecordsOnPage
                                     || this.BatchAlarmDataTable.Rows.Count == i + 1)
                                {
                                    document.Add(CurrentPageDataTable);
                                    // Clears the data rows already written but keeps the header
                                    // row for the next page.
                                    CurrentPageDataTable.DeleteBodyRows();
                                    // After the last row no new page is started; otherwise
                                    // SetMargins opens one and also resets maxRecordPerPage, which
                                    // is copied into the budget below.
                                    if (!(this.BatchAlarmDataTable.Rows.Count == i + 1))
                                        SetMargins(document);
                                    currentMaxRecordsOnPage = maxRecordPerPage;
                                    currentPageWrittenRecordsCount = 0;
                                }
                            }
                        }
                        // For combined reports, and for standalone ones without a fixed header,
                        // the table built for this block is added here in one piece.
                        if (this.ReportInputs.IsCombineReport || !this.ReportInputs.IsFixedHeader)
                            document.Add(CurrentPageDataTable);
                        // Moves to the next channel block; the catch does the same, so a failed
                        // block does not shift the columns of later ones.
                        LoopStartIndex += ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE;
                    }
                    catch (Exception e)
                    {
                        ReportLogger.Write("AlarmDataReport_PDF_Format_2 @ Generate() Exception in iLoop : " + iLoop.ToString() + " from " + numberOfPages.ToString());
                        ReportLogger.Write("AlarmDataReport_PDF_Format_2 @ Generate() Exception : " + e.ToString());
                        LoopStartIndex += ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors outside a block, such as while computing the block count, are logged, and
                // the graph is still generated below.
                ReportLogger.Write("AlarmDataReport_PDF_Format_2 @ Generate() Exception : " + e.ToString());
            }
            // Runs after the tables whether or not any block failed.
            GenerateGraph(document);
        }

        /// <summary>
        /// Switches to landscape A4 for the graph. In a combined report it goes back to portrait
        /// when the channel count fits portrait, and prints the report name as a heading; no
        /// NewPage call is made here.
        /// </summary>
        private void SetGraphMargins(Document document)
        {
            //Setting the margin takes into account the size (width & height) of the page. 
            //The MarginLeft, MarginRight, MarginTop, MarginBottom properties are read-only, 
            //so cannot directly make PDF report in landscape orientation. 
            float width = document.PageSize.Width;
            float height = document.PageSize.Height;
            {
                // Landscape is set unconditionally first and is overridden below only for combined
                // reports with few enough channels.
                document.SetPageSize(PageSize.A4.Rotate());
                document.SetMargins(width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                    width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                    height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                    height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }

            if (this.ReportInputs.IsCombineReport)
            {
                // Same portrait test as in SetMargins, applied to BatchDataTable's column count.
                if (!(this.BatchDataTable.Columns.Count - 1 > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT))
                {
                    document.SetPageSize(PageSize.A4);
                    document.SetMargins(width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                        width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                        height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                        height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
                }
                document.Add(new Paragraph("\n"));
                Paragraph p = new Paragraph(this.ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                p.SetAlignment("CENTER");
                document.Add(p);
                document.Add(new Paragraph("\n"));
            }
        }
        /// <summary>
        /// Draws the readings of BatchAlarmDataTable, with AlarmDataTable passed alongside, as one
        /// line chart, converts it to a PDF image and lists the series names in their line colours.
        /// </summary>
        internal void GenerateGraph(Document document)
        {
            SetGraphMargins(document);
            try
            {
                ReportLogger.Write("AlarmDataReport_PDF_Format_2 @ GenerateGraph() ------------------------ ");
                //Initialize Graphics Utility
                var graphics = new GraphicsUtility.CLASS.Graph();
                //Generate Graph as Image
                ZedGraph.ZedGraphControl control = null;
                // Markers are drawn only when a marker table exists and IsGraphWithMarker is set;
                // otherwise null is passed with the marker flag false.
                if (this.MarkerDataTable == null || !IsGraphWithMarker)
                    control = graphics.getGraph(this.BatchAlarmDataTable, this.AlarmDataTable, null, "",  GraphicsUtility.UI.GraphConstants.ChartType.Line, false, false, null, ReportConstants.DATE_TIME_FORMAT); 
                else
                    control = graphics.getGraph(this.BatchAlarmDataTable, this.AlarmDataTable, this.MarkerDataTable, "", GraphicsUtility.UI.GraphConstants.ChartType.Line, true, false,null, ReportConstants.DATE_TIME_FORMAT); 
                // The control is sized before GetImage, so the chart is rendered at 700 by 350.
                control.Height = 350;
                control.Width = 700;
                // ImageConverter turns the rendered bitmap into encoded bytes that iText can load
                // as an image.
                Image graph = Image.GetInstance((byte[])new System.Drawing.ImageConverter().ConvertTo(control.GetImage(), typeof(byte[])));
                Chapter chapter = new Chapter("", 1);
                chapter.NumberDepth = 0;
                Section section = chapter.AddSection("", 0);
                Chapter chapter1 = new Chapter("", 1);
                chapter1.NumberDepth = 0;
                Section section1 = chapter1.AddSection("", 0);
                // Series info comes from the same Graph instance after getGraph has built the
                // chart.
                List<GraphicsUtility.UI.SeriesInfo> seriesName = graphics.getSeriesInfo();
                // Ten legend entries per row, so an eleventh series starts a second row.
                Table table = new Table(10);
                table.Padding = 1;
                table.TableFitsPage = true;
                table.AutoFillEmptyCells = false;
                table.Width = 98;
                table.Border = 0;
                table.SetAlignment("CENTER");
                foreach (var series in seriesName)
                {
                    // Each series name is drawn in its line colour so the legend matches the
                    // chart.
                    BaseColor color = new BaseColor(series.Color().ToArgb());
                    Chunk tempChunk = new Chunk(series.Name(), FontFactory.GetFont("Helvetica", 8.0f, Font.NORMAL, color));
                    Cell cell = new Cell(tempChunk);
                    cell.Leading = 10;
                    cell.HorizontalAlignment = Element.ALIGN_MIDDLE;
                    cell.Border = 0;
                    table.AddCell(cell);
                }
                // Combined reports get only the chart image, without the legend table.
                if (this.ReportInputs.IsCombineReport)
                {
                    document.Add(graph);
                }
                else
                {
                    // Standalone reports indent the chart by 50 and add the legend as a separate
                    // chapter after it.
                    section.Add(graph);
                    section.Indentation = 50;
                    section1.Add(table);
                    document.Add(chapter);
                    document.Add(chapter1);
                }
            }
            catch (Exception ex)
            {
                // Failures while building the chart or converting the image are logged, and the
                // document is left without the graph.
                ReportLogger.Write("AlarmDataReport_PDF_Format_2 @ GenerateGraph() Exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// Only the Document overload produces this format; the string overload always throws.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
