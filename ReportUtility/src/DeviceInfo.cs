/*
 * Holds a device's identification and calibration details as settable text properties, plus a
 * sensor type that defaults to universal and can be read back as description text.
 */
namespace com.dalrodor.reportutil
{
    public class DeviceInfo
    {
        /// <summary>
        /// Starts at TYPE_UNIVERSAL, so an instance reports a type even if none is assigned.
        /// </summary>
        private ReportConstants.enumSensorType enumSensorType = ReportConstants.enumSensorType.TYPE_UNIVERSAL;

        public string DeviceName { get; set; }
        public string CompanyName { get; set; }
        public string ProductCode { get; set; }
        public string SerialNumber { get; set; }
        public string VersionNumber { get; set; }
        public char DataFormat { get; set; }
        public string Accuracy { get; set; }
        public string CalibrationCertificateNumber { get; set; }
        public string CalibrationCertificateValidityUpto { get; set; }
        public string CalibratedBy { get; set; }

        public ReportConstants.enumSensorType SensorType
        {
            get
            {
                return enumSensorType;
            }
            set
            {
                enumSensorType = value;
            }
        }
        /// <summary>
        /// Computed on every read from the current SensorType through
        /// ReportConstants.GetEnumDescription, so it follows later changes.
        /// </summary>
        internal string GetSensorType
        {
            get
            {
                return ReportConstants.GetEnumDescription(SensorType);
            }
        }
    }
}
