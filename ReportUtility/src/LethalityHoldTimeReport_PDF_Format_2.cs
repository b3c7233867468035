/*
 * Writes lethality hold-time tables and a lethality bar graph into an iTextSharp document.
 * Generate makes one pass for F0/Fh and one for Fd when each flag is set. Before each pass it
 * loads that pass's Z value, base temperature and calculation temperature into fields, which the
 * graph's parameter table later reads. GenerateReport builds per-channel statistics and splits the
 * channels into blocks of MAXIMUM_CHANNELS_FOR_PAGE columns. For each block it sets page size and
 * margins, then writes timed rows with date separator rows. It ends with generateF0Graph, which
 * adds the bar chart image, the parameter table and the formula.
 */
using System;

using iTextSharp.text;
using iTextSharp.text.pdf;
using ZedGraph;
using System.IO;
using System.Globalization;

namespace com.dalrodor.reportutil
{
    internal class LethalityHoldTimeReport_PDF_Format_2 : LethalityHoldTimeReport
    {
        /// <summary>
        /// Set by Generate before any pass runs; SetMargins, GenerateReport and generateF0Graph all
        /// write through it.
        /// </summary>
        private Document document;
        private int maxRecordPerPage = ReportConstants.MAX_RECORDS_PER_PAGE;
        /// <summary>
        /// Holds the parameters of the pass in progress; the F0/Fh and Fd passes each overwrite
        /// them, so the graph's parameter table shows the values of the pass that drew it.
        /// </summary>
        private double dZValue;
        private double dBaseTemperature;
        private double dCalculationTemperature;
        
        /// <summary>
        /// Picks the page orientation and margins for the next table block and starts the block,
        /// either with a centred title (combined report) or with a new page.
        /// </summary>
        private void SetMargins()
        {
            // This is shared static state, so the block width of 20 also holds for any other
            // report that reads it later.
            ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE = 20;
            // Width and height are read before SetPageSize, so the margin fractions are applied to
            // the page size in effect when this method is called, not to the size set below.
            float pageImageableWidth = document.PageSize.Width;
            float pageImageableHeight = document.PageSize.Height;

            // More channel columns than the portrait limit switches to landscape A4, giving wider
            // tables room.
            if ( ChannelDataTable.Columns.Count > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT )
            {
                document.SetPageSize(PageSize.A4.Rotate());
                document.SetMargins(pageImageableWidth * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX]
                        , pageImageableWidth * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                        pageImageableHeight * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                        pageImageableHeight * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }
            else
            {
                document.SetPageSize(PageSize.A4);
                document.SetMargins(pageImageableWidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX]
                        , pageImageableWidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                        pageImageableHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                        pageImageableHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }
            // A combined report continues on the current page under a title. A separate report
            // forces a new page so the page size just set takes effect for this block.
            if ( ReportInputs.IsCombineReport )
            {
                document.Add(new Paragraph("\n"));
                Paragraph oParagraph = new Paragraph(ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                oParagraph.SetAlignment("CENTER");
                document.Add(oParagraph);
                document.Add(new Paragraph("\n"));
            }
            else
            {
                document.NewPage();
                document.Add(new Paragraph(""));
            }
        }

        /**
        * Writes the Report Data in to a PDF Document.
        * 
        * This method iterates through the channel data and creates a table
        * with the data. This is Writes the report in tabular form for user to view.
        * 
        * @param      document      an com.lowagie.text.Document object.
        *
        * @return     N/A
        */
        internal override void Generate(Document document)
        {
            // Kept in a field so the helper methods can add to the same document.
            this.document = document;
            // The block width must be set before GenerateReport divides the channels into blocks.
            ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE = 20;
            // Both flags may be true, in which case the F0/Fh section is written first and the Fd
            // section follows in the same document.
            if (ReportInputs.IsF0FhReport)
            {
                dZValue = ReportInputs.ZValue;
                dBaseTemperature = ReportInputs.BaseTemperature;
                dCalculationTemperature = ReportInputs.CalculationTemperature;
                GenerateReport(true);
            }
            if (ReportInputs.IsFdReport)
            {
                dZValue = ReportInputs.ZValueForFd;
                dBaseTemperature = ReportInputs.BaseTemperatureForFd;
                dCalculationTemperature = ReportInputs.CalculationTemperatureForFd;
                GenerateReport(false);
            }
        }

        /// <summary>
        /// Computes per-channel lethality values, writes them as one or more tables of at most
        /// MAXIMUM_CHANNELS_FOR_PAGE channels each, and then draws the graph. bISF0FhReport only
        /// selects the graph's heading, formula image and legend text.
        /// </summary>
        private void GenerateReport(bool bISF0FhReport)
        {
            ChannelStatistics[] channelStatistics = null;
            try
            {
                ReportLogger.Write("LethalityHoldTimeReport_PDF_Format_2 @ Generate() ------------------------ ");
              
                BatchChannelStatistics batchChannelStatistics = null;
                // The same filtered or full choice decides which table the row timestamps are read
                // from below. The block count, however, always comes from BatchDataTable.
                if (ReportInputs.IsFilteredF0Calculation)
                    batchChannelStatistics = new BatchChannelStatistics(FilteredBatchDataTable, SelectedChannels);
                else
                    batchChannelStatistics = new BatchChannelStatistics(BatchDataTable, SelectedChannels);
                batchChannelStatistics.setZValue(dZValue);
                // Individual mode applies the temperatures per channel; otherwise the whole-batch
                // flag is passed through with them.
                if (ReportInputs.IsF0FDCalcIndividual)
                {
                    batchChannelStatistics.setIndividualBaseTemperature(dBaseTemperature);
                    batchChannelStatistics.setIndividualF0CalculationTemperature(dCalculationTemperature);
                }
                else
                {
                    batchChannelStatistics.setBaseTemperature(dBaseTemperature, ReportInputs.IsHoleBatchF0Calculation);
                    batchChannelStatistics.setF0CalculationTemperature(dCalculationTemperature, ReportInputs.IsHoleBatchF0Calculation);
                }

                channelStatistics = batchChannelStatistics.getF0DataChannelStatistics();
                // No statistics means no table and no graph for this pass.
                if (channelStatistics == null) return;

                int iNoOfColumns;
                // Column 0 holds the time, so channels = Columns.Count - 1. For example, 46
                // columns give 45 channels; DivRem(45, 20) returns 2 remainder 5, so the increment
                // below makes 3 blocks.
                int iTotalColumns = Math.DivRem(BatchDataTable.Columns.Count - 1, ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE, out iNoOfColumns);
                if (iNoOfColumns > 0) iTotalColumns++;

                // One-based channel position. Statistics and ChannelDataTable columns are read at
                // iCol - 1, and the position advances by the block width after each block.
                int iStartIndex = 1;
                for (int tablecount = 0; tablecount < iTotalColumns; tablecount++)
                {
                    // The chapter and section are only added on the fixed-header path further
                    // down.
                    Chapter oChapter = new Chapter("", 1);
                    oChapter.NumberDepth = 0;
                    Section oSection = oChapter.AddSection("", 0);

                    // Called once per block, so every block starts on its own page or below its
                    // own title.
                    SetMargins();

                    int iNoOfrows =0;
                    // In individual mode channels may hold different counts of values, so the
                    // longest one sets the row count; otherwise the first channel's count is used
                    // for all.
                    if (ReportInputs.IsF0FDCalcIndividual)
                        iNoOfrows = getNoOfDataRows(channelStatistics);
                    else
                        iNoOfrows = channelStatistics[0].getF0Values().Length;

                    int iNOOfruns = BatchDataTable.Columns.Count;
                    // With at least 20 channels the blocks are full except the last. For example,
                    // 45 channels give 20, 20 and then 45 - 2 × 20 = 5. With fewer than 20, one
                    // block holds them all: 9 columns give 8.
                    if ((BatchDataTable.Columns.Count - 1) / ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE > 0)
                    {
                        if (tablecount + 1 == iTotalColumns)
                            iNOOfruns = (BatchDataTable.Columns.Count -1) - (tablecount * ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE);
                        else
                            iNOOfruns = ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE;
                    }
                    else
                    {
                        iNOOfruns--;
                    }
                    // One extra column for the time.
                    PdfPTable table = new PdfPTable(iNOOfruns + 1);
                    table.WidthPercentage = 98;
                    table.HorizontalAlignment = Element.ALIGN_CENTER;
                    table.SpacingBefore = 3f;
                    // Makes the header row repeat at the top of each page the table runs onto.
                    table.HeaderRows = 1;                    

                    string[] headerString = new string[iNOOfruns + 1];
                    headerString[0] = "\n Time \n";
                    int iHeaderindex = 1;
                    for (int iCol = iStartIndex; iCol < iNOOfruns + iStartIndex; iCol++)
                    {
                        // Each header shows the device and the channel name from ChannelDataTable,
                        // stacked on separate lines above the unit.
                        headerString[iHeaderindex++] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][iCol - 1].ToString()
                                                        + "\n" + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][iCol - 1].ToString() + "\nminute";
                    }
                    ReportFormat.createTableHeaders(table, headerString);

                    DateTime currentDate = new DateTime();
                    DateTime? lastdate = null;
                    for (int irow = 0; irow < iNoOfrows; irow++)
                    {
                        if(ReportInputs.IsFilteredF0Calculation)
                            currentDate = new DateTime(DateTime.ParseExact(FilteredBatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks + (irow + batchChannelStatistics.getF0DataStartIndex()) * (DateTime.ParseExact(FilteredBatchDataTable.Rows[1][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks - (DateTime.ParseExact(FilteredBatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture)).Ticks));
                        else
                            currentDate = new DateTime(DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks + (irow + batchChannelStatistics.getF0DataStartIndex()) * (DateTime.ParseExact(BatchDataTable.Rows[1][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks - (DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture)).Ticks));
                        string currentDateStamp = null;

                        // A full-width date row is inserted whenever the date changes.
                        if (currentDate.Date != lastdate)
                        {
                            currentDateStamp = currentDate.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);
                            Chunk dateChunk = new Chunk(currentDateStamp, ReportConstants.DATA_TABLE_HEADER_FONT);
                            PdfPCell cell = new PdfPCell(new Phrase(dateChunk));
                            cell.BackgroundColor = iTextSharp.text.BaseColor.LightGray;
                            cell.Border = 0;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            cell.Colspan = iNOOfruns + 1;
                            table.AddCell(cell);
                            lastdate = currentDate.Date;
                        }

                        // Unlike the date row, the time stamp is formatted with the current
                        // culture.
                        currentDateStamp = currentDate.ToString(ReportConstants.TIME_STAMP_FORMAT);
                        ReportFormat.createCell(table, currentDateStamp, false, ReportConstants.DATA_TABLE_TEXT_FONT, BaseColor.LightGray,
                                                    Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);

                        for (int icolumn = iStartIndex; icolumn < iNOOfruns + iStartIndex; icolumn++ )
                        {
                            // channelStatistics is indexed by one-based channel position minus
                            // one, so its order must match the ChannelDataTable columns.
                            string value = String.Format(ReportInputs.GetPrecision, channelStatistics[icolumn-1].getF0Values()[irow]);
                            // Shades every fifth data row, that is irow 4, 9, 14 and so on.
                            BaseColor backgroundcolor = ((irow + 1) % 5 == 0) ? ReportConstants.BLOCK_CELL_BACKGROUND : null;
                            ReportFormat.createCell(table, value, false, ReportConstants.DATA_TABLE_TEXT_FONT, backgroundcolor,
                                                        Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING);
                        }
                    }

                    // Combined reports and reports without a fixed header add the table directly;
                    // otherwise it is wrapped in the chapter section after a blank line.
                    if ( ReportInputs.IsCombineReport || !ReportInputs.IsFixedHeader)
                    {
                        document.Add(table);
                    }
                    else
                    {
                        oSection.Add(new Paragraph(" "));
                        oSection.Add(table);
                        document.Add(oChapter);
                    }
                    iStartIndex += ReportConstants.MAXIMUM_CHANNELS_FOR_PAGE;
                }

                // Runs once per pass, after every table block has been written.
                generateF0Graph(bISF0FhReport, channelStatistics);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so a failure skips the rest of this
                // pass, including the graph, and Generate goes on to the next pass.
                ReportLogger.Write("LethalityHoldTimeReport_PDF_Format_2 @ Generate() Exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// Returns the greatest count of values among the channels, or 0 for an empty array.
        /// </summary>
        private int getNoOfDataRows(ChannelStatistics[] selectedChannelsF0Statistics)
        {
            int iNoOfrows = 0;
            foreach (ChannelStatistics channelStatistics in selectedChannelsF0Statistics)
            {
                int length = channelStatistics.getF0Values().Length;
                if (length > iNoOfrows)
                    iNoOfrows = length;
            }
            return iNoOfrows;
        }

        /// <summary>
        /// Draws one bar per channel from getF0Value, renders the chart to an image and adds it
        /// together with a parameter table and the formula for this pass.
        /// </summary>
        private void generateF0Graph(bool bISF0FhReport, ChannelStatistics[] channelStatistics)
        {
            // Create a new ZedGraph control
            ZedGraphControl oZedGraphControl = new ZedGraphControl();

            // Get a reference to the GraphPane instance in the ZedGraph control
            GraphPane oGraphPane = oZedGraphControl.GraphPane;

            // Set the Titles and Axis labels
            oGraphPane.Title.Text = "Lethality Graph";
            oGraphPane.XAxis.Title.Text = "Channels";
            oGraphPane.YAxis.Title.Text = "Lethality Value";

            double[] yArray = new double[channelStatistics.Length];
            string[] xArray = new string[channelStatistics.Length];

            for (int index = 0; index < channelStatistics.Length; index++)
            {
                yArray[index] = channelStatistics[index].getF0Value();
                // Labels are read from the channel-number row by position, so bar index and
                // ChannelDataTable column must line up.
                xArray[index] = "Ch" + " " +  ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][index].ToString();
            }

            // Generate a Bar Series
            ZedGraph.BarItem curve = oGraphPane.AddBar( "Curve", null, yArray,
                                                        System.Drawing.Color.Blue);
            curve.Bar.Fill.Type = ZedGraph.FillType.Solid;

            // Draw the X tics between the labels instead of at the labels
            oGraphPane.XAxis.MajorTic.IsBetweenLabels = true;
            // A text axis with labels rotated 90 degrees gives one vertical label per bar.
            oGraphPane.XAxis.Scale.FontSpec.Angle = 90;
            oGraphPane.XAxis.Scale.TextLabels = xArray;
            oGraphPane.XAxis.Type = ZedGraph.AxisType.Text;

            oZedGraphControl.BackColor = System.Drawing.Color.White;
            oZedGraphControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            oGraphPane.Legend.IsVisible = false;
            
            oGraphPane.Chart.Fill = new ZedGraph.Fill(System.Drawing.Color.White,
                System.Drawing.Color.FromArgb(255, 255, 166), 90F);

            oGraphPane.Fill = new ZedGraph.Fill(System.Drawing.Color.FromArgb(250, 250, 255));


            // Label the Y Axis Values
            ZedGraph.BarItem.CreateBarLabels(oGraphPane, false, ReportInputs.GetPrecisions);

            // Calculate the Axis Scale Ranges
            oZedGraphControl.AxisChange();

            int iControlWidth = 520;
            int iControlHeight = 300;

            // If sizing the control throws, the method returns and neither graph nor formula is
            // added.
            try
            {
                oZedGraphControl.Width = iControlWidth;
                oZedGraphControl.Height = iControlHeight;
            }
            catch
            {
                return;
            }
           
            // Insert the Graph Document
            Image oImage = null;
            try
            {
                // GetImage renders the chart; ImageConverter turns it into bytes that iTextSharp
                // can load. A failure leaves oImage null.
                oImage = Image.GetInstance((byte[])new System.Drawing.ImageConverter().ConvertTo(oZedGraphControl.GetImage(), typeof(byte[])));
            }
            catch (Exception e)
            {

            }

            Chapter oChapter = new Chapter("", 0);
            oChapter.NumberDepth = 0;
            Section oSection = oChapter.AddSection("", 0);
            Paragraph parLeth = new Paragraph("\n");
            oSection.Add(parLeth);
            oSection.Add(oImage);
            // Landscape pages get a larger indent, following the same channel-count test as
            // SetMargins.
            if (ChannelDataTable.Columns.Count > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
                oSection.Indentation = 60f;
            else
                oSection.Indentation = 10f;

            int iTableRows = 3;
            int iTableColumns = 2;

            // Two columns by three rows: base temperature, Z value and calculation temperature,
            // each a label followed by its value from this pass's fields.
            Table oGraphTable = new Table(iTableColumns, iTableRows);
            oGraphTable.Padding = 3f;
            oGraphTable.TableFitsPage = true;
            oGraphTable.Width = 50f;
            oGraphTable.Padding = 0f;
            oGraphTable.Alignment = Element.ALIGN_CENTER;
            oGraphTable.Border = 0;

            ReportFormat.createCell(oGraphTable, "Base Temperature   ", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT
                                                                        , 2, -1, 8f);
            ReportFormat.createCell(oGraphTable, String.Format(ReportInputs.GetPrecision, dBaseTemperature), false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT
                                                                        , 0, -1, 8f);
            ReportFormat.createCell(oGraphTable, "Z Value   ", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT
                                                                        , 2, -1, 8f);
            ReportFormat.createCell(oGraphTable, String.Format(ReportInputs.GetPrecision, dZValue), false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT
                                                                        , 0, -1, 8f);
            ReportFormat.createCell(oGraphTable, "Lethality Calculation Temp.   ", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT
                                                                        , 2, -1, 8f);
            ReportFormat.createCell(oGraphTable, String.Format(ReportInputs.GetPrecision, dCalculationTemperature), false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT
                                                                        , 0, -1, 8f);

            oSection.Add(oGraphTable);

            Paragraph oParagraph = new Paragraph("\n\n");
            oSection.Add(oParagraph);

            Section oFormulaSection = oChapter.AddSection("", 0);
            oFormulaSection.Indentation = 0;

            Paragraph sectionText = null;
            // The heading follows the pass: lethality or sterilization for the F0/Fh pass,
            // depyrogenation for the Fd pass.
            if(bISF0FhReport)
                sectionText = new Paragraph("Formula for Lethality or Sterilization :");
            else
                sectionText = new Paragraph("Formula for Depyrogenation :");

            Image oFormulaImage = null;
            try
            {
                MemoryStream stream = new MemoryStream();
                // Formula image: F0 when this is the F0/Fh pass and IsF0Report is set, F0Fh for
                // the F0/Fh pass otherwise, and Fd for the Fd pass. It is written to a memory
                // stream as PNG, and a failure leaves the image null.
                if ( bISF0FhReport && ReportInputs.IsF0Report )
                    ReportUtility.Properties.Resources.F0.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                else if (bISF0FhReport && !ReportInputs.IsF0Report)
                    ReportUtility.Properties.Resources.F0Fh.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                else
                    ReportUtility.Properties.Resources.Fd.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                oFormulaImage = Image.GetInstance(stream.GetBuffer());
            }
            catch (Exception e)
            {

            }

            Section oFormulaSection1 = oChapter.AddSection("", 0);
            oFormulaSection1.Indentation = 50f;

            Section oFormulaSection2 = oChapter.AddSection("", 0);
            oFormulaSection2.Indentation = 50f;

            string strFormulaText = "\n\n";
            // The legend follows the same three-way choice as the formula image above.
            if(bISF0FhReport && ReportInputs.IsF0Report)
                strFormulaText += "Where,   F0 = number of equivalent minutes of steam sterilization at given base \n                       temperature.\n";
            else if (bISF0FhReport && !ReportInputs.IsF0Report)
                strFormulaText += "Where,   Fh = number of equivalent minutes of heat sterilization at given base \n                       temperature.\n";
            else
                strFormulaText += "Where,   Fd = number of equivalent minutes of steam depyrogenation at given base \n                       temperature.\n";
            
            strFormulaText += "                dt = the time interval between successive temperature measurements in second.\n" +
                                "                ta = the observed temperature at that particular time in °C.\n" +
                                "                tb = base temperature in °C.\n" +
                                "     \t           Z  = it is measured in °C, and is the reciprocal of the slope of the thermal \n                       death curve for the target microorganism or spore.";

            Paragraph oFormulaParagraph = new Paragraph(strFormulaText);

            // A combined report adds the pieces straight to the document and leaves the sections
            // unused; otherwise the whole chapter with its indented sections is added at once.
            if ( ReportInputs.IsCombineReport )
            {
                document.Add(oImage);
                document.Add(oGraphTable);
                document.Add(sectionText);
                document.Add(oFormulaImage);
                document.Add(oFormulaParagraph);
            }
            else
            {
                oFormulaSection.Add(sectionText);
                oFormulaSection1.Add(oFormulaImage);
                oFormulaSection2.Add(oFormulaParagraph);
                document.Add(oChapter);
            }
        }

        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
