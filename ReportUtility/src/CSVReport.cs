/*
 * Builds a CSV report as a byte array from the batch data held by the ReportGenerator base.
 * GenerateReport first checks that BatchInfo, DeviceInfo and the batch and channel tables are set.
 * It then writes a caption block of batch fields and start and stop times, three header rows taken
 * from ChannelDataTable, and one line for each BatchDataTable row. Numeric cells get a precision
 * from the report inputs or, per column, from AlarmDataTable, and some columns are shown as ON/OFF
 * or HIGH/LOW text. Text goes through a StreamWriter into a MemoryStream, which is read out after
 * both are closed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Drawing.Imaging;

namespace com.dalrodor.reportutil
{
    public class CSVReport : ReportGenerator
    {
        #region [Variable Declaration Block]

        /// <summary>
        /// Created in the constructor and returned by ReportInputs(); GenerateReport reads its
        /// Encoding for the writer and its GetPrecision format string as the default cell format.
        /// </summary>
        private ReportInputs objReportInputs;
        private DataTable dtMinMaxDataTable = null;
        /// <summary>
        /// ValidateInputs writes the reason for the first failed check here before returning false.
        /// </summary>
        private string strMessage = "";
        #endregion


        #region [ Constructor ]
        /// <summary>
        /// BatchInfo and DeviceInfo start as empty objects, so those two checks in ValidateInputs
        /// pass unless they are later set to null; the batch and channel tables are not created
        /// here.
        /// </summary>
        public CSVReport()
        {
            BatchInfo = new BatchInfo();
            DeviceInfo = new List<DeviceInfo>();
            objReportInputs = new ReportInputs();
        }

        #endregion

        #region [ SetMinMaxDataTable ]
        public void SetMinMaxDataTable(DataTable dtMinMaxDataTable)
        {
            this.dtMinMaxDataTable = dtMinMaxDataTable;
        }
        #endregion

        #region [ override methods ]
        /// <summary>
        /// This override and the other Get overrides below return null for the CSV format.
        /// </summary>
        public override List<StageInfo> GetStageInfo()
        {
            return null;
        }

        public override ReportFormat GetReportFormat()
        {
            return null;
        }

        public override ReportInputs ReportInputs()
        {
            return objReportInputs;
        }


        public override Header_Footer GetHeader_Footer()
        {
            return null;
        }

        public override ObservationConclusion GetObservationConclustion()
        {
            return null;
        }

        public override string ReportImagePath
        {
            get;
            set;
        }

        public override string ReportImageWebPath
        {
            get;
            set;
        }
        #endregion [override methods]

        #region [ GetReportTypes ]
        /// <summary>
        /// Passes the caller's report type along with the CSV format, so the instance returned
        /// matches this generator.
        /// </summary>
        public override ReportTypes ReportTypes(ReportConstants.ReportType reportType)
        {
            return com.dalrodor.reportutil.ReportTypes.GetInstance(reportType, ReportConstants.ReportFormat.CSV);
        }

        #endregion

        /// <summary>
        /// Checks run in a fixed order and stop at the first null, so strMessage names only that
        /// one missing input.
        /// </summary>
        private bool ValidateInputs()
        {
            ///////////////////////////////////////////////////////////////////
            #region [Input Classes Validation]
            ///////////////////////////////////////////////////////////////////
            if (BatchInfo == null)
            { 
                strMessage = "BatchInfo class object not initialized."; 
                return false; 
            }

            if (DeviceInfo == null)
            { 
                strMessage = "DeviceInfo class object not initialized."; 
                return false; 
            }

            if (BatchDataTable == null)
            { 
                strMessage = "Batch DataTable object not initialized."; 
                return false; 
            }

            if (ChannelDataTable == null)
            { 
                strMessage = "Channel DataTable class object not initialized."; 
                return false; 
            }
            #endregion [Input Classes Validation]

            return true;
        }

        public override byte[] GenerateReport()
        {
            if (!ValidateInputs())
                return null;

            ReportLogger.Write("CSVReport @ GenerateReport() ------------------------");

            // Composite format string passed to string.Format for every numeric cell, unless
            // AlarmDataTable supplies a per-column precision.
            String regex = objReportInputs.GetPrecision;

            MemoryStream csv_memorystream = new MemoryStream();
            // Writes into the memory stream using the encoding from the report inputs; buffered
            // text reaches the stream only when the writer is flushed or closed.
            StreamWriter sw = new StreamWriter(csv_memorystream, objReportInputs.Encoding);
            try
            {
                ///////////////////////////////////////////////////////////////////
                #region Writing Caption in CSV
                ///////////////////////////////////////////////////////////////////
                sw.Write("BATCH NAME :  , " + BatchInfo.BatchName);
                sw.Write(sw.NewLine);
                // FORMAT_3 writes every pair in BatchFields, in enumeration order; any other
                // template writes exactly the six fixed fields Field1 to Field6.
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3)
                {
                    foreach (KeyValuePair<String, String> objKeyValuePair in BatchInfo.BatchFields)
                    {
                        sw.Write(objKeyValuePair.Key.ToUpper() + " :  , " + objKeyValuePair.Value);
                        sw.Write(sw.NewLine);
                    }
                }
                else
                {
                    sw.Write(BatchInfo.Field1.Key.ToUpper() + " :  , " + BatchInfo.Field1.Value);
                    sw.Write(sw.NewLine);
                    sw.Write(BatchInfo.Field2.Key.ToUpper() + " :  , " + BatchInfo.Field2.Value);
                    sw.Write(sw.NewLine);
                    sw.Write(BatchInfo.Field3.Key.ToUpper() + " :  , " + BatchInfo.Field3.Value);
                    sw.Write(sw.NewLine);
                    sw.Write(BatchInfo.Field4.Key.ToUpper() + " :  , " + BatchInfo.Field4.Value);
                    sw.Write(sw.NewLine);
                    sw.Write(BatchInfo.Field5.Key.ToUpper() + " :  , " + BatchInfo.Field5.Value);
                    sw.Write(sw.NewLine);
                    sw.Write(BatchInfo.Field6.Key.ToUpper() + " :  , " + BatchInfo.Field6.Value);
                    sw.Write(sw.NewLine);
                }

                // BatchStartTime is used as a tick count, and the invariant culture keeps the date
                // text the same whatever the machine's locale.
                sw.Write("START DATE AND TIME :  , " + new DateTime(BatchInfo.BatchStartTime).ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture));
                sw.Write(sw.NewLine);

                sw.Write("STOP DATE AND TIME :  , " + new DateTime(BatchInfo.BatchStopTime).ToString(ReportConstants.DATE_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture));
                sw.Write(sw.NewLine);
                // The second line break leaves one blank line between the caption and the column
                // headers.
                sw.Write(sw.NewLine);

                //Writing Device and ChannelUnit in CSV
                int devices_channelMaxColumnsCount = BatchDataTable.Columns.Count;

                // Writes three header rows. Under FORMAT_1 they are channel name, channel tag and
                // unit; under other templates they are device, channel name and unit. For example,
                // a non-FORMAT_1 row 0 could read "Date Time, Dev1, Dev2, ".
                for (int i = 0; i < 3; i++)
                {
                    if (i == 0)
                        sw.Write("Date Time");
                    // This leading separator puts ChannelDataTable column j above BatchDataTable
                    // column j+1, because body column 0 holds the date and time.
                    sw.Write(", ");

                    for (int j = 0; j < ChannelDataTable.Columns.Count; j++)
                    {
                        if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                        {
                            if (i == 0)
                                sw.Write(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][j].ToString());
                            if (i == 1)
                                sw.Write(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELTAG_INDEX][j].ToString());
                        }
                        else
                        {
                            if (i == 0)
                                sw.Write(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_DEVICE_INDEX][j].ToString());
                            if (i == 1)
                                sw.Write(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][j].ToString());
                        }

                        // The unit row is the same for all templates.
                        if (i == 2)
                            sw.Write(ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][j].ToString());
                        sw.Write(", ");
                    }
                    sw.Write(sw.NewLine);
                }

                sw.Write(sw.NewLine);
                ///////////////////////////////////////////////////////////////////
                #endregion
                ///////////////////////////////////////////////////////////////////

                ///////////////////////////////////////////////////////////////////
                #region Writing Body in CSV
                ///////////////////////////////////////////////////////////////////
                foreach (DataRow dr in BatchDataTable.Rows)
                {
                    // Columns are counted from BatchDataTable, not from ChannelDataTable, so body
                    // width follows the batch data.
                    for (int k = 0; k < devices_channelMaxColumnsCount; k++)
                    {
                        #region Add DataTable value to the style

                        // A DBNull cell writes nothing, but the comma after it is still written,
                        // so later values stay in their columns.
                        if (!Convert.IsDBNull(dr[k]))
                        {
                            if (k == 0)
                                sw.Write(dr[k].ToString());
                            else
                            {
                                // A value that does not parse as a double throws, and the catch
                                // below then makes the whole report return null.
                                double temp_value = double.Parse(dr[k].ToString());
                                string value = string.Format(regex, temp_value);
                                
                                // Row 3 holds a precision per channel. The index is k-1 because
                                // AlarmDataTable has no date-time column. The Count check ensures
                                // row 3 exists before it is read.
                                if (AlarmDataTable.Rows.Count > 3)
                                    value = string.Format(ReportConstants.GetPrecision(int.Parse(AlarmDataTable.Rows[3][k-1].ToString())), temp_value);
                                

                                if (AlarmDataTable.Rows.Count >2)
                                {
                                    // Contact and TTL columns turn near-0 and near-100 readings
                                    // into text. For example, 100.2 becomes "ON" or "HIGH" and 3
                                    // becomes "OFF" or "LOW", while 50 keeps its formatted number.
                                    if (AlarmDataTable.Rows[2][k-1].ToString() == "POT_FR_CONTACT")
                                    {
                                        if(temp_value >-10 && temp_value <10)
                                            value = "OFF";

                                        if (temp_value > 90 && temp_value < 110)
                                            value = "ON";
                                    }else if (AlarmDataTable.Rows[2][k-1].ToString() == "TTL_LEVEL")
                                    {
                                        if (temp_value > -10 && temp_value < 10)
                                            value = "LOW";

                                        if (temp_value > 90 && temp_value < 110)
                                            value = "HIGH";
                                    }
                                }
                                
                                sw.Write(value);

                            }
                        }

                        // A comma goes only between cells, so body lines have no trailing
                        // separator.
                        if (k < devices_channelMaxColumnsCount - 1)
                        {
                            sw.Write(",");
                        }

                        #endregion
                    }
                    sw.Write(sw.NewLine);
                }// end of foreach (DataRow dr in BatchDataTable.Rows)

                ///////////////////////////////////////////////////////////////////
                #endregion
                ///////////////////////////////////////////////////////////////////

            }
            catch(Exception ex)
            {
                // Any failure while writing is logged with its full exception text and discards
                // the partial output.
                ReportLogger.Write("CSVReport @ GenerateReport() Exception : " + ex.ToString());
                return null;
            }
            
            finally
            {
                // Closing the writer flushes its buffer into the memory stream.
                // MemoryStream.ToArray still returns the contents after the stream is closed, so
                // the read below works.
                sw.Close();
                csv_memorystream.Close();
            }


            // Reached only when no exception occurred; holds the encoded bytes of the whole
            // report.
            byte[] csvByte = csv_memorystream.ToArray();

            return csvByte;

        }//end of function GenerateReport()

    }// end of class
}// end of namespace
