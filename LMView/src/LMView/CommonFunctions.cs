/*
 * Static helpers shared by the forms: a USB HID presence check, closing or minimizing other open
 * forms, enum lookups by Description attribute in both directions, and hex text conversions. The
 * product-code getters read fixed positions that match the week, two-digit year and four-digit
 * index that CreateSerialNumber builds. The device type comes from the text before the first dash,
 * matched against enum descriptions. Download file naming pairs isAvailable and getMaxVersion over
 * files under JobCardConstants.CsvFilePath, and NextDownloadFile creates the folder before either
 * runs. ScrapDevice updates a test record first and its id mapping only after that succeeds.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.ComponentModel;
using usbGenericHidCommunications;
using System.Data.OleDb;
using LMView.Resource;
using LMView;
using com.dalrodor.lmview.ado;

namespace LMView
{
    public class CommonFunctions
    {

        /// <summary>
        /// checks device is connected
        /// </summary>
        /// <returns></returns>
        public static bool CheckDeviceIsConnected()
        {
            bool bIsDeviceConnected = false;
            // The search matches on 0x04D8 and 0x003F as VID and PID. A fresh instance is built on
            // every call, so nothing is kept between checks.
            usbGenericHidCommunications.usbGenericHidCommunication MyDevice = new usbGenericHidCommunications.usbGenericHidCommunication(0x04D8, 0x003F);

            //return a connected instance to the device with the specified VID and PID
            MyDevice.findTargetDevice();



            // isDeviceAttached is read right after findTargetDevice, so the result reflects that
            // one search only.
            if (MyDevice.isDeviceAttached)
            {

                bIsDeviceConnected = true;
               
            }
            return bIsDeviceConnected;
        }

        /// <summary>
        /// Closes every open form except the one passed in and those named LMView or LMJobCard_New,
        /// matching by Name. Each form is hidden before it is closed.
        /// </summary>
        public static void CloseOtherForms(Form objForm)
        {
            FormCollection collection = Application.OpenForms;
            // ToList copies the collection first. Close removes a form from Application.OpenForms,
            // and changing that collection inside the foreach would throw.
            foreach (Form frm in collection.Cast<Form>().ToList())
            {
                if (frm.Name == "LMView" || frm.Name == objForm.Name || frm.Name=="LMJobCard_New")
                {
                    continue;
                }
                else
                {
                    frm.Hide();
                    frm.Close();
                }
            }
        }


        /// <summary>
        /// Minimizes every open form whose Name is not LMView, including the passed form when its
        /// name differs. The collection is enumerated directly, since changing WindowState does not
        /// remove forms.
        /// </summary>
        public static void MinimizeOtherForms(Form objForm)
        {
            FormCollection collection = Application.OpenForms;
            foreach (Form frm in collection)
            {
                if (frm.Name != "LMView")
                {
                    frm.WindowState = FormWindowState.Minimized;
                }
            }
        }








        //*******************************************************************************************************************

        #region COMMON FUNCTIONS
        //*******************************************************************************************************************




        // Checked in to the Enumeration to get the Description value
        #region "GetEnumDescription"
        public static string GetEnumDescription(Enum value)
        {
            // Looks up the member's field by its name. The first DescriptionAttribute gives the
            // text; a member without one maps to its own name.
            FieldInfo fi = value.GetType().GetField(value.ToString());

            DescriptionAttribute[] attributes =
              (DescriptionAttribute[])fi.GetCustomAttributes(
              typeof(DescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }
        #endregion
        /// <summary>
        /// Parses pairs of hex digits, so "0A1F" gives {0x0A, 0x1F}. The array size is the length
        /// halved, so "ABC" gets one slot. A bad pair, or the lone last character of an odd length,
        /// throws inside the loop. The catch shows the message and returns the bytes parsed so far,
        /// with the rest left zero.
        /// </summary>
        public static byte[] ToByteArray(String HexString)
        {
            int NumberChars = HexString.Length;
            byte[] bytes = new byte[NumberChars / 2];
            try
            {
                for (int i = 0; i < NumberChars; i += 2)
                    bytes[i / 2] = Convert.ToByte(HexString.Substring(i, 2), 16);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return bytes;
        }


         /// <summary>
         /// Takes the text before the first dash, trimmed, and maps it to enumProducts through the
         /// description lookup. A string without a dash is used whole. A code that matches no
         /// description yields default, the enum's zero value.
         /// </summary>
         public static JobCardConstants.enumProducts GetDeviceTypeFromProductCode(string strProductCode)
        {
            String strDeviceCodeDescription = "";
            JobCardConstants.enumProducts objEnumProductCode;

            // Split the string
            char[] delimiters = new char[] { '-' };
            string strGetTestStarted = strProductCode; // "E003-86956-0113-0001";
            string[] strWorkOrder_ProductCode = strGetTestStarted.Split(delimiters);
            strDeviceCodeDescription = strWorkOrder_ProductCode[0].Trim();

           
            objEnumProductCode = GetEnumValueFromDescription<JobCardConstants.enumProducts>(strDeviceCodeDescription);

            return objEnumProductCode;
        }

        /// <summary>
        /// Returns the second field, trimmed, after splitting on JobCardConstants.cSeprator. Input
        /// with fewer than two fields throws IndexOutOfRangeException.
        /// </summary>
        public static string GetProductCodeFromStoreId(string strStoreId)
        {
            string strProductCode;

            string[] strStoreIdArray = strStoreId.Split(JobCardConstants.cSeprator);

            strProductCode = strStoreIdArray[1].Trim(); ;


            return strProductCode;
        }

        /// <summary>
        /// Reads characters 2-3. This follows the CreateSerialNumber layout: week in 0-1, year in
        /// 2-3, index in 4-7.
        /// </summary>
        public static string GetYearFromProductCode(string strProductCode)
        {
            string strYearFromProductCode = strProductCode.Substring(2, 2);
            return strYearFromProductCode;
        }

        /// <summary>
        /// Reads characters 0-1, the week slot. In all three getters, a string shorter than the
        /// range read throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetWeekFromProductCode(string strProductCode)
        {
            string strWeekFromProductCode = strProductCode.Substring(0, 2);
            return strWeekFromProductCode;
        }

        /// <summary>
        /// Reads characters 4-7, where CreateSerialNumber puts its four-digit index.
        /// </summary>
        public static string GetStoreIdFromProductCode(string strProductCode)
        {
            string strStoreIdFromProductCode = strProductCode.Substring(4, 4);
            return strStoreIdFromProductCode;
        }


        /// <summary>
        /// Runs the same split-and-lookup steps as GetDeviceTypeFromProductCode and gives the same
        /// result for the same input.
        /// </summary>
        public static JobCardConstants.enumProducts GetDeviceTypeFrom(string strProductCode)
        {
            String strDeviceCodeDescription = "";
            JobCardConstants.enumProducts objEnumProductCode;

            // Split the string
            char[] delimiters = new char[] { '-' };
            string strGetTestStarted = strProductCode; // "E003-86956-0113-0001";
            string[] strWorkOrder_ProductCode = strGetTestStarted.Split(delimiters);
            strDeviceCodeDescription = strWorkOrder_ProductCode[0].Trim();


            
            
            objEnumProductCode = GetEnumValueFromDescription<JobCardConstants.enumProducts>(strDeviceCodeDescription);

            return objEnumProductCode;
        }


        ///*** GENERIC FUNCTION TO FIND ENUMS IN A REVERSE FASHION SUCH AS DESCRIPTION TO ENUMS
        public static T GetEnumValueFromDescription<T>(string description)
        {

            Type type = typeof(T);

            // A non-enum T is rejected with ArgumentException before any reflection.
            if (!type.IsEnum)
            {
                throw new ArgumentException();
            }

            // Scans every public field of the type and keeps those whose DescriptionAttribute text
            // equals the argument exactly, case included. Fields without the attribute add
            // nothing.
            var query = from f in type.GetFields()
                        from a in f.GetCustomAttributes(typeof(DescriptionAttribute), false)
                        where ((DescriptionAttribute)a).Description == description
                        select f;

            // SingleOrDefault throws InvalidOperationException if two members share the
            // description, and gives null when none does.
            var field = query.SingleOrDefault();

            // No match returns default(T), which equals a member with value zero if the enum has
            // one.
            return field == null ? default(T) : (T)field.GetRawConstantValue();
        }



        /// <summary>
        /// Lists the files with the given extension under CsvFilePath plus foldername. Each name's
        /// part before the first underscore is compared with sPCBID; on a match, the single
        /// character after that underscore is read as the version, so "P1_2.lm" gives 2. Each match
        /// overwrites the result, so the last match in GetFiles order decides. No match gives 0.
        /// </summary>
        public static int getMaxVersion(string sPCBID, string foldername,string fileExtention)
        {
            string[] sArrFiles = System.IO.Directory.GetFiles(JobCardConstants.CsvFilePath + foldername + "\\", "*." + fileExtention);

            int veriosn = 0;
            string sfilename = "";
            foreach (string currentFile in sArrFiles)
            {

                string fileName = System.IO.Path.GetFileNameWithoutExtension(currentFile);
                // Requiring IndexOf > 0 leaves a name that starts with an underscore whole.
                if (fileName.IndexOf("_") > 0)
                    sfilename = fileName.Substring(0, fileName.IndexOf("_"));
                else
                {
                    sfilename = fileName;
                }

                if (sPCBID == sfilename)
                {
                    try
                    {
                        // A matching name without an underscore makes IndexOf return -1, so
                        // Substring throws. The empty catch skips that file, as it does a
                        // non-digit version character.
                        string sTemp = fileName.Substring(fileName.IndexOf("_"));
                        if (sTemp != "")
                        {
                            int iVer = int.Parse(fileName.Substring(fileName.IndexOf("_") + 1, 1));
                            veriosn = iVer;
                        }

                    }
                    catch
                    {
                    }
                }

            }
            return veriosn;
        }


        /// <summary>
        /// True as soon as any file's name, cut at its first underscore, equals sPCBID, so both
        /// "P1.lm" and "P1_3.lm" count for P1. An empty folder gives false, and GetFiles throws
        /// when the folder does not exist.
        /// </summary>
        public static bool isAvailable(string sPCBID, string foldername, string fileExtention)
        {
            bool isavail = false;

            string[] sArrFiles = System.IO.Directory.GetFiles(JobCardConstants.CsvFilePath + foldername + "\\", "*." + fileExtention);

            foreach (string currentFile in sArrFiles)
            {
                string fileName = System.IO.Path.GetFileNameWithoutExtension(currentFile);
                if (fileName.IndexOf("_") > 0)
                {
                    fileName = fileName.Substring(0, fileName.IndexOf("_"));
                }

                if (sPCBID == fileName)
                    return true;
            }

            return isavail;
        }


        /// <summary>
        /// The file a test's download goes to: JOBCARD_FOLDER/testName/deviceId.lm, or
        /// deviceId_n.lm after the versions already there. The folder is made when missing.
        /// </summary>
        public static string NextDownloadFile(string deviceId, string testName)
        {
            // The folder must exist before isAvailable and getMaxVersion list it, since
            // Directory.GetFiles throws on a missing directory. CreateDirectory does nothing when
            // the folder is already there.
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(JobCardConstants.CsvFilePath, testName));
            string fileName = deviceId;
            if (isAvailable(fileName, testName, "lm"))
                fileName = fileName + "_" + (getMaxVersion(fileName, testName, "lm") + 1);
            return System.IO.Path.Combine(JobCardConstants.CsvFilePath, testName, fileName + ".lm");
        }

        /// <summary>
        /// The end bound of a report query's #...# date range: the last second of the given day,
        /// in the current culture as the database reads it, so runs on the end day are taken.
        /// </summary>
        public static string EndOfDayText(DateTime day)
        {
            // Next midnight minus one second gives 23:59:59 of the same day, whatever its time of
            // day. ToString formats it with the current culture.
            return day.Date.AddDays(1).AddSeconds(-1).ToString();
        }

        /// <summary>
        /// True when the downloaded readings are there and every reading of every column lies
        /// within the limits: a humidity column its RH limits, the others the temperature limits.
        /// </summary>
        public static bool IsWithinLimits(DataTable data, double lowTemp, double hiTemp, double lowRH, double hiRH)
        {
            // Starting from the row count makes an empty table false. Column 0 is skipped, so only
            // the later columns are checked.
            bool result = data.Rows.Count > 0;
            foreach (DataRow row in data.Rows)
                for (int column = 1; column < data.Columns.Count; column++)
                {
                    double value = Convert.ToDouble(row[column]);
                    // A column counts as humidity only when its name ends with "Humidity (%RH)".
                    // Bounds are inclusive: a value equal to a limit passes.
                    bool humidity = data.Columns[column].ColumnName.EndsWith("Humidity (%RH)");
                    if (value < (humidity ? lowRH : lowTemp) || value > (humidity ? hiRH : hiTemp))
                        result = false;
                }
            return result;
        }

        /// <summary>
        /// Writes the integer part in hex, then up to maxDecimals hex fraction digits with no
        /// separator: 10.5 gives "A", then 0.5*16 = 8, so "A8". A negative value gets a leading
        /// "-", and a magnitude above UInt64.MaxValue gives the infinity text. A negative
        /// maxDecimals stops only when the fraction runs out.
        /// </summary>
        public static string DoubleToHex(double value, int maxDecimals)
        {
            String ret = String.Empty;
            if (value < 0)
            {
                ret += "-";
                value = -value;
            }

            if (value > UInt64.MaxValue)
            {
                ret += Double.PositiveInfinity.ToString();
                return ret;
            }

            UInt64 mantissa = (UInt64)(value);
            ret += mantissa.ToString("X");
            value -= mantissa;
            // A whole number returns here without fraction digits, so 16.0 gives "10".
            if (value == 0) return ret;

            while ((value != 0) && // stop when there's no precision left
                  (maxDecimals != 0)) // stop when we have enough number of decimals
            {
                value *= 16;
                // Each step multiplies the fraction by 16 and takes its integer part, 0 to 15, as
                // one hex digit.
                byte current = (byte)(value);
                ret += current.ToString("X"); // also "d" can be used to produce integer list
                value -= current;
                maxDecimals--;
            }
            return ret;
        }


        ///*** Function will convert any string into an ASCII string
        public static string ConvertStringToAsciiString(string originalString)
        {
            string asciiString = "";
            byte[] encodedStrings = Encoding.ASCII.GetBytes(originalString);

            foreach (byte charAscii in encodedStrings)
            {
                // Each byte is written without padding, so "AB" gives "4142" but a byte below 16
                // gives a single digit. Encoding.ASCII turns characters outside ASCII into '?',
                // written as 3F.
                asciiString += charAscii.ToString("X"); // also "d" can be used to produce integer list
            }
            return asciiString;
        }


        /// <summary>
        /// Maps the sizes 4000, 8000, 16000 and 32000 to their eMemory codes; any other size
        /// returns 0.
        /// </summary>
        public static int GetCodeForMemory(int memory)
        {
            int iCode = 0;
            switch (memory)
            {
                case 4000:
                    iCode = (int)eMemory.MemoryFor4000;
                    break;
                case 8000:
                    iCode = (int)eMemory.MemoryFor8000;
                    break;
                case 16000:
                    iCode = (int)eMemory.MemoryFor16000;
                    break;
                case 32000:
                    iCode = (int)eMemory.MemoryFor32000;
                    break;
                default:
                    break;

            }

            return iCode;
        }


        public static string CreateSerialNumber(int last_index)
        {
            DateTime dt = DateTime.Now;

            // Weeks start on Monday, and week 1 is the first week with four days in the new year,
            // using the current culture's calendar.
            int weeknumber = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(dt,
                                                       System.Globalization.CalendarWeekRule.FirstFourDayWeek,
                                                       DayOfWeek.Monday);


            string sNum = weeknumber.ToString();

            if (weeknumber < 10)
                sNum = "0" + sNum;

            // The prefix is the two-digit week followed by the last two digits of the year, so
            // week 7 gives "07" before the year digits.
            string prefix = sNum + Convert.ToString(dt.Year).Substring(2, 2);

            string indexText = last_index.ToString();
            int indexLength = indexText.Length;

            // Pads the index to four digits, so 5 gives "0005". An index of four or more digits is
            // used as it is, so past 9999 the serial grows beyond eight characters.
            switch (indexLength)
            {
                case 1:
                    indexText = "000"+indexText;
                    break;
                case 2:
                    indexText = "00" + indexText;
                    break;
                case 3:
                    indexText = "0" + indexText;
                    break;
            }
            

            string serial_no = prefix + indexText;
            return serial_no;
        }




        /// <summary>
        /// Converts the serial to its hex ASCII text. The result is MeiPart1, product_code_ascii as
        /// given, MeiPart2, the converted serial, then MeiPart3.
        /// </summary>
        public static string CreateFinalMEI(string product_code_ascii, string intermediate_serial_number)
        {
            intermediate_serial_number = ConvertStringToAsciiString(intermediate_serial_number);
           
            string mei = JobCardConstants.MeiPart1 + product_code_ascii + JobCardConstants.MeiPart2 + intermediate_serial_number + JobCardConstants.MeiPart3;

            return mei;
        }



        /// <summary>
        /// Loads the record, sets rework_number to 4 and saves it. Only when UpdateTestRecord
        /// returns true is the id mapping marked as scrapped and the message shown, so a failed
        /// update leaves the mapping untouched.
        /// </summary>
        public static void ScrapDevice(int iTestRecordId)
        {
            TestRecord objectTestRecord = new TestRecord();
            TestRecordADO objTestRecordADO = new TestRecordADO();
            objectTestRecord = objTestRecordADO.GetTestRecordForTestRecordId(iTestRecordId);

            int rework = objectTestRecord.rework_number;
            objectTestRecord.rework_number = 4;

            Boolean b = objTestRecordADO.UpdateTestRecord(objectTestRecord);
            if (b == true)
            {
                IdMapping objIdMapping = new IdMapping();
                objIdMapping.lmview_test_record_id = iTestRecordId;
                objIdMapping.scrap = true;

                IdMappingADO objIdMappingADO = new IdMappingADO();
                objIdMappingADO.DeviceScrap(objIdMapping);
                MessageBox.Show("Device scrapped.");
            }

        }





        //*******************************************************************************************************************
        #endregion

    }
}
