/*
 * Holds the process-wide report settings, fonts, format strings and enum catalogues that report
 * builders read. It also has switch lookups that turn enum members into display titles, labels and
 * format patterns, and a reverse lookup from a title back to a ReportType. Nearly everything is
 * static and mutable. ReportFormat's setters overwrite margins, limits, colors and date formats
 * here, so a change lasts for the rest of the process and every later report sees it. Static
 * initializers run once in declaration order, so fonts and derived formats keep the values present
 * at type load. updateAppSettings is the one member that persists anything.
 */
using System;
using System.Collections.Generic;
using iTextSharp.text;
using System.Configuration;
using System.ComponentModel;
using System.Reflection;
using iTextSharp.text.pdf;

namespace LMView
{
    public class ReportConstants
    {
        //report constants
        internal static int MAXIMUM_CHANNELS_FOR_PAGE = 24;
        /// <summary>
        /// Layout limits shared by report code; ReportFormat.SetMaximumChannelsForPortrait and
        /// SetMaxRecordsPerPage replace these two at run time.
        /// </summary>
        internal static int MAXIMUM_CHANNELS_FOR_PORTRAIT = 16;
        internal static int MAX_RECORDS_PER_PAGE = 45;
        /// <summary>
        /// These two sizes feed the DATA_TABLE fonts below and must stay declared above them,
        /// because static initializers run in textual order and a font built first would read 0.
        /// </summary>
        internal static int REPORT_TABLE_FONT_SIZE = 8;
        internal static int REPORT_TABLE_HEADER_FONT_SIZE = 8;
        internal static float REPORT_TABLE_LEADING = 8f;
        /// <summary>
        /// Each margin array holds four values in left, right, top, bottom order, addressed through
        /// the *_MARGIN_INDEX constants that follow; ReportFormat's margin setters replace the
        /// whole array rather than editing its entries.
        /// </summary>
        internal static float[] TITLE_PAGE_MARGINS = new float[] { .08f, .03f, .02f, .02f };
        internal static float[] PORTRAIT_PAGE_MARGINS = new float[] { .05f, .03f, .02f, .02f };
        internal static float[] LANDSCAPE_PAGE_MARGINS = new float[] { .05f, .03f, .02f, .02f };
        internal static int LEFT_MARGIN_INDEX = 0;
        internal static int RIGHT_MARGIN_INDEX = 1;
        internal static int TOP_MARGIN_INDEX = 2;
        internal static int BOTTOM_MARGIN_INDEX = 3;
        /// <summary>
        /// Default cell fills; ReportFormat setters can swap each for any BaseColor.
        /// </summary>
        internal static BaseColor HEADER_CELL_BACKGROUND = BaseColor.Gray;
        internal static BaseColor BLOCK_CELL_BACKGROUND = BaseColor.LightGray;
        internal static BaseColor TIMESTAMP_CELL_BACKGROUND = BaseColor.Gray;
        /// <summary>
        /// Each font is a single shared instance, so altering one, for example its size, changes it
        /// for every report that uses it afterwards.
        /// </summary>
        internal static Font REPORT_TITLE_FONT = FontFactory.GetFont(FontFactory.HELVETICA, 22, Font.NORMAL);
        internal static Font REPORT_SUB_TITLE_FONT = FontFactory.GetFont(FontFactory.HELVETICA, 16, Font.BOLD);
        internal static Font TITLE_PAGE_TOPIC_FONT = FontFactory.GetFont(FontFactory.HELVETICA, 14, Font.BOLD);
        internal static Font TITLE_PAGE_SUB_TOPIC_FONT = FontFactory.GetFont(FontFactory.HELVETICA, 12, Font.BOLD);
        internal static Font TITLE_PAGE_TEXT_FONT = FontFactory.GetFont(FontFactory.HELVETICA, 12, Font.NORMAL);
        internal static Font PAGE_HEADER_TITLE_FONT = FontFactory.GetFont(FontFactory.HELVETICA, 10, Font.BOLD);
        internal static Font PAGE_HEADER_TEXT_FONT = FontFactory.GetFont(FontFactory.HELVETICA, 8, Font.NORMAL);
        internal static Font PAGE_FOOTER_FONT = FontFactory.GetFont(FontFactory.HELVETICA, 8, Font.NORMAL);
        internal static Font TABLE_HEADER_FONT = FontFactory.GetFont(FontFactory.HELVETICA, 8, Font.NORMAL);
        internal static Font TABLE_TEXT_FONT = FontFactory.GetFont(FontFactory.HELVETICA, 8, Font.NORMAL);
        /// <summary>
        /// These fonts are built once, when the type initializes, so assigning
        /// REPORT_TABLE_FONT_SIZE or REPORT_TABLE_HEADER_FONT_SIZE later does not resize them.
        /// </summary>
        internal static Font DATA_TABLE_HEADER_FONT = FontFactory.GetFont(FontFactory.HELVETICA, REPORT_TABLE_HEADER_FONT_SIZE, Font.BOLD);
        internal static Font DATA_TABLE_TIME_STAMP_FONT = FontFactory.GetFont(FontFactory.HELVETICA, REPORT_TABLE_FONT_SIZE, Font.BOLD);
        internal static Font DATA_TABLE_TEXT_FONT = FontFactory.GetFont(FontFactory.HELVETICA, REPORT_TABLE_FONT_SIZE, Font.NORMAL);
        internal static Font DATA_TABLE_ALARM_TEXT_FONT = FontFactory.GetFont(FontFactory.HELVETICA, REPORT_TABLE_FONT_SIZE, Font.BOLD);
        internal static Font INDEX_HEADER_FONT = FontFactory.GetFont("Arial", 13, Font.BOLD);
        internal static Font INDEX_TABLE_HEADER_FONT = FontFactory.GetFont("Arial", 11, Font.BOLD);
        internal static Font INDEX_TABLE_FONT = FontFactory.GetFont("Arial", 10, Font.NORMAL);
        //Constants
        internal static string DATE_TIME_FORMAT = "dd-MM-yyyy HH:mm:ss";
        /// <summary>
        /// DATE_TIME_FORMAT above and these two are DateTime.ToString patterns, not composite
        /// strings; ReportFormat.SetDateTimeFormat rewrites DATE_TIME_FORMAT and derives
        /// DATE_STAMP_FORMAT from its part before the first space.
        /// </summary>
        internal static string DATE_STAMP_FORMAT = "dd-MM-yyyy";
        internal static string TIME_STAMP_FORMAT = "HH:mm:ss";
        /// <summary>
        /// Takes DATE_TIME_FORMAT's value once at type load, so a later SetDateTimeFormat call
        /// leaves this at dd-MM-yyyy HH:mm:ss.
        /// </summary>
        internal static string AVERAGE_SUMMARY_REPORT_TIME_STAMP_FORMAT = DATE_TIME_FORMAT;
        /// <summary>
        /// Composite format strings for string.Format: 7.126 becomes "7.1" with the first and
        /// "7.13" with the second.
        /// </summary>
        internal static string CHANNEL_DATA_FORMAT_1 = "{0:0.0}";
        internal static string CHANNEL_DATA_FORMAT_2 = "{0:0.00}";
        internal static Boolean IsCumulativeCalculation = true;
        internal static string sReportGeneratedBy = "-";
       
        /// <summary>
        /// Current template, industry and header choice, starting at the values given here;
        /// ReportFormat.SetReportTemplates replaces REPORT_TEMPLATES.
        /// </summary>
        public static ReportTemplates REPORT_TEMPLATES = ReportTemplates.FORMAT_1;
        public static ReportForIndustry REPORT_FOR_INDUSTRY = ReportForIndustry.Pharma;
        public static HeaderType CurrentHeaderType = HeaderType.BLANK;

        /// <summary>
        /// This is the list of report types offered. OBSERVATION_CONCLUSION is in it, and
        /// getReportTitle maps it to its title like the other types.
        /// </summary>
        public static ReportType[] reportTypes = { ReportType.DATA_REPORT, ReportType.DATA_GRAPH, ReportType.ALARM_REPORT,
                                               ReportType.ALARM_DATA_REPORT, ReportType.ALARM_DATA_GRAPH, ReportType.AVERAGE_REPORT,
                                               ReportType.AVERAGE_SUMMARY_REPORT, ReportType.STABILITY_UNIFORMITY_REPORT,
                                               ReportType.MKT_REPORT, ReportType.F0_FH_REPORT, ReportType.HOLD_TIME_REPORT, ReportType.CUSTOM_REPORT, ReportType.OBSERVATION_CONCLUSION
                                               , ReportType.EVENT_REPORT, ReportType.AUDITTRAIL_REPORT};

        /// <summary>
        /// Names of settings keys, each paired by name with a static string field at the end of the
        /// class that starts as null.
        /// </summary>
        public static readonly string REPORT_TITLE_KEY = "REPORT_TITLE";
        public static readonly string COMPANY_NAME_KEY = "COMPANY_NAME";
        public static readonly string CALIBRATION_CERTIFICATE_NUMBER_KEY = "CERTIFICATE_NUMBER";
        public static readonly string CALIBRATION_CERTIFICATE_VALIDITY_KEY = "CERTIFICATE_VALIDITY";
        public static readonly string ACCURACY_KEY = "ACCURACY";
        public static readonly string CALIBRATION_CERTIFICATE_AGENCY_KEY = "CERTIFYING_AGENCY";
        public static readonly string FOOTER_KEY = "FOOTER";
        public static readonly string HEADER_KEY = "HEADER";
        /// <summary>
        /// The Description attributes here and in the enums below are what GetEnumDescription
        /// returns for a member.
        /// </summary>
        public enum ReportFormat
        {
            [Description("CSV Report")]
            CSV,
            [Description("PDF Report")]
            PDF,
            [Description("HTML Report")]
            HTML,
        }
        public enum ReportTemplates
        {
            [Description("Format 1")]
            FORMAT_1,
            [Description("Format 2")]
            FORMAT_2,
            [Description("Format 3")]
            FORMAT_3,
            [Description("Format 4")]
            FORMAT_4
        }
        /// <summary>
        /// Members take implicit values 0 to 14 in declaration order, the same order as
        /// reportTypes, and inserting a member renumbers every one after it. A new member needs a
        /// case in both getReportTitle and getReportType, or its title is empty and a title lookup
        /// gives DATA_REPORT.
        /// </summary>
        public enum ReportType
        {
            [Description("Data Report")]
            DATA_REPORT,
            [Description("Data Graph")]
            DATA_GRAPH,
            [Description("Alarm Report")]
            ALARM_REPORT,
            [Description("Alarm Data Report")]
            ALARM_DATA_REPORT,
            [Description("Alarm Data Graph")]
            ALARM_DATA_GRAPH,
            [Description("Statistical Calculations")]
            AVERAGE_REPORT,            
            [Description("Interval Calculations")]
            AVERAGE_SUMMARY_REPORT,
            [Description("Stability & Uniformity")]
            STABILITY_UNIFORMITY_REPORT,
            [Description("MKT Calculation")]
            MKT_REPORT,
            [Description("Lethality Calculations")]
            F0_FH_REPORT,
            [Description("Hold Time Report")]
            HOLD_TIME_REPORT,
            [Description("Custom Report")]
            CUSTOM_REPORT,
            [Description("Observation Conclusion")]
            OBSERVATION_CONCLUSION,
            [Description("Event Report")]
            EVENT_REPORT,//Event Report
            [Description("AuditTrail Report")]
            AUDITTRAIL_REPORT
        }
        /// <summary>
        /// No Description attributes, so GetEnumDescription returns the member name, for example
        /// "COMBO".
        /// </summary>
        public enum HeaderType
        {
            BLANK,
            CUSTOM,
            IMAGE,
            COMBO
        }
        public enum HeaderLogoPosition
        {
            [Description("Logo on Left")]
            Left,
            [Description("Logo on Ceneter")]
            Center,
            [Description("Logo on Right")]
            Right
        }
        public enum ReportInfoOn
        {
            [Description("All Page")]
            AllPage,
            [Description("Last Page")]
            LastPage
        }
        public enum ReportForIndustry
        {
            [Description("Pharma")]
            Pharma,
            [Description("Tyre")]
            Tyre,
            [Description("Rubber")]
            Rubber,
        }

        /// <summary>
        /// Ordinals 0 to 3 line up with the iResolution cases of GetPrecision, so
        /// (int)Precision.TWO_DECIMAL_PLACE, which is 2, yields "{0:0.00}".
        /// </summary>
        public enum Precision
        {
            [Description("Number without decimal places")]
            ZERO_DECIMAL_PLACE,
            [Description("Number with single decimal places")]
            ONE_DECIMAL_PLACE,
            [Description("Number with two decimal places")]
            TWO_DECIMAL_PLACE,
            [Description("Number with three decimal places")]
            THREE_DECIMAL_PLACE,
        }
        internal enum ChannelStatisticsParameter
        {
            [Description("Min")]
            MINIMUM_VALUE,
            [Description("Time of Min")]
            MINIMUM_VALUE_TIME,
            [Description("Max")]
            MAXIMUM_VALUE,
            [Description("Time of Max")]
            MAXIMUM_VALUE_TIME,
            [Description("Avg")]
            AVERAGE
        }
        public enum enumSensorType
        {
            [Description("Universal")]
            TYPE_UNIVERSAL,
            [Description("Rtd Pt 100")]
            TYPE_RTD_PT_100,
            [Description("4-20 mA")]
            TYPE_4_20mA,
            [Description("0-20 mA")]
            TYPE_0_20mA,
            [Description("Tc J")]
            TYPE_TC_J,
            [Description("Tc K")]
            TYPE_TC_K,
            [Description("Tc R")]
            TYPE_TC_R,
            [Description("Tc S")]
            TYPE_TC_S,
            [Description("Tc T")]
            TYPE_TC_T,
            [Description("0-10V Dc")]
            TYPE_0_10V_DC
        }
        /// <summary>
        /// These descriptions match getHoldTimeStatisticsLabel exactly, including the two trailing
        /// spaces on the start and stop labels.
        /// </summary>
        public enum HoldTimeStatisticsParameter
        {
            [Description("Hold Start Time  ")]
            HOLD_START_TIME,
            [Description("Hold Stop Time  ")]
             HOLD_STOP_TIME,
            [Description("Duration")]
            HOLD_DURATION,
            [Description("Min.")]
            MINIMUM_VALUE,
            [Description("Max.")]
            MAXIMUM_VALUE,
            [Description("Avg.")]
            AVERAGE,
            [Description("Max.Fluctuation")]
            MAXIMUM_FLUCTUATION,
            [Description("F0 Value")]
            F0_VALUE
        }
        public enum PickReportParameter
        {
            [Description("Quality")]
            QUALITY,
            [Description("Batch No")]
            BATCH_NO,
            [Description("Viscosity")]
            VISCOSITY,
            [Description("Temperature")]
            TEMPERATURE,
            [Description("Pressure")]
            PRESSURE
        }
        /// <summary>
        /// Opens the configuration file belonging to ReportUtility.dll rather than the running
        /// executable's, replaces one appSettings entry and saves only what changed. Remove comes
        /// first because KeyValueConfigurationCollection.Add on an existing key joins the new value
        /// to the old one with a comma instead of replacing it.
        /// </summary>
        public static void updateAppSettings(string sKey, string sValue)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration("ReportUtility.dll");
            config.AppSettings.Settings.Remove(sKey);
            config.AppSettings.Settings.Add(sKey, sValue);
            config.Save(ConfigurationSaveMode.Modified);
        }
        /// <summary>
        /// Maps a report type to its display title. Types with no case here get an empty string.
        /// </summary>
        public static string getReportTitle(ReportType reportType)
        {
            // These titles are exactly the strings getReportType accepts, so a type and its title
            // convert back and forth. They equal the Description attributes except for
            // AUDITTRAIL_REPORT, whose title is spelled "Audittrail Report".
            switch (reportType)
            {
                case ReportType.DATA_REPORT:
                    return "Data Report";
                case ReportType.DATA_GRAPH:
                    return "Data Graph";
                case ReportType.ALARM_REPORT:
                    return "Alarm Report";
                case ReportType.ALARM_DATA_REPORT:
                    return "Alarm Data Report";
                case ReportType.ALARM_DATA_GRAPH:
                    return "Alarm Data Graph";
                case ReportType.AVERAGE_REPORT: // AVERAGE_REPORT
                    return "Statistical Calculations";
                case ReportType.AVERAGE_SUMMARY_REPORT: // AVERAGE_SUMMARY_REPORT
                    return "Interval Calculations";
                case ReportType.STABILITY_UNIFORMITY_REPORT:
                    return "Stability & Uniformity";
                case ReportType.MKT_REPORT:
                    return "MKT Calculation";
                case ReportType.F0_FH_REPORT:
                    return "Lethality Calculations";
                case ReportType.HOLD_TIME_REPORT:
                    return "Hold Time Report";
                case ReportType.CUSTOM_REPORT:
                    return "Custom Report";
                case ReportType.OBSERVATION_CONCLUSION:
                    return "Observation Conclusion";
                case ReportType.EVENT_REPORT:
                    return "Event Report";
                case ReportType.AUDITTRAIL_REPORT:
                    return "Audittrail Report";
                default:
                    return "";
            }
        }
        /// <summary>
        /// Reverse of getReportTitle, using exact, case-sensitive matching. An unmatched name, null
        /// included, yields DATA_REPORT rather than an error, so "AuditTrail Report" as returned by
        /// GetEnumDescription comes back as DATA_REPORT.
        /// </summary>
        public static ReportType getReportType(string reportName)
        {
            switch (reportName)
            {
                case "Data Report":
                    return ReportType.DATA_REPORT;
                case "Data Graph":
                    return ReportType.DATA_GRAPH;
                case "Alarm Report":
                    return ReportType.ALARM_REPORT;
                case "Alarm Data Report":
                    return ReportType.ALARM_DATA_REPORT;
                case "Alarm Data Graph":
                    return ReportType.ALARM_DATA_GRAPH;
                case "Statistical Calculations":
                    return ReportType.AVERAGE_REPORT;
                case "Interval Calculations":
                    return ReportType.AVERAGE_SUMMARY_REPORT;
                case "Stability & Uniformity":
                    return ReportType.STABILITY_UNIFORMITY_REPORT;
                case "MKT Calculation":
                    return ReportType.MKT_REPORT;
                case "Lethality Calculations":
                    return ReportType.F0_FH_REPORT;
                case "Hold Time Report":
                    return ReportType.HOLD_TIME_REPORT;
                case "Custom Report":
                    return ReportType.CUSTOM_REPORT;
                case "Observation Conclusion":
                    return ReportType.OBSERVATION_CONCLUSION;
                case "Event Report":
                    return ReportType.EVENT_REPORT;
                case "Audittrail Report":
                    return ReportType.AUDITTRAIL_REPORT;
                default:
                    return ReportType.DATA_REPORT;
            }
        }

        /// <summary>
        /// Maps a count of decimal places to a composite format: 1 turns 7.126 into "7.1" through
        /// string.Format, and any count outside 0 to 3, negatives included, gets two places.
        /// </summary>
        public static string GetPrecision(int iResolution)
        {
            switch (iResolution)
            {
                case 0:
                    return "{0:0}";
                case 1:
                    return "{0:0.0}";
                case 2:
                    return "{0:0.00}";
                case 3:
                    return "{0:0.000}";
                default:
                    return "{0:0.00}";
            }
        }

        /// <summary>
        /// Returns the same strings as the ChannelStatisticsParameter descriptions.
        /// </summary>
        internal static string getChannelStatisticsLabel(ChannelStatisticsParameter channelStatisticsParameter)
        {
            switch (channelStatisticsParameter)
            {
                case ChannelStatisticsParameter.MINIMUM_VALUE:
                    return "Min";
                case ChannelStatisticsParameter.MINIMUM_VALUE_TIME:
                    return "Time of Min";
                case ChannelStatisticsParameter.MAXIMUM_VALUE:
                    return "Max";
                case ChannelStatisticsParameter.MAXIMUM_VALUE_TIME:
                    return "Time of Max";
                case ChannelStatisticsParameter.AVERAGE:
                    return "Avg";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns two kinds of pattern. Values get composite strings for string.Format, and the
        /// time parameters get a bare DateTime pattern for DateTime.ToString. Passing the date
        /// pattern to string.Format would return the pattern text itself, since it has no
        /// placeholder.
        /// </summary>
        internal static string getChannelStatisticsFormat(ChannelStatisticsParameter channelStatisticsParameter)
        {
            switch (channelStatisticsParameter)
            {
                case ChannelStatisticsParameter.MINIMUM_VALUE:
                    return CHANNEL_DATA_FORMAT_2;
                case ChannelStatisticsParameter.MINIMUM_VALUE_TIME:
                    return DATE_TIME_FORMAT;
                case ChannelStatisticsParameter.MAXIMUM_VALUE:
                    return CHANNEL_DATA_FORMAT_2;
                case ChannelStatisticsParameter.MAXIMUM_VALUE_TIME:
                    return DATE_TIME_FORMAT;
                case ChannelStatisticsParameter.AVERAGE:
                    return CHANNEL_DATA_FORMAT_2;
                default:
                    return "";
            }
        }
        /// <summary>
        /// Same split as getChannelStatisticsFormat: start and stop get the date-time pattern,
        /// duration gets the time-of-day pattern HH:mm:ss, and every numeric parameter gets the
        /// two-decimal composite string.
        /// </summary>
        internal static string getHoldTimeStatisticsFormat(ReportConstants.HoldTimeStatisticsParameter holdTimeStatisticsParameter)
        {
            switch (holdTimeStatisticsParameter)
            {
                case HoldTimeStatisticsParameter.HOLD_START_TIME:
                    return DATE_TIME_FORMAT;
                case HoldTimeStatisticsParameter.HOLD_STOP_TIME:
                    return DATE_TIME_FORMAT;
                case HoldTimeStatisticsParameter.HOLD_DURATION:
                    return TIME_STAMP_FORMAT;
                case HoldTimeStatisticsParameter.MINIMUM_VALUE:
                    return CHANNEL_DATA_FORMAT_2;
                case HoldTimeStatisticsParameter.MAXIMUM_VALUE:
                    return CHANNEL_DATA_FORMAT_2;
                case HoldTimeStatisticsParameter.AVERAGE:
                    return CHANNEL_DATA_FORMAT_2;
                case HoldTimeStatisticsParameter.MAXIMUM_FLUCTUATION:
                    return CHANNEL_DATA_FORMAT_2;
                case HoldTimeStatisticsParameter.F0_VALUE:
                    return CHANNEL_DATA_FORMAT_2;
                default:
                    return "";
            }
        }
        /// <summary>
        /// Same text as the HoldTimeStatisticsParameter descriptions; changing one without the
        /// other makes the two label sources disagree.
        /// </summary>
        internal static string getHoldTimeStatisticsLabel(ReportConstants.HoldTimeStatisticsParameter holdTimeStatisticsParameter)
        {
            switch (holdTimeStatisticsParameter)
            {
                case HoldTimeStatisticsParameter.HOLD_START_TIME:
                    return "Hold Start Time  ";
                case HoldTimeStatisticsParameter.HOLD_STOP_TIME:
                    return "Hold Stop Time  ";
                case HoldTimeStatisticsParameter.HOLD_DURATION:
                    return "Duration";
                case HoldTimeStatisticsParameter.MINIMUM_VALUE:
                    return "Min.";
                case HoldTimeStatisticsParameter.MAXIMUM_VALUE:
                    return "Max.";
                case HoldTimeStatisticsParameter.AVERAGE:
                    return "Avg.";
                case HoldTimeStatisticsParameter.MAXIMUM_FLUCTUATION:
                    return "Max.Fluctuation";
                case HoldTimeStatisticsParameter.F0_VALUE:
                    return "F0 Value";
                default:
                    return "";
            }
        }
        /// <summary>
        /// Looks up the enum field named by value.ToString() and returns its Description text, or
        /// the member name when it has none. The value must be a single named member. For a number
        /// with no member, such as (ReportType)99, ToString gives "99", GetField returns null and
        /// Attribute.GetCustomAttribute throws ArgumentNullException.
        /// </summary>
        internal static string GetEnumDescription(Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());

            DescriptionAttribute attribute
                    = Attribute.GetCustomAttribute(fi,
                        typeof(DescriptionAttribute)) as DescriptionAttribute;

            return attribute == null ? value.ToString() : attribute.Description;
        }
        // Pick Report Constants
        internal static string getPickReportLabel(PickReportParameter pickReportParameter)
        {
            // Returns the same text as the PickReportParameter descriptions; a value outside the
            // five members gives an empty string.
            switch (pickReportParameter)
            {
                case PickReportParameter.QUALITY:
                    return "Quality";
                case PickReportParameter.BATCH_NO:
                    return "Batch No";
                case PickReportParameter.VISCOSITY:
                    return "Viscosity";
                case PickReportParameter.TEMPERATURE:
                    return "Temperature";
                case PickReportParameter.PRESSURE:
                    return "Pressure";
                default:
                    return "";
            }
        }

        //Channel Data Table index constants
        public static int CHANNELDATATABLE_DEVICE_INDEX = 0;
        /// <summary>
        /// Column positions 0 to 4 for device, channel number, name, tag and unit in a channel data
        /// table; code reading those columns by index depends on this order.
        /// </summary>
        public static int CHANNELDATATABLE_CHANNELNUMBER_INDEX = 1;
        public static int CHANNELDATATABLE_CHANNELNAME_INDEX = 2;
        public static int CHANNELDATATABLE_CHANNELTAG_INDEX = 3;
        public static int CHANNELDATATABLE_CHANNELUNIT_INDEX = 4;

        /// <summary>
        /// Fixed file names for chart and formula images.
        /// </summary>
        public const string strDataGraphName = "DataGraph.PNG";
        public const string strTagDataGraphName = "TagDataGraph.PNG";
        public const string strAlarmDataGraphName = "AlarmDataGraph.PNG";
        public const string strF0FhChartName = "F0FhChart.PNG";
        public const string strFhFormulaName = "Fh.PNG";
        public const string strFdFormulaName = "Fd.PNG";
        public const string strF0FormulaName = "F0.PNG";
        /// <summary>
        /// These start as null and stay so until assigned; each matches a *_KEY constant above by
        /// name.
        /// </summary>
        public static string REPORT_TITLE;
        public static string COMPANY_NAME;
        public static string CALIBRATION_CERTIFICATE_NUMBER;
        public static string CALIBRATION_CERTIFICATE_VALIDITY;
        public static string ACCURACY;
        public static string CALIBRATION_CERTIFICATE_AGENCY;
        public static string FOOTER;
        public static string HEADER;
    }
}
