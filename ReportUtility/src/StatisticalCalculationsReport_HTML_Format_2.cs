/*
 * Builds the statistical-calculations report as HTML from a resource template and streams the
 * output into one StringBuilder. Generate keeps the text between the {STAGE} and {AVERAGE_REPORT}
 * markers and fills in the stage and report names. It splits that text once into the part before
 * the row templates, the date-row and data-row templates, and the part after them. It then appends
 * a date row on each change of date and one data row per record. CreateAverageReportRows fills the
 * data-row template for one record and appends it to the shared builder, so rows come out in
 * record order.
 */
using System;
using System.Text;
using System.Globalization;

using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;

using ReportUtility.Properties;


namespace com.dalrodor.reportutil
{
    class StatisticalCalculationsReport_HTML_Format_2 : StatisticalCalculationsReport
    {
        #region Override Methods
        /// <summary>
        /// This variant writes nothing into a PDF document; its output comes from Generate().
        /// </summary>
        internal override void Generate(Document document)
        {
        }

        internal override string Generate()
        {
            StringBuilder oStringBuilder = new StringBuilder();

            string strOuput;

            strOuput = Resources.HtmlReportTemplate_2;
                   
            // An empty resource leaves the builder empty, so the result is an empty string.
            if (strOuput != "")	//Resource file
            {
                string[] strArr;
                strArr = strOuput.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);

                // Index 1 is the text between the first and second marker; text outside it is not
                // written out.
                string strTrim = strArr[1];

                strArr = strTrim.Split(new string[] { "{AVERAGE_REPORT}" }, StringSplitOptions.None);

                strTrim = strArr[1];

                // A stage note of "Default" gives a blank stage line and the bare report name; any
                // other note gives "Stage : <note>" and the name in parentheses.
                if (Stage.Note == "Default")
                {
                    strTrim = strTrim.Replace("{STAGE_NAME}", "");
                    strTrim = strTrim.Replace("{REPORT_TYPE}", ReportName);
                }
                else
                {
                    strTrim = strTrim.Replace("{STAGE_NAME}", "Stage : " + Stage.Note);
                    strTrim = strTrim.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
                }

                int rowCount;
                string[] arrAverageReport = null;
                string[] arrDataRow = null;
                
                DateTime? tempcheck = null;
                
                rowCount = BatchDataTable.Rows.Count;

                // The text is split once, before the loop. In the first split, [0] is the text
                // before the templates and [1] is the date-row template; in the second, [1] is the
                // data-row template and [2] is the text after it. With no records, only the text
                // before and after the templates is written.
                arrAverageReport = strTrim.Split(new string[] { "{DATE_ROW}" }, StringSplitOptions.None);
                arrDataRow = strTrim.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);

                oStringBuilder.Append(arrAverageReport[0]);

                for (int recNo = 0; recNo < rowCount; recNo++)
                {
                    DateTime dtTime = DateTime.ParseExact(BatchDataTable.Rows[recNo][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                    string Date = "";
                    
                    // The date heading appears only when the date differs from the previous record's.
                    if (dtTime.Date != tempcheck)
                    {
                        tempcheck = dtTime.Date;
                        Date = arrAverageReport[1].Replace("{DATE}", dtTime.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture));
                    }
                    oStringBuilder.Append(Date);

                    CreateAverageReportRows(arrDataRow[1], recNo,oStringBuilder);
                   
                }
                oStringBuilder.Append(arrDataRow[2]);
            }
            return oStringBuilder.ToString();
        }

        

        /// <summary>
        /// The getters are read only after compute(recNo) on a fresh statistics object for this
        /// record; a statistic that is NaN shows as "--".
        /// </summary>
        private void CreateAverageReportRows(string strDataRowTemplate, int recNo,StringBuilder objStringBuilder)
        {
            int rowCount = BatchDataTable.Rows.Count;
           
            BatchRecordStatistics recordStatistics = new BatchRecordStatistics(BatchDataTable, ChannelDataTable, SelectedChannels);

            DateTime dtTime = DateTime.ParseExact(BatchDataTable.Rows[recNo][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
            strDataRowTemplate = strDataRowTemplate = strDataRowTemplate.Replace("{TIME}", dtTime.ToString(ReportConstants.TIME_STAMP_FORMAT));

            recordStatistics.compute(recNo);

            BaseColor cc = ((recNo + 2) % 5 == 0) ? ReportConstants.BLOCK_CELL_BACKGROUND : null;


            if (!Double.IsNaN(recordStatistics.getMinVal())) strDataRowTemplate = strDataRowTemplate.Replace("{MINIMUM}", String.Format(this.ReportInputs.GetPrecision, recordStatistics.getMinVal()));
            else strDataRowTemplate = strDataRowTemplate.Replace("{MINIMUM}", "--");
                        
            strDataRowTemplate = strDataRowTemplate.Replace("{MIN_CHANNEL}", recordStatistics.getMinChannelsString());
            

            if (!Double.IsNaN(recordStatistics.getMaxVal())) strDataRowTemplate = strDataRowTemplate.Replace("{MAXIMUM}", String.Format(this.ReportInputs.GetPrecision, recordStatistics.getMaxVal()));
            else strDataRowTemplate = strDataRowTemplate.Replace("{MAXIMUM}", "--");
                      

            strDataRowTemplate = strDataRowTemplate.Replace("{MAX_CHANNEL}", recordStatistics.getMaxChannelsString());
                     
            // Differences carry NaN through, so a missing min or max also shows "--" here.
            // Example: max 25.0 and min 21.0 give 4.0.
            double dMaxMin = recordStatistics.getMaxVal() - recordStatistics.getMinVal();
            if (!Double.IsNaN(dMaxMin)) strDataRowTemplate = strDataRowTemplate.Replace("{MAX_MIN}", String.Format(this.ReportInputs.GetPrecision, dMaxMin));
            else strDataRowTemplate = strDataRowTemplate.Replace("{MAX_MIN}", "--");
                      

            if (!Double.IsNaN(recordStatistics.getAverage())) strDataRowTemplate = strDataRowTemplate.Replace("{AVERAGE}", String.Format(this.ReportInputs.GetPrecision, recordStatistics.getAverage()));
            else strDataRowTemplate = strDataRowTemplate.Replace("{AVERAGE}", "--");            
                       

            if (!Double.IsNaN(recordStatistics.getStdDev())) strDataRowTemplate = strDataRowTemplate.Replace("{STD_DEV}", String.Format(this.ReportInputs.GetPrecision, recordStatistics.getStdDev()));
            else strDataRowTemplate = strDataRowTemplate.Replace("{STD_DEV}", "--");
                       

            // Max 25.0 and average 23.5 give 1.5 here; average 23.5 and min 21.0 give 2.5 below.
            double dMaxAvg = recordStatistics.getMaxVal() - recordStatistics.getAverage();
            if (!Double.IsNaN(dMaxAvg)) strDataRowTemplate = strDataRowTemplate.Replace("{MAX_AVG}", String.Format(this.ReportInputs.GetPrecision, dMaxAvg));
            else strDataRowTemplate = strDataRowTemplate.Replace("{MAX_AVG}", "--");
                      
            double dAvgMin = recordStatistics.getAverage() - recordStatistics.getMinVal();
            if (!Double.IsNaN(dAvgMin)) strDataRowTemplate = strDataRowTemplate.Replace("{AVG_MIN}", String.Format(this.ReportInputs.GetPrecision, dAvgMin));
            else strDataRowTemplate = strDataRowTemplate.Replace("{AVG_MIN}", "--");
                       
            // Cycle time is recNo times the gap between the first two records; a single-row
            // batch has a cycle time of zero.
            dtTime = (rowCount < 2) ? new System.DateTime(0) : new System.DateTime(recNo * 
                (DateTime.ParseExact(BatchDataTable.Rows[1][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks - 
                 DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks));
            
            // The elapsed time is a DateTime counted from tick 0 and is formatted like a time
            // stamp; ticks outside DateTime's range, e.g. when the second record is earlier than
            // the first, make the constructor above throw out of Generate.
            strDataRowTemplate = strDataRowTemplate.Replace("{CYCLE_TIME}", dtTime.ToString(ReportConstants.TIME_STAMP_FORMAT));

            // Appended straight after any date row that Generate wrote for this record.
            objStringBuilder.Append(strDataRowTemplate);
        }


        #endregion
    }
}
