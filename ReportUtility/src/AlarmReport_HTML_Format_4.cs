/*
 * Builds an HTML table of every row and column of AcknowledgeAlarmDataTable from the resource
 * template HtmlReportTemplate_4. Generate cuts the template at marker strings and fills the stage,
 * title and column span. It then calls CreateDataReportHeaderColumnChannel for one header cell per
 * column and CreateDataReportDataColumnChannel for the cells of each row. Any exception while
 * building makes the result an empty string.
 */
using System;
using System.Collections.Generic;
using ReportUtility.Properties;

namespace com.dalrodor.reportutil
{
    partial class AlarmReport_HTML_Format_4 : AlarmReport
    {
        internal override string Generate()
        {
            string htmlReportTemplate = Resources.HtmlReportTemplate_4;

            try
            {

                if (htmlReportTemplate != "")
                {
                    // Text before the first {EVENT_REPORT} is dropped; a missing marker throws and
                    // is caught below.
                    string[] splitparts = htmlReportTemplate.Split(new string[] { "{EVENT_REPORT}" }, StringSplitOptions.None);

                    string after = splitparts[1];

                    //Observe if there's a new stage and replace it

                    if (Stage.Note == "Default")
                    {
                        after = after.Replace("{STAGE_NAME}", "");
                        after = after.Replace("{REPORT_TYPE}", ReportName);
                    }
                    else
                    {
                        after = after.Replace("{STAGE_NAME}", "Stage : " + Stage.Note);
                        after = after.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
                    }

                    // The footer span equals the table's column count, so 5 columns give a
                    // {DATA_REPORT_COLSPAN} of 5.
                    int dataColspan = AcknowledgeAlarmDataTable.Columns.Count;
                    //Add Data Report Table Column Footer Span
                    after = after.Replace("{DATA_REPORT_COLSPAN}", dataColspan.ToString());

                    // Part 1, between the two {HEADER_COLUMN_CHANNEL} markers, is the header cell
                    // template; part 2 holds the data rows and the rest of the page.
                    splitparts = after.Split(new string[] { "{HEADER_COLUMN_CHANNEL}" }, StringSplitOptions.None);
                    string after1 = splitparts[1];

                    string strDataReportHeaderColumnChannel = CreateDataReportHeaderColumnChannel(after1);
                    after = splitparts[0] + strDataReportHeaderColumnChannel;

                    string after2 = splitparts[2];

                    if (AcknowledgeAlarmDataTable.Rows.Count > 0)
                    {
                        string[] dataRow = null;
                        string events2 = "";
                        for (int dcounter = 0; dcounter < AcknowledgeAlarmDataTable.Rows.Count; dcounter++)
                        {
                            // Part 1 between the {DATA_ROW} markers is the row template, which is
                            // cut at {DATA_CHANNEL_COLUMN} into row opening, cell template and row
                            // closing; the same split is redone for each row.
                            dataRow = after2.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);
                            string singleRow = dataRow[0];
                            string innerRows = dataRow[1];

                            string[] dataColumnChannel = innerRows.Split(new string[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);
                            string after3 = dataColumnChannel[1];
                            string strDataReportDataColumnChannel = CreateDataReportDataColumnChannel(after3, dcounter);

                            events2 = events2 + dataColumnChannel[0] + strDataReportDataColumnChannel + dataColumnChannel[2];
                        }
                        // With rows present, the text before the first {DATA_ROW} is not written,
                        // and the trailing part follows the last row.
                        after = after + events2 + dataRow[2];
                    }
                    else
                    {
                        string[] dataRow = null;

                        //Send Entire String if no case is hit
                        dataRow = after2.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);
                        // With an empty table the row template is dropped and the text around it
                        // kept, so the table has headers only.
                        after = after + dataRow[0] + dataRow[2];
                    }

                    htmlReportTemplate = after;
                }
            }
            catch (Exception)
            {
                // Any failure, such as a missing marker, yields an empty report instead of an
                // exception.
                htmlReportTemplate = "";
            }
            return htmlReportTemplate;
        }

        /// <summary>
        /// Repeats the header cell template once per column in column order, filling {HEADER_NAME}
        /// with the column name; columns A and B with "&lt;th&gt;{HEADER_NAME}&lt;/th&gt;" give
        /// "&lt;th&gt;A&lt;/th&gt;&lt;th&gt;B&lt;/th&gt;".
        /// </summary>
        private string CreateDataReportHeaderColumnChannel(string strHeaderColumnChannelTemplate)
        {
            int GridColSpan = AcknowledgeAlarmDataTable.Columns.Count;

            string singleRow = "";

            string[] HeaderColumnStrings = new string[GridColSpan];

            //Create a Global Header List
            for (int iCount = 0; iCount < GridColSpan; iCount++)
            {
                HeaderColumnStrings[iCount] = AcknowledgeAlarmDataTable.Columns[iCount].ColumnName;
                singleRow = singleRow + strHeaderColumnChannelTemplate.Replace("{HEADER_NAME}", HeaderColumnStrings[iCount]);
            }

            return singleRow;
        }

        /// <summary>
        /// Repeats the cell template once per column of row irecNo, filling {EVENT_VALUE} with the
        /// cell's ToString text; irecNo must be a valid row index.
        /// </summary>
        private string CreateDataReportDataColumnChannel(string strDataColumnChannelTemplate, int irecNo)
        {
            int GridColSpan = AcknowledgeAlarmDataTable.Columns.Count;

            string singleRow = "";

            for (int iCount = 0; iCount < AcknowledgeAlarmDataTable.Columns.Count; iCount++)
            {
                string strDataReportRecord = AcknowledgeAlarmDataTable.Rows[irecNo][iCount].ToString();

                singleRow = singleRow + strDataColumnChannelTemplate.Replace("{EVENT_VALUE}", strDataReportRecord);
            }

            return singleRow;
        }

        internal override void Generate(iTextSharp.text.Document document)
        {
            throw new NotSupportedException();
        }
    }
}
