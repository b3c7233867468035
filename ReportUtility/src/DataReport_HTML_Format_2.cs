/*
 * Produces the HTML data report from the second template by splitting it at marker tags, as the
 * first HTML format does, but fills the pieces differently. The header shows device, channel name,
 * tag and unit, and the template text after the header cell stays in place. A single date, taken
 * from the first batch row, fills every date tag instead of one date row per change of date. Rows
 * are expanded through CreateDataReportRows into one StringBuilder, and values beginning with
 * UNDER or OVER are copied as text instead of being parsed.
 */
using System;
using System.Text;
using iTextSharp.text;
using System.Globalization;

namespace com.dalrodor.reportutil
{
    class DataReport_HTML_Format_2 : DataReport
    {        
        internal override string Generate()
        {
            //Load the HTML Source File
            string strHtmlContent = ReportUtility.Properties.Resources.HtmlReportTemplate_2;

            // An empty template is returned unchanged.
            if (strHtmlContent != string.Empty)
            {
                #region If a Valid HTML Conntent (String) is Loaded

                //Generate the Report -> Use the String Replacement to Replace the Valid Values with Template
                #region Filter out the First Stage and Replace it.
                string[] splitStage = strHtmlContent.Split(new String[] { ReportConstants.STAGE_TAG }, StringSplitOptions.None);
                // Element 1 is the text after the first stage tag, up to the next one. The rest of
                // the template is dropped, and a template lacking the tag throws
                // IndexOutOfRangeException.
                string strHtmlContentAfterStageStart = splitStage[1];
                #endregion

                #region Filter out the First Data Report Start and End Tag's Content and Replace the Values to that Content

                string[] splitReport = strHtmlContentAfterStageStart.Split(new String[] { ReportConstants.DATA_REPORT_START_TAG }, StringSplitOptions.None);
                string strHtmlContentBtwDataReportStartEnd = splitReport[1];

                // For the default stage name, the stage label is removed and the report name
                // appears bare. Otherwise the label reads "Stage : " plus the note, and the name
                // is put in parentheses.
                if (Stage.Note == ReportConstants.DEFAULT_STAGE_NAME)
                {
                    strHtmlContentBtwDataReportStartEnd = strHtmlContentBtwDataReportStartEnd.Replace(ReportConstants.STAGE_NAME_TAG, string.Empty);
                    strHtmlContentBtwDataReportStartEnd = strHtmlContentBtwDataReportStartEnd.Replace(ReportConstants.REPORT_TYPE_TAG, ReportName);
                }
                else
                {
                    strHtmlContentBtwDataReportStartEnd = strHtmlContentBtwDataReportStartEnd.Replace(ReportConstants.STAGE_NAME_TAG, "Stage : " + Stage.Note);
                    strHtmlContentBtwDataReportStartEnd = strHtmlContentBtwDataReportStartEnd.Replace(ReportConstants.REPORT_TYPE_TAG, "(" + ReportName + ")");
                }

                // The column count includes the time column, so the colspan spans every column of
                // the table.
                int colCount = BatchDataTable.Columns.Count;
                //replace the column span in the table start tag 
                string strHtmlContentBtwDataReportStartEndColSpan = strHtmlContentBtwDataReportStartEnd;
                strHtmlContentBtwDataReportStartEndColSpan = strHtmlContentBtwDataReportStartEndColSpan.Replace(ReportConstants.DATA_REPORT_COLSPAN_TAG, colCount.ToString());
                strHtmlContentBtwDataReportStartEnd = strHtmlContentBtwDataReportStartEndColSpan;

                // Element 0 is the text before the header-cell template, element 1 is that
                // template, and element 2 is the rest of the content.
                string[] splitHeadColChannel = strHtmlContentBtwDataReportStartEnd.Split(new String[] { ReportConstants.HEADER_COLUMN_CHANNEL_START_TAG }, StringSplitOptions.None);
                string strHtmlContentAfterHeadColChannelStart = splitHeadColChannel[1];


                string strHeadChannelData = CreateDataReportHeaderColumnChannel(strHtmlContentAfterHeadColChannelStart);
                // Unlike the first HTML format, element 2 is kept here, so the data-row templates
                // stay inside the content and are split out further down.
                strHtmlContentBtwDataReportStartEnd = splitHeadColChannel[0] + strHeadChannelData + splitHeadColChannel[2];
                
                #endregion

                #region Add date tag if the day is different from the previous row.
                // DayOfWeek values run from 0 to 6, so the comparison with -1 always succeeds and
                // the date from the first row is filled in exactly once.
                int dayOfWeekPrev = -1;
                // Row 0 is read without a check, so an empty batch table throws here.
                DateTime dt = DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                string dtStr = dt.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);
                // The date stamp is split on DEFAULT_TOKEN and its first part is used; if the
                // format has no token, the whole stamp is used.
                string[] dtTime = dtStr.Split(new char[] { ReportConstants.DEFAULT_TOKEN });
                string strHtmlContentBtwDataReportStartEndColSpanDate = strHtmlContentBtwDataReportStartEnd;
                if ((int)dt.DayOfWeek != dayOfWeekPrev)
                {
                    dayOfWeekPrev = (int)dt.DayOfWeek;
                    strHtmlContentBtwDataReportStartEndColSpanDate = strHtmlContentBtwDataReportStartEndColSpanDate.Replace(ReportConstants.DATA_REPORT_COLSPAN_TAG, colCount.ToString());
                    // Replace acts on every DATE_TAG in the content, so each date row in the
                    // template shows the same first-row date.
                    strHtmlContentBtwDataReportStartEndColSpanDate = strHtmlContentBtwDataReportStartEndColSpanDate.Replace(ReportConstants.DATE_TAG, dtTime[0]);
                    strHtmlContentBtwDataReportStartEnd = strHtmlContentBtwDataReportStartEndColSpanDate;
                }
                #endregion
                
                #region Replace the Values in the Data Row Tags with the loaded Data Content from the Source HTML
                string strHtmlContentAfterDataRowStart = strHtmlContentBtwDataReportStartEnd;

                //filter out the strings after the data row start tag
                string[] splitDataRows = strHtmlContentAfterDataRowStart.Split(new String[] { ReportConstants.DATA_ROW_TAG }, StringSplitOptions.None);
                string strAfterDataRowStart = splitDataRows[1];

                string strBtwDataDateRowEnd = CreateDataReportRows(strAfterDataRowStart);

                strHtmlContentBtwDataReportStartEnd = splitDataRows[0] + strBtwDataDateRowEnd + splitDataRows[2];
                                
                strHtmlContent = strHtmlContentBtwDataReportStartEnd;
                #endregion

                #endregion
            }
            return strHtmlContent;
        }

        /// <summary>
        /// Header cells here have four lines: device, channel name, tag and unit, with
        /// ChannelDataTable column i - 1 matching batch column i. The literal time header in
        /// element 0 is not appended.
        /// </summary>
        private string CreateDataReportHeaderColumnChannel(string strHeaderColumnChannelTemplate)
        {
            int colCount = BatchDataTable.Columns.Count;
            string strResultData = "";
            string[] deviceChannel = new string[colCount];
            deviceChannel[0] = "\n Time \n";
            for (int i = 1; i < colCount; i++)
            {
                deviceChannel[i] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][i - 1].ToString() + ReportConstants.NEW_LINE_HTML
                    + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][i - 1].ToString() + ReportConstants.NEW_LINE_HTML
                    + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][i - 1].ToString() + ReportConstants.NEW_LINE_HTML
                    + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][i - 1].ToString();

                strResultData += strHeaderColumnChannelTemplate.Replace(ReportConstants.DEVICE_NAME_SECTION, deviceChannel[i]);
            }

            return strResultData;
        }
                
        /// <summary>
        /// One StringBuilder collects every row, and the value helper appends straight into it
        /// instead of returning a string. The time is the part after the first DEFAULT_TOKEN of the
        /// DATE_TIME_FORMAT text, so that format must contain the token.
        /// </summary>
        private string CreateDataReportRows(string strDataRowTemplate)
        {
            System.Text.StringBuilder strResultData = new System.Text.StringBuilder();

            for (int i = 0; i < BatchDataTable.Rows.Count; i++)
            {
                string strData = strDataRowTemplate;
                DateTime dt = DateTime.ParseExact(BatchDataTable.Rows[i][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                string[] dtTime = dt.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Split(new char[] { ReportConstants.DEFAULT_TOKEN });
                strData = strData.Replace(ReportConstants.TIME_TAG, dtTime[1]);
                // Element 1 is the value-cell template, which sits between the row's opening and
                // closing text.
                string[] splitDataChannelColumn = strData.Split(new String[] { ReportConstants.DATA_CHANNEL_COLUMN_TAG }, StringSplitOptions.None);
                strResultData.Append(splitDataChannelColumn[0]);
                CreateDataReportDataColumnChannel(splitDataChannelColumn[1], i, strResultData);
                strResultData.Append(splitDataChannelColumn[2]);
            }

            return strResultData.ToString();
        }

        /// <summary>
        /// Values beginning with UNDER or OVER are copied verbatim into the cell. Anything else
        /// goes through Double.Parse under the current culture and then the GetPrecision format
        /// string, so any other text throws FormatException.
        /// </summary>
        private void CreateDataReportDataColumnChannel(string strDataColumnChannelTemplate, int irecNo, System.Text.StringBuilder objStringBuilder)
        {
            int colCount = BatchDataTable.Columns.Count;

            for (int i = 1; i < colCount; i++)
            {
                // check if value over range or under range
                if (BatchDataTable.Rows[irecNo][i].ToString().StartsWith("UNDER") || BatchDataTable.Rows[irecNo][i].ToString().StartsWith("OVER"))
                {
                    objStringBuilder.Append(strDataColumnChannelTemplate.Replace(ReportConstants.DATA_VALUE_TAG, BatchDataTable.Rows[irecNo][i].ToString()));
                }
                else
                {
                    double dblData = Double.Parse(BatchDataTable.Rows[irecNo][i].ToString());
                    string dblDataFormat = String.Format(ReportInputs.GetPrecision, dblData);
                    objStringBuilder.Append(strDataColumnChannelTemplate.Replace(ReportConstants.DATA_VALUE_TAG, dblDataFormat));
                }
            }            
        }

        /// <summary>
        /// This class only produces HTML text, so the PDF form is not supported.
        /// </summary>
        internal override void Generate(Document document)
        {
            throw new NotSupportedException();
        }
    }
}
