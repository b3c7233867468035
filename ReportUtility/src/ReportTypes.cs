/*
 * Abstract base for the report kinds. It holds the data tables, batch and device details, format,
 * inputs and stage that a report draws from. GetInstance maps a report type and output format to a
 * concrete subclass. Most table setters don't store the table they are given; they store a new
 * copy that keeps only the columns whose bit is set in SelectedChannels, so SelectedChannels has
 * to be assigned before those tables. Subclasses render through one of the two Generate overloads.
 */
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;


using com.dalrodor.reportutil;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    public abstract class ReportTypes
    {
        /// <summary>
        /// Backing fields for the properties below; the filtered ones hold the copy built by a
        /// setter rather than the caller's table, so later edits to the caller's table don't reach
        /// the report.
        /// </summary>
        private DataTable batchDataTable = null;
        private DataTable channelDataTable = null;
        private DataTable alarmDataTable = null;
        private DataTable filteredBatchDataTable = null;
        private DataTable mktDataTable = null;
        private DataTable batchAlarmDataTable = null;
        private DataTable acknowldgeAlarmDataTable = null;
        private string dateTimeFormat = null;
        
        internal BatchInfo BatchInfo { get; set; }
        internal List<DeviceInfo> DeviceInfo { get; set; }
        internal DataTable BatchDataTable
        {
            get { return batchDataTable; }
            // Stores a copy limited to the first column plus the selected channel columns, or null
            // when the given table is null or has no rows.
            set { batchDataTable = GetBatchDataTableOfSelectedChannels(value); }
        }
        internal DataTable ChannelDataTable
        {
            get { return channelDataTable; }
            set { channelDataTable = GetChannelDataTableOfSelectedChannels(value); }
        }
        internal string DateTimeFormat
        {
            get { return dateTimeFormat; }
            set { dateTimeFormat = value; }
        }
        internal DataTable AlarmDataTable
        {
            get { return alarmDataTable; }
            // Alarm tables use the same channel-to-column mapping as ChannelDataTable, with no
            // leading column kept.
            set { alarmDataTable = GetAlarmDataTableOfSelectedChannels(value); }
        }
        internal DataTable BatchAlarmDataTable
        {
            get { return batchAlarmDataTable; }
            // Filtered like BatchDataTable, so the batch-alarm table must also carry one extra
            // leading column before its channel columns.
            set { batchAlarmDataTable = GetBatchDataTableOfSelectedChannels(value); }
        }
        internal DataTable AcknowledgeAlarmDataTable
        {
            get { return acknowldgeAlarmDataTable; }
            // Stored unchanged: no channel filtering and no null-for-empty conversion.
            set { acknowldgeAlarmDataTable = value; }
        }
        internal DataTable FilteredBatchDataTable
        {
            get { return filteredBatchDataTable; }
            set { filteredBatchDataTable = GetBatchDataTableOfSelectedChannels(value); }
        }
        internal DataTable MKTDataTable
        {
            get { return mktDataTable; }
            set 
            {
                // Under the FORMAT_2 template the MKT table is kept whole; any other template
                // trims it to the selected channel columns.
                if(ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2)
                    mktDataTable = value;
                else
                    mktDataTable = GetMKTDataTableOfSelectedChannels(value);
            }
        }
        internal DataTable CustomDataTable { get; set; }
        internal DataTable EventDataTable { get; set; }
        internal DataTable AudittrailDataTable { get; set; }
        internal DataTable MarkerDataTable { get; set; }
        internal DataTable AnnotationDataTable { get; set; }
        internal DataTable QualityBatchDataTable { get; set; }

        internal ReportFormat ReportFormat { get; set; }
        internal ReportInputs ReportInputs { get; set; }
        internal Stage Stage { get; set; }

        /// <summary>
        /// Bit i selects channel i. The filtering setters read it, so it must be assigned before
        /// them, and its length must not exceed the number of channel columns the tables hold.
        /// </summary>
        public BitArray SelectedChannels { get; set; }
        
        internal string ReportImagePath { get; set; }
        internal string ReportImageWebPath { get; set; }

        /// <summary>
        /// Concrete reports render either into an open iTextSharp document or as a returned string;
        /// the HTML stability report returns null from the string overload.
        /// </summary>
        internal abstract void Generate(iTextSharp.text.Document document);
        internal abstract string Generate();

        /// <summary>
        /// Chooses the report family by type and lets that family pick its PDF or HTML subclass; a
        /// type not listed here returns null, so callers must check the result.
        /// </summary>
        internal static ReportTypes GetInstance(ReportConstants.ReportType reportType, ReportConstants.ReportFormat reportFormat)
        {
            if (reportType == ReportConstants.ReportType.DATA_REPORT)
                return DataReport.GetInstance(reportFormat);
            else if (reportType == ReportConstants.ReportType.DATA_GRAPH)
                return DataGraph.GetInstance(reportFormat);
            else if (reportType == ReportConstants.ReportType.ALARM_REPORT)
                return AlarmReport.GetInstance(reportFormat);
            else if (reportType == ReportConstants.ReportType.ALARM_DATA_REPORT)
                return AlarmDataReport.GetInstance(reportFormat);
            else if (reportType == ReportConstants.ReportType.ALARM_DATA_GRAPH)
                return AlarmDataGraph.GetInstance(reportFormat);

            else if (reportType == ReportConstants.ReportType.AVERAGE_REPORT)
                return StatisticalCalculationsReport.GetInstance(reportFormat);
            else if (reportType == ReportConstants.ReportType.AVERAGE_SUMMARY_REPORT)
                return IntervalCalculationsReport.GetInstance(reportFormat);
            else if (reportType == ReportConstants.ReportType.STABILITY_UNIFORMITY_REPORT)
                return StabilityUniformityReport.GetInstance(reportFormat);
            else if (reportType == ReportConstants.ReportType.F0_FH_REPORT)
                return LethalityHoldTimeReport.GetInstance(reportFormat);
            else if (reportType == ReportConstants.ReportType.HOLD_TIME_REPORT)
                return HoldTimeReport.GetInstance(reportFormat);
            else if (reportType == ReportConstants.ReportType.MKT_REPORT)
                return MKTReport.GetInstance(reportFormat);
            else if (reportType == ReportConstants.ReportType.CUSTOM_REPORT)
                return CustomReport.GetInstance(reportFormat);
            else if (reportType == ReportConstants.ReportType.EVENT_REPORT)
                return EventReport.GetInstance(reportFormat);
            else if (reportType == ReportConstants.ReportType.AUDITTRAIL_REPORT)
                return AudittrailReport.GetInstance(reportFormat);
            else
                return null;
        }

        /// <summary>
        /// Builds the batch copy: column 0 is always kept and channel i maps to column i + 1.
        /// Example: bits {true, false, true} on columns c0, c1, c2, c3 give c0, c1, c3.
        /// </summary>
        private DataTable GetBatchDataTableOfSelectedChannels(DataTable dataTable)
        {
            // Null or empty input yields null rather than an empty table, so readers of these
            // properties must handle null.
            if (dataTable == null || dataTable.Rows.Count == 0)
                return null;

            DataTable newDataTable = new DataTable();
            DataColumn newDataColumn = new DataColumn(dataTable.Columns[0].ColumnName, dataTable.Columns[0].DataType);
            newDataColumn.Caption = dataTable.Columns[0].Caption;
            newDataTable.Columns.Add(newDataColumn);
            for (int i = 0; i < SelectedChannels.Length; i++)
            {
                if (!SelectedChannels[i])
                    continue;
                // The +1 skips the always-kept first column; the source needs at least
                // SelectedChannels.Length + 1 columns or this index throws.
                newDataColumn = new DataColumn(dataTable.Columns[i + 1].ColumnName, dataTable.Columns[i + 1].DataType);
                newDataColumn.Caption = dataTable.Columns[i + 1].Caption;
                newDataTable.Columns.Add(newDataColumn);
            }

            foreach (DataRow row in dataTable.Rows)
            {
                DataRow newRow = newDataTable.NewRow();
                foreach (DataColumn column in newDataTable.Columns)
                {
                    // Values are copied by column name, which works because every kept column
                    // keeps its source name; all rows are copied and only columns are dropped.
                    newRow[column.ColumnName] = row[column.ColumnName];
                }
                newDataTable.Rows.Add(newRow);
            }
            return newDataTable;
        }

        /// <summary>
        /// Channel i maps straight to column i with no leading column. Example: bits {false, true}
        /// on columns c0, c1 keep only c1.
        /// </summary>
        private DataTable GetChannelDataTableOfSelectedChannels(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
                return null;

            DataTable newDataTable = new DataTable();
            for (int i = 0; i < SelectedChannels.Length; i++)
            {
                if (!SelectedChannels[i])
                    continue;
                DataColumn newDataColumn = new DataColumn(dataTable.Columns[i].ColumnName, dataTable.Columns[i].DataType);
                newDataColumn.Caption = dataTable.Columns[i].Caption;
                newDataTable.Columns.Add(newDataColumn);
            }

            foreach (DataRow row in dataTable.Rows)
            {
                DataRow newRow = newDataTable.NewRow();
                foreach (DataColumn column in newDataTable.Columns)
                {
                    newRow[column.ColumnName] = row[column.ColumnName];
                }
                newDataTable.Rows.Add(newRow);
            }
            return newDataTable;
        }

        /// <summary>
        /// Identical mapping to GetChannelDataTableOfSelectedChannels, applied to alarm tables.
        /// </summary>
        private DataTable GetAlarmDataTableOfSelectedChannels(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
                return null;

            DataTable newDataTable = new DataTable();
            for (int i = 0; i < SelectedChannels.Length; i++)
            {
                if (!SelectedChannels[i])
                    continue;
                DataColumn newDataColumn = new DataColumn(dataTable.Columns[i].ColumnName, dataTable.Columns[i].DataType);
                newDataColumn.Caption = dataTable.Columns[i].Caption;
                newDataTable.Columns.Add(newDataColumn);
            }

            foreach (DataRow row in dataTable.Rows)
            {
                DataRow newRow = newDataTable.NewRow();
                foreach (DataColumn column in newDataTable.Columns)
                {
                    newRow[column.ColumnName] = row[column.ColumnName];
                }
                newDataTable.Rows.Add(newRow);
            }
            return newDataTable;
        }
        
        /// <summary>
        /// Same direct channel-to-column mapping, used by MKTDataTable except under FORMAT_2.
        /// </summary>
        private DataTable GetMKTDataTableOfSelectedChannels(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
                return null;

            DataTable newDataTable = new DataTable();
            for (int i = 0; i < SelectedChannels.Length; i++)
            {
                if (!SelectedChannels[i])
                    continue;
                DataColumn newDataColumn = new DataColumn(dataTable.Columns[i].ColumnName, dataTable.Columns[i].DataType);
                newDataColumn.Caption = dataTable.Columns[i].Caption;
                newDataTable.Columns.Add(newDataColumn);
            }

            foreach (DataRow row in dataTable.Rows)
            {
                DataRow newRow = newDataTable.NewRow();
                foreach (DataColumn column in newDataTable.Columns)
                {
                    newRow[column.ColumnName] = row[column.ColumnName];
                }
                newDataTable.Rows.Add(newRow);
            }
            return newDataTable;
        }

        /// <summary>
        /// Virtual so each report kind can supply its own defaults; StabilityUniformityReport
        /// overrides ReportName.
        /// </summary>
        public virtual string ReportName { get; set; }
        public virtual bool IsGraphWithMarker { get; set; }
        public virtual ReportConstants.ReportType ReportType { get; set; }
    }

}
