/*
 * Holds one stage of a report: a time window, a row-sampling interval, a note, the reports to run
 * and the tables they read. Assigning BatchDataTable or BatchAlarmDataTable pulls the window into
 * the data's range, unless Note is "Default", and then replaces the table with a copy that keeps
 * the sampled rows inside the window. StartTime, EndTime, Interval, Note and DateTimeFormat must
 * therefore be set before those tables, because the setters read them at assignment. The channel
 * and alarm tables are stored as given.
 */
using System;
using System.Data;
using System.Globalization;
using System.Collections.Generic;

using com.dalrodor.reportutil;

namespace com.dalrodor.reportutil
{
    internal class Stage
    {
        private string strMessage = "";
        private DataTable batchDataTable = null;
        private DataTable channelDataTable = null;
        private DataTable batchAlarmDataTable = null;
        private DataTable alarmDataTable = null;
        private DataTable ackAlarmDataTable = null;
        private List<ReportTypes> lstReportTypes = null;
        /// <summary>
        /// Pattern for parsing the first column's text as a time; read by the row filter and by the
        /// batch-alarm bounds.
        /// </summary>
        private string dateTimeFormat = null;
        
        internal DateTime StartTime { get; set; }
        internal DateTime EndTime { get; set; }
        internal int Interval { get; set; }
        internal string Note { get; set; }
        internal List<ReportTypes> ReportTypes
        {
            get { return lstReportTypes; }
            set { lstReportTypes = value; }
        }
        internal string DateTimeFormat
        {
            get { return dateTimeFormat; }
            set { dateTimeFormat = value; }
        }
        internal DataTable BatchDataTable
        {
            get { return batchDataTable; }
            set
            {
                batchDataTable = value;
                strMessage = "Value " + value;
                // Any other note clamps the window, and the table then needs at least one row,
                // since rows 0 and Count - 1 are read.
                if (Note != "Default")
                {
                    // Bounds are parsed with ReportConstants.DATE_TIME_FORMAT while the row filter
                    // below uses DateTimeFormat, so the first column must match both.
                    DateTime firstTime = DateTime.ParseExact(value.Rows[0][0].ToString(), ReportConstants.DATE_TIME_FORMAT,CultureInfo.InvariantCulture);
                    DateTime lastTime = DateTime.ParseExact(value.Rows[value.Rows.Count - 1][0].ToString(), ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                    // Example: data from 10:00 to 12:00 with StartTime 09:00 moves StartTime to
                    // 10:00; with EndTime 08:00, now before StartTime, EndTime becomes 12:00. A
                    // window of 11:00 to 11:30 stays as set.
                    if (StartTime < firstTime || StartTime >= lastTime)
                        StartTime = firstTime;
                    if (EndTime <= StartTime)
                        EndTime = lastTime;
                }
                batchDataTable = GetBatchDataTable(batchDataTable);
            }
        }

        internal DataTable ChannelDataTable
        {
            get { return channelDataTable; }
            set { channelDataTable = value; }
        }

        internal DataTable AlarmDataTable
        {
            get { return alarmDataTable; }
            set { alarmDataTable = value; }
        }
        
        internal DataTable BatchAlarmDataTable
        {
            get { return batchAlarmDataTable; }
            set
            {
                batchAlarmDataTable = value;
                if (Note != "Default")
                {
                    // Same clamping as BatchDataTable, but both bounds are parsed with
                    // DateTimeFormat.
                    DateTime firstTime = DateTime.ParseExact(value.Rows[0][0].ToString(), dateTimeFormat, CultureInfo.InvariantCulture);
                    DateTime lastTime = DateTime.ParseExact(value.Rows[value.Rows.Count - 1][0].ToString(), dateTimeFormat, CultureInfo.InvariantCulture);
                    if (StartTime < firstTime || StartTime >= lastTime)
                        StartTime = firstTime;
                    if (EndTime <= StartTime)
                        EndTime = lastTime;
                }
                batchAlarmDataTable = GetBatchDataTable(batchAlarmDataTable);
            }
        }

        internal DataTable AcknowledgeAlarmDataTable
        {
            get { return ackAlarmDataTable; }
            set { ackAlarmDataTable = value; }
        }
        
        /// <summary>
        /// Keeps every Interval-th row, counting from row 0, whose time falls inside [StartTime,
        /// EndTime] inclusive. With Interval 3 it checks rows 0, 3, 6 and so on; an Interval of 0
        /// or less checks every row.
        /// </summary>
        private DataTable GetBatchDataTable(DataTable objDataTable)
        {
            DataTable newBatchTable = new DataTable();

            foreach (DataColumn column in objDataTable.Columns)
            {
                DataColumn dc = new DataColumn(column.ColumnName, column.DataType);
                dc.Caption = column.Caption;
                newBatchTable.Columns.Add(dc);
            }

            for (int i = 0; i < objDataTable.Rows.Count; i = i + Math.Max(Interval, 1))
            {
                // Only the sampled rows are parsed; each one needs first-column text that matches
                // DateTimeFormat exactly, or ParseExact throws.
                DateTime currentTime = DateTime.ParseExact(objDataTable.Rows[i][0].ToString(), dateTimeFormat, CultureInfo.InvariantCulture);
                if (currentTime >= StartTime && currentTime <= EndTime)
                {
                    // ImportRow copies the row's values into the new table, which shares the
                    // source's column names and types.
                    newBatchTable.ImportRow(objDataTable.Rows[i]);
                }
            }

            return newBatchTable;
        }
    }
}
