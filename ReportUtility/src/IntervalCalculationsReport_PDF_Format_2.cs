/*
 * Builds a PDF table of per-channel interval statistics, grouped by device. Before any statistics
 * are computed, the "UNDER" and "OVER" markers in the batch data are replaced with NaN.
 * BatchChannelStatistics then yields one ChannelStatistics per selected channel. Each channel
 * column of ChannelDataTable becomes a row, and a grey device row is inserted wherever the device
 * changes. The table goes either straight into the shared document (combined report) or into a
 * chapter that is then added.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Data;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Globalization;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Capable of generating iTextSharp.text-Document for Interval Calculations Reports.
    /// </summary>
    class IntervalCalculationsReport_PDF_Format_2 : IntervalCalculationsReport
    {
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

        internal override void Generate(Document document)
        {
            try
            {
                ReportLogger.Write("IntervalCalculationsReport_PDF_Format_2 @ Generate() ------------------------ ");

                SetMargins(document);


                // dt refers to the same table as BatchDataTable, so the NaN replacement changes
                // the shared table for any later user. It has to happen before the statistics are
                // computed, so that the markers are not read as values.
                System.Data.DataTable dt = BatchDataTable;
                foreach (System.Data.DataColumn col in dt.Columns)
                {
                    // Each cell is read as a string, and the matching rows are collected into a
                    // list before any of them is changed.
                    var rows = dt.AsEnumerable().Where(x => x.Field<string>(col.ColumnName) == "UNDER" || x.Field<string>(col.ColumnName) == "OVER").ToList();
                    for (int p = 0; p < rows.Count; p++) rows[p][col] = Double.NaN;
                    // Commits the replaced values, so these rows are no longer marked as modified.
                    dt.AcceptChanges();
                }
                
                iTextSharp.text.Chapter chapter = new iTextSharp.text.Chapter("", 1);
                chapter.NumberDepth = 0;
                Section section = chapter.AddSection("", 0);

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


                BatchChannelStatistics BatchStats = new BatchChannelStatistics(dt, AlarmDataTable, SelectedChannels);
                ChannelStatistics[] ChannelStatsArray = BatchStats.getFullBatchChannelStatistics();

                // prev holds the device of the previous channel column. A device row is emitted
                // only when the device differs from it, so channels of one device share a single
                // device row only when their columns are adjacent. A device that appears again
                // later gets a second device row.
                string prev = "";
                for (int i = 0; i < ChannelDataTable.Columns.Count; i++)
                {
                    string device = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][i].ToString();
                    if (device != prev)
                    {
                        ReportFormat.createCell(table, device, true, ReportConstants.DATA_TABLE_HEADER_FONT, iTextSharp.text.BaseColor.LightGray, 0, 1, Element.ALIGN_MIDDLE, ReportConstants.REPORT_TABLE_LEADING, 3f, 6);
                        prev = device;
                    }
                    string ChannelName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][i].ToString();
                    ReportFormat.createCell(table, ChannelName, false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, ReportConstants.REPORT_TABLE_LEADING, 1f);

                    // Follows the same enum order as the header labels. Time parameters are
                    // DateTime ticks cast to long, and all other values use the precision format
                    // from ReportInputs.
                    foreach (ReportConstants.ChannelStatisticsParameter param in Enum.GetValues(typeof(ReportConstants.ChannelStatisticsParameter)))
                    {
                        string MinVal = "";
                        if ((param == ReportConstants.ChannelStatisticsParameter.MINIMUM_VALUE_TIME) ||
                            (param == ReportConstants.ChannelStatisticsParameter.MAXIMUM_VALUE_TIME))
                            MinVal = new DateTime((long)ChannelStatsArray[i].getParameterValue(param)).ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                        else
                            MinVal = String.Format(ReportInputs.GetPrecision, ChannelStatsArray[i].getParameterValue(param));
                        ReportFormat.createCell(table, MinVal, false, ReportConstants.DATA_TABLE_TEXT_FONT, null, 0, 1, Element.ALIGN_MIDDLE, ReportConstants.REPORT_TABLE_LEADING, 1f);
                    }
                }

                // In a combined report the table follows the title written by SetMargins, and the
                // chapter is never added.
                if (ReportInputs.IsCombineReport)
                {
                    document.Add(table);
                }
                else {
                    section.Add(table);
                    document.Add(chapter);
                }
            }
            catch (Exception e)
            {
                ReportLogger.Write("IntervalCalculationsReport_PDF_Format_2 @ Generate() Exception : " + e.ToString());
            }
        }

        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
