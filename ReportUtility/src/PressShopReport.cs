/*
 * Writes a landscape press-shop PDF page with two tables: a ten-column grid of key/value header
 * details and a thirteen-column charge table. The detail values and the charge cells come from
 * string literals in the code. Only the channel tag and unit in the charge-table headers are read
 * from ChannelDataTable. SetMargins runs first to fix the page, and both tables then go into one
 * numberless chapter, which is added to the document last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Reuses AlarmReport's data tables and report inputs, but builds its own fixed layout rather
    /// than the alarm layout.
    /// </summary>
    class PressShopReport : AlarmReport
    {
        /// <summary>
        /// Always picks landscape A4, whatever the data, and in combined-report mode writes the
        /// fixed "Press Shop Report" title between blank lines.
        /// </summary>
        private void SetMargins(Document document)
        {
            float width = document.PageSize.Width;
            float height = document.PageSize.Height;

            // Width and height were read before rotating, so the landscape margin fractions scale
            // the page size the document had on entry.
            document.SetPageSize(PageSize.A4.Rotate());
            document.SetMargins(width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);

            if (ReportInputs.IsCombineReport)
            {
                document.Add(new Paragraph("\n"));

                Paragraph ph = new Paragraph("Press Shop Report", ReportConstants.TITLE_PAGE_TOPIC_FONT);
                ph.SetAlignment("CENTER");
                document.Add(ph);

                document.Add(new Paragraph("\n"));

            }
        }

        /// <summary>
        /// Builds both tables into one chapter and adds it to the document; unlike the event
        /// report, combined-report mode still uses the chapter.
        /// </summary>
        internal override void Generate(Document document)
        {
            SetMargins(document);

            // Ten label/value pairs become the cells of the detail table, laid out in the
            // dictionary's enumeration order.
            Dictionary<string, string> dictHeaderinfo = new Dictionary<string, string>();
            dictHeaderinfo.Add("Shift", "A");
            dictHeaderinfo.Add("Operator Name", "Mr. Sample");
            dictHeaderinfo.Add("SAP Code", "13-100001");
            dictHeaderinfo.Add("Blank Weight (Kg)", "35");
            dictHeaderinfo.Add("Press No./Daylight", "2");
            dictHeaderinfo.Add("Date", "16-11-2016");
            dictHeaderinfo.Add("SO No.", "1128");
            dictHeaderinfo.Add("Material Description", "Lifter bar 1245-65-100");
            dictHeaderinfo.Add("Order Qty.", "78");
            dictHeaderinfo.Add("Reject", "0");

            #region Table 1

            Chapter chapter1 = new Chapter("", 1);
            chapter1.NumberDepth = 0;

            Section section1 = chapter1.AddSection("", 0);

            // Ten columns hold five label/value pairs per row, so the ten pairs fill two full
            // rows: 10 × 2 cells = 20 = 2 rows of 10.
            int columns = 10; // no of column
            Table table1 = new Table(columns);
            table1.Padding = 3;
            // TableFitsPage asks the older iText Table layout to keep the table on a single page
            // where it can.
            table1.TableFitsPage = true;
            table1.Width = 98;
            table1.SetAlignment("CENTER");
            table1.BorderColorRight = BaseColor.Red;
            table1.BorderWidth = 1f;

            
            // Each pass adds two cells, the label and then its value; both get a 1-point right
            // border so the pairs are separated.
            for (int pindex = 0; pindex < dictHeaderinfo.Count; pindex++)
            {
                // ToArray copies the pairs on every call, so index pindex reads the same pair for
                // the label and for the value.
                ReportFormat._createCell(table1, dictHeaderinfo.ToArray()[pindex].Key, false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                      1, 1, 5, 8).BorderWidthRight = 1f;

                ReportFormat._createCell(table1, dictHeaderinfo.ToArray()[pindex].Value, false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                      1, 1, 5, 8).BorderWidthRight = 1f;

            }

            // A blank paragraph leaves a gap before each table within the section.
            section1.Add(new Paragraph(" "));
            section1.Add(table1);

            #endregion

            #region Table 3

            // The batch table's row and column counts are read here, but the charge table below
            // takes its size and cells from literals.
            int rows3 = BatchDataTable.Rows.Count;
            int columns3 = BatchDataTable.Columns.Count;
          
            // Thirteen columns: serial number, begin time, end time, six channel readings, and
            // four process fields.
            PdfPTable table3 = new PdfPTable(13);
            table3.WidthPercentage = 98;
            table3.HorizontalAlignment = 1;
            table3.SpacingBefore = 3;
            // The header row repeats at the top of each page the table spans.
            table3.HeaderRows = 1;

            // Setting the table headers
            String[] tableHeader = {"Charge\nSl. No.", "Begin Time\nH:M:S", "End Time\nH:M:S",
                 ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][0].ToString() + " \n " +
                     ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][0].ToString() +
                     " \n Std. Value : 172\nTolerence : 2",
                ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][1].ToString() + " \n " +
                     ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][1].ToString() +
                     " \n Std. Value : 172\nTolerence : 2",
                ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][2].ToString() + " \n " +
                     ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][2].ToString() +
                     " \n Std. Value : 172\nTolerence : 2",
                ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][3].ToString() + " \n " +
                     ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][3].ToString() +
                     " \n Std. Value : 172\nTolerence : 2",
                ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][4].ToString() + " \n " +
                     ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][4].ToString() +
                     " \n Std. Value : 7.5\nTolerence : 0.5",
                ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][5].ToString() + " \n " +
                     ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][5].ToString() +
                     " \n Std. Value : 1140\nTolerence : 5",
                "Loading/Unloading Time\nHH:MM\nStd. Value : 30\nTolerence : 10",
                "Actual Curing Time\nHH:MM\nStd. Value : 120\nTolerence : 2",
                "Press Mode\nAuto/Manual\nStd. Value : Auto\nTolerence : xx",
                "Bumping\nBumbers\nStd. Value : 30\nTolerence : 5"
            };

            // tableHeader has 13 entries, one per column. Each of the six channel headers takes
            // its tag and unit from columns 0 to 5 of ChannelDataTable, so that table needs at
            // least six columns or building the array throws.
            ReportFormat.createTableHeaders(table3, tableHeader);

            // Copy the actual data to table row data pane
            ReportFormat.createCell(table3, "1", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            // iText fills PdfPTable cells left to right and starts a new row every 13 cells, so
            // each row's cells must come in column order.
            ReportFormat.createCell(table3, "15:00:00", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "15:30:00", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "105.61", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "105.96", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "104.29", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "97.50", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "102.76", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "104.79", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "00:15", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "00:30", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "Auto", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "5", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            // "2" is the fourteenth cell, so it wraps to become the serial number of the second
            // row.
            ReportFormat.createCell(table3, "2", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);

            // Row two continues with its begin and end times, after the serial number added above.
            ReportFormat.createCell(table3, "15:45:00", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
         0, 1, 5, 8);
            ReportFormat.createCell(table3, "16:15:00", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "106.55", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "107.20", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "105.42", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "106.24", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "106.29", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "106.2", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "00:15", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "00:30", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "Auto", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "5", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            // "3" completes 13 + 13 = 26 cells and opens the third row as its serial number.
            ReportFormat.createCell(table3, "3", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);

            // Third row's times and readings, after its serial number.
            ReportFormat.createCell(table3, "16:30:00", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
         0, 1, 5, 8);
            ReportFormat.createCell(table3, "17:00:00", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "120.52", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "121.09", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "118.84", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "119.84", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "120.54", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "119.92", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "00:15", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "00:30", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "Auto", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "5", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            // "4" is cell 40, the first cell of the fourth row.
            ReportFormat.createCell(table3, "4", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);

            // Fourth row: 12 cells after its serial number, for 52 cells in all, or exactly four
            // rows of 13.
            ReportFormat.createCell(table3, "17:15:00", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
         0, 1, 5, 8);
            ReportFormat.createCell(table3, "17:45:00", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "123.44", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "124.07", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "121.50", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "122.50", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "123.23", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "122.84", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "00:15", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "00:30", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            ReportFormat.createCell(table3, "Auto", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
            // The last cell completes the fourth row; a cell count that is not a multiple of 13
            // would leave the final row short.
            ReportFormat.createCell(table3, "5", false, ReportConstants.DATA_TABLE_TEXT_FONT, null,
                  0, 1, 5, 8);
           

            // Both tables sit in the same section, separated by a blank paragraph.
            section1.Add(new Paragraph(" "));
            section1.Add(table3);

            #endregion

            // The whole chapter is added only after both tables are built, so an exception earlier
            // leaves the document without either table.
            document.Add(chapter1);
            
        }


        /// <summary>
        /// This report only renders into a PDF Document, so the string overload always throws.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }


    }

   
   
}
