/*
 * Stores and reads normal-batch runs that follow a calibration test, one row per run in
 * lmview_normal_test_after_calibration, linked by test record id. Inserts and updates write
 * timestamps as yyyy-MM-dd HH:mm:ss and treat -1 from ExecuteSQL as failure. Reads map rows into
 * NormalBatchRecord through GetdayNormalBatchRecordFromDataTableRow, and CheckNormalBatchRunning
 * compares the newest run of a test record against the clock. The two report queries join the
 * id-mapping, calibration or defect tables over a date range and return the DataTable with
 * normal_batch_result set to false wherever NORMAL_BATCH defects exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.dalrodor.databaseutil;
using System.Collections;
using System.Data;

namespace com.dalrodor.lmview.ado
{
    class NormalBatchRecordADO
    {
        public bool SaveNormalBatchRecord(NormalBatchRecord objNormalBatchRecord)
        {
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string strSQL = "INSERT INTO lmview_normal_test_after_calibration(calibration_test_record_id, lmview_test_record_id, normal_batch_start_time, normal_batch_stop_time, normal_batch_result) VALUES (" +objNormalBatchRecord.calibration_test_record_id.ToString()+ ","+ objNormalBatchRecord.lmview_test_record_id.ToString()+ ",'" + objNormalBatchRecord.normal_batch_start_time.ToString("yyyy-MM-dd HH:mm:ss") + "', '"+objNormalBatchRecord.normal_batch_stop_time.ToString("yyyy-MM-dd HH:mm:ss")+"', "+objNormalBatchRecord.normal_batch_result.ToString()+");";

            int iReturn = Convert.ToInt32(objDatabase.ExecuteSQL(strSQL, new SortedList()));
            if (iReturn == -1)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Returns every run for the test record in table order, mapped by
        /// GetdayNormalBatchRecordFromDataTableRow; no rows gives an empty list.
        /// </summary>
        public List<NormalBatchRecord> GetAllNormalBatchForTestRecordId(int lmview_test_record_id)
        {
            List<NormalBatchRecord> lstRecords = new List<NormalBatchRecord>();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string strSQL = "SELECT * FROM lmview_normal_test_after_calibration WHERE lmview_test_record_id = " + lmview_test_record_id.ToString();

            DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());
            NormalBatchRecordADO objADO = new NormalBatchRecordADO();
            for (int iLoop = 0; iLoop < dtTemp.Rows.Count; iLoop++)
            {
                lstRecords.Add(objADO.GetdayNormalBatchRecordFromDataTableRow(dtTemp.Rows[iLoop]));

            }
            dtTemp.Clear();

            return lstRecords;
        }

        /// <summary>
        /// Runs the same query and mapping as GetAllNormalBatchForTestRecordId.
        /// </summary>
        public List<NormalBatchRecord> GetNormalBatchRecordForTestRecordId(int lmview_test_record_id)
        {
            List<NormalBatchRecord> lstNormalTestRecord = new List<NormalBatchRecord>();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string strSQL = "SELECT * FROM lmview_normal_test_after_calibration WHERE lmview_test_record_id = " + lmview_test_record_id.ToString();

            DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());
            NormalBatchRecordADO objADO = new NormalBatchRecordADO();
            for (int iLoop = 0; iLoop < dtTemp.Rows.Count; iLoop++)
            {
                lstNormalTestRecord.Add(objADO.GetdayNormalBatchRecordFromDataTableRow(dtTemp.Rows[iLoop]));

            }
            dtTemp.Clear();
            return lstNormalTestRecord;
        }

        /// <summary>
        /// Copies all six columns; a DBNull in any of them makes the matching Convert call throw.
        /// </summary>
        private NormalBatchRecord GetdayNormalBatchRecordFromDataTableRow(DataRow objDataRow)
        {
            NormalBatchRecord objNormalBatchRecord = new NormalBatchRecord();
            objNormalBatchRecord.lmview_normal_test_after_calibration_id = Convert.ToInt32(objDataRow["lmview_normal_test_after_calibration_id"]);
            objNormalBatchRecord.lmview_test_record_id = Convert.ToInt32(objDataRow["lmview_test_record_id"]);
            objNormalBatchRecord.calibration_test_record_id = Convert.ToInt32(objDataRow["calibration_test_record_id"]);
            objNormalBatchRecord.normal_batch_start_time = Convert.ToDateTime(objDataRow["normal_batch_start_time"]);
            objNormalBatchRecord.normal_batch_stop_time = Convert.ToDateTime(objDataRow["normal_batch_stop_time"]);
            objNormalBatchRecord.normal_batch_result = Convert.ToBoolean(objDataRow["normal_batch_result"]); 
            return objNormalBatchRecord;
        }
        /// <summary>
        /// Picks the run with the highest row id and classifies it. A start after now gives
        /// NotStarted, a stop before now and after 2013-01-01 gives Stopped, and start &lt;= now
        /// &lt;= stop gives Running. With start 10:00 and stop 12:00, a time of 11:00 gives Running
        /// and 13:00 gives Stopped. A started run whose stop is on or before 2013-01-01 matches
        /// none of these and returns NotPerformed, as does a record with no runs.
        /// </summary>
        public LMView.JobCardConstants.enumTestSatatus CheckNormalBatchRunning(int test_record_id)
        {
            NormalBatchRecordADO objADO = new NormalBatchRecordADO();
            List<NormalBatchRecord> objRecords = objADO.GetAllNormalBatchForTestRecordId(test_record_id);
            if (objRecords.Count > 0)
            {
                List<int> Id = objRecords.Select(RampTestRecord => RampTestRecord.lmview_normal_test_after_calibration_id).ToList();
                int max_id = Id.Max();
                
                NormalBatchRecord recentRampRecord= objRecords.Find(x=> x.lmview_normal_test_after_calibration_id == max_id);

                DateTime dateDefault = new DateTime(2013, 01, 01);

                if (recentRampRecord.normal_batch_start_time > DateTime.Now)
                    return LMView.JobCardConstants.enumTestSatatus.NotStarted;
                else if (recentRampRecord.normal_batch_stop_time < DateTime.Now && recentRampRecord.normal_batch_stop_time > dateDefault)
                    return LMView.JobCardConstants.enumTestSatatus.Stopped;
                else if (recentRampRecord.normal_batch_start_time <= DateTime.Now && DateTime.Now <= recentRampRecord.normal_batch_stop_time)
                    return LMView.JobCardConstants.enumTestSatatus.Running;

            }
            return LMView.JobCardConstants.enumTestSatatus.NotPerformed;
        }
        /// <summary>
        /// Returns the joined rows whose start falls in the range and marks a run as failed when
        /// its test record has any NORMAL_BATCH defect.
        /// </summary>
        public DataTable GetNormalTestRecordForMonthAndYear(DateTime startDateTime, DateTime endDateTime)
        {
            List<JobcardTestRecord> lstJobcardTestRecord = new List<JobcardTestRecord>();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();

            // Dates go in as #...# literals in the current culture; the end bound is the last
            // second of the end day.
            string strSQL = "SELECT * FROM (lmview_normal_test_after_calibration INNER JOIN lmview_id_mapping ON lmview_normal_test_after_calibration.lmview_test_record_id = lmview_id_mapping.lmview_test_record_id) INNER JOIN lmview_calibration_test_record On lmview_calibration_test_record.calibration_test_record_id = lmview_normal_test_after_calibration.calibration_test_record_id WHERE normal_batch_start_time BETWEEN #" + startDateTime.ToShortDateString() + "# AND #" + LMView.CommonFunctions.EndOfDayText(endDateTime) + "#;";
            DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());
            for (int iLoop = 0; iLoop < dtTemp.Rows.Count; iLoop++)
            {
                // Read by its table-qualified name because both joined tables have an
                // lmview_test_record_id column.
                int lmview_test_record_id = Convert.ToInt32(dtTemp.Rows[iLoop]["lmview_normal_test_after_calibration.lmview_test_record_id"]);
                TestingDefectsADO objTestingDefectsADO = new TestingDefectsADO();
                // GetHashCode on the enum gives its integer value, which is the stage number the
                // defects are filtered by; one defect query runs per returned row.
                List<TestingDefects> lstTestingDefects = objTestingDefectsADO.GetAllTestingDefectsForTestRecord(lmview_test_record_id, LMView.JobCardConstants.enumStage.NORMAL_BATCH.GetHashCode());
                if (lstTestingDefects.Count > 0)
                {
                    // Only the returned table changes; the stored result stays as it was saved.
                    dtTemp.Rows[iLoop]["normal_batch_result"] = false;
                }
            }
            return dtTemp;
        }
        /// <summary>
        /// Returns one row per NORMAL_BATCH defect of each run started in the range, ordered by
        /// test record id, so a run with several defects appears several times.
        /// </summary>
        public DataTable GetNormalTestDefectRecords(DateTime startDateTime, DateTime endDateTime)
        {
            List<JobcardTestRecord> lstJobcardTestRecord = new List<JobcardTestRecord>();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string strSQL = "SELECT * FROM ((lmview_normal_test_after_calibration INNER JOIN lmview_testing_defects ON lmview_normal_test_after_calibration.lmview_test_record_id = lmview_testing_defects.lmview_test_record_id) INNER JOIN lmview_defects On lmview_testing_defects.defect_id = lmview_defects.defect_id) INNER JOIN lmview_id_mapping On lmview_normal_test_after_calibration.lmview_test_record_id = lmview_id_mapping.lmview_test_record_id WHERE lmview_testing_defects.current_stage = " + LMView.JobCardConstants.enumStage.NORMAL_BATCH.GetHashCode().ToString() + " AND normal_batch_start_time BETWEEN #" + startDateTime.ToShortDateString() + "# AND #" + LMView.CommonFunctions.EndOfDayText(endDateTime) + "# order by lmview_testing_defects.lmview_test_record_id;";

            DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());
            for (int iLoop = 0; iLoop < dtTemp.Rows.Count; iLoop++)
            {
                // Every row here stands for a defect, so each result is shown as false.
                dtTemp.Rows[iLoop]["normal_batch_result"] = false;
            }
            return dtTemp;

        }

        /// <summary>
        /// Sets the stop time on every run of the test record, because the filter is the test
        /// record id rather than the run's own id.
        /// </summary>
        public bool UpdateNormalBatchStopTime(NormalBatchRecord objNormalBatchRecord)
        {
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string daytime = objNormalBatchRecord.normal_batch_stop_time.ToString("yyyy-MM-dd HH:mm:ss");
            string strSQL = "UPDATE lmview_normal_test_after_calibration SET normal_batch_stop_time='" + daytime + "' WHERE lmview_test_record_id = " + objNormalBatchRecord.lmview_test_record_id.ToString() + ";";

            int iReturn = Convert.ToInt32(objDatabase.ExecuteSQL(strSQL, new SortedList()));
            if (iReturn == -1)
                return false;
            else
                return true;
        }
    }
}
