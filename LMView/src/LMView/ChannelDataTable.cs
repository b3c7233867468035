/*
 * Builds a DataTable of header rows describing the channels of the enabled devices in the loaded
 * file data. Each row is one of five fixed kinds: device name, channel number, channel name, tag
 * and unit. Each column pairs one device with one selected field. Callers construct the table,
 * call initColumnList, call setColumnList once per wanted field id, then loadDataTable. The table
 * adds no columns itself, so columns named serial number plus newline plus field name must already
 * exist.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using HIDCommunications;
using GraphicsUtility.Utility;

namespace LMView
{
    public class ChannelDataTable : DataTable
    {
        /// <summary>
        /// Field ids 0–6; setColumnList accepts only these and getColumnName maps them to headings.
        /// </summary>
        private const int DATE_AND_TIME_FIELD = 0;
        private const int TEMPERATURE_DEGC_FIELD = 1;
        private const int HUMIDITY_FIELD = 2;
        private const int TEMPERATURE_DEGF_FIELD = 3;
        private const int TEMPERATURE_DEGK_FIELD = 4;
        private const int DEW_POINT_DEGC_FIELD = 5;
        private const int DEW_POINT_DEGF_FIELD = 6;

        /// <summary>
        /// Row kinds 0–4, chosen by the row argument of getValueAt; their count matches the five
        /// rows from getRowCount.
        /// </summary>
        private const int DEVICE_NAME = 0;
        private const int CHANNEL_NUMBER = 1;
        private const int CHANNEL_NAME = 2;
        private const int CHANNEL_TAG = 3;
        private const int CHANNEL_UNIT = 4;

        private LittleMasterFileData littleMasterFileData = null;
        private List<LMDevice> lstLMDevice = null;
        private List<int> columnList = null;

        public ChannelDataTable(LittleMasterFileData lmFileData)
        {
            littleMasterFileData = lmFileData;
            lstLMDevice = littleMasterFileData.getEnableLMDevices();
        }

        /// <summary>
        /// Zero when there is no device list, otherwise always five rows, one per row kind.
        /// </summary>
        public int getRowCount()
        {
            if (lstLMDevice == null)
                return 0;

            return 5;
        }

        public String getChannelTags(int modelIndex)
        {
            return "Ch  + batch.getBatchConfig().getChannelConfigs()[modelIndex].getChannelNumber()";
        }

        /// <summary>
        /// Sums getBatchChannelCount over the enabled devices; with a null device list the foreach
        /// throws.
        /// </summary>
        public int getColumnCount()
        {
            int iRetCount = 0;
            foreach (LMDevice lmDevice in lstLMDevice)
            {
                iRetCount += lmDevice.getBatchChannelCount();
            }

            return iRetCount;
        }

        /// <summary>
        /// Must run before setColumnList and loadDataTable, which would otherwise meet a null list.
        /// </summary>
        public void initColumnList()
        {
            columnList = new List<int>();
        }

        /// <summary>
        /// Ids outside 0–6 are ignored; a repeated id is added again, so its column is written
        /// twice per device.
        /// </summary>
        public void setColumnList(int column)
        {
            switch (column)
            {
                case DATE_AND_TIME_FIELD:
                    columnList.Add(column);
                    break;
                case TEMPERATURE_DEGC_FIELD:
                    columnList.Add(column);
                    break;
                case HUMIDITY_FIELD:
                    columnList.Add(column);
                    break;
                case TEMPERATURE_DEGF_FIELD:
                    columnList.Add(column);
                    break;
                case TEMPERATURE_DEGK_FIELD:
                    columnList.Add(column);
                    break;
                case DEW_POINT_DEGC_FIELD:
                    columnList.Add(column);
                    break;
                case DEW_POINT_DEGF_FIELD:
                    columnList.Add(column);
                    break;
            }

        }
        public String getColumnName(int column)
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
            }

            // Any unknown id yields an empty heading.
            return "";
        }

        public Type getColumnClass(int col)
        {
            return typeof(string);
        }

        /// <summary>
        /// The row kind picks the value: device serial, the field id itself, "Ch " plus the id (row
        /// 2, col 1 gives "Ch 1"), the operator name from the batch configuration, or the field
        /// heading. Returns null when there are no devices.
        /// </summary>
        public Object getValueAt(int iDeviceNo, int row, int col)
        {
            if (lstLMDevice != null)
            {
                switch (row)
                {
                    case DEVICE_NAME:
                        return lstLMDevice[iDeviceNo].SerialNumber;
                    case CHANNEL_NUMBER:
                        return col;
                    case CHANNEL_NAME:
                        return "Ch " + col.ToString();
                    case CHANNEL_TAG:
                        return lstLMDevice[iDeviceNo].BatchConfiguration.getOperatorName();
                    case CHANNEL_UNIT:
                        return getColumnName(col);
                    default:
                        return "";
                }
            }
            return null;
        }

        public void loadDataTable()
        {
            // Clear drops existing rows but keeps the columns that the loop below writes into.
            this.Clear();
            try
            {
                DataRow row;

                for (int i = 0; i < getRowCount(); i++)
                {
                    row = this.NewRow();

                    for (int j = 0; j < lstLMDevice.Count; j++)
                    {
                        LMDevice lmDevice = lstLMDevice[j];
                        for (int k = 0; k < columnList.Count; k++)
                        {
                            // For serial S and field 1 the key is S, a newline, then "Temperature
                            // (C)"; a missing column throws, and the empty catch stops loading
                            // while keeping rows already added.
                            row[lmDevice.SerialNumber + "\n" + getColumnName(columnList[k])] = getValueAt(j, i, columnList[k]);
                        }
                    }

                    this.Rows.Add(row);
                }

            }
            catch (Exception)
            {

            }
        }

    }
}
