/*
 * Renders batch records into an iTextSharp document as tables of channel values split into groups
 * of MAXIMUM_CHANNELS_FOR_PAGE channels. Each row starts with three columns: a quality value and a
 * batch number found by timestamp in QualityBatchDataTable, then the time. Generate calls
 * SetMargins before each group and after each fixed-header flush to set page size, margins and the
 * per-page record budget. Values are formatted and styled per channel from AlarmDataTable, and
 * date rows divide the records by calendar day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    class DataReport_PDF_Format_3_3 : DataReport
    {
     
        
        #region Class Members

        /// <summary>
        /// Generate reads this only after SetMargins has set it to 43 (landscape) or 66 (portrait).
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
        /// columns than MAXIMUM_CHANNELS_FOR_PORTRAIT and portrait otherwise, then sets the
        /// matching record budget and margins. A combined report then gets the title between blank
        /// paragraphs on the current page. A stand-alone report gets a new page, so every flush in
        /// Generate starts one.
        /// </summary>
        private void SetMargins(Document document)
        {
            ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE = 20;  
            
            // The margins are fractions of the page size in effect when the call starts, because
            // width and height are read before SetPageSize.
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
        /// BatchDataTable column 0 holds the timestamp and the later columns hold channel values,
        /// while channel and alarm tables index channels from 0, hence the - 1 offsets. Any
        /// exception, such as an unparsable timestamp or value, is only logged, and the tables
        /// already added stay in the document.
        /// </summary>
        internal override void Generate(Document document)
        {
            try
            {                
                ReportLogger.Write("DataReport_PDF_Format_3_3 @ Generate() ------------------------ ");          

                int remainder;
                // The number of channel groups is a ceiling division: 26 batch columns give 25
                // channels, DivRem(25, 20) gives 1 remainder 5, and the increment raises that to 2
                // groups.
                int NoOfPages = Math.DivRem(BatchDataTable.Columns.Count - 1, ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE, out remainder);

                if (remainder > 0)
                    NoOfPages++;

                // The batch column where the current group starts: 1, then 21, 41 and so on.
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
                    // With 25 channels the first group takes 20 and the last takes 25 - 1 * 20 =
                    // 5. With fewer than 20 channels, the single group takes them all.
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
                    PdfPTable table1 = new PdfPTable(colnum + 3);
                    // The table has colnum + 3 columns: Quality, Batch No and Time ahead of one
                    // column per channel. The header array and the date-row span use the same
                    // count.
                    table1.WidthPercentage = 98f;
                    table1.HorizontalAlignment = 1;
                    table1.SpacingBefore = 3f;
                    // iText repeats this header row when the table breaks across pages, and
                    // DeleteBodyRows keeps it after a flush.
                    table1.HeaderRows = 1;

                  string[] rowheader = new string[colnum + 3];
                  rowheader[0] = "Quality"; 
                  rowheader[1] = "Batch No";
                  rowheader[2] = "Time";

                    // Channel headers fill the array after the three fixed leading cells.
                    int itCellIndx = 3;
                    for (int colIndx = strtColIndx; colIndx < colnum + strtColIndx; colIndx++)
                    {
                        rowheader[itCellIndx++] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][colIndx - 1].ToString() + " \n "
                            + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][colIndx - 1].ToString() + " \n "
                            + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][colIndx - 1].ToString() + " \n "
                            + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][colIndx - 1].ToString();
                    }

                    //Create Table Header
                    ReportFormat.createTableHeaders(table1, rowheader);

                    DateTime prvDateTimeStamp = new DateTime();
                    // Null makes the first record always emit a date row.
                    DateTime? prvDate = null;
                    // The number of rows left on this page. Each date row uses two, so a landscape
                    // budget of 43 with one date change holds 41 records.
                    int TotalRecCount = this.maxRecordPerPage;
                    int PageRecordCount = 0;

                    //Add Batch Records
                    for (int recNo = 0; recNo < BatchDataTable.Rows.Count; recNo++)
                    {
                        PageRecordCount = PageRecordCount + 1;
                        // The timestamp must match DATE_TIME_FORMAT exactly under the invariant
                        // culture, or the report stops in the catch.
                        prvDateTimeStamp = DateTime.ParseExact(BatchDataTable.Rows[recNo][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);

                        // Time stamp
                        string datetimestamp = null;
                        // A date row appears whenever the calendar date changes.
                        if (prvDateTimeStamp.Date != prvDate)
                        {
                            datetimestamp = prvDateTimeStamp.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);
                            var csk = new Chunk(datetimestamp, ReportConstants.DATA_TABLE_HEADER_FONT);
                            var phrasewrap = new Phrase(csk);
                            var ctsk = new PdfPCell(phrasewrap);
                            ctsk.BackgroundColor = BaseColor.LightGray;
                            ctsk.Border = 0;
                            ctsk.HorizontalAlignment = 1;
                            // The date row spans all colnum + 3 columns as a single band.
                            ctsk.Colspan = colnum + 3;
                            table1.AddCell(ctsk);

                            prvDate = prvDateTimeStamp.Date;
                            TotalRecCount = TotalRecCount - 2; //separated by gap of 2 lines for heading on next page
                        }

                        datetimestamp = prvDateTimeStamp.ToString(ReportConstants.TIME_STAMP_FORMAT);
                        
                        // Records 5, 10, 15 and so on (recNo 4, 9, 14) share the block background
                        // across all their cells.
                        BaseColor BackColor = ((recNo + 1) % 5 == 0) ? ReportConstants.BLOCK_CELL_BACKGROUND : null;
                        // Finds the quality rows whose timestamp equals this record's to the tick.
                        // Every quality row is re-parsed for each record, so the cost grows with
                        // records times quality rows. Only the first match is used: its column 1
                        // fills Quality and its column 2 fills Batch No.
                        List<DataRow> qualitylist = QualityBatchDataTable.Rows.Cast<DataRow>().Where(drow => DateTime.ParseExact(drow[0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks == DateTime.ParseExact(BatchDataTable.Rows[recNo][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks).ToList();
                        if (qualitylist.Count > 0)
                        {
                            ReportFormat.createCell(table1, qualitylist[0][1].ToString(), false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT, BackColor, 0, 1, 5, 8f);
                            ReportFormat.createCell(table1, qualitylist[0][2].ToString(), false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT, BackColor, 0, 1, 5, 8f);
                        }
                        else
                        {
                            // Without a matching quality row, two empty cells keep the row aligned
                            // with the header.
                            ReportFormat.createCell(table1, "", false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT, BackColor, 0, 1, 5, 8f);
                            ReportFormat.createCell(table1, "", false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT, BackColor, 0, 1, 5, 8f);
                        }
                        ReportFormat.createCell(table1, datetimestamp, false, ReportConstants.DATA_TABLE_TIME_STAMP_FONT, BackColor, 0, 1, 5, 8f);
                        
                        for (int i = strtColIndx; i < colnum + strtColIndx; i++)
                        {
                            //alarming
                            double datavalue = double.Parse(BatchDataTable.Rows[recNo][i].ToString());
                            Font cellfont = ReportConstants.DATA_TABLE_TEXT_FONT;
                            
                            // The report-wide precision comes first; a fourth alarm row replaces
                            // it with a per-channel precision.
                            string dataprecise = String.Format(ReportInputs.GetPrecision, datavalue);
                            if (AlarmDataTable.Rows.Count > 2)
                            {
                                if (AlarmDataTable.Rows.Count > 3)
                                    dataprecise = String.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][i - 1].ToString())), datavalue);

                                // Contact channels show OFF for values strictly between -10 and 10
                                // and ON strictly between 90 and 110, while a value such as 50
                                // keeps its number. TTL channels below do the same with LOW and
                                // HIGH. Neither type gets the alarm font.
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
                                    // Alarm rows 0 and 1 are limits in either order, and a value
                                    // strictly outside the band between them gets the alarm font.
                                    // With limits 20 and 80, 81 is flagged but 80 is not.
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
                                // With no type row in the alarm table, every channel gets this
                                // limit check.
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

                        // In a stand-alone report with fixed headers, the table is written after
                        // each page's worth of records and then emptied, so each page starts with
                        // its own header row.
                        if (!ReportInputs.IsCombineReport && ReportInputs.IsFixedHeader)
                        {
                            // The final record forces a flush, so the last partial page is
                            // written.
                            if (PageRecordCount >= TotalRecCount || BatchDataTable.Rows.Count == recNo + 1)// next page
                            {
                                document.Add(table1);
                                table1.DeleteBodyRows();

                                // After the last record no page is started here; the next group's
                                // SetMargins does that.
                                if (!(BatchDataTable.Rows.Count == recNo + 1))
                                    SetMargins(document);

                                TotalRecCount = this.maxRecordPerPage;
                                PageRecordCount = 0;
                            }
                        }
                    }

                    // Otherwise the whole group goes in as one table, which iText breaks across
                    // pages.
                    if (ReportInputs.IsCombineReport || !ReportInputs.IsFixedHeader)
                        document.Add(table1);

                    strtColIndx = strtColIndx + ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE;
                }
            }
            catch (Exception ex)
            {
                ReportLogger.Write("DataReport_PDF_Format_3_3 @ Generate() Exception : " + ex.ToString());
            }
        }

        #endregion Internal Functions       

        /// <summary>
        /// This format supports only PDF document output.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
