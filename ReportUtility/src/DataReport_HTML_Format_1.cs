/*
 * Produces the data report as HTML by cutting a resource template at marker tags and stitching the
 * pieces back together with the batch data. Generate keeps only the part after the first stage tag
 * and the first data-report start tag, then fills the stage, report type and column-span tags. It
 * expands the header-cell template once per channel. For each batch row it adds a date row when
 * the date changes, then the row's time and one value cell per channel. The returned string is
 * that fragment, not the whole template.
 */
#region Using Directives

using System;
using iTextSharp.text;
using System.Globalization;

#endregion

namespace com.dalrodor.reportutil
{
    class DataReport_HTML_Format_1 : DataReport
    {        
        internal override string Generate()
        {
            //Load the HTML Source File
            string strHtmlContent = ReportUtility.Properties.Resources.HtmlReportTemplate_1;
                        
            // An empty template is returned unchanged, with no data filled in.
            if (strHtmlContent != string.Empty)
            {

                // Element 1 is the text between the first and second STAGE_TAG, or up to the end
                // if the tag occurs once. Anything before the first tag and after the second is
                // dropped, and a template without the tag throws IndexOutOfRangeException.
                string[] splitStage = strHtmlContent.Split(new String[] { ReportConstants.STAGE_TAG }, StringSplitOptions.None);
                string strHtmlContentAfterStageStart = splitStage[1];
                // The same cut is made on the data-report start tag inside the stage text.
                string[] splitReport = strHtmlContentAfterStageStart.Split(new String[] { ReportConstants.DATA_REPORT_START_TAG }, StringSplitOptions.None);
                string strHtmlContentBtwDataReportStartEnd = splitReport[1];

                // For the default stage name, no stage label is shown and the report name stands
                // alone. For a named stage, e.g. Note "Heating", the label reads "Stage : Heating"
                // and the name is put in parentheses.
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

                // The count includes the time column, so the colspan covers the whole table; e.g.
                // a time column plus 4 channels gives colspan 5.
                int colCount = BatchDataTable.Columns.Count;
                //replace the column span in the table start tag 
                string strHtmlContentBtwDataReportStartEndColSpan = strHtmlContentBtwDataReportStartEnd;
                strHtmlContentBtwDataReportStartEndColSpan = strHtmlContentBtwDataReportStartEndColSpan.Replace(ReportConstants.DATA_REPORT_COLSPAN_TAG, colCount.ToString());
                strHtmlContentBtwDataReportStartEnd = strHtmlContentBtwDataReportStartEndColSpan;

                // The header-channel tag appears in pairs. Element 0 is the text before it,
                // element 1 the single header-cell template, and element 2 the remainder, which
                // holds the data-row templates.
                string[] splitHeadColChannel = strHtmlContentBtwDataReportStartEnd.Split(new String[] { ReportConstants.HEADER_COLUMN_CHANNEL_START_TAG }, StringSplitOptions.None);
                string strHtmlContentAfterHeadColChannelStart = splitHeadColChannel[1];


                string strHeadChannelData = CreateDataReportHeaderColumnChannel(strHtmlContentAfterHeadColChannelStart);
                // Element 2 is not appended here. It serves as the row template below, and its
                // closing part is added after the loop.
                strHtmlContentBtwDataReportStartEnd = splitHeadColChannel[0] + strHeadChannelData;
     

                string strHtmlContentAfterDataRowStart = splitHeadColChannel[2];
                string[] splitDataRows = null;
                string strBtwDataDateRowEnd = "";
                       
                DateTime? prevDate = null;
                for(int i = 0; i < BatchDataTable.Rows.Count; i++)
                {                    
                    // Column 0 must match DATE_TIME_FORMAT exactly; a mismatch throws
                    // FormatException, which Generate does not catch.
                    DateTime dt = DateTime.ParseExact(BatchDataTable.Rows[i][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                    string dtStr = dt.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);
                    // The same remainder is split again for every row. Element 0 is the date-row
                    // template, element 1 the data-row template, and element 2 the text that
                    // closes the table.
                    splitDataRows = strHtmlContentAfterDataRowStart.Split(new String[] { ReportConstants.DATA_ROW_TAG }, StringSplitOptions.None);
                    string strBeforeDateTagStr = splitDataRows[0];
                    string strAfterDateTagStr = splitDataRows[1];
                    string strDateTag = "";
                    // A date row is emitted whenever the date differs from the previous row;
                    // null forces one for the first row.
                    if (dt.Date != prevDate)
                    {
                        // Only the date part is stored, so later rows on the same day compare
                        // equal and get no date row.
                        prevDate = dt.Date;
                        strDateTag = strBeforeDateTagStr.Replace(ReportConstants.DATA_REPORT_COLSPAN_TAG, colCount.ToString());
                        strDateTag = strDateTag.Replace(ReportConstants.DATE_TAG, dtStr);
                    }
                    // This call passes no culture, so the time uses the current culture while the
                    // date above uses the invariant one.
                    dtStr = dt.ToString(ReportConstants.TIME_STAMP_FORMAT);
                    strAfterDateTagStr = strAfterDateTagStr.Replace(ReportConstants.TIME_TAG, dtStr);
                    // Within the row template the channel-column tag also appears in pairs;
                    // element 1 is the single value-cell template, repeated once per channel.
                    string[] splitDataChannelColumn = strAfterDateTagStr.Split(new String[] { ReportConstants.DATA_CHANNEL_COLUMN_TAG }, StringSplitOptions.None);
                    string strAfterDataChannelColumnStart = splitDataChannelColumn[1];
                
                    string strDataChannelColumnValues = CreateDataReportDataColumnChannel(strAfterDataChannelColumnStart, i);
                    strBtwDataDateRowEnd = strBtwDataDateRowEnd + strDateTag + splitDataChannelColumn[0] + strDataChannelColumnValues + splitDataChannelColumn[2];
                }
                                        
                // splitDataRows holds the split from the last pass of the loop, so at least one
                // batch row is needed for the closing text to be appended.
                strHtmlContentBtwDataReportStartEnd = strHtmlContentBtwDataReportStartEnd + strBtwDataDateRowEnd + splitDataRows[2];
                strHtmlContent = strHtmlContentBtwDataReportStartEnd;
            }
            return strHtmlContent;
        }

        /// <summary>
        /// Builds one header cell per channel by replacing DEVICE_NAME_SECTION with the channel's
        /// name, tag and unit, joined by NEW_LINE_HTML. Batch column i matches ChannelDataTable
        /// column i - 1 because batch column 0 is the time. The time header stored in element 0 is
        /// not appended.
        /// </summary>
        private string CreateDataReportHeaderColumnChannel(string strHeaderColumnChannelTemplate)
        {
            int colCount = BatchDataTable.Columns.Count;
            string strResultData = "";
            string[] deviceChannel = new string[colCount];
            deviceChannel[0] = ReportConstants.DEFAULT_DATA_TABLE_TIME_HEADER;
            for (int i = 1; i < colCount; i++)
            {
                deviceChannel[i] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][i - 1].ToString() + ReportConstants.NEW_LINE_HTML
                    + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][i - 1].ToString() + ReportConstants.NEW_LINE_HTML
                    + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][i - 1].ToString();

                strResultData += strHeaderColumnChannelTemplate.Replace(ReportConstants.DEVICE_NAME_SECTION, deviceChannel[i]);
            }

            return strResultData;
        }

        /// <summary>
        /// Expands the row template once per batch row, with no date rows. The time is the part
        /// after the first DEFAULT_TOKEN in the DATE_TIME_FORMAT text, so that format must contain
        /// the token.
        /// </summary>
        private string CreateDataReportRows(string strDataRowTemplate)
        {
            string strResultData = "";

            for (int i = 0; i < BatchDataTable.Rows.Count; i++)
            {
                string strData = strDataRowTemplate;
                DateTime dt = DateTime.ParseExact(BatchDataTable.Rows[i][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                string dtStr = dt.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                string[] dtTime = dtStr.Split(new char[] { ReportConstants.DEFAULT_TOKEN });

                strData = strData.Replace(ReportConstants.TIME_TAG, dtTime[1]);
                string[] splitDataChannelColumn = strData.Split(new String[] { ReportConstants.DATA_CHANNEL_COLUMN_TAG }, StringSplitOptions.None);
                string strAfterDataChannelColumnStart = splitDataChannelColumn[1];
                             
                string strDataChannelColumnValues = CreateDataReportDataColumnChannel(strAfterDataChannelColumnStart, i);
                strResultData = strResultData + splitDataChannelColumn[0] + strDataChannelColumnValues + splitDataChannelColumn[2];
            }

            return strResultData;
        }

        /// <summary>
        /// Appends one value cell per channel for the given row. Each value is parsed with
        /// Double.Parse under the current culture and formatted with the GetPrecision format
        /// string; a non-numeric value throws FormatException.
        /// </summary>
        private string CreateDataReportDataColumnChannel(string strDataColumnChannelTemplate, int irecNo)
        {
            int colCount = BatchDataTable.Columns.Count;
            string strResultData = "";

            for (int i = 1; i < colCount; i++)
            {
                double dblData = Double.Parse(BatchDataTable.Rows[irecNo][i].ToString());
                string dblDataFormat = String.Format(ReportInputs.GetPrecision, dblData);
                strResultData += strDataColumnChannelTemplate.Replace(ReportConstants.DATA_VALUE_TAG, dblDataFormat);                
            }

            return strResultData;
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
