/*
 * Builds a PDF page of per-channel interval statistics from batch data and then picks out the
 * channels holding the lowest minimum, highest maximum, lowest average and highest average. The
 * margin setup runs first and, for a combined report, writes the report title straight into the
 * document. Generate then fills a per-channel statistics table, scans the computed statistics for
 * the four extremes and builds a five-column summary table from them. Each statistics entry is
 * read at the same position as a ChannelDataTable column, so both must list the channels in the
 * same order. What reaches the document depends on IsCombineReport.
 */
using System;
using System.Globalization;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// PDF layout of the interval calculations report; only the Document-based Generate is
    /// supported.
    /// </summary>
    class IntervalCalculationsReport_PDF_Format_3 : IntervalCalculationsReport
    {

        /// <summary>
        /// Turns the stored margin factors into points by multiplying them with the page size, e.g.
        /// a factor of 0.05 on a 600-point-wide page gives 30 points; it must run before content is
        /// added so the margins apply to the pages being written.
        /// </summary>
        private void SetMargins(Document document)
        {
            float pageWidth = document.PageSize.Width;
            float pageHeight = document.PageSize.Height;
            // Document.SetMargins takes left, right, top, bottom, so the same right-margin entry
            // sets both side margins here.
            document.SetMargins(pageWidth * this.Margins[ReportConstants.RIGHT_MARGIN_INDEX],
                pageWidth * this.Margins[ReportConstants.RIGHT_MARGIN_INDEX],
                pageHeight * this.Margins[ReportConstants.TOP_MARGIN_INDEX],
                pageHeight * this.Margins[ReportConstants.BOTTOM_MARGIN_INDEX]);
            // In a combined report the report name is added directly to the document, between two
            // blank lines, rather than into the chapter built later.
            if (this.ReportInputs.IsCombineReport)
            {
                document.Add(new Paragraph("\n"));
                Paragraph ReportNameTitle = new Paragraph(this.ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                ReportNameTitle.SetAlignment("CENTER");
                document.Add(ReportNameTitle);
                document.Add(new Paragraph("\n"));
            }

        }
        /// <summary>
        /// Writes the report into the given document; any exception is logged and swallowed, so
        /// content added before the failure (such as the combined-report title) stays in the
        /// document.
        /// </summary>
        override internal void Generate(Document document)
        {
            try
            {


                ReportLogger.Write("IntervalCalculationsReport_PDF_Format_3 @ Generate() ------------------------ ");

                SetMargins(document);

                // The chapter has an empty title and numbering depth 0, so no chapter heading or
                // number is printed; it only groups the section.
                Chapter chapter = new Chapter("", 1);
                chapter.NumberDepth = 0;
                
                Section section1 = chapter.AddSection("", 0);
         
                // One column per ChannelStatisticsParameter value plus a leading "Channel" column,
                // so adding an enum member widens the table automatically.
                int noOfColumns_Format1 = Enum.GetValues(typeof(ReportConstants.ChannelStatisticsParameter)).Length + 1; ;

                int totalChannels = this.SelectedChannels.Length + 1;               
                PdfPTable datatable_Format1 = new PdfPTable(noOfColumns_Format1);
                // Width is a percentage of the space between the margins.
                datatable_Format1.WidthPercentage = 65;
                datatable_Format1.HorizontalAlignment = Element.ALIGN_CENTER;
                datatable_Format1.SpacingBefore = 3f;

          
                String[] header_Format1 = new String[noOfColumns_Format1];
                     
                int colIndex1 = 0;
                header_Format1[colIndex1++] = "Channel"; 
                
                // Header labels follow enum declaration order, the same order used when the data
                // cells are written below, which keeps each value under its label.
                foreach (ReportConstants.ChannelStatisticsParameter parameter in Enum.GetValues(typeof(ReportConstants.ChannelStatisticsParameter)))
                {
                    header_Format1[colIndex1++] = ReportConstants.getChannelStatisticsLabel(parameter);
                }
                ReportFormat.createTableHeaders(datatable_Format1, header_Format1);

                BatchChannelStatistics RawChannelBatchStatisticsObj = null;
                // Combined interval-calculation reports take statistics from the batch alarm
                // table, other reports from the plain batch table; both use the same alarm table
                // and channel selection.
                if (this.ReportInputs.IsCombineIntervalCalReport)
                {
                    RawChannelBatchStatisticsObj = new BatchChannelStatistics(this.BatchAlarmDataTable,
                    this.AlarmDataTable, this.SelectedChannels);
                }
                else
                {
                    RawChannelBatchStatisticsObj = new BatchChannelStatistics(this.BatchDataTable,
                   this.AlarmDataTable, this.SelectedChannels);
                }
                ChannelStatistics[] RawChannelStatisticsData = RawChannelBatchStatisticsObj.getFullBatchChannelStatistics();



                // Tracks the last device written so a shaded device row is inserted only when the
                // device changes between neighbouring columns, e.g. devices A, A, B, A yield
                // device rows A, B, A.
                string Prev = ""; 
                // Each ChannelDataTable column is one channel; its rows hold the device, name,
                // number and tag at the ReportConstants row indexes.
                for (int Index = 0; Index < ChannelDataTable.Columns.Count; ++Index)
                {
                    //Adding new Device Details
                    String DeviceName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][Index].ToString();
                    if (DeviceName != Prev)
                    {

                        ReportFormat.createCell(datatable_Format1, DeviceName, true, ReportConstants.DATA_TABLE_TEXT_FONT, BaseColor.LightGray,
           0, 1, Element.ALIGN_MIDDLE, ReportConstants.REPORT_TABLE_LEADING, 3f, 6);
                        Prev = DeviceName;
                    }
                    // Raw Data 

                    String ChannelName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][Index].ToString();
                    ReportFormat.createCell(datatable_Format1, ChannelName, false,
                ReportConstants.DATA_TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, ReportConstants.REPORT_TABLE_LEADING, 1f);


                    foreach (ReportConstants.ChannelStatisticsParameter parameter1 in Enum.GetValues(typeof(ReportConstants.ChannelStatisticsParameter)))
                    {
                        string val1 = "";
                        // Time parameters hold DateTime ticks as a number, so they are cast to
                        // long and formatted with the invariant culture to keep the date layout
                        // independent of the machine locale.
                        if ((parameter1 == ReportConstants.ChannelStatisticsParameter.MINIMUM_VALUE_TIME) ||
                            (parameter1 == ReportConstants.ChannelStatisticsParameter.MAXIMUM_VALUE_TIME))
                            val1 = new DateTime((long)RawChannelStatisticsData[Index].getParameterValue(parameter1)).ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                        else
                        {
                            // Default precision comes from the report inputs' format string.
                            val1 = string.Format(this.ReportInputs.GetPrecision, RawChannelStatisticsData[Index].getParameterValue(parameter1));
                            // When the alarm table has a fourth row, that row's cell for this
                            // channel is parsed as an integer precision and overrides the default;
                            // a non-integer cell throws and ends the whole report through the
                            // catch below.
                            if (this.AlarmDataTable.Rows.Count > 3) //Conditional Precision for raw stats
                                val1 = string.Format(ReportConstants.GetPrecision(int.Parse(this.AlarmDataTable.Rows[3][Index].ToString())),
                                    RawChannelStatisticsData[Index].getParameterValue(parameter1));
                        }


                        ReportFormat.createCell(datatable_Format1, val1, false,
                         ReportConstants.DATA_TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, ReportConstants.REPORT_TABLE_LEADING, 1f);
                    }

                }

                // Blank paragraph adds vertical space above the table.
                section1.Add(new Paragraph(" "));




                section1.Add(datatable_Format1);
                // Keeps a reference to the per-channel table because datatable_Format1 is
                // reassigned to the summary table below.
                PdfPTable statisticsTable = datatable_Format1;

                // The scan is seeded from the first channel, so an empty statistics array throws
                // here and the report is abandoned through the catch.
                double sumMin = RawChannelStatisticsData[0].getMinVal();
                double sumMax = RawChannelStatisticsData[0].getMaxVal();
                double avgMin = RawChannelStatisticsData[0].getAverage();
                double avgMax = RawChannelStatisticsData[0].getAverage();

                int sumMin_Index = 0;
                int sumMax_Index = 0;
                int avgMin_Index = 0;
                int avgMax_Index = 0;

                // Strict comparisons keep the earliest channel on ties, e.g. minima 5, 3, 3 select
                // index 1 for the summary minimum.
                for (int Index = 1; Index < RawChannelStatisticsData.Length; ++Index)
                {

                    if (RawChannelStatisticsData[Index].getMinVal() < sumMin)
                    {
                        sumMin = RawChannelStatisticsData[Index].getMinVal(); sumMin_Index = Index;
                    }

                    if (RawChannelStatisticsData[Index].getMaxVal() > sumMax)
                    {
                        sumMax = RawChannelStatisticsData[Index].getMaxVal(); sumMax_Index = Index;
                    }

                    if (RawChannelStatisticsData[Index].getAverage() < avgMin)
                    {
                        avgMin = RawChannelStatisticsData[Index].getAverage(); avgMin_Index = Index;
                    }


                    if (RawChannelStatisticsData[Index].getAverage() > avgMax)
                    {
                        avgMax = RawChannelStatisticsData[Index].getAverage(); avgMax_Index = Index;
                    }
                }





                // Summary table: a label column plus one column each for summary min, summary max,
                // average min and average max.
                noOfColumns_Format1 = 5;
                totalChannels = 5;
                datatable_Format1 = new PdfPTable(noOfColumns_Format1);
                datatable_Format1.WidthPercentage = 75;
                datatable_Format1.HorizontalAlignment = Element.ALIGN_CENTER;
                datatable_Format1.SpacingBefore = 3f;





                // These channel numbers and the statistics-derived channel indexes below are used
                // only for console output; int.Parse throws if the channel number row is not an
                // integer.
                int sumMin_CIndex = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][sumMin_Index].ToString());
                int sumMax_CIndex = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][sumMax_Index].ToString());
                int avgMin_CIndex = RawChannelStatisticsData[avgMin_Index].getChannelIndex();
                int avgMax_CIndex = RawChannelStatisticsData[avgMax_Index].getChannelIndex();

                header_Format1 = new String[noOfColumns_Format1];
                // Header for the label column.
                header_Format1[0] = ".";
                header_Format1[1] = "Summary Min";
                header_Format1[2] = "Summary Max";
                header_Format1[3] = "Average Min";
                header_Format1[4] = "Average Max";
                ReportFormat.createTableHeaders(datatable_Format1, header_Format1);


                // Each row starts with a header-font label cell followed by four cells in the same
                // order as the column headers.
                ReportFormat.createCell(datatable_Format1, "Device Name", false,
             ReportConstants.TABLE_HEADER_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);

                // Device names are read from the column matching each extreme's statistics index.
                ReportFormat.createCell(datatable_Format1, ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][sumMin_Index].ToString(), false,
                                   ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                ReportFormat.createCell(datatable_Format1, ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][sumMax_Index].ToString(), false,
                      ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                ReportFormat.createCell(datatable_Format1, ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][avgMin_Index].ToString(), false,
                   ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                ReportFormat.createCell(datatable_Format1, ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][avgMax_Index].ToString(), false,
                    ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);


                ReportFormat.createCell(datatable_Format1, "Channel No.", false,
                    ReportConstants.TABLE_HEADER_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                // Channel numbers are prefixed with "Ch " for display.
                ReportFormat.createCell(datatable_Format1, "Ch " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][sumMin_Index].ToString(), false,
                    ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                ReportFormat.createCell(datatable_Format1, "Ch " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][sumMax_Index].ToString(), false,
                    ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                ReportFormat.createCell(datatable_Format1, "Ch " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][avgMin_Index].ToString(), false,
                    ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                ReportFormat.createCell(datatable_Format1, "Ch " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][avgMax_Index].ToString(), false,
                    ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);

                ReportFormat.createCell(datatable_Format1, "Channel Tag", false,
                    ReportConstants.TABLE_HEADER_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                ReportFormat.createCell(datatable_Format1, ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][sumMin_Index].ToString(), false,
                    ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                ReportFormat.createCell(datatable_Format1, ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][sumMax_Index].ToString(), false,
                    ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                ReportFormat.createCell(datatable_Format1, ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][avgMin_Index].ToString(), false,
                    ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                ReportFormat.createCell(datatable_Format1, ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][avgMax_Index].ToString(), false,
                    ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);

                // Value row uses the same per-channel precision override as the per-channel table
                // when the alarm table has a fourth row.
                ReportFormat.createCell(datatable_Format1, "Value", false,
                    ReportConstants.TABLE_HEADER_FONT, null, 0.0f, 1, Element.ALIGN_UNDEFINED, 8f, 1f);


                if (this.AlarmDataTable.Rows.Count > 3)
                {
                    // Each value cell uses the precision of the channel that holds that extreme,
                    // not a single shared precision.
                    ReportFormat.createCell(datatable_Format1,string.Format(ReportConstants.GetPrecision(int.Parse(this.AlarmDataTable.Rows[3][sumMin_Index].ToString())), RawChannelStatisticsData[sumMin_Index].getMinVal()) , false,
                                ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                    ReportFormat.createCell(datatable_Format1, string.Format(ReportConstants.GetPrecision(int.Parse(this.AlarmDataTable.Rows[3][sumMax_Index].ToString())), RawChannelStatisticsData[sumMax_Index].getMaxVal()), false,
                                        ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                    ReportFormat.createCell(datatable_Format1, string.Format(ReportConstants.GetPrecision(int.Parse(this.AlarmDataTable.Rows[3][avgMin_Index].ToString())), RawChannelStatisticsData[avgMin_Index].getAverage()), false,
                        ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                    ReportFormat.createCell(datatable_Format1, string.Format(ReportConstants.GetPrecision(int.Parse(this.AlarmDataTable.Rows[3][avgMax_Index].ToString())), RawChannelStatisticsData[avgMax_Index].getAverage()), false,
                        ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                }
                else
                {
                    // Without the fourth alarm-table row all four values share the report's
                    // default precision.
                    ReportFormat.createCell(datatable_Format1, string.Format(this.ReportInputs.GetPrecision, RawChannelStatisticsData[sumMin_Index].getMinVal()), false,
                                ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                    ReportFormat.createCell(datatable_Format1, string.Format(this.ReportInputs.GetPrecision, RawChannelStatisticsData[sumMax_Index].getMaxVal()), false,
                                ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                    ReportFormat.createCell(datatable_Format1, string.Format(this.ReportInputs.GetPrecision, RawChannelStatisticsData[avgMin_Index].getAverage()), false,
                        ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                    ReportFormat.createCell(datatable_Format1, string.Format(this.ReportInputs.GetPrecision, RawChannelStatisticsData[avgMax_Index].getAverage()), false,
                        ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                }
                


                // Time row: only the minimum and maximum have a moment of occurrence.
                ReportFormat.createCell(datatable_Format1, "Time", false,
                    ReportConstants.TABLE_HEADER_FONT, null, 0.0f, 1, Element.ALIGN_UNDEFINED, 8f, 1f);

                // Stored ticks are converted to DateTime and formatted with the invariant culture,
                // as in the per-channel table.
                ReportFormat.createCell(datatable_Format1, new DateTime(RawChannelStatisticsData[sumMin_Index].getMinValueTime()).ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture), false,
                 ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                ReportFormat.createCell(datatable_Format1, new DateTime(RawChannelStatisticsData[sumMax_Index].getMaxValueTime()).ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture), false,
                    ReportConstants.TABLE_TEXT_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                // Averages have no single time, so both average columns show "--".
                ReportFormat.createCell(datatable_Format1, "--", false,
           ReportConstants.TABLE_HEADER_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                ReportFormat.createCell(datatable_Format1, "--", false,
            ReportConstants.TABLE_HEADER_FONT, null, 0.0f, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                  // Writes the four selected channel values and the statistics count to standard
                  // output.
                  Console.Out.WriteLine("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");
                  Console.Out.WriteLine(sumMin_CIndex);
                  Console.Out.WriteLine(sumMax_CIndex);
                  Console.Out.WriteLine(avgMin_CIndex);
                  Console.Out.WriteLine(avgMax_CIndex);                   
                 Console.Out.WriteLine(RawChannelStatisticsData.Length);
        

                // A combined report adds only the per-channel table directly to the document; the
                // summary table and the chapter are not added.
                if (this.ReportInputs.IsCombineReport)
                {
                    document.Add(statisticsTable);
                }
                else
                {
                    // Otherwise the summary table follows the per-channel table in the section,
                    // and the chapter is added last, so a failure before this point leaves neither
                    // table in the document.
                    section1.Add(datatable_Format1);
                    document.Add(chapter);
                }


            }
            catch (Exception ex)
            {
                // Logs the full exception text, including the stack trace, and continues without
                // rethrowing.
                ReportLogger.Write("IntervalCalculationsReport_PDF_Format_3 @ Generate() Exception : " + ex.ToString());
            }
        }


        /// <summary>
        /// The string-returning form is not implemented for this format; callers must use the
        /// Document overload.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
