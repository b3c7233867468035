/*
 * Holds the application-wide settings, formats, device register addresses and byte offsets of the
 * data file header, along with helpers that depend on them. Most values are public static fields
 * that other code can reassign at run time, so the formatting helpers read the current
 * DECIMAL_FORMAT on every call. The report order is kept in the exe's appSettings.
 * GetReportTypesInSequence reads it straight from the file, writes the default order back through
 * UpdateAppSettings when it is missing or too short, and returns reportTypes if parsing fails.
 * calculateMKT and GetUnitConvertedTempValue treat their input readings as Celsius.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlTypes;
using com.dalrodor.audittrail;
using System.Data.OleDb;
using System.Globalization;
using System.Configuration;
using com.dalrodor.reportutil;

namespace LMView
{
    public class Constants
    {
        public static double EIGHTY_PERCENT = 0.75;
        public static double NINTY_PERCENT = 0.85;
        public static string TEMP_FILENAME = "tempFile";

        public static int CHAR_DELAY = 10;
        public static int LINE_DELAY = 10;
        public static int READ_DELAY = 600;
        public static int QUERY_DELAY = 200;

        public static int VID = 1240;
        public static int PID = 63;

        public static double TEMPERATURE_LOW_RANGE = 0 ;
        public static double TEMPERATURE_HIGH_RANGE = 100;
        /// <summary>
        /// Fahrenheit bounds come from the Celsius ones as F = C * 1.8 + 32, so 0 gives 32 and 100
        /// gives 212. They are computed once at type initialization, so later changes to the
        /// Celsius fields do not carry over.
        /// </summary>
        public static double TEMPERATURE_F_LOW_RANGE = TEMPERATURE_LOW_RANGE * 1.8 + 32;
        public static double TEMPERATURE_F_HIGH_RANGE =TEMPERATURE_HIGH_RANGE * 1.8 + 32;
        public static double RH_LOW_RANGE = 0 ;
        public static double RH_HIGH_RANGE = 100; 

        public static float METER_TEMP_LOW = -50;
        public static float METER_TEMP_HIGH = 50;
        public static float METER_RH_LOW = 0;
        public static float METER_RH_HIGH = 100;

        public const double DEFAULT_MAX_BATTERY_VOLTAGE = 3.0;
        public const long LONG_1000 = 1000;
        /// <summary>
        /// These battery thresholds have no initializer here, so they read 0 until some other code
        /// assigns them.
        /// </summary>
        public static double EIGHTY_PERCENT_BATTERY_LEVEL;
        public static double NINTY_PERCENT_BATTERY_LEVEL;
        public static double FIFTY_PERCENT_BATTERY_LEVEL;
        public static double TEN_PERCENT_BATTERY_LEVEL;

        public static double LOW_BATTERY_LEVEL;

        public static bool OFFLINE = false;
        public static bool APPS_FIRST_TIME_RUN = true;

        /// <summary>
        /// Turns the argument into text with Convert.ToString and tries to parse it as a double
        /// with NumberStyles.Any under the invariant culture. So '.' is the decimal point whatever
        /// the machine's locale, and signs, exponents, thousands separators and surrounding spaces
        /// are accepted. The parsed value itself is discarded.
        /// </summary>
        public static bool IsNumeric(object Expression)
        {
            bool isNum;
            double d;
            isNum = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out d);
            return isNum;
        }


        public static readonly string DATE_FORMAT_KEY = "DATE_FORMAT";
        public static readonly string DECIMAL_FORMAT_KEY = "DCIMAL_FORMAT";

        /// <summary>
        /// Selects how GetFormatedValue truncates: "1" keeps whole numbers, "0.1" keeps one
        /// decimal, and any other text, such as "0.01", keeps two.
        /// </summary>
        public static string DECIMAL_FORMAT = "0.1";
        public static string DATE_AND_TIME_FORMAT = "dd-MM-yyyy HH:mm:ss";
        /// <summary>
        /// Two digits per field with no separators, twelve characters in all.
        /// </summary>
        public static string RTC_FORMAT = "ddMMyyHHmmss";
        public static string DATE_FORMAT = "dd-MM-yyyy";

        
        public static string INTERVAL_FORMAT = "HH:mm:ss";
        public static string DATE_AND_TIME_REPORT_FORMAT = "dd-MM-yyyy HH:mm";

        /// <summary>
        /// Seven date-and-time layouts that differ only in the order of day, month and year and in
        /// whether the month is numeric or three letters; all share the HH:mm:ss time part.
        /// </summary>
        public static readonly string[] dateFormats = { "dd-MM-yyyy HH:mm:ss", "dd-MM-yy HH:mm:ss", "MM-dd-yy HH:mm:ss", "yy-MM-dd HH:mm:ss", "dd-MMM-yy HH:mm:ss", "MMM-dd-yy HH:mm:ss", 
        
                "yy-MMM-dd HH:mm:ss"};
        /// <summary>
        /// The three precisions that GetFormatedValue tells apart; "0.01" reaches its final branch.
        /// </summary>
        public static readonly string[] decimalFormats = { "0.01", "0.1", "1" };


        /// <summary>
        /// Each *_REGISTER_ADDRESS is the first register of a block and the matching
        /// *_REGISTER_COUNT is how many registers the block spans; the RTC, current data, error
        /// flags and factory calibration blocks are four registers each.
        /// </summary>
        public static ushort DEVICE_RTC_REGISTER_ADDRESS = 208;
        public static ushort DEVICE_RTC_REGISTER_COUNT = 4;

        public static ushort BATCH_CONFIGURATION_REGISTER_ADDRESS = 48;
        public static ushort BATCH_CONFIGURATION_REGISTER_COUNT = 28;

        public static ushort CURRENT_DATA_REGISTER_ADDRESS = 200;
        public static ushort CURRENT_DATA_REGISTER_COUNT = 4;

        public static ushort ERROR_FLAGS_REGISTER_ADDRESS = 16;
        public static ushort ERROR_FLAGS_REGISTER_COUNT = 4;

        public static ushort FACTORY_CALIBRATION_REGISTER_ADDRESS = 32;
        public static ushort FACTORY_CALIBRATION_REGISTER_COUNT = 4;

        public static ushort RESTORE_FACTORY_SETTINGS_REGISTER_ADDRESS = 176;
        public static ushort STOP_BATCH_REGISTER_ADDRESS = 184;

        public static ushort SCALE_AND_OFFSET_REGISTER_ADDRESS = 40;

        public const string MODBUS_DEVICE_ADDRESS = "60";
        public const int CONFIG_DATA_SIZE = 46;
        public const int MEI_DATA_SIZE = 23;
        public const string TIME_FORMAT = "dd-MMM-yyyy HH:mm:ss";
        /// <summary>
        /// Both are captured once from the machine's local zone at type initialization, so a later
        /// change of the system zone does not update them.
        /// </summary>
        public static TimeZoneInfo objTimeZoneInfo = TimeZoneInfo.Local;
        public static string offlineTimezoneID = TimeZoneInfo.Local.Id;

        
        public const int UNIT_CENT_INDEX = 0;
        public const int UNIT_FAREN_INDEX = 1;
        /// <summary>
        /// Starts as default(DateTime), the minimum DateTime value, until it is assigned.
        /// </summary>
        public static DateTime TODAY = new DateTime();
        public static bool LMDISPO = false;
        public static bool PC_INTERFACE_USB = true;

        public const int REGISTERS_PER_FILE = 10000;

        /// <summary>
        /// With DATA_LENGTH_IN_BYTES of 2 per register, a full request of 22 registers carries 44
        /// data bytes.
        /// </summary>
        public const int MAX_REGISTERS_PER_REQUEST = 22;
        public const short DATA_LENGTH_IN_BYTES = 2;
        /// <summary>
        /// Every *_OFFSET below lies inside this 1024-byte header except PASSWORD_OFFSET, which is
        /// one byte past it.
        /// </summary>
        public const int FILE_HEADER_SIZE = 1024;


        public const string VERSION_NUMBER = "LMD1.0.1";

        public const double dVERSION_NUMBER = 1.0;
        public const double SLEEP_VERSION = 2.1;
        public const int SUBTRACT_DATA_COUNT_ON_TAG = 5;

        public const int SET_MEI = 68;
        public const int SET_SCALE_AND_OFFSET = 69;
        public const int SET_FACTORY_SETTINGS = 70;
        public const int RESTORE_FACTORY_SETTINGS = 71;
        public const int STOP_BATCH = 75;

        public const int MD5_SIZE = 16;

        /// <summary>
        /// Each offset is the previous offset plus the previous field's size, so changing one size
        /// shifts every later field.
        /// </summary>
        public const int MD5_OFFSET = 0;
        public const int DEVICE_COUNT_OFFSET = MD5_OFFSET + MD5_SIZE; //16

        public const int HEADER_OFFSET = DEVICE_COUNT_OFFSET + 2; //18

        public const int RECORD_LENGTH_OFFSET = HEADER_OFFSET + 2; //20

        public const int DATA_LENGTH_OFFSET = RECORD_LENGTH_OFFSET + 2; //22
        public const int BYTE_ORDER_MARK_OFFSET = DATA_LENGTH_OFFSET + 2; //24
        public const int APP_VERSION_SIZE = 5;
        public const int APP_VERSION_OFFSET = BYTE_ORDER_MARK_OFFSET + 2; //26

        public const int SUPPORTED_SENSORS_OFFSET = APP_VERSION_OFFSET + APP_VERSION_SIZE; //31

        public const int OPERATOR_NAME_SIZE = 10;
        /// <summary>
        /// This leaves three bytes, 31 to 33, for the supported-sensors field.
        /// </summary>
        public const int OPERATOR_NAME_OFFSET = SUPPORTED_SENSORS_OFFSET + 3; //34

        public const int BATCH_NAME_SIZE = 10;
        public const int BATCH_NAME_OFFSET = OPERATOR_NAME_OFFSET + OPERATOR_NAME_SIZE; //44


        public const int CURRENT_TIME_OFFSET = BATCH_NAME_OFFSET + BATCH_NAME_SIZE; //54
        public const int START_TIME_OFFSET = CURRENT_TIME_OFFSET + 8; //62
        public const int LAST_ENTRY_TIME_OFFSET = START_TIME_OFFSET + 8; //70

        public const int INTERVAL_OFFSET = LAST_ENTRY_TIME_OFFSET + 8; //78

        public const int REMAINING_READINGS_COUNT_OFFSET = INTERVAL_OFFSET + 8; //86

        /// <summary>
        /// The field at REMAINING_READINGS_COUNT_OFFSET is given 28 bytes, 86 to 113, before the
        /// alarm fields start.
        /// </summary>
        public const int ALARM_TEMP_HIGH_OFFSET = REMAINING_READINGS_COUNT_OFFSET + 28; //114
        public const int ALARM_TEMP_LOW_OFFSET = ALARM_TEMP_HIGH_OFFSET + 8; //122
        public const int ALARM_HIGH_DELAY_OFFSET = ALARM_TEMP_LOW_OFFSET + 8; //130
        public const int ALARM_LOW_DELAY_OFFSET = ALARM_HIGH_DELAY_OFFSET + 8; //138
        public const int UNIT_OFFSET = ALARM_LOW_DELAY_OFFSET + 8; //146
        public const int DATE_FORMAT_OFFSET = UNIT_OFFSET + 6; //152

        public const int PRODUCT_CODE_SIZE = 6;
        /// <summary>
        /// The chain continues: product code at 152 + 6 = 158, serial number at 164, version number
        /// at 172, and time-zone info at 178, whose 100 bytes end at byte 277.
        /// </summary>
        public const int PRODUCT_CODE_OFFSET = DATE_FORMAT_OFFSET + 6;

        public const int SERIAL_NUMBER_SIZE = 8;
        public const int SERIAL_NUMBER_OFFSET = PRODUCT_CODE_OFFSET + PRODUCT_CODE_SIZE;

        public const int VERSION_NUMBER_SIZE = 6;
        public const int VERSION_NUMBER_OFFSET = SERIAL_NUMBER_OFFSET + SERIAL_NUMBER_SIZE;

        public const int TIMEZONE_INFO_SIZE = 100;
        public const int TIMEZONE_INFO_OFFSET = VERSION_NUMBER_OFFSET + VERSION_NUMBER_SIZE;

        public const string PASSWORD_FILE = "001.bin";
        /// <summary>
        /// The password sits just after the 1024-byte header, at byte 1025; CreatePasswordFile
        /// writes its MD5 hash there.
        /// </summary>
        public const int PASSWORD_OFFSET = FILE_HEADER_SIZE + 1;
        public const int PASSWORD_SIZE = 10;

        public const int CURRENT_DATA_INTERVAL = 10000;

        public static readonly string REPORT_TITLE_KEY = "REPORT_TITLE";
        public static readonly string COMPANY_NAME_KEY = "COMPANY_NAME";
        public static readonly string FOOTER_KEY = "FOOTER";
        public static readonly string HEADER_KEY = "HEADER";
        public static readonly string FOOTER_WITH_REPORT_INFO_KEY = "FOOTER_WITH_REPORT_INFO";
        public static readonly string REPORT_INFO_ON_KEY = "REPORT_INFO_ON";
        public static readonly string COMBINE_REPORT_KEY = "COMBINE_REPORT";

        /// <summary>
        /// Allows letters, digits, underscore, dollar, dot and hyphen, one to ten of them, which
        /// matches BATCH_NAME_SIZE.
        /// </summary>
        public const string BATCH_NAME_PATTERN_STRING = "[a-zA-Z0-9_\\$\\.\\-]{1,10}+";
        /// <summary>
        /// A year-first, fixed-width, 24-hour layout, so text in this form sorts in time order.
        /// </summary>
        public const string DATABASE_DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";

        public enum ReportFormat : int
        {
            CSV = 0,
            PDF = 1,
            HTML = 2,
        }

        public static readonly string REPORTS_SEQUENCE_KEY = "REPORTS_SEQUENCE";
        /// <summary>
        /// The default report order. DATA_GRAPH appears twice, and CustomizeReportSequence labels
        /// the second occurrence "Tag Data Graph". Its Length of 6 sets how many entries a stored
        /// sequence needs and the range of sequence numbers in that form.
        /// </summary>
        public static ReportConstants.ReportType[] reportTypes = {ReportConstants.ReportType.AVERAGE_SUMMARY_REPORT, ReportConstants.ReportType.DATA_REPORT,
                ReportConstants.ReportType.DATA_GRAPH,ReportConstants.ReportType.CUSTOM_REPORT, ReportConstants.ReportType.DATA_GRAPH, ReportConstants.ReportType.MKT_REPORT};

        /// <summary>
        /// Removes and re-adds the key so this works whether or not the key already exists. It
        /// saves only modified sections back to the exe's config file, then refreshes appSettings
        /// so ConfigurationManager.AppSettings rereads the file on its next access.
        /// </summary>
        public static void UpdateAppSettings(string sKey, string sValue)
        {
            Configuration oConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            oConfig.AppSettings.Settings.Remove(sKey);
            oConfig.AppSettings.Settings.Add(sKey, sValue);
            oConfig.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        public static ReportConstants.ReportType[] GetReportTypesInSequence()
        {
            try
            {
                List<ReportConstants.ReportType> objReportTypeList = new List<ReportConstants.ReportType>();
                // Read from the file: under Mono, ConfigurationManager.AppSettings keeps the values
                // it first read, whatever UpdateAppSettings saved and refreshed since.
                string strReportSeq = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[REPORTS_SEQUENCE_KEY]?.Value;
                
                // Uses the default order when the key is missing or holds fewer entries than
                // reportTypes, for example a five-entry list or an empty value, which splits into
                // one entry. The default is then written back, so later reads find six entries. A
                // list longer than reportTypes passes this check and is used as it is.
                if(strReportSeq == null || strReportSeq.Split(',').Length < reportTypes.Length)
                {
                    string strReportTypes = "";
                    foreach (ReportConstants.ReportType reportType in reportTypes)
                    {
                        // An enum value's GetHashCode serves as its numeric code here, and the
                        // loop further down casts the stored numbers back to ReportType, so the
                        // two must agree.
                        strReportTypes += reportType.GetHashCode() + ",";                  
                    }
                    // Drops the trailing comma left by the loop.
                    if(strReportTypes.Length > 1)
                        strReportTypes = strReportTypes.Substring(0, strReportTypes.Length -1);
                    UpdateAppSettings(REPORTS_SEQUENCE_KEY, strReportTypes);
                    return reportTypes;
                }
                string[] strReportArray = strReportSeq.Split(',');
                foreach (string s in strReportArray)
                {
                    // Any entry that is not an integer throws here and lands in the catch, which
                    // returns the default order without rewriting the stored value.
                    int code = Convert.ToInt32(s);
                    objReportTypeList.Add((ReportConstants.ReportType)code);
                }
                return objReportTypeList.ToArray();
            }
            catch (Exception objE)
            {
            }    
            return reportTypes;
        }

        public static string TEMP_OFFSET = "0";
        public static double dSkipLimit = 655.35;
        public static short FileEndMarkerValue = 8000;
        public static int FileEndMarkerCount = 5;




        /// <summary>
        /// Truncates toward zero rather than rounding, to the precision chosen by DECIMAL_FORMAT,
        /// then formats and parses the result back to a double, both under the current culture.
        /// With "0.1", 12.789 becomes Truncate(127.89) / 10 = 12.7 and -12.789 becomes -12.7; with
        /// "1" it becomes 12.
        /// </summary>
        public static double GetFormatedValue(double value)
        {
            if (Constants.DECIMAL_FORMAT == "1")
            {
                value = Math.Truncate(value * 1) / 1;
                return double.Parse(string.Format("{0:0.#}", value));
            }
            else if (Constants.DECIMAL_FORMAT == "0.1")
            {
                value = Math.Truncate(value * 10) / 10;
                return double.Parse(string.Format("{0:0.0}", value));
            }
            else
            {
                value = Math.Truncate(value * 100) / 100;
                return double.Parse(string.Format("{0:0.00}", value));
            }
           
        }

        public static string GetFormatedValue(string str)
        {
            try
            {
                double strV = Convert.ToDouble(str);
                if (Constants.DECIMAL_FORMAT == "1")
                {
                    strV = Math.Truncate(strV * 1) / 1;
                    // The value is already whole here, so "0.#" prints no decimal digits.
                    return string.Format("{0:0.#}", strV);
                }
                else if (Constants.DECIMAL_FORMAT == "0.1")
                {
                    strV = Math.Truncate(strV * 10) / 10;
                    return string.Format("{0:0.0}", strV);
                }
                else
                {
                    strV = Math.Truncate(strV * 100) / 100;
                    return string.Format("{0:0.00}", strV);
                }
            }
            catch (Exception e)
            {
                return str;
            }
        }

        /// <summary>
        /// Fixed answers: isUNI always returns true and isOEM always returns false.
        /// </summary>
        public static bool isUNI()
        {
            return true;
        }

        public static bool isOEM()
        {
            return false;
        }

        /// <summary>
        /// Builds a new list on each call, so a caller can change it without affecting later calls.
        /// </summary>
        public static List<enumActivity> getAuditTrailActivitys()
        {
            List<enumActivity> objAuditTrailActivities = new List<enumActivity>();
            objAuditTrailActivities.Add(enumActivity.COMPANY_LOGO_FILE_NAME);
            objAuditTrailActivities.Add(enumActivity.MAX_MIN_TIME_DURATION_PREVIOUS_SETTING);
            objAuditTrailActivities.Add(enumActivity.ZOOM_TYPE);
            objAuditTrailActivities.Add(enumActivity.DEFAULT_CUSTOMIZATION);
            objAuditTrailActivities.Add(enumActivity.REPORT_SEQUENCE);
            objAuditTrailActivities.Add(enumActivity.PREVIOUS_BACK_UP_LOCATION);
            objAuditTrailActivities.Add(enumActivity.OPERATOR_NAME);
            objAuditTrailActivities.Add(enumActivity.ACCESS_MODE);
            objAuditTrailActivities.Add(enumActivity.CUSTOM_REPORT_DATE_FORMAT);
            return objAuditTrailActivities;
        }

        /// <summary>
        /// Every activity in getAuditTrailActivitys also appears in this longer list, which is
        /// likewise built anew on each call.
        /// </summary>
        public static List<enumActivity> getViewAuditTrailActivitys()
        {
            List<enumActivity> objAuditTrailActivities = new List<enumActivity>();
            
            objAuditTrailActivities.Add(enumActivity.DATA_DECIMAL_FORMAT);
            objAuditTrailActivities.Add(enumActivity.MAX_MIN_TIME_DURATION_PREVIOUS_SETTING);
            objAuditTrailActivities.Add(enumActivity.ZOOM_TYPE);
            objAuditTrailActivities.Add(enumActivity.CUSTOM_REPORT_DATE_FORMAT);
            objAuditTrailActivities.Add(enumActivity.ACCESS_MODE);
            objAuditTrailActivities.Add(enumActivity.GRAPH_REPORT_FORMAT);
            objAuditTrailActivities.Add(enumActivity.DOWNLOAD_MODE);
            objAuditTrailActivities.Add(enumActivity.DEFAULT_CUSTOMIZATION);
            objAuditTrailActivities.Add(enumActivity.UPDATE_DATABASE);
            objAuditTrailActivities.Add(enumActivity.REPORT_TYPE);
            objAuditTrailActivities.Add(enumActivity.COMPANY_LOGO_FILE_NAME);
            objAuditTrailActivities.Add(enumActivity.REPORT_SEQUENCE);
            objAuditTrailActivities.Add(enumActivity.FORMAT);
            objAuditTrailActivities.Add(enumActivity.RTC);
            objAuditTrailActivities.Add(enumActivity.COMPANY_NAME);
            objAuditTrailActivities.Add(enumActivity.TIMEZONE_INFORMATION);
            objAuditTrailActivities.Add(enumActivity.PREVIOUS_BACK_UP_LOCATION);
            objAuditTrailActivities.Add(enumActivity.OPEN_DATABASE);
            objAuditTrailActivities.Add(enumActivity.OPERATOR_NAME);
            objAuditTrailActivities.Add(enumActivity.DATA_GRAPH_SAVE_LOCATION);
            objAuditTrailActivities.Add(enumActivity.BACK_UP_LOCATION);

            return objAuditTrailActivities;
        }

            /// <summary>
            /// claculate MKT from temperature data
            /// </summary>
            /// <param name="lstBatchDataWithAlarm"></param>
            /// <returns></returns>
            public static double calculateMKT(List<BatchData> lstBatchDataWithAlarm, double activationEnergy)
            {
                // Stays 0 if anything inside the try throws, because the catch only logs.
                double mktToReturn = 0;

                try
                {
                    double E = activationEnergy;    //Activation energy
                    double R = 0.0083144;			//Universal Gas Constant
                    int mktCount = lstBatchDataWithAlarm.Count;
                    int mktSum = 0;
                    // Mean kinetic temperature is MKT = (E/R) / -ln(mean of exp(-E/(R*T))), with T
                    // in kelvin; putting -E/R over ln(...) gives the same value. Because R is in
                    // kJ/(mol·K), E must be given in kJ/mol.
                    double mktMultiplier = (-1 * E) / R;
                    double mktDividend = 0;
                    double mktSumOverCount;
                    double naturalLog;

                    for (int mkt = 0; mkt < mktCount; mkt++)
                    {

                        double temperature = lstBatchDataWithAlarm[mkt].TempValue;
                        // NaN readings are skipped and not counted, so the mean covers only real
                        // readings.
                        if (double.IsNaN(temperature))
                        {
                            continue;
                        }
                        temperature = temperature + 273.15;
                        double rSum = temperature * R;
                        double dividend = (-1 * E);
                        double division = dividend / rSum;
                        double naturalExp = Math.Exp(division);
                        mktDividend += naturalExp;
                        mktSum++;
                    }

                    mktSumOverCount = mktDividend / mktSum;
                    naturalLog = Math.Log(mktSumOverCount);

                    // For example, if every reading is 25 °C, the mean is exp(-E/(R*298.15)), its
                    // log is -E/(R*298.15), the division gives 298.15 K, and the result is 25.00.
                    mktToReturn = (mktMultiplier) / naturalLog;
                    mktToReturn = mktToReturn - 273.15;
                    // Rounds to two decimals by formatting and parsing; unlike GetFormatedValue,
                    // this rounds rather than truncates.
                    mktToReturn = (Double.Parse(String.Format("{0:0.00}", mktToReturn)));
                }
                catch(Exception e)
                {
                    Logger.Log("PDFReport @ calculateMKT Exception : "+ e.ToString());
                }
                return mktToReturn;
            }

            /// <summary>
            /// Converts a Celsius reading to the unit named by its letter in either case: 'F' gives
            /// value * 1.8 + 32 (25 becomes 77), and 'K' adds 273.15 (25 becomes 298.15). 'C', any
            /// other letter, and NaN return the value unchanged.
            /// </summary>
            public static double GetUnitConvertedTempValue(char unit, double tempValue)
            {
                if (Double.IsNaN(tempValue)) return tempValue;

                switch (unit)
                {
                    case 'C':
                    case 'c':
                        break; //retun value as it is
                    case 'F':
                    case 'f':
                        return (tempValue * 1.8 + 32);

                    case 'K':
                    case 'k':
                        return (tempValue + 273.15);

                    default:
                        return tempValue;
                }
                return tempValue;
            }

    }
}
