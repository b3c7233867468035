/*
 * Computes cumulative F0 lethality values for each channel. There are two ways in: a batch
 * DataTable run through BatchChannelStatistics, or one sample of temperatures added to a running
 * total. The Z value, base temperature, calculation temperature and store interval must be set
 * through the setters before either path runs. The incremental path keeps the last totals in an
 * array, so repeated calls accumulate.
 */
using System;
using System.Collections;
using System.Data;

namespace com.dalrodor.reportutil
{
    public class BaseReport
    {

        double dZValue;

        double dBaseTemperature;

        double dCalculationTemperature;

        double dStoreInterval;

        /// <summary>
        /// Running F0 total for each channel, carried from one incremental call to the next; its
        /// length is maxChannels from the constructor.
        /// </summary>
        double[] previousF0Values;

        double[] currentF0Values;

        DataTable batchDataTable = null;

        public BaseReport(int maxChannels)
        {
            previousF0Values = new double[maxChannels];
            currentF0Values = new double[maxChannels];
        }

        /// <summary>
        /// Table path: the table is kept in a field, and the result holds the last F0 entry of
        /// every channel, or null when the statistics object returns null.
        /// </summary>
        public double[] GetCurrentF0Values(DataTable batchDataTable)
        {
            this.batchDataTable = batchDataTable;
            return CurrentF0Values();
        }

        /// <summary>
        /// Adds one sample to the stored totals; the loop runs over tempValues.Length, so it must
        /// not exceed the maxChannels given to the constructor.
        /// </summary>
        public double[] GetCurrentF0Values(double[] currentDataValues)
        {
            computeF0Values(currentDataValues);
            return this.currentF0Values;

        }

        /// <summary>
        /// The caller's array is stored by reference, not copied, so computeF0Values overwrites it
        /// in place with the new totals.
        /// </summary>
        public double[] GetCurrentF0Values(double[] currentDataValues, double[] previousF0Values)
        {
            this.previousF0Values = previousF0Values;
            computeF0Values(currentDataValues);
            return this.currentF0Values;

        }

        double[] CurrentF0Values()
        {
            // One bit for every column except one, all set to true, so every such column is passed
            // to the statistics as selected.
            BitArray bitArray = new BitArray(batchDataTable.Columns.Count - 1, true);

            BatchChannelStatistics BCStats = new BatchChannelStatistics(batchDataTable, bitArray);

            BCStats.setZValue(dZValue);
            BCStats.setIndividualBaseTemperature(dBaseTemperature);
            BCStats.setIndividualF0CalculationTemperature(dCalculationTemperature);

            ChannelStatistics[] selectedChannelsF0Statistics = BCStats.getF0DataChannelStatistics();

            if (selectedChannelsF0Statistics == null) return null;

            int iDataRows = 0;

            // Takes the length of the longest F0 series, and the loop below reads the entry at
            // that length minus one from every channel.
            iDataRows = getNoOfDataRows(selectedChannelsF0Statistics);

            double[] currF0Value = new double[batchDataTable.Columns.Count - 1];

            int i = 0;
            foreach (ChannelStatistics channelStats in selectedChannelsF0Statistics)
            {
                currF0Value[i++] = channelStats.getF0Values()[iDataRows - 1];
            }

            return currF0Value;

        }

        public void SetZValue(double zValue)
        {
            this.dZValue = zValue;

        }

        public void SetBaseTemperature(double baseTemperature)
        {
            this.dBaseTemperature = baseTemperature;

        }

        public void SetCalculationTemperature(double calculationTemperature)
        {
            this.dCalculationTemperature = calculationTemperature;

        }

        public void SetStoreInterval(double storeInterval)
        {
            this.dStoreInterval = storeInterval;

        }


        /// <summary>
        /// Returns the largest F0 array length across the channels, or 0 when the array is empty.
        /// </summary>
        int getNoOfDataRows(ChannelStatistics[] selectedChannelsF0Statistics)
        {
            int iDataSize = 0;
            foreach (ChannelStatistics channelStats in selectedChannelsF0Statistics)
            {
                int iSize = channelStats.getF0Values().Length;
                if (iSize > iDataSize) iDataSize = iSize;
            }
            return iDataSize;
        }

        void computeF0Values(double[] tempValues)
        {

            for (int i = 0; i < tempValues.Length; i++)
            {
                // Only temperatures strictly above the calculation temperature add lethality.
                // Example: storeInterval 60, base 121.1, Z 10 and temp 121.1 add 1 × 10^0 = 1;
                // temp 111.1 adds 0.1. A temperature equal to the threshold adds nothing.
                if (tempValues[i] > dCalculationTemperature)
                    currentF0Values[i] = previousF0Values[i] + (dStoreInterval / 60.0) * Math.Pow(10, (tempValues[i] - dBaseTemperature) / dZValue);
                else
                    currentF0Values[i] = previousF0Values[i];
                // Copies the new total back so the next call starts from it; without this step
                // each call would restart from the old value.
                previousF0Values[i] = currentF0Values[i];
            }
        }
    }
}
