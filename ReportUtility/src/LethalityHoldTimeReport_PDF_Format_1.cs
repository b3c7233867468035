/*
 * Writes a lethality report into an iTextSharp PDF document, once for F0/Fh and once for Fd, as
 * ReportInputs asks. Generate stores the document and loads the Z value and temperatures for a
 * pass into fields. GenerateReport then builds channel statistics, sets page size and margins, and
 * adds a table with a date row on each day change and one row per F0 record. It then calls
 * generateF0Graph, which adds a bar chart of each channel's final value, a table of the pass
 * parameters and the formula image and text. In a combined report these parts go straight into the
 * document; otherwise they are wrapped in unnumbered chapters.
 */
using System;
using System.IO;
using System.Drawing;

using System.Drawing.Imaging;
using System.Data;
using System.Windows.Forms;
using System.Globalization;

using ZedGraph;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Format 1, LethalityHoldTimeReport_PDF_Format_1 class inherits the LethalityHoldTimeReport class to provide
    /// all the functionalities of the Report
    /// 
    /// </summary>
    class LethalityHoldTimeReport_PDF_Format_1 : LethalityHoldTimeReport
    {
        /// <summary>
        /// Set by Generate and used by each later step, so Generate has to run before the private
        /// methods.
        /// </summary>
        private Document document;
        /// <summary>
        /// Parameters of the pass in progress; each pass overwrites them before GenerateReport
        /// runs, and generateF0Graph prints them in its parameter table.
        /// </summary>
        private double dZValue;
        private double dBaseTemperature;
        private double dCalculationTemperature;
        
        /// <summary>
        /// Chooses A4 landscape when there are more channel columns than
        /// MAXIMUM_CHANNELS_FOR_PORTRAIT, otherwise A4 portrait, and sets margins as fractions of
        /// the page size. It runs once per pass, so a combined report with both passes gets the
        /// title block twice.
        /// </summary>
        private void SetMargins()
        {
            //for calculation margin value
            float width = document.PageSize.Width;
            // Width and height are read before SetPageSize, so the margins scale with the page
            // size the document had on entry, not with the new orientation. Example: a portrait A4
            // page (595 x 842 points) switched to landscape still gets 595 times the landscape
            // left factor as its left margin.
            float height = document.PageSize.Height;

            //over the maximum channels for portrait make up with landscape
            if (ChannelDataTable.Columns.Count > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
            {
                document.SetPageSize(PageSize.A4.Rotate());

                document.SetMargins(width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                                width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                                height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                                height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }
            //otherwise make up with portrait
            else
            {
                document.SetPageSize(PageSize.A4);

                document.SetMargins(width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                               width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                               height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                               height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }

            //someone may be choose combine report to generate
            //they are add more one bank the first part of report
            if (ReportInputs.IsCombineReport)
            {
                // In a combined report the report name is added as a centred title between blank
                // paragraphs, ahead of this pass's table.
                document.Add(new Paragraph("\n"));
                Paragraph p = new Paragraph(ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                p.SetAlignment("CENTER");
                document.Add(p);
                document.Add(new Paragraph("\n"));
            }
        }

        /// <summary>
        /// Method to generate pdf using iTextsharp from the dataset and various other parameters
        /// </summary>
        /// <param name="document">Reference document</param>
        internal override void Generate(Document document)
        {
            // Kept in a field so SetMargins, GenerateReport and generateF0Graph all add to the
            // same document.
            this.document = document;

            if (ReportInputs.IsF0FhReport)
            {
                // The F0/Fh pass uses the main settings and passes true, which selects the
                // lethality formula heading in the graph step.
                dZValue = this.ReportInputs.ZValue;
                dBaseTemperature = this.ReportInputs.BaseTemperature;
                dCalculationTemperature = this.ReportInputs.CalculationTemperature;
                GenerateReport(true);
            }

            if (ReportInputs.IsFdReport)
            {
                // The Fd pass overwrites the same fields and passes false, so the graph step
                // writes the depyrogenation heading and formula.
                dZValue = this.ReportInputs.ZValueForFd;
                dBaseTemperature = this.ReportInputs.BaseTemperatureForFd;
                dCalculationTemperature = this.ReportInputs.CalculationTemperatureForFd;
                GenerateReport(false);
            }
        }

        /// <summary>
        /// Builds one pass as statistics, page setup, data table, then graph. Any exception is
        /// logged and swallowed, so a failing pass keeps what it already added to the document and
        /// skips its graph, while the other pass still runs.
        /// </summary>
        private void GenerateReport(bool bISF0FhReport)
        {
            try
            {
                ReportLogger.Write("LethalityHoldTimeReport_PDF_Format_1 @ Generate() ------------------------ ");

                // Empty titles with NumberDepth 0 print no chapter number; this chapter is used
                // only when the report is not combined.
                Chapter chapter = new Chapter("", 1);
                chapter.NumberDepth = 0;
                Section section = chapter.AddSection("", 0);

                BatchChannelStatistics batchChannelStatistics = null;
                // With filtered calculation both the statistics and the row times come from
                // FilteredBatchDataTable, otherwise both come from BatchDataTable; the two must
                // stay paired.
                if(this.ReportInputs.IsFilteredF0Calculation)
                     batchChannelStatistics = new BatchChannelStatistics(this.FilteredBatchDataTable,
                                                            this.SelectedChannels);
                else
                    batchChannelStatistics = new BatchChannelStatistics(this.BatchDataTable,
                                                            this.SelectedChannels);

                batchChannelStatistics.setZValue(dZValue);

                // Individual mode uses the individual setters; otherwise the temperatures are set
                // with the whole-batch flag. The Z value is set before either.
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

                ChannelStatistics[] selectedChannelsF0Statistics = batchChannelStatistics.getF0DataChannelStatistics();
                // No statistics means nothing is added for this pass, not even the page setup.
                if (null == selectedChannelsF0Statistics)
                    return;

                SetMargins();


                int totalLogRecords = 0;
                // In individual mode channels can hold different numbers of values, so the longest
                // length is used; otherwise the first channel's length is the row count.
                if (ReportInputs.IsF0FDCalcIndividual)
                    totalLogRecords = getNoOfDataRows(selectedChannelsF0Statistics);
                else
                    totalLogRecords = selectedChannelsF0Statistics[0].getF0Values().Length;

                //nTblCols = count of channel + width of time column
                int nTblCols = ChannelDataTable.Columns.Count + 1;
                // One column for the time plus one per channel column.
                PdfPTable tblData = new PdfPTable(nTblCols);
                tblData.WidthPercentage = 98f;
                tblData.HorizontalAlignment = Element.ALIGN_CENTER;
                tblData.SpacingBefore = 3f;
                // The first row is the header, and HeaderRows = 1 makes iTextSharp repeat it on
                // each new page.
                tblData.HeaderRows = 1;

                //create cell of left to right channel names
                //left to right is Channel Device Number, Source DataTable and Time Period
                String[] strChannelName = new string[nTblCols];
                strChannelName[0] = "\n Time \n"; //time

                for (int nCol = 1; nCol < nTblCols; nCol++)
                {
                    strChannelName[nCol] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][nCol - 1].ToString() + 
                                             "\n" + 
                                             ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][nCol - 1] +
                                             "\nminute";
                }
                // Header row: "Time", then for each channel column the device, the channel name
                // and "minute" on separate lines.
                ReportFormat.createTableHeaders(tblData, strChannelName);

                DateTime recordDateTime = new DateTime();

                // Null, so the first row always gets a date row.
                DateTime? lastDay = null;

                for (int nRow = 0; nRow < totalLogRecords; nRow++)
                {
                    // The row time is row 0's time plus (row + F0 data start index) times the gap
                    // between rows 0 and 1 of the same table. Example: rows at 08:00:00 and
                    // 08:00:30, start index 2 and nRow 3 give 08:02:30.
                    if (ReportInputs.IsFilteredF0Calculation)
                        recordDateTime = new DateTime(DateTime.ParseExact(FilteredBatchDataTable.Rows[0][0].ToString(),
                                                                ReportConstants.DATE_TIME_FORMAT,
                                                                CultureInfo.InvariantCulture).Ticks + ((nRow + batchChannelStatistics.getF0DataStartIndex()) * ((DateTime.ParseExact(FilteredBatchDataTable.Rows[1][0].ToString(),
                                                                ReportConstants.DATE_TIME_FORMAT,
                                                                CultureInfo.InvariantCulture)).Ticks - (DateTime.ParseExact(FilteredBatchDataTable.Rows[0][0].ToString(),
                                                                ReportConstants.DATE_TIME_FORMAT,
                                                                CultureInfo.InvariantCulture)).Ticks)));
                    else
                        recordDateTime = new DateTime(DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(),
                                                        ReportConstants.DATE_TIME_FORMAT,
                                                        CultureInfo.InvariantCulture).Ticks + ((nRow + batchChannelStatistics.getF0DataStartIndex()) * ((DateTime.ParseExact(BatchDataTable.Rows[1][0].ToString(),
                                                        ReportConstants.DATE_TIME_FORMAT,
                                                        CultureInfo.InvariantCulture)).Ticks - (DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(),
                                                        ReportConstants.DATE_TIME_FORMAT,
                                                        CultureInfo.InvariantCulture)).Ticks)));

                    string strData = null;

                    //Check if the date has been changed - need to create a seperate full row to indicate day change
                    if (recordDateTime.Date != lastDay)
                    {
                        // On each date change a light grey, borderless, centred row spanning all
                        // columns shows the date.
                        strData = recordDateTime.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);
                        Chunk cName = new Chunk(strData, ReportConstants.DATA_TABLE_HEADER_FONT);

                        PdfPCell cell = new PdfPCell(new Phrase(cName));
                        cell.BackgroundColor = iTextSharp.text.BaseColor.LightGray;
                        cell.Border = 0;

                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                        cell.Colspan = nTblCols;
                        tblData.AddCell(cell);
                        lastDay = recordDateTime.Date;
                    }

                    //create the first column
                    strData = recordDateTime.ToString(ReportConstants.TIME_STAMP_FORMAT);
                    // The time cell always gets a light grey background.
                    ReportFormat.createCell(tblData, strData, false,
                                                            ReportConstants.DATA_TABLE_TEXT_FONT, iTextSharp.text.BaseColor.LightGray,
                                                            0, 1, 5,
                                                            ReportConstants.REPORT_TABLE_LEADING);
                    
                    foreach (ChannelStatistics channeStatistics in selectedChannelsF0Statistics)
                    {
                        // Channel values use the report's precision format.
                        strData = string.Format(this.ReportInputs.GetPrecision, channeStatistics.getF0Values()[nRow]);

                        // Every fifth row is shaded: nRow 4, 9 and 14 satisfy (nRow + 1) % 5 == 0
                        // and get BLOCK_CELL_BACKGROUND, while other rows get no background
                        // colour.
                        iTextSharp.text.BaseColor cellcolor = ((nRow + 1) % 5 == 0) ? ReportConstants.BLOCK_CELL_BACKGROUND : null;
                        ReportFormat.createCell(tblData, strData, false,
                                                            ReportConstants.DATA_TABLE_TEXT_FONT, cellcolor,
                                                            0, 1, 5,
                                                            ReportConstants.REPORT_TABLE_LEADING);
                    }
                }

                // A combined report adds the table straight to the document; otherwise it sits in
                // the chapter's section after a spacer paragraph.
                if (ReportInputs.IsCombineReport)
                {
                    document.Add(tblData);
                }
                else
                {
                    section.Add(new Paragraph(" "));
                    section.Add(tblData);
                    document.Add(chapter);
                }

                // The graph follows the table and is skipped when anything above threw.
                generateF0Graph(bISF0FhReport, selectedChannelsF0Statistics);
            }
            catch (Exception e2)
            {
                ReportLogger.Write("LethalityHoldTimeReport_PDF_Format_1 @ Generate() Exception : " + e2.ToString());
            }
        }

        /// <summary>
        /// Returns the longest F0 value array across channels, or 0 when the array is empty.
        /// </summary>
        private int getNoOfDataRows(ChannelStatistics[] selectedChannelsF0Statistics)
        {
            int maxrows = 0;
            foreach (ChannelStatistics channeStatistics in selectedChannelsF0Statistics)
            {
                 int rows = channeStatistics.getF0Values().Length;
                 if (rows > maxrows)
                     maxrows = rows;
            }
            return maxrows;
        }
        private void generateF0Graph(bool bISF0FhReport, ChannelStatistics[] channelStatistics)
        {
            // Bar chart of each channel's final value, labelled by position from the channel
            // number row, so bar i takes its label from ChannelDataTable column i.
            ZedGraphControl zedGraphControl = new ZedGraphControl();

            GraphPane myPane = zedGraphControl.GraphPane;

            // Set the Titles
            myPane.Title.Text = "Lethality Graph";
            myPane.XAxis.Title.Text = "Channels";
            myPane.YAxis.Title.Text = "Lethality Value";

            double[] y = new double[channelStatistics.Length];
            string[] strLabels = new string[channelStatistics.Length];

            for (int nIndex = 0; nIndex < channelStatistics.Length; nIndex++)
            {
                y[nIndex] = channelStatistics[nIndex].getF0Value();
                strLabels[nIndex] = "Ch " + this.ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][nIndex].ToString();
            }
            BarItem myCurve = myPane.AddBar("Curve", null, y, System.Drawing.Color.Blue);
            myCurve.Bar.Fill.Type = FillType.Solid;
            myPane.XAxis.MajorTic.IsBetweenLabels = true;

            // Set the XAxis labels
            myPane.XAxis.Scale.FontSpec.Angle = 90f;
            myPane.XAxis.Scale.TextLabels = strLabels;
            // Set the XAxis to Text type
            myPane.XAxis.Type = AxisType.Text;

            zedGraphControl.BackColor = System.Drawing.Color.White;
            zedGraphControl.BorderStyle = BorderStyle.FixedSingle;

            // Fill the axis background with a color gradient
            myPane.Legend.IsVisible = false;
            myPane.Chart.Fill = new Fill(System.Drawing.Color.White, System.Drawing.Color.FromArgb(255, 255, 166), 90F);

            // Fill the pane background
            System.Drawing.Color bkColor = System.Drawing.Color.FromArgb(250, 250, 255);
            myPane.Fill = new Fill(bkColor);

            // Bar labels use the fixed numeric format "f0", so values show with no decimals.
            BarItem.CreateBarLabels(myPane, false, "f0");

            // Recomputes the axis ranges before the image is drawn.
            zedGraphControl.AxisChange();

            int width = 500;
            int height = 250;

            // If the size cannot be set, the method returns and adds no chart, parameter table or
            // formula.
            try
            {
                zedGraphControl.Width = width;
                zedGraphControl.Height = height;
            }
            catch
            {
                return;
            }

            iTextSharp.text.Image image = null;
            try
            {
                // The chart becomes an iTextSharp image through ImageConverter's byte array; if
                // that fails, image stays null.
                image = iTextSharp.text.Image.GetInstance((byte[])new System.Drawing.ImageConverter().ConvertTo(zedGraphControl.GetImage(), typeof(byte[])));
            }
            catch (Exception)
            {
            }

            Chapter chapter = new Chapter("", 0);
            chapter.NumberDepth = 0;
            Section section = chapter.AddSection("", 0);
            Paragraph p1 = new Paragraph("\n");
            section.Add(p1);
            section.Add(image);

            // Landscape layouts, chosen by the same column count test as SetMargins, get a wider
            // indent than portrait ones.
            if (this.ChannelDataTable.Columns.Count > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
                section.Indentation = 60f;
            else
                section.Indentation = 10f;

            // Table
            int nRows = 3;
            int nCols = 2;

            // Two columns by three rows: each parameter's label cell is followed by its value
            // cell, in the order base temperature, Z value, calculation temperature.
            Table table = new Table(nCols, nRows);

            table.Padding = 3f;
            table.TableFitsPage = true;
            table.Width = 50f;
            table.Padding = 0f;
            table.Alignment = Element.ALIGN_CENTER;
            table.Border = 0;
            
            ReportFormat.createCell(table, "Base Temperature", false,
                                                        ReportConstants.TABLE_HEADER_FONT, null,
                                                        0, 2, -1, 8f);

            // Parameter values use the report's precision format.
            ReportFormat.createCell(table, string.Format(this.ReportInputs.GetPrecision, dBaseTemperature), false,
                                                        ReportConstants.TABLE_TEXT_FONT, null,
                                                        0, 0, -1, 8f);

            ReportFormat.createCell(table, "Z Value", false,
                                                        ReportConstants.TABLE_HEADER_FONT, null,
                                                        0, 2, -1, 8f);

            ReportFormat.createCell(table, string.Format(this.ReportInputs.GetPrecision, dZValue), false,
                                                        ReportConstants.TABLE_TEXT_FONT, null,
                                                        0, 0, -1, 8f);

            ReportFormat.createCell(table, "Lethality Calculation Temp.", false,
                                                        ReportConstants.TABLE_HEADER_FONT, null,
                                                        0, 2, -1, 8f);

            ReportFormat.createCell(table, string.Format(this.ReportInputs.GetPrecision, dCalculationTemperature), false,
                                                        ReportConstants.TABLE_TEXT_FONT, null,
                                                        0, 0, -1, 8f);

            section.Add(table);

            Paragraph p2 = new Paragraph("\n\n");
            section.Add(p2);
            Section sectionFormula = chapter.AddSection("", 0);
            sectionFormula.Indentation = 0f;
            Paragraph paragraphF0 = null;
            // True for the F0/Fh pass, false for the Fd pass.
            if (bISF0FhReport)
                paragraphF0 = new Paragraph("Formula for Lethality or Sterilization :");
            else
                paragraphF0 = new Paragraph("Formula for Depyrogenation :");

            iTextSharp.text.Image imageF0 = null;
            try
            {
                MemoryStream objMStreamF0 = new MemoryStream();
                // An F0/Fh pass with IsF0Report uses the F0 image, an F0/Fh pass without it the Fh
                // image, and the Fd pass the Fd image; the same choice picks the description
                // below. If the save fails, imageF0 stays null.
                if(bISF0FhReport && ReportInputs.IsF0Report)
                    ReportUtility.Properties.Resources.F0.Save(objMStreamF0, ImageFormat.Png);
                else if (bISF0FhReport && !ReportInputs.IsF0Report)
                    ReportUtility.Properties.Resources.F0Fh.Save(objMStreamF0, ImageFormat.Png);
                else
                    ReportUtility.Properties.Resources.Fd.Save(objMStreamF0, ImageFormat.Png);
                
                imageF0 = iTextSharp.text.Image.GetInstance(objMStreamF0.GetBuffer());
            }
            catch (Exception)
            {
            }

            // The formula image and description sections are indented 50, against 0 for the
            // formula heading.
            Section sectionFormulaIndex = chapter.AddSection("", 0);
            sectionFormulaIndex.Indentation = 50f;
            Section sectionFormulaDesc = chapter.AddSection("", 0);
            sectionFormulaDesc.Indentation = 50f;

            // Two line breaks, the pass-specific definition, then the shared definitions of dt,
            // ta, tb and Z.
            String strFormulaDesc = "\n\n";

            if(bISF0FhReport && ReportInputs.IsF0Report)
                    strFormulaDesc +=
                    "Where,   F0 = number of equivalent minutes of steam sterilization at given base \n" +
                    "                       temperature.\n";
            else if(bISF0FhReport && !ReportInputs.IsF0Report)
                    strFormulaDesc +=
                    "Where,   Fh = number of equivalent minutes of heat sterilization at given base \n" +
                    "                       temperature.\n";
            else
                  strFormulaDesc +=
                    "Where,   Fd = number of equivalent minutes of steam depyrogenation at given base \n" +
                    "                       temperature.\n";

            strFormulaDesc +=
                      "                dt = the time interval between successive temperature measurements in second.\n" +
                      "                ta = the observed temperature at that particular time in °C.\n" +
                      "                tb = base temperature in °C.\n" +
                      "     \t           Z  = it is measured in °C, and is the reciprocal of the slope of the thermal \n" +
                      "                       death curve for the target microorganism or spore.";

            Paragraph paragraphFormula = new Paragraph(strFormulaDesc);

            // A combined report adds the chart, the parameter table and the formula parts
            // directly to the document. Otherwise the sections are filled and the chart chapter,
            // which also holds the chart and the parameter table, is added.
            if (this.ReportInputs.IsCombineReport)
            {
                document.Add(image);
                document.Add(table);
                document.Add(paragraphF0);
                document.Add(imageF0);
                document.Add(paragraphFormula);
            }
            else
            {
                sectionFormula.Add(paragraphF0);
                sectionFormulaIndex.Add(imageF0);
                sectionFormulaDesc.Add(paragraphFormula);
                document.Add(chapter);
            }
        }

        /// <summary>
        /// This PDF format produces no HTML; the string overload always throws.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
