using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using System.Data;
using System.Windows.Forms;

namespace com.dalrodor.reportutil
{
    using GraphicsUtility.CLASS;
    using ZedGraph;
    using GraphicsUtility.UI;
    using com.dalrodor.reportutil;
    using iTextSharp.text.pdf;
    using System.Drawing.Imaging;
    using System.Globalization;

    /// <summary>
    /// Landscape PDF graph with a Y/Y2 axis legend and a five-column annotation table under it.
    /// </summary>
    class DataGraph_PDF_Format_1_3 : DataGraph
    {
        private void SetMargins(Document document)
        {
            float width = document.PageSize.Width;
            float height = document.PageSize.Height;
            // Margins are scaled from the page size captured before this switch.
            iTextSharp.text.Rectangle pSize = PageSize.A4.Rotate();
            document.SetPageSize(pSize);
            document.SetMargins(width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX], width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX], height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX], height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            if (this.ReportInputs.IsCombineReport)
            {
                // Column 0 is the time stamp, so Count - 1 is the channel count; at or below the
                // limit the combined report uses portrait.
                if (!(BatchDataTable.Columns.Count - 1 > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT))
                {
                    // Portrait setting is used also for single data report and data and graph report as
                    // there are large header and column heading for these also.
                    pSize = PageSize.A4;
                    document.SetPageSize(pSize);
                    document.SetMargins(width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX], width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX], height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX], height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);

                    Width = 550;
                    Height = 350;
                }

                document.Add(new Paragraph("\n"));
                Paragraph reportTitle = new Paragraph(this.ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                reportTitle.SetAlignment("CENTER");

                document.Add(reportTitle);
                document.Add(new Paragraph("\n"));
            }

        }
        internal override void Generate(Document document)
        {
            try
            {
                ReportLogger.Write("DataGraph_PDF_Format_1_3 @ Generate() ------------------------ ");
                SetMargins(document);

                // Default size for a standalone report; a combined report uses a narrower chart.
                int height = 375;
                int width = 700;

                if (this.ReportInputs.IsCombineReport)
                {
                    height = 400;
                    width = 550;
                
                }
                Graph graph = new Graph();

                ZedGraphControl zCtlGraph = null;
                if(MarkerDataTable == null || !this.IsGraphWithMarker){
                    // Annotations are passed in both branches; only the marker layer depends on
                    // the flag.
                    zCtlGraph = graph.getGraph(BatchDataTable, AlarmDataTable, null, "", GraphConstants.ChartType.CHART,
                                               false, false, AnnotationDataTable, ReportConstants.DATE_TIME_FORMAT);
                }
                else {
                    zCtlGraph = graph.getGraph(BatchDataTable, AlarmDataTable, MarkerDataTable, "", GraphConstants.ChartType.CHART,
                                               true, false, AnnotationDataTable,ReportConstants.DATE_TIME_FORMAT);  
                }

                zCtlGraph.Height = height;
                zCtlGraph.Width = width;
                iTextSharp.text.Image gr = iTextSharp.text.Image.GetInstance((byte[])new System.Drawing.ImageConverter().ConvertTo(zCtlGraph.GetImage(), typeof(byte[])));
                Chapter chapter = new Chapter("", 1);
                chapter.NumberDepth = 0;
                Section section = chapter.AddSection("", 0);
                List<SeriesInfo> seriesInfoList = graph.getSeriesInfo();
                Table seriesColorCode = new Table(10);
                seriesColorCode.Padding = 1;
                seriesColorCode.TableFitsPage = true;
                seriesColorCode.AutoFillEmptyCells = false;
                seriesColorCode.Border = 0;
                seriesColorCode.Width = 98;

                seriesColorCode.SetAlignment("CENTER");
                foreach (SeriesInfo seriesInfo in seriesInfoList)
                {
                    // Series on the Y2 axis are labelled separately from those on the Y axis
                    iTextSharp.text.BaseColor iTextColor = new iTextSharp.text.BaseColor(seriesInfo.Color().ToArgb());
                    string seriesInfoName = seriesInfo.Name();
                    if (seriesInfo.IsOnY2Axis())
                        seriesInfoName = "Y2 Axis\n" + seriesInfo.Name();
                    else
                        seriesInfoName = "Y Axis\n" + seriesInfo.Name();
                    Chunk ck = new Chunk(seriesInfoName, FontFactory.GetFont(FontFactory.HELVETICA, 8, 0, iTextColor));
                    iTextSharp.text.Cell seriesInfoCell = new iTextSharp.text.Cell(ck);
                    seriesInfoCell.Leading = 10;
                    seriesInfoCell.HorizontalAlignment = Element.ALIGN_MIDDLE;
                    seriesInfoCell.Border = 0;
                    seriesColorCode.AddCell(seriesInfoCell);
                }
           
                //Code added for annotation table - START
                int columnCount = 5;
                // One header row repeats on each page the table spans.
                PdfPTable table = new PdfPTable(columnCount);
                table.WidthPercentage = 65;
                table.HorizontalAlignment = Element.ALIGN_CENTER;
                table.SpacingBefore = 3;
                table.HeaderRows = 1; // this is the end of the table header
                string[] anntateColumnHeader = new string[columnCount];
                int index = 0;
                // Header labels come from the enum values in declaration order. More than five
                // values would overrun the array.
                foreach (ReportConstants.PickReportParameter p in System.Enum.GetValues(typeof(ReportConstants.PickReportParameter)))
                {
                    anntateColumnHeader[index++] = ReportConstants.getPickReportLabel(p);
                }
                this.ReportFormat.createTableHeaders(table, anntateColumnHeader);

                // Column 2 of each annotation row holds the five fields, one per line. Splitting
                // on the separate characters '\r' and '\n' turns "a\r\nb" into "a", "", "b", so
                // the empty entries take up cells.
                for (int cellsCounter = 0; cellsCounter < AnnotationDataTable.Rows.Count; cellsCounter++)
                {
                    char[] delimiter = "\r\n".ToCharArray();
                    String[] annotation = AnnotationDataTable.Rows[cellsCounter][2].ToString().Split(delimiter);
                    for (int i = 0; i < columnCount; i++)
                    {
                        // Missing trailing fields get empty cells so each row still has exactly
                        // five cells; fields after the fifth are dropped.
                        if (annotation.Length >= (i + 1))
                        {
                            this.ReportFormat.createCell(table, annotation[i], false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8);

                        }
                        else
                        {
                            this.ReportFormat.createCell(table, "", false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8);
                        }
                    }
                }                
                //Code added for annotation table - END
                Chapter annotationChapter = new Chapter("", 1);
                annotationChapter.NumberDepth = 0;
                Section annotationSection = annotationChapter.AddSection("", 0);

                // A combined report again gets only the image, so the legend and annotation table
                // built above are not used there.
                if (this.ReportInputs.IsCombineReport)
                {                    
                    document.Add(gr);

                }
                else
                {
                    section.Add(new Paragraph(" "));
                    section.Add(gr);
                    section.Indentation = 50f;
                    annotationSection.Add(seriesColorCode);


                    annotationSection.Add(new Paragraph("\n"));
                    annotationSection.Add(table);

                    document.Add(chapter);

                    document.Add(annotationChapter);
                
                }
 
            }
            catch (Exception ex)
            {

                ReportLogger.Write("DataGraph_PDF_Format_1_3 @ Generate() Exception : " + ex.ToString());

            }

        }

        internal override string Generate()
        {
            //This function is only applicable for HTML reports, not the case for PDF reports.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// HTML per-day data table: a date row whenever the day changes, then one row per reading with
    /// time, quality, batch number and channel values.
    /// </summary>
    class DataReport_HTML_Format_1_3 : DataReport
    {
  
        internal override void Generate(Document document)
        {
            //This function is only applicable for PDF reports, not the case for HTML reports.
            throw new NotSupportedException();
        }

        internal override string Generate()
        {
            string strPerDayTemplate = ReportUtility.Properties.Resources.HtmlReportTemplate_1_3;
            if (strPerDayTemplate != "")
            {
                string[] stageSections = strPerDayTemplate.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);

                string bodySection = stageSections[1];
                // The template must contain {STAGE}, {DATA_REPORT}, {HEADER_COLUMN_CHANNEL} twice
                // and {DATA_ROW} twice; each missing one throws on indexing.
                string[] dataReportSection = bodySection.Split(new string[] { "{DATA_REPORT}" }, StringSplitOptions.None);
                string StrDataReportSection = dataReportSection[1];

                if (this.Stage.Note == "Default")
                {
                    StrDataReportSection = StrDataReportSection.Replace("{STAGE_NAME}", "");
                    StrDataReportSection = StrDataReportSection.Replace("{REPORT_TYPE}", ReportName);
                }
                else
                {
                    StrDataReportSection = StrDataReportSection.Replace("{STAGE_NAME}", "Stage : " + this.Stage.Note);
                    StrDataReportSection = StrDataReportSection.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
                }

                // Span is the column count (time plus channels) plus two, for the quality and
                // batch number columns.
                int dataReportColspan = BatchDataTable.Columns.Count + 2;
                string StrNew = StrDataReportSection;
                StrNew = StrNew.Replace("{DATA_REPORT_COLSPAN}", dataReportColspan.ToString());
                StrDataReportSection = StrNew;

                string[] headerRow = StrDataReportSection.Split(new string[] { "{HEADER_COLUMN_CHANNEL}" }, StringSplitOptions.None);

                string strHeaderCol = headerRow[1]; // Header Column
                string channelHeaderColumns = CreateDataReportHeaderColumnChannel(strHeaderCol);
                StrDataReportSection = headerRow[0] + channelHeaderColumns;

                StrNew = headerRow[2];
                string[] data_rows = null;
                string StrDataRows = "";
                // Starts at null so the first reading always gets a date row.
                DateTime? prevDate = null;

                for (int recNo = 0; recNo < BatchDataTable.Rows.Count; recNo++)
                {
                    DateTime time = DateTime.ParseExact(BatchDataTable.Rows[recNo][0].ToString(),
                                          ReportConstants.DATE_TIME_FORMAT,
                                          System.Globalization.CultureInfo.InvariantCulture);

                    string timeStr = time.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);

                    data_rows = StrNew.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);
                    string dataRowFirst = data_rows[0];
                    string dataRowSecond = data_rows[1];
                    string dateRow = "";

                    // A date row starts whenever the date changes from the previous reading.
                    if (time.Date != prevDate)
                    {
                        prevDate = time.Date;
                        dateRow = dataRowFirst.Replace("{DATA_REPORT_COLSPAN}", dataReportColspan.ToString());
                        dateRow = dateRow.Replace("{DATE}", timeStr);
                    }

                    // Matches quality by the time-stamp text; the first match gives quality (col
                    // 1) and batch number (col 2). Each row is a linear scan, O(rows x quality
                    // rows).
                    var rQuality = from oRows in this.QualityBatchDataTable.Rows.Cast<DataRow>()
                                   where oRows[0].ToString() == BatchDataTable.Rows[recNo][0].ToString()
                                   select oRows;
                    var listQuality = rQuality.ToList();
                    if (listQuality.Count > 0)
                    {
                        var rcsQuality = listQuality[0][1].ToString();
                        dataRowSecond = dataRowSecond.Replace("{QUALITY}", rcsQuality);

                        var rcsBatch = listQuality[0][2].ToString();
                        dataRowSecond = dataRowSecond.Replace("{BATCH_NO}", rcsBatch);
                    }
                    else
                    {
                        dataRowSecond = dataRowSecond.Replace("{QUALITY}", "");
                        dataRowSecond = dataRowSecond.Replace("{BATCH_NO}", "");
                    }

                    // Formats with the current culture, unlike the date stamp above.
                    timeStr = time.ToString(ReportConstants.TIME_STAMP_FORMAT);
                    dataRowSecond = dataRowSecond.Replace("{TIME}", timeStr);
                    string[] dataRowsColumnSplit = dataRowSecond.Split(new string[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);
                    string strDataColumns = dataRowsColumnSplit[1];
                    string dataColumnChannels = CreateDataReportDataColumnChannel(strDataColumns, recNo);

                    StrDataRows = StrDataRows + dateRow + dataRowsColumnSplit[0] + dataColumnChannels + dataRowsColumnSplit[2];
                }

                // data_rows is null if BatchDataTable is empty, so this line throws then.
                strPerDayTemplate = StrDataReportSection + StrDataRows + data_rows[2];
            }
            return strPerDayTemplate;
        }

        /// <summary>
        /// One header cell per channel: name, tag and unit on separate lines. The "Time" entry is
        /// stored but never emitted.
        /// </summary>
        string CreateDataReportHeaderColumnChannel(string strHeaderColumnChannelTemplate)
        {
            int colCount = BatchDataTable.Columns.Count;
            string strNewHeaderTemplate = "";
            string[] columnHeader = new string[colCount];

            columnHeader[0] = "Time";

            for (int i = 1; i < colCount; ++i)
            {
                // ChannelDataTable is laid out by rows, one per attribute, with channel i in
                // column i - 1.
                columnHeader[i] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][i - 1].ToString() + "<br>" +
                          ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][i - 1].ToString() + "<br>" +
                          ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][i - 1].ToString();

                strNewHeaderTemplate = strNewHeaderTemplate + strHeaderColumnChannelTemplate.Replace("{DEVICE_NAME}", columnHeader[i]);
            }

            return strNewHeaderTemplate;
        }

        /// <summary>
        /// Builds rows without date, quality or batch; Generate does not call it.
        /// </summary>
        string CreateDataReportRows(string strDataRowTemplate)
        {
            string strNewDataRows = "";
            for (int recNo = 0; recNo < BatchDataTable.Rows.Count; recNo++)
            {
                string strDataTemplate = strDataRowTemplate;
                DateTime time = DateTime.ParseExact(BatchDataTable.Rows[recNo][0].ToString(),
                                      ReportConstants.DATE_TIME_FORMAT,
                                      System.Globalization.CultureInfo.InvariantCulture);

                string timeString = time.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                // Assumes the format has exactly one space between date and time; the part after
                // it is taken as the time.
                string[] dateAndTimeSec = timeString.Split(new[] { ' ' });
                strDataTemplate = strDataTemplate.Replace("{TIME}", dateAndTimeSec[1]);

                string[] dataRowsColumnSplit = strDataTemplate.Split(new string[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);

                string strDataColumns = dataRowsColumnSplit[1];

                string dataColumnChannels = CreateDataReportDataColumnChannel(strDataColumns, recNo);

                strNewDataRows = strNewDataRows + dataRowsColumnSplit[0] + dataColumnChannels + dataRowsColumnSplit[2];
            }

            return strNewDataRows;
        }

        string CreateDataReportDataColumnChannel(string strDataColumnChannelTemplate, int irecNo)
        {
            int colCount = BatchDataTable.Columns.Count;
            string strNewDataTemplate = "";

            for (int i = 1; i < colCount; i++)
            {
                // Values must parse as numbers in the current culture; "UNDER" or "OVER" would
                // throw here, since this class does not blank them.
                double value = Double.Parse(BatchDataTable.Rows[irecNo][i].ToString());
                // GetPrecision is used as a composite format string, e.g. "{0:0.00}" turns 3.14159
                // into "3.14".
                string roundDataV2 = string.Format(this.ReportInputs.GetPrecision, value);
                strNewDataTemplate = strNewDataTemplate +
                                     strDataColumnChannelTemplate.Replace("{DATA_VALUE}", roundDataV2);


            }

            return strNewDataTemplate;
        }
    }
}
