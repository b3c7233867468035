/*
 * Describes one logger device: its product code, serial number, version, supported sensors, enable
 * flag and batch configuration, together with its recorded data. The data is held in three forms:
 * per-channel arrays of doubles with a parallel timestamp array, plain BatchData records, and
 * tagged BatchData records. Each property reads and writes its backing field directly, so callers
 * replace whole lists rather than copies. IsDeviceWithDisplay derives a capability from the
 * product code.
 */
using System;
using System.Collections.Generic;

namespace LMView
{
    public class LMDevice
    {
        private DateTime[] arrDateTime;
        private List<double[]> lsBatchData = new List<double[]>(); //List of channels, eg [0]=Sensor1, [1]=Sensor2
        private BatchConfiguration objBatchConfiguration;
        /// <summary>
        /// Tagged records; MinMaxDataTable merges these with BatchData1 after dropping time-set,
        /// pause, resume and sensor-error types.
        /// </summary>
        private List<BatchData> lsTaggedData = new List<BatchData>();
        private List<BatchData> lsBatchData1 = new List<BatchData>();
        private string sProductCode;
        private string sSerialNumber;
        private string sVersionNumber;
        private char cSupportedSensors;
        private bool bEnable;

        public LMDevice()
        {
            
        }

        public List<double[]> BatchData
        {
            get { return lsBatchData; }
            set { lsBatchData = value; }
        }

        public DateTime[] BatchDateTime
        {
            get { return arrDateTime; }
            set { arrDateTime = value; }
        }

        /// <summary>
        /// Counts channel arrays, not readings; MinMaxDataTable sums this across devices for its
        /// column count.
        /// </summary>
        public int getBatchChannelCount()
        {
            return lsBatchData.Count;
        }

        /// <summary>
        /// Counts BatchData1 records, not the arrays in BatchData; MKTDataTable takes the smallest
        /// of these across devices as its row count.
        /// </summary>
        public int getBatchDataCount()
        {
            return lsBatchData1.Count;
        }
        public BatchConfiguration BatchConfiguration
        {
            get { return objBatchConfiguration; }
            set { objBatchConfiguration = value; }
        }

        public List<BatchData> TaggedData
        {
            get { return lsTaggedData; }
            set { lsTaggedData = value; }
        }
        public List<BatchData> BatchData1
        {
            get { return lsBatchData1; }
            set { lsBatchData1 = value; }
        }

        public string ProductCode
        {
            get { return sProductCode; }
            set { sProductCode = value; }
        }

        public string SerialNumber
        {
            get { return sSerialNumber; }
            set { sSerialNumber = value; }
        }

        public string VersionNumber
        {
            get { return sVersionNumber; }
            set { sVersionNumber = value; }
        }

        public char SupportedSensors
        {
            get { return cSupportedSensors; }
            set { cSupportedSensors = value; }
        }

        public bool Enable
        {
            get { return bEnable; }
            set { bEnable = value; }
        }

        /// <summary>
        /// ProductCode must be non-null and at least two characters long, or Substring throws. Only
        /// a second character of '1' gives true, e.g. "A1..." is true while "A0..." or "A7..." is
        /// false.
        /// </summary>
        public bool IsDeviceWithDisplay()
        {
            string value = ProductCode.Substring(1, 1);
            switch (value)
            {
                // Device without Display
                case "0":
                    return false;
                // Devices with Display
                case "1":
                    return true;
                // Invalid Product Code     
                default:
                    return false;
            }
        }
    }
}
