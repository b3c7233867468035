/*
 * Builds a DataTable with one row per timestamp, where each enabled device supplies one Celsius
 * temperature column. The device list is read once from LittleMasterFileData at construction.
 * loadDataTable walks the row indexes given by getDataLength and reads each row's timestamp from
 * device 0. It skips rows outside the filter bounds, then writes each device's value under the
 * column named by its serial number, a newline and "Temperature (C)". Columns with those names
 * must already exist, because only rows are added here. Set both filter properties first: left
 * unset, they are both DateTime.MinValue, so every later row is skipped.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace LMView
{
    class MKTDataTable : DataTable
    {
        private const int DATE_AND_TIME_FIELD = 0;
        private const int TEMPERATURE_DEGC_FIELD = 1;
        private const int HUMIDITY_FIELD = 2;
        private const int TEMPERATURE_DEGF_FIELD = 3;
        private const int TEMPERATURE_DEGK_FIELD = 4;
        private const int DEW_POINT_DEGC_FIELD = 5;
        private const int DEW_POINT_DEGF_FIELD = 6;

        private LittleMasterFileData littleMasterFileData;
        private List<LMDevice> lstLMDevice;
        private DateTime[] date = null;
        private DateTime filterMinDate;
        private DateTime filterMaxDate;

        public MKTDataTable(LittleMasterFileData littleMasterFileData)
        {
            this.littleMasterFileData = littleMasterFileData;
            this.lstLMDevice = littleMasterFileData.getEnableLMDevices();
        }

        public int getColumnCount()
        {
            // Always 1, since only the Celsius temperature is filled per device.
            return 1;
        }

        /// <summary>
        /// Returns the shortest BatchData1 count across devices, so every row index is valid for
        /// each one; e.g. counts 10, 8 and 12 give 8. With no devices it stays int.MaxValue. It
        /// also stores the BatchDateTime of the strictly shortest device in date.
        /// </summary>
        public int getDataLength()
        {
            int length = int.MaxValue;
            foreach (LMDevice lmDevice in lstLMDevice)
            {
                int templength = lmDevice.getBatchDataCount();
                if (length > templength)
                {
                    length = templength;
                    date = lmDevice.BatchDateTime;
                }
            }

            return length;
        }

        /// <summary>
        /// Column 0 gives the reading's timestamp. Column 1 gives the temperature rounded to two
        /// decimals through a format-then-parse round trip, e.g. 21.456 becomes 21.46. Any other
        /// column, or any exception such as an index out of range, returns null.
        /// </summary>
        public Object getValueAt(int iDeviceNo, int row, int col)
        {
            try
            {
                switch (col)
                {
                    case 0:
                        return lstLMDevice[iDeviceNo].BatchData1[row].DataTime;
                       
                    case 1:
                        return double.Parse(string.Format("{0:0.00}", lstLMDevice[iDeviceNo].BatchData1[row].TempValue));
                       
                }
            }
            catch
            {
            }
            return null;
        }

        public string getColumnName(int column)
        {
            switch (column)
            {
                case 0:
                    return "Date And Time";
                case 1:
                    return "Temperature (C)";
                case 2:
                    return "Humidity (%RH)";
                case 3:
                    return "Temperature (F)";
                case 4:
                    return "Temperature (K)";
                case 5:
                    return "Dew Point (C)";
                case 6:
                    return "Dew Point (F)";
                default:
                    return "";
            }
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
            DataRow dr;
            int noOfColumn = this.getColumnCount();

            // getDataLength is evaluated again on every iteration.
            for (int i = 0; i < getDataLength(); i++)
            {
                // Timestamps come from device 0 only; every other device's value at the same index
                // is placed in the same row.
                DateTime dt = (System.DateTime)getValueAt(0, i, MKTDataTable.DATE_AND_TIME_FIELD);
                if (dt.Ticks < filterMinDateTime.Ticks)
                    continue;

                if (dt.Ticks > filterMaxDateTime.Ticks)
                    continue;

                dr = this.NewRow();
                for (int deviceCount = 0; deviceCount < lstLMDevice.Count; deviceCount++)
                {
                    LMDevice device = lstLMDevice[deviceCount];
                    // Formatting with "F" and parsing back gives two decimal places in the current
                    // culture.
                    dr[device.SerialNumber + "\n" + this.getColumnName(MKTDataTable.TEMPERATURE_DEGC_FIELD)] = double.Parse(string.Format("{0:F}", this.getValueAt(deviceCount, i, MKTDataTable.TEMPERATURE_DEGC_FIELD)));
                }
                this.Rows.Add(dr);
            }
        }
    }
}
