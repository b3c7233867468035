/*
 * Keeps an XML job card for one PCB: values are written through a WriteXMLFile built from the PCB
 * ID and read back through a ReadXMLFile parsed from an existing .jc file. The constructor always
 * creates the writer but creates the reader only when the card file already exists, so every get
 * and is method needs the file to have existed when the object was built. The ramp test and 7 day
 * test follow the same steps: create the section node, then write the result, the error flags and
 * the per-reading children under it. Humidity readings are written only when the fifth character
 * of the device's product code is "B".
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;

namespace LMView
{
    /// <summary>
    /// Each public method maps to exactly one element path in the card, so a write method and its
    /// matching get or is method must use the same tag names.
    /// </summary>
    class JobCardFile
    {        
        /// <summary>
        /// Created unconditionally from the PCB ID, so writing works even when no card file exists
        /// yet.
        /// </summary>
        WriteXMLFile writeXmlFile;        
        /// <summary>
        /// Stays null when the card file is missing at construction, in which case any read method
        /// fails on a null reference.
        /// </summary>
        ReadXMLFile readXmlFile;

        public JobCardFile(string sPCBID)
        {
            writeXmlFile = new WriteXMLFile(sPCBID);

            // The PCB ID becomes the file name, e.g. ID "1234" gives "1234.jc" in the job card
            // folder.
            string fileFullPath = @"\\server\LmJobCards\Job-Card\" + sPCBID + ".jc";
            if (File.Exists(fileFullPath))
            {                
                // The whole file is read into memory first and parsed from a StringReader, so the
                // XmlReader does not read from the file itself.
                string xmlString = File.ReadAllText(fileFullPath);
                try
                {
                    XmlReader xmlReader = XmlReader.Create(new StringReader(xmlString));
                    readXmlFile = new ReadXMLFile(xmlReader);
                }
                catch (Exception ex)
                {
                    // Callers get a plain Exception carrying only the message; the original
                    // exception type and stack trace are not kept.
                    throw new Exception(ex.Message);
                }
            }
        }

        public void writeBatteryVoltageData(string sThermistorCalibrationFileNo, string sBVBeforeSwitchPressed, string sBVAfterSwitchPressed, string sBVBeforeInsertInLM)
        {
            writeXmlFile.WriteNodeValue("THERMISTOR_CALIBRATION_FILE_NO", sThermistorCalibrationFileNo);
            writeXmlFile.WriteNodeValue("BATTERY_VOLTAGE_BEFORE_SWITCH_PRESSED", sBVBeforeSwitchPressed);
            writeXmlFile.WriteNodeValue("BATTERY_VOLTAGE_AFTER_SWITCH_PRESSED", sBVAfterSwitchPressed);
            writeXmlFile.WriteNodeValue("BATTERY_VOLTAGE_BEFORE_INSERTING_IN_LM", sBVBeforeInsertInLM);
        }

        public void writeCurrentOfLMData(string sCurrentOfLM)
        {
            writeXmlFile.WriteNodeValue("CURRENT_OF_LM", sCurrentOfLM);
        }

        /// <summary>
        /// Unlike the other single-value setters, this goes through UpdateNodeValue for the ERROR
        /// tag.
        /// </summary>
        public void updateErrorData(string flag)
        {
            writeXmlFile.UpdateNodeValue("ERROR", flag);
        }
        
        #region Writing Ramp Test Data

        /// <summary>
        /// Creates the RAMP_TEST node that the two-level writes below address by name and whose
        /// presence isRampTestStarted reports.
        /// </summary>
        public void writeRampTest()
        {
            writeXmlFile.WriteNode("RAMP_TEST");
        }

        public void writeRampTestResult(string result)
        {
            // Writing this child is what makes isRampTestDownloaded return true.
            writeXmlFile.WriteNodeValue("RAMP_TEST", "RAMP_TEST_RESULT", result);
        }

        public void WriteRampTestErrorData(string errorTemp, string errorRH, string errorBattery, string errorLRC)
        {
            writeXmlFile.WriteNodeValue("RAMP_TEST", "ERROR_IN_TEMPERATURE_MEASUREMENT", errorTemp);
            writeXmlFile.WriteNodeValue("RAMP_TEST", "ERROR_IN_RH_MEASUREMENT", errorRH);
            writeXmlFile.WriteNodeValue("RAMP_TEST", "ERROR_IN_BATTERY", errorBattery);
            writeXmlFile.WriteNodeValue("RAMP_TEST", "ERROR_IN_LRC", errorLRC);
        }

        /// <summary>
        /// Expects index 0 to hold DateTime[] timestamps, index 1 double[] temperatures and, for
        /// "B" products, index 2 double[] humidities; a different element type fails the cast.
        /// </summary>
        public void writeRampTestData(ArrayList RampTestData)
        {
            writeXmlFile.WriteNode("RAMP_TEST_DATA");
            
            DateTime[] dtArray = (DateTime[])RampTestData[0];            
            // NO_OF_READINGS records the timestamp count, e.g. "12" for twelve timestamps.
            writeXmlFile.WriteNodeValue("RAMP_TEST_DATA", "NO_OF_READINGS", dtArray.Length.ToString());

            // The loop runs over this array, so the timestamp array, and the humidity array when
            // used, must be at least as long as it.
            double[] tempArray = (double[])RampTestData[1];
            double[] humArray = null;            
            // Substring(4, 1) is the fifth character, e.g. product code "XXXXB1" gives "B"; a code
            // shorter than five characters throws ArgumentOutOfRangeException.
            if (refObject.objLittleMasterDevice.getProductCode().Substring(4, 1) == "B")
                humArray = (double[])RampTestData[2];
            
            for (int i = 0; i < tempArray.Length; i++)
            {
                // Readings are numbered from 1, so i = 0 writes node RED_1 and i = 11 writes
                // RED_12, each holding DT, TEMP and optionally HUM children.
                writeXmlFile.WriteNode("RAMP_TEST_DATA", "RED_" + (i + 1).ToString());
                writeXmlFile.WriteNodeValue("RAMP_TEST_DATA", "RED_" + (i + 1).ToString(), "DT", dtArray[i].ToString(Constants.DATE_AND_TIME_FORMAT));
                writeXmlFile.WriteNodeValue("RAMP_TEST_DATA", "RED_" + (i + 1).ToString(), "TEMP", tempArray[i].ToString());
                // Re-reads the product code on every pass; it must give the same answer as the
                // earlier check, or humArray would still be null here.
                if (refObject.objLittleMasterDevice.getProductCode().Substring(4, 1) == "B")
                    writeXmlFile.WriteNodeValue("RAMP_TEST_DATA", "RED_" + (i + 1).ToString(), "HUM", humArray[i].ToString());
            }
        }


        #endregion
        #region Writing 7 Day Test Data
        
        public void write7DayTest()
        {
            // Creates the _7_DAY_TEST node that is7DayTestStarted checks and under which the
            // result and error flags are written.
            writeXmlFile.WriteNode("_7_DAY_TEST");
        }
        
        public void write7DayTestResult(string result)
        {
            writeXmlFile.WriteNodeValue("_7_DAY_TEST", "_7_DAY_TEST_RESULT", result);
        }

        public void Write7DayTestErrorData(string errorTemp, string errorRH, string errorBattery, string errorLRC)
        {
            writeXmlFile.WriteNodeValue("_7_DAY_TEST", "ERROR_IN_TEMPERATURE_MEASUREMENT", errorTemp);
            writeXmlFile.WriteNodeValue("_7_DAY_TEST", "ERROR_IN_RH_MEASUREMENT", errorRH);
            writeXmlFile.WriteNodeValue("_7_DAY_TEST", "ERROR_IN_BATTERY", errorBattery);
            writeXmlFile.WriteNodeValue("_7_DAY_TEST", "ERROR_IN_LRC", errorLRC);
        }
        
        /// <summary>
        /// Same layout and product-code rule as writeRampTestData, but written under
        /// _7_DAY_TEST_DATA; the parameter holds the 7 day readings despite its name.
        /// </summary>
        public void write7DayTestData(ArrayList RampTestData)
        {
            writeXmlFile.WriteNode("_7_DAY_TEST_DATA");

            DateTime[] dtArray = (DateTime[])RampTestData[0];
            writeXmlFile.WriteNodeValue("_7_DAY_TEST_DATA", "NO_OF_READINGS", dtArray.Length.ToString());

            double[] tempArray = (double[])RampTestData[1];
            double[] humArray = null;
            if (refObject.objLittleMasterDevice.getProductCode().Substring(4, 1) == "B")
                humArray = (double[])RampTestData[2];
            
            for (int i = 0; i < tempArray.Length; i++)
            {
                writeXmlFile.WriteNode("_7_DAY_TEST_DATA", "RED_" + (i + 1).ToString());
                writeXmlFile.WriteNodeValue("_7_DAY_TEST_DATA", "RED_" + (i + 1).ToString(), "DT", dtArray[i].ToString(Constants.DATE_AND_TIME_FORMAT));
                writeXmlFile.WriteNodeValue("_7_DAY_TEST_DATA", "RED_" + (i + 1).ToString(), "TEMP", tempArray[i].ToString());
                if (refObject.objLittleMasterDevice.getProductCode().Substring(4, 1) == "B")
                    writeXmlFile.WriteNodeValue("_7_DAY_TEST_DATA", "RED_" + (i + 1).ToString(), "HUM", humArray[i].ToString());
            }
        }
        
        #endregion

        #region Writing B.V. After 7 Day test
        
        /// <summary>
        /// Presence of this top-level node is what isBVAfter7DayTestInserted reports.
        /// </summary>
        public void writeBVAfter_7DayTest(string sBVAfter7DayTest)
        {
            writeXmlFile.WriteNodeValue("BATTERY_VOLTAGE_AFTER_7_DAY_TEST", sBVAfter7DayTest);
        }

        #endregion writeBVAfter_7DayTest

        public void writeSerialNoOfDevice(string sSerialNo)
        {
            writeXmlFile.WriteNodeValue("DEVICE_SERIAL_NO", sSerialNo);
        }
        /// <summary>
        /// Hands the acceptance file to the writer to merge into this card rather than writing a
        /// single named node.
        /// </summary>
        public void writeAcceptanceFileData(string acceptanceFile)
        {
            writeXmlFile.mergeXmlFile(acceptanceFile);
        }

        //*******************************************************************************************************************************************************//Reading Tags

        public string getErrorData()
        {
            // Each getter returns the node text as a string with no parsing, so numeric values
            // such as voltages reach the caller still as text.
            return readXmlFile.ReadNodeValue("ERROR");
        }

        public string getThermistorCalibrationFileNo()
        {
            return readXmlFile.ReadNodeValue("THERMISTOR_CALIBRATION_FILE_NO");
        }

        public string getBVBeforeSwitchPressed()
        {
            return readXmlFile.ReadNodeValue("BATTERY_VOLTAGE_BEFORE_SWITCH_PRESSED");
        }

        public string getBVAfterSwitchPressed()
        {
            return readXmlFile.ReadNodeValue("BATTERY_VOLTAGE_AFTER_SWITCH_PRESSED");
        }

        public string getBVBeforeInsertInLM()
        {
            return readXmlFile.ReadNodeValue("BATTERY_VOLTAGE_BEFORE_INSERTING_IN_LM");
        }

        public string getCurrentOfLMData()
        {
            return readXmlFile.ReadNodeValue("CURRENT_OF_LM");
        }

        public bool isRampTestStarted()
        {
            // The ramp test counts as started once its section node exists, even before any result
            // or data is written.
            return readXmlFile.isElementPresent("RAMP_TEST");
        }

        public bool isRampTestDownloaded()
        {
            // Becomes true only after writeRampTestResult has written the result child under
            // RAMP_TEST.
            return readXmlFile.isElementPresent("RAMP_TEST", "RAMP_TEST_RESULT");
        }

        public string getErrorInTemperatureMeasurement_RampTest()
        {
            return readXmlFile.ReadNodeValue("RAMP_TEST", "ERROR_IN_TEMPERATURE_MEASUREMENT");
        }

        public string getErrorInRHMeasurement_RampTest()
        {
            return readXmlFile.ReadNodeValue("RAMP_TEST", "ERROR_IN_RH_MEASUREMENT");
        }

        public string getErrorInBattery_RampTest()
        {
            return readXmlFile.ReadNodeValue("RAMP_TEST", "ERROR_IN_BATTERY");
        }

        public string getErrorInLRC_RampTest()
        {
            return readXmlFile.ReadNodeValue("RAMP_TEST", "ERROR_IN_LRC");
        }

        public string getRampTestResult()
        {
            return readXmlFile.ReadNodeValue("RAMP_TEST", "RAMP_TEST_RESULT");
        }


        public bool is7DayTestStarted()
        {
            return readXmlFile.isElementPresent("_7_DAY_TEST");
        }

        public bool is7DayTestDownloaded()
        {
            // Mirrors isRampTestDownloaded: true once write7DayTestResult has written its result
            // child.
            return readXmlFile.isElementPresent("_7_DAY_TEST", "_7_DAY_TEST_RESULT");
        }

        public bool isBVAfter7DayTestInserted()
        {
            return readXmlFile.isElementPresent("BATTERY_VOLTAGE_AFTER_7_DAY_TEST");
        }

        public bool isSerialNoInserted()
        {
            // Checks presence only, so a DEVICE_SERIAL_NO node written with an empty value still
            // counts as inserted.
            return readXmlFile.isElementPresent("DEVICE_SERIAL_NO");
        }

        public string getErrorInTemperatureMeasurement_7DayTest()
        {
            return readXmlFile.ReadNodeValue("_7_DAY_TEST", "ERROR_IN_TEMPERATURE_MEASUREMENT");
        }

        public string getErrorInRHMeasurement_7DayTest()
        {
            return readXmlFile.ReadNodeValue("_7_DAY_TEST", "ERROR_IN_RH_MEASUREMENT");
        }

        public string getErrorInBattery_7DayTest()
        {
            return readXmlFile.ReadNodeValue("_7_DAY_TEST", "ERROR_IN_BATTERY");
        }

        public string getErrorInLRC_7DayTest()
        {
            return readXmlFile.ReadNodeValue("_7_DAY_TEST", "ERROR_IN_LRC");
        }

        public string get7DayTestResult()
        {
            return readXmlFile.ReadNodeValue("_7_DAY_TEST", "_7_DAY_TEST_RESULT");
        }


        public string getBVAfter_7DayTest()
        {
            return readXmlFile.ReadNodeValue("BATTERY_VOLTAGE_AFTER_7_DAY_TEST");
        }

        public string getSerialNoOfDevice()
        {
            // Like every getter, this reads from the card as it was parsed when the object was
            // built, so writes made through this same object are not reflected here.
            return readXmlFile.ReadNodeValue("DEVICE_SERIAL_NO");
        }
    }
}
