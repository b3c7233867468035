/*
 * Turns a batch table, whose column 0 is skipped and whose other columns each hold one channel's
 * readings per row, into per-channel statistics for three spans: the whole batch, a hold-time
 * window and an F0 window. The constructors parse every row into fullBatchData and build the
 * whole-batch ChannelStatistics at once. The set...Temperature methods then find rows at or above
 * a temperature, judged either by the lowest channel in each row or by each channel alone, and
 * rebuild the matching array. zValue is read when those arrays are built, so setZValue must come
 * before a setter to affect it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace com.dalrodor.reportutil
{
    class BatchChannelStatistics
    {

        private DataTable batchDataTable;
        /// <summary>
        /// Parsed copy of every table row without column 0; element j of a row is channel j + 1,
        /// the index that ChannelStatistics receives.
        /// </summary>
        private List<double[]> fullBatchData;

        /// <summary>
        /// Defaults passed to each ChannelStatistics that the setters build; a later setZValue does
        /// not change arrays already built.
        /// </summary>
        private double zValue = 10.0;
        private double baseTemperature = 121.0;

        /// <summary>
        /// Stored by the F0 setters; the ChannelStatistics they build receive baseTemperature for
        /// the exponent, not this value.
        /// </summary>
        private double f0CalculationTemperature = 121.0;


        /// <summary>
        /// Builds whole-batch statistics for every data column, so the array has one entry per
        /// column after column 0.
        /// </summary>
        public BatchChannelStatistics(DataTable batchDataTable, BitArray selectedChannels)
        {
            this.batchDataTable = batchDataTable;
            fullBatchData = getBatchData();
            fullBatchChannelStatistics = new ChannelStatistics[batchDataTable.Columns.Count - 1];
            for (int i = 0; i < fullBatchChannelStatistics.Length; ++i)
            {
                int channelIndex = i + 1;
                fullBatchChannelStatistics[i] = new ChannelStatistics(batchDataTable, channelIndex);
            }
        }

        // Gets the channel highs\lows considering the alarm conditions
        public BatchChannelStatistics(DataTable batchDataTable,DataTable alarmDataTable, BitArray selectedChannels)
        {
            this.batchDataTable = batchDataTable;
            fullBatchData = getBatchData();
            fullBatchChannelStatistics = new ChannelStatistics[batchDataTable.Columns.Count - 1];
            for (int i = 0; i < fullBatchChannelStatistics.Length; ++i)
            {
                int channelIndex = i + 1;
                // Row 0 of the alarm table holds each channel's low alarm and row 1 its high
                // alarm, read at column i for channel i + 1.
                double lowAlarm =double.Parse(alarmDataTable.Rows[0][i].ToString());
                double highAlarm =double.Parse(alarmDataTable.Rows[1][i].ToString());
                // A low alarm above the high alarm selects the ChannelStatistics mode with
                // inverted comparisons, where its min ends as the highest reading and its max as
                // the lowest.
                if (lowAlarm > highAlarm)
                    fullBatchChannelStatistics[i] = new ChannelStatistics(batchDataTable, channelIndex,true);
                else
                fullBatchChannelStatistics[i] = new ChannelStatistics(batchDataTable, channelIndex);
            }
        }

        private List<double[]> getBatchData()
        {
            List<double[]> selectedBatchData = new List<double[]>();
            for (int i = 0; i < batchDataTable.Rows.Count; ++i)
            {
                double[] rowData = new double[batchDataTable.Columns.Count - 1];
                for (int j = 0; j < rowData.Length; ++j)
                {
                    // double.Parse on the cell text throws FormatException if any reading cannot
                    // be parsed, so construction fails for the whole table.
                    rowData[j] = double.Parse(batchDataTable.Rows[i][j + 1].ToString());
                }
                selectedBatchData.Add(rowData);
            }
            return selectedBatchData;
        }

        /// <summary>
        /// Windows found by the last setter call; a stop index is exclusive, as GetRange(start,
        /// stop - start) shows.
        /// </summary>
        private List<double[]> holdTimeBatchData;
        private int holdTimeStartIndex;
        private int holdTimeStopIndex;

        private List<double[]> f0BatchData;
        private int f0DataStartIndex;
        private int f0DataStopIndex;

        private ChannelStatistics[] fullBatchChannelStatistics;
        private ChannelStatistics[] holdTimeChannelStatistics;
        private ChannelStatistics[] f0DataChannelStatistics;

        public ChannelStatistics[] getFullBatchChannelStatistics()
        {
            return fullBatchChannelStatistics;
        }

        public ChannelStatistics[] getHoldTimeChannelStatistics()
        {
            return holdTimeChannelStatistics;
        }

        public ChannelStatistics[] getF0DataChannelStatistics()
        {
            return f0DataChannelStatistics;
        }

        public void setZValue(double value)
        {
            zValue = value;
        }

        public void setBaseTemperature(double baseTemperature, bool fullBatchCalc)
        {
            this.baseTemperature = baseTemperature;

            // For a full-batch calculation this is simply the first row to Count - 1 without any
            // temperature check.
            int[] indices = getHoldTimeIntervals(baseTemperature, fullBatchCalc);
            holdTimeStartIndex = indices[0];
            holdTimeStopIndex = indices[1];
            // start stays int.MinValue when no row reaches the temperature; the method then
            // returns and holdTimeChannelStatistics keeps its previous value, null on a first
            // call.
            if (indices[0] < 0 || indices[1] < indices[0])
            {
                return;
            }

            holdTimeBatchData = fullBatchData.GetRange(indices[0], indices[1] - indices[0]);
        
            holdTimeChannelStatistics = new ChannelStatistics[batchDataTable.Columns.Count - 1];

            for (int i = 0; i < holdTimeChannelStatistics.Length; ++i)
            {
                int channelIndex = i + 1;
                // The record range and the channel window are both the found indices, so no F0
                // value inside these statistics is zeroed.
                holdTimeChannelStatistics[i] = new ChannelStatistics(batchDataTable, channelIndex, indices[0], indices[1], zValue, baseTemperature, indices[0], indices[1]);
            }
        }

        public void setF0CalculationTemperature(double f0CalculationTemperature, bool fullBatchCalc)
        {
            this.f0CalculationTemperature = f0CalculationTemperature;

            int[] indices = getHoldTimeIntervals(f0CalculationTemperature, fullBatchCalc);
            f0DataStartIndex = indices[0];
            f0DataStopIndex = indices[1];
            if (indices[0] < 0 || indices[1] < indices[0])
            {
                return;
            }

            f0BatchData = fullBatchData.GetRange(indices[0], indices[1] - indices[0]);

            f0DataChannelStatistics = new ChannelStatistics[batchDataTable.Columns.Count - 1];
            for (int i = 0; i < f0DataChannelStatistics.Length; ++i)
            {
                int channelIndex = i + 1;
                // The exponent uses the baseTemperature field; f0CalculationTemperature only
                // chooses the rows.
                f0DataChannelStatistics[i] = new ChannelStatistics(batchDataTable, channelIndex, indices[0], indices[1], zValue,baseTemperature, indices[0], indices[1]);
            }
        }

        /// <summary>
        /// Returns {start, stop}: start is the first NaN-free row whose lowest channel is at or
        /// above holdValue, stop the next NaN-free row whose lowest channel drops below it. E.g.
        /// holdValue 121 and row minima 100, 119, 121.5, 122, 120 give {2, 4}, so rows 2 and 3 form
        /// the window. If readings never drop back, stop stays Count; if they never rise, start
        /// stays int.MinValue.
        /// </summary>
        private int[] getHoldTimeIntervals(double holdValue,bool fullBatchCalc)
        {
            // full batch calculation
            if (fullBatchCalc)
            {
                int[] results=new int[2];
            
            results[0] = 0;
                // With 100 rows this gives {0, 99}, and callers treat 99 as an exclusive stop.
                results[1]=fullBatchData.Count-1;
                return results;
            }
            int[] results1 = new int[] { int.MinValue, fullBatchData.Count };
            int sizeInArray = 0;
            // While true, rows below holdValue are skipped to find the start; once false, rows at
            // or above it are skipped to find the stop. The XOR flips which rows are passed over.
            bool checkForAbovePoint = true;
            for(int i=0; i<fullBatchData.Count && sizeInArray < results1.Length;++i)
            {
                double[] rowData = fullBatchData[i];
                // Writes each row's index, NaN flag and skip decision to standard output.
                System.Console.Out.WriteLine(i+" : "+hasNaNValueInChannels(rowData)+" : "+(checkForAbovePoint^(min(rowData) >= holdValue)));
                // A NaN in any channel means the row can neither start nor end a window.
                if (hasNaNValueInChannels(rowData))
                {
                    continue;
                }
                if(checkForAbovePoint ^ (min(rowData) >= holdValue))
                    continue;
                results1[sizeInArray] = i;
                ++sizeInArray;
                checkForAbovePoint = false;
            }

            return results1;
        }

        /// <summary>
        /// Returns NaN for an empty array; NaN elements never pass the comparison, so they are
        /// ignored.
        /// </summary>
        private double min(double[] values)
        {
            if(values.Length == 0)
            {
                return double.NaN;
            }
            double min = double.PositiveInfinity;
            foreach(double val in values)
            {
                if(val < min)
                {
                    min = val;
                }
            }
            return min;
        }

        /// <summary>
        /// Mirror of min with the comparison reversed.
        /// </summary>
        private double max(double[] values)
        {
            if (values.Length == 0)
            {
                return double.NaN;
            }
            double max = double.NegativeInfinity;
            foreach (double val in values)
            {
                if (val > max)
                {
                    max = val;
                }
            }
            return max;
        }

        private bool hasNaNValueInChannels(double[] values)
        {
            foreach(double val in values)
            {
                if(double.IsNaN(val))
                {
                    return true;
                }
            }
            return false;
        }

        public int getF0DataStartIndex()
        {
            return f0DataStartIndex;
        }

        /// <summary>
        /// Gives each channel its own window from its own readings, keeping the whole batch as the
        /// record range and passing the window only as the channel range that zeroes F0 values
        /// outside it.
        /// </summary>
        public void setIndividualBaseTemperature(double baseTemperature)
        {
            this.baseTemperature = baseTemperature;

            holdTimeChannelStatistics = new ChannelStatistics[batchDataTable.Columns.Count - 1];

            for (int i = 0; i < holdTimeChannelStatistics.Length; ++i)
            {
                int channelIndex = i + 1;
                int[] indices = getIndividualHoldTimeIntervals(channelIndex, baseTemperature);
                // The shared index fields are set to the whole batch for each channel.
                holdTimeStartIndex = 0;
                holdTimeStopIndex = fullBatchData.Count;
                System.Console.WriteLine("HoldTime : Ch " + i + " : " + indices[0] + " , " + indices[1]);
                // A channel that never reaches temperature gets window 0, 0, so every F0 value it
                // stores for a valid reading is 0, though f0ValuesTotal still sums their
                // increments.
                if (indices[0] < 0 || indices[1] < indices[0])
                {
                    holdTimeBatchData = fullBatchData.GetRange(0, 0);
                    int[] results = getIndividualHoldTimeIntervals(channelIndex, baseTemperature);
                    holdTimeChannelStatistics[i] = new ChannelStatistics(batchDataTable, channelIndex, 0, fullBatchData.Count, zValue, baseTemperature, 0, 0);
                    continue;
                }

                // holdTimeBatchData is overwritten for each channel, so after the loop it holds
                // the last channel's window.
                holdTimeBatchData = fullBatchData.GetRange(indices[0], indices[1] - indices[0]);

                int[] results1 = getIndividualHoldTimeIntervals(channelIndex, baseTemperature);
                holdTimeChannelStatistics[i] = new ChannelStatistics(batchDataTable, channelIndex, 0, fullBatchData.Count, zValue, baseTemperature, (int)results1[0], (int)results1[1]);

            }
        }

        /// <summary>
        /// Same per-channel search as setIndividualBaseTemperature, but with the F0 temperature
        /// choosing rows, while the exponent still uses baseTemperature.
        /// </summary>
        public void setIndividualF0CalculationTemperature(double f0CalculationTemperature)
        {
            this.f0CalculationTemperature = f0CalculationTemperature;

            f0DataChannelStatistics = new ChannelStatistics[batchDataTable.Columns.Count - 1];
            for (int i = 0; i < f0DataChannelStatistics.Length; ++i)
            {
                int channelIndex = i + 1;
                int[] indices = getIndividualHoldTimeIntervals(channelIndex, f0CalculationTemperature);
                f0DataStartIndex = 0;
                f0DataStopIndex = (int)fullBatchData.Count;
                if (indices[0] < 0 || indices[1] < indices[0])
                {
                    f0BatchData = fullBatchData.GetRange(0, 0);
                    int[] results=getIndividualHoldTimeIntervals(channelIndex, f0CalculationTemperature);
                    f0DataChannelStatistics[i] = new ChannelStatistics(batchDataTable, channelIndex, 0, fullBatchData.Count, zValue, baseTemperature, 0, 0);
                    continue;
                }

                f0BatchData = fullBatchData.GetRange(indices[0], indices[1] - indices[0]);

                int[] results1 = getIndividualHoldTimeIntervals(channelIndex, f0CalculationTemperature);
                f0DataChannelStatistics[i] = new ChannelStatistics(batchDataTable, channelIndex, 0, fullBatchData.Count, zValue, baseTemperature, (int)results1[0], (int)results1[1]);

            }
        }

        /// <summary>
        /// Same two-phase scan as getHoldTimeIntervals, but reads only column channelIndex - 1 of
        /// each row, so a NaN in another channel does not skip the row.
        /// </summary>
        private int[] getIndividualHoldTimeIntervals(int channelIndex, double holdValue)
        {
            int[] results = new int[] { int.MinValue, fullBatchData.Count };
            int sizeInArray = 0;
            bool checkForAbovePoint = true;
            for (int i = 0; i < fullBatchData.Count && sizeInArray < results.Length; ++i)
            {
                double[] rowData = fullBatchData[i];
                double temp = rowData[channelIndex - 1];
                if (double.IsNaN(temp))
                {
                    continue;
                }
                if (checkForAbovePoint ^ (temp >= holdValue))
                    continue;

                results[sizeInArray] = i;
                ++sizeInArray;
                checkForAbovePoint = false;
            }

            return results;
        }
    }
}
