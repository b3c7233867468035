/*
 * Builds an HTML lethality report by filling placeholder markers in an embedded template,
 * producing one block for F0/Fh and one for Fd and joining them. Generate loads the Z value, the
 * base and calculation temperatures and a pass flag into fields, then GenerateReport cuts the
 * template at its markers and writes a day header and one row per F0 record. It then hands the
 * graph part to GetF0FhFdGraph, which draws a per-channel bar chart to a PNG file and passes its
 * section on to GetF0FhFdGraphData. GetF0FhFdGraphData fills the parameter and formula block
 * through GetF0FhFdValue. The fields must be set before GenerateReport runs, because the later
 * steps read them instead of taking parameters.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Windows.Forms;
using System.Globalization;

using ZedGraph;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Format 3, LethalityHoldTimeReport_HTML_Format_3 class inherits the LethalityHoldTimeReport class to provide
    /// all the functionalities of the Report
    /// 
    /// </summary>
    class LethalityHoldTimeReport_HTML_Format_3 : LethalityHoldTimeReport
    {
        /// <summary>
        /// Z value, base and calculation temperatures for the pass in progress; Generate sets them
        /// before each GenerateReport call and GetF0FhFdValue prints them, so each block shows the
        /// values of its own pass.
        /// </summary>
        private double dZValue;
        private double dBaseTemperature;
        private double dCalculationTemperature;
        /// <summary>
        /// True during the F0/Fh pass and false during the Fd pass; it picks the chart file name
        /// and, together with ReportInputs.IsF0Report, which formula image and description are
        /// written.
        /// </summary>
        private bool bISF0Report;

        /// <summary>
        /// Created anew for each pass in GenerateReport; CreateFoFhReportRows reads its F0 data
        /// start index to place each row in time.
        /// </summary>
        private BatchChannelStatistics batchChannelStatistics;

        /// <summary>
        /// generate HTML report
        /// </summary>
        /// <returns></returns>
        internal override String Generate()
        {
            // Both parts start empty so a disabled pass adds nothing. If GenerateReport returns
            // null because no statistics came back, string concatenation treats null as empty, so
            // the other part is still returned.
            String strF0 = "";
            String strFd = "";


            //generate F0 information
            if (this.ReportInputs.IsF0FhReport)
            {
                // The F0/Fh pass uses the main Z value and temperatures; these must be in the
                // fields before GenerateReport, since it and the graph and formula steps read
                // them.
                dZValue = this.ReportInputs.ZValue;
                dBaseTemperature = this.ReportInputs.BaseTemperature;
                dCalculationTemperature = this.ReportInputs.CalculationTemperature;
                bISF0Report = true;

                strF0 = GenerateReport();
            }

            //generate Fd information
            if (this.ReportInputs.IsFdReport)
            {
                // The Fd pass overwrites the same fields with the Fd settings; the F0/Fh block is
                // already rendered by then and keeps its own values.
                dZValue = this.ReportInputs.ZValueForFd;
                dBaseTemperature = this.ReportInputs.BaseTemperatureForFd;
                dCalculationTemperature = this.ReportInputs.CalculationTemperatureForFd;
                bISF0Report = false;
                strFd = GenerateReport();
            }
            // When both passes run, the F0/Fh block comes first and the Fd block follows it.
            return strF0 + strFd;
        }

        private String GenerateReport()
        {
            // Collects the whole block for this pass; an empty template leaves it empty, and the
            // method returns an empty string.
            StringBuilder objStringBuilder = new StringBuilder();

            string strHtmlTemplate = ReportUtility.Properties.Resources.HtmlReportTemplate_2;

            if (strHtmlTemplate != "")
            {
                // Index 1 is the text between the first and second {STAGE} markers, and index 1 of
                // its {F0_FH_REPORT} split is the report table; template text outside these
                // markers is not used here.
                string[] strSplit = strHtmlTemplate.Split(new string[] { "{STAGE}" }, StringSplitOptions.None);

                String strStageInfo = strSplit[1];

                String[] strSplit2 = strStageInfo.Split(new string[] { "{F0_FH_REPORT}" }, StringSplitOptions.None);

                string strF0FhTable = strSplit2[1];

                //Updating Stage name (Batch Name ex: Holding Batch, Depyrogenation Batch )
                if (Stage.Note == "Default")
                {
                    // A stage whose note is "Default" gets no stage line and shows the report name
                    // bare; any other stage shows "Stage : " with its note and the report name in
                    // brackets.
                    strF0FhTable = strF0FhTable.Replace("{STAGE_NAME}", "");
                    strF0FhTable = strF0FhTable.Replace("{REPORT_TYPE}", ReportName);
                }
                else
                {
                    strF0FhTable = strF0FhTable.Replace("{STAGE_NAME}", "Stage : " + Stage.Note);
                    strF0FhTable = strF0FhTable.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
                }

                string strRepHtmlData = strF0FhTable;

                // Statistics come from the full batch table for the selected channels; the Z value
                // is set first, then the temperatures.
                batchChannelStatistics = new BatchChannelStatistics(BatchDataTable, SelectedChannels);
                batchChannelStatistics.setZValue(dZValue);

                // Individual mode sets the temperatures through the individual setters; otherwise
                // they are set together with the whole-batch flag.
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

                // No statistics means no block for this pass; Generate still returns the other
                // pass's block.
                if (null == selectedChannelsF0Statistics)
                {
                    return null;
                }

                //no of channels
                int nTblCols = ChannelDataTable.Columns.Count + 1;

                // The text splits into the part before the channel header template (index 0), the
                // per-channel header template (index 1) and the rest, which holds the data rows
                // and the graph (index 2).
                String[] strSplit3 = strRepHtmlData.Split(new string[] { "{HEADER_COLUMN_CHANNEL}" }, StringSplitOptions.None);
                String strHeaderColumnChannelTemplate = strSplit3[1];

                String strHeaderColumnChannel = CreateF0FhFdHeaderColumnChannel(strHeaderColumnChannelTemplate);
                strRepHtmlData = strSplit3[0] + strHeaderColumnChannel;

                objStringBuilder.Append(strRepHtmlData);

                string strDataTable = strSplit3[2];

                string[] strSplit4 = null;
                DateTime? lastDay = null;

                // The row count comes from the first channel's F0 values, and every channel is
                // read at the same row indexes up to that length.
                int totalLogRecords = selectedChannelsF0Statistics[0].getF0Values().Length;

                for (int nRow = 0; nRow < totalLogRecords; nRow++)
                {
                    DateTime recordDateTime = new DateTime(DateTime.ParseExact(BatchDataTable.Rows[nRow][0].ToString(),
                                                    ReportConstants.DATE_TIME_FORMAT,
                                                    CultureInfo.InvariantCulture).Ticks + ((batchChannelStatistics.getF0DataStartIndex()) * ((DateTime.ParseExact(BatchDataTable.Rows[1][0].ToString(),
                                                    ReportConstants.DATE_TIME_FORMAT,
                                                    CultureInfo.InvariantCulture)).Ticks - (DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(),
                                                    ReportConstants.DATE_TIME_FORMAT,
                                                    CultureInfo.InvariantCulture)).Ticks)));

                    // The data part splits at {DATA_ROW} into the day header template (0) and the
                    // data row template (1); splitting inside the loop gives the same parts on
                    // each row.
                    strSplit4 = strDataTable.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);

                    string strDataRow = strSplit4[0];
                    string strDataRowTemplate = strSplit4[1];
                    string strDataRowEnd = strSplit4[2];

                    //Check if the date has been changed - need to create a seperate full row to indicate day change
                    if (recordDateTime.Date != lastDay)
                    {
                        // A separator is inserted whenever the date changes. The first row
                        // always gets one because lastDay starts at null.
                        lastDay = recordDateTime.Date;

                        // The day header spans the time column plus one column per channel, so 4
                        // channel columns give colspan 5.
                        string strDataDayHeader = strDataRow.Replace("{FO_FH_REPORT_COLSPAN}", nTblCols.ToString());
                        strDataDayHeader = strDataDayHeader.Replace("{DATE}", recordDateTime.ToString(ReportConstants.DATE_STAMP_FORMAT,
                                                                                                     CultureInfo.InvariantCulture));
                        objStringBuilder.Append(strDataDayHeader);
                    }
                    else
                        objStringBuilder.Append("");

                    // Appends the time cell and one value cell per channel for this row index.
                    CreateFoFhReportRows(strDataRowTemplate, selectedChannelsF0Statistics, nRow, objStringBuilder);
                }

                // The graph template is index 1 of the data part split at {F0_FH_GRAPH};
                // GetF0FhFdGraph appends the filled graph and parameter section after the rows.
                string[] strF0FhContent = strDataTable.Split(new string[] { "{F0_FH_GRAPH}" }, StringSplitOptions.None);
                GetF0FhFdGraph(strF0FhContent[1], selectedChannelsF0Statistics, objStringBuilder);
            }

            return objStringBuilder.ToString();
        }
        //creates report header with channel information
        //Channel info Left to right is Channel Device Number, Source DataTable and Time Period
        private String CreateF0FhFdHeaderColumnChannel(String strHeaderColumnChannelTemplate)
        {
            // Emits one header cell per ChannelDataTable column, made of the device row, the
            // channel name row and "minute" joined by <br>; only the channel cells go into the
            // returned string.
            int nTblCols = ChannelDataTable.Columns.Count + 1;
            String strHeaderColumnChannel = "";

            String[] strChannelName = new string[nTblCols];
            strChannelName[0] = "<br>Time<br>"; //time

            for (int nCol = 1; nCol < nTblCols; nCol++)
            {
                strChannelName[nCol] = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][nCol - 1].ToString() + "<br>" + ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][nCol - 1].ToString() + "<br>minute";
                strHeaderColumnChannel += strHeaderColumnChannelTemplate.Replace("{CHANNEL_NAME}", strChannelName[nCol]);
            }

            return strHeaderColumnChannel;
        }

        private void CreateFoFhReportRows(String strDataRowTemplate,
                                   ChannelStatistics[] selectedChannelsF0Statistics,
                                   int recNo,
                                   StringBuilder objStringBuilder)
        {
            // Builds one data row as the prefix and time, then the channel cells, then the
            // template's tail; null statistics add nothing.
            if (null == selectedChannelsF0Statistics)
                return;

            int totalLogRecords = 0;
            totalLogRecords = selectedChannelsF0Statistics[0].getF0Values().Length;

            String strDataRow = strDataRowTemplate;

            Debug.WriteLine("Row:  " + recNo.ToString() + " : " + System.DateTime.Now);

            DateTime dtRecord;
            // The time is the first batch row's time plus (record index + F0 data start index)
            // intervals, where the interval is row 1 minus row 0, so at least two evenly spaced
            // rows are needed. Example: rows at 10:00:00 and 10:00:10, start index 3 and recNo 2
            // give 10:00:50.
            dtRecord = new DateTime(DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(),
                                                  ReportConstants.DATE_TIME_FORMAT,
                                                  CultureInfo.InvariantCulture).Ticks + ((recNo + batchChannelStatistics.getF0DataStartIndex()) * ((DateTime.ParseExact(BatchDataTable.Rows[1][0].ToString(),
                                                  ReportConstants.DATE_TIME_FORMAT,
                                                  CultureInfo.InvariantCulture)).Ticks - (DateTime.ParseExact(BatchDataTable.Rows[0][0].ToString(),
                                                  ReportConstants.DATE_TIME_FORMAT,
                                                  CultureInfo.InvariantCulture)).Ticks)));

            strDataRow = strDataRow.Replace("{TIME}", dtRecord.ToString(ReportConstants.TIME_STAMP_FORMAT));


            // The row splits at {DATA_CHANNEL_COLUMN} into a prefix, the per-channel cell template
            // and a suffix, and the channel cells go between prefix and suffix.
            String[] strSplit = strDataRow.Split(new string[] { "{DATA_CHANNEL_COLUMN}" }, StringSplitOptions.None);

            objStringBuilder.Append(strSplit[0]);
            CreateF0FhReportDataColumnChannel(strSplit[1], recNo, selectedChannelsF0Statistics, objStringBuilder);
            objStringBuilder.Append(strSplit[2]);

        }

        private void CreateF0FhReportDataColumnChannel(String strDataColumnChannelTemplate,
                                                    int recNo,
                                                    ChannelStatistics[] selectedChannelsF0Statistics,
                                                    StringBuilder objStringBuilder)
        {
            int nTblCols = ChannelDataTable.Columns.Count + 1;
            if (null == selectedChannelsF0Statistics)
                return;

            foreach (ChannelStatistics channeStatistics in selectedChannelsF0Statistics)
            {
                string strData = "";

                // Each channel's value at recNo, formatted with CHANNEL_DATA_FORMAT_2; cells
                // follow the order of the statistics array.
                strData = string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, channeStatistics.getF0Values()[recNo]);
                
                objStringBuilder.Append(strDataColumnChannelTemplate.Replace("{DATA_VALUE}", strData));
            }
        }

        private void GetF0FhFdGraph(String strF0FhContent, ChannelStatistics[] selectedChannelsF0Statistics, StringBuilder objStringBuilder)
        {
            String strGraphImgPath;
            ZedGraphControl zedGraphControl = new ZedGraphControl();

            GraphPane myPane = zedGraphControl.GraphPane;

            // Set the Titles

            strGraphImgPath = strF0FhContent;
            // Without statistics nothing is appended, so the graph and parameter section is left
            // out of the block.
            if (null == selectedChannelsF0Statistics)
                return;

            myPane.Title.Text = "Lethality Graph";
            myPane.XAxis.Title.Text = "Channels";

            myPane.YAxis.Title.Text = "Lethality Value";


            // One bar per channel holds its final F0 value. The label for bar i comes from column
            // i of the channel number row, so the statistics order must match the ChannelDataTable
            // column order.
            double[] y = new double[selectedChannelsF0Statistics.Length];
            string[] strLabels = new string[selectedChannelsF0Statistics.Length];

            for (int nIndex = 0; nIndex < selectedChannelsF0Statistics.Length; nIndex++)
            {
                y[nIndex] = selectedChannelsF0Statistics[nIndex].getF0Value();
                strLabels[nIndex] = "Ch " + this.ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][nIndex].ToString();
            }
            // Bars sit on a text axis, so their X positions follow label order, not values.
            BarItem myCurve = myPane.AddBar("Curve", null, y, Color.Blue);
            myCurve.Bar.Fill.Type = FillType.Solid;

            myPane.XAxis.MajorTic.IsBetweenLabels = true;

            // Set the XAxis labels
            myPane.XAxis.Scale.FontSpec.Angle = 90f;
            myPane.XAxis.Scale.TextLabels = strLabels;
            // Set the XAxis to Text type
            myPane.XAxis.Type = AxisType.Text;

            zedGraphControl.BackColor = Color.White;
            zedGraphControl.BorderStyle = BorderStyle.FixedSingle;

            // Fill the axis background with a color gradient
            myPane.Legend.IsVisible = false;
            myPane.Chart.Fill = new Fill(System.Drawing.Color.White,
                       System.Drawing.Color.FromArgb(255, 255, 166), 90F);

            // Fill the pane background
            Color bkColor = Color.FromArgb(250, 250, 255);
            myPane.Fill = new Fill(bkColor);

            // Bar labels use the report's precision format.
            BarItem.CreateBarLabels(myPane, false, ReportInputs.GetPrecisions);

            // Recomputes the axis ranges from the bar data before the image is taken.
            zedGraphControl.AxisChange();

            int width = 520;
            int height = 300;

            // If the size cannot be set, the method returns before appending anything, so the
            // graph section and the template text after it are missing from the block.
            try
            {
                zedGraphControl.Width = width;
                zedGraphControl.Height = height;
            }
            catch
            {
                return;
            }

            // Separate file names keep the Fd pass from overwriting the F0/Fh chart when both
            // passes run.
            string strChartFile = bISF0Report ? "F0FhChart.PNG" : "FdChart.PNG";
            try
            {
                // Save errors are ignored. The page refers to the file as Images/ plus the chart
                // file name either way, so ReportImagePath and that relative path must resolve to
                // the same file.
                zedGraphControl.GetImage().Save(ReportImagePath + strChartFile, System.Drawing.Imaging.ImageFormat.Png);
            }
            catch (FileNotFoundException)
            {
            }
            catch (IOException)
            {

            }

            // The image link is filled in before the section is handed on.
            strGraphImgPath = strGraphImgPath.Replace("{GRAPH_IMAGE_SOURCE}", "Images/" + strChartFile);
            GetF0FhFdGraphData(strGraphImgPath, objStringBuilder);
        }

        private void GetF0FhFdGraphData(String strF0FhContent, StringBuilder objStringBuilder)
        {
            // Split at {F0_FH_GRAPH_REPORT} into the text before it, the parameter and formula
            // template, and the text after it, which are appended in that order.
            String[] strSplit = strF0FhContent.Split(new string[] { "{F0_FH_GRAPH_REPORT}" }, StringSplitOptions.None);

            String strGraphDataReport = GetF0FhFdValue(strSplit[1]);

            objStringBuilder.Append(strSplit[0]);
            objStringBuilder.Append(strGraphDataReport);
            objStringBuilder.Append(strSplit[2]);
        }

        private String GetF0FhFdValue(String strF0FhContent)
        {
            string strF0FhValue = strF0FhContent;

            // Each parameter is formatted with CHANNEL_DATA_FORMAT_2 from the fields set for the
            // current pass.
            strF0FhValue = strF0FhValue.Replace("{BASE_TEMPRATURE}", string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, dBaseTemperature));
            strF0FhValue = strF0FhValue.Replace("{Z_VALUE}", string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, dZValue));
            strF0FhValue = strF0FhValue.Replace("{LETHALITY_CALCULATION_TEMP}", string.Format(ReportConstants.CHANNEL_DATA_FORMAT_2, dCalculationTemperature));


            //Update report formula for F0 or Fd
            if (bISF0Report && ReportInputs.IsF0Report)
            {
                //F0 report content
                strF0FhValue = strF0FhValue.Replace("{FORMULA_HEADER}", "Formula for Lethality or Sterilization :");
                // An F0/Fh pass with IsF0Report writes the F0 image, an F0/Fh pass without it
                // writes the Fh image, and the Fd pass writes the Fd image. Unlike the chart save,
                // an error here is not caught and leaves this method as an exception.
                ReportUtility.Properties.Resources.F0.Save(ReportImagePath + "F0.PNG", System.Drawing.Imaging.ImageFormat.Png);
                strF0FhValue = strF0FhValue.Replace("{FORMULA_IMAGE_SOURCE}", "Images/F0.PNG");
            }
            else if (bISF0Report && !ReportInputs.IsF0Report)
            {
                //Fh Report content
                strF0FhValue = strF0FhValue.Replace("{FORMULA_HEADER}", "Formula for Lethality or Sterilization :");
                ReportUtility.Properties.Resources.F0Fh.Save(ReportImagePath + "Fh.PNG", System.Drawing.Imaging.ImageFormat.Png);
                strF0FhValue = strF0FhValue.Replace("{FORMULA_IMAGE_SOURCE}", "Images/Fh.PNG");
            }
            else
            {
                //Fd report content
                strF0FhValue = strF0FhValue.Replace("{FORMULA_HEADER}", "Formula for Depyrogenation :");
                ReportUtility.Properties.Resources.Fd.Save(ReportImagePath + "Fd.PNG", System.Drawing.Imaging.ImageFormat.Png);
                strF0FhValue = strF0FhValue.Replace("{FORMULA_IMAGE_SOURCE}", "Images/Fd.PNG");
            }
            
            
            // Starts with two line breaks, then the pass-specific definition chosen as above, then
            // the shared definitions of dt, ta, tb and Z.
            String strFormulaDesc = "\n\n";

            if(bISF0Report && ReportInputs.IsF0Report)
                    strFormulaDesc += 
                    "Where,   F0 = number of equivalent minutes of steam sterilization at given base \n" +
                    "                       temperature.\n";
            else if (bISF0Report && !ReportInputs.IsF0Report)
            {
                strFormulaDesc +=
                    "Where,   Fh = number of equivalent minutes of heat sterilization at given base \n" +
                    "                       temperature.\n";
            }
            else
                  strFormulaDesc += 
                    "Where,   Fd = number of equivalent minutes of steam depyrogenation at given base \n" +
                    "                       temperature.\n";


            strFormulaDesc +=
                "                dt = the time interval between successive temperature measurements in second.\n" +
                "                ta = the observed temperature at that particular time in °C.\n" +
                "                tb = base temperature in °C.\n" +
                "     \t           Z  = it is measured in °C, and is the reciprocal of the slope of the thermal \n" +
                "                       death curve for the target microorganism or spore.";
            
            strF0FhValue = strF0FhValue.Replace("{FORMULA_DESCRIPTION}", strFormulaDesc);
            strF0FhContent = strF0FhValue;
            return strF0FhContent;
        }

        /// <summary>
        /// This HTML format has no PDF output; the document overload always throws.
        /// </summary>
        internal override void Generate(iTextSharp.text.Document document)
        {
            throw new NotSupportedException();
        }
    }
}
