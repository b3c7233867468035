/*
 * Renders batch records into an iTextSharp document as data tables, splitting the channel columns
 * into groups of MAXIMUM_CHANNELS_FOR_PAGE so that each group becomes its own table. For each
 * group, Generate calls SetMargins to set page size, margins and the per-page record budget,
 * builds a header row from ChannelDataTable, then writes a date row at each change of calendar day
 * and one row per batch record, styled from AlarmDataTable. In fixed-header mode the table is
 * written and emptied whenever the budget runs out, and SetMargins starts the next page.
 */
using System;
using System.Globalization;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    class DataReport_PDF_Format_3 : DataReport
    {
     
        
        #region Class Members

        /// <summary>
        /// Generate reads this only after a SetMargins call has set it to 43 for landscape or 66
        /// for portrait.
        /// </summary>
        private int maxRecordPerPage = ReportConstants.MAX_RECORDS_PER_PAGE;   
        private Chapter dataChapter = null;
        private Section dataSection = null;
        
        #endregion Class Members


        #region Public Functions
      

        #endregion Public Functions


        #region Private Functions

        /// <summary>
        /// Resets the channels-per-table limit to 20. Picks landscape A4 when the batch has more
        /// columns than MAXIMUM_CHANNELS_FOR_PORTRAIT and portrait A4 otherwise, then sets the
        /// matching record budget and margins. A combined report then gets the title on the current
        /// page; a stand-alone report gets a new page, so every call from Generate starts one.
        /// </summary>
        private void SetMargins(Document document)
        {
            ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE = 20;  
            
            // Width and height are read before SetPageSize, so the margins are fractions of the
            // page size in effect when the call starts.
            float width = document.PageSize.Width;
            float height = document.PageSize.Height;

            //PageSize
            if (BatchDataTable.Columns.Count > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
            {
                maxRecordPerPage = 43;
                document.SetPageSize(PageSize.A4.Rotate());
                document.SetMargins(width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                    width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX], 
                    height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                    height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);   
            }
            else
            {
                maxRecordPerPage = 66;
                document.SetPageSize(PageSize.A4);
                document.SetMargins(width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                   width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                       height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                   height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);   
            }

            //Page Header
            if (ReportInputs.IsCombineReport)
            {
                document.Add(new Paragraph("\n"));                                        
                Paragraph para = new Paragraph(ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                para.SetAlignment("CENTER");
                document.Add(para);
                document.Add(new Paragraph("\n"));        
            }
            else
            {
                //Add Empty page
                document.NewPage();
                document.Add(new Paragraph(""));
            }
        }
        
        #endregion Private Functions

        #region Internal Functions

        /// <summary>
        /// Column 0 of BatchDataTable holds the timestamp and the later columns hold channel
        /// values, while channel and alarm tables index channels from 0, hence the colIndx - 1 and
        /// i - 1 offsets. Any exception ends generation and is only logged, and tables already
        /// added stay in the document.
        /// </summary>
        internal override void Generate(Document document)
        {
            try
            {                
                ReportLogger.Write("DataReport_PDF_Format_3 @ Generate() ------------------------ ");          

                int remainder;
                // A ceiling division over the channel count: 46 batch columns give 45 channels,
                // DivRem(45, 20) gives 2 remainder 5, and the increment makes 3 groups.
                int NoOfPages = Math.DivRem(BatchDataTable.Columns.Count - 1, ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE, out remainder);

                if (remainder > 0)
                    NoOfPages++;

                // The batch column where the current group starts: 1, 21 and 41 in the example
                // above.
                int strtColIndx = 1;
                for (int PageNo = 0; PageNo < NoOfPages; PageNo++)
                {
                    SetMargins(document);

                    //Create Chapter - First Level
                    Chapter chapter_l1 = new Chapter("", 1);
					chapter_l1.NumberDepth = 0;

                    //Create Section - Second Level
                    Section section_l1 = chapter_l1.AddSection("", 0);

                    int Rownum = BatchDataTable.Rows.Count;
                    int colnum = BatchDataTable.Columns.Count;
                    // The split is used only when there are at least MAXIMUM_CHANNELS_FOR_PAGE
                    // channels, and the last group takes the rest. With 45 channels the last group
                    // gets 45 - 2 * 20 = 5, and with exactly 40 it gets 20. Fewer channels all go
                    // into one group.
                    if ((BatchDataTable.Columns.Count - 1) / ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE > 0)
                    {
                        if (PageNo + 1 == NoOfPages) // Last Page
                            colnum = BatchDataTable.Columns.Count - 1 - ((PageNo * ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE));
                        else
                            colnum = ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE;
                    }
                    else
                    {
                        colnum = colnum - 1;
                    }

                    //create table
                    PdfPTable table1 = new PdfPTable(colnum + 1);
                    table1.WidthPercentage = 98f;
                    table1.HorizontalAlignment = 1;
                    table1.SpacingBefore = 3f;
                    // The single header row is what iText repeats when the table breaks across
                    // pages, and what DeleteBodyRows keeps after a flush.
                    table1.HeaderRows = 1;

                  string[] rowheader = new string[colnum + 1];
                    rowheader[0] = "\n Time \n";

                    int itCellIndx = 1;
                    for (int colIndx = strtColIndx; colIndx < colnum + strtColIndx; colIndx++)
                    {
                        // Each header cell stacks the channel's device, name, tag and unit on
                        // separate lines.
                        rowheader[itCellIndx++] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][colIndx - 1].ToString() + " \n "
                            + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][colIndx - 1].ToString() + " \n "
                            + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][colIndx - 1].ToString() + " \n "
                            + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][colIndx - 1].ToString();
                    }

                    //Create Table Header
                    ReportFormat.createTableHeaders(table1, rowheader);

                    DateTime prvDateTimeStamp = new DateTime();
                    // Null so the first record always writes a date row.
                    DateTime? prvDate = null;
                    // The number of rows left on this page. Each date row costs two, so a portrait
                    // budget of 66 with one date change is flushed after 64 records.
                    int TotalRecCount = this.maxRecordPerPage;
                    int PageRecordCount = 0;

                    //Add Batch Records
                    for (int recNo = 0; recNo < BatchDataTable.Rows.Count; recNo++)
                    {
                        PageRecordCount = PageRecordCount + 1;
                        // A timestamp that does not match DATE_TIME_FORMAT under the invariant
                        // culture throws and ends the report through the catch.
                        prvDateTimeStamp = DateTime.ParseExact(BatchDataTable.Rows[recNo][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);

                        // Time stamp
                        String datetimestamp = null;
                        // A date row appears whenever the date changes.
                        if (prvDateTimeStamp.Date != prvDate)
                        {
                            datetimestamp = prvDateTimeStamp.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);
                            var csk = new Chunk(datetimestamp, ReportConstants.DATA_TABLE_HEADER_FONT);
                            var phrasewrap = new Phrase(csk);
                            var ctsk = new PdfPCell(phrasewrap);
                            ctsk.BackgroundColor = BaseColor.LightGray;
                            ctsk.Border = 0;
                            ctsk.HorizontalAlignment = 1;
                            ctsk.Colspan = colnum + 1;
                            table1.AddCell(ctsk);

                            prvDate = prvDateTimeStamp.Date;
                            TotalRecCount = TotalRecCount - 2; //separated by gap of 2 lines for heading on next page
                        }

                        datetimestamp = prvDateTimeStamp.ToString(ReportConstants.TIME_STAMP_FORMAT);

                        // Records 5, 10, 15 and so on (recNo 4, 9, 14) get the block background,
                        // which banks the table in fives.
                        BaseColor BackColor = ((recNo + 1) % 5 == 0) ? ReportConstants.BLOCK_CELL_BACKGROUND : null;
                        
                        ReportFormat.createCell(table1, datetimestamp, false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT, BackColor, 0, 1, 5, 8f);

                        for (int i = strtColIndx; i < colnum + strtColIndx; i++)
                        {
                            //alarming
                            double datavalue = double.Parse(BatchDataTable.Rows[recNo][i].ToString());
                            Font cellfont = ReportConstants.DATA_TABLE_TEXT_FONT;

                            // The value first gets the report-wide precision; a fourth alarm row
                            // replaces it with a per-channel precision.
                            string dataprecise = String.Format(ReportInputs.GetPrecision, datavalue);
                            // With three or more alarm rows, row 2 gives the channel type. Contact
                            // and TTL channels show state words, and all other types get the limit
                            // check. With fewer rows, every channel gets the limit check.
                            if (AlarmDataTable.Rows.Count > 2)
                            {
                                if (AlarmDataTable.Rows.Count > 3)
                                    dataprecise = string.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][i - 1].ToString())), datavalue);

                                // OFF for values strictly between -10 and 10, ON strictly between
                                // 90 and 110. A value such as 50 keeps its number, and these
                                // channels never get the alarm font.
                                if (AlarmDataTable.Rows[2][i - 1].ToString() == "POT_FR_CONTACT")
                                {
                                    if (datavalue > -10d && datavalue < 10d)
                                        dataprecise = "OFF";
                                    if (datavalue > 90d && datavalue < 110d)
                                        dataprecise = "ON";
                                }
                                else if (AlarmDataTable.Rows[2][i - 1].ToString() == "TTL_LEVEL")
                                {
                                    if (datavalue > -10d && datavalue < 10d)
                                        dataprecise = "LOW";
                                    if (datavalue > 90d && datavalue < 110d)
                                        dataprecise = "HIGH";
                                }
                                else
                                {
                                    // Alarm rows 0 and 1 hold the two limits in either order, and
                                    // a value strictly outside the band between them gets the
                                    // alarm font. With row 0 = 80 and row 1 = 20, this branch
                                    // flags 85 and 15 but not 80 or 50.
                                    if (double.Parse(AlarmDataTable.Rows[1][i - 1].ToString()) < double.Parse(AlarmDataTable.Rows[0][i - 1].ToString()))
                                    {
                                        if (datavalue > double.Parse(AlarmDataTable.Rows[0][i - 1].ToString()) || datavalue < double.Parse(AlarmDataTable.Rows[1][i - 1].ToString()))
                                        {
                                            cellfont = ReportConstants.DATA_TABLE_ALARM_TEXT_FONT;
                                        }
                                    }
                                    else
                                    {
                                        if (datavalue < double.Parse(AlarmDataTable.Rows[0][i - 1].ToString()) || datavalue > double.Parse(AlarmDataTable.Rows[1][i - 1].ToString()))
                                        {
                                            cellfont = ReportConstants.DATA_TABLE_ALARM_TEXT_FONT;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (double.Parse(AlarmDataTable.Rows[1][i - 1].ToString()) < double.Parse(AlarmDataTable.Rows[0][i - 1].ToString()))
                                {
                                    if (datavalue > double.Parse(AlarmDataTable.Rows[0][i - 1].ToString()) || datavalue < double.Parse(AlarmDataTable.Rows[1][i - 1].ToString()))
                                    {
                                        cellfont = ReportConstants.DATA_TABLE_ALARM_TEXT_FONT;
                                    }
                                }
                                else
                                {
                                    if (datavalue < double.Parse(AlarmDataTable.Rows[0][i - 1].ToString()) || datavalue > double.Parse(AlarmDataTable.Rows[1][i - 1].ToString()))
                                    {
                                        cellfont = ReportConstants.DATA_TABLE_ALARM_TEXT_FONT;
                                    }
                                }
                            }
                            //alarming

                            BackColor = ((recNo + 1) % 5 == 0) ? ReportConstants.BLOCK_CELL_BACKGROUND : null;

                            ReportFormat.createCell(table1, dataprecise, false, cellfont, BackColor, 0, 1, 5, 8f);
                        }

                        // A stand-alone report with fixed headers is written in page-sized pieces,
                        // each starting with its header row on a fresh page. Otherwise the whole
                        // group is added once after the loop.
                        if (!ReportInputs.IsCombineReport && ReportInputs.IsFixedHeader)
                        {
                            // The last record always flushes, so no rows are left behind.
                            if (PageRecordCount >= TotalRecCount || BatchDataTable.Rows.Count == recNo + 1)// next page
                            {
                                document.Add(table1);
                                // Clears the written rows but keeps the header, so the same table
                                // carries on for the next page.
                                table1.DeleteBodyRows();

                                // No new page after the last record; the next group's SetMargins
                                // call starts it.
                                if (!(BatchDataTable.Rows.Count == recNo + 1))
                                    SetMargins(document);

                                TotalRecCount = this.maxRecordPerPage;
                                PageRecordCount = 0;
                            }
                        }
                    }

                    // Here iText splits the single table across pages itself and repeats the
                    // header row on each page.
                    if (ReportInputs.IsCombineReport || !ReportInputs.IsFixedHeader)
                        document.Add(table1);

                    strtColIndx = strtColIndx + ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE;
                }
            }
            catch (Exception ex)
            {
                ReportLogger.Write("DataReport_PDF_Format_3 @ Generate() Exception : " + ex.ToString());
            }
        }

        #endregion Internal Functions       

        /// <summary>
        /// This format only renders into a PDF Document.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
