/*
 * Holds the shared settings for report output: page limits, margins, colours, iTextSharp fonts,
 * image file names, date and number formats, template markers, and the enums that name report
 * types, formats and statistics. Many members are static fields without readonly, so a value set
 * by any caller is seen by every other reader in the process. The lookup methods turn enum values
 * into labels or format strings through switches. GetEnumDescription reads the same kind of label
 * from Description attributes by reflection. updateAppSettings writes one key and value to the
 * configuration file opened for ReportUtility.dll.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.ComponentModel;
using iTextSharp.text;

namespace com.dalrodor.reportutil
{
    public class ReportConstants
    {
        #region REPORT_CONSTANTS

        internal static int MAXIMUM_CHANNELS_FOR_PAGE = 24;
        internal static int MAXIMUM_CHANNELS_FOR_PORTRAIT = 16;
        internal static int MAX_RECORDS_PER_PAGE = 45;
        internal static int REPORT_TABLE_FONT_SIZE = 7;
        internal static int REPORT_TABLE_HEADER_FONT_SIZE = 8;
        internal static float REPORT_TABLE_LEADING = 8f;

        /// <summary>
        /// Each four-slot array is read through the *_INDEX fields below: slot 0 is left, 1 right,
        /// 2 top and 3 bottom. For example, TITLE_PAGE_MARGINS[LEFT_MARGIN_INDEX] is 0.08F, while
        /// the portrait and landscape arrays hold 0.05F there; the three arrays differ only in that
        /// slot. The arrays are shared objects, so writing an element changes it for every reader.
        /// </summary>
        internal static float[] TITLE_PAGE_MARGINS = new float[] { 0.08F, 0.03F, 0.02F, 0.02F };
        internal static float[] PORTRAIT_PAGE_MARGINS = new float[] { 0.05F, 0.03F, 0.02F, 0.02F };
        internal static float[] LANDSCAPE_PAGE_MARGINS = new float[] { 0.05F, 0.03F, 0.02F, 0.02F };
        internal static int LEFT_MARGIN_INDEX = 0;
        internal static int RIGHT_MARGIN_INDEX = 1;
        internal static int TOP_MARGIN_INDEX = 2;
        internal static int BOTTOM_MARGIN_INDEX = 3;

        internal static iTextSharp.text.BaseColor HEADER_CELL_BACKGROUND = iTextSharp.text.BaseColor.Gray;
        internal static iTextSharp.text.BaseColor BLOCK_CELL_BACKGROUND = iTextSharp.text.BaseColor.LightGray;
        internal static iTextSharp.text.BaseColor TIMESTAMP_CELL_BACKGROUND = iTextSharp.text.BaseColor.Gray;

        #endregion

        #region FONTS
           /// <summary>
           /// Each Font is created once, when the class is first initialized, and the reference is
           /// shared. Changing one through its setters is therefore seen by every holder of that
           /// instance.
           /// </summary>
           internal static Font REPORT_TITLE_FONT = iTextSharp.text.FontFactory.GetFont("Helvetica", 22, Font.NORMAL);
           internal static Font REPORT_SUB_TITLE_FONT = iTextSharp.text.FontFactory.GetFont("Helvetica", 16, Font.BOLD);
           
           internal static Font TITLE_PAGE_TOPIC_FONT = iTextSharp.text.FontFactory.GetFont("Helvetica", 14, Font.BOLD);
           internal static Font TITLE_PAGE_SUB_TOPIC_FONT = iTextSharp.text.FontFactory.GetFont("Times-Roman", 12, Font.BOLD);
           internal static Font TITLE_PAGE_TEXT_FONT = iTextSharp.text.FontFactory.GetFont("Times-Roman", 12, Font.NORMAL);

           internal static Font PAGE_HEADER_TITLE_FONT = iTextSharp.text.FontFactory.GetFont("Helvetica", 10, Font.BOLD);
           internal static Font PAGE_HEADER_TEXT_FONT = iTextSharp.text.FontFactory.GetFont("Helvetica", 8, Font.NORMAL);
           internal static Font PAGE_FOOTER_FONT = iTextSharp.text.FontFactory.GetFont("Helvetica", 8, Font.NORMAL);
           internal static Font TABLE_HEADER_FONT = iTextSharp.text.FontFactory.GetFont("Helvetica", 8, Font.NORMAL);
           internal static Font TABLE_TEXT_FONT = iTextSharp.text.FontFactory.GetFont("Helvetica", 8, Font.NORMAL);

           /// <summary>
           /// Static initializers run in textual order. These four fonts read
           /// REPORT_TABLE_HEADER_FONT_SIZE (8) and REPORT_TABLE_FONT_SIZE (7) only because those
           /// fields are declared above; moved above them, they would see 0. Reassigning the size
           /// fields later does not resize these fonts.
           /// </summary>
           internal static Font DATA_TABLE_HEADER_FONT = iTextSharp.text.FontFactory.GetFont("Helvetica", REPORT_TABLE_HEADER_FONT_SIZE, Font.BOLD);
           internal static Font DATA_TABLE_TIME_STAMP_FONT = iTextSharp.text.FontFactory.GetFont("Helvetica", REPORT_TABLE_FONT_SIZE, Font.BOLD);
           internal static Font DATA_TABLE_TEXT_FONT = iTextSharp.text.FontFactory.GetFont("Helvetica", REPORT_TABLE_FONT_SIZE, Font.NORMAL);
           internal static Font DATA_TABLE_ALARM_TEXT_FONT = iTextSharp.text.FontFactory.GetFont("Helvetica", REPORT_TABLE_FONT_SIZE, Font.BOLD);

           internal static Font INDEX_HEADER_FONT = iTextSharp.text.FontFactory.GetFont("Arial", 13, Font.BOLD);
           internal static Font INDEX_TABLE_HEADER_FONT = iTextSharp.text.FontFactory.GetFont("Arial", 11, Font.BOLD);
           internal static Font INDEX_TABLE_FONT = iTextSharp.text.FontFactory.GetFont("Arial", 10, Font.NORMAL);
        #endregion

        #region GRAPH_CONSTANTS
           /// <summary>
           /// Public const values are copied into any assembly compiled against them, so changing a
           /// file name here needs those assemblies rebuilt to take effect.
           /// </summary>
           public const string strDataGraphName = "DataGraph.PNG";
           public const string strTagDataGraphName = "TagDataGraph.PNG";
           public const string strAlarmDataGraphName = "AlarmDataGraph.PNG";
           public const string strF0FhChartName = "F0FhChart.PNG";
           public const string strFhFormulaName = "Fh.PNG";
           public const string strFdFormulaName = "Fd.PNG";
           public const string strF0FormulaName = "F0.PNG";
        #endregion

        #region FORMATS
        /// <summary>
        /// This format puts the day first and DATE_TIME_FORMAT_SECOND puts the month first: day 5
        /// of month 3 renders as 05-03 here and as 03-05 in the second format.
        /// </summary>
        internal static string DATE_TIME_FORMAT = "dd-MM-yyyy HH:mm:ss";
        internal static string DATE_TIME_FORMAT_SECOND = "MM-dd-yyyy HH:mm:ss";
        
        internal static string DATE_STAMP_FORMAT = "dd-MM-yyyy";
        internal static string TIME_STAMP_FORMAT = "HH:mm:ss";
        /// <summary>
        /// This field takes the reference DATE_TIME_FORMAT holds at type initialization;
        /// reassigning DATE_TIME_FORMAT afterwards does not change it.
        /// </summary>
        internal static string AVERAGE_SUMMARY_REPORT_TIME_STAMP_FORMAT = DATE_TIME_FORMAT;
        /// <summary>
        /// These are composite format strings for String.Format, not DateTime patterns.
        /// String.Format(CHANNEL_DATA_FORMAT_2, 3.14159) gives "3.14", and CHANNEL_DATA_FORMAT_1
        /// gives "3.1".
        /// </summary>
        internal static string CHANNEL_DATA_FORMAT_1 = "{0:0.0}";
        internal static string CHANNEL_DATA_FORMAT_2 = "{0:0.00}";
       
        #endregion

        #region HTML_TEMPLATE_TAGS
        /// <summary>
        /// Markers the HTML sections split the resource templates on; each must occur in the
        /// templates exactly as written here.
        /// </summary>
        internal static string STAGE_TAG = "{STAGE}";
        internal static string STAGE_NAME_TAG = "{STAGE_NAME}";
        internal static string REPORT_TYPE_TAG = "{REPORT_TYPE}";
        internal static string DATA_REPORT_START_TAG = "{DATA_REPORT}";
        internal static string DATA_REPORT_COLSPAN_TAG = "{DATA_REPORT_COLSPAN}";
        internal static string HEADER_COLUMN_CHANNEL_START_TAG = "{HEADER_COLUMN_CHANNEL}";
        internal static string DATA_ROW_TAG = "{DATA_ROW}";
        internal static string DATA_CHANNEL_COLUMN_TAG = "{DATA_CHANNEL_COLUMN}";
        internal static string DATA_VALUE_TAG = "{DATA_VALUE}";
        internal static string DATE_TAG = "{DATE}";
        internal static string TIME_TAG = "{TIME}";
        internal static string DEVICE_NAME_SECTION = "{DEVICE_NAME}";
        internal static string ALARM_DATA_GRAPH_TAG = "{ALARM_DATA_GRAPH}";
        internal static string GRAPH_IMAGE_SOURCE_TAG = "{GRAPH_IMAGE_SOURCE}";

        internal static string DEFAULT_STAGE_NAME = "Default";
        internal static string DEFAULT_DATA_TABLE_TIME_HEADER = "Time";
        internal static string NEW_LINE_HTML = "<br>";
        internal static string NEW_LINE_PDF = "\n";
        /// <summary>
        /// Separates the date from the time in DATE_TIME_FORMAT.
        /// </summary>
        internal static char DEFAULT_TOKEN = ' ';
        #endregion

        /// <summary>
        /// These are plain mutable statics rather than const, so C# does not accept them where it
        /// needs constants, such as case labels.
        /// </summary>
        internal static int ZERO_UNIT = 0;
        internal static int ONE_UNIT = 1;
        internal static int FIVE_UNIT = 5;
        internal static int EIGHT_UNIT = 8;

        /// <summary>
        /// Slots of the interval summary labels; slot 0 is left unused.
        /// </summary>
        internal enum CHANNELSUMMARYCALCULATION_INDEX
        {
            SUMMARY_MIN_INDEX = 1,
            SUMMARY_MAX_INDEX = 2,
            AVERAGE_MIN_INDEX = 3,
            AVERAGE_MAX_INDEX = 4
        }

        internal static bool IsCumulativeCalculation = true;
        internal static string sReportGeneratedBy = "-";

        /// <summary>
        /// Until a caller changes them, these hold FORMAT_1, Pharma and BLANK, each the value-0
        /// member of its enum and so equal to default for that type.
        /// </summary>
        public static ReportTemplates REPORT_TEMPLATES = ReportTemplates.FORMAT_1;
        public static ReportForIndustry REPORT_FOR_INDUSTRY = ReportForIndustry.Pharma;

        public static HeaderType CurrentHeaderType = HeaderType.BLANK;

        #region Getter_Methods
        /// <summary>
        /// Maps each ReportType to its display title by switch. Any value outside the fifteen
        /// cases, such as (ReportType)99, returns an empty string rather than throwing.
        /// getReportType accepts these same titles, so a title produced here converts back to its
        /// type.
        /// </summary>
        public static string getReportTitle(ReportType reportType)
        {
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
                case ReportType.AVERAGE_REPORT:
                    return "Statistical Calculations";
                case ReportType.AVERAGE_SUMMARY_REPORT:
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
        /// Reverses getReportTitle by exact, case-sensitive string comparison. Any other input
        /// falls to default and yields DATA_REPORT, including null, "data report" or a name with
        /// extra spaces. So the result alone cannot tell an unknown name from a real Data Report
        /// request.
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
        /// Returns a composite format with iResolution decimal places for values 0 to 3; any other
        /// value, negative or above 3, falls back to two places. Example: GetPrecision(1) gives
        /// "{0:0.0}", and String.Format with it on 25.46 gives "25.5".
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

        #endregion

        #region REPORT_TEMPLATES
        /// <summary>
        /// Values are implicit, 0 to 3 in declaration order. GetEnumDescription returns the
        /// Description text, for example "Format 2" for FORMAT_2.
        /// </summary>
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
        #endregion

        #region Channel_Data_Report_Constants

        /// <summary>
        /// Values are explicit, and reportTypes lists the members in value order, so reportTypes[i]
        /// equals (ReportType)i for i from 0 to 14. A new member needs a case in getReportTitle and
        /// getReportType and an entry in reportTypes. Without them it gets an empty title and
        /// parses back as DATA_REPORT.
        /// </summary>
        public enum ReportType
        {
            [Description("Data Report")]
            DATA_REPORT = 0,

            [Description("Data Graph")]
            DATA_GRAPH = 1,

            [Description("Alarm Report")]
            ALARM_REPORT = 2,

            [Description("Alarm Data Report")]
            ALARM_DATA_REPORT = 3,

            [Description("Alarm Data Graph")]
            ALARM_DATA_GRAPH = 4,

            [Description("Statistical Calculations")]
            AVERAGE_REPORT = 5,

            [Description("Interval Calculations")]
            AVERAGE_SUMMARY_REPORT = 6,

            [Description("Stability & Uniformity")]
            STABILITY_UNIFORMITY_REPORT = 7,

            [Description("MKT Calculation")]
            MKT_REPORT = 8,

            [Description("Lethality Calculations")]
            F0_FH_REPORT = 9,

            [Description("Hold Time Report")]
            HOLD_TIME_REPORT = 10,

            [Description("Custom Report")]
            CUSTOM_REPORT = 11,

            [Description("Observation Conclusion")]
            OBSERVATION_CONCLUSION = 12,

            [Description("Event Report")]
            EVENT_REPORT = 13,

            [Description("AuditTrail Report")]
            AUDITTRAIL_REPORT = 14
        }

        /// <summary>
        /// Values are implicit: CSV = 0, PDF = 1 and HTML = 2. Inserting a member earlier renumbers
        /// every member after it.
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

        /// <summary>
        /// Each value equals the resolution argument GetPrecision takes, so casting a member to int
        /// picks the matching decimals: (int)THREE_DECIMAL_PLACE is 3 and yields "{0:0.000}".
        /// </summary>
        public enum Precision
        {
            [Description("Number without decimal places")]
            ZERO_DECIMAL_PLACE = 0,
            [Description("Number with single decimal places")]
            ONE_DECIMAL_PLACE = 1,
            [Description("Number with two decimal places")]
            TWO_DECIMAL_PLACE = 2,
            [Description("Number with three decimal places")]
            THREE_DECIMAL_PLACE = 3
        }

        public enum ReportForIndustry
        {
            [Description("Pharma")]
            Pharma,
            [Description("Tyre")]
            Tyre,
            [Description("Rubber")]
            Rubber
        }

        #endregion

        /// <summary>
        /// These setting names are readonly, unlike most fields here, so they cannot be reassigned
        /// once the type is initialized.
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
        /// TYPE_UNIVERSAL is pinned at 0 and the rest count up from it: TYPE_RTD_PT_100 is 1,
        /// TYPE_TC_K is 5 and TYPE_0_10V_DC is 9. Inserting or reordering members shifts every
        /// value after the change.
        /// </summary>
        public enum enumSensorType
        {
            [Description("Universal")]
            TYPE_UNIVERSAL = 0,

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
        };

        /// <summary>
        /// Each Description matches the text getChannelStatisticsLabel returns, so that method and
        /// GetEnumDescription give the same label for every member.
        /// </summary>
        internal enum ChannelStatisticsParameter
        {
            [Description("Min")]
            MINIMUM_VALUE=0,

            [Description("Time of Min")]
            MINIMUM_VALUE_TIME=1,

            [Description("Max")]
            MAXIMUM_VALUE=2,

            [Description("Time of Max")]
            MAXIMUM_VALUE_TIME=3,

            [Description("Avg")]
            AVERAGE=4
        };

        public enum PickReportParameter
        {
            [Description("Quality")]
            QUALITY = 0,

            [Description("Batch No")]
            BATCH_NO=1,

            [Description("Viscosity")]
            VISCOSITY=2,

            [Description("Temperature")]
            TEMPERATURE=3,

            [Description("Pressure")]
            PRESSURE=4
        };

        /// <summary>
        /// Switch form of the Description lookup. Unlike GetEnumDescription it needs no reflection,
        /// and an undefined value such as (ChannelStatisticsParameter)7 returns "" instead of
        /// throwing.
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
        /// Returns two kinds of format. The two time parameters get DATE_TIME_FORMAT, a DateTime
        /// pattern for ToString; the other three get CHANNEL_DATA_FORMAT_2, a composite format for
        /// String.Format. The two are not interchangeable: String.Format with the date pattern
        /// returns the pattern text unchanged, since it has no {0} placeholder.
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

        public enum ReportInfoOn
        {
           [Description("All Page")]
            AllPage,
           [Description("Last Page")]
            LastPage
        };

        /// <summary>
        /// These members have no Description attributes, so GetEnumDescription returns the member
        /// name, for example "IMAGE".
        /// </summary>
        public enum HeaderType
        {
            BLANK = 0, CUSTOM = 1, IMAGE = 2, COMBO = 3
        }
        public enum HeaderLogoPosition
        {
            [Description("Logo on Left")]
            Left = 0,
            [Description("Logo on Ceneter")]
            Center = 1,
            [Description("Logo on Right")]
            Right = 2
        }

        /// <summary>
        /// The start and stop descriptions end in two spaces, and getHoldTimeStatisticsLabel
        /// returns the same padded text. Trimming only one of the two makes them differ.
        /// </summary>
        public enum HoldTimeStatisticsParameter
        {
            [Description("Hold Start Time  ")]
            HOLD_START_TIME=0,

            [Description("Hold Stop Time  ")]
            HOLD_STOP_TIME=1,

            [Description("Duration")]
            HOLD_DURATION=2,

            [Description("Min.")]
            MINIMUM_VALUE=3,

            [Description("Max.")]
            MAXIMUM_VALUE=4,

            [Description("Avg.")]
            AVERAGE=5,

            [Description("Max.Fluctuation")]
            MAXIMUM_FLUCTUATION=6,

            [Description("F0 Value")]
            F0_VALUE=7
        };

        /// <summary>
        /// Fixed positions 0 to 4 for device, channel number, name, tag and unit. They are mutable
        /// statics, so reassigning one moves that position for every reader.
        /// </summary>
        public static int CHANNELDATATABLE_DEVICE_INDEX = 0;
        public static int CHANNELDATATABLE_CHANNELNUMBER_INDEX = 1;
        public static int CHANNELDATATABLE_CHANNELNAME_INDEX = 2;
        public static int CHANNELDATATABLE_CHANNELTAG_INDEX = 3;
        public static int CHANNELDATATABLE_CHANNELUNIT_INDEX = 4;

        /// <summary>
        /// Start and stop times get the full dd-MM-yyyy HH:mm:ss pattern, and HOLD_DURATION gets
        /// the 24-hour HH:mm:ss pattern alone. The five value statistics get the two-decimal
        /// composite format. Undefined values return "".
        /// </summary>
        internal static string getHoldTimeStatisticsFormat(HoldTimeStatisticsParameter holdTimeStatisticsParameter)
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

        internal static string getHoldTimeStatisticsLabel(HoldTimeStatisticsParameter holdTimeStatisticsParameter)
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
        /// Reads the first DescriptionAttribute on the member's field by reflection and falls back
        /// to the member name when there is none. For example, Precision.ONE_DECIMAL_PLACE gives
        /// "Number with single decimal places", and HeaderType.IMAGE gives "IMAGE". The value must
        /// be a single defined member: for an undefined number ToString yields digits, GetField
        /// returns null and the next line throws NullReferenceException. A null value throws at
        /// GetType.
        /// </summary>
        internal static string GetEnumDescription(Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = 
              (DescriptionAttribute[])fi.GetCustomAttributes(
              typeof(DescriptionAttribute), false);
            return (attributes.Length > 0) ? attributes[0].Description : value.ToString();
        }

        /// <summary>
        /// Returns the same text as the Description attributes on PickReportParameter; undefined
        /// values give "".
        /// </summary>
        internal static string getPickReportLabel(PickReportParameter pickReportParameter)
        {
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

        /// <summary>
        /// Ordered list of every ReportType.
        /// </summary>
        public static ReportType[] reportTypes = new ReportType[]
        {ReportType.DATA_REPORT, ReportType.DATA_GRAPH, ReportType.ALARM_REPORT, 
            ReportType.ALARM_DATA_REPORT, ReportType.ALARM_DATA_GRAPH, ReportType.AVERAGE_REPORT,
            ReportType.AVERAGE_SUMMARY_REPORT, ReportType.STABILITY_UNIFORMITY_REPORT,
            ReportType.MKT_REPORT, ReportType.F0_FH_REPORT, ReportType.HOLD_TIME_REPORT,ReportType.CUSTOM_REPORT,ReportType.OBSERVATION_CONCLUSION,
            ReportType.EVENT_REPORT,ReportType.AUDITTRAIL_REPORT};



        /// <summary>
        /// Opens the configuration for the path "ReportUtility.dll", which the configuration system
        /// maps to ReportUtility.dll.config, sets one appSettings key and saves the file. No
        /// exception is caught, so a missing or unwritable file surfaces to the caller.
        /// </summary>
        public static void updateAppSettings(string sKey, string sValue)
        {
            System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration("ReportUtility.dll");
            // Removing before adding makes this a replace. On an existing key, Add on this
            // collection appends the new value after a comma instead of overwriting it, and
            // removing an absent key does nothing.
            config.AppSettings.Settings.Remove(sKey);            
            config.AppSettings.Settings.Add(sKey, sValue);
            config.Save(System.Configuration.ConfigurationSaveMode.Modified);
        }

        /// <summary>
        /// These fields start as null and nothing in this class assigns them, so readers must
        /// handle null until a caller sets them.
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
