/*
 * Builds a two-row table of alarm limits for the enabled devices of a file: row 0 holds the low
 * limits and row 1 the high limits, for each device and each chosen quantity. The constructor
 * takes the device list once. initColumnList and setColumnList choose quantities by index 0 to 6,
 * and loadDataTable then fills one table row per limit row through getValueAt. getValueAt reads
 * temperature limits from each device's batch configuration and humidity limits from the file. It
 * derives Fahrenheit, Kelvin and dew point values by calling itself for those two.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace LMView
{
    class AlarmDataTable : DataTable
    {
        /// <summary>
        /// Holds the chosen quantity indices in the order they were added. It is null until
        /// initColumnList runs, and loadDataTable walks it exactly as it stands, repeats included.
        /// </summary>
        List<int> columnList;

        public AlarmDataTable(LittleMasterFileData lmFileData)
        {
            this.littleMasterFileData = lmFileData;
            // The device list is taken once here, and every other member reads this field.
            lstLMDevice = this.littleMasterFileData.getEnableLMDevices();
        }

        private const int DATE_AND_TIME_FIELD = 0;
        private const int TEMPERATURE_DEGC_FIELD = 1;
        private const int HUMIDITY_FIELD = 2;
        private const int TEMPERATURE_DEGF_FIELD = 3;
        private const int TEMPERATURE_DEGK_FIELD = 4;
        private const int DEW_POINT_DEGC_FIELD = 5;
        private const int DEW_POINT_DEGF_FIELD = 6;

        private LittleMasterFileData littleMasterFileData;
        private List<LMDevice> lstLMDevice;
        

        public int getRowCount()
        {
            // There are two rows, low limits then high limits, whenever a device list exists; a
            // null list gives no rows.
            if (lstLMDevice == null) return 0;
            return 2;
        }
        public String getChannelTags(int modelIndex)
        {
            return "Ch  + batch.getBatchConfig().getChannelConfigs()[modelIndex].getChannelNumber()";
        }


        public int getColumnCount()
        {
            int iColumnDataCount = 1; // for adding date and time column
            // Counts one column for date and time plus one per batch channel of each enabled
            // device. Unlike getRowCount, this needs a non-null device list.
            foreach (LMDevice _lmDevice in lstLMDevice)
            {
                iColumnDataCount += _lmDevice.getBatchChannelCount();
            }
            return iColumnDataCount;
            
        }

        public void initColumnList()
        {
            // Must run before setColumnList and loadDataTable. Running it again drops every
            // earlier choice.
            columnList = new List<int>();
        }

        /// <summary>
        /// This method allows to select the visible column for this model.
        /// </summary>
        /// <param name="column"></param>
        public void setColumnList(int column)
        {
            // Only indices 0 to 6 are kept and any other value is ignored. A repeated index is
            // added again, so the list can hold duplicates.
            switch (column)
            {
               
                case 0:
                    columnList.Add(column);
                    break;
                case 1:
                    columnList.Add(column);
                    break;
                case 2:
                    columnList.Add(column);
                    break;
                case 3:
                    columnList.Add(column);
                    break;
                case 4:
                    columnList.Add(column);
                    break;
                case 5:
                    columnList.Add(column);
                    break;
                case 6:
                    columnList.Add(column);
                    break;
            }
        }

        public String getColumnName(int column)
        {
            // This index-to-header mapping is shared with loadDataTable, which joins it to each
            // device's serial number. An unknown index gets an empty name.
            switch (column)
            {
                case 0: return "Date And Time";
                case 1: return "Temperature (C)";
                case 2: return "Humidity (%RH)";
                case 3: return "Temperature (F)";
                case 4: return "Temperature (K)";
                case 5: return "Dew Point (C)";
                case 6: return "Dew Point (F)";
                default:
                    return "";
            }
        }


        public Type getColumnClass(int col)
        {
            return typeof(double);
        }

        public object getValueAt(int iDeviceNo, int row, int col)
        {
            // Row 0 asks for the low limit and row 1 for the high. Derived quantities call this
            // method again for column 1 or 2. Any exception, including unboxing a null from such a
            // call, ends in the null result below.
            double value = 0;
            try
            {
                switch (col)
                {
                    case 0:
                        // Column 0 returns the device's reading time at this row index instead of
                        // a limit.
                        return lstLMDevice[iDeviceNo].BatchData1[row].DataTime;
                    case 1://C
                        // Each limit is formatted to two decimals and parsed back, so the boxed
                        // double is already rounded: 21.456 comes back as 21.46.
                        if (row == 0)
                            return  Double.Parse(string.Format("{0:0.00}", lstLMDevice[iDeviceNo].BatchConfiguration.getAlarmTempLow()));
                        return  Double.Parse(string.Format("{0:0.00}", lstLMDevice[iDeviceNo].BatchConfiguration.getAlarmTempHigh()));
                    case 2:
                        // The humidity limits are the file's, as the graph's humidity band uses.
                        if (row == 0)
                            return Double.Parse(string.Format("{0:0.00}", littleMasterFileData.getAlarmHumLow()));
                        return Double.Parse(string.Format("{0:0.00}", littleMasterFileData.getAlarmHumHigh()));
                    case 3://F
                        // Converts the Celsius limit of the same row to Fahrenheit, rounded to one
                        // decimal: a limit of 25 gives 77.0.
                        value = ((Double)getValueAt(iDeviceNo, row, 1)) * 1.8 + 32;
                        value = Math.Round(value * 10) / 10;
                        return Double.Parse(string.Format("{0:0.00}", value));
                    case 4://K
                        // The Kelvin offset used is 273.14, and the result is rounded to one
                        // decimal, so 25 gives 298.14, kept as 298.1.
                        value = ((Double)getValueAt(iDeviceNo, row, 1)) + 273.14;
                        value = Math.Round(value * 10) / 10;
                        return Double.Parse(string.Format("{0:0.00}", value));
                    case 5: //C - dew point
                        // The dew point is 1 / (1 / (T + K) - ln(RH / 100) / B) - K, using the
                        // temperature and humidity limits of the same row. For T = 20 and RH = 50:
                        // 1 / 293.14 = 0.0034113 and ln 0.5 / 5420 = -0.0001279, so the result is
                        // 1 / 0.0035392 = 282.55, less 273.14, giving 9.4. A humidity of 0 makes
                        // the log minus infinity, so the result becomes -273.1.
                        numerator = 1;
                        midNumerator1 = 1;

                        T = ((Double)getValueAt(iDeviceNo, row, 1));
                        midDenominator1 = T + K; // (Temperature +273.14) = Tk
                        middleValue1 = midNumerator1 / midDenominator1;

                        RH1 = ((Double)getValueAt(iDeviceNo, row, 2));
                        RH = RH1 / 100;
                        midNumerator2 = Math.Log(RH);
                        middleValue2 = midNumerator2 / B;
                        denominator = middleValue1 - middleValue2;

                        dewPoint1 = (numerator / denominator);
                        dewPoint = dewPoint1 - K;
                        dewPoint = Math.Round(dewPoint * 10) / 10;
                        return Double.Parse(string.Format("{0:0.00}", dewPoint));
                    case 6://F - dew point
                        // This is the same dew point as column 5, turned into Fahrenheit before
                        // rounding. The example above gives 9.408 * 1.8 + 32 = 48.9.
                        numerator = 1;
                        midNumerator1 = 1;

                        T = ((Double)getValueAt(iDeviceNo, row, 1));
                        midDenominator1 = T + K; // (Temperature +273.14) = Tk
                        middleValue1 = midNumerator1 / midDenominator1;

                        RH1 = ((Double)getValueAt(iDeviceNo, row, 2));
                        RH = RH1 / 100;
                        midNumerator2 = Math.Log(RH);
                        middleValue2 = midNumerator2 / B;
                        denominator = middleValue1 - middleValue2;

                        dewPoint1 = (numerator / denominator);
                        dewPoint = dewPoint1 - K;
                        dewPoint = dewPoint * 1.8 + 32;
                        dewPoint = Math.Round(dewPoint * 10) / 10;
                        return Double.Parse(string.Format("{0:0.00}", dewPoint));

                }
            }
            catch (Exception ee)
            {
            }
            return null;
        }

        /// <summary>
        /// These are scratch values for the dew-point cases. Each case writes every one it reads
        /// before using it, so nothing carries over between calls. K and B hold the fixed terms of
        /// the formula and are never written.
        /// </summary>
        private double numerator;
        private double denominator;
        private double midNumerator1;
        private double midNumerator2;
        private double midDenominator1;
        private double middleValue1;
        private double middleValue2;
        private double dewPoint;
        private double dewPoint1;
        private double T;
        private double RH1;
        private double RH;
        private double K = 273.14;
        private int B = 5420;


        public void loadDataTable()
        {
            // Clear removes the old rows but keeps the columns, so the fill below writes into the
            // existing layout.
            this.Clear();
            try
            {
                DataRow dataTableRow;

                for (int iRowCount = 0; iRowCount < this.getRowCount(); iRowCount++)
                {
                    dataTableRow = this.NewRow();
                    for (int iLMDeviceCount = 0; iLMDeviceCount < lstLMDevice.Count; iLMDeviceCount++)
                    {
                        LMDevice lmDevice = lstLMDevice[iLMDeviceCount];
                        for (int iColumnListCount = 0; iColumnListCount < columnList.Count; iColumnListCount++)
                        {
                            // Each cell goes into a column named by the serial number, a newline
                            // and the quantity header, and that column must already exist in the
                            // table. The value is formatted with F and parsed back in the current
                            // culture. A missing column or a value that fails to parse throws, and
                            // the catch below then ends the fill with only the rows added so far.
                            dataTableRow[lmDevice.SerialNumber + "\n" + getColumnName(columnList[iColumnListCount])] = Double.Parse(String.Format("{0:F}", this.getValueAt(iLMDeviceCount, iRowCount, columnList[iColumnListCount])));
                        }
                    }
                    Rows.Add(dataTableRow);

                }//row for loop
            }
            catch (Exception e)
            {
            }
        }
    }
}
