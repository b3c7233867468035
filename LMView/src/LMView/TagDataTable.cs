/*
 * Builds a DataTable of tagged records from every enabled device, one row per record, with derived
 * Fahrenheit, Kelvin and dew-point values. The constructor flattens each enabled device's tagged
 * data into one list and picks the date format. A caller then calls initColumnList, adds column
 * codes with setColumnList, sets both filter bounds and calls loadDataTable. loadDataTable keeps
 * records whose time falls inside the inclusive filter range and fills each cell through
 * getValueAt, which maps a row index and a column code to a raw or converted value. getColumnName
 * and getColumnNumber translate between codes and the header text that cell names are built from.
 */
using System;
using System.Collections.Generic;
using System.Data;
using com.dalrodor.util;
namespace LMView
{
    /// <summary>
    /// Rows are written by column name, so columns named "Tag Name", "Date And Time", "Remarks" and
    /// "&lt;serial&gt;\n&lt;column name&gt;" must already exist before loadDataTable runs.
    /// </summary>
    public class TagDataTable : DataTable
    {
        /// <summary>
        /// Ordered column codes chosen by the caller; null until initColumnList runs, so
        /// setColumnList and loadDataTable depend on that call coming first.
        /// </summary>
        List<int> columnList;
        /// <summary>
        /// Column codes 0 to 8, shared by setColumnList, getColumnName, getColumnNumber and
        /// getValueAt; each code pairs with one header string.
        /// </summary>
        private const int TAG_NAME = 0;
        private const int DATE_AND_TIME_FIELD = 1;
        private const int TEMPERATURE_DEGC_FIELD = 2;
        private const int HUMIDITY_FIELD = 3;
        private const int TEMPERATURE_DEGF_FIELD = 4;
        private const int TEMPERATURE_DEGK_FIELD = 5;
        private const int DEW_POINT_DEGC_FIELD = 6;
        private const int DEW_POINT_DEGF_FIELD = 7;
        private const int REMARKS = 8;

        LittleMasterFileData littleMasterFileData;
        List<LMDevice> lstLMDevice;
        List<BatchData> lstTaggedData;

        DateTime[] date = null;
        double[] hum = null;

        double[] temp;

        /// <summary>
        /// K is the Celsius-to-Kelvin offset used by the dew-point formula; the other fields are
        /// scratch values overwritten on every dew-point call, so calls on one instance share them.
        /// </summary>
        double K = 273.14, numerator, denominator, midNumerator1, midNumerator2, midDenominator1,
            middleValue1, middleValue2, dewPoint, dewPoint1, T, RH1, RH;

        /// <summary>
        /// Divisor applied to ln(RH) in the dew-point formula.
        /// </summary>
        int B = 5420;
        
        public string DateTimeFormat { get; private set; } = "dd-MM-yy HH:mm";

        public TagDataTable(LittleMasterFileData lmFileData)
        {
            littleMasterFileData = lmFileData;
            lstLMDevice = littleMasterFileData.getEnableLMDevices();
            // Uses the first enabled device's batch format when there is one; with no devices or
            // no batch configuration the default format stays.
            DateTimeFormat = lstLMDevice?.Count > 0 && lstLMDevice[0].BatchConfiguration != null ?
                lstLMDevice[0].BatchConfiguration.GetDateTimeFormat() : "dd-MM-yy HH:mm";

            lstTaggedData = new List<BatchData>();
            // Records are appended device by device, so a row index in getValueAt and
            // loadDataTable refers to this flattened order.
            foreach (LMDevice lmDevice in lstLMDevice)
            {
                lstTaggedData.AddRange(lmDevice.TaggedData);
            }

            // Returns the list as given, so the device-by-device order is kept.
            lstTaggedData = ArrangeTaggedData(lstTaggedData);
        }

        private List<BatchData> ArrangeTaggedData(List<BatchData> lstTaggedData)
        {
            return lstTaggedData;
        }

        public void initColumnList()
        {
            columnList = new List<int>();
        }

        /// <summary>
        /// Codes outside 0 to 8 are ignored; duplicates are added again, and each one becomes
        /// another position in columnList.
        /// </summary>
        public void setColumnList(int column)
        {
            switch (column)
            {
                case TAG_NAME:
                    columnList.Add(column);
                    break;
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
                case REMARKS:
                    columnList.Add(column);
                    break;
            }
        }

        public string getColumnName(int column)
        {
            switch (column)
            {
                case TAG_NAME:
                    return "Tag Name";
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
                case REMARKS:
                    return "Remarks";
            }
            // Unknown codes give an empty name.
            return "";
        }

        public int getColumnNumber(String column)
        {
            switch (column)
            {
                case "Tag Name":
                    return TAG_NAME;
                case "Date And Time":
                    return DATE_AND_TIME_FIELD;
                case "Temperature (C)":
                    return TEMPERATURE_DEGC_FIELD;
                case "Humidity (%RH)":
                    return HUMIDITY_FIELD;
                case "Temperature (F)":
                    return TEMPERATURE_DEGF_FIELD;
                case "Temperature (K)":
                    return TEMPERATURE_DEGK_FIELD;
                case "Dew Point (C)":
                    return DEW_POINT_DEGC_FIELD;
                case "Dew Point (F)":
                    return DEW_POINT_DEGF_FIELD;
                case "Remarks":
                    return REMARKS;
            }
            // Unknown header text falls back to the date-and-time code rather than failing.
            return DATE_AND_TIME_FIELD;
        }

        /// <summary>
        /// Any exception, including a row outside lstTaggedData or an unparsable value in a
        /// dew-point cast, is caught and the method returns null.
        /// </summary>
        public object getValueAt(int row, int col)
        {
            object value = null;
            double convertedValue = 0;

            try
            {
                switch (col)
                {
                    case TAG_NAME:
                        return lstTaggedData[row].GetDataType().GetEnumDescription();
                    case DATE_AND_TIME_FIELD:
                        return lstTaggedData[row].DataTime;

                    case TEMPERATURE_DEGC_FIELD:
                        // Gives a double when TagValue parses and the raw string otherwise, which
                        // is how the conversion cases below decide whether to convert.
                        if (double.TryParse(lstTaggedData[row].TagValue, out double temp))
                            return temp;
                        else
                            return lstTaggedData[row].TagValue;
                      case HUMIDITY_FIELD:
                        return lstTaggedData[row].TagValue;
                   
                    case REMARKS:
                        return lstTaggedData[row].Remark;

                    case TEMPERATURE_DEGF_FIELD:
                        value = getValueAt(row, TEMPERATURE_DEGC_FIELD);
                        // A non-numeric Celsius value is passed through unchanged instead of being
                        // converted.
                        if (value is double == true)
                        {
                            // Example: 25 C gives 25 * 1.8 + 32 = 77; Math.Round(x * 100) / 100
                            // keeps two decimals, with midpoints rounded to even.
                            convertedValue = (double)value * 1.8 + 32;
                            convertedValue = Math.Round((convertedValue * 100)) / 100;
                            return Constants.GetFormatedValue(convertedValue);
                        }
                        return value;
                    case TEMPERATURE_DEGK_FIELD:
                        value = getValueAt(row, TEMPERATURE_DEGC_FIELD);
                        if (value is double == true)
                        {
                            // Uses the same 273.14 offset as K, so 25 C gives 298.14.
                            convertedValue = (double)value + 273.14;
                            convertedValue = Math.Round((convertedValue * 100)) / 100;
                            return Constants.GetFormatedValue(convertedValue);
                        }
                        return value;
                    // Computes 1 / (1 / (T + K) - ln(RH) / B) - K. Example: T = 25, RH = 50 gives
                    // 1/298.14 = 0.0033541, ln(0.5)/5420 = -0.0001279, denominator 0.0034820,
                    // reciprocal 287.19, minus 273.14 gives about 14.05.
                    case DEW_POINT_DEGC_FIELD:
                        numerator = 1;

                        midNumerator1 = 1;
                        T = ((double)getValueAt(row, TEMPERATURE_DEGC_FIELD));
                        midDenominator1 = (T + K);
                        middleValue1 = midNumerator1 / midDenominator1;

                        // Humidity is a percentage; 50 becomes 0.5 before the logarithm. At 0 the
                        // log is negative infinity, the denominator becomes infinite and the
                        // result reaches -273.14.
                        RH1 = Convert.ToDouble(getValueAt(row, HUMIDITY_FIELD));
                        RH = (RH1 / 100);
                        midNumerator2 = Math.Log(RH);

                        middleValue2 = midNumerator2 / B;
                        denominator = middleValue1 - middleValue2;

                        dewPoint1 = (numerator / denominator);

                        dewPoint = dewPoint1 - K;
                        dewPoint = Math.Round((dewPoint * 100)) / 100;

                        return Constants.GetFormatedValue(dewPoint);

                    case DEW_POINT_DEGF_FIELD:
                        numerator = 1;

                        midNumerator1 = 1;
                        T = ((double)getValueAt(row, TEMPERATURE_DEGC_FIELD));
                        midDenominator1 = (T + K);
                        middleValue1 = midNumerator1 / midDenominator1;

                        RH1 = Convert.ToDouble(getValueAt(row, HUMIDITY_FIELD));
                        RH = (RH1 / 100);
                        midNumerator2 = Math.Log(RH);

                        middleValue2 = midNumerator2 / B;
                        denominator = middleValue1 - middleValue2;

                        dewPoint1 = (numerator / denominator);

                        dewPoint = dewPoint1 - K;
                        // Same Celsius dew point, then converted to Fahrenheit; about 14.05 C
                        // gives 57.29 F.
                        dewPoint = dewPoint * 1.8 + 32;
                        dewPoint = Math.Round((dewPoint * 100)) / 100;

                        return Constants.GetFormatedValue(dewPoint);
                }
            }
            catch (Exception e)
            {
            }
            // Also reached for a code with no case, so those cells get null.
            return null;
        }

        public List<int> getColmunList()
        {
            return columnList;
        }

        /// <summary>
        /// One column plus the batch channel count of every enabled device.
        /// </summary>
        public int getColumnCount()
        {
            int columns = 1;
            foreach (LMDevice lmDevice in lstLMDevice)
            {
                columns += lmDevice.getBatchChannelCount();
            }

            return columns;
        }
        public int getDataLength()
        {
            int length = Int32.MaxValue;

            length = lstTaggedData.Count;

            return length;
        }
        public int getRowCount()
        {

            return getDataLength();
        }
        public DateTime filterMinDateTime
        {
            get;
            set;
        }

        public DateTime filterMaxDateTime
        {
            get;
            set;
        }

        /// <summary>
        /// Removes existing rows first, so each call rebuilds the rows from the current filter and
        /// column list.
        /// </summary>
        public void loadDataTable()
        {
            this.Clear();
            DataRow row;
            // The loop bound ends up as the number of chosen column codes.
            int totalRow = this.Columns.Count - 1;
            totalRow = columnList.Count;
            for (int counter = 0; counter < getDataLength(); counter++)
            {
                DateTime batchDate = (DateTime)getValueAt(counter, DATE_AND_TIME_FIELD);
                // Bounds are inclusive and compared by ticks; both must be set, since their
                // default is DateTime.MinValue.
                if (batchDate.Ticks >= filterMinDateTime.Ticks
                    && batchDate.Ticks <= filterMaxDateTime.Ticks)
                {
                    row = this.NewRow();
                    row["Tag Name"] = (string)getValueAt(counter, TAG_NAME);
                    row["Date And Time"] = batchDate.ToString(DateTimeFormat);
                    
                    for (int deviceOffset = 0; deviceOffset < lstLMDevice.Count; deviceOffset++)
                    {
                        LMDevice lmDevice = lstLMDevice[deviceOffset];
                        
                        if (lmDevice.TaggedData.Count > 0)
                        {
                            // Starts at position 2 of columnList, so the first two chosen codes
                            // are never written here; the name and date cells are set directly
                            // above.
                            for (int colOffset = TEMPERATURE_DEGC_FIELD; colOffset < totalRow; colOffset++)
                            {
                                // A device is matched by the device number of its first tagged
                                // record. The record's values go only under the matching device's
                                // columns, and other devices get "-". Devices with no tagged data
                                // get no cells set.
                                if (lmDevice.TaggedData[0].DeviceNumber == lstTaggedData[counter].DeviceNumber)
                                {
                                    row[lmDevice.SerialNumber + "\n" + getColumnName(columnList[colOffset])] = getValueAt(counter, columnList[colOffset]);
                                }
                                else
                                {
                                    row[lmDevice.SerialNumber + "\n" + getColumnName(columnList[colOffset])] = "-";
                                }
                            }
                        }
                    }
                    // Remark is written last, after all per-device cells.
                    row["Remarks"] = (string)getValueAt(counter, REMARKS);
                    this.Rows.Add(row);
                }
            }

        }
    }
}
