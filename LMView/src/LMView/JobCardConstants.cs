/*
 * Holds the program's shared settings as static members of one class: test alarm limits and
 * intervals, current and voltage bounds, display formats, product-code mappings, file paths read
 * from the application config, and enums whose Description attributes carry display text. Nothing
 * here computes results. Fields without an initializer keep their type's default (0, null or '\0')
 * until some caller assigns them, so any reader must run after that assignment. Because every
 * member is static, one change is seen by every caller.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;

namespace LMView
{
    public class JobCardConstants
    {
        public static string VERSION;
        /// <summary>
        /// Uses a 24-hour clock (HH) and big-endian field order, so formatted strings sort in time
        /// order when compared as text.
        /// </summary>
        public const string strDatabaseDateFormat = "yyyy-MM-dd HH:mm:ss";
        public static Color selectedColor = Color.Black;
        public static Color deselectedColor = Color.Gray;

        /// <summary>
        /// Mutable, unlike its name suggests: starts at 0 and can be reassigned by any caller.
        /// </summary>
        public static int Target = 0;
        public static string MeiPart1;
        public static string MeiPart2;
        public static string MeiPart3;

        #region Calibration
        public static double calibration_alaramHiTemp;
        public static double calibration_alaramLowTemp;
        public static double calibration_alarmHiRH;
        public static double calibration_alarmLowRH;
        public static int calibration_interval;
        #endregion
       
        public static double AssemblyCurrentMin;       
        public static double AssemblyCurrentMax;

        public static double SleepCurrentDisplayOnMin;
        public static double SleepCurrentDisplayOnMax;

        public static double SleepCurrentDisplayOffMin;
        public static double SleepCurrentDisplayOffMax;

        public static double BatteryVoltageMin;
        public static double BatteryVoltageMax;

        #region RampTest
        public static double ramp_alaramHiTemp;
        public static double ramp_alaramLowTemp;
        public static double ramp_alarmHiRH;
        public static double ramp_alarmLowRH;
        public static int ramp_interval;
        public static char ramp_unit;
        public static int ramp_noReadings_for_transit;
        public static int ramp_noReadings_for_RhWithDisplay;
        public static int ramp_noReadings_for_others;
        public static double ramp_test_hours;
        public static string RAMP_TEST_RESPONSE;

        public static string TRANSIT ;
        public static string DEVICE_ERROR_RESPONSE;
        #endregion

        public static string DEVICE_ADDRESS;
        public static string CALIBRATION_MODE_QUERY;
        public static double CALIBRATION_HOURS;
        public static char CALIBRATION_UNIT;
        public static string CALIBRATION_MODE_RESPONSE;    
        public static double DEFAULT_CALIBRATION_MULTIPLIER;
        public static double DEFAULT_CALIBRATION_OFFSET;

        #region 7days Test
        public static double day7_alaramHiTemp;
        public static double day7_alaramLowTemp;
        public static double day7_alarmHiRH;
        public static double day7_alarmLowRH;
        public static int day7_interval;
        public static int day7_test_total_days;
        public static char day7_unit;

        /// <summary>
        /// These lists start as null, not empty, so calling Count or adding to one before
        /// assignment throws NullReferenceException.
        /// </summary>
        public static List<int> TRANSIT_STORE_INTERVAL;
        public static List<int> STORE_INTERVAL;
        public static List<int> TRANSIT_MEMORY;
        public static List<int> MEMORY;
        public static List<int> SerialNumber;
        #endregion
 
        
        /// <summary>
        /// Maps each product code to its PCB/assembly code. The pairs match
        /// enumPcbAndAssemblyProducts, where each member's Description is a key here and its
        /// numeric value is the mapped code, e.g. "403152" maps to "403160" and TempWithoutDisplay
        /// = 403160. The instance is shared and mutable, and looking up a key that is absent with
        /// the indexer throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, string> lstProductType = new Dictionary<string, string>() 
        { 
            {"403152","403160"},
            {"403153","403157"},
            {"403154","403158"},               
            {"403155","403159"}
            
        };       

        /// <summary>
        /// Description texts are read through System.ComponentModel.DescriptionAttribute to show
        /// labels; the member names SI0 to SI7 carry no meaning of their own.
        /// </summary>
        public enum enumTransitStoreInterval
        {
            [Description("Programable")]
            SI0,
            [Description("5 min")]
            SI1,
            [Description("10 min")]
            SI2,
            [Description("15 min")]
            SI3,
            [Description("30 min")]
            SI4,
            [Description("60 min")]
            SI5,
            [Description("120 min")]
            SI6,
            [Description("180 min")]
            SI7            
        }

        public enum enumOvalStoreInterval
        {
            [Description("Programable")]
            SI0
        }

        public enum enumTransitMemory
        {
            [Description("4000")]
            Memory0 = 0,
            [Description("8000")]
            Memory1 = 1,
            [Description("16000")]
            Memory2 = 2,
            [Description("32000")]
            Memory3 = 3
        }

        /// <summary>
        /// Numbering starts at 1, so default(enumOvalMemory), which is 0, matches no named member,
        /// unlike enumTransitMemory, which has Memory0.
        /// </summary>
        public enum enumOvalMemory
        {
            [Description("8000")]
            Memory1 = 1,
            [Description("16000")]
            Memory2 = 2,
            [Description("32000")]
            Memory3 = 3
        }

        public enum enumOvalSensor
        {
            [Description("Internal")]
            Internal = 0,
            [Description("External")]
            External = 1,

        }

        public enum enumTransitSensor
        {
            [Description("Internal")]
            Internal = 0,
        }       


        /// <summary>
        /// Members get implicit values 0 to 4, so an unassigned value of this type reads as
        /// Running.
        /// </summary>
        public enum enumTestSatatus
        {
            [Description("Running")]
            Running,
            [Description("Not Started")]
            NotStarted,
            [Description("Stopped")]
            Stopped,
            [Description("Not Performed")]
            NotPerformed,
            [Description("Completed")]
            Completed
        }

        /// <summary>
        /// The underlying integer and the Description are two different codes: the Description is
        /// the six-digit product code, e.g. Transit has value 100030 and Description "403155".
        /// </summary>
        public enum enumProducts
        {
            [Description("403152")]
            TempWithoutDisplay = 200030,          
            [Description("403153")]
            TempWithDisplay = 210030,
            [Description("403154")]
            TempWithRhAndDisplay = 211030,                       
            [Description("403155")]
            Transit = 100030
        }

        public enum enumPcbAndAssemblyProducts
        {
            /// <summary>
            /// 000000 is just the integer 0, which makes Select the default value of this enum.
            /// </summary>
            [Description("Select")]
            Select = 000000,
            [Description("403152")]
            TempWithoutDisplay = 403160,
            [Description("403153")]
            TempWithDisplay = 403157,
            [Description("403154")]
            TempWithRhAndDisplay = 403158,
            [Description("403155")]
            Transit = 403159
        }

        /// <summary>
        /// Values start at 1, so default(enumStage), which is 0, matches no defined stage.
        /// </summary>
        public enum enumStage
        {
            [Description("MEI")]            
            MEI = 1,
            [Description("Jobcard")]
            JOBCARD = 2,
            [Description("Calibration")]
            CALIBRATION = 3,
            [Description("Normal Batch")]
            NORMAL_BATCH = 4,
            [Description("Ramp Test")]
            RAMP_TEST = 5,
            [Description("7day Test")]
            DAY7_TEST = 6,
            [Description("Final Mei Info")]
            FINAL_MEI_INFO = 7

        }
        public static string transit_Mei = "60440000000C183230303033305620352E30323030303030303031F00004012C0148F4701700001027";
        public static string temp_with_display_Mei = "60440000000C183231303033305620352E30323030303030303031F00004012C0148F4701700001027";
        public static string temp_Rh_with_display_Mei = "60440000000C183231313033305620352E30323030303030303031F00004012C0148F4701700001027";

        /// <summary>
        /// A custom .NET format string that always shows two decimals, e.g. 3.14159 becomes "3.14"
        /// and 2 becomes "2.00".
        /// </summary>
        public static string strDoubleFormate = "0.00";
        /// <summary>
        /// The % specifier multiplies by 100 before rounding to a whole number, e.g. 0.256 becomes
        /// "26%".
        /// </summary>
        public static string strPercentageFormate = "0%";

        public static int year_constant = 20;
        /// <summary>
        /// Starts empty rather than null, so string methods can be called on it before a product is
        /// chosen.
        /// </summary>
        public static string SelectedProductCode = "";
        public static int datetime_constant = 10000;

        public static int CALIBRATION_DATA_COUNT;
        public static int REWORK_COUNT;
        public static string strDefaultCalibrationQuery;

        /// <summary>
        /// Held as an array so it can be passed straight to String.Split, which splits on every
        /// '-'.
        /// </summary>
        public static char[] cSeprator = new char[] { '-' };
        public static int test_starts_after_minutes = 5;
        /// <summary>
        /// Six matches the digit count of the product codes used in lstProductType and in the enum
        /// Descriptions.
        /// </summary>
        public static int iProductIdLength = 6;
        public static int iSerialIdLength = 8;
        /// <summary>
        /// The job-card folder (JOBCARD_FOLDER) and the factory file (JOBCARD_XML_FILE) are set in
        /// LMView.exe.config; a relative path is taken from the program's folder. The folder path
        /// ends with a separator, so a file name can be appended directly.
        /// </summary>
        public static string CsvFilePath = GetConfigPath("JOBCARD_FOLDER");
        public static string XmlFilePath = GetConfigPath("JOBCARD_XML_FILE");

        /// <summary>
        /// Reads the key from appSettings, and a missing key becomes "", so the result is then just
        /// the program's folder. Path.Combine joins the value to the folder that holds the
        /// assembly. If the configured value is already an absolute path, Path.Combine returns it
        /// unchanged. Since this runs from static field initializers, a failure here surfaces as a
        /// TypeInitializationException the first time the class is used.
        /// </summary>
        private static string GetConfigPath(string key)
        {
            string path = ConfigurationManager.AppSettings[key] ?? "";
            return Path.Combine(Path.GetDirectoryName(typeof(JobCardConstants).Assembly.Location), path);
        }

        public static int QcPersonNameLength = 10;
        public static int RemarkLength = 300;
        /// <summary>
        /// Together with CalibrationRangeMax this gives the closed range 0 to 0.2.
        /// CalibrationDataCount = 10 is a separate static from the uninitialized
        /// CALIBRATION_DATA_COUNT above, so the two can hold different values.
        /// </summary>
        public static double CalibrationRangeMin = 0;
        public static double CalibrationRangeMax = 0.2;
        public static double CalibrationNumberOfCount = 5;
        public static double CalibrationDataCount=10;

         #region NormalBatchTest
        public static double normal_batch_alaramHiTemp;
        public static double normal_batch_alaramLowTemp;
        public static double normal_batch_alarmHiRH;
        public static double normal_batch_alarmLowRH;
        public static int normal_batch_interval;
        public static char normal_batch_unit;
        public static bool normal_batch_display_permenant_on;
        public static double normal_batch_hours;
        #endregion

        /// <summary>
        /// Null until assigned, like the other List fields.
        /// </summary>
        public static List<double> STANDAR_HUMIDITY_Y;
    }
}
