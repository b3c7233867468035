/*
 * Builds an HTML table report from CustomDataTable by cutting the HtmlReportTemplate_1 resource at
 * placeholder markers and repeating the pieces. Generate keeps only the custom-report part of the
 * template and fills in the stage and report name. It then passes the per-column header snippet to
 * CreateDataReportHeaderColumnChannel once, and the per-cell snippet to
 * CreateDataReportDataColumnChannel once per row. Both helpers read the inherited CustomDataTable,
 * so its columns and rows must be set before Generate runs.
 */
using System;
using System.Linq;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    class CustomReport_HTML_Format_1 : CustomReport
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

            // An empty template is returned unchanged. Otherwise each Split below reads fixed
            // indexes, so a marker that is missing, or that appears only once where index [2] is
            // read, throws IndexOutOfRangeException.
            if (strCustomReportTemplate != "")
            {
                // Only the text after the first {STAGE} marker, up to the next one if any, is
                // kept. Within it, only the text after the first {CUSTOM_REPORT} marker is kept,
                // and everything outside these spans is left out of the result.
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

                // Everything after the second header marker holds the row template, and the result
                // built so far ends at the generated header cells.
                strStageReportTemplet = strHeaderSplitArray[2];

                //For All records
                string[] strRowSplitArray = strStageReportTemplet.Split(new String[] { "{DATA_ROW}" }, StringSplitOptions.None);


                String strReplaceString = "";

                // With zero rows strReplaceString stays empty, and the split made before the loop
                // still supplies the closing piece used after it.
                for (int iRowCount = 0; iRowCount < CustomDataTable.Rows.Count; iRowCount++)
                {
                    strRowSplitArray = strStageReportTemplet.Split(new String[] { "{DATA_ROW}" }, StringSplitOptions.None);

                    string strDataRowTemplateLatter = strRowSplitArray[1];

                    //Create Alarm column channel
                    string[] strAlarmColumnSplitArray = strDataRowTemplateLatter.Split(new String[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);
                    string strAlarmChannelColumnTemplate = strAlarmColumnSplitArray[1];

                    String strDynamicAlarmColumnChannelTemplate = CreateDataReportDataColumnChannel(strAlarmChannelColumnTemplate, iRowCount);

                    // Each row is the text before the first {DATA_CHANNEL_COLUMN} marker, then the
                    // cell snippet repeated per column, then the text after the second marker.
                    // Rows are appended in table order.
                    strReplaceString += (strAlarmColumnSplitArray[0] + strDynamicAlarmColumnChannelTemplate + strAlarmColumnSplitArray[2]);
                }

                // The output is the header part, all generated rows, then the text after the
                // second {DATA_ROW} marker.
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
            // Returns an empty string when the table has no columns. Only {DEVICE_NAME} is
            // replaced, so any other placeholder in the snippet is copied into every repetition.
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
            // irecNo must be a valid row index. Values are taken from each column in order and
            // converted with ToString, which gives an empty string for DBNull cells.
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
