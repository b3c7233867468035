/*
 * Builds an HTML data report as a string by filling the HtmlReportTemplate_3_3 resource from the
 * inherited BatchDataTable, ChannelDataTable and QualityBatchDataTable. Generate cuts the report
 * section out of the template and fills the title, colspan and date placeholders. It then hands
 * the header-cell and row fragments to CreateDataReportHeaderColumnChannel and
 * CreateDataReportRows, which repeat each fragment once per channel or per record.
 * CreateDataReportRows writes the channel cells through CreateDataReportDataColumnChannel into one
 * shared StringBuilder, and every row also gets Quality and Batch No values that are looked up by
 * its time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using iTextSharp.text;
using System.Drawing.Imaging;
using iTextSharp.text.pdf;
using System.Globalization;
using System.Data;
using ReportUtility.Properties;

namespace com.dalrodor.reportutil
{
    class DataReport_HTML_Format_2_3 : DataReport
    {
        internal override String Generate()
        {
            // An empty template skips all filling and is returned as it is.
            String htmlContent = Resources.HtmlReportTemplate_3_3;
            if (htmlContent != "")
            {

                // Only the text after the first {STAGE} marker (up to a second one, if present) is
                // kept, and the same applies inside it for {DATA_REPORT}. The rest of the template
                // is left out of the output, and a template missing either marker makes the [1]
                // index throw.
                String[] stageArr = htmlContent.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);
                string tempStageHtml = stageArr[1];
                String[] reportArr = tempStageHtml.Split(new string[] { "{DATA_REPORT}" }, StringSplitOptions.None);
                string tempReportHtml = reportArr[1];

                // A stage note of exactly "Default" leaves the stage line empty and shows the bare
                // report name. Any other note shows "Stage : <note>" with the name in brackets.
                if (Stage.Note == "Default")
                {
                    tempReportHtml = tempReportHtml.Replace("{STAGE_NAME}", "");
                    tempReportHtml = tempReportHtml.Replace("{REPORT_TYPE}", ReportName);
                }
                else
                {
                    tempReportHtml = tempReportHtml.Replace("{STAGE_NAME}", "Stage : " + Stage.Note);
                    tempReportHtml = tempReportHtml.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
                }

                // Two more than the table's column count, to cover the Quality and Batch No cells
                // each row gets. For example, a time column plus 3 channels gives 4 + 2 = 6.
                int cols = BatchDataTable.Columns.Count + 2;
                string temp = tempReportHtml;
                temp = temp.Replace("{DATA_REPORT_COLSPAN}", cols.ToString());
                tempReportHtml = temp;
                // Index 0 is the text before the first marker, 1 is the cell fragment repeated per
                // channel, and 2 is the text after the second marker. Any text past a third marker
                // would be dropped.
                String[] headerArr = tempReportHtml.Split(new String[] { "{HEADER_COLUMN_CHANNEL}" }, StringSplitOptions.None);
                String strDataReportHeaderColumnChannel = headerArr[1];
                String strDataReportHeaderColumnChannelFinal = CreateDataReportHeaderColumnChannel(strDataReportHeaderColumnChannel);
                tempReportHtml = headerArr[0] + strDataReportHeaderColumnChannelFinal + headerArr[2];

                int weekday = -1;
                // The date comes from the first record's column 0, so an empty BatchDataTable
                // throws here.
                DateTime dataTableFirstTime = DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                string dataTableTimeStamp = dataTableFirstTime.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);
                string[] dateArr = dataTableTimeStamp.Split(' ');

                temp = tempReportHtml;
                // DayOfWeek runs from 0 to 6, so the test against -1 holds on every call, and
                // {DATE} always gets the first space-separated part of the date stamp.
                if ((int)dataTableFirstTime.DayOfWeek != weekday)
                {
                    weekday = (int)dataTableFirstTime.DayOfWeek;
                    temp = temp.Replace("{DATA_REPORT_COLSPAN}", cols.ToString());
                    temp = temp.Replace("{DATE}", dateArr[0]);
                    tempReportHtml = temp;
                }
                // This uses the same three-part split as the header: the fragment between the two
                // {DATA_ROW} markers becomes the template for every record.
                String[] dataArr = tempReportHtml.Split(new String[] { "{DATA_ROW}" }, StringSplitOptions.None);
                String strDataReportRows = dataArr[1];

                String strDataReportRowsFinal = CreateDataReportRows(strDataReportRows);
                tempReportHtml = dataArr[0] + strDataReportRowsFinal + dataArr[2];
                htmlContent = tempReportHtml;
            }
            return htmlContent;
        }

        /// <summary>
        /// Column 0 (time) gets no cell. BatchDataTable column n takes its device, name, tag and
        /// unit from ChannelDataTable column n-1, joined with &lt;br&gt;. For example, 4 batch
        /// columns give 3 cells built from channel columns 0 to 2.
        /// </summary>
        private String CreateDataReportHeaderColumnChannel(String strHeaderColumnChannelTemplate)
        {
            int noOfHeaderColums = BatchDataTable.Columns.Count;
            String strHeaderColumnChannelsFinal = "";
            String[] strHeaderColumnChannels = new String[noOfHeaderColums];
            strHeaderColumnChannels[0] = "\n Time \n";
            for (int columnNo = 1; columnNo < noOfHeaderColums; columnNo++)
            {
                strHeaderColumnChannels[columnNo] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][columnNo - 1].ToString() + "<br>" +
                                                    ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][columnNo - 1].ToString() + "<br>" +
                                                    ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][columnNo - 1].ToString() + "<br>" +
                                                    ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][columnNo - 1].ToString();
                strHeaderColumnChannelsFinal += strHeaderColumnChannelTemplate.Replace("{DEVICE_NAME}", strHeaderColumnChannels[columnNo]);
            }
            return strHeaderColumnChannelsFinal;
        }

        private String CreateDataReportRows(String strDataRowTemplate)
        {
            StringBuilder objStringBuilder = new StringBuilder();
            for (int recNo = 0; recNo < BatchDataTable.Rows.Count; recNo++)
            {
                String tempData = strDataRowTemplate;
                DateTime RowTime = DateTime.ParseExact(BatchDataTable.Rows[recNo][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                // Reformatting the time and taking the second space-separated piece gives the
                // time-of-day part. If the format has no space, [1] throws.
                String[] timearr = RowTime.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Split(' ');

                // Records are matched by comparing column 0 as strings, so both tables must write
                // times identically. The whole quality table is scanned for each record and only
                // the first match counts, with column 1 as quality and column 2 as batch number.
                // When nothing matches, both cells are left blank.
                List<DataRow> tempBatchDataRow = QualityBatchDataTable.Rows.Cast<DataRow>().Where(a => a[0].ToString() == BatchDataTable.Rows[recNo][0].ToString()).ToList();
                if (tempBatchDataRow.Count > 0)
                {
                    tempData = tempData.Replace("{QUALITY}", tempBatchDataRow[0][1].ToString());
                    tempData = tempData.Replace("{BATCH_NO}", tempBatchDataRow[0][2].ToString());
                }
                else
                {
                    tempData = tempData.Replace("{QUALITY}", "");
                    tempData = tempData.Replace("{BATCH_NO}", "");
                }

                tempData = tempData.Replace("{TIME}", timearr[1]);

                // The fragment between the two {DATA_CHANNEL_COLUMN} markers is expanded straight
                // into the builder, between the row's prefix and suffix.
                String[] tempDataArr = tempData.Split(new string[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);
                objStringBuilder.Append(tempDataArr[0]);
                CreateDataReportDataColumnChannel(tempDataArr[1], recNo, objStringBuilder);
                objStringBuilder.Append(tempDataArr[2]);

            }
            return objStringBuilder.ToString();
        }

        /// <summary>
        /// Appends one cell per channel column, from 1 upward, for record irecNo. double.Parse uses
        /// the current culture, so stored values must use its decimal separator, and a non-numeric
        /// value throws. ReportInputs.GetPrecision serves as the composite format string for every
        /// channel.
        /// </summary>
        private void CreateDataReportDataColumnChannel(String strDataColumnChannelTemplate, int irecNo, StringBuilder objStringBuilder)
        {
            int noOfHeaderColums = BatchDataTable.Columns.Count;
            for (int columnNo = 1; columnNo < noOfHeaderColums; columnNo++)
            {
                double data = double.Parse(BatchDataTable.Rows[irecNo][columnNo].ToString());
                objStringBuilder.Append(strDataColumnChannelTemplate.Replace("{DATA_VALUE}", string.Format(ReportInputs.GetPrecision, data)));
            }
        }

        /// <summary>
        /// This format produces HTML only, so the PDF overload always throws.
        /// </summary>
        internal override void Generate(Document document)
        {
            throw new NotSupportedException();
        }
    }
}
