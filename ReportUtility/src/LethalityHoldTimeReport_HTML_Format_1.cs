/*
 * Builds one HTML lethality report from the HtmlReportTemplate_1 resource by splitting the
 * template at {…} markers and filling each piece. Generate runs GenerateReport once for the F0/Fh
 * pass and once for the Fd pass, setting the shared parameter fields first, because GenerateReport
 * and its helpers read those fields rather than taking arguments. Each pass builds a
 * BatchChannelStatistics, emits a channel header row, then one data row per record with a derived
 * timestamp and one cell per channel, inserting a date header whenever the calendar date changes.
 * It then renders a bar chart PNG and a formula section, and appends both after the rows.
 */
using System;
using System.Globalization;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Data.SqlClient;
using ReportUtility.Properties;
using ZedGraph;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace com.dalrodor.reportutil
{
    internal class LethalityHoldTimeReport_HTML_Format_1 : LethalityHoldTimeReport
    {
        /// <summary>
        /// Parameters for the pass being generated. Generate overwrites them before each
        /// GenerateReport call, so the F0/Fh values are gone once the Fd pass starts.
        /// </summary>
        private double dZValue;
        private double dBaseTemperature;
        private double dCalculationTemperature;

        /// <summary>
        /// Also selects the chart file name in GetF0FhFdGraph and the formula image and text in
        /// GetF0FhFdValue.
        /// </summary>
        private bool bISF0Report;        // true: Generating F0/Fh report. false: Generating Fd report.

        /// <summary>
        /// Rebuilt on every GenerateReport call. The row helpers read its F0 data start index when
        /// they derive timestamps, so it must be set before they run.
        /// </summary>
        private BatchChannelStatistics batchChannelStatistics = null;        

        /// <summary>
        /// Produces up to two sections in a fixed order, F0/Fh first and then Fd. If neither input
        /// flag is set, the result is an empty string.
        /// </summary>
        internal override string Generate()
        {
            String strReport = "";
            String strFDReport = "";
            if (ReportInputs.IsF0FhReport)
            {                
                dZValue = ReportInputs.ZValue;
                dBaseTemperature = ReportInputs.BaseTemperature;
                dCalculationTemperature = ReportInputs.CalculationTemperature;
                bISF0Report = true;

                strReport = GenerateReport();
            }

            if (ReportInputs.IsFdReport)
            {
                dZValue = ReportInputs.ZValueForFd;
                dBaseTemperature = ReportInputs.BaseTemperatureForFd;
                dCalculationTemperature = ReportInputs.CalculationTemperatureForFd;
                bISF0Report = false;

                strFDReport = GenerateReport();
            }

            // C# string concatenation treats null as empty, so a pass whose GenerateReport
            // returned null adds nothing to the output.
            return strReport + strFDReport;
        }

        /// <summary>
        /// Renders one section using the current field values. It returns null when no channel
        /// statistics are available and returns the empty string when the template resource is
        /// empty.
        /// </summary>
        private String GenerateReport()
        {
            String strF0FhContent = ReportUtility.Properties.Resources.HtmlReportTemplate_1;

            // The splits below index into fixed positions, so the template must contain every
            // marker used here. Otherwise the array indexing throws.
            if (strF0FhContent != "")
            {
                //split at first stage
                String[] strSFirstSplit = strF0FhContent.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);

                //split at second stage
               String[] strSecondSplit = strSFirstSplit[1].Split(new string[] { "{F0_FH_REPORT}" }, StringSplitOptions.None);                


               // Only the text after the first {F0_FH_REPORT} marker, up to the next one, is kept.
               // Everything before the {STAGE} and {F0_FH_REPORT} markers is dropped from the
               // result.
               String strFHContent = strSecondSplit[1];
               // For a stage whose note is "Default", the stage line is blanked and the report
               // name appears bare. Any other note is shown as "Stage : note" with the report name
               // in parentheses.
               if (Stage.Note == "Default")
               {

                   strFHContent = strFHContent.Replace("{STAGE_NAME}", "");
                   strFHContent = strFHContent.Replace("{REPORT_TYPE}", ReportName);
               }
               else
               {                  
                  strFHContent = strFHContent.Replace("{STAGE_NAME}", "Stage : " + Stage.Note);
                  strFHContent = strFHContent.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
               }

               

                String strF0FhTableContent = strFHContent;

                // The statistics come from the filtered table or the full batch table. The
                // timestamp calculations further down must read the same table, or the times will
                // not match the values.
                if (ReportInputs.IsFilteredF0Calculation)
                    batchChannelStatistics = new BatchChannelStatistics(FilteredBatchDataTable, SelectedChannels);
                else
                    batchChannelStatistics = new BatchChannelStatistics(BatchDataTable, SelectedChannels);


                batchChannelStatistics.setZValue(dZValue);                

                // Individual mode sets the temperatures without the whole-batch flag. Otherwise
                // IsHoleBatchF0Calculation is passed along with each temperature.
                if (ReportInputs.IsF0FDCalcIndividual)
                {
                    batchChannelStatistics.setIndividualBaseTemperature(dBaseTemperature);
                    batchChannelStatistics.setIndividualF0CalculationTemperature(dCalculationTemperature);
                }
                else
                {
                    batchChannelStatistics.setBaseTemperature(dBaseTemperature, ReportInputs.IsHoleBatchF0Calculation);
                    batchChannelStatistics.setF0CalculationTemperature(dCalculationTemperature, ReportInputs.IsHoleBatchF0Calculation);
                }

                ChannelStatistics[] selectedChannelsF0Statistics = batchChannelStatistics.getF0DataChannelStatistics();

                // With no statistics there is nothing to render, so the whole section is skipped.
                if(selectedChannelsF0Statistics == null)
                {
                    return null;
                }

                // One column per channel plus one for Time. It is used as the colspan of the date
                // header row so that the header spans the full table width.
                int iNoOfColumns = this.ChannelDataTable.Columns.Count + 1;                

                //split at third stage
                String[] strFhSplitThird = strF0FhTableContent.Split(new string[] { "{HEADER_COLUMN_CHANNEL}" }, StringSplitOptions.None);

                // The marker appears twice. Index 1 is the per-channel fragment to repeat, and
                // index 2 is the rest of the template, which holds the data rows and the graph.
                String strF0HeaderColumnChannel = strFhSplitThird[1];
                String strChannelHeaderContent = CreateF0FhFdHeaderColumnChannel(strF0HeaderColumnChannel);
                strF0FhTableContent = strFhSplitThird[0] + strChannelHeaderContent;                

                // This remainder is split twice, once at {DATA_ROW} for the row pieces and once at
                // {F0_FH_GRAPH} for the chart piece.
                String strFhSplitFourth = strFhSplitThird[2];
                String[] strFhSplitFifth = null ;

                String strF0DataContent = "";

                // Starting at null guarantees that the first record always gets a date header.
                DateTime? prevDate = null;

                // The record count is taken from the first channel only, so every channel is
                // expected to hold at least this many F0 values. An empty statistics array would
                // throw here.
                int iNoOfRecord = selectedChannelsF0Statistics[0].getF0Values().Length;

                DateTime dtTimeVal = new DateTime();

                for (int i = 0; i < iNoOfRecord; i++)
                {
                    // The timestamp is the first row's time plus (i + start index) times the gap
                    // between the first two rows. For example, with rows at 10:00:00 and 10:00:10,
                    // a start index of 3 and i = 2, the time is 10:00:50. The table needs at least
                    // two rows.
                    if (!Convert.ToBoolean(ReportInputs.IsFilteredF0Calculation))
                        dtTimeVal = new DateTime(DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks + (i + batchChannelStatistics.getF0DataStartIndex()) * (DateTime.ParseExact(BatchDataTable.Rows[1][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks - DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks));
                    else
                        dtTimeVal = new DateTime(DateTime.ParseExact(FilteredBatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks + (i + batchChannelStatistics.getF0DataStartIndex()) * (DateTime.ParseExact(FilteredBatchDataTable.Rows[1][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks - DateTime.ParseExact(FilteredBatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks));
                    
                   
                    String strD = dtTimeVal.ToString(ReportConstants.DATE_STAMP_FORMAT, CultureInfo.InvariantCulture);
                    // split at fifth stage
                    strFhSplitFifth = strFhSplitFourth.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);
                    // Piece 0 is the date header and piece 1 is the data row template.
                    String beginT = strFhSplitFifth[0];
                    String dataT = strFhSplitFifth[1];
                    String endT = strFhSplitFifth[2];
                    String strR = "";

                    // A date header goes in whenever the date changes.
                    if (dtTimeVal.Date != prevDate)
                    {
                        prevDate = dtTimeVal.Date;
                        // The date header is emitted only when the date changes, so a run that
                        // spans midnight gets a second header before the first record of the new
                        // day.
                        strR = beginT.Replace("{FO_FH_REPORT_COLSPAN}", Convert.ToString(iNoOfColumns));
                        strR = strR.Replace("{DATE}", strD);
                    }

                    String strF0DataRow = CreateFoFhReportRows(dataT, selectedChannelsF0Statistics, i);
                    
                    strF0DataContent += strR + strF0DataRow;

                }

                // Split at sixth stage
                String[] strFhSplitSixth = strFhSplitFourth.Split(new string[] { "{F0_FH_GRAPH}" }, StringSplitOptions.None);
                // The chart and formula fragment follows all data rows in the output.
                String strF0GraphContent = GetF0FhFdGraph(strFhSplitSixth[1], selectedChannelsF0Statistics);                


                strF0DataContent += strF0GraphContent;


                strF0FhTableContent += strF0DataContent;

                strFHContent = strF0FhTableContent;

                strF0FhContent = strFHContent;
            }


            return strF0FhContent;
        }

        /// <summary>
        /// Repeats the header fragment once per channel column, in table column order, taking each
        /// name from the channel-name row of ChannelDataTable.
        /// </summary>
        private String CreateF0FhFdHeaderColumnChannel(String strHeaderColumnChannelTemplate)
        {
            int iNoOfColumns = this.ChannelDataTable.Columns.Count + 1;
            String strReportHeaderColumnChannel = "";
            String[] strReportHeader = new String[iNoOfColumns];
            strReportHeader[0] = "Time";
            for (int i = 1; i < iNoOfColumns; i++)
            {
                strReportHeader[i] = Convert.ToString(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][i - 1]);
                strReportHeaderColumnChannel += strHeaderColumnChannelTemplate.Replace("{CHANNEL_NAME}", strReportHeader[i]);
            }

            return strReportHeaderColumnChannel;
        }


        /// <summary>
        /// Fills one data row. The time cell is computed independently with the same formula as
        /// GenerateReport, so both must stay in step or the date headers and time cells will
        /// disagree.
        /// </summary>
        private String CreateFoFhReportRows(String strDataRowTemplate, ChannelStatistics[] selectedChannelsF0Statistics, int recNo)
        {
            String strReportDataRows = "";

            if(selectedChannelsF0Statistics == null)
                return null;

            int iNoOfRecord = 0;
            iNoOfRecord = selectedChannelsF0Statistics[0].getF0Values().Length;      
            String strReportDataRow = strDataRowTemplate;

            // Debug.WriteLine is compiled only into DEBUG builds. It traces the row number
            // together with the wall-clock time.
            Debug.WriteLine("Row:  " + recNo.ToString() + " : " + DateTime.Now.ToString());

            DateTime dtTimeVal = new DateTime();
            
            // As in GenerateReport, record recNo sits at the first row time plus (recNo + start
            // index) sample intervals.
            if(!Convert.ToBoolean(ReportInputs.IsFilteredF0Calculation))
                dtTimeVal = new DateTime(DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks + (recNo + batchChannelStatistics.getF0DataStartIndex()) * (DateTime.ParseExact(BatchDataTable.Rows[1][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks - DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks));
            else
                dtTimeVal = new DateTime(DateTime.ParseExact(FilteredBatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks + (recNo + batchChannelStatistics.getF0DataStartIndex()) * (DateTime.ParseExact(FilteredBatchDataTable.Rows[1][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks - DateTime.ParseExact(FilteredBatchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).Ticks));


            String strTimeVal = null;

            // No culture is passed here, so the time text follows the current culture, unlike the
            // invariant-culture date header.
            strTimeVal = dtTimeVal.ToString(ReportConstants.TIME_STAMP_FORMAT);

            strReportDataRow = strReportDataRow.Replace("{TIME}", strTimeVal);


            //split at first stage
            String[] strF0FhSplitFirst = strReportDataRow.Split(new string[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);
            // The {DATA_CHANNEL_COLUMN} marker appears twice. The text before and after it is kept
            // once, and the fragment between is repeated per channel.
            String strTempReportDataRows = strF0FhSplitFirst[1];
            String strKSITempReportDataRows = CreateF0FhReportDataColumnChannel(strTempReportDataRows, recNo, selectedChannelsF0Statistics);
            strReportDataRows += strF0FhSplitFirst[0] + strKSITempReportDataRows + strF0FhSplitFirst[2];

            return strReportDataRows;
        }

        /// <summary>
        /// Emits one cell per statistics entry, in array order, holding that channel's F0 value at
        /// record recNo.
        /// </summary>
        private String CreateF0FhReportDataColumnChannel(String strDataColumnChannelTemplate, int recNo, ChannelStatistics[] selectedChannelsF0Statistics)
        {
            int iNoOfColumns = this.ChannelDataTable.Columns.Count + 1;
            String strReportDataRowsColumns = "";

            if (selectedChannelsF0Statistics == null)
            {
                return null;
            }

    
            foreach (ChannelStatistics chStat in selectedChannelsF0Statistics)
            {                
                // Throws if a channel has fewer values than the first channel, because the record
                // count came from channel 0.
                String strChannelValue = String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, chStat.getF0Values()[recNo]);
                strReportDataRowsColumns += strDataColumnChannelTemplate.Replace("{DATA_VALUE}", strChannelValue);
            }

            return strReportDataRowsColumns;
        }

        /// <summary>
        /// Draws the final value of each channel as a bar, saves the chart as PNG under
        /// ReportImagePath, and points the template at it through the web path. The F0/Fh and Fd
        /// sections use their own file names.
        /// </summary>
        private String GetF0FhFdGraph(String strF0FhContent, ChannelStatistics[] selectedChannelsF0Statistics)
        {
            // The control is created only to render an image and is never shown.
            ZedGraphControl zgc = new ZedGraphControl();
            GraphPane myPane = zgc.GraphPane;

            String strKSIPicName = strF0FhContent;


            if (selectedChannelsF0Statistics == null)
            {
                return null;
            }

            myPane.Title.Text = "Lethality Graph";
            myPane.XAxis.Title.Text = "Channels";
            myPane.YAxis.Title.Text = "Lethality Value";

            double[] dtValArr = new double[selectedChannelsF0Statistics.Length];
            String[] strNameArr = new String[selectedChannelsF0Statistics.Length];
            
            for (int i = 0; i < selectedChannelsF0Statistics.Length; i++)
            {
                // Bar i is labelled from column i of the channel-number row, so the statistics
                // order must match the column order of ChannelDataTable.
                dtValArr[i] = selectedChannelsF0Statistics[i].getF0Value();                
                strNameArr[i] = "Ch " + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][i].ToString();
            }

            BarItem myCurve = myPane.AddBar("Curve", null, dtValArr, Color.Blue);            

            myCurve.Bar.Fill.Type = FillType.Solid;            

            myPane.XAxis.MajorTic.IsBetweenLabels = true;
            // Labels are rotated vertically and used as text categories, so every channel keeps
            // its own tick.
            myPane.XAxis.Scale.FontSpec.Angle = 90;
            myPane.XAxis.Scale.TextLabels = strNameArr;
            myPane.XAxis.Type = AxisType.Text;
            

            zgc.BackColor = System.Drawing.Color.White;
            zgc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            myPane.Legend.IsVisible = false;
            myPane.Chart.Fill = new Fill(Color.White,
                Color.FromArgb(255, 255, 166), 90F);
            myPane.Fill = new Fill(Color.FromArgb(250, 250, 255));
            // The "f0" format prints each bar value rounded to whole numbers.
            BarItem.CreateBarLabels(myPane, false, "f0");

            // Recomputes the axis scales from the bar data before the image is taken.
            zgc.AxisChange();
            int imgWidth = 520;
            int imgHeight = 300;

            // If sizing the control fails, the chart section is dropped and the caller appends
            // nothing for it.
            try
            {
                zgc.Width = imgWidth;
                zgc.Height = imgHeight;
            }
            catch
            {
                return null;
            }
            
            string strChartFile = bISF0Report ? "F0FhChart.PNG" : "FdChart.PNG";
            // File errors during the save are ignored, so the HTML still points at the chart path
            // even when no image was written.
            try
            {
                zgc.GetImage().Save(ReportImagePath + strChartFile, System.Drawing.Imaging.ImageFormat.Png);
            }
            catch (FileNotFoundException)
            { }
            catch (IOException)
            { }

            // The link uses the web path plus "Images/", while the file is saved under
            // ReportImagePath. The two locations must refer to the same folder.
            strF0FhContent = strKSIPicName.Replace("{GRAPH_IMAGE_SOURCE}", ReportImageWebPath + "Images/" + strChartFile);

            strKSIPicName = strF0FhContent;

            strKSIPicName = GetF0FhFdGraphData(strKSIPicName);           

            strF0FhContent = strKSIPicName;

            return strF0FhContent;
        }

        /// <summary>
        /// Fills the part between the two {F0_FH_GRAPH_REPORT} markers and keeps the text before
        /// and after it unchanged.
        /// </summary>
        private String GetF0FhFdGraphData(String strF0FhContent)
        {
            String strKSIPicData = strF0FhContent;
            
            String[] strFhSplitFirst = strKSIPicData.Split(new string[] { "{F0_FH_GRAPH_REPORT}" }, StringSplitOptions.None);
            String strF0FhValue = GetF0FhFdValue(strFhSplitFirst[1]);
            

            strKSIPicData = strFhSplitFirst[0] + strF0FhValue + strFhSplitFirst[2];            

            return strKSIPicData;
        }

        /// <summary>
        /// Fills the parameter and formula placeholders from the fields of the current pass.
        /// </summary>
        private String GetF0FhFdValue(String strF0FhContent)
        {
            String strKSIPicValue = strF0FhContent;            

            strKSIPicValue = strKSIPicValue.Replace("{BASE_TEMPRATURE}", String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, dBaseTemperature));
            
            strKSIPicValue = strKSIPicValue.Replace("{Z_VALUE}", String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2,dZValue));
            
            strKSIPicValue = strKSIPicValue.Replace("{LETHALITY_CALCULATION_TEMP}", String.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, dCalculationTemperature));

            // The F0 and Fh cases share one formula image resource and differ only in the saved
            // file name. The Fd pass uses its own resource and header.
            if (bISF0Report && ReportInputs.IsF0Report)
            {
                strKSIPicValue = strKSIPicValue.Replace("{FORMULA_HEADER}", "Formula for Lethality or Sterilization :");
                Resources.F0Fh.Save(ReportImagePath + "F0.PNG", System.Drawing.Imaging.ImageFormat.Png);
                strKSIPicValue = strKSIPicValue.Replace("{FORMULA_IMAGE_SOURCE}", ReportImageWebPath + "Images/" + "F0.PNG");
            }
            else if (bISF0Report && !ReportInputs.IsF0Report)
            {
                strKSIPicValue = strKSIPicValue.Replace("{FORMULA_HEADER}", "Formula for Lethality or Sterilization :");
                Resources.F0Fh.Save(ReportImagePath + "Fh.PNG", System.Drawing.Imaging.ImageFormat.Png);
                strKSIPicValue = strKSIPicValue.Replace("{FORMULA_IMAGE_SOURCE}", ReportImageWebPath + "Images/" + "Fh.PNG");
            }
            else
            { 
                strKSIPicValue = strKSIPicValue.Replace("{FORMULA_HEADER}", "Formula for Depyrogenation :");
                Resources.Fd.Save(ReportImagePath + "Fd.PNG", System.Drawing.Imaging.ImageFormat.Png);
                strKSIPicValue = strKSIPicValue.Replace("{FORMULA_IMAGE_SOURCE}", ReportImageWebPath + "Images/" + "Fd.PNG");
            }
            
            
            // The description begins with two newlines and is then followed by the symbol
            // definitions for the selected case.
            String strFormulaDesc = "\n\n";
            
            if (bISF0Report && ReportInputs.IsF0Report)
                strFormulaDesc += "Where,   F0 = number of equivalent minutes of steam sterilization at given base \n                       temperature.\n";
            else if (bISF0Report && !ReportInputs.IsF0Report)
                strFormulaDesc += "Where,   Fh = number of equivalent minutes of heat sterilization at given base \n                       temperature.\n";
            else
                strFormulaDesc += "Where,   Fd = number of equivalent minutes of steam depyrogenation at given base \n                       temperature.\n";

            strFormulaDesc += "                dt = the time interval between successive temperature measurements in second.\n                ta = the observed temperature at that particular time in °C.\n                tb = base temperature in °C.\n     \t           Z  = it is measured in °C, and is the reciprocal of the slope of the thermal \n                       death curve for the target microorganism or spore.";

            strKSIPicValue = strKSIPicValue.Replace("{FORMULA_DESCRIPTION}", strFormulaDesc);

            strF0FhContent = strKSIPicValue;

            return strF0FhContent;
        }

        /// <summary>
        /// This format produces only an HTML string, so the document-based overload is rejected.
        /// </summary>
        internal override void Generate(Document document)
        {
            throw new NotSupportedException();
        }
    }
}
