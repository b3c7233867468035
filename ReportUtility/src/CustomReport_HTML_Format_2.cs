/*
 * Produces an HTML table report from CustomDataTable using the same steps and the same
 * HtmlReportTemplate_1 resource as CustomReport_HTML_Format_1. The template is cut at its markers,
 * the stage and report name are filled in, and the per-column header snippet and per-row cell
 * snippets are repeated through the two private helpers. Both helpers read the inherited
 * CustomDataTable, which must be populated before Generate is called.
 */
using System;
using System.Linq;

using iTextSharp.text;
using iTextSharp.text.pdf;


namespace com.dalrodor.reportutil
{
    class CustomReport_HTML_Format_2 : CustomReport
    {
        /// <summary>
        /// Create the Report
        /// </summary>
        /// <param name="document">iTextsharp document</param>
        internal override void Generate(iTextSharp.text.Document document)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Generate HTML Report
        /// </summary>
        /// <returns></returns>
        internal override string Generate()
        {
            string strCustomReportTemplate = ReportUtility.Properties.Resources.HtmlReportTemplate_1;

            // An empty template yields an empty string. Any missing marker makes one of the
            // fixed-index reads below throw IndexOutOfRangeException.
            if (strCustomReportTemplate != "")
            {
                // The section used is the text after the first {STAGE} marker, and inside it the
                // text after the first {CUSTOM_REPORT} marker. Text beyond the next marker of each
                // kind is not part of the output.
                string[] strBatchSplitArray = strCustomReportTemplate.Split(new String[] { "{STAGE}" }, StringSplitOptions.None);
                string strBatchTemplate = strBatchSplitArray[1];

                string[] strStageSplitArray = strBatchTemplate.Split(new String[] { "{CUSTOM_REPORT}" }, StringSplitOptions.None);
                string strStageTemplate = strStageSplitArray[1];

                //If Default then remove stage from report
                if (Stage.Note == "Default")
                {
                    strStageTemplate = strStageTemplate.Replace("{STAGE_NAME}", "");
                    strStageTemplate = strStageTemplate.Replace("{REPORT_TYPE}", ReportName);
                }
                else
                {
                    strStageTemplate = strStageTemplate.Replace("{STAGE_NAME}", "Stage : " + Stage.Note);
                    strStageTemplate = strStageTemplate.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
                }

                String strStageReportTemplet = strStageTemplate;

                //Create Column header
                string[] strHeaderSplitArray = strStageTemplate.Split(new String[] { "{HEADER_COLUMN_CHANNEL}" }, StringSplitOptions.None);
                string strHeaderColumnChannelTemplate = strHeaderSplitArray[1];

                String strDynamicHeaderColumnChannelTemplate = CreateDataReportHeaderColumnChannel(strHeaderColumnChannelTemplate);

                strStageTemplate = strHeaderSplitArray[0] + strDynamicHeaderColumnChannelTemplate;

                // From here on the result holds the leading text plus one header snippet per
                // column.
                strStageReportTemplet = strHeaderSplitArray[2];

                //For All records
                string[] strRowSplitArray = strStageReportTemplet.Split(new String[] { "{DATA_ROW}" }, StringSplitOptions.None);


                String strReplaceString = "";

                // Each pass builds one HTML row from row iRowCount. When there are no rows, the
                // split before the loop still provides index [2] for the closing text.
                for (int iRowCount = 0; iRowCount < CustomDataTable.Rows.Count; iRowCount++)
                {
                    strRowSplitArray = strStageReportTemplet.Split(new String[] { "{DATA_ROW}" }, StringSplitOptions.None);

                    string strDataRowTemplateLatter = strRowSplitArray[1];

                    //Create Alarm column channel
                    string[] strAlarmColumnSplitArray = strDataRowTemplateLatter.Split(new String[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);
                    string strAlarmChannelColumnTemplate = strAlarmColumnSplitArray[1];

                    String strDynamicAlarmColumnChannelTemplate = CreateDataReportDataColumnChannel(strAlarmChannelColumnTemplate, iRowCount);

                    // A row is made of the text before the first {DATA_CHANNEL_COLUMN}, one cell
                    // snippet per column, and the text after the second marker.
                    strReplaceString += (strAlarmColumnSplitArray[0] + strDynamicAlarmColumnChannelTemplate + strAlarmColumnSplitArray[2]);
                }

                // The result joins the headers, the rows in table order, and the text that follows
                // the second {DATA_ROW} marker.
                strStageTemplate = strStageTemplate + strReplaceString + strRowSplitArray[2];

                strCustomReportTemplate = strStageTemplate;
            }

            return strCustomReportTemplate;
        }


        /// <summary>
        /// Create Data Report Header Column Channel
        /// </summary>
        /// <param name="strHeaderColumnChannelTemplate">header column channel templete</param>
        private string CreateDataReportHeaderColumnChannel(string strHeaderColumnChannelTemplate)
        {
            // For a table with three columns the snippet appears three times, each copy with
            // {DEVICE_NAME} replaced by one column name. With no columns the result is empty.
            int iColumnCount = CustomDataTable.Columns.Count;

            string strReplaceString = "";

            for (int iCount = 0; iCount < iColumnCount; iCount++)
            {
                strReplaceString += strHeaderColumnChannelTemplate.Replace("{DEVICE_NAME}", CustomDataTable.Columns[iCount].ColumnName);
            }

            return strReplaceString;
        }

        /// <summary>
        /// Create Data Report Data Column Channel
        /// </summary>
        /// <param name="strDataColumnChannelTemplate">data column channel template</param>
        /// <param name="irecNo">record no</param>
        private string CreateDataReportDataColumnChannel(string strDataColumnChannelTemplate, int irecNo)
        {
            // Cells of row irecNo are read left to right. ToString turns DBNull into an empty
            // string, and only {DATA_VALUE} is replaced in each copy.
            int iColumnCount = CustomDataTable.Columns.Count;

            string strReplaceString = "";

            for (int iCount = 0; iCount < iColumnCount; iCount++)
            {
                strReplaceString += strDataColumnChannelTemplate.Replace("{DATA_VALUE}", CustomDataTable.Rows[irecNo][iCount].ToString());
            }

            return strReplaceString;
        }
    }
}
