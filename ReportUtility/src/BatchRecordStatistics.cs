/*
 * Computes cross-channel statistics for a single row of the batch table: mean, population standard
 * deviation, lowest and highest reading, and the channel numbers that hold them. compute must run
 * before any getter, and its order matters because computeStdDev reads the average that
 * computeAverage has just stored. Channel numbers come from the channel table's row at
 * CHANNELDATATABLE_CHANNELNUMBER_INDEX, one column per data column after column 0 of the batch
 * table. Results stay in fields until the next compute call, which clears them first.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;

namespace com.dalrodor.reportutil
{
    class BatchRecordStatistics
    {

        private DataTable batchDataTable;
        private DataTable channelDataTable;

        private double average = 0.0;
        private double minVal;
        private double maxVal;
        private double stdDev;
        /// <summary>
        /// Channel numbers tying for the minimum or maximum of the last computed row; 24 is only
        /// the starting capacity.
        /// </summary>
        private ArrayList minChannels = new ArrayList(24);
        private ArrayList maxChannels = new ArrayList(24);

        public BatchRecordStatistics(DataTable batchDataTable, DataTable channelDataTable, BitArray channels)
        {
            this.batchDataTable = batchDataTable;
            this.channelDataTable = channelDataTable;
        }

        public void compute(int recordIndex)
        {
            // Clears the channel lists, which the min and max passes otherwise only append to.
            reset();
            computeAverage(recordIndex);
            computeMaximum(recordIndex);
            computeMinimum(recordIndex);
            computeStdDev(recordIndex);
        }

        private void computeAverage(int recordIndex)
        {
            average = 0.0;
            int selectedChannelCount=0;
            for (int i = 0; i < batchDataTable.Columns.Count-1; ++i)
            {
                double value = double.Parse(batchDataTable.Rows[recordIndex][i + 1].ToString());
                if (double.IsNaN(value))
                {
                    continue;
                }
                ++selectedChannelCount;
                average += value;
            }
            // If every reading is NaN the count stays 0, and 0.0 / 0 makes the average NaN.
            average /= selectedChannelCount;
        }

        private void computeStdDev(int recordIndex)
        {
            double stdDevTemp = 0.0;
            int selectedChannelCount = 0;
            for (int i = 0; i < batchDataTable.Columns.Count - 1; ++i)
            {
                double value = double.Parse(batchDataTable.Rows[recordIndex][i + 1].ToString());
                if (double.IsNaN(value))
                {
                    continue;
                }
                ++selectedChannelCount;
                stdDevTemp += ((value - average) * (value - average));
            }
            // Population standard deviation: divides by the count of non-NaN readings, not that
            // count minus one. E.g. readings 2 and 4 give average 3 and sqrt((1 + 1) / 2) = 1.
            stdDev = Math.Sqrt(stdDevTemp / selectedChannelCount);
        }

        private void computeMinimum(int recordIndex)
        {
            // Seeded with the first channel; the loop revisits it at i = 0, where the equal branch
            // records its channel number. E.g. readings 5, 3, 3 end with minVal 3 and the second
            // and third channels' numbers.
            minVal = double.Parse(batchDataTable.Rows[recordIndex][1].ToString());

            for (int i = 0; i < batchDataTable.Columns.Count - 1; ++i)
            {
                double currentVal = double.Parse(batchDataTable.Rows[recordIndex][i + 1].ToString());
                // NaN fails both comparisons, so NaN readings are never listed; if the first
                // channel is NaN the minimum stays NaN and the list stays empty.
                if (currentVal < minVal)
                {
                    minVal = currentVal;
                    minChannels.Clear();
                    minChannels.Add(int.Parse(channelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][i].ToString()));
                }
                else if (currentVal == minVal)
                {
                    minChannels.Add(int.Parse(channelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][i].ToString()));
                }
            }            
        }

        private void computeMaximum(int recordIndex)
        {
            // Same seeding and tie rule as computeMinimum, with the comparison reversed.
            maxVal = double.Parse(batchDataTable.Rows[recordIndex][1].ToString());
            for (int i = 0; i < batchDataTable.Columns.Count - 1; ++i)
            {
                double currentVal = double.Parse(batchDataTable.Rows[recordIndex][i + 1].ToString());
                if (currentVal > maxVal)
                {
                    maxVal = currentVal;
                    maxChannels.Clear();
                    maxChannels.Add(int.Parse(channelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][i].ToString()));
                }
                else if (currentVal == maxVal)
                {
                    maxChannels.Add(int.Parse(channelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNUMBER_INDEX][i].ToString()));
                }
            }            
        }

        /// <summary>
        /// chNo indexes the table column directly, so data channels start at 1 because column 0 is
        /// not a reading.
        /// </summary>
        public double getDeviation(int recNo, int chNo)
        {
            return double.Parse(batchDataTable.Rows[recNo][chNo].ToString()) - average;
        }

        public double getMaxDeviation()
        {
            // Spread of the row; NaN if either bound is NaN.
            return (maxVal - minVal);
        }

        public double getAverage()
        {
            return average;
        }

        public double getStdDev()
        {
            return stdDev;
        }

        public double getMinVal()
        {
            return minVal;
        }

        public double getMaxVal()
        {
            return maxVal;
        }

        public ArrayList getMinChannels()
        {
            return minChannels;
        }

        public ArrayList getMaxChannels()
        {
            return maxChannels;
        }

        /// <summary>
        /// Joins channel numbers with a comma and space, e.g. "3, 7".
        /// </summary>
        public string getMaxChannelsString()
        {
            StringBuilder builder = new StringBuilder();
            if (maxChannels.Count == 0)
                return "--";
            for (int i = 0; i < maxChannels.Count; ++i)
            {
                builder.Append(maxChannels[i]);
                if (i != maxChannels.Count - 1)
                    builder.Append(", ");
            }
            return builder.ToString();
        }

        public string getMinChannelsString()
        {
            StringBuilder builder = new StringBuilder();
            //if one of the readings is Invalid then min Channels will be empty,
            // hence the channel will be displayed as "--"
            if (minChannels.Count == 0)
                return "--";
            for (int i = 0; i < minChannels.Count; ++i)
            {
                builder.Append(minChannels[i]);
                if (i != minChannels.Count - 1)
                    builder.Append(", ");
            }
            return builder.ToString();
        }

        private void reset()
        {
            average = 0.0;
            stdDev = 0.0;
            // These sentinels are replaced by the first channel's reading on every compute.
            maxVal = double.MaxValue;
            minVal = double.MinValue;
            maxChannels.Clear();
            minChannels.Clear();
        }
    }
}
