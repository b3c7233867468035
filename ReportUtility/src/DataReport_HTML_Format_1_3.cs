/*
 * Renders a batch data report as HTML by cutting a resource template at marker strings and filling
 * the pieces from the base report's tables. Generate keeps the data-report part of the template
 * and fills in the stage caption, report type and column span. It then adds one header cell per
 * channel through CreateDataReportHeaderColumnChannel and one row per BatchDataTable record. A
 * date row goes in at each change of date, and quality and batch number are looked up by matching
 * the timestamp in QualityBatchDataTable. Each row's channel cells come from
 * CreateDataReportDataColumnChannel, which formats the values with the report's precision string.
 */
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

    class DataReport_HTML_Format_1_3 : DataReport
    {
  
        internal override void Generate(Document document)
        {
            //This function is only applicable for PDF reports, not the case for HTML reports.
            throw new NotSupportedException();
        }

        internal override string Generate()
        {
            // An empty template is returned unchanged; every split below expects its markers to be
            // there, since index 1 or 2 of a split with too few markers throws
            // IndexOutOfRangeException.
            string strPerDayTemplate = ReportUtility.Properties.Resources.HtmlReportTemplate_1_3;
            if (strPerDayTemplate != "")
            {
                // Index 1 is the text between the first and second {STAGE} markers, or up to the
                // end if there is only one; everything outside it, and outside the {DATA_REPORT}
                // piece taken next, is left out of the result.
                string[] stageSections = strPerDayTemplate.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);

                string bodySection = stageSections[1];
                string[] dataReportSection = bodySection.Split(new string[] { "{DATA_REPORT}" }, StringSplitOptions.None);
                string StrDataReportSection = dataReportSection[1];

                // A note of "Default" gives no stage caption and the bare report name; any other
                // note gives "Stage : " plus the note, with the report name in brackets.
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

                // Example: a batch table with a time column and three channel columns has 4
                // columns, so the colspan is 6.
                int dataReportColspan = BatchDataTable.Columns.Count + 2;
                string StrNew = StrDataReportSection;
                StrNew = StrNew.Replace("{DATA_REPORT_COLSPAN}", dataReportColspan.ToString());
                StrDataReportSection = StrNew;

                // Piece 0 is the text up to the header cells, piece 1 the template of one channel
                // header cell, and piece 2 the rest, which holds the date-row and data-row
                // templates.
                string[] headerRow = StrDataReportSection.Split(new string[] { "{HEADER_COLUMN_CHANNEL}" }, StringSplitOptions.None);

                string strHeaderCol = headerRow[1]; // Header Column
                string channelHeaderColumns = CreateDataReportHeaderColumnChannel(strHeaderCol);
                StrDataReportSection = headerRow[0] + channelHeaderColumns;

                StrNew = headerRow[2];
                // Kept past the loop because its piece 2 is the text that closes the report after
                // all rows.
                string[] data_rows = null;
                string StrDataRows = "";
                // Starts at null so the first reading always gets a date row.
                DateTime? prevDate = null;

                for (int recNo = 0; recNo < BatchDataTable.Rows.Count; recNo++)
                {
                    // Column 0 must hold the timestamp in DATE_TIME_FORMAT; ParseExact throws a
                    // FormatException on any other text.
                    DateTime time = DateTime.ParseExact(BatchDataTable.Rows[recNo][0].ToString(),
                                          ReportConstants.DATE_TIME_FORMAT,
                                          System.Globalization.CultureInfo.InvariantCulture);

                    string timeStr = time.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);

                    // Pieces: 0 is the date-row template, 1 the data-row template, 2 the tail
                    // written once after all rows.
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

                    // Quality and batch number come from the first QualityBatchDataTable row whose
                    // column 0 text equals this record's timestamp text; later matches are
                    // ignored, and the whole table is scanned again for every record.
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

                    // Unlike the date stamp above, the time is formatted with the current culture,
                    // so its separators follow the machine's settings.
                    timeStr = time.ToString(ReportConstants.TIME_STAMP_FORMAT);
                    dataRowSecond = dataRowSecond.Replace("{TIME}", timeStr);
                    // Piece 1 is the template of one channel cell, repeated once per channel;
                    // pieces 0 and 2 wrap the repeated cells.
                    string[] dataRowsColumnSplit = dataRowSecond.Split(new string[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);
                    string strDataColumns = dataRowsColumnSplit[1];
                    string dataColumnChannels = CreateDataReportDataColumnChannel(strDataColumns, recNo);

                    // Rows are appended in table order, so date rows group readings only if the
                    // table is sorted by time; going back to an earlier date starts another date
                    // row.
                    StrDataRows = StrDataRows + dateRow + dataRowsColumnSplit[0] + dataColumnChannels + dataRowsColumnSplit[2];
                }

                strPerDayTemplate = StrDataReportSection + StrDataRows + data_rows[2];
            }
            return strPerDayTemplate;
        }

        /// <summary>
        /// Builds one header cell per channel: batch column i (from 1) takes its name, tag and unit
        /// from column i-1 of the three ChannelDataTable rows, joined by &lt;br&gt;. The time
        /// column gets no cell from this method.
        /// </summary>
        string CreateDataReportHeaderColumnChannel(string strHeaderColumnChannelTemplate)
        {
            int colCount = BatchDataTable.Columns.Count;
            string strNewHeaderTemplate = "";
            string[] columnHeader = new string[colCount];

            columnHeader[0] = "Time";

            for (int i = 1; i < colCount; ++i)
            {
                columnHeader[i] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][i - 1].ToString() + "<br>" +
                          ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][i - 1].ToString() + "<br>" +
                          ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][i - 1].ToString();

                strNewHeaderTemplate = strNewHeaderTemplate + strHeaderColumnChannelTemplate.Replace("{DEVICE_NAME}", columnHeader[i]);
            }

            return strNewHeaderTemplate;
        }

        /// <summary>
        /// Builds the data rows with no date rows, quality or batch number. The time shown is the
        /// second space-separated piece of the timestamp written in DATE_TIME_FORMAT, so that
        /// format needs a space between date and time.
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
                string[] dateAndTimeSec = timeString.Split(new[] { ' ' });
                strDataTemplate = strDataTemplate.Replace("{TIME}", dateAndTimeSec[1]);

                string[] dataRowsColumnSplit = strDataTemplate.Split(new string[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);

                string strDataColumns = dataRowsColumnSplit[1];

                string dataColumnChannels = CreateDataReportDataColumnChannel(strDataColumns, recNo);

                strNewDataRows = strNewDataRows + dataRowsColumnSplit[0] + dataColumnChannels + dataRowsColumnSplit[2];
            }

            return strNewDataRows;
        }

        /// <summary>
        /// Emits one cell per channel column of record irecNo, skipping the time column. Each value
        /// is read with Double.Parse under the current culture and formatted by string.Format with
        /// GetPrecision as the format string; for instance, a format of "{0:0.0}" would turn 21.46
        /// into "21.5".
        /// </summary>
        string CreateDataReportDataColumnChannel(string strDataColumnChannelTemplate, int irecNo)
        {
            int colCount = BatchDataTable.Columns.Count;
            string strNewDataTemplate = "";

            for (int i = 1; i < colCount; i++)
            {
                double value = Double.Parse(BatchDataTable.Rows[irecNo][i].ToString());
                string roundDataV2 = string.Format(this.ReportInputs.GetPrecision, value);
                strNewDataTemplate = strNewDataTemplate +
                                     strDataColumnChannelTemplate.Replace("{DATA_VALUE}", roundDataV2);


            }

            return strNewDataTemplate;
        }
    }
}
