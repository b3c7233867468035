/*
 * Builds a DataTable of summary statistics per enabled device, with six fixed rows: time of
 * minimum, minimum, time of maximum, maximum, average and MKT. It has one column per device and
 * selected field. Callers run initColumnList, then setColumnList for each field, then set the
 * activation energy and time filters before calling loadDataTable. For each device, loadDataTable
 * merges plain and tagged readings, filters them by time, and fills cells through getValueAt,
 * converted to each column's unit. getMinimum, getMaximum and getAverage instead scan a separate
 * LittleMasterDataTable and record the matching timestamps in private fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LMView
{
    class MinMaxDataTable : DataTable
    {
        /// <summary>
        /// Holds the field codes chosen through setColumnList; loadDataTable starts filling at
        /// index 1, so the entry at index 0 gets no cell of its own.
        /// </summary>
        private List<int> columnList;

        private const int DATE_AND_TIME_FIELD = 0;
        private const int TEMPERATURE_DEGC_FIELD = 1;
        private const int HUMIDITY_FIELD = 2;
        private const int TEMPERATURE_DEGF_FIELD = 3;
        private const int TEMPERATURE_DEGK_FIELD = 4;
        private const int DEW_POINT_DEGC_FIELD = 5;
        private const int DEW_POINT_DEGF_FIELD = 6;

        /// <summary>
        /// Pattern for the minimum and maximum timestamps; the constructor replaces it with the
        /// first device's configured format when one exists.
        /// </summary>
        public string DateTimeFormat { get; private set; } = "dd-MM-yy HH:mm";


        private LittleMasterFileData littleMasterFileData;
        private LittleMasterDataTable littleMasterDataTable;
        private List<LMDevice> lstLMDevice;
        /// <summary>
        /// Stays 0, so a scan by getMinimum or getMaximum that finds no row in range leaves the
        /// stored tick count at 0.
        /// </summary>
        private long stopDateTime = 0;
        public DateTime filterMinDateTime { get; set; } = DateTime.MinValue;
        public DateTime filterMaxDateTime { get; set; } = DateTime.MaxValue;
        private long minDateTime;
        private long maxDateTime;
        /// <summary>
        /// Feeds the MKT row; it stays 0 until setActivationEnergy is called.
        /// </summary>
        private double activationEnergy;
        public MinMaxDataTable(LittleMasterFileData littleMasterFileData, LittleMasterDataTable littleMasterDataTable)
        {
            this.littleMasterFileData = littleMasterFileData;
            this.littleMasterDataTable = littleMasterDataTable;
            this.lstLMDevice = littleMasterFileData.getEnableLMDevices();
            // Only the first enabled device decides the format; a null or empty list, or a missing
            // configuration, keeps the default.
            if (lstLMDevice?.Count > 0 && lstLMDevice[0].BatchConfiguration != null)
                DateTimeFormat = lstLMDevice[0].BatchConfiguration.GetDateTimeFormat();
            else
                DateTimeFormat = "dd-MM-yy HH:mm";
        }

        /// <summary>
        /// Six rows, matching getRowHeader indexes 0 to 5.
        /// </summary>
        public int getRowCount()
        {
            return 6;
        }
        public void initColumnList()
        {
            this.columnList = new List<int>();
        }
        /// <summary>
        /// Codes 0 to 6 are appended, duplicates included, and any other value is ignored.
        /// initColumnList must run first, or columnList is null and Add throws.
        /// </summary>
        public void setColumnList(int column)
        {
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
        /// One date column plus every channel array of every device; e.g. two devices with 2 and 1
        /// channels give 4.
        /// </summary>
        public int getColumnCount()
        {
            int count = 1;
            foreach (LMDevice lmDevice in this.lstLMDevice)
            {
                count += lmDevice.getBatchChannelCount();
            }

            return count;
        }

        public string getColumnName(int column)
        {
            switch (column)
            {
                case DATE_AND_TIME_FIELD:
                    return "Date And Time";
                case TEMPERATURE_DEGC_FIELD:
                    return "Temperature (C)";
                case HUMIDITY_FIELD:
                    return "Humidity (%RH)";
                case TEMPERATURE_DEGF_FIELD:
                    return "Temperature (F)";
                case TEMPERATURE_DEGK_FIELD:
                    return "Temperature (K)";
                case DEW_POINT_DEGC_FIELD:
                    return "Dew Point (C)";
                case DEW_POINT_DEGF_FIELD:
                    return "Dew Point (F)";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Rows 1 and 3 have empty headers because they hold the values whose timestamps rows 0 and
        /// 2 show.
        /// </summary>
        public string getRowHeader(int row)
        {
            switch (row)
            {
                case 0:
                    return "Minimum";
                case 1:
                    return "";
                case 2:
                    return "Maximum";
                case 3:
                    return "";
                case 4:
                    return "Average";
                case 5:
                    return "MKT";
                default:
                    return "";
            }
        }

        /// <summary>
        /// The list must be non-empty; FirstOrDefault would yield null and the dereference below
        /// would throw, so loadDataTable writes "--" instead of calling this for empty lists. The
        /// humidity column takes the humidity of each reading, every other column its temperature.
        /// </summary>
        public Object getValueAt(List<BatchData> lstBatchDataWithAlarm, int iRow, int iCol)
        {
            object value = "";
            object minValue = "";
            object maxValue = "";
            string datetime = "";
            // Selects which field of a reading is measured; only the humidity code reads HumValue.
            Func<BatchData, double> reading = i => (iCol == HUMIDITY_FIELD) ? i.HumValue : i.TempValue;
            if (lstLMDevice != null)
            {
                if (iRow == 0)
                {
                    // The list arrives sorted by time and OrderBy is stable, so among equal minima
                    // the earliest reading is reported. OrderByDescending below is also stable, so
                    // ties for the maximum likewise pick the earliest reading.
                    BatchData bd = lstBatchDataWithAlarm.OrderBy(reading).FirstOrDefault();
                    datetime = bd.DataTime.ToString(DateTimeFormat);
                    value = datetime;
                    return value;
                }
                else if (iRow == 1)
                {
                    BatchData bd = lstBatchDataWithAlarm.OrderBy(reading).FirstOrDefault();
                    // The raw value is converted to the column's unit before formatting, e.g. a
                    // 20.0 °C minimum in the Fahrenheit column becomes 68.
                    minValue = Constants.GetFormatedValue((double)ConvertDataToUnit(iCol, reading(bd))).ToString();
                    value = minValue;
                    return value;
                }
                else if (iRow == 2)
                {
                    BatchData bd = lstBatchDataWithAlarm.OrderByDescending(reading).FirstOrDefault();
                    datetime = bd.DataTime.ToString(DateTimeFormat);
                    value = datetime;
                    return value;
                }
                else if (iRow == 3)
                {
                    BatchData bd = lstBatchDataWithAlarm.OrderByDescending(reading).FirstOrDefault();
                    maxValue = Constants.GetFormatedValue((double)ConvertDataToUnit(iCol, reading(bd))).ToString();
                    value = maxValue;
                    return value;
                }
                else if (iRow == 4)
                {
                    // Averaging happens in raw units and the result is converted afterwards; since
                    // the conversions are linear, this equals the average of converted values.
                    double avgValue = lstBatchDataWithAlarm.Average(reading);
                    value = Constants.GetFormatedValue((double)ConvertDataToUnit(iCol, avgValue));
                    return value;
                }
                else if (iRow == 5)
                {
                    // MKT applies only to temperature columns; humidity and dew point columns,
                    // matched by name, show "-".
                    if (getColumnName(iCol) == "Humidity (%RH)" || getColumnName(iCol) == "Dew Point (C)" || getColumnName(iCol)== "Dew Point (F)")
                        return "-";

                    // Constants.calculateMKT receives the time-filtered readings and
                    // activationEnergy, and its result is then converted to the column's unit.
                    var mkt = Constants.GetFormatedValue((double)ConvertDataToUnit(iCol, Constants.calculateMKT(lstBatchDataWithAlarm, activationEnergy)));
                    value = mkt;
                    return value;
                }
            }

            // Reached when lstLMDevice is null or iRow lies outside 0 to 5.
            return null;
        }

        /// <summary>
        /// Fahrenheit is value*1.8+32, e.g. 25 gives 77, and Kelvin adds 273.14, e.g. 25 gives
        /// 298.14. Dew point codes and any other code return the value unchanged.
        /// </summary>
        private double ConvertDataToUnit(int column, double dataValue)
        {
            switch (column)
            {
                case DATE_AND_TIME_FIELD:
                    return dataValue;
                case TEMPERATURE_DEGC_FIELD:
                    return dataValue;
                case HUMIDITY_FIELD:
                    return dataValue;
                case TEMPERATURE_DEGF_FIELD:
                    return (dataValue * 1.8 + 32);
                case TEMPERATURE_DEGK_FIELD:
                    return (dataValue + 273.14);
            }

            return dataValue;
        }


        public void loadDataTable()
        {
            double value;
            double minValue;
            double maxValue;
            double avgValue;
            double mktValue;
            int noOfRows = 0;
            string datetime;

            // Any exception, e.g. a column name missing from the table or a null columnList, ends
            // loading silently and keeps the rows already added.
            try
            {
                this.Clear();
                DataRow dr;
                int noOfColumn = this.Columns.Count - 1;

                
                // The loop bound comes from the selected field list, which replaces the count
                // taken from Columns.
                noOfColumn = this.columnList.Count;

                for (int row = 0; row < this.getRowCount(); row++)
                {
                    dr = this.NewRow();
                    for (int deviceCount = 0; deviceCount < lstLMDevice.Count; deviceCount++)
                    {
                        LMDevice device = lstLMDevice[deviceCount];

                        // Copied so that AddRange grows a new list instead of the device's own
                        // BatchData1.
                        List<BatchData> lstBatchDataWithAlarm = new List<BatchData>(lstLMDevice[deviceCount].BatchData1);

                        // Tagged readings join the statistics except for date/time-set, time-set,
                        // sensor-error, pause and resume records.
                        lstBatchDataWithAlarm.AddRange(lstLMDevice[deviceCount].TaggedData.Where(x => x.GetDataType() != BatchData.enumDataType.DATE_TIME_SET)
                            .Where(x => x.GetDataType() != BatchData.enumDataType.TIME_SET)
                            .Where(x => x.GetDataType() != BatchData.enumDataType.SENSOR_ERROR)
                            .Where(x => x.GetDataType() != BatchData.enumDataType.PAUSE_DATA)
                            .Where(x=> x.GetDataType() != BatchData.enumDataType.RESUME_FROM_PAUSE).ToList()); ;
                        // The bounds are inclusive at both ends; sorting by time first is what
                        // makes the tie-breaking in getValueAt pick the earliest reading.
                        var sortedProcess = lstBatchDataWithAlarm.OrderBy(x => x.DataTime).Where(bd => bd.DataTime >= filterMinDateTime && bd.DataTime <= filterMaxDateTime).ToList();
                        for (int col = 1; col < noOfColumn; col++)
                        {
                            // A device with no readings in range gets "--" in every one of its
                            // cells.
                            if (sortedProcess.Count > 0)
                                dr[device.SerialNumber + "\n" + this.getColumnName((this.columnList[col]))] = this.getValueAt(sortedProcess, row, this.columnList[col]);
                            else
                                dr[device.SerialNumber + "\n" + this.getColumnName((this.columnList[col]))] = "--";
                        }
                    }
                    // The date column carries no statistic, so each of the six rows gets "--".
                    dr["Date And Time"] = "--";
                    this.Rows.Add(dr);
                }
            }
            catch (Exception)
            {
               
            }
        }

        /// <summary>
        /// Filters with littleMasterDataTable's own bounds, not this table's. It returns 0 when
        /// that table is empty, and double.MaxValue when no row is in range. Strict less-than keeps
        /// the earliest of equal minima, and its ticks go to minDateTime.
        /// </summary>
        public double getMinimum(int iDeviceNo, int iColumn)
        {
            if (littleMasterDataTable.getRowCount() == 0)
                return 0;

            double minValue = double.MaxValue;

            this.minDateTime = this.stopDateTime;

            for (int i = 0; i < littleMasterDataTable.getRowCount(); i++)
            {
                DateTime dtItem = (System.DateTime)littleMasterDataTable.getValueAt(0, i, MinMaxDataTable.DATE_AND_TIME_FIELD);
                if (dtItem.Ticks < littleMasterDataTable.filterMinDateTime.Ticks)
                    continue;

                if (dtItem.Ticks > littleMasterDataTable.filterMaxDateTime.Ticks)
                    continue;

                double temp = ((double)littleMasterDataTable.getValueAt(iDeviceNo, i, iColumn));
                if (temp < minValue)
                {
                    minValue = temp;
                    this.minDateTime = dtItem.Ticks;
                }
            }
            return minValue;

        }
        /// <summary>
        /// Mirror of getMinimum: it returns double.MinValue when no row is in range, and stores the
        /// ticks of the earliest equal maximum in maxDateTime.
        /// </summary>
        public double getMaximum(int iDeviceNo, int iColumn)
        {
            if (littleMasterDataTable.getRowCount() == 0)
                return 0;

            double maxValue = double.MinValue;

            this.maxDateTime = this.stopDateTime;

            for (int i = 0; i < littleMasterDataTable.getRowCount(); i++)
            {
                DateTime dtItem = (System.DateTime)littleMasterDataTable.getValueAt(0, i, MinMaxDataTable.DATE_AND_TIME_FIELD);
                if (dtItem.Ticks < littleMasterDataTable.filterMinDateTime.Ticks)
                    continue;

                if (dtItem.Ticks > littleMasterDataTable.filterMaxDateTime.Ticks)
                    continue;

                double temp = ((double)littleMasterDataTable.getValueAt(iDeviceNo, i, iColumn));
                if (temp > maxValue)
                {
                    maxValue = temp;
                    this.maxDateTime = dtItem.Ticks;
                }
            }
            return maxValue;
        }
        /// <summary>
        /// Sums in-range values from littleMasterDataTable and divides by their count. The result
        /// is rounded to two decimals through format and parse, e.g. 21.456 becomes 21.46.
        /// </summary>
        public double getAverage(int iDeviceNo, int iColumn)
        {
            int count = 0;
            if (littleMasterDataTable.getRowCount() == 0)
                return 0;

            double totalValue = 0;

            for (int i = 0; i < littleMasterDataTable.getRowCount(); i++)
            {
                if (((System.DateTime)littleMasterDataTable.getValueAt(0, i, MinMaxDataTable.DATE_AND_TIME_FIELD)).Ticks >= littleMasterDataTable.filterMinDateTime.Ticks &&
                    ((System.DateTime)littleMasterDataTable.getValueAt(0, i, MinMaxDataTable.DATE_AND_TIME_FIELD)).Ticks <= littleMasterDataTable.filterMaxDateTime.Ticks)
                {
                    double temp = ((double)littleMasterDataTable.getValueAt(iDeviceNo, i, iColumn));
                    totalValue += temp;
                    count++;
                }
            }
            totalValue /= count;
            return double.Parse((string.Format("{0:0.00}", totalValue)));
        }

        /// <summary>
        /// Must be set before loadDataTable for the MKT row to use it.
        /// </summary>
        public void setActivationEnergy(double dActivationEnergy)
        {
            this.activationEnergy = dActivationEnergy;
        }
    }
}
