/*
 * Abstract base for report writers: callers fill the DataTable and info properties, then ask a
 * concrete subclass for output. GetInstance picks CSVReport, PDFReport or HTMLReport from the
 * requested format and returns null for any other value. The properties are plain auto-properties
 * with no checks, so each subclass decides which tables it reads and how it treats a null one.
 * GenerateReport returns the finished report as bytes, and the other abstract members let each
 * format supply its own header and footer, report types, inputs and stage information.
 */
using com.dalrodor.reportutil;
using System.Collections.Generic;
using System.Data;
namespace com.dalrodor.reportutil
{
    public abstract class ReportGenerator
    {
        public ReportGenerator()
        {
        }

        public DataTable BatchDataTable
        {
            get;
            set;
        }
        public DataTable ChannelDataTable
        {
            get;
            set;
        }
        public DataTable AlarmDataTable
        {
            get;
            set;
        }
        public DataTable BatchAlarmDataTable
        {
            get;
            set;
        }
        public DataTable AcknowledgeAlarmDataTable
        {
            get;
            set;
        }

        public DataTable FilteredBatchDataTable
        {
            get;
            set;
        }
        public DataTable MKTDataTable
        {
            get;
            set;
        }
        public DataTable CustomDataTable
        {
            get;
            set;
        }
        public DataTable MarkerDataTable
        {
            get;
            set;
        }

        public DataTable EventDataTable
        {
            get;
            set;
        }
        public DataTable AudittrailDataTable
        {
            get;
            set;
        }
        public DataTable AnnotationDataTable
        {
            get;
            set;
        }

        public DataTable QualityBatchDataTable
        {
            get;
            set;
        }
        public string DateTimeFormat
        {
            get;
            set;
        }


        public abstract string ReportImagePath
        {
            get;
            set;
        }
        public abstract string ReportImageWebPath
        {
            get;
            set;
        }
        public BatchInfo BatchInfo
        {
            get;
            set;
        }
        public List<DeviceInfo> DeviceInfo
        {
            get;
            set;
        }
        public AuditTrailInfo AuditTrailInfo
        {
            get;
            set;
        }
        /// <summary>
        /// Creates a new generator on every call; nothing is cached or shared between instances.
        /// </summary>
        public static ReportGenerator GetInstance(ReportConstants.ReportFormat reportFormat)
        {
            if (reportFormat == ReportConstants.ReportFormat.CSV)
                return new CSVReport();
            else if (reportFormat == ReportConstants.ReportFormat.PDF)
                return new PDFReport();
            else if (reportFormat == ReportConstants.ReportFormat.HTML)
                return new HTMLReport();
            return null;
        }
        /// <summary>
        /// Returns the rendered report as a byte array, leaving saving or sending to the caller.
        /// </summary>
        public abstract byte[] GenerateReport();
      
        public abstract ReportTypes ReportTypes(ReportConstants.ReportType reportType);

        public abstract Header_Footer GetHeader_Footer();
        public abstract ObservationConclusion GetObservationConclustion();
        public abstract ReportFormat GetReportFormat();
        public abstract ReportInputs ReportInputs();
        public abstract List<StageInfo> GetStageInfo();
    }
}
