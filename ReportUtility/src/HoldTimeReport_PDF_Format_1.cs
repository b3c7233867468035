/*
 * Builds a two-page hold-time PDF report with iTextSharp: first a table of statistics for each
 * channel with min/max summaries, then a page that sets acceptance criteria beside actual values.
 * Generate stores the supplied Document and sizes the page from the channel count. It then copies
 * the display precision and, for Fh or Fd reports, the Z value and temperatures from ReportInputs.
 * Last, it builds the statistics page and then the conclusion page. The statistics page creates
 * the shared BatchChannelStatistics that the conclusion page reads, so that order is required.
 * Each page is a Chapter added to the document only at its end, and Generate logs and swallows any
 * exception.
 */
using System;
using iTextSharp;
using iTextSharp.text.pdf;
using iTextSharp.text;
using com.dalrodor.reportutil;
using System.Globalization;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Fills a caller-supplied iTextSharp Document; the string-returning Generate overload is not
    /// supported.
    /// </summary>
    class HoldTimeReport_PDF_Format_1 :HoldTimeReport
    {
        /// <summary>
        /// Set at the start of Generate; SetMargins and both page builders write to it, so they
        /// must not run before Generate assigns it.
        /// </summary>
        private Document document;
        /// <summary>
        /// Composite format string from ReportInputs.GetPrecision, applied with string.Format to a
        /// single value in every summary and criteria cell.
        /// </summary>
        private string dataDisplayFormat;
        private bool bISF0Report;
        /// <summary>
        /// These three stay at the double default of 0 unless Generate finds the Fh or Fd flag set
        /// in ReportInputs.
        /// </summary>
        private double dZValue;
        private double dBaseTemperature;
        private double dCalculationTemperature;
        /// <summary>
        /// Created by generateHoldTimeReport and read again by generateHoldTimeConclusionPage,
        /// which depends on the first method having run.
        /// </summary>
        private BatchChannelStatistics batchChannelStatistics=null;

        /// <summary>
        /// Chooses A4 portrait or landscape from the number of channel columns and sets the margins
        /// as fractions of the page size.
        /// </summary>
        private void SetMargins()
        {
            // Width and height are read from the document's page size at entry, before SetPageSize
            // below changes it, and each margin is that dimension times a constant fraction.
            float docwidth = document.PageSize.Width;
            float docheight = document.PageSize.Height;

            // More channel columns than MAXIMUM_CHANNELS_FOR_PORTRAIT would make the wide
            // statistics table crowded, so the page is rotated to landscape.
            if (this.ChannelDataTable.Columns.Count > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
            {
                document.SetPageSize(PageSize.A4.Rotate());
                document.SetMargins(docwidth * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                    docwidth * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                    docheight * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                    docheight * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }
            else
            {
                document.SetPageSize(PageSize.A4);
                document.SetMargins(docwidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                    docwidth * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                    docheight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                    docheight * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
            }
        }

        /// <summary>
        /// Entry point for the PDF report: prepares the page and inputs, then builds the statistics
        /// chapter and the conclusion chapter in that order.
        /// </summary>
        internal override void Generate(Document document)
        {
            try
            {
                ReportLogger.Write("HoldTimeReport_PDF_Format_1 @ Generate() ------------------------ ");

                this.document = document;
                // Runs before any content is built, because the page size and margins must be set
                // before the chapters are added.
                SetMargins();

                dataDisplayFormat = ReportInputs.GetPrecision;
                // The Fd check comes second, so if both flags were true the Fd values would
                // overwrite the Fh ones. If neither is set, the fields keep their previous values,
                // which start at 0.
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
                    dCalculationTemperature = ReportInputs.CalculationTemperatureForFd; ;
                }

                // Must come first: it assigns batchChannelStatistics, which the conclusion page
                // dereferences.
                generateHoldTimeReport();
                generateHoldTimeConclusionPage();
            }
            catch (Exception ex)
            {
                // Exceptions (for example from int.Parse or long.Parse in the page builders) end
                // here after logging; whatever chapter was being built is not added because
                // document.Add is its last step.
                ReportLogger.Write("HoldTimeReport_PDF_Format_1 @ Generate() Exception : " + ex.ToString());
            } 
        }

        /// <summary>
        /// Builds the first chapter: a table with one row for each channel, holding all hold-time
        /// statistics, and a two-column summary of min/max hold temperature, deviation and
        /// lethality with the channel where each occurs.
        /// </summary>
        private void generateHoldTimeReport()
        {
            int i;
            Chapter chapter = new Chapter("", 1);
            // NumberDepth 0 suppresses the automatic chapter number, so the empty-titled chapter
            // shows no heading.
            chapter.NumberDepth = 0;
            Section section = chapter.AddSection("", 0);

            // One column per HoldTimeStatisticsParameter plus a leading Channel column; the row
            // loop below writes exactly one name cell plus one cell per parameter, so every row
            // fills the table width.
            int numberOfColumns = Enum.GetValues(typeof(ReportConstants.HoldTimeStatisticsParameter)).Length + 1;
            int numberOfRows = ChannelDataTable.Columns.Count;
            int[] columnWidths = new int[9] { 10, 12, 12, 10, 10, 10, 10, 10, 10 };

            PdfPTable dataTable = new PdfPTable(numberOfColumns);
            dataTable.WidthPercentage = 100;
            dataTable.HorizontalAlignment = Element.ALIGN_CENTER;
            // HeaderRows = 1 makes iTextSharp repeat the header row on each page the table spans.
            dataTable.HeaderRows = 1;

            string[] tableHeaders = new string[numberOfColumns];
            int in1 = 0;
            tableHeaders[in1++] = "Channel";

            foreach (ReportConstants.HoldTimeStatisticsParameter param in Enum.GetValues(typeof(ReportConstants.HoldTimeStatisticsParameter)))
            {
                // The F0_VALUE column is relabelled by report type: F0, else Fh, and any other
                // report falls to Fd.
                if (param == ReportConstants.HoldTimeStatisticsParameter.F0_VALUE)
                {
                    if (ReportInputs.IsF0Report)
                        tableHeaders[in1++] = "F0 Value";
                    else if(ReportInputs.IsF0FhReport)
                        tableHeaders[in1++] = "Fh Value";
                    else 
                        tableHeaders[in1++] = "Fd Value";
                }
                else
                {
                    tableHeaders[in1++] = ReportConstants.getHoldTimeStatisticsLabel(param);
                }
            }
            ReportFormat.createTableHeaders(dataTable, tableHeaders);

            batchChannelStatistics = new BatchChannelStatistics(this.BatchDataTable, this.SelectedChannels);
            batchChannelStatistics.setZValue(dZValue);
            // The Z value and base temperature must be set before getHoldTimeChannelStatistics is
            // called so that the lethality values use them.
            batchChannelStatistics.setBaseTemperature(dBaseTemperature, ReportInputs.IsHoleBatchF0Calculation);

            ChannelStatistics[] channelStatistics = batchChannelStatistics.getHoldTimeChannelStatistics();

            // A null result ends the method without adding anything to the document; the
            // conclusion page makes the same check.
            if (channelStatistics == null)
                return;

            // Each column of ChannelDataTable is one channel, and channelStatistics is indexed by
            // the same ic, so both must list channels in the same order.
            for (int ic = 0; ic < this.ChannelDataTable.Columns.Count; ic++)
            {
                string channelName = ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][ic].ToString();
                ReportFormat.createCell(dataTable, channelName, false,ReportConstants.DATA_TABLE_TEXT_FONT, (BaseColor)null, 0, 1, 5,ReportConstants.REPORT_TABLE_LEADING, 0.5f);

                foreach (ReportConstants.HoldTimeStatisticsParameter param in Enum.GetValues(typeof(ReportConstants.HoldTimeStatisticsParameter)))
                {
                    string dataValue = "";
                    // The three time parameters hold tick counts as doubles; casting to long and
                    // wrapping in DateTime lets the parameter's date/time format render them. For
                    // example, 9,000,000,000 ticks is 15 minutes.
                    if (param == ReportConstants.HoldTimeStatisticsParameter.HOLD_START_TIME || param == ReportConstants.HoldTimeStatisticsParameter.HOLD_STOP_TIME || param == ReportConstants.HoldTimeStatisticsParameter.HOLD_DURATION)
                        dataValue = (new DateTime((long)channelStatistics[ic].getParameterValue(param))).ToString(ReportConstants.getHoldTimeStatisticsFormat(param));
                    else
                        dataValue = string.Format(ReportConstants.getHoldTimeStatisticsFormat(param), channelStatistics[ic].getParameterValue(param));

                    ReportFormat.createCell(dataTable, dataValue, false, ReportConstants.DATA_TABLE_TEXT_FONT, (BaseColor)null, 0, 1, 5, ReportConstants.REPORT_TABLE_LEADING, 0.5f);
                }
            }

            // Calculate Minimum Hold Temperature, Maximum Hold Temperature, Min lethality and Max Lethality
            section.Add(new Paragraph(" "));
            section.Add(dataTable);


            // The scans seed with element 0 and use strict comparisons, so ties keep the lowest
            // index; for min values 121.2, 120.8, 120.8 the minimum resolves to index 1. Starting
            // the loop at 0 only compares element 0 with itself.
            double minimumHoldTemperature = channelStatistics[0].getMinVal();
            double maximumHoldTemperature = channelStatistics[0].getMaxVal();
            int minimumHoldTemperatureIndex = 0;
            int maximumHoldTemperatureIndex = 0;

            double minimumF0 = channelStatistics[0].getF0Value();
            double maximumF0 = channelStatistics[0].getF0Value();
            int minimumF0Index = 0;
            int maximumF0Index = 0;

            for (i = 0; i < channelStatistics.Length; i++)
            {
                if (channelStatistics[i].getMinVal() < minimumHoldTemperature)
                {
                    minimumHoldTemperature = channelStatistics[i].getMinVal();
                    minimumHoldTemperatureIndex = i;
                }
                if (channelStatistics[i].getMaxVal() > maximumHoldTemperature)
                {
                    maximumHoldTemperature = channelStatistics[i].getMaxVal();
                    maximumHoldTemperatureIndex = i;
                }
            }

            for (i = 0; i < channelStatistics.Length; i++)
            {
                if (channelStatistics[i].getF0Value() < minimumF0)
                {
                    minimumF0 = channelStatistics[i].getF0Value();
                    minimumF0Index = i;
                }
                if (channelStatistics[i].getF0Value() > maximumF0)
                {
                    maximumF0 = channelStatistics[i].getF0Value();
                    maximumF0Index = i;
                }
            }

            numberOfColumns = 5;
            numberOfRows = 2;

            // numberOfRows (2) is used as the column count here: one label column and one value
            // column. Each createCell pair below forms one row.
            dataTable = new PdfPTable(numberOfRows);
            dataTable.WidthPercentage = 50;
            dataTable.HorizontalAlignment = Element.ALIGN_CENTER;
            dataTable.SpacingBefore = 3;


            // Channel numbers come from the CHANNELNUMBER row of ChannelDataTable at the winning
            // index; int.Parse throws on non-numeric text, which aborts this chapter before
            // document.Add.
            int minHoldChannel = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][minimumHoldTemperatureIndex].ToString());
            int maxHoldChannel = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][maximumHoldTemperatureIndex].ToString());
            int minF0Channel = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][minimumF0Index].ToString());
            int maxF0Channel = int.Parse(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][maximumF0Index].ToString());

            ReportFormat.createCell(dataTable, "Hold Time Min. ", false, ReportConstants.TABLE_HEADER_FONT, (BaseColor)null, 0, 2, -1, 8.0f);
            ReportFormat.createCell(dataTable, " " + string.Format(dataDisplayFormat, minimumHoldTemperature) + " at Ch " + minHoldChannel.ToString(), false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 0, -1, 8.0f);

            ReportFormat.createCell(dataTable, "Hold Time Max. ", false, ReportConstants.TABLE_HEADER_FONT, (BaseColor)null, 0, 2, -1, 8.0f);
            ReportFormat.createCell(dataTable, " " + string.Format(dataDisplayFormat, maximumHoldTemperature) + " at Ch " + maxHoldChannel.ToString(), false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 0, -1, 8.0f);

            ReportFormat.createCell(dataTable, "Hold Time Max. Deviation ", false, ReportConstants.TABLE_HEADER_FONT, (BaseColor)null, 0, 2, -1, 8.0f);
            // Deviation is the spread between the highest max and lowest min across channels, e.g.
            // 121.9 − 120.8 = 1.1, formatted with dataDisplayFormat and with no channel attached.
            ReportFormat.createCell(dataTable, " " + string.Format(dataDisplayFormat, maximumHoldTemperature - minimumHoldTemperature), false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 0, -1, 8.0f);

            // The lethality labels follow the same F0 / Fh / Fd choice as the table header, but
            // the values are the same minimumF0 and maximumF0 in every case.
            if (ReportInputs.IsF0Report)
            {
                ReportFormat.createCell(dataTable, "Min. Lethality (F0) ", false, ReportConstants.TABLE_HEADER_FONT, (BaseColor)null, 0, 2, -1, 8.0f);
                ReportFormat.createCell(dataTable, " " + string.Format(dataDisplayFormat, minimumF0) + " at Ch " + minF0Channel.ToString(), false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 0, -1, 8.0f);

                ReportFormat.createCell(dataTable, "Max. Lethality (F0) ", false, ReportConstants.TABLE_HEADER_FONT, (BaseColor)null, 0, 2, -1, 8.0f);
                ReportFormat.createCell(dataTable, " " + string.Format(dataDisplayFormat, maximumF0) + " at Ch " + maxF0Channel.ToString(), false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 0, -1, 8.0f);
            }
            else if (ReportInputs.IsF0FhReport)
            {
                ReportFormat.createCell(dataTable, "Min. Lethality (Fh) ", false, ReportConstants.TABLE_HEADER_FONT, (BaseColor)null, 0, 2, -1, 8.0f);
                ReportFormat.createCell(dataTable, " " + string.Format(dataDisplayFormat, minimumF0) + " at Ch " + minF0Channel.ToString(), false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 0, -1, 8.0f);

                ReportFormat.createCell(dataTable, "Max. Lethality (Fh) ", false, ReportConstants.TABLE_HEADER_FONT, (BaseColor)null, 0, 2, -1, 8.0f);
                ReportFormat.createCell(dataTable, " " + string.Format(dataDisplayFormat, maximumF0) + " at Ch " + maxF0Channel.ToString(), false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 0, -1, 8.0f);
            }
            else
            {
                ReportFormat.createCell(dataTable, "Min. Lethality (Fd) ", false, ReportConstants.TABLE_HEADER_FONT, (BaseColor)null, 0, 2, -1, 8.0f);
                ReportFormat.createCell(dataTable, " " + string.Format(dataDisplayFormat, minimumF0) + " at Ch " + minF0Channel.ToString(), false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 0, -1, 8.0f);

                ReportFormat.createCell(dataTable, "Max. Lethality (Fd) ", false, ReportConstants.TABLE_HEADER_FONT, (BaseColor)null, 0, 2, -1, 8.0f);
                ReportFormat.createCell(dataTable, " " + string.Format(dataDisplayFormat, maximumF0) + " at Ch " + maxF0Channel.ToString(), false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 0, -1, 8.0f);
            }
            section.Add(dataTable);
            // Adding the finished chapter is the only write to the document, so an exception at
            // any earlier step leaves no partial output from this method.
            document.Add(chapter);

        }

        /// <summary>
        /// Builds the second chapter: a Parameter / Acceptance Criteria / Actual Value table,
        /// followed by the lethality formula image and empty Conclusion and Comments sections.
        /// </summary>
        private void generateHoldTimeConclusionPage()
        {
            Chapter chapter = new Chapter("", 1);
            chapter.NumberDepth = 0;
            Section section = chapter.AddSection("", 0);
            Paragraph line = new Paragraph("      ");

            // Re-reads the statistics from the object created by generateHoldTimeReport rather
            // than receiving them as a parameter.
            ChannelStatistics[] channelStatistics = this.batchChannelStatistics.getHoldTimeChannelStatistics();

            if (channelStatistics == null)
                return;

            double minimumHoldTemperature = channelStatistics[0].getMinVal();
            double maximumHoldTemperature = channelStatistics[0].getMaxVal();
            int minimumHoldTemperatureIndex = 0;
            int maximumHoldTemperatureIndex = 0;

            // Same min/max scan as the first page, but it starts at 1 because element 0 already
            // seeds the values; ties still keep the lowest index.
            for (int i = 1; i < channelStatistics.Length; i++)
            {
                if (channelStatistics[i].getMinVal() < minimumHoldTemperature)
                {
                    minimumHoldTemperature = channelStatistics[i].getMinVal();
                    minimumHoldTemperatureIndex = i;
                }
                if (channelStatistics[i].getMaxVal() > maximumHoldTemperature)
                {
                    maximumHoldTemperature = channelStatistics[i].getMaxVal();
                    maximumHoldTemperatureIndex = i;
                }
            }


            double minimumF0 = channelStatistics[0].getF0Value();
            double maximumF0 = channelStatistics[0].getF0Value();
            int minimumF0Index = 0;
            int maximumF0Index = 0;

            for (int i = 1; i < channelStatistics.Length; i++)
            {
                if (channelStatistics[i].getF0Value() < minimumF0)
                {
                    minimumF0 = channelStatistics[i].getF0Value();
                    minimumF0Index = i;
                }
                if (channelStatistics[i].getF0Value() > maximumF0)
                {
                    maximumF0 = channelStatistics[i].getF0Value();
                    maximumF0Index = i;
                }
            }

            // The start, stop and duration shown are taken from the channel with the lowest
            // lethality, not from the extreme-temperature channels.
            long holdDuration = channelStatistics[minimumF0Index].getHoldDuration();
            long holdStartTime = channelStatistics[minimumF0Index].getHoldStartTime();
            long holdStopTime = channelStatistics[minimumF0Index].getHoldStopTime();

            int numberOfColumns = 3;
            PdfPTable dataTable = new PdfPTable(numberOfColumns);
            dataTable.WidthPercentage = 60;
            dataTable.HorizontalAlignment = Element.ALIGN_CENTER;
            dataTable.SpacingBefore = 0;
            dataTable.HeaderRows = 1;

            string[] tableHeaders = new string[3];
            tableHeaders[0] = "Parameter";
            tableHeaders[1] = "Acceptance Criteria";
            tableHeaders[2] = "Actual Value";

            ReportFormat.createTableHeaders(dataTable, tableHeaders);
            string value = null;

            ReportFormat.createCell(dataTable, "Sterilization Temperature Min.", false, ReportConstants.TABLE_HEADER_FONT, (BaseColor)null, 0, 0, -1, 8.0f);
            // A NaN criterion or result is shown as -NA- instead of being formatted; each row is
            // label, criterion, actual.
            value = (Double.IsNaN(ReportInputs.SterilizationTemperatureMin)) ? "-NA-" : string.Format(dataDisplayFormat, ReportInputs.SterilizationTemperatureMin);
            ReportFormat.createCell(dataTable, value, false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 1, -1, 8.0f);
            value = (Double.IsNaN(minimumHoldTemperature)) ? "-NA-" : string.Format(dataDisplayFormat, minimumHoldTemperature);
            ReportFormat.createCell(dataTable, value, false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 1, -1, 8.0f);

            ReportFormat.createCell(dataTable, "Sterilization Temperature Max.", false, ReportConstants.TABLE_HEADER_FONT, (BaseColor)null, 0, 0, -1, 8.0f);
            value = (Double.IsNaN(ReportInputs.SterilizationTemperatureMax)) ? "-NA-" : string.Format(dataDisplayFormat, ReportInputs.SterilizationTemperatureMax);
            ReportFormat.createCell(dataTable, value, false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 1, -1, 8.0f);
            value = (Double.IsNaN(maximumHoldTemperature)) ? "-NA-" : string.Format(dataDisplayFormat, maximumHoldTemperature);
            ReportFormat.createCell(dataTable, value, false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 1, -1, 8.0f);

            ReportFormat.createCell(dataTable, "Sterilization Start Time", false, ReportConstants.TABLE_HEADER_FONT, (BaseColor)null, 0, 0, -1, 8.0f);
            value = "-NA-";
            ReportFormat.createCell(dataTable, value, false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 1, -1, 8.0f);
            // InvariantCulture keeps the rendered date and time independent of the machine's
            // regional settings.
            value = (new DateTime(holdStartTime)).ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
            ReportFormat.createCell(dataTable, value, false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 1, -1, 8.0f);

            ReportFormat.createCell(dataTable, "Sterilization Stop Time", false, ReportConstants.TABLE_HEADER_FONT, (BaseColor)null, 0, 0, -1, 8.0f);
            value = "-NA-";
            ReportFormat.createCell(dataTable, value, false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 1, -1, 8.0f);
            value = (new DateTime(holdStopTime)).ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
            ReportFormat.createCell(dataTable, value, false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 1, -1, 8.0f);

            // A duration is shown by turning a tick count into a DateTime and formatting it with
            // TIME_STAMP_FORMAT.
            DateTime holTotalTime=new DateTime(0);
            ReportFormat.createCell(dataTable, "Sterilization Total Time Min.", false, ReportConstants.TABLE_HEADER_FONT, (BaseColor)null, 0, 0, -1, 8.0f);

            // SterilizationHoldTime is a string in minutes; when null or empty the criterion is
            // shown as -NA-.
            if (ReportInputs.SterilizationHoldTime != null && ReportInputs.SterilizationHoldTime != "")
            {
                // Minutes × 60 seconds × 10,000,000 ticks per second: "15" gives 9,000,000,000
                // ticks, i.e. 15 minutes. long.Parse throws on non-numeric text.
                long sterilityTotalTimeMin = long.Parse(ReportInputs.SterilizationHoldTime) * 60 * 10000000;
                holTotalTime = new DateTime(sterilityTotalTimeMin);
                ReportFormat.createCell(dataTable, holTotalTime.ToString(ReportConstants.TIME_STAMP_FORMAT), false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 1, -1, 8.0f);
            }
            else 
            {
                ReportFormat.createCell(dataTable, " -NA- ", false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 1, -1, 8.0f);
            }

            // The actual duration is already in ticks, so it goes straight into a DateTime and
            // uses the same format as the criterion.
            holTotalTime = new DateTime(holdDuration);
            ReportFormat.createCell(dataTable, holTotalTime.ToString(ReportConstants.TIME_STAMP_FORMAT), false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 1, -1, 8.0f);

            ReportFormat.createCell(dataTable, "Minimum Lethality Value", false, ReportConstants.TABLE_HEADER_FONT, (BaseColor)null, 0, 0, -1, 8.0f);
            // F0_FhValueMin is the criterion for the minimum lethality row whatever the report
            // type.
            value = (Double.IsNaN(ReportInputs.F0_FhValueMin)) ? "-NA-" : string.Format(dataDisplayFormat, ReportInputs.F0_FhValueMin);
            ReportFormat.createCell(dataTable, value, false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 1, -1, 8.0f);
            value = (Double.IsNaN(minimumF0)) ? "-NA-" : string.Format(dataDisplayFormat, minimumF0);
            ReportFormat.createCell(dataTable, value, false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 1, -1, 8.0f);

            ReportFormat.createCell(dataTable, "Maximum Lethality Value", false, ReportConstants.TABLE_HEADER_FONT, (BaseColor)null, 0, 0, -1, 8.0f);
            // Maximum lethality has no criterion and always shows -NA-, beside the computed
            // maximum.
            value = " -NA- ";
            ReportFormat.createCell(dataTable, value, false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 1, -1, 8.0f);
            value = (Double.IsNaN(maximumF0)) ? "-NA-" : string.Format(dataDisplayFormat, maximumF0);
            ReportFormat.createCell(dataTable, value, false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 1, -1, 8.0f);

            // The Control Channel row always shows -NA- for its criterion and a blank actual
            // value.
            ReportFormat.createCell(dataTable, "Control Channel", false, ReportConstants.TABLE_HEADER_FONT, (BaseColor)null, 0, 0, -1, 8.0f);
            value = " -NA- ";
            ReportFormat.createCell(dataTable, value, false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 1, -1, 8.0f);
            ReportFormat.createCell(dataTable, "  ", false, ReportConstants.TABLE_TEXT_FONT, (BaseColor)null, 0, 1, -1, 8.0f);

            section.Add(new Paragraph(" "));
            section.Add(dataTable);
            section.Add(line);

            // Create next section the conclusion of the report
            Section conclusionSection = chapter.AddSection("Formula for Lethality :", 0);

            line = new Paragraph("\n\n");

            iTextSharp.text.Image formularImage = null;
            try
            {
                // The formula bitmap for the report type is re-encoded as PNG into memory so that
                // iTextSharp can load it from bytes.
                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                if (ReportInputs.IsF0Report)
                    ReportUtility.Properties.Resources.F0.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                else if (ReportInputs.IsF0FhReport)
                    ReportUtility.Properties.Resources.F0Fh.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                else
                    ReportUtility.Properties.Resources.Fd.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);                   

                // GetBuffer returns the stream's underlying array without copying it.
                formularImage = iTextSharp.text.Image.GetInstance(memoryStream.GetBuffer());
            }
            catch (Exception) { }
            conclusionSection.Add(formularImage);

            // The indent is set on the same Image object the section holds; the chapter is not
            // written until document.Add at the end of this method.
            formularImage.IndentationLeft = 80.0f;

            conclusionSection.Add(line);

            Section conclusion = chapter.AddSection("Conclusion :", 0);
            // The same blank paragraph is added five times to leave empty lines under the
            // Conclusion heading.
            line = new Paragraph("      ");
            conclusion.Add(line);
            conclusion.Add(line);
            conclusion.Add(line);
            conclusion.Add(line);
            conclusion.Add(line);

            // The Comments section gets only its heading and no content.
            Section comments = chapter.AddSection("Comments : ", 0);

            document.Add(chapter);
        }

        /// <summary>
        /// Only the Document-based PDF path is implemented; this string overload always throws
        /// NotSupportedException.
        /// </summary>
        internal override string Generate()
        {
            throw new NotSupportedException();
        }
    }
}
