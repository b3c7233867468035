/*
 * Builds a hold time report as PDF content inside an iTextSharp document passed in by the caller.
 * Generate stores the document, sets the page size and margins from the channel count, and reads
 * the precision format and the Z value and temperatures for the chosen lethality kind. It then
 * calls generateHoldTimeReport and generateHoldTimeConclusionPage in that order. The first method
 * builds a per-channel statistics table and a min/max summary, and keeps the
 * BatchChannelStatistics it created in a field. The second method reads that field again, so it
 * must run after the first. Any exception from these steps is logged and swallowed in Generate.
 */
#region USING DIRECTIVES

using System;
using System.Drawing;
using System.Linq;
using iTextSharp.text;
using System.IO;
using iTextSharp.text.pdf;

#endregion

namespace com.dalrodor.reportutil
{
    #region CLASS HoldTimeReport_PDF_Format_2
    /// <summary>
    /// Class representing a Hold Time report in PDF format 2.
    /// </summary>
    class HoldTimeReport_PDF_Format_2 : HoldTimeReport
    {
        /// <summary>
        /// Created in generateHoldTimeReport and reused by generateHoldTimeConclusionPage, so the
        /// conclusion page depends on the report content having been generated first on this
        /// instance.
        /// </summary>
        BatchChannelStatistics batchChannelStatistics = null;
        /// <summary>
        /// Target document, assigned at the start of Generate; SetMargins and both content
        /// generators write to it.
        /// </summary>
        iTextSharp.text.Document document;
        /// <summary>
        /// Composite format string from ReportInputs.GetPrecision, passed to String.Format with one
        /// value, so it must hold a {0} style placeholder.
        /// </summary>
        string dataDisplayFormat;
        /// <summary>
        /// Only set when IsF0FhReport or IsFdReport is true; otherwise it keeps its default 0 or a
        /// value from an earlier Generate on the same instance. If both flags are true, the Fd
        /// values win because they are assigned last.
        /// </summary>
        double dZValue;
        double dBaseTemperature;
        double dCalculationTemperature;

        #region METHOD SetMargins
        /// <summary>
        /// Chooses landscape or portrait A4 from the number of channel columns, and sets each
        /// margin as a fraction of a page dimension.
        /// </summary>
        private void SetMargins()
        {
            // Width and height are read before SetPageSize, so the margins are computed from the
            // page size the document had on entry, not from the new orientation.
            float iPageWidth = document.PageSize.Width;
            float iPageHeight = document.PageSize.Height;

            // page size will be set based on the number of channels defined for the report
            // if the the number of channels exceed the channels than can be shown in portrait
            // mode, set page size to A4 ROTATE and set the margins accordingly

            if (ChannelDataTable.Columns.Count > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
            {
                // A channel count above MAXIMUM_CHANNELS_FOR_PORTRAIT rotates to landscape; a
                // count exactly equal to the limit stays portrait. Each margin is dimension times
                // fraction, e.g. a fraction of 0.05 on a 595 point width gives 29.75 points.
                document.SetPageSize(iTextSharp.text.PageSize.A4.Rotate());
                document.SetMargins(iPageWidth * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                    iPageWidth * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                    iPageHeight * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                    iPageHeight * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }
            else
            {
                // Portrait uses the same computation with the PORTRAIT_PAGE_MARGINS fractions.
                document.SetPageSize(iTextSharp.text.PageSize.A4);
                document.SetMargins(iPageWidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                    iPageWidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                    iPageHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                    iPageHeight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }
        }
        #endregion

        #region Hold Time Report Format Generator
        /// <summary>
        /// Method to generate Hold Time report
        /// </summary>
        /// <param name="document">
        /// Document that represents hold time report.
        /// </param>
        /// <remarks>
        /// This method creates PDF document and generates report header along with hold time parameters.
        /// </remarks>
        internal override void Generate(Document document)
        {
            // Every failure below, such as a parse error or an index out of range, ends here, is
            // written to the log and is not rethrown. Content already added to the document stays
            // in it.
            try
            {
                 ReportLogger.Write("HoldTimeReport_PDF_Format_2 @ Generate() ------------------------ ");
                 // Must be stored before SetMargins, which reads the field rather than the
                 // parameter.
                 this.document = document;

                SetMargins();

                // Precision must be loaded before either generator, because every numeric cell is
                // formatted with it.
                dataDisplayFormat = ReportInputs.GetPrecision;

                // F0 reports set neither branch and run with whatever Z value and base temperature
                // the fields already hold.
                if (ReportInputs.IsF0FhReport)
                {
                    dZValue = ReportInputs.ZValue;
                    dBaseTemperature = ReportInputs.BaseTemperature;
                    dCalculationTemperature = ReportInputs.CalculationTemperature;
                }

                if (ReportInputs.IsFdReport)
                {
                    dZValue = ReportInputs.ZValueForFd;
                    dBaseTemperature = ReportInputs.BaseTemperatureForFd;
                    dCalculationTemperature = ReportInputs.CalculationTemperatureForFd;
                }

                // Content page first; it creates batchChannelStatistics, which the conclusion page
                // uses.
                generateHoldTimeReport();

                generateHoldTimeConclusionPage();
            }
            catch (Exception ex)
            {
                ReportLogger.Write("HoldTimeReport_PDF_Format_2 @ Generate() Exception : " + ex.ToString());
            }
        }

        #region HOLD TIME REPORT CONTENT GENERATOR
        /// <summary>
        /// Method to generate hold time report content.
        /// </summary>
        private void generateHoldTimeReport()
        {
            // Create Chapter
            Chapter chapter = new Chapter("", 1);
            // Depth 0 hides chapter numbering, so the empty titled chapter adds no visible number.
            chapter.NumberDepth = 0;

            // Creating Section
            Section section = chapter.AddSection("", 0);

            // One column per HoldTimeStatisticsParameter value plus one leading column for the
            // channel name; e.g. six enum values give seven columns.
            int iNumberOfColumns = Enum.GetValues(typeof(ReportConstants.HoldTimeStatisticsParameter)).Length + 1;
            int iChannels = ChannelDataTable.Columns.Count;

            var cellWidthForBarcodeUserReference = new int[9] { 10, 12, 12, 10, 10, 10, 10, 10, 10 };

            // table1 creation

            PdfPTable table1 = new PdfPTable(iNumberOfColumns);
            table1.WidthPercentage = 100;
            table1.HorizontalAlignment = Element.ALIGN_CENTER;

            // table1 header creation
            table1.HeaderRows = 1;

            // Filled in the same enum order as the data cells below, so header and value columns
            // line up.
            string[] headers = new string[iNumberOfColumns];

            // parameter name
            int index = 0;
            headers[index++] = "Channel";

            // hold time statistics parameter name
            foreach (ReportConstants.HoldTimeStatisticsParameter hTimeStatParameters in Enum.GetValues(typeof(ReportConstants.HoldTimeStatisticsParameter)))
            {
                // The F0_VALUE column label is chosen in order: F0 if IsF0Report, else Fh if
                // IsF0FhReport, otherwise Fd.
                if (hTimeStatParameters == ReportConstants.HoldTimeStatisticsParameter.F0_VALUE)
                {
                    if (ReportInputs.IsF0Report)
                        headers[index++] = "F0 Value";
                    else if (ReportInputs.IsF0FhReport)
                        headers[index++] = "Fh Value";
                    else
                        headers[index++] = "Fd Value";
                }
                else
                {
                    headers[index++] = ReportConstants.getHoldTimeStatisticsLabel(hTimeStatParameters);
                }
            }

            // Header cells are created before any data cell so they become the single repeating
            // header row.
            ReportFormat.createTableHeaders(table1, headers);

            // get hold time channel statistics

            if (ReportInputs.IsFilteredF0Calculation)
                batchChannelStatistics = new BatchChannelStatistics(FilteredBatchDataTable, SelectedChannels);
            else
                batchChannelStatistics = new BatchChannelStatistics(BatchDataTable, SelectedChannels);

            // The Z value is set before the base temperature. The base temperature is applied
            // either per channel or through the batch-wide path, which also takes the whole-batch
            // flag.
            batchChannelStatistics.setZValue(dZValue);
            if (ReportInputs.IsF0FDCalcIndividual)
            {
                batchChannelStatistics.setIndividualBaseTemperature(dBaseTemperature);
            }
            else
            {
                batchChannelStatistics.setBaseTemperature(dBaseTemperature, ReportInputs.IsHoleBatchF0Calculation);
            }
            // Statistics come from either the filtered or the raw batch table, chosen just above,
            // for the selected channels.
            ChannelStatistics[] chStats = batchChannelStatistics.getHoldTimeChannelStatistics();

            // With no statistics the method returns before anything is added to the chapter, and
            // the chapter is never added to the document.
            if (chStats == null) 
                return;

            // display hold time statitsitcs

            string deviceTypeHeading = "";

            // Loops over the ChannelDataTable columns and indexes chStats with the same i, so
            // chStats needs at least as many entries as there are channel columns.
            for (int i = 0; i < ChannelDataTable.Columns.Count; i++)
            {
                // Device type is looked up through the statistic's channel index, which is
                // 1-based, hence the minus one.
                string deviceType = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][chStats[i].getChannelIndex() - 1].ToString();
                string chName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][chStats[i].getChannelIndex() - 1].ToString();

                // A grey heading row is emitted whenever the device type differs from the previous
                // row's. The sequence A, A, B, A therefore produces three headings, not two.
                if (deviceType != deviceTypeHeading)
                {
                    ReportFormat.createCell(table1, deviceType, true, ReportConstants.TABLE_HEADER_FONT, iTextSharp.text.BaseColor.LightGray, Element.ALIGN_LEFT, 1, 5, -1, 3, 9);
                    deviceTypeHeading = deviceType;
                }

                // The label shown in the row is read from column i, not from the column given by
                // the statistic's channel index.
                string name = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][i].ToString();

                // First cell of the row: the channel name, under the "Channel" header.
                ReportFormat.createCell(table1, name, false, ReportConstants.DATA_TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING, 1);

                // One value cell per enum member, in the same order as the headers.
                foreach (ReportConstants.HoldTimeStatisticsParameter hTimeStatParameters in Enum.GetValues(typeof(ReportConstants.HoldTimeStatisticsParameter)))
                {
                    string sParamterValue = "";
                    // Start, stop and duration are tick counts turned into a DateTime and
                    // formatted. A 90 minute duration is 54,000,000,000 ticks, which becomes
                    // 01:30:00 on day one of year one.
                    if (hTimeStatParameters == ReportConstants.HoldTimeStatisticsParameter.HOLD_START_TIME ||
                        hTimeStatParameters == ReportConstants.HoldTimeStatisticsParameter.HOLD_STOP_TIME ||
                        hTimeStatParameters == ReportConstants.HoldTimeStatisticsParameter.HOLD_DURATION)
                        sParamterValue = new DateTime((long)chStats[i].getParameterValue(hTimeStatParameters)).ToString(ReportConstants.getHoldTimeStatisticsFormat(hTimeStatParameters));
                    else
                        sParamterValue = String.Format(ReportConstants.getHoldTimeStatisticsFormat(hTimeStatParameters), chStats[i].getParameterValue(hTimeStatParameters));

                    // Every other parameter is formatted with its own format string from
                    // getHoldTimeStatisticsFormat.
                    ReportFormat.createCell(table1, sParamterValue, false, ReportConstants.DATA_TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, 5, ReportConstants.REPORT_TABLE_LEADING, 1);
                }
            }

            // add table1 to the report
            section.Add(table1);

            // create table2 to display min, max, deviation

            // find channel with min value, max value
            double dMinVal = chStats[0].getMinVal();
            // The search is seeded from the first channel; an empty chStats array throws here and
            // the exception is caught in Generate.
            double dMaxVal = chStats[0].getMaxVal();

            // Strict comparisons keep the earliest index on ties, e.g. two channels both at the
            // lowest value report the first one.
            int iMinIndex = 0, iMaxIndex = 0;

            // The F0 extremes are tracked separately, so the min temperature channel and the min
            // lethality channel can differ.
            double dF0Min = chStats[0].getF0Value();
            double dF0Max = chStats[0].getF0Value();

            int iF0MinIndex = 0, iF0MaxIndex = 0;

            // Starting at 0 compares the first channel with itself, which never changes the
            // result.
            for (int i = 0; i < chStats.Length; i++)
            {
                if (chStats[i].getMinVal() < dMinVal)
                {
                    dMinVal = chStats[i].getMinVal();
                    iMinIndex = i;
                }

                if (chStats[i].getMaxVal() > dMaxVal)
                {
                    dMaxVal = chStats[i].getMaxVal();
                    iMaxIndex = i;
                }
            }

            for (int i = 0; i < chStats.Length; i++)
            {
                if (chStats[i].getF0Value() < dF0Min)
                {
                    dF0Min = chStats[i].getF0Value();
                    iF0MinIndex = i;
                }

                if (chStats[i].getF0Value() > dF0Max)
                {
                    dF0Max = chStats[i].getF0Value();
                    iF0MaxIndex = i;
                }
            }

            // Table2 is a two column label and value layout.
            iChannels = 5;
            iNumberOfColumns = 2;

            PdfPTable table2 = new PdfPTable(iNumberOfColumns);
            // Half page width, centred under the first table.
            table2.WidthPercentage = 50;
            table2.HorizontalAlignment = Element.ALIGN_CENTER;

            table2.SpacingBefore = 3f;

            int iNoMinVal, iNoMaxVal, iF0NoMinVal, iF0NoMaxVal;

            // Positions found in chStats are used directly as ChannelDataTable column positions to
            // look up channel numbers. int.Parse throws on a non-numeric cell, and that is caught
            // in Generate.
            iNoMinVal = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][iMinIndex].ToString());
            iNoMaxVal = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][iMaxIndex].ToString());
            iF0NoMinVal = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][iF0MinIndex].ToString());
            iF0NoMaxVal = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][iF0MaxIndex].ToString());

            ReportFormat.createCell(table2, "Hold Time Min.", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT, 2, -1, 8);
            // Each value reads like " 121.0 at Ch 3", formatted with dataDisplayFormat.
            ReportFormat.createCell(table2, " " + String.Format(dataDisplayFormat, dMinVal) + " at Ch " + iNoMinVal.ToString(), false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 0, -1, 8);

            ReportFormat.createCell(table2, "Hold Time Max.", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT, 2, -1, 8);
            ReportFormat.createCell(table2, " " + String.Format(dataDisplayFormat, dMaxVal) + " at Ch " + iNoMaxVal.ToString(), false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 0, -1, 8);

            ReportFormat.createCell(table2, "Hold Time Max. Deviation", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT, 2, -1, 8);
            // Deviation is max minus min across channels, e.g. 121.8 and 120.9 give 0.9.
            ReportFormat.createCell(table2, " " + String.Format(dataDisplayFormat, (dMaxVal - dMinVal)), false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 0, -1, 8);

            // Labels follow the same F0, then Fh, then Fd precedence as the table1 header; the
            // values are the same in every branch.
            if (ReportInputs.IsF0Report)
            {
                ReportFormat.createCell(table2, "Min. Lethality (F0) ", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT, 2, -1, 8);
                ReportFormat.createCell(table2, " " + String.Format(dataDisplayFormat, dF0Min) + " at Ch " + iF0NoMinVal.ToString(), false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 0, -1, 8);

                ReportFormat.createCell(table2, "Max. Lethality (F0) ", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT, 2, -1, 8);
                ReportFormat.createCell(table2, " " + String.Format(dataDisplayFormat, dF0Max) + " at Ch " + iF0NoMaxVal.ToString(), false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 0, -1, 8);
            }
            else if (ReportInputs.IsF0FhReport)
            {
                ReportFormat.createCell(table2, "Min. Lethality (Fh) ", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT, 2, -1, 8);
                ReportFormat.createCell(table2, " " + String.Format(dataDisplayFormat, dF0Min) + " at Ch " + iF0NoMinVal.ToString(), false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 0, -1, 8);

                ReportFormat.createCell(table2, "Max. Lethality (Fh) ", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT, 2, -1, 8);
                ReportFormat.createCell(table2, " " + String.Format(dataDisplayFormat, dF0Max) + " at Ch " + iF0NoMaxVal.ToString(), false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 0, -1, 8);
            }
            else
            {
                ReportFormat.createCell(table2, "Min. Lethality (Fd) ", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT, 2, -1, 8);
                ReportFormat.createCell(table2, " " + String.Format(dataDisplayFormat, dF0Min) + " at Ch " + iF0NoMinVal.ToString(), false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 0, -1, 8);

                ReportFormat.createCell(table2, "Max. Lethality (Fd) ", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT, 2, -1, 8);
                ReportFormat.createCell(table2, " " + String.Format(dataDisplayFormat, dF0Max) + " at Ch " + iF0NoMaxVal.ToString(), false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 0, -1, 8);
            }

            // add table2(Min & Max) to the report
            section.Add(new Paragraph(" "));
            // A blank paragraph spaces table2 from table1. The chapter is added to the document
            // only after both tables are complete.
            section.Add(table2);

            // Add chapter to the document
            document.Add(chapter);
        }
        #endregion

        #region HOLD TIME CONCLUSION PAGE
        /// <summary>
        /// Method to generate Hold Time report conclusion page.
        /// </summary>
        private void generateHoldTimeConclusionPage()
        {
            // Create Chapter
            Chapter chapter = new Chapter("", 1);
            // Same unnumbered chapter setup as the content page.
            chapter.NumberDepth = 0;

            // Creating Section
            Section section = chapter.AddSection("", 0);

            // A paragraph of spaces used as a spacer after the table.
            Paragraph paragraph = new Paragraph("      ");

            // get hold time channel statistics
            ChannelStatistics[] chStats = batchChannelStatistics.getHoldTimeChannelStatistics();

            // Recomputes statistics from the stored object; with none, the conclusion page is left
            // out entirely.
            if (chStats == null) 
                return;


            // Same extreme search as the content page, but the loops start at index 1 because
            // index 0 seeds the values.
            double dMinVal = chStats[0].getMinVal();
            double dMaxVal = chStats[0].getMaxVal();

            // Ties keep the earliest channel because the comparisons are strict.
            int iMinValIndex = 0, iMaxValIndex = 0;
            double dF0Min = chStats[0].getF0Value();
            double dF0Max = chStats[0].getF0Value();

            int iF0MinValIndex = 0, iF0MaxValIndex = 0;

            // find channel with min hold time and also max hold time from the statistics
            for (int i = 1; i < chStats.Length; i++)
            {
                if (chStats[i].getMinVal() < dMinVal)
                {
                    dMinVal = chStats[i].getMinVal();
                    iMinValIndex = i;
                }

                if (chStats[i].getMaxVal() > dMaxVal)
                {
                    dMaxVal = chStats[i].getMaxVal();
                    iMaxValIndex = i;
                }
            }

            for (int i = 1; i < chStats.Length; i++)
            {
                if (chStats[i].getF0Value() < dF0Min)
                {
                    dF0Min = chStats[i].getF0Value();
                    iF0MinValIndex = i;
                }

                if (chStats[i].getF0Value() > dF0Max)
                {
                    dF0Max = chStats[i].getF0Value();
                    iF0MaxValIndex = i;
                }
            }

            // Hold duration and its start and stop times all come from the channel with the lowest
            // lethality value, not from the min or max temperature channel.
            long lHoldTime = chStats[iF0MinValIndex].getHoldDuration();
            long lHoldStartTime = chStats[iF0MinValIndex].getHoldStartTime();
            long lHoldStopTime = chStats[iF0MinValIndex].getHoldStopTime();

            // Creating Front Page Table
            // table container has 3 columns
            // PARAMETER    ACCEPTANCE CRITERIA    ACTUAL VALUE

            int iChannels = 8;
            // Three columns: parameter, acceptance criteria, actual value. Each row below adds
            // exactly three cells.
            int iNumberOfColumns = 3;

            // Width 60 percent, centred.
            PdfPTable table = new PdfPTable(iNumberOfColumns);
            table.WidthPercentage = 60;
            table.HorizontalAlignment = Element.ALIGN_CENTER;

            table.SpacingBefore = 0f;

            // table header creation
            table.HeaderRows = 1;
            // One header row repeats at the top if the table spans pages.
            string[] headersForFrontPage = { "Parameter", "Acceptance Criteria", "Actual Value" };
            ReportFormat.createTableHeaders(table, headersForFrontPage);
            
            // create table body

            string strData = null;

            // For each row, a NaN input or result is shown as "-NA-", otherwise it is formatted
            // with dataDisplayFormat.
            ReportFormat.createCell(table, "Sterilization Temperature Min.", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT, 0, -1, 8);
            strData = Double.IsNaN(ReportInputs.SterilizationTemperatureMin) ? "-NA-" : String.Format(dataDisplayFormat, ReportInputs.SterilizationTemperatureMin);
            ReportFormat.createCell(table, strData, false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, -1, 8);

            // The actual minimum is the lowest hold time minimum over all channels.
            strData = Double.IsNaN(dMinVal) ? "-NA-" : String.Format(dataDisplayFormat, dMinVal);
            ReportFormat.createCell(table, strData, false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, -1, 8);

            ReportFormat.createCell(table, "Sterilization Temperature Max.", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT, 0, -1, 8);
            strData = Double.IsNaN(ReportInputs.SterilizationTemperatureMax) ? "-NA-" : String.Format(dataDisplayFormat, ReportInputs.SterilizationTemperatureMax);
            ReportFormat.createCell(table, strData, false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, -1, 8);

            // The actual maximum is the highest hold time maximum over all channels.
            strData = Double.IsNaN(dMaxVal) ? "-NA-" : String.Format(dataDisplayFormat, dMaxVal);
            ReportFormat.createCell(table, strData, false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, -1, 8);

            ReportFormat.createCell(table, "Sterilization Start Time", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT, 0, -1, 8);
            // There is no acceptance criterion for start time; the actual value follows.
            strData = "-NA-";
            ReportFormat.createCell(table, strData, false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, -1, 8);

            // Ticks are formatted with the invariant culture, so the output does not depend on the
            // machine's regional settings.
            strData = new DateTime(lHoldStartTime).ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
            ReportFormat.createCell(table, strData, false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, -1, 8);


            ReportFormat.createCell(table, "Sterilization Stop Time", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT, 0, -1, 8);
            strData = "-NA-";
            ReportFormat.createCell(table, strData, false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, -1, 8);

            // Stop time of the lowest lethality channel, formatted the same way.
            strData = new DateTime(lHoldStopTime).ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
            ReportFormat.createCell(table, strData, false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, -1, 8);

            // Durations are rendered as a DateTime counted from tick 0, so only the time part is
            // meaningful.
            DateTime dateCalc = new DateTime(0);
            ReportFormat.createCell(table, "Sterilization Total Time Min.", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT, 0, -1, 8);
            // A null or empty hold time setting gives "-NA-" in the criteria cell.
            if (ReportInputs.SterilizationHoldTime != null && ReportInputs.SterilizationHoldTime != "")
            {
                // Minutes become ticks: minutes × 60 seconds × 10,000,000 ticks per second. "15"
                // gives 9,000,000,000 ticks, shown as 00:15:00. A non-numeric value makes
                // long.Parse throw, and Generate catches it.
                long lHoldInMin = long.Parse(ReportInputs.SterilizationHoldTime) * 60 * 10000000;
                dateCalc = new DateTime(lHoldInMin);

                ReportFormat.createCell(table, dateCalc.ToString(ReportConstants.TIME_STAMP_FORMAT), false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, -1, 8);
            }
            else
            {
                ReportFormat.createCell(table, " -NA- ", false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, -1, 8);
            }

            // Actual hold duration of the lowest lethality channel, formatted like the criteria.
            dateCalc = new DateTime(lHoldTime);
            ReportFormat.createCell(table, dateCalc.ToString(ReportConstants.TIME_STAMP_FORMAT), false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, -1, 8);

            ReportFormat.createCell(table, "Minimum Lethality Value", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT, 0, -1, 8);
            // Acceptance minimum comes from F0_FhValueMin for every report kind.
            strData = Double.IsNaN(ReportInputs.F0_FhValueMin) ? "-NA-" : String.Format(dataDisplayFormat, ReportInputs.F0_FhValueMin);
            ReportFormat.createCell(table, strData, false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, -1, 8);

            // The actual value is the lowest lethality over all channels.
            strData = Double.IsNaN(dF0Min) ? "-NA-" : String.Format(dataDisplayFormat, dF0Min);
            ReportFormat.createCell(table, strData, false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, -1, 8);

            ReportFormat.createCell(table, "Maximum Lethality Value", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT, 0, -1, 8);
            // The maximum lethality row has no acceptance criterion; "-NA-" fills the middle cell.
            ReportFormat.createCell(table, " -NA- ", false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, -1, 8);

            strData = Double.IsNaN(dF0Max) ? "-NA-" : String.Format(dataDisplayFormat, dF0Max);
            ReportFormat.createCell(table, strData, false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, -1, 8);

            ReportFormat.createCell(table, "Control Channel", false, ReportConstants.TABLE_HEADER_FONT, null, Element.ALIGN_LEFT, 0, -1, 8);
            // The control channel criterion is always " -NA- ".
            strData = " -NA- ";
            ReportFormat.createCell(table, strData, false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, -1, 8);

            // A blank actual cell completes the three-cell control channel row.
            ReportFormat.createCell(table, "  ", false, ReportConstants.TABLE_TEXT_FONT, null, Element.ALIGN_LEFT, 1, -1, 8);

            // add table to the report
            section.Add(new Paragraph(" "));
            // A blank paragraph above the table; the spacer paragraph from the start of the method
            // follows below it.
            section.Add(table);

            // Spacer between the table and the formula section.
            section.Add(paragraph);

            // Titled section holding an image of the lethality formula.
            Section sectionF0Image = chapter.AddSection("Formula for Lethality :", 0);
            paragraph = new Paragraph("\n\n");

            // Stays null if loading the resource fails.
            iTextSharp.text.Image image = null;

            // The resource image for the report kind (F0, Fh or Fd, same precedence as the labels)
            // is written as PNG to memory and read back as an iTextSharp image.
            try
            {
                MemoryStream stream = new MemoryStream();
                if (ReportInputs.IsF0Report)
                    ReportUtility.Properties.Resources.F0.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                else if (ReportInputs.IsF0FhReport)
                    ReportUtility.Properties.Resources.F0Fh.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                else
                    ReportUtility.Properties.Resources.Fd.Save(stream, System.Drawing.Imaging.ImageFormat.Png);

                image = iTextSharp.text.Image.GetInstance(stream.GetBuffer());
            }
            catch (Exception ex)
            {
                // do nothing
            }

            // The image goes into the formula section, followed by two blank lines.
            sectionF0Image.Add(image);
            // Indents the formula image 80 points from the left.
            image.IndentationLeft = 80f;

            sectionF0Image.Add(paragraph);

            // Conclusion page area
            Section conclusionSection = chapter.AddSection("Conclusion :", 0);

            // The same spacer paragraph is added five times to leave empty space under the
            // conclusion heading.
            paragraph = new Paragraph("      ");
            conclusionSection.Add(paragraph);

            conclusionSection.Add(paragraph);
            conclusionSection.Add(paragraph);
            conclusionSection.Add(paragraph);
            conclusionSection.Add(paragraph);

            // A heading with no content; the space below it is left blank.
            Section commentSection = chapter.AddSection("Comments : ", 0);

            // Add the chapter to the document
            document.Add(chapter);
        }
        #endregion
        #endregion

        #region Generate Report
        /// <summary>
        /// Method to generate report based on the report type.
        /// </summary>
        internal override string Generate()
        {
            // Only the Document overload produces this report; the string form throws
            // NotSupportedException.
            throw new NotSupportedException();
        } 
        #endregion
    }
    #endregion
}
