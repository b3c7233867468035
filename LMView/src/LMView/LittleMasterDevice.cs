/*
 * Connects to a data-logging device through the inherited objModbus object and keeps what it
 * learns in fields, in the shared BatchConfiguration and in static Constants. The constructor
 * reads the identity record, rejects unknown product codes, low versions and oversized devices,
 * and derives battery and temperature thresholds. It then reads live values and the batch
 * configuration. Batch setup packs a byte record with BinaryWriter, sets the device clock, writes
 * the registers and reads them back. Downloading writes a header at fixed offsets into a
 * LittleMasterFile and then copies file records page by page until the byte budget runs out or an
 * all-0xFF block appears. Most failures are logged and rethrown to the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.IO.Ports;
using System.IO;
using System.Windows.Forms;

namespace LMView
{
    /// <summary>
    /// Construction runs the whole handshake, so an instance exists only when every identity check
    /// and the first reads have succeeded. Otherwise the constructor sets Constants.OFFLINE and
    /// throws.
    /// </summary>
    public class LittleMasterDevice : refObject 
    {
        /// <summary>
        /// Decodes the fixed-width batch and operator name fields in readBatchConfiguration.
        /// </summary>
        ASCIIEncoding ascii = new ASCIIEncoding();
        Encoding unicode = Encoding.Unicode;  //use Encoding.UTF8 if your prefer that

        private progressBar pb;
        /// <summary>
        /// When true, downloadDataFromLittleMaster appends a new batch to a temporary copy of an
        /// existing file instead of writing a fresh one. It is set through IsMultipleDeviceFile.
        /// </summary>
        private bool bIsMultipleDeviceFile = false;

        /// <summary>
        /// Holds the same object as the inherited objBatchConfiguration, so readBatchConfiguration
        /// updates the configuration that other code reads.
        /// </summary>
        private BatchConfiguration config;
        private SerialPort port; // can be either USB or RS232

        /// <summary>
        /// Set from the product code's third character by setSensor. getMaxNumberOfReadings and the
        /// download read it to size the data.
        /// </summary>
        private char supportedSensors; // 'T' or 'R' or 'B' (temperature only or rh only or both)
        private bool isInternalSensor; // true - internal sensor, false - probe sensor
        private string serialNumber;
        private string productCode;
        private string version;
        /// <summary>
        /// The three thresholds arrive from the device in hundredths and are stored here in volts.
        /// </summary>
        private double maxBatteryVoltage;
        private double midBatteryVoltage;
        private double minBatteryVoltage;
        /// <summary>
        /// Filled only by setMemorySize and halved by getMaxNumberOfReadings when both sensors are
        /// logged.
        /// </summary>
        private int maxNumberOfEntries;
        private double currentBatteryVoltage;
        /// <summary>
        /// getCurrentData fills it in the order Celsius temperature, humidity, battery, Fahrenheit
        /// temperature and returns this same array each time, so a later read overwrites what
        /// earlier callers hold.
        /// </summary>
        private double[] lastValues = new double[4];
        private int maxChannels;
        private int memorySize;
        private bool isDeviseWithDisplay; // true - display is available, false - not available

        /// <summary>
        /// Ticks of the device clock taken right after the last successful current-data read.
        /// </summary>
        private long lastReadingTime;
        private bool supportsTemperature = true;
        private bool supportsHumidity = true;
        private double[,] valueRanges;
        private string[] channelTags;
        private int numberOfChannels;   // 1 or 2 depending on "supportedSensors"

        /// <summary>
        /// Row 0 holds Celsius limits and row 1 the same limits in Fahrenheit (50 °C is 122 °F, -20
        /// °C is -4 °F). setupTemperatureRange rewrites both lower bounds from the product code.
        /// </summary>
        private double[,] temperatureRange = { { -40, 50 }, { -40, 122 } };
        private double[] humidityRange = { 0, 100 };
        /// <summary>
        /// readBatchConfiguration reads this to decide whether stored times are shifted to PC time,
        /// and isFirstUse exposes it.
        /// </summary>
        private bool firstUse = true;

        public LittleMasterDevice()
        {
            Logger.Log(">>> LittleMasterDevice");
            config = objBatchConfiguration;
            // Cleared before validation so that a rejected first product-code character leaves it
            // false. setLMType sets it again for each known type.
            Constants.LMDISPO = false;

            try
            {
                // Fills objModbus.deviceId. Every identity field read below comes from that
                // object, so this call has to come first.
                objModbus.GetMEIInfo("60");
                productCode = objModbus.deviceId.ProductCode;
                Logger.Log("ProductCode  ~~~~~~~~~~~~~~~~~~ " + objModbus.deviceId.ProductCode);

                // Each digit check also stores its result (LMDISPO, PC_INTERFACE_USB,
                // supportedSensors and more), so these side effects are in place before
                // getCurrentData and readBatchConfiguration run. A code shorter than four
                // characters throws from Substring and ends in the generic catch.
                if (!validProductCode())
                {
                    MyMessageBox.ShowBox("Invalid Product code. Device doesnot connect.", "Warning",
                                    MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                    Logger.Log("Warning : Unvalid Product code. Device doesnot connect.");

                    // The generic catch matches on this exact message to rethrow without adding
                    // the offline warning, because a specific warning has already been shown.
                    throw new System.Exception("errorDeviceInfo");
                }

                version = objModbus.deviceId.Version;
                Logger.Log("Version      ~~~~~~~~~~~~~~~~~~ " + objModbus.deviceId.Version);

                // The version text after its first character is parsed as a number: a string
                // ending in "1.2" passes, one ending in "0.9" fails. A text that cannot be parsed
                // throws FormatException, which the generic catch treats as a communication error.
                if (!validVersion())
                {
                    MyMessageBox.ShowBox("Device version is lower than software version.\nUpdate Software for communication using this device.", "Warning",
                            MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                    Logger.Log("Warning : Device version is lower than software version. Update Software for communication using this device.");

                    throw new System.Exception("errorDeviceInfo");
                }

                serialNumber = objModbus.deviceId.SerialNumber;
                Logger.Log("SerialNumber ~~~~~~~~~~~~~~~~~~ " + objModbus.deviceId.SerialNumber);
                maxChannels = objModbus.deviceId.MaxChannel;
                // Rejected above two because the channel setup below handles at most temperature
                // plus humidity.
                if (maxChannels > 2)
                {
                    MyMessageBox.ShowBox("Incompatible Device. Device doesnot connect.", "Warning",
                               MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                    Logger.Log("Warning : Incompatible Device. Device doesnot connect.");
                    throw new System.Exception("errorDeviceInfo");
                }
                memorySize = objModbus.deviceId.MemorySize;
                Logger.Log("MemorySize ~~~~~~~~~~~~~~~~~~ " + objModbus.deviceId.MemorySize);
                // Devices reporting more than 65536 for memory size are refused before any
                // thresholds are derived.
                if (memorySize > 65536)
                {
                    MyMessageBox.ShowBox("Incompatible Device. Device doesnot connect.", "Warning",
                               MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                    Logger.Log("Warning : Incompatible Device. Device doesnot connect.");
                    throw new System.Exception("errorDeviceInfo");
                }

                // Raw values are hundredths of a volt. For example, 360 becomes 3.60.
                maxBatteryVoltage = objModbus.deviceId.BatteryVoltageHigh / 100.0;
                midBatteryVoltage = objModbus.deviceId.BatteryVoltageMedium / 100.0;
                minBatteryVoltage = objModbus.deviceId.BatteryVoltageLow / 100.0;

                // Limits arrive in hundredths of a degree Celsius, and the Fahrenheit pair uses F
                // = C × 1.8 + 32. For example, 5000 becomes 50.00 °C and 122 °F.
                Constants.TEMPERATURE_HIGH_RANGE = objModbus.deviceId.TemperatureHigh / 100.0;
                Constants.TEMPERATURE_LOW_RANGE = objModbus.deviceId.TemperatureLow / 100.0;
                Constants.TEMPERATURE_F_LOW_RANGE = Constants.TEMPERATURE_LOW_RANGE * 1.8 + 32;
                Constants.TEMPERATURE_F_HIGH_RANGE = Constants.TEMPERATURE_HIGH_RANGE * 1.8 + 32;

                // The 80 and 90 percent levels scale the maximum alone, while the 50 and 10
                // percent levels interpolate between minimum and maximum. With a minimum of 2.0 V
                // and a maximum of 3.0 V, 50 % is 2.5 V and 10 % is 2.1 V, and 2.1 V becomes
                // LOW_BATTERY_LEVEL, which batteryLow compares against.
                Constants.EIGHTY_PERCENT_BATTERY_LEVEL = maxBatteryVoltage * Constants.EIGHTY_PERCENT;
                Constants.NINTY_PERCENT_BATTERY_LEVEL = maxBatteryVoltage * Constants.NINTY_PERCENT;
                Constants.FIFTY_PERCENT_BATTERY_LEVEL = minBatteryVoltage + ((maxBatteryVoltage - minBatteryVoltage) * 50 / 100);     // 50 %
                Constants.TEN_PERCENT_BATTERY_LEVEL = minBatteryVoltage + ((maxBatteryVoltage - minBatteryVoltage) * 10 / 100);       // 10 %
                Constants.LOW_BATTERY_LEVEL = Constants.TEN_PERCENT_BATTERY_LEVEL;

                // The call also sets currentBatteryVoltage and lastReadingTime through a device
                // clock read, and any failure in it ends construction through the catch blocks
                // below.
                getCurrentData(); // we do this only to get the supported sensors
                numberOfChannels = 2; //always 2 - since we have two channels. If its temperature only (supportedSensors == 'T') then data for 
                //                       the ramh channel is not logged
                if (supportedSensors == 'T')
                {
                    // Temperature-only devices get a single channel, so channelTags and
                    // valueRanges below get one slot.
                    supportsHumidity = false;
                    numberOfChannels = 1;
                }
                if (supportedSensors == 'B')
                {
                    supportsTemperature = true;
                    supportsHumidity = true;
                    numberOfChannels = 2;
                }
                // Tags fill in order, temperature first and then humidity, with channelIdx
                // tracking the next free slot. A 'B' device ends with ["Temperature", "Humidity"].
                channelTags = new string[numberOfChannels];
                valueRanges = new double[numberOfChannels, 2];
                int channelIdx = 0;
                if (supportsTemperature)
                {
                    channelTags[channelIdx] = "Temperature";
                    valueRanges[channelIdx++, 0] = temperatureRange[0, 0];
                }
                if (supportsHumidity)
                {
                    channelTags[channelIdx] = "Humidity";
                }
                if (supportsTemperature)
                {
                    setupTemperatureRange();
                }

                // Cleared only once identity and live data have been read; both catch blocks set
                // it back on failure.
                Constants.OFFLINE = false;

                // This needs LMDISPO from setLMType, because that flag changes how times and
                // reading counts are computed.
                readBatchConfiguration();
				// logErrorFlags catches its own errors, so a failure there cannot stop
				// construction.
				logErrorFlags();
            }
            catch (IOException ex)
            {
                // I/O failures always show the offline warning, except on the application's first
                // run, and then propagate.
                Logger.Log("Error : constructor LittleMasterDevice \r" + ex.ToString());
                Constants.OFFLINE = true;
                if (!Constants.APPS_FIRST_TIME_RUN)
                    MyMessageBox.ShowBox("Error : C0009\nError Communicating With Device....\nSwitching To Offline Mode", "Warning",
                                MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                throw;
            }
            catch (Exception ex)
            {
                Logger.Log("Error : constructor LittleMasterDevice \r" + ex.ToString());
                Constants.OFFLINE = true;
                // Any other exception goes offline too. Device-info rejections skip the second
                // message box; everything else shows it unless this is the first run.
                if(ex.Message == "errorDeviceInfo")
                { 
                 throw;
                }
                if (!Constants.APPS_FIRST_TIME_RUN)
                    MyMessageBox.ShowBox("Error : C0009\nError Communicating With Device....\nSwitching To Offline Mode", "Warning",
                                MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                throw;
            }
            finally
            {
                // Runs on success and failure alike, so only the very first construction attempt
                // suppresses the offline warning.
                Constants.APPS_FIRST_TIME_RUN = false;
            }
        }

       

        /// <summary>
        /// Decodes the first eight bytes of the error-flag registers as four 16-bit values
        /// (temperature, humidity, communication, battery) and writes them to the log. Any
        /// exception is logged and swallowed.
        /// </summary>
        public void logErrorFlags()
        {
            try
            {
                byte[] arr = getErrorFlags();
                Stream s = new MemoryStream(arr);
                s.Seek(0, SeekOrigin.Begin); 
                int tempFailure = readShort(s);
                int rhFailure = readShort(s);
                int commFailure = readShort(s);
                int battFailure = readShort(s);
                Logger.Log("---------- Error Flags ----------");
                Logger.Log("Temperature Failure : " + tempFailure);
                Logger.Log("RH Failure : " + rhFailure);
                Logger.Log("Communication Failure : " + commFailure);
                Logger.Log("Battery Faliure : " + battFailure);
                Logger.Log("---------------------------------");
            }
            catch (Exception ex)
            {
                Logger.Log("Log Error Flags : " + ex.Message);
            }
        }

        /// <summary>
        /// Looks at the product code's fourth character: 'B' gives lower bounds of -40 °C and -40
        /// °F, anything else gives -20 °C and -4 °F. The upper bounds stay 50 °C and 122 °F.
        /// </summary>
        private void setupTemperatureRange()
        {
            char code = getProductCode()[3];
            temperatureRange[0, 0] = (code == 'B') ? -40 : -20;
            temperatureRange[0, 1] = 50;
            temperatureRange[1, 0] = (code == 'B') ? -40 : -4;
            temperatureRange[1, 1] = 122;
        }

        public char getSupportedSensors()
        {
            return supportedSensors;
        }

        public bool SupportsHumidity()
        {
            return supportsHumidity;
        }

        public bool SupportsTemperature()
        {
            return supportsTemperature;
        }

        /// <summary>
        /// Stream.ReadByte returns -1 at end of stream, and the value is passed on unchanged.
        /// </summary>
        private int readByte(Stream stream)
        {
            int val = stream.ReadByte();
            return val;
        }

        /// <summary>
        /// The return value of Read is ignored, so if fewer than two bytes remain the missing bytes
        /// stay zero. BitConverter decodes in the machine's byte order.
        /// </summary>
        private short readShort(Stream stream)
        {
            byte[] arr = new byte[2];
            stream.Read(arr, 0, 2);
            return BitConverter.ToInt16(arr, 0);
        }

        /// <summary>
        /// Same as readShort but four bytes. A short stream leaves the missing bytes zero.
        /// </summary>
        private int readInt(Stream stream)
        {
            byte[] arr = new byte[4];
            stream.Read(arr, 0, 4);
            return BitConverter.ToInt32(arr, 0);
        }

        /// <summary>
        /// Same as readShort but eight bytes.
        /// </summary>
        private long readLong(Stream stream)
        {
            byte[] arr = new byte[8];
            stream.Read(arr, 0, 8);
            return BitConverter.ToInt64(arr, 0);
        }

        public int getMaxNumberOfEntries()
        {
            return maxNumberOfEntries;
        }

        /// <summary>
        /// Halves the entry count when both sensors are logged: 34560 entries give 17280 readings,
        /// and a single sensor keeps all 34560.
        /// </summary>
        public int getMaxNumberOfReadings()
        {
            return supportedSensors == 'B' ? maxNumberOfEntries / 2 : maxNumberOfEntries;
        }

        public double getMaxBatteryVoltage()
        {
            return maxBatteryVoltage;
        }

        public double getMidBatteryVoltage()
        {
            return midBatteryVoltage;
        }

        public double getMinBatteryVoltage()
        {
            return minBatteryVoltage;
        }

        public double getCurrentBatteryVoltage()
        {
            return currentBatteryVoltage;
        }

        /// <summary>
        /// Builds an 8-byte payload of four 16-bit values, temperature pair first and humidity pair
        /// second. The selected pair is replaced by the new values scaled (offset × 100, scale ×
        /// 1000; an offset of 0.25 becomes 25, a scale of 1.002 becomes 1002), and the other pair
        /// is copied raw from scaleOffsetData. Convert.ToInt16 rounds and throws OverflowException
        /// beyond the 16-bit range, for example a scale of 40. Only IOException is logged here.
        /// </summary>
        public void setScaleAndOffset(int selectedParameter, double dScale, double dOffset, double[] scaleOffsetData)
        {
            Logger.Log(">>> Set scale and offset");
            try
            {
                //Create byte array to be passed to device on Write Multiple register
                byte[] arrData = new byte[2 * 4];
                MemoryStream stream = new MemoryStream();
                //Create Binary Stream to add array values
                BinaryWriter binaryStreamValues = new BinaryWriter(stream, System.Text.Encoding.ASCII);

                double deviceVer = double.Parse(version.Substring(1));
                int iOffsetMultiplier = 100, iScaleMultiplier = 1000;
                if (selectedParameter == 0)
                {
                    binaryStreamValues.Write(Convert.ToInt16(dOffset * iOffsetMultiplier));
                    binaryStreamValues.Write(Convert.ToInt16(dScale * iScaleMultiplier));
                    binaryStreamValues.Write(Convert.ToInt16(scaleOffsetData[2]));//Rh
                    binaryStreamValues.Write(Convert.ToInt16(scaleOffsetData[3]));

                    Logger.Log(" Temperature offset : " + (dOffset * iOffsetMultiplier) + ", Temperature scale : " + (dScale * iScaleMultiplier));
                    Logger.Log(" Rh offset : " + scaleOffsetData[2] + ", Rh scale : " + scaleOffsetData[3]);
                }
                else
                {
                    binaryStreamValues.Write(Convert.ToInt16(scaleOffsetData[0]));//Temp
                    binaryStreamValues.Write(Convert.ToInt16(scaleOffsetData[1]));

                    binaryStreamValues.Write(Convert.ToInt16(dOffset * iOffsetMultiplier));
                    binaryStreamValues.Write(Convert.ToInt16(dScale * iScaleMultiplier));
                    Logger.Log(" Temperature offset : " + scaleOffsetData[0] + ", Temperature scale : " + scaleOffsetData[1]);
                    Logger.Log(" Rh offset : " + (dOffset * iOffsetMultiplier) + ", Rh scale : " + (dScale * iScaleMultiplier));
                }

                // The whole payload goes out in one multiple-register write, so the untouched pair
                // is written back as well.
                arrData = stream.ToArray();
                objModbus.WriteMultipleRegisters(Constants.SCALE_AND_OFFSET_REGISTER_ADDRESS, arrData);
            }
            catch (IOException ex)
            {
                Logger.Log("Error on setScaleAndOffset() : " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Reads four registers (eight bytes) starting at register 40 and returns them as raw
        /// doubles, without dividing by any multiplier. Any error is logged and rethrown.
        /// </summary>
        public double[] getScaleAndOffset()
        {
            Logger.Log(">>> Get scale and offset");
            ushort addr = 40;
            ushort noOfRegisters = 4;
            int noOfBytes = noOfRegisters * 2;
            double[] scaleOffsetData = new double[4];

            byte[] arrData = new byte[noOfBytes];

            try
            {

                arrData = objModbus.readMultipleRegisters(addr, noOfRegisters);
                Stream stream = new MemoryStream(arrData);

                scaleOffsetData[0] = Convert.ToDouble(readShort(stream));//Temp scale
                scaleOffsetData[1] = Convert.ToDouble(readShort(stream));//Temp offset
                scaleOffsetData[2] = Convert.ToDouble(readShort(stream));//Rh scale
                scaleOffsetData[3] = Convert.ToDouble(readShort(stream));//Rh offset
            }
            catch (Exception ex)
            {
                Logger.Log("Error on getScaleAndOffset() : " + ex.Message);
                throw;
            }
            return scaleOffsetData;
        }

        /// <summary>
        /// Packs a configuration record and writes it to the device. Names are written as raw bytes
        /// with no length prefix, and readBatchConfiguration takes 10 bytes for each, so each name
        /// must encode to exactly 10 bytes for the later fields to line up. Each time is "00" +
        /// Constants.RTC_FORMAT text + two-digit day of week, and the reader takes 12 characters
        /// back out after the leading "00".
        /// </summary>
        public void setUpBatchConfiguration(string operatorName, string batchName, long currentTime, long startTime, long stopTime,
            int interval, int readingCount, double alarmHiTemp, double alarmLowTemp, double alarmHiRH, double alarmLowRH, char unit, bool bDisplayPermenantOn)
        {
            Logger.Log(">>> Setting batch config :: ");
            Logger.Log("    Operator : " + operatorName);
            Logger.Log("    Batch Name : " + batchName);
            DateTime dtCurrentTime = new DateTime(currentTime);
            Logger.Log("    Current Time : " + dtCurrentTime.ToString());
            DateTime dtStartTime = new DateTime(startTime);
            Logger.Log("    Start Time : " + dtStartTime.ToString());
            DateTime dtStopTime = new DateTime(stopTime);
            Logger.Log("    Stop Time : " + dtStopTime.ToString());
            Logger.Log("    Interval : " + interval);
            Logger.Log("    Reading count : " + readingCount);
            Logger.Log("    Temp. Alarm : " + alarmLowTemp + ", " + alarmHiTemp);
            Logger.Log("    RH. Alarm : " + alarmLowRH + ", " + alarmHiRH);
            Logger.Log("    Unit : " + unit);
            Logger.Log("    Display : " + (bDisplayPermenantOn ? "Permenant On" : "Auto Off Display"));

            int linetobeapppended;
            MemoryStream stream = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(stream, System.Text.Encoding.ASCII);

            bw.Write(System.Text.Encoding.ASCII.GetBytes(batchName));
            bw.Write(System.Text.Encoding.ASCII.GetBytes(operatorName));

            String strTempStart = "00" + (dtStartTime).ToString(Constants.RTC_FORMAT) + ((int)dtStartTime.DayOfWeek).ToString("00"); // starting with a zero
            bw.Write(HexEncoding.GetBytes(strTempStart, out linetobeapppended));

            String strTempStop = "00" + (dtStopTime).ToString(Constants.RTC_FORMAT) + ((int)dtStopTime.DayOfWeek).ToString("00"); // starting with a zero
            bw.Write(HexEncoding.GetBytes(strTempStop, out linetobeapppended));

            bw.Write((short)interval);
            // A 4-byte int, matching the readInt the reader uses for the reading count.
            bw.Write(readingCount);
            // Alarms are sent in hundredths, rounded, as 16-bit values, e.g. 25.5 becomes 2550; anything
            // above 327.67 wraps.
            bw.Write((short)Math.Round(alarmHiTemp * 100));
            bw.Write((short)Math.Round(alarmLowTemp * 100));
            bw.Write((short)Math.Round(alarmHiRH * 100));
            bw.Write((short)Math.Round(alarmLowRH * 100));
            // 'C' is sent as 0 and anything else as 255. The reader maps 0 back to 'C' and every
            // other value to 'F'.
            bw.Write((byte)(unit == 'C' ? 0 : 255));
            bw.Write((byte)(bDisplayPermenantOn ? 255 : 0));
            // the last thing to be done for configuring the device
            byte[] configData = stream.ToArray();

            // The wait box opens before the device writes start, and the finally block closes it
            // on every path.
            MyMessageBox Waiting=MyMessageBox.Show("Clearing device memory..... This may take few minutes. \nPlease wait...", "Clear Memory");
            try
            {
                // The clock is set before the record is written. readBatchConfiguration then
                // refreshes config from what the device actually stored, including its own clock
                // reading.
                setDeviceRTC(dtCurrentTime); // set the device RTC to PC time, since its not user configurable
                string ret = objModbus.WriteMultipleRegisters(Constants.BATCH_CONFIGURATION_REGISTER_ADDRESS, configData);
                readBatchConfiguration();
            }
            catch (Exception ex)
            {
                Waiting.Close();
                Console.Write("Error : setUpBatchConfiguration \r" + ex.Message);
                throw;
            }
            finally
            {
                Waiting.Close();
            }
        }

        /// <summary>
        /// Packs the configuration with the layout readBatchConfiguration decodes: names, start and
        /// stop time, interval, reading count, two temperature alarms, high and low delays as hour
        /// and minute bytes, unit, display, acknowledge delay, date-format code and a trailing 255.
        /// Delays are given in minutes and split, so 90 becomes 1 and 30. TimeSpan.Hours only runs
        /// 0 to 23, so 1500 minutes is stored as 1 h 0 min and read back as 60.
        /// </summary>
        public void setUpBatchConfiguration(BatchConfiguration objBatchConfig)
        {
            Logger.Log(">>> Setting batch config :: ");
            Logger.Log("    Operator : " + objBatchConfig.getOperatorName());
            Logger.Log("    Batch Name : " + objBatchConfig.getBatchName());
            DateTime dtCurrentTime = new DateTime(objBatchConfig.getCurrentTime());
            Logger.Log("    Current Time : " + dtCurrentTime.ToString());
            DateTime dtStartTime = new DateTime(objBatchConfig.getStartTime());
            Logger.Log("    Start Time : " + dtStartTime.ToString());
            DateTime dtStopTime = new DateTime(objBatchConfig.getStopTime());
            Logger.Log("    Stop Time : " + dtStopTime.ToString());
            Logger.Log("    Interval : " + objBatchConfig.getInterval());
            Logger.Log("    Reading count : " + objBatchConfig.getTotalNumberOfReadings());
            Logger.Log("    Alarm Temp Low : " + objBatchConfig.getAlarmTempLow());
            Logger.Log("    Alarm Temp High : , " + objBatchConfig.getAlarmTempHigh());
            Logger.Log("    Alarm Low Delay : " + objBatchConfig.getAlarmLowDelay());
            Logger.Log("    Alarm High Delay : " + objBatchConfig.getAlarmHighDelay());
            Logger.Log("    Alarm Ack : " + objBatchConfig.getAlarmAcknowledge());
            Logger.Log("    Unit : " + objBatchConfig.getUnit());
            Logger.Log("    Display : " + (objBatchConfig.getDisplayPermenantOn() ? "Permenant On" : "Auto Off Display"));

            int linetobeapppended;
            MemoryStream stream = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(stream, System.Text.Encoding.ASCII);

            bw.Write(System.Text.Encoding.ASCII.GetBytes(objBatchConfig.getBatchName()));
            bw.Write(System.Text.Encoding.ASCII.GetBytes(objBatchConfig.getOperatorName()));

            String strTempStart = "00" + (dtStartTime).ToString(Constants.RTC_FORMAT) + ((int)dtStartTime.DayOfWeek).ToString("00"); // starting with a zero
            bw.Write(HexEncoding.GetBytes(strTempStart, out linetobeapppended));

            String strTempStop = "00" + (dtStopTime).ToString(Constants.RTC_FORMAT) + ((int)dtStopTime.DayOfWeek).ToString("00"); // starting with a zero
            bw.Write(HexEncoding.GetBytes(strTempStop, out linetobeapppended));

            bw.Write((short)objBatchConfig.getInterval());
            bw.Write(objBatchConfig.getNumberOfReadings());
            // Alarms in hundredths, so 25.5 is sent as 2550, matching the division by 100 on read.
            bw.Write((short)Math.Round(objBatchConfig.getAlarmTempHigh() * 100));
            bw.Write((short)Math.Round(objBatchConfig.getAlarmTempLow() * 100));


            long AlarmHighDelay = objBatchConfig.getAlarmHighDelay();

            bw.Write((byte)TimeSpan.FromMinutes(AlarmHighDelay).Hours);            
            bw.Write((byte)TimeSpan.FromMinutes(AlarmHighDelay).Minutes);

            long AlarmLowDelay = objBatchConfig.getAlarmLowDelay();

            bw.Write((byte)TimeSpan.FromMinutes(AlarmLowDelay).Hours);
            bw.Write((byte)TimeSpan.FromMinutes(AlarmLowDelay).Minutes);
            
            bw.Write((byte)(objBatchConfig.getUnit() == 'C' ? 0 : 255));
            bw.Write((byte)(objBatchConfig.getDisplayPermenantOn() ? 255 : 0));

            long AlarmAcknowledge = objBatchConfig.getAlarmAcknowledge();
            
            //Alarm Acknowledge
            bw.Write((byte)TimeSpan.FromMinutes(AlarmAcknowledge).Hours);
            bw.Write((byte)TimeSpan.FromMinutes(AlarmAcknowledge).Minutes);
            
            

            //Posting Date Format (85 = dd-MM-yyyy, 170 = MM-dd-yyyy)
            bw.Write((byte)(objBatchConfig.GetDateTimeFormat() == "dd-MM-yyyy HH:mm:ss"? 85 :170));

            // The reader stops after the date-format byte and does not decode this last byte.
            bw.Write((byte)255);

            // the last thing to be done for configuring the device
                byte[] configData = stream.ToArray();

                // Opens before the clock and register writes and is closed by the finally block
                // whether they succeed or throw.
                MyMessageBox Waiting = MyMessageBox.Show("Clearing device memory..... This may take few minutes. \nPlease wait...", "Clear Memory");
                try
                {
                    // The clock goes first so that the read-back in readBatchConfiguration
                    // compares the stored times against the new clock.
                    setDeviceRTC(dtCurrentTime); // set the device RTC to PC time, since its not user configurable
                    string ret = objModbus.WriteMultipleRegisters(Constants.BATCH_CONFIGURATION_REGISTER_ADDRESS, configData);
                    readBatchConfiguration();
                }
                catch (Exception ex)
                {
                    Waiting.Close();
                    Logger.Log("LittleMasterDevice @ setUpBatchConfiguration Exception : " + ex.ToString());
                    throw;
                }
                finally
                {
                    Waiting.Close();
                }
                
        }

        /// <summary>
        /// Encodes the given time with the same "00" + RTC_FORMAT + day-of-week layout as the batch
        /// times and writes it to the clock registers. On failure the message goes to the console
        /// rather than the log, and the exception is rethrown.
        /// </summary>
        private void setDeviceRTC(DateTime dtDateTime)
        {
            Logger.Log(">>> Set Device RTC");
            string strTempCurrent = "00" + (dtDateTime).ToString(Constants.RTC_FORMAT) + ((int)dtDateTime.DayOfWeek).ToString("00"); // starting with a zero
            int linetobeapppended;
            byte[] RTCData = HexEncoding.GetBytes(strTempCurrent, out linetobeapppended);

            try
            {
                string ret = objModbus.WriteMultipleRegisters(Constants.DEVICE_RTC_REGISTER_ADDRESS, RTCData);
                Logger.Log("Set Device RTC : " + dtDateTime.ToString(Constants.DATE_AND_TIME_FORMAT));
            }
            catch (Exception ex)
            {
                Console.Write("Error : setUpBatchConfiguration \r" + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Reads the clock registers, turns them into a hex-digit string, drops the first two
        /// characters and parses the next 12 with Constants.RTC_FORMAT. The day-of-week digits are
        /// ignored. MinValue is never returned, because a failed read or parse is logged and
        /// rethrown.
        /// </summary>
        public DateTime getDeviceRTC()
        {
            Logger.Log(">>> Reading RTC");
            byte[] RTCData = null;
            DateTime dtDeviceRTC = System.DateTime.MinValue;
            try
            {
                RTCData = objModbus.readMultipleRegisters(Constants.DEVICE_RTC_REGISTER_ADDRESS, Constants.DEVICE_RTC_REGISTER_COUNT);
                string strData = HexEncoding.ToString(RTCData);
                strData = strData.Substring(2, 12);
                dtDeviceRTC = DateTime.ParseExact(strData, Constants.RTC_FORMAT, null);
                Logger.Log("Device RTC : " + dtDeviceRTC.ToString(Constants.DATE_AND_TIME_FORMAT) + " at PC RTC : " + DateTime.Now.ToString(Constants.DATE_AND_TIME_FORMAT));
            }
            catch (Exception ex)
            {
                Logger.Log("Error : " + ex.Message);
                throw;
            }
            return dtDeviceRTC;
        }

        /// <summary>
        /// Reads the configuration registers and decodes them by fixed offsets: bytes 0–9 batch
        /// name, 10–19 operator, 20–27 start time, 28–35 stop time, then from byte 36 interval (2),
        /// reading count (4), high and low alarm (2 each), four delay bytes, unit, display,
        /// acknowledge hour and minute, and the date-format code. All parsing happens before the
        /// first setter, so a malformed time leaves config unchanged.
        /// </summary>
        public void readBatchConfiguration()
        {
            Logger.Log(">>> Reading batch config");
            byte[] arr = null;
            try
            {
                // Both catch blocks only log and rethrow, so a failed register read never reaches
                // the decoding below.
                arr = objModbus.readMultipleRegisters(Constants.BATCH_CONFIGURATION_REGISTER_ADDRESS, Constants.BATCH_CONFIGURATION_REGISTER_COUNT);
            }
            catch (IOException ex)
            {
                Logger.Log("Error : " + ex.Message);
                throw;
            }
            catch (Exception ex)
            {
                Logger.Log("Error : " + ex.Message);
                throw;
            }
            try
            {
                string batchname = ascii.GetString(arr, 0, 10);
                string operatorname = ascii.GetString(arr, 10, 10);

                byte[] temp = new byte[8];
                Buffer.BlockCopy(arr, 20, temp, 0, 8);
                // The stored time is 8 bytes whose hex text starts with "00"; characters 2 to 13
                // hold the RTC_FORMAT digits.
                string strTempStart = HexEncoding.ToString(temp);
                strTempStart = strTempStart.Substring(2, 12);

                temp = new byte[8];
                Buffer.BlockCopy(arr, 28, temp, 0, 8);
                string strTempStop = HexEncoding.ToString(temp);
                strTempStop = strTempStop.Substring(2, 12);


                // The stream skips past the names and the two time fields, so the reads below
                // start at the interval.
                Stream stream = new MemoryStream(arr);
                stream.Seek(36, SeekOrigin.Begin);


                DateTime dtStartTime = DateTime.ParseExact(strTempStart, Constants.RTC_FORMAT, null);
                DateTime dtStopTime = DateTime.ParseExact(strTempStop, Constants.RTC_FORMAT, null);
                DateTime dtCurrentTime = getDeviceRTC(); // we should compare start time with current time and if its later than start time
                // then we should be trying to get the reading count as of now. So Device RTC is important here

                long ticksCurrentTime = dtCurrentTime.Ticks;
                long ticksStartTime = dtStartTime.Ticks;
                long ticksStopTime = dtStopTime.Ticks;



                int interval = readShort(stream);
                int readingCount = readInt(stream); // this is number of readings remaining as of now
                // Stored in hundredths: 2550 reads as 25.5.
                double alarmHiTemp = readShort(stream) / 100.0;
                double alarmLowTemp = readShort(stream) / 100.0;

                int alarmHighDelayHr = readByte(stream);
                int alarmHighDelayMin = readByte(stream);
                int alarmLowDelayHr = readByte(stream);
                int alarmLowDelayMin = readByte(stream);

                // Only 0 means Celsius; any other byte value reads as Fahrenheit.
                char unit = readByte(stream) == 0 ? 'C' : 'F';
                bool bDisplayPermenantOn = (readByte(stream) == 0 ? false : true);
                int ackHour = readByte(stream);
                int ackMin = readByte(stream);

                int byDateTimeFormat = readByte(stream);

                // Only for device types where setLMType set LMDISPO. The stored reading count is
                // replaced by one derived from the start and stop times.
                if (Constants.LMDISPO)
                {
                    // The tick span below is divided by this value.
                    long intervalOneSec = interval * 1000;


                    //stop datetime may have been calculated using data till PC time - In this case
                    //the device can never reach the stop time. The system needs to be corrected
                    //to store a later Device RTC.

                    //Reset device RTC for the first time only
                    if (firstUse == true)
                    {
                        //Use get elapsed time, in whole minutes as the readings are stamped
                        long SyncTime = DateTime.Now.Ticks - ticksCurrentTime;
                        // For example, a gap of 5 minutes 40 seconds is cut to 5 minutes before
                        // start and stop are shifted.
                        SyncTime -= SyncTime % TimeSpan.TicksPerMinute;

                        // The current time jumps fully to PC time, while start and stop move only
                        // by the whole-minute gap.
                        ticksCurrentTime = DateTime.Now.Ticks;


                        //Syncronize all times
                        ticksStartTime = ticksStartTime + SyncTime;
                        ticksStopTime = ticksStopTime + SyncTime;
                       
                    }  
                    
                    //Calculate Reading Count and Remaining Reading Count
                    readingCount = ((int)((ticksStopTime - ticksStartTime) / intervalOneSec)) + 1;
                    // The count is the tick span divided by interval × 1000, plus one so that both
                    // ends count. A stop at or before the start forces zero.
                    if (ticksStopTime <= ticksStartTime)
                    {
                        readingCount = 0;
                    }

                    
                }


                // Trailing spaces are trimmed from the operator name only; the batch name keeps
                // its padding, which the download relies on to write a 10-byte field.
                config.setOperatorName(operatorname.TrimEnd(new char[] { ' ' }));
                config.setBatchName(batchname);
                config.setInterval(interval);
                config.setCurrentTime(ticksCurrentTime);
                config.setStartTime(ticksStartTime);
                config.setStopTime(ticksStopTime);
                config.setNumberOfReadingsRemaining(readingCount);
                config.setAlarmTempHigh(alarmHiTemp);
                config.setAlarmTempLow(alarmLowTemp);
                // Hour and minute bytes are rebuilt into minutes: 1 and 30 become 90.
                config.setAlarmHighDelay(alarmHighDelayHr * 60 + alarmHighDelayMin);
                config.setAlarmLowDelay(alarmLowDelayHr * 60 + alarmLowDelayMin);
                config.setUnit(unit);
                config.setDisplayPermenantOn(bDisplayPermenantOn);
                config.setAlarmAcknowledge(ackHour * 60 + ackMin);

                // Any code other than 85 or 170 falls back to the day-first format, the same as
                // 85.
                switch (byDateTimeFormat)
                {
                    case 85:   //Europian Format
                        config.SetDateTimeFormat("dd-MM-yyyy HH:mm:ss");
                        break;
                    case 170:  //US Format
                        config.SetDateTimeFormat("MM-dd-yyyy HH:mm:ss");
                        break;
                    default:
                        config.SetDateTimeFormat("dd-MM-yyyy HH:mm:ss");
                        break;
                }

            

                Logger.Log(">>> Retrived batch config :: ");
                Logger.Log("    Operator : " + operatorname);
                Logger.Log("    Batch Name : " + batchname);
                DateTime dt = new DateTime(ticksCurrentTime);
                Logger.Log("    Current Time : " + dt.ToString());
                Debug.Print("##########    Current Time : " + dt.ToString() + "    PC Time : " + DateTime.Now.ToString() );
                dt = new DateTime(ticksStartTime);
                Logger.Log("    Start Time : " + dt.ToString());
                Debug.Print("##########    Start Time : " + dt.ToString());
                dt = new DateTime(ticksStopTime);
                Logger.Log("    Stop Time : " + dt.ToString());
                Debug.Print("##########    Stop Time : " + dt.ToString());
                Logger.Log("    Interval : " + interval);
                Logger.Log("    Remaining reading count : " + readingCount);
                Debug.Print("##########    Remaining reading count : " + readingCount );
                Logger.Log("    Temp. Alarm : " + alarmLowTemp + ", " + alarmHiTemp);
                Logger.Log("    Alarm High Delay : " + alarmHighDelayHr + ", " + alarmHighDelayMin);
                Logger.Log("    Alarm Low Delay : " + alarmLowDelayHr + ", " + alarmLowDelayMin);
                Logger.Log("    Unit : " + config.getUnit());
                Logger.Log("    Display Permenant On : " + config.getDisplayPermenantOn());
                Logger.Log("    Alarm Ack : " + ackHour + ", " + ackMin);
                // The raw code is logged as two hex digits: 85 as 55 and 170 as AA.
                Logger.Log("    Date Format : " + byDateTimeFormat.ToString("X2"));
            }
            catch (Exception ex)
            {
                Logger.Log("Error : Reading batch config : " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Reads the current-data registers and then the device clock; either failure is logged and
        /// rethrown. The four 16-bit values are hundredths, so 2345 becomes 23.45. A decoding
        /// failure also shows an error box before rethrowing.
        /// </summary>
        public double[] getCurrentData()
        {
            Logger.Log(">>> Getting current data ");
            byte[] arr = null;
            try
            {
                arr = objModbus.readMultipleRegisters(Constants.CURRENT_DATA_REGISTER_ADDRESS, Constants.CURRENT_DATA_REGISTER_COUNT);
                lastReadingTime = getDeviceRTC().Ticks;
            }
            catch (Exception ex)
            {
                Logger.Log("Error : " + ex.ToString());
                throw;
            }
            
            Stream stream = new MemoryStream(arr);
            try
            {
                int p = readShort(stream);
                int rh = readShort(stream);
                int battery = readShort(stream);
                int tempf = readShort(stream);
                lastValues[0] = p / 100.0;
                lastValues[1] = rh / 100.0;
                lastValues[2] = battery / 100.0;
                lastValues[3] = tempf / 100.0;

            }
            catch (Exception)
            {
                Logger.Log("Current data is not valid.");
                MyMessageBox.ShowBox("Invalid Current data.", "Error",
                    MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Error);
                throw;
            }
            // batteryLow uses this value, so its answer is only as fresh as the last call here.
            currentBatteryVoltage = lastValues[2];
            Logger.Log(">>> Current data :: ");
            Logger.Log("    Temp (C) : " + lastValues[0]);
            Logger.Log("    Humidity : " + lastValues[1]);
            Logger.Log("    Battery  : " + lastValues[2]);
            Logger.Log("    Temp (F) : " + lastValues[3]);
            return lastValues;
        }

        /// <summary>
        /// Writes one batch to saveFileName, or appends it after the existing content when
        /// IsMultipleDeviceFile is set. It uses the fields read by readBatchConfiguration, so that
        /// has to have run first. The steps are: fix the stop time, size the data, write the header
        /// at offsets relative to the old file length, copy the data records, then add the end
        /// marker and an MD5. On failure the partial output is removed and the exception rethrown.
        /// </summary>
        public void downloadDataFromLittleMaster(string saveFileName)
        {
            Logger.Log(">>> Downloading from littlemaster");
            string operatorName = config.getOperatorName();
            string batchName = config.getBatchName();
            long startTime = config.getStartTime();
            long stopTime = config.getStopTime();
            int interval = config.getInterval();
            char unit = config.getUnit();// returned from the device -- is a character 'C' or 'F'
            string dateTimeFormat = config.GetDateTimeFormat();
            DateTime currentDT; // current time of DAQ. -- might be more or less than "stopTime"
            // ISO-8859-1 maps each character to exactly one byte, so a name's byte count equals
            // its length.
            Encoding enc = Encoding.GetEncoding("ISO-8859-1");
            byte[] operatorNameAsBytes = null;
            byte[] batchNameAsBytes = null;

            try
            {
                // The configuration keeps the operator name trimmed; its 10-byte field is space-padded.
                operatorNameAsBytes = enc.GetBytes(operatorName.PadRight(10));
                // The batch name still carries the padding read from the device and is written as
                // is.
                batchNameAsBytes = enc.GetBytes(batchName);
            }
            catch (Exception ex)
            {
                Logger.Log("Error : " + ex.ToString());
            }

            int noOfRegistersInDevice = 0;
            try
            {
                // LMDISPO devices use the PC-synchronised current time stored by
                // readBatchConfiguration; other devices ask the clock again.
                if (Constants.LMDISPO)
                    currentDT = new DateTime(config.getCurrentTime());
                else
                    currentDT = getDeviceRTC();

                // While a batch is still running, the stop time is cut to now and saved into
                // config, so the header's stop time is the download time.
                if (config.getStartTime() < currentDT.Ticks && config.getStopTime() > currentDT.Ticks)
                {
                    stopTime = currentDT.Ticks;
                    config.setStopTime(stopTime);
                }

                if (supportedSensors == 'T' || supportedSensors == 'R')
                    noOfRegistersInDevice = getMaxNumberOfReadings();
                // Both cases come to the same count: 'B' gives 17280 × 2 = 34560 and 'T' gives
                // 34560.
                if (supportedSensors == 'B')
                    noOfRegistersInDevice = (getMaxNumberOfReadings()*2);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                throw;
            }

            // The byte budget the loop counts down and the progress bar measures against. For
            // example, 34560 gives 138240.
            int noOfBytes = noOfRegistersInDevice * 4;
            Logger.Log("###### Readings Count in LMDevice-->>" + noOfRegistersInDevice);
            LittleMasterFile file = null;

            try
            {
                Logger.Log("File path : " + saveFileName); 
                
                
                
                // Work happens on a temporary copy in the same folder; DeleteTempFile copies it
                // back only after a successful download.
                if (bIsMultipleDeviceFile)
                {
                    string tempFileName = CreateTempFile(saveFileName);

                    file = new LittleMasterFile(tempFileName, "rw");
                }
                else
                {

                    file = new LittleMasterFile(saveFileName, "rw");
                }


                long size = 0;

                // The previous file length becomes the base for every header offset below, which
                // places the new batch after the existing data.
                if (bIsMultipleDeviceFile)
                {
                    size = file.getLength();
                }



                Logger.Log( "Writing file headers Start Time :" + DateTime.Now.ToString("HH:mm:ss"));
                

                short deviceCount = 0;
                // The device count sits at absolute offset 16, not relative to size. It is read
                // only in append mode from a file longer than 32 bytes, so a new file starts at 0
                // and gets 1.
                file.seek(16); //get device count
                if (bIsMultipleDeviceFile)
                {
                    if (file.getLength() > 32)
                        deviceCount = file.readShort(); 
                }

                file.seek(16); //update device count
                file.writeShort(deviceCount += 1);


                //*Note: while writing data to the new file, the position of the pointer needs to be moved to append a new batch to the existing one.
                //       while doing so, the new device configuration data should be added to the end of the last batch. 
                // If 'size' is zero the file holds a single batch only (first use).
                file.seek(18 + size);
                // The data offset, paired with the seek to 1024 + size before the data is written.
                file.writeShort(1024); // FIRST we set the OFFSET = 1024.

               
                // Bytes per record: one channel gives 2 and two channels give 4.
                file.seek(20 + size);
                file.writeShort((short)(numberOfChannels * 2)); // Only (short16) numbers are stored in the main body of the file.  So length needs to be changed to 16-bit accordingly.

                file.seek(22 + size);
                file.writeShort(2);
                file.writeChar('\uFFFE');
                // The version text is written from offset 26, and the sensor character that
                // follows is placed at offset 31.
                file.seek(26 + size);
                string LMDversion = "LMD1.0.1";
                byte[] LMDversionData = enc.GetBytes(LMDversion);
                file.write(LMDversionData);
                file.seek(31 + size);
                file.writeChar(supportedSensors);
                file.seek(34 + size);
                file.write(operatorNameAsBytes);
                file.seek(44 + size);
                file.write(batchNameAsBytes);


                // Times become milliseconds: ticks minus a fixed tick constant, divided by 10000
                // because a tick is 100 ns. LMDISPO devices first convert each time from UTC into
                // the configured time zone; other devices store the values as read.
                if (Constants.LMDISPO)
                {
                     file.seek(54 + size);
                     file.writeLong((TimeZoneInfo.ConvertTimeFromUtc(currentDT, TimeZoneInfo.FindSystemTimeZoneById(Constants.objTimeZoneInfo.Id)).Ticks - 621356166000000000) / 10000);
                    file.seek(62 + size);
					file.writeLong((TimeZoneInfo.ConvertTimeFromUtc(new DateTime(config.getStartTime()), TimeZoneInfo.FindSystemTimeZoneById(Constants.objTimeZoneInfo.Id)).Ticks - 621356166000000000) / 10000);
                    file.seek(70 + size);
					file.writeLong((TimeZoneInfo.ConvertTimeFromUtc(new DateTime(config.getStopTime()), TimeZoneInfo.FindSystemTimeZoneById(Constants.objTimeZoneInfo.Id)).Ticks - 621356166000000000) / 10000);
                }
                else
                {
                    file.seek(54 + size);
                    file.writeLong((currentDT.Ticks - 621356166000000000) / 10000);
                    file.seek(62 + size);
                    file.writeLong((config.getStartTime() - 621356166000000000) / 10000);
                    file.seek(70 + size);
                    file.writeLong((config.getStopTime() - 621356166000000000) / 10000);
                }


                // Interval and total readings are stored as shorts, alarm limits as 8-byte
                // doubles, and delays in minutes as shorts.
                file.seek(78 + size);
                file.writeShort((short)config.getInterval());
                file.seek(86 + size);
                file.writeShort((short)config.getTotalNumberOfReadings());
                file.seek(114 + size);
                file.writeDouble(config.getAlarmTempHigh());
                file.seek(122 + size);
                file.writeDouble(config.getAlarmTempLow());
                file.seek(130 + size);
                file.writeShort((short)config.getAlarmHighDelay());

                file.seek(138 + size);
                file.writeShort((short)config.getAlarmLowDelay());

                file.seek(146 + size);
                // Unit code: 0 for Celsius and 15 for anything else.
                file.writeShort((short)(unit == 'C' ? 0 : 15));

                //Posting Date Format
                file.seek(152 + size);
                // Same 85/170 codes the device configuration uses, followed by a 255 byte.
                byte byDateTimeFormat = dateTimeFormat == "dd-MM-yyyy HH:mm:ss" ? (byte)85 : (byte)170;
                file.write(new byte[] { byDateTimeFormat, 255 });

                //Ref_ID
                file.seek(158 + size);
                // The identity strings (product code at 158, serial at 164, firmware at 172 and
                // time-zone display name at 178) are written raw, with no length prefix or
                // padding.
                string strProductCode = getProductCode();               
                byte[] RefAsBytes = enc.GetBytes(strProductCode);
                file.write(RefAsBytes);
                file.seek(158 + size);
                
                //Ref_Serial_Number 
               file.seek(164 + size);
               string strSerialNumber = getSerialNumber();
               byte[] strRefSerialNumber = enc.GetBytes(strSerialNumber);
               file.write(strRefSerialNumber);
               
               
               //Ref_Firmware
               file.seek(172 + size);
               string strVersion = getVersion();
               byte[] strRefVersion = enc.GetBytes(strVersion);
               file.write(strRefVersion);
               
               //Ref_TimeZone_Name
               file.seek(178 + size);
               string strTimeZoneInfo = Constants.objTimeZoneInfo.DisplayName;
               byte[] strRefTimeZoneInfo = enc.GetBytes(strTimeZoneInfo);
               file.write(strRefTimeZoneInfo);
               
               Logger.Log( "End of Writing file headers Start Time :" + DateTime.Now.ToString("HH:mm:ss"));


               // The data area begins at the offset recorded at 18 + size.
               file.seek(1024 + size);


                int noOfRegistersRemaining = noOfBytes;// will be zero after downloading
                int noOfRegistersResult = 0;
                // Each record result is copied from its fourth byte on, skipping the bytes the
                // comment lists.
                int offSetToRealData = 3;//hhz0,SIZE,data
                int pageIndex = -1;

                pb = new progressBar("Download");
                pb.StartPosition = FormStartPosition.CenterScreen;
                pb.Show(refObject.lmView);
                pb.progressLabel.Text = "     Download in progress...Please wait...     ";
                pb.Refresh();
                Logger.Log("Start : " + DateTime.Now.ToString("HH:mm:ss") + ":" + DateTime.Now.Millisecond.ToString());

                com.dalrodor.modbus.util.GeneralUtility.TraceService("DownloadData.log", "File download start------------ " + DateTime.Now.ToString());

                // The first page starts reading at 256; every later page starts at 0. Requests are
                // at most 22 registers and never go past offset 10000 of a page.
                int llpageOffset = 256;
                int requestAmount = 22;
                int reqamt = 22;
                while (noOfRegistersRemaining > 0)
                {
                    
                    // Each pass of the outer loop moves to the next page; pageIndex starts at -1
                    // so that the first page is 0.
                    pageIndex++;
                    if (pageIndex > 0)
                        llpageOffset = 0;
                    
                    while (llpageOffset < 10000 && noOfRegistersRemaining > 0)
                    {
                        try
                        {
                            Logger.Log( "noOfRegistersRemaining = " + noOfRegistersRemaining);
                            int potentialPageOffset = 10000 - llpageOffset;
                            
                            if (llpageOffset > 0)
                            {
                                // Near the end of a page the request shrinks to fit: at offset
                                // 9990 only 10 are requested.
                                requestAmount =potentialPageOffset < reqamt ? potentialPageOffset : reqamt;
                            }
                            // Also clamped to what remains in the budget.
                            if (noOfRegistersRemaining < requestAmount)
                                requestAmount = noOfRegistersRemaining;

                                byte[] result = objModbus.readFileRecord((ushort)pageIndex, (ushort)llpageOffset, (ushort)requestAmount);
                                // Two bytes per register, so a 22-register request yields 44 data
                                // bytes.
                                byte[] arr = new byte[(requestAmount * 2)];
                                Buffer.BlockCopy(result, offSetToRealData, arr, 0, (requestAmount * 2));
                                String strlpageOffset = com.dalrodor.util.ByteUtility.ByteArrayToString(arr);
                                com.dalrodor.modbus.util.GeneralUtility.TraceService("DownloadData.log", strlpageOffset);
                               // A block of nothing but 0xFF marks the end of the logged data. Its
                               // leading bytes go through ProcessForNullData, and the budget is
                               // zeroed so that both loops exit.
                               if (IsDataCompleted(arr))
                                {
                                    byte[] dataArray =ProcessForNullData(arr);
                                    noOfRegistersRemaining = 0;
                                    file.write(dataArray);
                                }
                                else
                                {
                                    file.write(arr);
                                }
                           

                            // After an end-of-data block this takes the budget below zero, which
                            // also ends the loops.
                            noOfRegistersRemaining -= requestAmount;
                            llpageOffset += requestAmount;


                            // Sets the first request on the next page so the two pieces add up to
                            // 22. Offset 9990 gives 10 here and 12 next, because at offset 0 the
                            // request is not recomputed.
                            if (potentialPageOffset < 22)
                                requestAmount = 22 - potentialPageOffset;

                            // Integer percentage of the budget used: 69120 of 138240 shows 50 %.
                            noOfRegistersResult = noOfBytes - noOfRegistersRemaining;

                            pb.downloadProgressBar.Position = (noOfRegistersResult * 100) / noOfBytes;

                            ((Control)pb.downloadProgressBar).Text = ((noOfRegistersResult * 100) / noOfBytes).ToString() + " %";
                            pb.Refresh();

                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                }

               
                // The end marker follows the data directly; writeMD5 is called after it and before
                // the file is closed.
                file.write(FileEndMarker());

                file.writeMD5();
                file.close();

                pb.Close();
                Logger.Log( "End : " + DateTime.Now.ToString("HH:mm:ss") + ":" + DateTime.Now.Millisecond.ToString());
            }
            catch (Exception ex)
            {
                // Cleanup after a failure: the progress window and file are closed, then the
                // temporary copy is discarded without copying back, or the single output file is
                // deleted. A cleanup error only logs the first exception's message, and that first
                // exception is rethrown.
                pb.Close();
                Logger.Log("Error while downloading the file....");
                try
                {
                    file.close();
                    if (bIsMultipleDeviceFile)
                        DeleteTempFile(saveFileName, false);
                    else
                    {
                        File.Delete(saveFileName);
                        Logger.Log("Error while downloading the file....File " + saveFileName + " deleted.");
                    }
                }
                catch(Exception)
                {
                    Logger.Log("Error : " + ex.Message);
                }
                throw;
            }
            finally
            {
                // Runs after the catch as well, so the file may be closed a second time; errors
                // from that are only logged.
                try
                {
                    file.close();
                }
                catch (Exception)
                {
                    Logger.Log("Error Closing Downloaded File.");
                }
            }
            // Reached only on success, because the catch rethrows. The completed temporary copy
            // replaces the target file.
            if(bIsMultipleDeviceFile)
                DeleteTempFile(saveFileName, true);
        }

        /// <summary>
        /// True when every byte is 0xFF. Enumerable.All also returns true for an empty array.
        /// </summary>
        private bool IsDataCompleted(byte[] byteArr)
        {
            bool flagcheck = byteArr.All(x => x == 0xFF);
            return flagcheck;
        }

        /// <summary>
        /// Outoput file ending special word
        /// </summary>
        /// <returns>word bytearray</returns>
        private byte[] FileEndMarker()
        {
            // Repeats the first two bytes of BitConverter's form of Constants.FileEndMarkerValue
            // Constants.FileEndMarkerCount times; a count of 3 gives 6 bytes.
            byte[] bytes= new byte[2];
            bytes = BitConverter.GetBytes(Constants.FileEndMarkerValue);
            byte[] data = new byte[2 * Constants.FileEndMarkerCount];
            for (int i = 0; i < data.Length; i += 2)
            {
                data[i] = bytes[0];
                data[i + 1] = bytes[1];
            }
            
            return data;

        }

        /// <summary>
        /// Cuts the file record before its null data (0xFF)
        /// </summary>
        /// <param name="dataArr"></param>
        /// <returns>record bytes before the null data</returns>
        private byte[] ProcessForNullData(byte[] dataArr)
        {
            // Walks the block in 4-byte steps looking for the point where the 0xFF fill starts,
            // and returns the bytes before it. If endLength stays 0, the result is empty.
            int endLength = 0;
                       
            for (int i = 0; i < (dataArr.Length); i += 4)
            {
                byte[] div = new byte[dataArr.Length];
                Array.Copy(dataArr, i, div, 0, dataArr.Length);

                bool result = div.All(x => x == 0xFF);
                if (result == true)
                {
                    endLength = i;
                    break;
                }
            }

            byte[] ns1 = new byte[endLength];
            Array.Copy(dataArr, 0, ns1, 0, endLength);

            return ns1;
        }

        /// <summary>
        /// Copies the whole file through one buffer into the folder's temporary name with the same
        /// extension. For example, C:\data\run.lmd becomes C:\data\ + TEMP_FILENAME + .lmd.
        /// File.Create overwrites an older temporary file.
        /// </summary>
        private string CreateTempFile(string sRefFileName)
        {
            //open existing file
            FileStream fsSource = new FileStream(sRefFileName, FileMode.Open);

            string sDestFileName = Path.GetDirectoryName(sRefFileName) + Path.DirectorySeparatorChar + Constants.TEMP_FILENAME + Path.GetExtension(sRefFileName);

            //create a new destination file
            using (FileStream fsDest = File.Create(sDestFileName, (int)fsSource.Length))
            {
                //take only filesize not more than the bytes
                byte[] bBuffer = new byte[fsSource.Length];

                //read all source file in buffer
                fsSource.Read(bBuffer, 0, bBuffer.Length);

                //write buffer in destination file until now no data was 
                //written from source file into destination file
                fsDest.Write(bBuffer, 0, bBuffer.Length);

                //Clean up
                fsSource.Close();
                fsDest.Close();
            }

            return sDestFileName;
        }

        private void DeleteTempFile(string sRefFileName, bool bIsDownloadSuccessfull)
        {
            // Rebuilds the path exactly as CreateTempFile does; both must stay in step or the copy
            // is not found.
            string sSourceFileName = Path.GetDirectoryName(sRefFileName) + Path.DirectorySeparatorChar + Constants.TEMP_FILENAME + Path.GetExtension(sRefFileName);
            
            // Only a successful download copies the temporary file over the target; the temporary
            // file is deleted in either case.
            if (bIsDownloadSuccessfull)
            {
                //Open an existing file
                FileStream fsSource = new FileStream(sSourceFileName, FileMode.Open);

                //Create a new destination file
                using (FileStream fsDest = File.Create(sRefFileName, (int)fsSource.Length))
                {
                    //take only filesize not more than the bytes
                    byte[] bBuffer = new byte[fsSource.Length];

                    //read all source file in buffer
                    fsSource.Read(bBuffer, 0, bBuffer.Length);

                    //write buffer in destination file until now no data was 
                    //written from source file into destination file
                    fsDest.Write(bBuffer, 0, bBuffer.Length);

                    //Clean up
                    fsSource.Close();
                    fsDest.Close();
                }
            }

            //Finally delete temporary file
            if (File.Exists(sSourceFileName))
                File.Delete(sSourceFileName);
        }

        /// <summary>
        /// Writes two zero bytes to the restore register. Only IOException is logged; other errors
        /// propagate unlogged.
        /// </summary>
        public void restoreDefaultSettings()
        {
            Logger.Log(">>> Restore factory settings");
            try
            {
                byte[] arr = new byte[2];
                objModbus.WriteSingleRegister(Constants.RESTORE_FACTORY_SETTINGS_REGISTER_ADDRESS, arr);
            }
            catch (IOException ex)
            {
                Logger.Log("Error : " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Writes two zero bytes to the stop register and logs the stack trace of any failure
        /// before rethrowing.
        /// </summary>
        public void stopBatch()
        {
            Logger.Log(">>> Stop batch");
            try
            {
                byte[] arr = new byte[2];
                objModbus.WriteSingleRegister(Constants.STOP_BATCH_REGISTER_ADDRESS, arr);
            }
            catch (Exception ex)
            {

                Logger.Log("LittleMasterDevice @ stopBatch Error : " + ex.StackTrace);
                throw;
            }
        }


        /// <summary>
        /// Returns the raw bytes; logErrorFlags decodes their first eight.
        /// </summary>
        public byte[] getErrorFlags()
        {
            Logger.Log(">>> Reading error flags");
            byte[] arr = null;
            try
            {
                arr = objModbus.readMultipleRegisters(Constants.ERROR_FLAGS_REGISTER_ADDRESS, Constants.ERROR_FLAGS_REGISTER_COUNT);
            }
            catch (Exception ex)
            {
                Logger.Log("Error : " + ex.Message);
                throw;
            }
            return arr;
        }

        /// <summary>
        /// Returns eight raw bytes from register 32 onward (four registers) without decoding them.
        /// </summary>
        public byte[] readFactoryCalibration()
        {
            Logger.Log(">>> Reading factory calibration");
            byte[] arr = null;
            try
            {
                arr = objModbus.readMultipleRegisters(32, 4);
            }
            catch (Exception ex)
            {
                Logger.Log("Error : " + ex.Message);
                throw;
            }
            return arr;
        }

        /// <summary>
        /// Must be set before downloadDataFromLittleMaster, which reads it to choose between fresh
        /// and append mode.
        /// </summary>
        public bool IsMultipleDeviceFile
        {
            get { return bIsMultipleDeviceFile; }
            set { bIsMultipleDeviceFile = value; }
        }

        private static readonly object _locker = new object();
        private static readonly object locker = new object();

        

        /// <summary>
        /// Builds a second instance, which repeats the full handshake with all its effects on
        /// Constants and the shared configuration, and then compares channel counts, times and
        /// reading counts. A constructor failure propagates instead of returning false.
        /// </summary>
        private bool isValidDevice()
        {
            LittleMasterDevice checkDevice = new LittleMasterDevice();

            if (checkDevice == null)
                return false;
            if (maxChannels != checkDevice.maxChannels)
                return false;
            if (config.getCurrentTime() != checkDevice.config.getCurrentTime())
                return false;
            if (config.getStartTime() != checkDevice.config.getStartTime())
                return false;
            if (config.getStopTime()!= checkDevice.config.getStopTime())
                return false;
            if (config.getNumberOfReadings() != checkDevice.config.getNumberOfReadings())
                return false;
            return true;
        }

        public void disconnectDevice()
        {
            // Closes the port held by objModbus; the fields of this instance keep their last
            // values.
            objModbus.closeCommPort();
        }

        public string getProductCode()
        {
            return productCode;
        }

        public string getVersion()
        {
            return version;
        }

        public string getSerialNumber()
        {
            return serialNumber;
        }

        public BatchConfiguration getBatchConfiguration()
        {
            return config;
        }

        /// <summary>
        /// Uses the voltage from the last getCurrentData. With a minimum of 2.0 V and a maximum of
        /// 3.0 V, anything below 2.1 V counts as low.
        /// </summary>
        public bool batteryLow()
        {
            return getCurrentBatteryVoltage() < Constants.LOW_BATTERY_LEVEL;
        }

        private double[,] getValueRange()
        {
            return valueRanges;
        }

        public long getLastReadingTime()
        {
            return lastReadingTime;
        }

        public int getNumberOfChannels()
        {
            return numberOfChannels;
        }

        public bool isFirstUse()
        {
            return firstUse;
        }

        /// <summary>
        /// Parses the text after the first character with the current culture's number format; a
        /// string ending in "1.05" passes and one ending in "0.95" fails.
        /// </summary>
        private bool validVersion()
        {
            double productVersion=double.Parse(version.Substring(1));
            if (productVersion >= 1.0)
            { return true; }
            return false;
        }

        /// <summary>
        /// Takes the device model from the product code's digits; false when one of them is not
        /// known.
        /// </summary>
        private bool validProductCode()
        {
            // The && chain stops at the first false, so the checks after an unknown character do
            // not run and keep their previous values.
            return setLMType() && setPcInterface() && setDisplay() && setSensor() && setSensorType() && setMemorySize();
        }

        /// <summary>
        /// First character: "1" and "4" turn LMDISPO on, while "2" and "3" turn it off.
        /// </summary>
        private bool setLMType()
        {
            string lmType = productCode.Substring(0, 1);

            switch (lmType)
            {
                case "1":
                    Constants.LMDISPO = true;
                    return true;

                case "2":
                    Constants.LMDISPO = false;
                    return true;

                case "3":
                    Constants.LMDISPO = false;
                    return true;
                case "4":
                     Constants.LMDISPO = true;
                     return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Second character: "1" sets PC_INTERFACE_USB and "0" clears it.
        /// </summary>
        private bool setPcInterface()
        {
            string pcInterface = productCode.Substring(1, 1);

            switch (pcInterface)
            {
                case "0":
                    Constants.PC_INTERFACE_USB = false;
                    return true;

                case "1":
                    Constants.PC_INTERFACE_USB = true;
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Maps the character at index 1 to isDeviseWithDisplay: "1" sets it and "0" clears it.
        /// </summary>
        private bool setDisplay()
        {
            string display = productCode.Substring(1, 1);

            switch (display)
            {
                case "0":
                    isDeviseWithDisplay = false;
                    return true;

                case "1":
                    isDeviseWithDisplay = true;
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Third character: "0" means temperature only ('T') and "1" means both sensors ('B'). The
        /// constructor sizes the channels from this.
        /// </summary>
        private bool setSensor()
        {
            string Sensor = productCode.Substring(2, 1);

            switch (Sensor)
            {
                case "0":
                    supportedSensors = 'T';
                    return true;

                case "1":
                    supportedSensors = 'B';
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Fourth character: "0" marks an internal sensor and "1" a probe.
        /// </summary>
        private bool setSensorType()
        {
            string Sensortype = productCode.Substring(3, 1);

            switch (Sensortype)
            {
                case "0":
                    isInternalSensor = true;
                    return true;

                case "1":
                    isInternalSensor = false;
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Always 34560 entries, whatever the product code says, and always true.
        /// </summary>
        private bool setMemorySize()
        {
            maxNumberOfEntries = 34560;
            return true;
        }

        public string RampTest()
        {
            // Delegates entirely to objModbus and returns the file name it gives back.
            string filename = objModbus.RampTest();
            return filename;
        }

        public modbus GetModbusObject()
        {
            return refObject.objModbus;
        }
    }
}
