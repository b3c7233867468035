/*
 * Builds the PDF body of an interval-calculations report. The body is a per-channel statistics
 * table followed by a summary table of extreme values across all channels. Generate sets the
 * margins, asks BatchChannelStatistics for one ChannelStatistics per selected channel, and writes
 * one row per channel column of ChannelDataTable. It then scans those statistics for the lowest
 * minimum, highest maximum, lowest average and highest average, and lays out the channels that
 * hold them. Where the tables go depends on ReportInputs.IsCombineReport: either straight into the
 * shared document, or inside a chapter that is added once at the end.
 */
using System;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Globalization;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Capable of generating iTextSharp.text-Document for Interval Calculations Reports.
    /// </summary>
    class IntervalCalculationsReport_PDF_Format_1 : IntervalCalculationsReport
    {
        /// <summary>
        /// Margins holds fractions of the page size: a value of 0.05 on a 600-point-wide page gives
        /// a 30-point margin. For a combined report it also writes ReportName as a centred title
        /// between blank lines, so it has to run before any table is added.
        /// </summary>
        private void SetMargins(iTextSharp.text.Document document)
        {
            float pageWidth = document.PageSize.Width;
            float pageHeight = document.PageSize.Height;
            document.SetMargins(
                pageWidth * Margins[ReportConstants.RIGHT_MARGIN_INDEX],
                pageWidth * Margins[ReportConstants.RIGHT_MARGIN_INDEX],
                pageHeight * Margins[ReportConstants.TOP_MARGIN_INDEX],
                pageHeight * Margins[ReportConstants.BOTTOM_MARGIN_INDEX]);

            if (ReportInputs.IsCombineReport)
            {
                document.Add(new Paragraph("\n"));
                Paragraph para_ChannelNames = new Paragraph(ReportName, ReportConstants.TITLE_PAGE_TOPIC_FONT);
                para_ChannelNames.SetAlignment("CENTER");
                document.Add(para_ChannelNames);
                document.Add(new Paragraph("\n"));
            }
        }

        /// <summary>
        /// Any exception is caught and logged, not rethrown, so whatever was already added to the
        /// document (such as the combined-report title) stays in it.
        /// </summary>
        internal override void Generate(Document document)
        {
            try
            {
                ReportLogger.Write("IntervalCalculationsReport_PDF_Format_1 @ Generate() ------------------------ ");

                SetMargins(document);

                // An empty title with NumberDepth 0 means the chapter adds no numbered heading of
                // its own; it serves only as a container for the section.
                iTextSharp.text.Chapter chapter = new iTextSharp.text.Chapter("", 1);
                chapter.NumberDepth = 0;
                Section section = chapter.AddSection("", 0);

                // There is one column per statistics parameter, plus a leading "Channel" column.
                // The header labels and the row cells below both iterate the enum in the same
                // order, which keeps each value under its label.
                int NumberOfColumns = Enum.GetValues(typeof(ReportConstants.ChannelStatisticsParameter)).Length + 1;
                int NumberOfRows = SelectedChannels.Length + 1;
                PdfPTable table = new PdfPTable(NumberOfColumns);
                table.WidthPercentage = 65;
                table.HorizontalAlignment = Element.ALIGN_CENTER;
                table.SpacingBefore = 3;

                string[] strArr = new string[NumberOfColumns];
                int ch = 0;
                strArr[ch++] = "Channel";
                foreach (ReportConstants.ChannelStatisticsParameter param in Enum.GetValues(typeof(ReportConstants.ChannelStatisticsParameter)))
                {
                    strArr[ch++] = ReportConstants.getChannelStatisticsLabel(param);
                }
                ReportFormat.createTableHeaders(table, strArr);


                // This produces the statistics array that the row loop and the summary scan both
                // index by channel position.
                BatchChannelStatistics BatchStats = new BatchChannelStatistics(BatchDataTable, AlarmDataTable, SelectedChannels);
                ChannelStatistics[] ChannelStatsArray = BatchStats.getFullBatchChannelStatistics();


                // ChannelDataTable stores one column per channel, with attribute rows (name,
                // number, tag) picked by the CHANNELDATATABLE_* indexes. The loop relies on column
                // i describing the same channel as ChannelStatsArray[i].
                for (int i = 0; i < ChannelDataTable.Columns.Count; i++)
                {
                    string ChannelName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][i].ToString();
                    ReportFormat.createCell(table, ChannelName, false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, ReportConstants.REPORT_TABLE_LEADING);

                    foreach (ReportConstants.ChannelStatisticsParameter param in Enum.GetValues(typeof(ReportConstants.ChannelStatisticsParameter)))
                    {
                        string MinVal = "";
                        // The two time parameters come back as numbers holding DateTime ticks, so
                        // they are cast to long and printed with the fixed date format. Every
                        // other value uses the precision format string from ReportInputs.
                        if ((param == ReportConstants.ChannelStatisticsParameter.MINIMUM_VALUE_TIME) ||
                            (param == ReportConstants.ChannelStatisticsParameter.MAXIMUM_VALUE_TIME))
                            MinVal = new DateTime((long)ChannelStatsArray[i].getParameterValue(param)).ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                        else
                            MinVal = String.Format(ReportInputs.GetPrecision, ChannelStatsArray[i].getParameterValue(param));
                        ReportFormat.createCell(table, MinVal, false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, ReportConstants.REPORT_TABLE_LEADING);
                    }
                }

                section.Add(new Paragraph(" "));
                section.Add(table);

                #region // Summary Of All Channels
                // The scan is seeded from channel 0. If the array is empty, this indexing throws
                // and control goes to the catch, so no table reaches the document.
                double MinVal_SummaryOfAllChannels = ChannelStatsArray[0].getMinVal();
                double MaxVal_SummaryOfAllChannels = ChannelStatsArray[0].getMaxVal();
                double MeanVal_MinVal = ChannelStatsArray[0].getAverage();
                double MeanVal_MaxVal = ChannelStatsArray[0].getAverage();
                int Min_of_All_Channels_INDEX = 0, Max_of_All_Channels_INDEX = 0, SumMean_of_All_Channels_INDEX = 0, MaxMean_of_All_Channels_INDEX = 0;

                // The comparisons are strict, so on a tie the earliest channel keeps the slot.
                // Example: averages 5, 3, 7 give MeanVal_MinVal 3 at index 1 and MeanVal_MaxVal 7
                // at index 2.
                for (int i = 1; i < ChannelStatsArray.Length; i++)
                {
                    if (ChannelStatsArray[i].getMinVal() < MinVal_SummaryOfAllChannels)
                    {
                        MinVal_SummaryOfAllChannels = ChannelStatsArray[i].getMinVal();
                        Min_of_All_Channels_INDEX = i;
                    }
                    if (ChannelStatsArray[i].getMaxVal() > MaxVal_SummaryOfAllChannels)
                    {
                        MaxVal_SummaryOfAllChannels = ChannelStatsArray[i].getMaxVal();
                        Max_of_All_Channels_INDEX = i;
                    }
                    if (ChannelStatsArray[i].getAverage() < MeanVal_MinVal)
                    {
                        MeanVal_MinVal = ChannelStatsArray[i].getAverage();
                        SumMean_of_All_Channels_INDEX = i;
                    }
                    if (ChannelStatsArray[i].getAverage() > MeanVal_MaxVal)
                    {
                        MeanVal_MaxVal = ChannelStatsArray[i].getAverage();
                        MaxMean_of_All_Channels_INDEX = i;
                    }
                }

                NumberOfRows = 5;
                NumberOfColumns = 5;

                PdfPTable SummaryTable = new PdfPTable(NumberOfColumns);
                SummaryTable.WidthPercentage = 75;
                SummaryTable.HorizontalAlignment = Element.ALIGN_CENTER;
                SummaryTable.SpacingBefore = 3;

                // These four channel numbers are used only in the console output below, not in the
                // tables.
                int tempMinChannelNo = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][Min_of_All_Channels_INDEX].ToString());
                int tempMaxChannelNo = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][Max_of_All_Channels_INDEX].ToString());
                int tempMinOfMeanChannelNo = ChannelStatsArray[SumMean_of_All_Channels_INDEX].getChannelIndex();
                int tempMaxOfMeanChannelNo = ChannelStatsArray[MaxMean_of_All_Channels_INDEX].getChannelIndex();

                // The summary table has five columns: a row-label column, then the lowest minimum,
                // highest maximum, lowest average and highest average.
                strArr = new string[NumberOfColumns];
                strArr[0] = ".";
                strArr[1] = "Summary Min";
                strArr[2] = "Summary Max";
                strArr[3] = "Average Min";
                strArr[4] = "Average Max";

                ReportFormat.createTableHeaders(SummaryTable, strArr);

                // Each group of five cells that follows fills one row: a label, then the four
                // chosen channels in header order. Changing the order of these calls moves values
                // under the wrong headers.
                ReportFormat.createCell(SummaryTable, "Channel No.", false, ReportConstants.TABLE_HEADER_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                ReportFormat.createCell(SummaryTable, "Ch " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][Min_of_All_Channels_INDEX].ToString(), false, ReportConstants.TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                ReportFormat.createCell(SummaryTable, "Ch " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][Max_of_All_Channels_INDEX].ToString(), false, ReportConstants.TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                ReportFormat.createCell(SummaryTable, "Ch " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][SumMean_of_All_Channels_INDEX].ToString(), false, ReportConstants.TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8f, 1f);
                ReportFormat.createCell(SummaryTable, "Ch " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][MaxMean_of_All_Channels_INDEX].ToString(), false, ReportConstants.TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8f, 1f);

                ReportFormat.createCell(SummaryTable, "Channel Tag", false, ReportConstants.TABLE_HEADER_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8f);
                ReportFormat.createCell(SummaryTable, ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][Min_of_All_Channels_INDEX].ToString(), false, ReportConstants.TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8f);
                ReportFormat.createCell(SummaryTable, ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][Max_of_All_Channels_INDEX].ToString(), false, ReportConstants.TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8f);
                ReportFormat.createCell(SummaryTable, ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][SumMean_of_All_Channels_INDEX].ToString(), false, ReportConstants.TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8f);
                ReportFormat.createCell(SummaryTable, ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][MaxMean_of_All_Channels_INDEX].ToString(), false, ReportConstants.TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8f);

                ReportFormat.createCell(SummaryTable, "Value", false, ReportConstants.TABLE_HEADER_FONT, null, 0, 1, -1, 8f);
                ReportFormat.createCell(SummaryTable, String.Format(ReportInputs.GetPrecision, ChannelStatsArray[Min_of_All_Channels_INDEX].getMinVal()), false, ReportConstants.TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8f);
                ReportFormat.createCell(SummaryTable, String.Format(ReportInputs.GetPrecision, ChannelStatsArray[Max_of_All_Channels_INDEX].getMaxVal()), false, ReportConstants.TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8f);
                ReportFormat.createCell(SummaryTable, String.Format(ReportInputs.GetPrecision, ChannelStatsArray[SumMean_of_All_Channels_INDEX].getAverage()), false, ReportConstants.TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8f);
                ReportFormat.createCell(SummaryTable, String.Format(ReportInputs.GetPrecision, ChannelStatsArray[MaxMean_of_All_Channels_INDEX].getAverage()), false, ReportConstants.TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8f);

                // Only the minimum and maximum carry a time of occurrence, so the two average
                // columns get "--".
                ReportFormat.createCell(SummaryTable, "Time", false, ReportConstants.TABLE_HEADER_FONT, null, 0, 1, -1, 8f);
                ReportFormat.createCell(SummaryTable, new DateTime(ChannelStatsArray[Min_of_All_Channels_INDEX].getMinValueTime()).ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture), false, ReportConstants.TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8f);
                ReportFormat.createCell(SummaryTable, new DateTime(ChannelStatsArray[Max_of_All_Channels_INDEX].getMaxValueTime()).ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture), false, ReportConstants.TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8f);
                ReportFormat.createCell(SummaryTable, "--", false, ReportConstants.TABLE_HEADER_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8f);
                ReportFormat.createCell(SummaryTable, "--", false, ReportConstants.TABLE_HEADER_FONT, null, 0, 1, Element.ALIGN_MIDDLE, 8f);
                #endregion
                
                Console.Out.WriteLine("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");
                Console.Out.WriteLine(tempMinChannelNo);
                Console.Out.WriteLine(tempMaxChannelNo);
                Console.Out.WriteLine(tempMinOfMeanChannelNo);
                Console.Out.WriteLine(tempMaxOfMeanChannelNo);
                Console.Out.WriteLine(ChannelStatsArray.Length);

                // In a combined report the statistics and summary tables are added straight to the
                // document, without a chapter or page break. Otherwise the summary joins the section
                // and the whole chapter is added once, at the end.
                if (ReportInputs.IsCombineReport)
                {
                    document.Add(new Paragraph(" "));
                    document.Add(table);
                    document.Add(SummaryTable);
                }
                else {
                    section.Add(SummaryTable);
                    document.Add(chapter);
                }
            }
            catch (Exception e)
            {
                ReportLogger.Write("IntervalCalculationsReport_PDF_Format_1 @ Generate() Exception : " + e.ToString());
            }
        }

        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
