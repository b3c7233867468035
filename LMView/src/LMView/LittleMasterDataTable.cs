/*
 * Turns the batch readings of the enabled LittleMaster devices into a DataTable with one row per
 * reading and one column per device and chosen field, deriving Fahrenheit, Kelvin and dew point
 * from the stored Celsius and humidity. A caller runs initColumnList, then setColumnList for each
 * field wanted, sets both filter dates, and then calls loadDataTable. getValueAt is the single
 * source of cell values: loadDataTable uses it for the grid, and LittleMasterTableGridView uses it
 * for its statistics. The row count is the shortest device's batch length, so every row index is
 * valid for every device.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace LMView
{
    /// <summary>
    /// Derives from DataTable so the loaded rows can be bound directly; no columns are created in
    /// this class, so they must already exist under the names loadDataTable writes.
    /// </summary>
    public class LittleMasterDataTable : DataTable
    {
        /// <summary>
        /// Field numbers chosen through setColumnList, in the order added; null until
        /// initColumnList runs.
        /// </summary>
        private List<int> columnList;

        /// <summary>
        /// Field numbers used by columnList and by the col argument of getValueAt, running 0 to 6
        /// with the date at 0.
        /// </summary>
        private const int DATE_AND_TIME_FIELD = 0;
        private const int TEMPERATURE_DEGC_FIELD = 1;
        private const int HUMIDITY_FIELD = 2;
        private const int TEMPERATURE_DEGF_FIELD = 3;
        private const int TEMPERATURE_DEGK_FIELD = 4;
        private const int DEW_POINT_DEGC_FIELD = 5;
        private const int DEW_POINT_DEGF_FIELD = 6;
        
        private LittleMasterFileData littleMasterFileData;
        private List<LMDevice> lstLMDevice;
        private double[] temp;
        private DateTime[] date = null;
        private double[] hum = null;

        /// <summary>
        /// Scratch values for the dew-point formula, overwritten on every dew-point call; they
        /// carry nothing from one call to the next.
        /// </summary>
        private double numerator;
        private double denominator;
        private double midNumerator1;
        private double midNumerator2;
        private double midDenominator1;
        private double middleValue1;
        private double middleValue2;
        private double dewPoint, dewPoint1;
        private double T;
        private double RH1, RH;
        /// <summary>
        /// K is the Celsius-to-Kelvin offset and B the constant that divides ln(RH) in the
        /// dew-point formula.
        /// </summary>
        private double K = 273.14;
        private int B = 5420;

        /// <summary>
        /// Inclusive date window used by loadDataTable and by the statistics; both default to
        /// DateTime.MinValue, so no row passes until the maximum is set.
        /// </summary>
        private DateTime filterMinDate;
        private DateTime filterMaxDate;
        /// <summary>
        /// Display format for dates; starts at the default and the constructor may replace it from
        /// the first device's batch configuration.
        /// </summary>
        public string DateTimeFormat { get; private set; } = "dd-MM-yyyy HH:mm:ss";
        public LittleMasterDataTable(LittleMasterFileData lmFileData)
        {
            littleMasterFileData = lmFileData;          
            // Only enabled devices are kept; device index 0 throughout this class means the first
            // of these.
            lstLMDevice = littleMasterFileData.getEnableLMDevices();
            // Falls back to the default when there are no devices or the first one has no batch
            // configuration.
            DateTimeFormat = (lstLMDevice?.Count > 0 && lstLMDevice[0].BatchConfiguration != null)? lstLMDevice[0].BatchConfiguration.GetDateTimeFormat(): "dd-MM-yyyy HH:mm:ss";
        }
        public void initColumnList()
        {
            // Must run before setColumnList or loadDataTable, which both use columnList; calling
            // it again drops the earlier selection.
            this.columnList = new List<int>();
        }
        public void setColumnList(int column)
        {
            // Only field numbers 0 to 6 are added and any other number is ignored; a number passed
            // twice is added twice.
            switch (column)
            {
                case DATE_AND_TIME_FIELD:
                    this.columnList.Add(column);
                    break;
                case TEMPERATURE_DEGC_FIELD:
                    this.columnList.Add(column);
                    break;

                case HUMIDITY_FIELD:
                    this.columnList.Add(column);
                    break;
                case TEMPERATURE_DEGF_FIELD:
                    this.columnList.Add(column);
                    break;

                case TEMPERATURE_DEGK_FIELD:
                    this.columnList.Add(column);
                    break;

                case DEW_POINT_DEGC_FIELD:
                    this.columnList.Add(column);
                    break;

                case DEW_POINT_DEGF_FIELD:
                    this.columnList.Add(column);
                    break;

            }
        }
        /// <summary>
        /// This method returns the column names
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public string getColumnName(int column)
        {
            // These names also form the second half of each data column name built in
            // loadDataTable, and getColumnNumber maps them back.
            switch (column)
            {
                case DATE_AND_TIME_FIELD:
                    return "Date And Time"; 
                case TEMPERATURE_DEGC_FIELD:
                    return "Temperature (C)"; 
                case TEMPERATURE_DEGF_FIELD:
                    return "Temperature (F)"; 
                case HUMIDITY_FIELD:
                    return "Humidity (%RH)";
                case TEMPERATURE_DEGK_FIELD:
                    return "Temperature (K)";
                case DEW_POINT_DEGC_FIELD:
                    return "Dew Point (C)";
                case DEW_POINT_DEGF_FIELD:
                    return "Dew Point (F)";
            }
            // An unknown field number yields an empty name.
            return "";
        }
        public int getColumnNumber(string column)
        {
            // Exact, case-sensitive match on the names returned by getColumnName.
            switch (column)
            {
                case "Date And Time":
                    return DATE_AND_TIME_FIELD;
                case "Temperature (C)":
                    return TEMPERATURE_DEGC_FIELD;
                case "Temperature (F)":
                    return TEMPERATURE_DEGF_FIELD;
                case "Humidity (%RH)":
                    return HUMIDITY_FIELD;
                case "Temperature (K)":
                    return TEMPERATURE_DEGK_FIELD;
                case "Dew Point (C)":
                    return DEW_POINT_DEGC_FIELD;
                case "Dew Point (F)":
                    return DEW_POINT_DEGF_FIELD;
            }
            // An unknown name maps to 0, the same value as the date field.
            return 0;
        }
        /// <summary>
        /// This method returns the cell values for the given row index, column index
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        public object getValueAt(int row, int col)
        {
            // The graph, the min/max/MKT sums and the analysis read the first enabled device.
            return this.getValueAt(0, row, col);
        }
        /// <summary>
        /// This method returns the cell values for the given device index which contains the cell, 
        /// device index which contains the cell, row index, column index
        /// </summary>
        /// <param name="iDeviceNo"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        public object getValueAt(int iDeviceNo, int row, int col)
        {
            // Each case reads BatchData1 of the device at iDeviceNo. Derived fields call back into
            // the Celsius and humidity cases and unbox the result with a cast, so those cases must
            // return a boxed double.
            double check;
            try
            {
                switch (col)
                {
                    case DATE_AND_TIME_FIELD:
                        return this.lstLMDevice[iDeviceNo].BatchData1[row].DataTime;
                    case TEMPERATURE_DEGC_FIELD:
                        return Common.Constants.GetFormatedValue(this.lstLMDevice[iDeviceNo].BatchData1[row].TempValue);
                    case HUMIDITY_FIELD:
                        return Common.Constants.GetFormatedValue(this.lstLMDevice[iDeviceNo].BatchData1[row].HumValue);
                    case TEMPERATURE_DEGF_FIELD:
                        // Celsius to Fahrenheit, e.g. 25 C gives 25 * 1.8 + 32 = 77 F.
                        check = (double)this.getValueAt(iDeviceNo, row, TEMPERATURE_DEGC_FIELD) * 1.8 + 32;
                        return Common.Constants.GetFormatedValue(check);
                    case TEMPERATURE_DEGK_FIELD:
                        // Kelvin uses the same 273.14 offset as K.
                        check = (double)this.getValueAt(iDeviceNo, row, TEMPERATURE_DEGC_FIELD) + 273.14;
                        return Common.Constants.GetFormatedValue(check);
                    // Dew point = 1 / (1/(T+K) - ln(RH/100)/B) - K. For 25 C and 50 %RH: 1/298.14
                    // = 0.0033541, ln(0.5)/5420 = -0.0001279, their difference is 0.0034820, its
                    // inverse 287.19, and minus K gives 14.05 C.
                    case DEW_POINT_DEGC_FIELD:
                        numerator = 1.0;
                        midNumerator1 = 1.0;
                        T = (double)this.getValueAt(iDeviceNo, row, 1);
                        midDenominator1 = T + K;
                        middleValue1 = midNumerator1 / midDenominator1;

                        RH1 = (double)this.getValueAt(iDeviceNo, row, 2);
                        RH = RH1 / 100;
                        // At 0 %RH Math.Log returns negative infinity, the denominator becomes
                        // infinite and the result comes out as -K.
                        midNumerator2 = Math.Log(RH);
                        middleValue2 = midNumerator2 / B;
                        denominator = middleValue1 - middleValue2;
                        dewPoint1 = numerator / denominator;
                        dewPoint = dewPoint1 - K;
                        return Common.Constants.GetFormatedValue(dewPoint);
                    case DEW_POINT_DEGF_FIELD:
                        numerator = 1.0;
                        midNumerator1 = 1.0;
                        // Field 1 is Celsius, so the same Kelvin offset and constant B apply. The
                        // result is reduced by K like the Celsius case and then converted to Fahrenheit.
                        T = (double)this.getValueAt(iDeviceNo, row, 1);
                        midDenominator1 = T + K;
                        middleValue1 = midNumerator1 / midDenominator1;

                        RH1 = (double)this.getValueAt(iDeviceNo, row, 2);
                        RH = RH1 / 100;
                        midNumerator2 = Math.Log(RH);
                        middleValue2 = midNumerator2 / B;
                        denominator = middleValue1 - middleValue2;
                        dewPoint1 = numerator / denominator;
                        // With the same 25 C, 50 %RH reading: 14.05 * 1.8 + 32 = 57.29 F.
                        dewPoint = (dewPoint1 - K) * 1.8 + 32;
                        return Common.Constants.GetFormatedValue(dewPoint);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a row or device index out of range, shows the exception
                // text and falls through to return null.
                MessageBox.Show(ex.ToString());
            }
            // Also reached for a field number outside 0 to 6.
            return null;
        }
        /// <summary>
        /// This method returns the selected column list.
        /// </summary>
        /// <returns></returns>
        public List<int> getColmunList()
        {
            // Returns the live list, so changes the caller makes to it affect loadDataTable.
            return columnList;
        }
        /// <summary>
        /// This method returns the column count
        /// </summary>
        /// <returns></returns>
        public int getColumnCount()
        {
            // One column for the date plus each device's channel count; two devices with 2
            // channels each give 5.
            int count = DATE_AND_TIME_FIELD +1 ;
            foreach (LMDevice device in lstLMDevice)
            {
                count = count + device.getBatchChannelCount();
            }
            return count;
        }
        /// <summary>
        /// This method returns the datas count
        /// </summary>
        /// <returns></returns>
        public int getDataLength()
        {
            // Starts at int.MaxValue, which is returned unchanged when there are no devices.
            int count = int.MaxValue;
            foreach (LMDevice dev in lstLMDevice)
            {
                int countData = dev.getBatchDataCount();
                // The strict comparison keeps the first device on ties; date takes that device's
                // BatchDateTime.
                if (count > countData)
                {
                    
                    count = countData;
                    date = dev.BatchDateTime;
                }
            }
            return count;
        }
        /// <summary>
        /// This method returns the row count
        /// </summary>
        /// <returns></returns>
        public int getRowCount()
        {
            // Recomputed on every call by walking all devices.
            return this.getDataLength();
        }
        public char getSupportedSensors()
        {
            return this.littleMasterFileData.getSupportedSensors();
        }
        public double getAlarmTempHigh()
        {
            return this.littleMasterFileData.getAlarmTempHigh();
        }
        public double getAlarmTempLow()
        {
            return this.littleMasterFileData.getAlarmTempLow();
        }
        public double getAlarmHumHigh()
        {
            return this.littleMasterFileData.getAlarmHumHigh();
        }
        public double getAlarmHumLow()
        {
            return this.littleMasterFileData.getAlarmHumLow();
        }
        public long getStartDate()
        {
            return this.littleMasterFileData.getStartTime();
        }
        public long getEndDate()
        {
            return this.littleMasterFileData.getStopTime();
        }
        public DateTime filterMinDateTime
        {
            get { return this.filterMinDate; }
            set { this.filterMinDate = value; }
        }
        public DateTime filterMaxDateTime
        {
            get { return this.filterMaxDate; }
            set { this.filterMaxDate = value; }
        }
        public void loadDataTable()
        {
            this.Clear();
            // Nothing is loaded for a null or empty device list, which also keeps getDataLength
            // from returning int.MaxValue here.
            if (!(lstLMDevice?.Count > 0))
            {
                return;
            }
            DataRow newRow;
            int colCount = this.Columns.Count - 1;
            // The inner loop below is bounded by the number of selected fields.
            colCount = columnList.Count;
            // getDataLength is evaluated again on every pass of the loop.
            for (int row = 0; row < getDataLength(); row++)
            {
                // Each row's time comes from the first device only and decides the filter for all
                // devices in that row.
                DateTime dateAndTime = (DateTime)getValueAt(0, row, 0);
                // Both bounds are inclusive.
                if ((dateAndTime.Ticks >= this.filterMinDateTime.Ticks)
                   && !(dateAndTime.Ticks > this.filterMaxDateTime.Ticks))
                {
                    newRow = this.NewRow();
                    // The callers make this a DateTime column; the grids format it themselves.
                    newRow["Date And Time"] = dateAndTime;
                    for (int index = 0; index < lstLMDevice.Count; index++)
                    {
                        LMDevice dev = lstLMDevice[index];
                        // Starts at 1, so the first entry of columnList is not written here; the
                        // date is written once per row above.
                        for (int col = 1; col < colCount; col++)
                        {
                            // The column name is the device serial, a newline, then the field
                            // name, so each device gets its own copy of each field.
                            newRow[dev.SerialNumber + "\n" + this.getColumnName(this.columnList[col])] = this.getValueAt(index, row, this.columnList[col]);
                        }
                    }
                    this.Rows.Add(newRow);
                }
            }
        }
    }
}
