/*
 * Checks readings taken while a device is being accepted against limits held in an XML document,
 * which is passed in as a string. The constructor wraps that string in one XmlReader and hands it
 * to a ReadXMLFile. Each check then asks that object for a child value of a named node, parses it,
 * and compares the reading with it. Voltage, current and error-count checks that fail show a
 * warning box and return false, while the final increment check returns false with no box. Limits
 * are read again on every call rather than being kept in fields.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Globalization;

namespace LMView
{
    class AcceptanceFile
    {
        private XmlReader xmlReader;
        private ReadXMLFile readXmlFile;

        public AcceptanceFile(String xmlData)
        {
            // The reader is made once here and kept for the object's whole life. Every later
            // lookup goes through readXmlFile, which is built on it.
            xmlReader = XmlReader.Create(new StringReader(xmlData));
            readXmlFile = new ReadXMLFile(xmlReader);
        }

        public ArrayList getPCBIDCode()
        {
            // Returns the list that ReadNodeValues gives for the CODE children of PCB-ID, as the
            // same object and unchecked.
            ArrayList alTempData = readXmlFile.ReadNodeValues("PCB-ID", "CODE");
            return alTempData;
        }
        /// <summary>
        /// To check valid voltage Before switch on Button 'V'
        /// </summary>
        public bool isValid_BVBeforeSwitchPressed(double batteryWalt)
        {

            // The limits are parsed with the invariant culture, so a limit written as "3.2" reads
            // the same whatever the machine's decimal separator. A missing node throws here,
            // before any box is shown.
            double dMinValue = double.Parse(readXmlFile.ReadNodeValue("BATTERY_VOLTAGE_BEFORE_SWITCH_PRESSED", "MINIMUM"), CultureInfo.InvariantCulture);
            double dMaxValue = double.Parse(readXmlFile.ReadNodeValue("BATTERY_VOLTAGE_BEFORE_SWITCH_PRESSED", "MAXIMUM"), CultureInfo.InvariantCulture);

            // A reading equal to either limit passes. Readings below the minimum and above the
            // maximum get different warning texts, and each shows its box before returning false.
            // With limits 2.8 and 3.6, a reading of 2.8 passes and 2.79 fails as low.
            if (batteryWalt < dMinValue)
            {
                MyMessageBox.ShowBox("Low battery voltage. Replace the battery.", "Battery voltage", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                return false;
            }
            else if (batteryWalt > dMaxValue)
            {
                MyMessageBox.ShowBox("Not valid battery voltage. Replace the battery.", "Battery voltage", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                return false;
            }
            return true;
        }
        /// <summary>
        /// To check valid voltage After switch on Button 'V'
        /// </summary>
        public bool isValid_BVAfterSwitchPressed(double batteryWalt)
        {

            // Uses the same rule as the before-switch check, with both bounds taken from
            // BATTERY_VOLTAGE_AFTER_SWITCH_PRESSED and parsed in the invariant culture.
            double dMinValue = double.Parse(readXmlFile.ReadNodeValue("BATTERY_VOLTAGE_AFTER_SWITCH_PRESSED", "MINIMUM"), CultureInfo.InvariantCulture);
            double dMaxValue = double.Parse(readXmlFile.ReadNodeValue("BATTERY_VOLTAGE_AFTER_SWITCH_PRESSED", "MAXIMUM"), CultureInfo.InvariantCulture);

            if (batteryWalt < dMinValue)
            {
                MyMessageBox.ShowBox("Low battery voltage. Replace the battery.", "Battery voltage", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                return false;
            }
            else if (batteryWalt > dMaxValue)
            {
                MyMessageBox.ShowBox("Not valid battery voltage. Replace the battery.", "Battery voltage", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                return false;
            }
            return true;
        }
        /// <summary>
        /// To check valid Difference of battery voltage Before-After switch on Button 'V'
        /// </summary>
        public bool isValid_BVDiffAfterBeforeSwitchPressed(double beforeWalt, double afterWalt)
        {

            // The DIFERENCE value is a ceiling on the voltage drop, whatever the variable's name
            // says: the check fails once before minus after reaches it. With a limit of 0.25, a
            // before of 3.5 and an after of 3.25 give a drop of 0.25 and fail. A rise gives a
            // negative drop, which passes unless the limit is itself negative.
            double dMinValue = double.Parse(readXmlFile.ReadNodeValue("BATTERY_VOLTAGE_AFTER_SWITCH_PRESSED", "DIFERENCE"), CultureInfo.InvariantCulture);
            double differenceOfBeforeAfterSwitchPressing = beforeWalt - afterWalt;
            if (differenceOfBeforeAfterSwitchPressing >= dMinValue)
            {
                MyMessageBox.ShowBox("Not valid battery voltage. Replace the battery.", "Battery voltage", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// To check valid voltage Before inserting in Device
        /// </summary>
        public bool isValid_BVBeforeInsertInLM(double batteryWalt)
        {

            // Takes the bounds for the reading made before the battery goes into the device. As in
            // the other range checks, equal values pass and only strictly outside values fail.
            double dMinValue = double.Parse(readXmlFile.ReadNodeValue("BATTERY_VOLTAGE_BEFORE_INSERTING_IN_LM", "MINIMUM"), CultureInfo.InvariantCulture);
            double dMaxValue = double.Parse(readXmlFile.ReadNodeValue("BATTERY_VOLTAGE_BEFORE_INSERTING_IN_LM", "MAXIMUM"), CultureInfo.InvariantCulture);

            if (batteryWalt < dMinValue)
            {
                MyMessageBox.ShowBox("Low battery voltage. Replace the battery.", "Battery voltage", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                return false;
            }
            else if (batteryWalt > dMaxValue)
            {
                MyMessageBox.ShowBox("Not valid battery voltage. Replace the battery.", "Battery voltage", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// To check Current Of LM
        /// </summary>
        public bool isValid_CurrentOfLM(double currentLM)
        {
            double deviceCurrent;
            // Constants.LMDISPO picks which child of CURRENT_OF_LM is the ceiling: LMTRANSIT when
            // true and LMVIEW otherwise. There is no lower bound, and a current equal to the
            // ceiling passes.
            if (Constants.LMDISPO)
                deviceCurrent = double.Parse(readXmlFile.ReadNodeValue("CURRENT_OF_LM", "LMTRANSIT"), CultureInfo.InvariantCulture);
            else
                deviceCurrent = double.Parse(readXmlFile.ReadNodeValue("CURRENT_OF_LM", "LMVIEW"), CultureInfo.InvariantCulture);

            if (currentLM > deviceCurrent)
            {
                MyMessageBox.ShowBox("Device current is too high.", "Current Of LM", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                return false;
            }
            return true;
        }
        /// <summary>
        /// To check Error In Temperature Measurement
        /// </summary>
        public bool isValid_NoOfErrorInTemperatureMeasurement(string sNoErrorInTemperatureMeasurement)
        {
            // Both the limit and the count are parsed with int.Parse in the current culture. Text
            // that is not a whole number throws to the caller before any box appears. A count
            // equal to the limit passes, and one above it fails.
            int temperatureError = int.Parse(readXmlFile.ReadNodeValue("NO_OF_ERRORS", "TEMPERATURE"));
            int dState_Temprature = int.Parse(sNoErrorInTemperatureMeasurement);

            if (dState_Temprature > temperatureError)
            {
                MyMessageBox.ShowBox("Error in Temperature Measurement is beyond its requirement.", "Error In Device", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                return false;
            }
            return true;
        }
        /// <summary>
        /// To check Error In RH Measurement
        /// </summary>
        public bool isValid_NoOfErrorInRHMeasurement(string sNoErrorInRHMeasurement)
        {
            // Follows the temperature count rule, using the RH child of NO_OF_ERRORS.
            int rhError = int.Parse(readXmlFile.ReadNodeValue("NO_OF_ERRORS", "RH"));
            int dState_Rh = int.Parse(sNoErrorInRHMeasurement);

            if (dState_Rh > rhError)
            {
                MyMessageBox.ShowBox("Error in RH Measurement is beyond its requirement.", "Error In Device", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                return false;
            }
            return true;
        }
        /// <summary>
        /// To check Error In Battery
        /// </summary>
        public bool isValid_NoOfErrorInBattery(string sNoErrorInBattery)
        {
            // Follows the temperature count rule, using the BATTERY child of NO_OF_ERRORS.
            int batteryError = int.Parse(readXmlFile.ReadNodeValue("NO_OF_ERRORS", "BATTERY"));
            int dState_Battery = int.Parse(sNoErrorInBattery);

            if (dState_Battery > batteryError)
            {
                MyMessageBox.ShowBox("Error in Battery is beyond its requirement.", "Error In Device", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                return false;
            }
            return true;
        }
        /// <summary>
        /// To check Error In LRC
        /// </summary>
        public bool isValid_NoOfErrorInLRC(string sNoErrorInLRC)
        {
            // Follows the temperature count rule, using the LRC child of NO_OF_ERRORS.
            int lrcError = int.Parse(readXmlFile.ReadNodeValue("NO_OF_ERRORS", "LRC"));
            int dState_LRC = int.Parse(sNoErrorInLRC);

            if (dState_LRC > lrcError)
            {
                MyMessageBox.ShowBox("Error in LRC is beyond its requirement.", "Error In Device", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                return false;
            }
            return true;
        }
        /// <summary>
        /// To check valid Difference of battery voltage Before-After 7Days Test
        /// </summary>
        public bool isValid_BVDiffAfterBeforeDeviceTest(double beforeWalt, double afterWalt)
        {

            // Applies the same drop rule as the switch-press check, with the ceiling taken from
            // the DIFERENCE child of BATTERY_VOLTAGE_AFTER_7_DAY_TEST. A drop equal to that
            // ceiling already fails.
            double dMinValue = double.Parse(readXmlFile.ReadNodeValue("BATTERY_VOLTAGE_AFTER_7_DAY_TEST", "DIFERENCE"), CultureInfo.InvariantCulture);
            double differenceOfBeforeAfterSwitchPressing = beforeWalt - afterWalt;
            if (differenceOfBeforeAfterSwitchPressing >= dMinValue)
            {
                MyMessageBox.ShowBox("Not valid battery voltage. Replace the battery.", "Battery voltage", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                return false;
            }
            return true;
        }
        /// <summary>
        /// To check Checking increment (DeltaY)
        /// </summary>
        public bool isValid_7_Day_Test(double deltaY)
        {
            // Unlike the other checks this one shows no box. It only returns false when deltaY is
            // strictly above the MAXIMUM child of _7_DAY_TEST_CHECK, so the caller has to report
            // the failure itself.
            double _7DayMaxValue = double.Parse(readXmlFile.ReadNodeValue("_7_DAY_TEST_CHECK", "MAXIMUM"), CultureInfo.InvariantCulture);
            if (deltaY > _7DayMaxValue)
            {                
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
