/*
 * Produces the audit trail report as an HTML string by cutting the HtmlReportTemplate_1 resource
 * at marker tokens and filling the pieces. The text after {AUDIT_TRAIL_REPORT} is the page,
 * {HEADER_COLUMN_CHANNEL} brackets a header cell repeated per column, {DATA_ROW} brackets a row
 * repeated per record, and {DATA_CHANNEL_COLUMN} brackets a cell repeated per column. The two
 * private helpers expand the header and data cells from AudittrailDataTable, and the PDF overload
 * throws.
 */
using System;

namespace com.dalrodor.reportutil
{
    class AudittrailReport_HTML_Format_1 :AudittrailReport
    {
        internal override void Generate(iTextSharp.text.Document document)
        {
            throw new NotImplementedException();
        }
        internal override String Generate()
        {
            String strHtmlTemplate = ReportUtility.Properties.Resources.HtmlReportTemplate_1;

             try
            {
                
                // An empty resource is returned unchanged.
                if (strHtmlTemplate != "")
                {
                    
                    // Index 1 is the text after the first {AUDIT_TRAIL_REPORT} marker and before
                    // any second one. A template without the marker throws here, and the catch
                    // returns an empty string.
                    string[] strSplitheader = strHtmlTemplate.Split(new string[] { "{AUDIT_TRAIL_REPORT}" }, StringSplitOptions.None);
                    string strHeaderR1 = strSplitheader[1];
                    

                    // A Stage.Note of "Default" leaves the stage slot blank and shows the plain
                    // report name. Any other note is shown after "Stage : ", with the name in
                    // parentheses.
                    if (Stage.Note == "Default")
                    {
                        strHeaderR1 = strHeaderR1.Replace("{STAGE_NAME}", "");
                        strHeaderR1 = strHeaderR1.Replace("{REPORT_TYPE}", ReportName);

                    }
                    else
                    {
                        strHeaderR1 = strHeaderR1.Replace("{STAGE_NAME}", "Stage : " + Stage.Note);   
                        strHeaderR1 = strHeaderR1.Replace("{REPORT_TYPE}", "(" + ReportName + ")"); 
                    }

                    

                    //--------To give colspan for report Header-----------
                    int columncount = AudittrailDataTable.Columns.Count;
                    // The report heading is given a span of one cell per data column.
                    string strHeaderColspan = strHeaderR1;
                    strHeaderColspan = strHeaderColspan.Replace("{DATA_REPORT_COLSPAN}",columncount.ToString());
                    strHeaderR1 = strHeaderColspan;


                    //------------for Header Report----
                    string[] strSplitReportHeaderTD = strHeaderR1.Split(new string[] { "{HEADER_COLUMN_CHANNEL}" }, StringSplitOptions.None);
                    // The split yields text before the first marker, the header-cell template
                    // between the two markers, and everything after, which holds the row template.
                    string strReportHeaderTD = strSplitReportHeaderTD[1];
                    string strHeaderColumnChannel = CreateDataReportHeaderColumnChannel(strReportHeaderTD);
                    

                    strHeaderR1 = strSplitReportHeaderTD[0] + strHeaderColumnChannel;

                    //---------for data Row

                    string strDataTemplate = strSplitReportHeaderTD[2];


                    if (AudittrailDataTable.Rows.Count > 0)
                    {

                        string[] strsplitdataRowTD = null;

                        String strDataAllRow = "";

                        for (int isrNo = 0; isrNo < AudittrailDataTable.Rows.Count; isrNo++)
                        {
                            // The row section is cut at {DATA_ROW}, with the row template between
                            // the markers. That row is then cut at {DATA_CHANNEL_COLUMN} into row
                            // prefix, cell template and row suffix.
                            strsplitdataRowTD = strDataTemplate.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);
                            string strDataR1 = strsplitdataRowTD[0];
                            string strsplitdataRowTD1 = strsplitdataRowTD[1];

                            string[] strsplitChannelColumnData = strsplitdataRowTD1.Split(new string[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);

                            string strDataColumnTemplate1 = strsplitChannelColumnData[1];
                            string strDataColumnChannel = CreateDataReportDataColumnChannel(strDataColumnTemplate1, isrNo);


                            // Each record yields row prefix, then one filled cell per column, then
                            // row suffix. For example, 2 records of 3 columns give 2 rows of 3
                            // cells.
                            strDataAllRow = strDataAllRow + strsplitChannelColumnData[0] + strDataColumnChannel + strsplitChannelColumnData[2];

                        }

                        // After the loop, the text after the last {DATA_ROW} marker closes the
                        // data section.
                        strHeaderR1 = strHeaderR1 + strDataAllRow + strsplitdataRowTD[2];


                    }
                    else
                    {
                        String[] strsplitdataRowTD = null;

                        // With no records, only the text around the row template is kept, so the
                        // table has a header and no data rows.
                        strsplitdataRowTD = strDataTemplate.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);

                        strHeaderR1 = strHeaderR1 + strsplitdataRowTD[0] + strsplitdataRowTD[2];
                    }





                    strHtmlTemplate = strHeaderR1;
                }
            }
            catch (Exception)
            {
                // Any failure, such as a missing marker, yields an empty string rather than a
                // partial page.
                strHtmlTemplate = "";
            }
            return strHtmlTemplate;
        }


        /// <summary>
        /// Concatenates one copy of the header template per column, with {HEADER_NAME} replaced by
        /// the column's ColumnName (not its Caption, and not HTML-encoded).
        /// </summary>
        private string CreateDataReportHeaderColumnChannel(string strHeaderColumnChannelTemplate)
        {
            //---------Create Column Header according to channels

            int columncount = AudittrailDataTable.Columns.Count;
            String strhtml = "";
            string[] columnName = new string[columncount];
            for (int icolNum = 0; icolNum < columncount; icolNum++)
            {

                columnName[icolNum] = AudittrailDataTable.Columns[icolNum].ColumnName;
               

                strhtml += strHeaderColumnChannelTemplate.Replace("{HEADER_NAME}", columnName[icolNum]);
                
            }

            return strhtml;
        }

        /// <summary>
        /// Builds the cells of record irecNo, one per column in table order.
        /// </summary>
        private string CreateDataReportDataColumnChannel(string strDataColumnChannelTemplate, int irecNo)
        {
            //---------Create Column Data according to channels
            int columncount = AudittrailDataTable.Columns.Count;
            String strhtml = "";
            for (int icolNum1 = 0; icolNum1 < columncount; icolNum1++)
            {

                string strData = System.Net.WebUtility.HtmlEncode(AudittrailDataTable.Rows[irecNo][icolNum1].ToString());
                                

                // Every cell is rendered with the same template, filled with the HTML-encoded
                // value of ToString().
                strhtml += strDataColumnChannelTemplate.Replace("{AUDITRAIL_DATA}", strData);
            }

            return strhtml;

        }

      
    }
}
