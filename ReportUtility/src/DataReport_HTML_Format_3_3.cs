/*
 * Builds an HTML data report as a string from the HtmlReportTemplate_3_3 resource. Each
 * BatchDataTable record becomes a row with Quality and Batch No cells, its time, and one cell per
 * channel. Generate cuts the report section out of the template, fills its title, colspan and
 * date, and hands the header and row fragments to the builder methods. CreateDataReportRows looks
 * up each record's quality data and passes the channel fragment to
 * CreateDataReportDataColumnChannel, which appends into the same StringBuilder. Channel values may
 * be shown as state words or at a channel-specific precision, depending on the inherited
 * AlarmDataTable.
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
    class DataReport_HTML_Format_3_3 : DataReport
    {
        internal override String Generate()
        {
            String htmlContent = Resources.HtmlReportTemplate_3_3;
            // An empty template skips all filling and is returned as it is.
            if (htmlContent != "")
            {

                // Keeps only the text after the first {STAGE} marker (up to a second one, if
                // present), then only what follows {DATA_REPORT} in the same way. A template
                // missing either marker throws on [1].
                String[] stageArr = htmlContent.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);
                string tempStageHtml = stageArr[1];
                String[] reportArr = tempStageHtml.Split(new string[] { "{DATA_REPORT}" }, StringSplitOptions.None);
                string tempReportHtml = reportArr[1];

                // A stage note of exactly "Default" leaves the stage line blank and shows just the
                // report name. Other notes give "Stage : <note>" plus the name in brackets.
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

                // Two more than the column count, to cover the Quality and Batch No cells. For
                // example, time plus 3 channels gives 4 + 2 = 6.
                int cols = BatchDataTable.Columns.Count + 2;
                string temp = tempReportHtml;
                temp = temp.Replace("{DATA_REPORT_COLSPAN}", cols.ToString());
                tempReportHtml = temp;
                // Index 1 is the per-channel header fragment, and indexes 0 and 2 are the
                // surrounding text. Anything after a third marker is dropped.
                String[] headerArr = tempReportHtml.Split(new String[] { "{HEADER_COLUMN_CHANNEL}" }, StringSplitOptions.None);
                String strDataReportHeaderColumnChannel = headerArr[1];
                String strDataReportHeaderColumnChannelFinal = CreateDataReportHeaderColumnChannel(strDataReportHeaderColumnChannel);
                tempReportHtml = headerArr[0] + strDataReportHeaderColumnChannelFinal + headerArr[2];

                int weekday = -1;
                // The date comes from the first record, so an empty BatchDataTable throws here.
                DateTime dataTableFirstTime = DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                string dataTableTimeStamp = dataTableFirstTime.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);
                string[] dateArr = dataTableTimeStamp.Split(' ');

                temp = tempReportHtml;
                // DayOfWeek is 0 to 6, so comparing it with -1 always succeeds, and {DATE} is
                // filled on every call.
                if ((int)dataTableFirstTime.DayOfWeek != weekday)
                {
                    weekday = (int)dataTableFirstTime.DayOfWeek;
                    temp = temp.Replace("{DATA_REPORT_COLSPAN}", cols.ToString());
                    temp = temp.Replace("{DATE}", dateArr[0]);
                    tempReportHtml = temp;
                }
                // The fragment between the two {DATA_ROW} markers is used as the template for
                // every record.
                String[] dataArr = tempReportHtml.Split(new String[] { "{DATA_ROW}" }, StringSplitOptions.None);
                String strDataReportRows = dataArr[1];

                String strDataReportRowsFinal = CreateDataReportRows(strDataReportRows);
                tempReportHtml = dataArr[0] + strDataReportRowsFinal + dataArr[2];
                htmlContent = tempReportHtml;
            }
            return htmlContent;
        }

        /// <summary>
        /// Builds a cell for each BatchDataTable column n from 1 upward, taking device, name, tag
        /// and unit from ChannelDataTable column n-1, joined with &lt;br&gt;. No cell is made for
        /// column 0.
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
                // The second space-separated piece of the reformatted time is the time of day. The
                // format must contain a space.
                String[] timearr = RowTime.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Split(' ');

                // Times are compared as strings, so both tables must format them the same way.
                // Each record scans the whole quality table, and only the first match is used,
                // with column 1 as quality and column 2 as batch number. With no match, both
                // placeholders become empty.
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

                // The channel fragment between the two {DATA_CHANNEL_COLUMN} markers is repeated
                // inside the row, between its prefix and suffix.
                String[] tempDataArr = tempData.Split(new string[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);
                objStringBuilder.Append(tempDataArr[0]);
                CreateDataReportDataColumnChannel(tempDataArr[1], recNo, objStringBuilder);
                objStringBuilder.Append(tempDataArr[2]);

            }
            return objStringBuilder.ToString();
        }

        /// <summary>
        /// Appends one cell per channel column for record irecNo. Each value is first formatted
        /// with ReportInputs.GetPrecision, and that text is kept unless AlarmDataTable rules below
        /// replace it.
        /// </summary>
        private void CreateDataReportDataColumnChannel(String strDataColumnChannelTemplate, int irecNo, StringBuilder objStringBuilder)
        {
            int noOfHeaderColums = BatchDataTable.Columns.Count;
            for (int columnNo = 1; columnNo < noOfHeaderColums; columnNo++)
            {
                // Parsed with the current culture, and throws on text that is not a number.
                double data = double.Parse(BatchDataTable.Rows[irecNo][columnNo].ToString());
                String strDataString = string.Format(ReportInputs.GetPrecision, data);
				
				 // Row 2 of AlarmDataTable gives each channel's type and row 3 its precision code,
				 // both at column n-1. Three rows or fewer mean no precision override, and two or
				 // fewer mean no type handling.
				 if (AlarmDataTable.Rows.Count > 2)
				{
					if (AlarmDataTable.Rows.Count > 3)
							strDataString = string.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][columnNo - 1].ToString())), data);
					
					// State words apply only inside the open windows (-10, 10) and (90, 110). For
					// example, a value of 2 gives "OFF" and 99 gives "ON", while values such as 50
					// or exactly 10 keep the number.
					if(AlarmDataTable.Rows[2][columnNo - 1].ToString() == "POT_FR_CONTACT")
					{
						if(data > -10 && data < 10)
							strDataString = "OFF";
						if(data > 90 && data < 110)
							strDataString = "ON";
					}
					else if(AlarmDataTable.Rows[2][columnNo - 1].ToString() == "TTL_LEVEL")
					{
						// Uses the same windows: -3 gives "LOW" and 105 gives "HIGH".
						if(data > -10 && data < 10)
							strDataString = "LOW";
						if(data > 90 && data < 110)
							strDataString = "HIGH";
					}
				}
                objStringBuilder.Append(strDataColumnChannelTemplate.Replace("{DATA_VALUE}", strDataString));
            }
        }

        /// <summary>
        /// Only HTML output exists for this format, so the PDF overload always throws.
        /// </summary>
        internal override void Generate(Document document)
        {
            throw new NotSupportedException();
        }
    }
}
