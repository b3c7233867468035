/*
 * Builds the statistical-calculations report as HTML by filling a template read from resources.
 * Generate cuts out the section between the {STAGE} and {AVERAGE_REPORT} markers and fills in the
 * stage and report names. Then, for each batch record, it adds a date row when the date changes
 * and a data row from CreateAverageReportRows. The row templates sit between paired {DATE_ROW} and
 * {DATA_ROW} markers; the generated rows replace them, while the text before and after them is
 * kept.
 */
using System;
using System.Globalization;

using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportUtility.Properties;

namespace com.dalrodor.reportutil
{
    class StatisticalCalculationsReport_HTML_Format_1 : StatisticalCalculationsReport
    {
        #region Override Methods

        /// <summary>
        /// This HTML variant adds nothing to a PDF document; its output comes from Generate().
        /// </summary>
        internal override void Generate(Document document)
        {
        }

        internal override string Generate( )
        {
            string strOuput;
            strOuput = Resources.HtmlReportTemplate_1;
               
            // An empty resource is returned as is, so the report comes out empty.
            if (strOuput != "")	//Resource file
            {
                string[] strArr;
                // Only index 1 of each split is kept, which is the text between the first and
                // second marker, so everything outside that section is left out of the output.
                strArr = strOuput.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);
                string strTrim = strArr[1];

                strArr = strTrim.Split(new string[] { "{AVERAGE_REPORT}" }, StringSplitOptions.None);

                strTrim = strArr[1];

                // A stage note of "Default" leaves the stage line blank and shows the plain report
                // name; any other note is shown as "Stage : <note>" with the report name in
                // parentheses.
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

                string[] arrAverageReport = null;
                string[] arrDataRow = null;
                string finalStr = "";
                
                DateTime? tempcheck;

                tempcheck = null;
                int rowCount = BatchDataTable.Rows.Count;

                for (int recNo = 0; recNo < rowCount; recNo++)
                {

                    DateTime dtTime = DateTime.ParseExact(BatchDataTable.Rows[recNo][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                    string strTime = dtTime.ToString(ReportConstants.DATE_STAMP_FORMAT , CultureInfo.InvariantCulture);
                    
                    // Index 0 of the {DATE_ROW} split is the text before the row templates and
                    // index 1 is the date-row template; index 1 of the {DATA_ROW} split is the
                    // data-row template and index 2 is the text after it. These splits give the
                    // same result on every pass.
                    arrAverageReport = strTrim.Split(new string[] { "{DATE_ROW}" }, StringSplitOptions.None);
                    string strDateRow = arrAverageReport[1];

                    arrDataRow = strTrim.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);
                    string strDataRowTemplate = arrDataRow[1];

                    string Date = "";
                    // A date row is emitted only when the date changes from the previous record.
                    if (dtTime.Date != tempcheck)
                    {
                        tempcheck = dtTime.Date;
                        Date = strDateRow.Replace("{DATE}", strTime);
                    }

                    string averageReport =CreateAverageReportRows(strDataRowTemplate, recNo);

                    finalStr = finalStr + Date + averageReport;
                   
                }

                // The generated rows take the place of the templates: the prefix comes first, then
                // the rows in record order, then the text after the second {DATA_ROW} marker.
                strOuput =(arrAverageReport[0] + finalStr + arrDataRow[2]);
            }
            return strOuput;
        }



        /// <summary>
        /// Fills one copy of the data-row template from a fresh BatchRecordStatistics computed for
        /// record recNo and returns it; the caller appends it after any date row.
        /// </summary>
        private string CreateAverageReportRows(string strDataRowTemplate, int recNo)
        {
            int rowCount = BatchDataTable.Rows.Count;
            string temStr = "";
            BatchRecordStatistics recordStatistics = new BatchRecordStatistics(BatchDataTable, ChannelDataTable, SelectedChannels);

            DateTime dtTime = DateTime.ParseExact(BatchDataTable.Rows[recNo][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
            string strTime = dtTime.ToString(ReportConstants.TIME_STAMP_FORMAT);

            strDataRowTemplate = strDataRowTemplate.Replace("{TIME}", strTime);

            
            recordStatistics.compute(recNo);

            BaseColor cc = ((recNo + 1) % 5 == 0) ? ReportConstants.BLOCK_CELL_BACKGROUND : null;
            string strVal = null;

            // A NaN statistic shows as "--". Any difference with NaN is also NaN, so the derived
            // spreads below show "--" when either side is missing.
            double dMin = recordStatistics.getMinVal();
            if (!Double.IsNaN(dMin)) strVal = String.Format(this.ReportInputs.GetPrecision, dMin);
            else strVal = "--";
            strDataRowTemplate = strDataRowTemplate.Replace("{MINIMUM}", strVal);

            string strMinChannels = recordStatistics.getMinChannelsString();
            strDataRowTemplate = strDataRowTemplate.Replace("{MIN_CHANNEL}", strMinChannels);

            double dMax = recordStatistics.getMaxVal();
            if (!Double.IsNaN(dMax)) strVal = String.Format(this.ReportInputs.GetPrecision, dMax);
            else strVal = "--";
            strDataRowTemplate = strDataRowTemplate.Replace("{MAXIMUM}", strVal);

            string strMaxChannels = recordStatistics.getMaxChannelsString();
            strDataRowTemplate = strDataRowTemplate.Replace("{MAX_CHANNEL}", strMaxChannels);

            // Derived spreads: e.g. max 25.0, min 21.0 and average 23.5 give MAX_MIN 4.0, MAX_AVG
            // 1.5 and AVG_MIN 2.5.
            double dMaxMin = dMax - dMin;
            if (!Double.IsNaN(dMaxMin)) strVal = String.Format(this.ReportInputs.GetPrecision, dMaxMin);
            else strVal = "--";
            strDataRowTemplate = strDataRowTemplate.Replace("{MAX_MIN}", strVal);

            double dAverage = recordStatistics.getAverage();
            if (!Double.IsNaN(dAverage)) strVal = String.Format(this.ReportInputs.GetPrecision, dAverage);
            else strVal = "--";
            strDataRowTemplate = strDataRowTemplate.Replace("{AVERAGE}", strVal);

            double dStdDev = recordStatistics.getStdDev();
            if (!Double.IsNaN(dStdDev)) strVal = String.Format(this.ReportInputs.GetPrecision, dStdDev);
            else strVal = "--";
            strDataRowTemplate = strDataRowTemplate.Replace("{STD_DEV}", strVal);

            double dMaxAvg = dMax - dAverage;
            if (!Double.IsNaN(dMaxAvg)) strVal = String.Format(this.ReportInputs.GetPrecision, dMaxAvg);
            else strVal = "--";
            strDataRowTemplate = strDataRowTemplate.Replace("{MAX_AVG}", strVal);

            double dAvgMin = dAverage - dMin;
            if (!Double.IsNaN(dAvgMin)) strVal = String.Format(this.ReportInputs.GetPrecision, dAvgMin);
            else strVal = "--";
            strDataRowTemplate = strDataRowTemplate.Replace("{AVG_MIN}", strVal);


            // Elapsed cycle time assumes an even interval taken from the first two records: with
            // 30 s between them, record 4 shows 00:02:00 in the time format. A batch with one row
            // shows a zero cycle time.
            dtTime =
                new System.DateTime(rowCount < 2 ? 0 : recNo * 
                    (DateTime.ParseExact(BatchDataTable.Rows[1][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks - 
                    DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks));
            // The elapsed time is a DateTime counted from tick 0 and is formatted like a time
            // stamp; ticks outside DateTime's range make the constructor above throw, and nothing
            // in Generate catches it.
            string strCycleTime = dtTime.ToString(ReportConstants.TIME_STAMP_FORMAT);
            strDataRowTemplate = strDataRowTemplate.Replace("{CYCLE_TIME}", strCycleTime);

            temStr += strDataRowTemplate;
            return temStr;
        }

        
        #endregion
    }

}
