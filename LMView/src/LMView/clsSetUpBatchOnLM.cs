/*
 * Reads a device's batch configuration into editable fields, then writes the edited values back
 * and sends them to the device. The constructor fetches the configuration object once and copies
 * each setting into public fields, which are also reachable through matching wrapper properties.
 * Callers edit those fields and then call configureBatch, which copies them into the same
 * configuration object and hands it to the device. On a communication failure the application is
 * switched to offline mode and the exception is passed on to the caller.
 */
using System;

namespace LMView
{
    public class clsSetUpBatchOnLM
    {
        private LittleMasterMain objLittleMasterMain;

        private LittleMasterDevice objLittleMasterDevice;

        /// <summary>
        /// Fetched in the constructor and mutated in place by configureBatch, so any setting that
        /// configureBatch does not write keeps the value the device reported.
        /// </summary>
        private BatchConfiguration config;

        public int intervel = 0;

        public string operatorNameField;
        public string batchNameField;
        public System.DateTime startDateField;
        public System.DateTime stopDateField;
        public System.DateTime currentDateField;
        public string alarmTempHighField;
        public string alarmTempLowField;
        public int alarmHighDelayField;
        public int alarmLowDelayField;
        public int alarmAckField;
        public char tempUnit;
        public int numberOfReadingsField;
        public long intervalField;
        public char supportedSensors;
        public bool bDisplayPermenantOn;
        private string dateTimeFormat;

        /// <summary>
        /// Requires littleMasterMain and its littleMasterDevice to be non-null; the device's
        /// configuration is read here once and not refreshed later.
        /// </summary>
        public clsSetUpBatchOnLM(LittleMasterMain littleMasterMain)
        {        
            
            this.objLittleMasterMain = littleMasterMain;

            this.objLittleMasterDevice = objLittleMasterMain.littleMasterDevice;           

            this.config = objLittleMasterDevice.getBatchConfiguration();

                    
                    operatorNameField = config.getOperatorName();

                    batchNameField = config.getBatchName();

                    // The configuration stores times as tick counts, which DateTime(long) accepts
                    // directly; configureBatch writes them back through Ticks, so unedited times
                    // round-trip unchanged.
                    currentDateField = new System.DateTime( config.getCurrentTime());

                    startDateField = new System.DateTime(config.getStartTime());

                    stopDateField = new System.DateTime(config.getStopTime());

                    numberOfReadingsField = config.getTotalNumberOfReadings();

                    int interval = config.getInterval();

                    // The 1000L literal makes the multiplication long, so large second counts
                    // cannot overflow int; for example, 60 seconds becomes 60000.
                    long millis = interval * 1000L;

                    // Callers work with the interval in milliseconds; configureBatch divides by
                    // 1000 with integer truncation, so 1500 is sent as 1 second.
                    this.intervalField = millis;
                   
                    supportedSensors = this.objLittleMasterDevice.getSupportedSensors();

                    // For 'R' sensors both alarm fields become "0", so configureBatch sends 0 for
                    // both limits unless a caller changes the fields first.
                    if (this.objLittleMasterDevice.getSupportedSensors() == 'R')
                    {

                        alarmTempHighField = "0";
                        alarmTempLowField = "0";
                    }
                    else
                    {
                        alarmTempHighField = (config.getAlarmTempHigh()).ToString() + "";
                        alarmTempLowField = (config.getAlarmTempLow()).ToString() + "";
                    }

                    alarmHighDelayField = config.getAlarmHighDelay();

                    alarmLowDelayField = config.getAlarmLowDelay();

                    tempUnit = config.getUnit();

                    bDisplayPermenantOn = config.getDisplayPermenantOn();

                    alarmAckField = config.getAlarmAcknowledge();

                    dateTimeFormat = config.GetDateTimeFormat();
        

        }

        /// <summary>
        /// Must run after the constructor and any field edits; it writes every editable setting
        /// into config in a fixed sequence and then sends the whole object to the device.
        /// </summary>
        public void configureBatch()
        {
           
            string operatorName = operatorNameField;
            // Pads the name with spaces to exactly 10 characters, so "Ann" gets 7 spaces; a name
            // longer than 10 characters throws ArgumentOutOfRangeException and a null name throws
            // NullReferenceException, both before anything reaches the device.
            operatorName += "          ".Substring((operatorName).Length);

            config.setOperatorName(operatorName);

            string batchName = batchNameField;
            // Same 10-character padding and length limit as the operator name.
            batchName += "          ".Substring((batchName).Length);

            config.setBatchName(batchName);

            // intervalField is in milliseconds, the device keeps seconds; setStopTime below counts
            // the readings with it.
            config.setInterval((int)(intervalField / 1000));

            double alarmTempHighValue;
            double alarmTempLowValue;
            // An exception from any time setter is shown to the user and then swallowed; the
            // remaining settings are still applied and the batch is still sent.
            try
            {

                config.setStartTime(startDateField.Ticks);

                config.setStopTime(stopDateField.Ticks);

                config.setCurrentTime(currentDateField.Ticks);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            // Double.Parse uses the current culture; a non-numeric string throws FormatException
            // here, which leaves config partly updated and nothing sent.
            alarmTempHighValue = Double.Parse(alarmTempHighField);

            config.setAlarmTempHigh(alarmTempHighValue);

            alarmTempLowValue = Double.Parse(alarmTempLowField);

            config.setAlarmTempLow(alarmTempLowValue);

            config.setAlarmHighDelay(alarmHighDelayField);

            config.setAlarmLowDelay(alarmLowDelayField);

            config.setUnit(tempUnit);

            config.setDisplayPermenantOn(bDisplayPermenantOn);

            config.setAlarmAcknowledge(alarmAckField);

            config.SetDateTimeFormat(dateTimeFormat);
            // If sending fails, the global offline flag is set, the user is warned, the main form
            // is told, and the stack trace is logged before the exception is rethrown, so the
            // success message below is not shown.
            try
            {
                this.objLittleMasterDevice.setUpBatchConfiguration(config);
            }
            catch (Exception ex)
            {
                Constants.OFFLINE = true;
                MyMessageBox.ShowBox("Error : C0007\nError Communicating With Device....\nSwitching To Offline Mode", "LittleMaster", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                objLittleMasterMain.setOffline(Constants.OFFLINE);
                Logger.Log("clsSetupBatchOnLM@configureBatch Exception : " + ex.StackTrace);
                // A bare throw keeps the original stack trace for the caller, who must handle the
                // failure.
                throw;
            }
            MyMessageBox.ShowBox("Batch is Configured Successfully.", "Configuration Successful", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
        }

        /// <summary>
        /// This and the following underscore-suffixed properties read and write the same public
        /// fields, so changes made through either path are seen by configureBatch.
        /// </summary>
        public string operatorNameField_
        {
            get
            {
                return operatorNameField;
            }
            set
            {
                operatorNameField = value;
            }

        }



        public string batchNameField_
        {

            get
            {
                return batchNameField;
            }
            set
            {
                batchNameField = value;
            }
        }

        public System.DateTime startDateField_
        {
            get
            {
                return startDateField;
            }
            set
            {
                startDateField = value;
            }
        }

        public System.DateTime stopDateField_
        {
            get
            {
                return stopDateField;

            }
            set
            {
                stopDateField = value;
            }
        }


        public System.DateTime currentDateField_
        {
            get
            {
                return currentDateField;
            }
            set
            {
                currentDateField = value;

            }

        }


        public string alarmTempHighField_
        {
            get
            {
                   return alarmTempHighField;
            }
            set
            {
                alarmTempHighField = value;

            }

        }

        public string alarmTempLowField_
        {
            get
            {
                 return alarmTempLowField;
            }
            set
            {
                alarmTempLowField = value;
            }
        }

        public int alarmHighDelayField_
        {
            get
            {
                return alarmHighDelayField;
            }
            set
            {
                alarmHighDelayField = value;
            }
        }

        public int alarmLowDelayField_
        {
            get
            {
                return alarmLowDelayField;
            }
            set
            {
                alarmLowDelayField = value;
            }
        }

        /// <summary>
        /// Maps to alarmAckField despite the differing name.
        /// </summary>
        public int alarmAcknowldegeField_
        {
            get
            {
                return alarmAckField;
            }
            set
            {
                alarmAckField = value;
            }
        }

        public char tempUnit_
        {
            get
            {
                return tempUnit;
            }
            set
            {
                tempUnit = value;
            }

        }

        /// <summary>
        /// The reading count is exposed here, but configureBatch does not write it into config.
        /// </summary>
        public int numberOfReadingsField_
        {
            get
            {
                return numberOfReadingsField;
            }
            set
            {
                numberOfReadingsField = value;
            }
        }

        public long intervalField_
        {
            get
            {
                return intervalField;
            }
            set
            {
                intervalField = value;
            }
        }

        /// <summary>
        /// configureBatch does not send this value back; in the constructor it decided whether the
        /// alarm fields were zeroed.
        /// </summary>
        public char SupportedSensors_
        {
            get
            {
                return supportedSensors;
            }
            set
            {
                supportedSensors = value;
            }
        }

       public bool DisplayPermenantOn
        {
           get
           {
               return bDisplayPermenantOn;
           }
           set
           {
               bDisplayPermenantOn = value;
           }
        }

       /// <summary>
       /// Read from config in the constructor and written back unchanged by configureBatch unless
       /// it is set here first.
       /// </summary>
       public string DateTimeFormat
       {
           get
           {
               return dateTimeFormat;
           }
           set
           {
               dateTimeFormat = value;
           }
       }
    }
}
