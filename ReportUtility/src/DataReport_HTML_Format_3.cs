/*
 * Builds an HTML data report as a string from the HtmlReportTemplate_2 resource, with one row per
 * BatchDataTable record holding its time and one cell per channel. Generate cuts the report
 * section out of the template, fills the title, colspan and date, and passes the header and row
 * fragments to the two builder methods. CreateDataReportRows then sends each row's channel
 * fragment to CreateDataReportDataColumnChannel, which writes into a shared StringBuilder. That
 * last step can show a channel's value as a state word, or with its own precision, depending on
 * the inherited AlarmDataTable.
 */
using System;
using System.Linq;
using System.Text;
using iTextSharp.text;
using System.Drawing.Imaging;
using iTextSharp.text.pdf;
using System.Globalization;
using ReportUtility.Properties;

namespace com.dalrodor.reportutil
{
    class DataReport_HTML_Format_3 : DataReport
    {
        internal override String Generate()
        {
            String htmlContent = Resources.HtmlReportTemplate_2;
            // An empty template is returned unchanged.
            if (htmlContent != "")
            {
                // Only the text after the first {STAGE} marker (up to a second one, if present) is
                // kept, and inside it the same applies to {DATA_REPORT}. A template lacking either
                // marker throws on [1].
                String[] stageArr = htmlContent.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);
                string tempStageHtml = stageArr[1];
                String[] reportArr = tempStageHtml.Split(new string[] { "{DATA_REPORT}" }, StringSplitOptions.None);
                string tempReportHtml = reportArr[1];

                // A note of exactly "Default" gives an empty stage line and the plain report name.
                // Any other note gives "Stage : <note>" with the name in brackets.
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

                // Equal to the column count: one time column plus one per channel, with no extra
                // cells. For example, 1 + 3 channels gives 4.
                int cols = BatchDataTable.Columns.Count;
                string temp = tempReportHtml;
                temp = temp.Replace("{DATA_REPORT_COLSPAN}", cols.ToString());
                tempReportHtml = temp;
                // Index 1 is the per-channel cell fragment, and indexes 0 and 2 are the text
                // around it. Text past a third marker is lost.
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
                // DayOfWeek is never -1, so this branch runs on every call and always fills
                // {DATE}.
                if ((int)dataTableFirstTime.DayOfWeek != weekday)
                {
                    weekday = (int)dataTableFirstTime.DayOfWeek;
                    temp = temp.Replace("{DATA_REPORT_COLSPAN}", cols.ToString());
                    temp = temp.Replace("{DATE}", dateArr[0]);
                    tempReportHtml = temp;
                }
                String[] dataArr = tempReportHtml.Split(new String[] { "{DATA_ROW}" }, StringSplitOptions.None);
                String strDataReportRows = dataArr[1];

                String strDataReportRowsFinal = CreateDataReportRows(strDataReportRows);
                tempReportHtml = dataArr[0] + strDataReportRowsFinal + dataArr[2];
                htmlContent = tempReportHtml;
            }
            return htmlContent;
        }

        /// <summary>
        /// BatchDataTable column n, from 1 upward, is labelled from ChannelDataTable column n-1 as
        /// device, name, tag and unit separated by &lt;br&gt;. Column 0 (time) produces no cell
        /// here.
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
                // Reformatting and taking the second space-separated piece leaves the time-of-day
                // part. This needs a space in the format.
                String[] timearr = RowTime.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Split(' ');
                tempData = tempData.Replace("{TIME}", timearr[1]);
                // The fragment between the two {DATA_CHANNEL_COLUMN} markers is written once per
                // channel, between the row's prefix and suffix.
                String[] tempDataArr = tempData.Split(new string[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);
                objStringBuilder.Append(tempDataArr[0]);
                CreateDataReportDataColumnChannel(tempDataArr[1], recNo, objStringBuilder);
                objStringBuilder.Append(tempDataArr[2]);				
            }
            return objStringBuilder.ToString();
        }

        private void CreateDataReportDataColumnChannel(String strDataColumnChannelTemplate, int irecNo, StringBuilder objStringBuilder)
        {
            int noOfHeaderColums = BatchDataTable.Columns.Count;
            for (int columnNo = 1; columnNo < noOfHeaderColums; columnNo++)
            {
                // double.Parse uses the current culture and throws on text that is not a number.
                double data = double.Parse(BatchDataTable.Rows[irecNo][columnNo].ToString());
                String strDataString = string.Format(ReportInputs.GetPrecision, data);
				
				 // AlarmDataTable row 2 holds a per-channel type and row 3 a per-channel precision
				 // code, both read at column n-1. With three rows or fewer only the global format
				 // applies, and with exactly three only the type is used.
				 if (AlarmDataTable.Rows.Count > 2)
				{
					if (AlarmDataTable.Rows.Count > 3)
						strDataString = string.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][columnNo - 1].ToString())), data);
					
					// Two-state channels show a word only inside the open windows (-10, 10) and
					// (90, 110). For example, 0.5 gives "OFF" and 100 gives "ON", while 50, -10 or
					// 110 keep the formatted number.
					if(AlarmDataTable.Rows[2][columnNo - 1].ToString() == "POT_FR_CONTACT")
					{
						if(data > -10 && data < 10)
							strDataString = "OFF";
						if(data > 90 && data < 110)
							strDataString = "ON";
					}
					else if(AlarmDataTable.Rows[2][columnNo - 1].ToString() == "TTL_LEVEL")
					{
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
        /// This is an HTML-only format, so this overload always throws.
        /// </summary>
        internal override void Generate(Document document)
        {
            throw new NotSupportedException();
        }
    }
}
