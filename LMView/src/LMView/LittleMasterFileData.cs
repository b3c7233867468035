/*
 * Reads a logger download file into one LMDevice per recorded device. The constructor loads the
 * tag remark texts, opens the file and reads the device count, then loops over the devices. For
 * each one it reads big-endian header fields at fixed offsets, copies them into a
 * BatchConfiguration and lets getTempData turn the record stream into readings and tagged events.
 * validateAndUpdateDevice then trims trailing readings before the device is added. Header fields
 * are kept in instance fields that each device overwrites, so the getters report the last device
 * read, and the shared stream is closed once the constructor ends.
 */
namespace LMView
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using com.dalrodor.modbus.util;

    public class LittleMasterFileData
    {
        /// <summary>
        /// Holds the five date and time bytes of the record being parsed; each record replaces it.
        /// </summary>
        private byte[] dtByte = new byte[6];
        /// <summary>
        /// Static, so all instances share it; the constructor opens it and sets it back to null in
        /// its finally block, which means the reading helpers work only while a constructor is
        /// running.
        /// </summary>
        public static FileStream fs;
        private BinaryReader br;
        private int alarmHighDelay;
        private int alarmLowDelay;
        private double alarmTempHigh;
        private double alarmTempLow;
        private double alarmHumHigh;
        private double alarmHumLow;
        /// <summary>
        /// Collects the value arrays of every device in read order, followed at the end by the time
        /// stamp array of the last device.
        /// </summary>
        private ArrayList arrData;
        private DateTime[] arrDateTime;
        private short byteOrderMark;
        private Dictionary<string, string> dicTagRemarks;
        /// <summary>
        /// Header record length divided by data length, using integer division.
        /// </summary>
        private int entryPerRecord;
        private long firstEntryTime;
        private long filterStartTime;
        private long filterStopTime;
        private short headerSize;
        private int interval;
        private short deviceCount;
        private string operatorName;
        private string batchName;
        private string appVersion;
        private string productCode;
        private string serialNumber;
        private string versionNumber;
        /// <summary>
        /// Filled by the constructor in file order, one entry per device header read.
        /// </summary>
        private List<LMDevice> lstLMDevice = new List<LMDevice>();
        private byte[] lByte = new byte[8];
        private byte readByte()
        {
            // Throws :- System.IO.IOException
            return this.br.ReadByte();
        }

        private byte[] readBytes(int count)
        {
            // Throws :- System.IO.IOException
            return this.br.ReadBytes(count);
        }

        /// <summary>
        /// Header fields are big-endian, so the bytes are reversed before conversion on a
        /// little-endian host; for example 0x00 0x3C gives 60.
        /// </summary>
        private short readShort()
        {
            // Throws :- System.IO.IOException
            this.sByte = this.br.ReadBytes(2);
            Array.Reverse(this.sByte);
            return BitConverter.ToInt16(this.sByte, 0);
        }

        /// <summary>
        /// ReadChars decodes with the reader's encoding, which is UTF-8 for a BinaryReader built
        /// without one, so length counts characters rather than bytes.
        /// </summary>
        private string readString(int length)
        {
            // Throws :- System.IO.IOException
            char[] chars = this.br.ReadChars(length);
            return new string(chars);
        }

        /// <summary>
        /// Reads a big-endian UTF-16 code unit; for example 0x00 0x54 gives 'T'.
        /// </summary>
        private char readChar()
        {
            // Throws :- System.IO.IOException
            this.sByte = this.br.ReadBytes(2);
            Array.Reverse(this.sByte);
            return BitConverter.ToChar(this.sByte, 0);
        }

        private long readLong()
        {
            // Throws :- System.IO.IOException
            this.lByte = this.br.ReadBytes(8);
            Array.Reverse(this.lByte);
            return BitConverter.ToInt64(this.lByte, 0);
        }

        private double readDouble()
        {
            // Throws :- System.IO.IOException
            this.lByte = this.br.ReadBytes(8);
            Array.Reverse(this.lByte);
            return BitConverter.ToDouble(this.lByte, 0);
        }

        /// <summary>
        /// Converts the file's milliseconds to DateTime: each millisecond is 10000 ticks, counted
        /// from 621356166000000000 ticks (1970-01-01 05:30), the base the download writes them
        /// with. Example: 1000 gives 1970-01-01 05:30:01.
        /// </summary>
        private DateTime getDateTime(long lDateTime)
        {
            // Throws :- System.ArgumentOutOfRangeException
            long ticks = (lDateTime * 0x2710L) + 621356166000000000L;
            return new DateTime(ticks);
        }

        /// <summary>
        /// Reads fixed-size big-endian readings that start at 0x400, stamping each with startTime
        /// plus index times the interval instead of a stored time.
        /// </summary>
        private ArrayList __getTempData()
        {
            this.arrData = new ArrayList();
            if (this.supportedSensors == 'T')
            {
                // Two bytes per 'T' reading; for example a file 0x400 + 10 bytes long gives 5
                // readings.
                DateTime[] timeArray = new DateTime[(int)((fs.Length - 0x400L) / 2L)];
                double[] sourceArray = new double[(int)((fs.Length - 0x400L) / 2L)];
                long index = -1L;
                long offset = 0x400L;
                while (offset < fs.Length)
                {
                    index += 1L;
                    // Milliseconds since the file base: with startTime 0, an interval of 60 and
                    // index 2, this gives 120000.
                    timeArray[(int)index] = this.getDateTime(this.startTime + ((this.interval * index) * 1000L));
                    // Throws :- System.IO.IOException
                    fs.Seek(offset, SeekOrigin.Begin);
                    // Values are hundredths, so the bytes 0x09 0x29 give 2345 and then 23.45.
                    sourceArray[(int)index] = ((double)this.readShort()) / 100.0;
                    offset += 2L;
                }
                this.arrData.Add(timeArray);
                this.arrData.Add(sourceArray);
            }
            if (this.supportedSensors == 'B')
            {
                // For 'B' each reading takes four bytes, temperature then humidity, so the count
                // is a quarter of the data length.
                DateTime[] timeArray = new DateTime[((int)fs.Length - 0x400) / 4];
                double[] temperatureArray = new double[((int)fs.Length - 0x400) / 4];
                double[] humidityArray = new double[((int)fs.Length - 0x400) / 4];
                long index = -1L;
                for (int i = 0x400; i < fs.Length; i += 4)
                {
                    index += 1L;
                    timeArray[(int)index] = this.getDateTime(this.startTime + ((this.interval * index) * 1000L));
                    // Throws :- System.IO.IOException
                    fs.Seek(i, SeekOrigin.Begin);
                    temperatureArray[(int)index] = ((double)this.readShort()) / 100.0;
                    // Throws :- System.IO.IOException
                    fs.Seek(i + 2, SeekOrigin.Begin);
                    humidityArray[(int)index] = ((double)this.readShort()) / 100.0;
                }
                this.arrData.Add(timeArray);
                this.arrData.Add(temperatureArray);
                this.arrData.Add(humidityArray);
            }
            return this.arrData;
        }

        /// <summary>
        /// Returns the same list that the constructor and getTempData fill, not a copy.
        /// </summary>
        public ArrayList getBatchData()
        {
            return this.arrData;
        }

        public List<LMDevice> getLMDevices()
        {
            return this.lstLMDevice;
        }

        public void setLMDevices(List<LMDevice> lstLMDevice)
        {
            this.lstLMDevice = lstLMDevice;
        }

        /// <summary>
        /// Keeps file order; the constructor sets Enable on every device, so after loading this
        /// returns all of them until callers change the flags.
        /// </summary>
        public List<LMDevice> getEnableLMDevices()
        {
            List<LMDevice> list = new List<LMDevice>();
            foreach (LMDevice device in this.lstLMDevice)
            {
                if (device.Enable)
                {
                    list.Add(device);
                }
            }
            return list;
        }

        /// <summary>
        /// Counts the interval steps between the filter bounds, inclusive of both ends: a span of
        /// 600000 ms at a 60 s interval gives 600000 / 60000 + 1 = 11 rows.
        /// </summary>
        public int getRowCount()
        {
            return ((int)(((this.filterStopTime - this.filterStartTime) / ((long)(this.interval * 0x3e8))) + 1L));
        }

        public string getOperatorName()
        {
            return this.operatorName;
        }

        public string getBatchName()
        {
            return this.batchName;
        }

        public string getProductCode()
        {
            return this.productCode;
        }

        public string getSerialNumber()
        {
            return this.serialNumber;
        }

        public string getVersionNumber()
        {
            return this.versionNumber;
        }

        /// <summary>
        /// Builds label and value rows from the fields of the last device read, formatting its
        /// times with the given format and its alarm limits through the unit conversion.
        /// </summary>
        public DataTable BatchConfigurationDataTable(string strDateFormat)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Sr.No");
            table.Columns.Add("Sr");
            DataRow row = table.NewRow();
            row[0] = "Batch Name";
            row[1] = this.batchName;
            table.Rows.Add(row);
            row = table.NewRow();
            row[0] = "Operator Name";
            row[1] = this.operatorName;
            table.Rows.Add(row);
            row = table.NewRow();
            row[0] = "Date and time of report generation";
            row[1] = DateTime.Now.ToString(strDateFormat);
            table.Rows.Add(row);
            row = table.NewRow();
            row[0] = "Report start date and time";
            // startTime and stopTime are raw milliseconds, so they go through getDateTime before
            // formatting.
            row[1] = this.getDateTime(this.startTime).ToString(strDateFormat);
            table.Rows.Add(row);
            row = table.NewRow();
            row[0] = "Report stop date and time";
            row[1] = this.getDateTime(this.stopTime).ToString(strDateFormat);
            table.Rows.Add(row);
            row = table.NewRow();
            row[0] = "Store interval (Seconds)";
            row[1] = this.interval;
            table.Rows.Add(row);
            row = table.NewRow();
            row[0] = "Alarm low limit (" + this.getUnit().ToString() + ")";
            row[1] = Constants.GetFormatedValue(Convert.ToString(Constants.GetUnitConvertedTempValue(this.getUnit(), this.alarmTempLow)));
            table.Rows.Add(row);
            row = table.NewRow();
            row[0] = "Alarm high limit (" + this.getUnit().ToString() + ")";
            row[1] = Constants.GetFormatedValue(Convert.ToString(Constants.GetUnitConvertedTempValue(this.getUnit(), this.alarmTempHigh)));
            table.Rows.Add(row);
            return table;
        }

        public long getStartTime()
        {
            return this.startTime;
        }

        public string getsStartTime()
        {
            return this.sStartTime;
        }

        protected long getFilterStartTime()
        {
            return this.filterStartTime;
        }

        public long getStopTime()
        {
            return this.stopTime;
        }

        public string getsStopTime()
        {
            return this.sStopTime;
        }

        protected long getFilterStopTime()
        {
            return this.filterStopTime;
        }

        public long getCurrentTime()
        {
            return this.currentTime;
        }

        public int getInterval()
        {
            return this.interval;
        }

        public char getSupportedSensors()
        {
            return this.supportedSensors;
        }

        protected int getEntryPerRecord()
        {
            return this.entryPerRecord;
        }

        protected int getRecordLength()
        {
            return this.recordLength;
        }

        protected int getDataLength()
        {
            return this.dataLength;
        }

        /// <summary>
        /// Ceiling division of the gap between the filter start and the first entry by the
        /// interval: a gap of 90000 ms at a 60 s interval gives (90000 + 60000 - 1) / 60000 = 2.
        /// </summary>
        public int getRowOffset()
        {
            return (int)((((this.filterStartTime - this.firstEntryTime) + (this.interval * ((int)0x3e8))) - 1L) / ((long)(this.interval * ((int)0x3e8))));
        }

        /// <summary>
        /// The unit field is 0 for Celsius; any other value is reported as Fahrenheit.
        /// </summary>
        public char getUnit()
        {
            if (this.unitSize == 0)
            {
                return 'C';
            }
            return 'F';
        }

        public double getAlarmTempHigh()
        {
            return this.alarmTempHigh;
        }

        public double getAlarmTempLow()
        {
            return this.alarmTempLow;
        }
        public double getAlarmHumHigh()
        {
            return this.alarmHumHigh;
        }
        public double getAlarmHumLow()
        {
            return this.alarmHumLow;
        }
        public long getFirstEntryTime()
        {
            return this.firstEntryTime;
        }

        public void setFirstEntryTime(long firstEntryTime)
        {
            this.firstEntryTime = firstEntryTime;
        }
        /// <summary>
        /// Reports whether another process holds the file, judged by trying to open it.
        /// </summary>
        public bool FileInUse(string path)
        {
            try
            {
                // OpenOrCreate means a path that does not exist is created as an empty file and
                // reported as not in use.
                using (System.IO.FileStream fsInner = new System.IO.FileStream(path,
                FileMode.OpenOrCreate))
                {
                }
                return false;
            }
            catch (System.IO.IOException ex)
            {
                // The message is kept in __message; true comes only from an IOException whose text
                // contains this phrase, and any other IOException is rethrown.
                __message = ex.Message;
                if (__message.Contains("The process cannot access the file"))
                    return true;
                throw;
            }
        }
        public string __message;
        private short unitSize;
        private byte[] sByte = new byte[2];
        private string sStartTime;
        private string sStopTime;
        private byte dateTimeFormat;
        private long currentTime;
        private long startTime;
        private long stopTime;
        private string timezoneInfo;
        private char supportedSensors;
        private int recordLength;
        private int dataLength;
        /// <summary>
        /// The file starts with a 16-byte digest and then a big-endian device count at 0x10. Each
        /// device's header fields are read at fixed offsets from 0x12 plus deviceOffset, and its data
        /// at 0x400 plus deviceOffset.
        /// </summary>
        public LittleMasterFileData(string fileName)
        {
            // Each device adds its value arrays to this list, and the time stamps of the last
            // device are appended after the loop.
            this.arrData = new ArrayList();
            this.arrDateTime = null;
            // Loaded before reading so that GetTaggedData can fill in remarks for tagged records.
            this.LoadTagRemark();
            try
            {
                fs = File.OpenRead(fileName);
                this.br = new BinaryReader(fs);
                // A count of zero or less skips the loop, leaving only the null time stamp array
                // in arrData.
                fs.Seek(Constants.DEVICE_COUNT_OFFSET, SeekOrigin.Begin);
                this.deviceCount = this.readShort();
                // Offset of the current device's block; zero for the first, then the stream
                // position where the previous device's data reading stopped.
                long deviceOffset = 0L;
                for (int i = 0; i < this.deviceCount; i++)
                {
                    LMDevice item = new LMDevice();
                    BatchConfiguration batchConfiguration = new BatchConfiguration();
                    fs.Seek(Constants.HEADER_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.headerSize = this.readShort();
                    fs.Seek(Constants.RECORD_LENGTH_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.recordLength = this.readShort();
                    fs.Seek(Constants.DATA_LENGTH_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.dataLength = this.readShort();
                    // A zero data length throws DivideByZeroException, which the outer catch
                    // reports, and no further devices are read.
                    this.entryPerRecord = this.recordLength / this.dataLength;
                    fs.Seek(Constants.BYTE_ORDER_MARK_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.byteOrderMark = this.readShort();
                    fs.Seek(Constants.APP_VERSION_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.appVersion = this.readString(5);
                    fs.Seek(Constants.SUPPORTED_SENSORS_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.supportedSensors = this.readChar();
                    item.SupportedSensors = this.supportedSensors;
                    fs.Seek(Constants.OPERATOR_NAME_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.operatorName = this.readString(10);
                    // Only the configuration gets the trimmed name; the operatorName field keeps
                    // the padded ten characters.
                    batchConfiguration.setOperatorName(this.operatorName.TrimEnd(new char[] { ' ' }));
                    fs.Seek(Constants.BATCH_NAME_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.batchName = this.readString(10);
                    batchConfiguration.setBatchName(this.batchName);
                    fs.Seek(Constants.INTERVAL_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.interval = this.readShort();
                    batchConfiguration.setInterval(this.interval);
                    fs.Seek(Constants.CURRENT_TIME_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.currentTime = this.readLong();
                    // The configuration stores DateTime ticks, while the fields keep the file's
                    // milliseconds.
                    batchConfiguration.setCurrentTime(this.getDateTime(this.currentTime).Ticks);
                    fs.Seek(Constants.START_TIME_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.startTime = this.readLong();
                    this.sStartTime = this.getDateTime(this.startTime).ToString("dd-MMM-yyyy HH:mm:ss");
                    batchConfiguration.setStartTime(this.getDateTime(this.startTime).Ticks);
                    fs.Seek(Constants.LAST_ENTRY_TIME_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.stopTime = this.readLong();
                    this.sStopTime = this.getDateTime(this.stopTime).ToString("dd-MMM-yyyy HH:mm:ss");
                    batchConfiguration.setStopTime(this.getDateTime(this.stopTime).Ticks);
                    fs.Seek(Constants.ALARM_TEMP_HIGH_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.alarmTempHigh = this.readDouble();
                    batchConfiguration.setAlarmTempHigh(this.alarmTempHigh);
                    fs.Seek(Constants.ALARM_TEMP_LOW_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.alarmTempLow = this.readDouble();
                    batchConfiguration.setAlarmTempLow(this.alarmTempLow);
                    fs.Seek(Constants.ALARM_HIGH_DELAY_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.alarmHighDelay = this.readShort();
                    batchConfiguration.setAlarmHighDelay(this.alarmHighDelay);
                    fs.Seek(Constants.ALARM_LOW_DELAY_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.alarmLowDelay = this.readShort();
                    batchConfiguration.setAlarmLowDelay(this.alarmLowDelay);
                    fs.Seek(Constants.UNIT_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.unitSize = this.readShort();
                    // Any non-zero unit value maps to 'F'.
                    batchConfiguration.setUnit((this.unitSize == 0) ? 'C' : 'F');
                    fs.Seek(Constants.DATE_FORMAT_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.dateTimeFormat = this.readByte();
                    // The byte 0x55 selects day-first display; any other value selects
                    // month-first.
                    string format = (this.dateTimeFormat == 0x55) ? "dd-MM-yyyy HH:mm:ss" : "MM-dd-yyyy HH:mm:ss";
                    batchConfiguration.SetDateTimeFormat(format);
                    fs.Seek(Constants.PRODUCT_CODE_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.productCode = this.readString(6);
                    // Keeps the first five of the six characters read; a shorter read throws and
                    // ends loading through the outer catch.
                    item.ProductCode = this.productCode.Substring(0, 5);
                    fs.Seek(Constants.SERIAL_NUMBER_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.serialNumber = this.readString(8);
                    item.SerialNumber = this.serialNumber;
                    fs.Seek(Constants.VERSION_NUMBER_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.versionNumber = this.readString(6);
                    item.VersionNumber = this.versionNumber;
                    fs.Seek(Constants.TIMEZONE_INFO_OFFSET + deviceOffset, SeekOrigin.Begin);
                    this.timezoneInfo = this.readString(100);
                    // Stored in a static setting, so with several devices the last one read wins.
                    Constants.offlineTimezoneID = this.timezoneInfo;
                    // Data follows the fixed-size header, and getTempData reads from wherever this
                    // leaves the stream.
                    fs.Seek(Constants.FILE_HEADER_SIZE + deviceOffset, SeekOrigin.Begin);
                    this.getTempData(item);
                    item.BatchConfiguration = batchConfiguration;
                    item.Enable = true;
                    // Runs after BatchConfiguration is set because it reads the interval and the
                    // stop time from it.
                    this.validateAndUpdateDevice(item);
                    this.lstLMDevice.Add(item);
                    // getTempData stops just after the end marker's first byte, or at the loop
                    // bound, and the next header is read relative to that position.
                    deviceOffset = fs.Position;
                    // Runs after validateAndUpdateDevice, so when the device has normal readings
                    // the stop time set below replaces the one that method moved back.
                    if (item.BatchData1.Count > 0)
                    {
                        // Replaces the header stop time with the time of the last normal reading,
                        // converted back to the file's milliseconds. Example: a reading at
                        // 1970-01-01 05:30:01 gives 1000.
                        this.stopTime = (item.BatchData1[item.BatchData1.Count - 1].DataTime.Ticks - 621356166000000000L) / 10000L;
                        this.sStopTime = this.getDateTime(this.stopTime).ToString("dd-MMM-yyyy HH:mm:ss");
                        batchConfiguration.setStopTime(this.getDateTime(this.stopTime).Ticks);
                    }
                }
                // Only the last device's time stamps are added here, after every device's value
                // arrays.
                this.arrData.Add(this.arrDateTime);
            }
            catch (Exception exception)
            {
                // Devices read before the failure stay in lstLMDevice, and the fields keep
                // whatever the last device set.
                MessageBox.Show(exception.ToString());
                Logger.Log("Error during open and read file.");
            }
            finally
            {
                // Closing and nulling the static stream here means it is released on both the
                // success path and the error path.
                if (fs != null)
                {
                    fs.Flush();
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }
        }

        private ArrayList getTempData(LMDevice objLMDevice)
        {
            // Holds the temperature array first and, for 'B', the humidity array second.
            List<double[]> toReturnBatchData = new List<double[]>();
            List<BatchData> toReturnBatchDataNormal = new List<BatchData>();
            List<BatchData> toReturnBatchDataTagged = new List<BatchData>();

            ArrayList arrayList;
            ArrayList datetimeList = null;

            long fileLength = 0;
            if (supportedSensors == 'T' || supportedSensors == 'B')
            {
                // The loop bound is (length - 0x400) / 8 for 'T' and / 4 for 'B', which caps the
                // number of records. The loop can stop earlier at the end marker.
                fileLength = getFileLength();
                datetimeList = new ArrayList();
                arrayList = new ArrayList();
                ArrayList humidityList = new ArrayList();
                GeneralUtility.TraceService("ReadFileData.log", "----- Device " + objLMDevice.SerialNumber +
                    " Data Start ----- " + System.DateTime.Now.ToString() + " No of data : " + fileLength.ToString());
                // Each pass reads one tag byte, so skipped 0xFF bytes and tagged records also use
                // up passes of this bound.
                for (int cnt = 0; cnt < fileLength; cnt++)
                {
                    try
                    {

                        byte tagByte = br.ReadByte();
                        // Empty memory (0xFF) that the download copied after the last record is
                        // skipped byte by byte; the end marker the download writes after it ends
                        // the data.
                        if (tagByte == 0xFF)
                        {
                            continue;
                        }
                        if (isFileEndMarker(tagByte))
                        {
                            break;
                        }
                        // A normal record is an 'N' tag, five bytes of BCD-like date and time
                        // (with seconds set to "00"), then a temperature Int16 in hundredths, and
                        // for 'B' a humidity Int16 in hundredths. The Int16s are little-endian,
                        // unlike the header fields.
                        if (tagByte == (byte)'N')
                        {
                            dtByte = br.ReadBytes(5);
                            string x = HexEncoding.ToString(dtByte);
                            x += "00";
                            // Record fields are read before the date is parsed, so a bad date
                            // still consumes the whole record and the catch resumes at the next
                            // tag byte.
                            double val = br.ReadInt16();
                            // 'T' records have no humidity field, so 0 is stored for them.
                            double hum = (supportedSensors == 'B') ? br.ReadInt16() : 0;

                            // RTC_FORMAT has to match the hex text of the five bytes plus the
                            // appended "00" seconds.
                            System.DateTime _dt = DateTime.ParseExact(x, Constants.RTC_FORMAT, null);
                            datetimeList.Add(_dt);
                            arrayList.Add(val / 100.00);
                            humidityList.Add(hum / 100.00);
                            BatchData obj = new BatchData();
                            obj.SetTagType((char)tagByte);
                            obj.DataTime = _dt;
                            obj.TempValue = val / 100.00;
                            obj.HumValue = hum / 100.00;
                            toReturnBatchDataNormal.Add(obj);
                            GeneralUtility.TraceService("ReadFileData.log", (cnt + 1).ToString() + " Normal data : " + _dt.ToString() + " , " + val.ToString());
                        }
                        else
                        {
                            // Any other byte is treated as a tag, and GetTaggedData consumes
                            // its payload.
                            BatchData obj = GetTaggedData(tagByte);
                            if (obj != null) toReturnBatchDataTagged.Add(obj);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed record is logged and skipped; the stream stays where the
                        // failing read left it.
                        Logger.Log("LittleMasterFile@ getTempData() Exception : " + ex.ToString());
                        GeneralUtility.TraceService("ReadFileData.log", "Error on data read no : " + (cnt + 1).ToString());
                    }
                }
                // The value lists keep file order, matching datetimeList index for index.
                double[] array = (double[])arrayList.ToArray(typeof(System.Double));
                this.arrData.Add(array);
                toReturnBatchData.Add(array);
                if (supportedSensors == 'B')
                {
                    double[] humidity = (double[])humidityList.ToArray(typeof(System.Double));
                    this.arrData.Add(humidity);
                    toReturnBatchData.Add(humidity);
                }
            }
            // For any sensor type other than 'T' and 'B', datetimeList is still null here and
            // this line throws.
            this.arrDateTime = (DateTime[])datetimeList.ToArray(typeof(System.DateTime));
            objLMDevice.BatchData = toReturnBatchData;
            objLMDevice.BatchDateTime = this.arrDateTime;
            objLMDevice.TaggedData = toReturnBatchDataTagged;
            // Only this list is sorted by time; BatchData and BatchDateTime keep file order, and
            // OrderBy keeps equal times in file order.
            objLMDevice.BatchData1 = toReturnBatchDataNormal.OrderBy(x => x.DataTime).ToList();
            return this.arrData;
        }
        /// <summary>
        /// True when the byte just read begins the end marker (FileEndMarkerValue, little-endian,
        /// FileEndMarkerCount times); otherwise the stream is left after that byte.
        /// </summary>
        private bool isFileEndMarker(byte firstByte)
        {
            // Bytes of the marker value in the host order, little-endian on the usual platforms;
            // the checks below use the first two.
            byte[] word = BitConverter.GetBytes(Constants.FileEndMarkerValue);
            if (firstByte != word[0])
                return false;
            // The remaining marker bytes are only peeked, so the position is restored whether or
            // not a marker is found.
            long position = fs.Position;
            byte[] rest = br.ReadBytes(2 * Constants.FileEndMarkerCount - 1);
            fs.Position = position;
            // A marker cut short by the end of the file is not treated as an end marker.
            if (rest.Length != 2 * Constants.FileEndMarkerCount - 1)
                return false;
            for (int i = 0; i < rest.Length; i++)
            {
                // After the first byte the expected bytes alternate: with FileEndMarkerCount 3 the
                // five peeked bytes must be word[1], word[0], word[1], word[0], word[1].
                if (rest[i] != word[(i + 1) % 2])
                    return false;
            }
            return true;
        }

        private string stDateTime = "";
        private BatchData GetTaggedData(byte tagByte)
        {
            // A tagged record is the tag byte, five date and time bytes, a two-byte payload and,
            // for 'B', a humidity Int16 in hundredths.
            BatchData obj = new BatchData();
            try
            {
                dtByte = br.ReadBytes(5);
                // Fewer than five bytes means the file ended inside the record, and null is
                // returned with nothing recorded.
                if (dtByte.Length != 5) return null;
                obj.SetTagType((char)tagByte);
                stDateTime = HexEncoding.ToString(dtByte);
                stDateTime += "00";
                string strValue = "-";
                // For a time-set tag the payload is the previous time: the text
                // HexEncoding.ToString gives for the two bytes, with a colon after its second
                // character.
                if (obj.GetDataType() == BatchData.enumDataType.TIME_SET)
                {
                    dtByte = br.ReadBytes(2);
                    strValue = HexEncoding.ToString(dtByte);
                    strValue = strValue.Insert(2, ":");
                    obj.TempValue = double.NaN;
                    if (dicTagRemarks.Keys.Contains(obj.GetDataType().ToString())) obj.Remark = string.Format(dicTagRemarks[obj.GetDataType().ToString()], strValue);
                }
                else if (obj.GetDataType() == BatchData.enumDataType.SENSOR_ERROR)
                {
                    // For a sensor error tag the two payload bytes are consumed but not used, and
                    // the value shows as "OVER".
                    dtByte = br.ReadBytes(2);
                    strValue = "OVER";
                    obj.TempValue = double.NaN;
                    if (dicTagRemarks.Keys.Contains(obj.GetDataType().ToString())) obj.Remark = string.Format(dicTagRemarks[obj.GetDataType().ToString()], "OVER");
                }
                else
                {
                    // Every other tag type, including types not named above, carries a
                    // little-endian temperature Int16 in hundredths.
                    double temp = Convert.ToDouble(br.ReadInt16());
                    temp /= 100.0;
                    strValue = Constants.GetFormatedValue(temp).ToString();
                    obj.TempValue = temp;
                    if (dicTagRemarks.Keys.Contains(obj.GetDataType().ToString())) obj.Remark = string.Format(dicTagRemarks[obj.GetDataType().ToString()], strValue);
                }
                // Parsed after the payload is read, so a bad date still leaves the stream past the
                // payload.
                System.DateTime _dt = DateTime.ParseExact(stDateTime, Constants.RTC_FORMAT, null);
                obj.DataTime = _dt;
                obj.TagValue = strValue;
                if (this.supportedSensors == 'T')
                {
                    GeneralUtility.TraceService("ReadFileData.log", "Tag data : " + _dt.ToString() + " , " + strValue);
                }
                if (this.supportedSensors == 'B')
                {
                    // Humidity comes after the payload for every 'B' tag type.
                    double hum = Convert.ToDouble(br.ReadInt16());
                    hum /= 100.0;
                    obj.HumValue = hum;
                    GeneralUtility.TraceService("ReadFileData.log", "Tag data : " + _dt.ToString() + " , " + strValue + " , " + obj.HumValue.ToString());
                }
                // The current device has not been added yet, so this count is its zero-based
                // index.
                obj.DeviceNumber = this.lstLMDevice.Count;
            }
            catch (Exception ex)
            {
                Logger.Log("LittleMasterFile@ GetTaggedData() Exception : " + ex.ToString());
                GeneralUtility.TraceService("ReadFileData.log", "Error on tag data read.");
                // For 'B' two more bytes are consumed before returning null.
                if (this.supportedSensors == 'B') br.ReadInt16();
                return null;
            }
            return obj;
        }

        /// <summary>
        /// For a file 0x400 + 800 bytes long this gives 100 for 'T' and 200 otherwise.
        /// </summary>
        private long getFileLength()
        {
            long fileLength = 0;
            if (supportedSensors == 'T')
                fileLength = (fs.Length - 0x400L) / 8;
            else
                fileLength = (fs.Length - 0x400L) / 4;
            return fileLength;
        }

        /// <summary>
        /// Trailing readings equal to Constants.dSkipLimit are trimmed from every series, and the
        /// stop time moves back one interval per trimmed reading. Example: 3 trimmed readings at a
        /// 60 s interval move it back 180 s.
        /// </summary>
        private void validateAndUpdateDevice(LMDevice lmDevice)
        {
            // Trailing readings are counted on the temperature array only, and the same count is
            // then cut from every array.
            double[] batchData = lmDevice.BatchData[0];
            int count = 0;
            // Counting stops at the first value from the end that differs, so a matching value in
            // the middle is kept.
            for (int i = batchData.Length - 1; i >= 0; --i)
            {
                if (batchData[i] == Constants.dSkipLimit) ++count;
                else break;
            }

            if (count > 0)
            {
                List<double[]> tempBatch = new List<double[]>();
                try
                {
                    foreach (double[] d in lmDevice.BatchData)
                    {
                        // BatchDateTime and BatchData1 are not shortened, only the arrays in
                        // BatchData.
                        double[] dNew = new double[d.Length - count];
                        Array.Copy(d, 0, dNew, 0, dNew.Length);
                        tempBatch.Add(dNew);
                    }
                    lmDevice.BatchData = null;
                    lmDevice.BatchData = tempBatch;
                    // The stop time here is in DateTime ticks, so the interval is converted with
                    // TimeSpan ticks as well.
                    long newStopTime = lmDevice.BatchConfiguration.getStopTime();
                    newStopTime = newStopTime - TimeSpan.FromSeconds(lmDevice.BatchConfiguration.getInterval() * count).Ticks;
                    lmDevice.BatchConfiguration.setStopTime(newStopTime);
                }
                catch
                {
                    throw;
                }
            }
        }

        private Dictionary<string, string> LoadTagRemark()
        {
            // Replaced on every call, so only settings read in this call are used.
            dicTagRemarks = new Dictionary<string, string>();
            try
            {
                foreach (BatchData.enumDataType ActivityTag in System.Enum.GetValues(typeof(BatchData.enumDataType)))
                {
                    // Each enum name is an app settings key; a missing key gets its default text
                    // and is written back so that later runs find it.
                    string str = ConfigurationManager.AppSettings[ActivityTag.ToString()];
                    if (str == null)
                    {
                        if (ActivityTag == BatchData.enumDataType.ALARM_SET) str = "Alarm Triggered";
                        else if (ActivityTag == BatchData.enumDataType.ALARM_RESET) str = "Alarm Reset";
                        else if (ActivityTag == BatchData.enumDataType.DATE_TIME_SET) str = "Date Set";
                        else if (ActivityTag == BatchData.enumDataType.SENSOR_ERROR) str = "Sensor Open";
                        else if (ActivityTag == BatchData.enumDataType.TIME_SET) str = "Time Set : Old Time {0}";
                        else if (ActivityTag == BatchData.enumDataType.PAUSE_DATA) str = "Pause Data";
                        else if (ActivityTag == BatchData.enumDataType.RESUME_FROM_PAUSE) str = "Resume From Pause";
                        // Enum values without a default above are written back and stored as null.
                        Constants.UpdateAppSettings(ActivityTag.ToString(), str);
                    }
                    // Add would throw on a duplicate enum name; the catch below then stops
                    // filling, and tags without an entry get no remark.
                    dicTagRemarks.Add(ActivityTag.ToString(), str);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("LittleMasterFileData@ LoadTagRemark Error : " + ex.ToString());
            }
            return dicTagRemarks;
        }
    }
}
