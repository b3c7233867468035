/*
 * Computes one channel's statistics over a record range [startRecord, endRecord) of the batch
 * table: minimum and maximum with their positions, average, and F0 values. Each valid reading adds
 * its elapsed time in minutes scaled by 10 raised to (reading - baseTemperature) / zValue, with
 * the time step taken from the table's first two timestamps. All work happens once in the
 * constructor through compute(); setZValue and setBaseTemperature change fields only and take
 * effect only if compute runs again. A separate channel window [startChannelRecord,
 * endChannelRecord), in absolute row numbers, zeroes stored F0 values outside it and sets the
 * reported hold start and stop times.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
namespace com.dalrodor.reportutil
{
    class ChannelStatistics
    {

        private double minVal;
        /// <summary>
        /// Positions within the selected range; -1 when the channel had no non-NaN reading.
        /// </summary>
        private int minValueIndex;
        private double maxVal;
        private int maxValueIndex;
        private double average = 0.0;
        private DataTable batchDataTable;
        private List<double[]> selectedBatchData;
        private int channelIndex;
        private int numberOfRecords;
        private int startRecordIndex;
        private int endRecordIndex;
        /// <summary>
        /// Absolute row bounds of the hold window; refRecordIndex tracks the absolute row while
        /// compute walks the range.
        /// </summary>
        private int startChannelRecordIndex;
        private int endChannelRecordIndex;
        private int refRecordIndex = 0;
        private double zValue = 10.0;
        private double baseTemperature = 121.0;
        /// <summary>
        /// Marks which positions in the range had a non-NaN reading.
        /// </summary>
        private BitArray goodValues;
        /// <summary>
        /// One entry per record in the range; positions with NaN readings keep NaN.
        /// </summary>
        private double[] f0Values;
        /// <summary>
        /// When true, the min and max comparisons are inverted, so minVal ends as the highest
        /// reading and maxVal as the lowest.
        /// </summary>
        private bool alarmConditionDiffering;
        /// <summary>
        /// Sum of every valid reading's F0 increment, including readings outside the channel
        /// window; it is never reset after construction.
        /// </summary>
        private double f0ValuesTotal = 0;

        private IFormatProvider culture = new CultureInfo("fr-FR", true);

        public ChannelStatistics(DataTable batchDataTable, int channelIndex, int startRecord, int endRecord)
            : this(batchDataTable, channelIndex, startRecord, endRecord, 10.0, 121.0, startRecord, endRecord,false)
        {
        }

        // Gets the low high values considering the alarm conditions
        public ChannelStatistics(DataTable batchDataTable, int channelIndex, int startRecord, int endRecord,bool alarmConditionDiffering)
            : this(batchDataTable, channelIndex, startRecord, endRecord, 10.0, 121.0, startRecord, endRecord, alarmConditionDiffering)
        {

        }

        public ChannelStatistics(DataTable batchDataTable, int channelIndex, int startRecord, int endRecord, double zValue, double baseTemperature, int startChannelRecord, int endChannelRecord)
            :this(batchDataTable, channelIndex, startRecord, endRecord, zValue, baseTemperature,startChannelRecord,endChannelRecord,false)
        {
            
        }


        public ChannelStatistics(DataTable batchDataTable, int channelIndex, int startRecord, int endRecord, double zValue, double baseTemperature, int startChannelRecord, int endChannelRecord, bool alarmConditionDiffering)
        {
            this.batchDataTable = batchDataTable;
            this.channelIndex = channelIndex;
            startRecordIndex = (int) startRecord;
            endRecordIndex = (int) endRecord;
            this.zValue = zValue;
            this.baseTemperature = baseTemperature;
            startChannelRecordIndex = startChannelRecord;
            endChannelRecordIndex = endChannelRecord;
            this.alarmConditionDiffering = alarmConditionDiffering;
            selectedBatchData = getBatchData(startRecordIndex, endRecordIndex);
            // E.g. startRecord 10 and endRecord 20 give 10 records, rows 10 to 19.
            numberOfRecords = endRecordIndex - startRecordIndex;            
            goodValues = new BitArray(numberOfRecords);
            f0Values = new double[numberOfRecords];
        for (int i = 0; i < f0Values.Length; ++i)
                            f0Values[i] = Double.NaN;
            refRecordIndex = startRecord;
            compute();
        }

        /// <summary>
        /// Whole-table range, with the channel window also spanning every row, default z 10 and
        /// base 121.
        /// </summary>
        public ChannelStatistics(DataTable batchDataTable, int channelIndex)
            : this(batchDataTable, channelIndex, 0, batchDataTable.Rows.Count)
        {
        }

        // Gets the low high values considering the alarm conditions
        public ChannelStatistics(DataTable batchDataTable, int channelIndex, bool alarmConditionDiffering)
            : this(batchDataTable, channelIndex, 0, batchDataTable.Rows.Count, alarmConditionDiffering)
        {

        }


        private List<double[]> getBatchData(int startRecordIndex, int endRecordIndex)
        {
            List<double[]> selectedBatchData = new List<double[]>();
            for (int i = startRecordIndex; i < endRecordIndex; ++i)
            {
                double[] rowData = new double[batchDataTable.Columns.Count - 1];
                for (int j = 0; j < rowData.Length; ++j)
                {
                    rowData[j] = double.Parse(batchDataTable.Rows[i][j + 1].ToString());
                }
                selectedBatchData.Add(rowData);
            }
            
            return selectedBatchData;
        }

        private void compute()
        {
            goodValues.SetAll(false);
            int validCount = 0;
            double temp = double.NaN;
            minVal = double.NaN;
            minValueIndex = -1;
            maxVal = double.NaN;
            maxValueIndex = -1;
            int i = 0;
            double prevF0 = 0.0;
            int prevIndex = -1;

            // Sample interval in seconds from the first two rows' timestamps, whatever the range;
            // the table needs at least two rows, and every step reuses this one interval.
            double f0Increment = (DateTime.ParseExact((batchDataTable.Rows[1][0]).ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture) - DateTime.ParseExact((batchDataTable.Rows[0][0]).ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture)).Ticks;
            f0Increment = f0Increment / (10000000 * 1.0);
            // Finds the first non-NaN reading and seeds the running sum, min and max with it; the
            // break leaves the while loop after one valid reading.
            while (i < numberOfRecords)
            {
                double value = selectedBatchData[i][channelIndex - 1];
                if (double.IsNaN(value))
                {
                    ++i;
                    ++refRecordIndex;
                    continue;
                }
                goodValues.Set(i, true); 
                ++validCount;
                temp = value;
                minVal = value;
                minValueIndex = i;
                maxVal = value;
                maxValueIndex = i;
                // Minutes since the previous valid reading times the lethal rate. prevIndex starts
                // at -1, so a first reading at position k counts k + 1 intervals. E.g. a 60 s
                // interval, reading 131, base 121 and z 10 give 1 * 10^1 = 10.
                double f0Value = ((i - prevIndex) * f0Increment / 60) * Math.Pow(10, (value - baseTemperature)/zValue);

                // In cumulative mode each stored value adds onto the previous stored one;
                // otherwise it is the single increment.
                if(ReportConstants.IsCumulativeCalculation)
                    f0Values[i] = prevF0 + f0Value;
                else
                    f0Values[i] = f0Value;

                f0ValuesTotal += f0Value;

                // Outside the window the stored value becomes 0, and through prevF0 a cumulative
                // series restarts from zero at the window start.
                if (refRecordIndex < startChannelRecordIndex || refRecordIndex >= endChannelRecordIndex)
                    f0Values[i] = 0;
                prevF0 = f0Values[i];
                prevIndex = i;
                ++i;
                ++refRecordIndex;
                break;
            }
            for (; i < numberOfRecords; ++i)
            {
                double value = selectedBatchData[i][channelIndex - 1];
                // NaN readings still advance refRecordIndex, keeping it aligned with the absolute
                // row, and widen the next valid reading's time step through prevIndex.
                if (double.IsNaN(value))
                {
                    ++refRecordIndex;
                    continue;
                }
                goodValues.Set(i, true);
                ++validCount;
                temp += value;
                double f0Value = ((i - prevIndex) * f0Increment / 60) * Math.Pow(10, (value - baseTemperature)/zValue);
                if (ReportConstants.IsCumulativeCalculation)
                    f0Values[i] = prevF0 + f0Value;
                else
                    f0Values[i] = f0Value;

                f0ValuesTotal += f0Value;

                if (refRecordIndex < startChannelRecordIndex || refRecordIndex >= endChannelRecordIndex)
                    f0Values[i] = 0;
                

                prevF0 = f0Values[i];
                prevIndex = i;

                ++refRecordIndex;

                if (alarmConditionDiffering)
                {
                    // comparisons are inverted when the alarm conditions differ
                    if (value > minVal)
                    {
                        minVal = value;
                        minValueIndex = i;
                    }
                    if (value < maxVal)
                    {
                        maxVal = value;
                        maxValueIndex = i;
                    }
                }
                else
                {
                    // Strict comparisons keep the first position of a tied extreme.
                    if (value < minVal)
                    {
                        minVal = value;
                        minValueIndex = i;
                    }
                    if (value > maxVal)
                    {
                        maxVal = value;
                        maxValueIndex = i;
                    }
                }
            }
            average = Double.NaN;
            // The average is taken over the non-NaN readings only.
            if (validCount > 0)
                average = temp / validCount;
        }

        /// <summary>
        /// Stores channelIndex - 1, and compute() subtracts one again when indexing rows, so
        /// compute(3) reads rowData[1]. min, max and goodValues are reset, but f0ValuesTotal keeps
        /// adding.
        /// </summary>
        public void compute(int channelIndex)
        {
            this.channelIndex = channelIndex - 1;
            compute();
        }

        public int getChannelIndex()
        {
            return channelIndex;
        }

        public double getMinVal()
        {
            return minVal;
        }

        /// <summary>
        /// Timestamp in ticks of table row minValueIndex, or 0 when no valid reading was found.
        /// </summary>
        public long getMinValueTime()
        {
            if (minValueIndex != -1)
            {
                return (DateTime.ParseExact(batchDataTable.Rows[minValueIndex][0].ToString(),ReportConstants.DATE_TIME_FORMAT,CultureInfo.InvariantCulture)).Ticks;
            }
            return 0;
        }

        public double getMaxVal()
        {
            return maxVal;
        }

        public long getMaxValueTime()
        {
            if (maxValueIndex != -1)
            {
                return (DateTime.ParseExact(batchDataTable.Rows[maxValueIndex][0].ToString(), ReportConstants.DATE_TIME_FORMAT,CultureInfo.InvariantCulture)).Ticks;
            }
            return 0;

        }

        public double getAverage()
        {
            return average;
        }

        public void setZValue(double value)
        {
            zValue = value;
        }

        public void setBaseTemperature(double baseTemperature)
        {
            this.baseTemperature = baseTemperature;
        }
        
        public double[] getF0Values()
        {
            return f0Values;
        }

        public double getF0Value()
        {
            // NaN only when the range has no records; a range of only NaN readings gives 0.
            return goodValues.Length > 0 ? f0ValuesTotal : double.NaN;
        }

        public long getHoldStartTime()
        {
            // First timestamp plus one interval per row up to startChannelRecordIndex. E.g. a 30 s
            // interval and window 10 to 20 give start t0 + 300 s and stop t0 + 570 s.
            return (DateTime.ParseExact(batchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture)).Ticks + ((DateTime.ParseExact(batchDataTable.Rows[1][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture)).Ticks - (DateTime.ParseExact(batchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture)).Ticks)*startChannelRecordIndex;
        }

        public long getHoldStopTime()
        {
            // Uses the last row inside the window, endChannelRecordIndex - 1; with window 0, 0
            // this is one interval before the first timestamp.
            return (DateTime.ParseExact(batchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture)).Ticks + ((DateTime.ParseExact(batchDataTable.Rows[1][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture)).Ticks - (DateTime.ParseExact(batchDataTable.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture)).Ticks)*(endChannelRecordIndex-1);
        }

        /// <summary>
        /// In ticks; with the example window 10 to 20 at 30 s this is 270 s.
        /// </summary>
        public long getHoldDuration()
        {
            return getHoldStopTime() - getHoldStartTime();
        }

        /// <summary>
        /// Boxes the requested value; any parameter not listed returns null.
        /// </summary>
        internal object getParameterValue(ReportConstants.ChannelStatisticsParameter parameter)
        {
            switch(parameter)
            {
                case ReportConstants.ChannelStatisticsParameter.MINIMUM_VALUE:
                    return getMinVal();
                case ReportConstants.ChannelStatisticsParameter.MINIMUM_VALUE_TIME:
                    return getMinValueTime();
                case ReportConstants.ChannelStatisticsParameter.MAXIMUM_VALUE:
                    return getMaxVal();
                case ReportConstants.ChannelStatisticsParameter.MAXIMUM_VALUE_TIME:
                    return getMaxValueTime();
                case ReportConstants.ChannelStatisticsParameter.AVERAGE:
                    return getAverage();
            }
            return null;
        }

        public object getParameterValue(ReportConstants.HoldTimeStatisticsParameter parameter)
        {
            switch (parameter)
            {
                case ReportConstants.HoldTimeStatisticsParameter.HOLD_START_TIME:
                    return getHoldStartTime();
                case ReportConstants.HoldTimeStatisticsParameter.HOLD_STOP_TIME:
                    return getHoldStopTime();
                case ReportConstants.HoldTimeStatisticsParameter.HOLD_DURATION:
                    return getHoldDuration();
                case ReportConstants.HoldTimeStatisticsParameter.MINIMUM_VALUE:
                    return getMinVal();
                case ReportConstants.HoldTimeStatisticsParameter.MAXIMUM_VALUE:
                    return getMaxVal();
                case ReportConstants.HoldTimeStatisticsParameter.AVERAGE:
                    return getAverage();
                case ReportConstants.HoldTimeStatisticsParameter.MAXIMUM_FLUCTUATION:
                    return getMaxVal() - getMinVal();
                case ReportConstants.HoldTimeStatisticsParameter.F0_VALUE:
                    return getF0Value();

            }
            return null;
        }

    }
}
