using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using com.dalrodor.databaseutil;
using System.Collections;

namespace com.dalrodor.lmview.ado
{
    /// <summary>
    /// Data access for ramp test records in lmview_ramp_test_record. Every query is built by string
    /// concatenation and run through the shared AppDatabase instance, so values are written
    /// straight into the SQL text.
    /// </summary>
    class RampTestRecordADO
    {
        /// <summary>
        /// this method get last data of ramp test record on the base of basic test record id
        /// then check the last data of ramp test record id is running or stopped or not performed
        /// </summary>
        /// <param name="lm_test_record_id"> this is a parmeter of basic test record</param>
        /// <returns>return 
        /// If the ramp test is already performed for the desire LM whose status is running, stopped,completed or not performed
        /// </returns>
       public LMView.JobCardConstants.enumTestSatatus CheckRampTestRunning(int lm_test_record_id)
        {
            RampTestRecordADO objRampTestRecordADO = new RampTestRecordADO();
            List<RampTestRecord> lstRampTestRecord = objRampTestRecordADO.GetAllRampTestRecordForBasicTestRecord(lm_test_record_id);
            // Stop times on or before this date are treated as "no stop time recorded", so the
            // Stopped branch is only taken when a real stop time was saved.
            DateTime tempDate = new DateTime(2013, 1, 1);
            if (lstRampTestRecord.Count > 0)
            {
                // The latest attempt is the row with the highest ramp_test_record_id, not the
                // latest start time. Rows inserted out of time order are still judged by id.
                List<int> ret_raw_id_lst = lstRampTestRecord.Select(RampTestRecord => RampTestRecord.ramp_test_record_id).ToList();
                int max_id = ret_raw_id_lst.Max();
                RampTestRecord objlastRampTestRecord = lstRampTestRecord.Find(x => x.ramp_test_record_id == max_id);


               // A passing result wins over the timestamps. A completed test is reported as
               // Completed even if its stop time lies in the future.
               if (objlastRampTestRecord.ramp_test_result == true)
                {
                    return LMView.JobCardConstants.enumTestSatatus.Completed;
                } 
                else
                {
                    // A start time later than the current clock means the test is scheduled but
                    // has not begun.
                    if (objlastRampTestRecord.ramp_test_start_time > DateTime.Now)
                    {
                      return  LMView.JobCardConstants.enumTestSatatus.NotStarted;
                    }
                    else if (objlastRampTestRecord.ramp_test_stop_time < DateTime.Now && objlastRampTestRecord.ramp_test_stop_time > tempDate)
                    {
                        return LMView.JobCardConstants.enumTestSatatus.Stopped;
                    }
                    else if (objlastRampTestRecord.ramp_test_start_time <= DateTime.Now && DateTime.Now <= objlastRampTestRecord.ramp_test_stop_time)
                    {
                    return LMView.JobCardConstants.enumTestSatatus.Running;
                    }
                }
            } 
            // This is reached when there are no rows, or when the latest failed row matches none
            // of the time windows above.
            return LMView.JobCardConstants.enumTestSatatus.NotPerformed;
        }
        /// <summary>
        ///     This methid will save ramp test record in database.     
        /// </summary>
        /// <param name="objRampTestRecord">this is a object of ramp test record</param>
        /// <returns>return true if ramp test record save successfully
        /// otherwise false    
        /// </returns>
        public bool SaveRampTestRecord(RampTestRecord objRampTestRecord)
        {
            Database objDatabase = AppDatabase.GetInstance();
            // Dates are written as "yyyy-MM-dd HH:mm:ss" text, and booleans as the .NET ToString
            // form "True"/"False". The id column is not inserted, so the database assigns
            // ramp_test_record_id.
            String insertQuery = "INSERT INTO lmview_ramp_test_record(lmview_test_record_id, ramp_test_skip, ramp_test_start_time, ramp_test_stop_time, error_in_temp_measurement, error_in_RM_measurement, error_in_bettery, error_in_communication, ramp_test_result) VALUES (" + objRampTestRecord.lmview_test_record_id.ToString() + ", " + objRampTestRecord.ramp_test_skip.ToString() + ", '" + objRampTestRecord.ramp_test_start_time.ToString("yyyy-MM-dd HH:mm:ss") + "', '" + objRampTestRecord.ramp_test_stop_time.ToString("yyyy-MM-dd HH:mm:ss") + "', " + objRampTestRecord.error_in_temp_measurement.ToString() + ", " + objRampTestRecord.error_in_RM_measurement.ToString() + ", " + objRampTestRecord.error_in_bettery.ToString() + ", " + objRampTestRecord.error_in_communication.ToString() + ", " + objRampTestRecord.ramp_test_result.ToString() + ");";
            // Only -1 from ExecuteSQL is treated as failure. A return of 0 rows affected still
            // counts as success.
            int rowAffected = Convert.ToInt32(objDatabase.ExecuteSQL(insertQuery, new SortedList()));
            if (rowAffected == -1)
                return false;
            else
                return true;
        }
        /// <summary>
        ///  This methid  will update ramp test record for particular ramp test record id in database.     
        /// </summary>
        /// <param name="objRampTestRecord">this is a object of ramp test record
        /// </param>
        /// <returns>return true if ramp test record update successfully
        /// otherwise false
        /// </returns>
        public bool UpdateRampTestRecord(RampTestRecord objRampTestRecord)
        {
            Database objDatabase = AppDatabase.GetInstance();
            // Only the error counts and the result are updated. The start time, stop time and skip
            // flag stay as they were first saved.
            String updateQuery = "UPDATE lmview_ramp_test_record SET error_in_temp_measurement= " + objRampTestRecord.error_in_temp_measurement.ToString() + ", error_in_RM_measurement= " + objRampTestRecord.error_in_RM_measurement.ToString() + ", error_in_bettery = " + objRampTestRecord.error_in_bettery.ToString() + ", error_in_communication= " + objRampTestRecord.error_in_communication.ToString() + ", ramp_test_result = " + objRampTestRecord.ramp_test_result.ToString() + " WHERE ramp_test_record_id=" + objRampTestRecord.ramp_test_record_id.ToString();
            int rowAffected = Convert.ToInt32(objDatabase.ExecuteSQL(updateQuery, new SortedList()));
            if (rowAffected == -1)
                return false;
            else
                return true;
        }
        /// <summary>
        /// this fuction will return all ramp test record for desired id of basic test record.       
        /// </summary>
        /// <param name="lm_test_record_id">this is a parameter of basic test record</param>
        /// <returns>return all ramp test record in list
        /// </returns>
        public List<RampTestRecord> GetAllRampTestRecordForBasicTestRecord(int lm_test_record_id)
        {
            // Returns an empty list, never null, when the basic record has no ramp rows.
            List<RampTestRecord> lstRampTestRecord = new List<RampTestRecord>();
            Database objDatabase = AppDatabase.GetInstance();
            String selectQuery = "SELECT * FROM lmview_ramp_test_record WHERE lmview_test_record_id = " + lm_test_record_id.ToString();
            DataTable objDt = objDatabase.GetDataTable(selectQuery, new SortedList());
            RampTestRecordADO tempRampTestRecordADO = new RampTestRecordADO();
            for (int i = 0; i < objDt.Rows.Count; i++)
            {
                lstRampTestRecord.Add(tempRampTestRecordADO.GetRampTestRecordFromDataTableRow(objDt.Rows[i]));
            }
            objDt.Clear();
            return lstRampTestRecord;
        }
        /// <summary>
        ///  This fuction will get ramp test record for desired ramp test record id
        /// </summary>
        /// <param name="ramp_test_record_id">this is a ramp test record id</param>
        /// <returns>return ramp test record for desired ramp test record id</returns>
        public RampTestRecord GetRampTestRecordForRampTestRecordId(int ramp_test_record_id)
        {
            // If no row matches, a default RampTestRecord with zero id is returned rather than
            // null. If several rows match, the last one read wins.
            RampTestRecord objRampTestRecord = new RampTestRecord();
            Database objDatabase = AppDatabase.GetInstance();
            String selectQuery = "SELECT * FROM lmview_ramp_test_record WHERE ramp_test_record_id = " + ramp_test_record_id.ToString();
            DataTable objDt = objDatabase.GetDataTable(selectQuery, new SortedList());
            RampTestRecordADO tempRampTestRecordADO = new RampTestRecordADO();
            for (int i = 0; i < objDt.Rows.Count; i++)
            {
                objRampTestRecord = tempRampTestRecordADO.GetRampTestRecordFromDataTableRow(objDt.Rows[i]);
            }
            objDt.Clear();
            return objRampTestRecord;
        }
        /// <summary>
        ///  This function will return a DataTable of all ramp test record for a desired lm test record.       
        /// </summary> 
        /// <param name="lm_test_record_id">this is a id of basic test record</param>
        /// <returns>return a DataTable of all ramp test record for a desired lm test record</returns>
        public DataTable GetAllRampTestRecordForBasicTestRecordDataTable(int lm_test_record_id)
        {
            Database objDatabase = AppDatabase.GetInstance();
            String selectQuery = "SELECT * FROM lmview_ramp_test_record WHERE lmview_test_record_id = " + lm_test_record_id.ToString();
            DataTable DataTable = objDatabase.GetDataTable(selectQuery, new SortedList());
            return DataTable;
        }
        /// <summary>
        ///  This fuction will get ramp test record from database      
        /// </summary>
        /// <param name="objDataRow">this is a data row from wich ramp test record is get</param>
        /// <returns>return ramp test record form desired data row</returns>
        private RampTestRecord GetRampTestRecordFromDataTableRow(DataRow objDataRow)
        {
            RampTestRecord objRampTestRecord = new RampTestRecord();
            // Every column is converted with Convert.To*. A DBNull value in any of them throws,
            // except where the Convert method maps null to a default.
            objRampTestRecord.ramp_test_record_id = Convert.ToInt32(objDataRow["ramp_test_record_id"]);
            objRampTestRecord.lmview_test_record_id = Convert.ToInt32(objDataRow["lmview_test_record_id"]);
            objRampTestRecord.ramp_test_skip = Convert.ToBoolean(objDataRow["ramp_test_skip"]);
            objRampTestRecord.ramp_test_start_time = Convert.ToDateTime(objDataRow["ramp_test_start_time"]);
            objRampTestRecord.ramp_test_stop_time = Convert.ToDateTime(objDataRow["ramp_test_stop_time"]);
            objRampTestRecord.error_in_temp_measurement = Convert.ToInt32(objDataRow["error_in_temp_measurement"]);
            objRampTestRecord.error_in_RM_measurement = Convert.ToInt32(objDataRow["error_in_RM_measurement"]);
            objRampTestRecord.error_in_bettery = Convert.ToInt32(objDataRow["error_in_bettery"]);
            objRampTestRecord.error_in_communication = Convert.ToInt32(objDataRow["error_in_communication"]);
            objRampTestRecord.ramp_test_result = Convert.ToBoolean(objDataRow["ramp_test_result"]);
            return objRampTestRecord;
        }
        /// <summary>
        /// This methid will get the ramp test records of LM performed test between the dates select by the user
        /// </summary>
        /// <param name="startDateTime">this is a start date for interval</param>
        /// <param name="endDateTime">this is a end date for interval</param>
        /// <returns>return DataTable of ramp test records between the dates select by the user</returns>
        public DataTable GetRampTestRecordForMonthAndYear(DateTime startDateTime, DateTime endDateTime)
        {
            List<JobcardTestRecord> lstJobcardTestRecord = new List<JobcardTestRecord>();
            Database objDatabase = AppDatabase.GetInstance();
            // Dates are passed as #...# literals in the current culture's date format. The end
            // bound is the last second of the end date. Skipped tests are excluded.
            String selectQuery = "SELECT * FROM lmview_ramp_test_record INNER JOIN lmview_id_mapping ON lmview_ramp_test_record.lmview_test_record_id = lmview_id_mapping.lmview_test_record_id WHERE ramp_test_start_time BETWEEN #" + startDateTime.ToShortDateString() + "# AND #" + LMView.CommonFunctions.EndOfDayText(endDateTime) + "# AND ramp_test_skip = FALSE;";
            DataTable objDt = objDatabase.GetDataTable(selectQuery, new SortedList());

            for (int i = 0; i < objDt.Rows.Count; i++)
            {
                // The join brings in two lmview_test_record_id columns, so the column is read by
                // its table-qualified name.
                int basicRecordId = Convert.ToInt32(objDt.Rows[i]["lmview_ramp_test_record.lmview_test_record_id"]);
                TestingDefectsADO objTestingDefectsAdo = new TestingDefectsADO();
                // Any defect recorded at the ramp stage overrides the stored result to false in
                // the returned table only. The database is not changed.
                List<TestingDefects> lstTestingDefects = objTestingDefectsAdo.GetAllTestingDefectsForTestRecord(basicRecordId, LMView.JobCardConstants.enumStage.RAMP_TEST.GetHashCode());
                if (lstTestingDefects.Count > 0)
                {
                    objDt.Rows[i]["ramp_test_result"] = false;
                }
            }
            return objDt;
        }
        /// <summary>
        /// Returns one row per ramp-stage defect, joined with its defect description and id
        /// mapping, for non-skipped tests started in the date range. The rows are ordered by test
        /// record.
        /// </summary>
        public DataTable GetRampTestDefectRecords(DateTime startDateTime, DateTime endDateTime)
        {
            List<JobcardTestRecord> lstJobcardTestRecord = new List<JobcardTestRecord>();
            Database objDatabase = AppDatabase.GetInstance();
            String selectQuery = "SELECT * FROM ((lmview_ramp_test_record INNER JOIN lmview_testing_defects ON lmview_ramp_test_record.lmview_test_record_id = lmview_testing_defects.lmview_test_record_id) INNER JOIN lmview_defects On lmview_testing_defects.defect_id = lmview_defects.defect_id) INNER JOIN lmview_id_mapping On lmview_ramp_test_record.lmview_test_record_id = lmview_id_mapping.lmview_test_record_id WHERE lmview_testing_defects.current_stage = " + LMView.JobCardConstants.enumStage.RAMP_TEST.GetHashCode().ToString() + " AND ramp_test_start_time BETWEEN #" + startDateTime.ToShortDateString() + "# AND #" + LMView.CommonFunctions.EndOfDayText(endDateTime) + "# AND ramp_test_skip = FALSE order by lmview_testing_defects.lmview_test_record_id;";
            DataTable objDt = objDatabase.GetDataTable(selectQuery, new SortedList());

            for (int i = 0; i < objDt.Rows.Count; i++)
            {
                // Every row here has a ramp-stage defect, so every result shown is forced to false
                // to match the period report.
                objDt.Rows[i]["ramp_test_result"] = false;
            }
            return objDt;
        }

        /// <summary>
        /// Returns the skipped ramp tests in the date range, using the same culture-dependent date
        /// literals as the other period queries.
        /// </summary>
        public DataTable GetRampTestSkipedRecords(DateTime startDateTime, DateTime endDateTime)
        {
            List<JobcardTestRecord> lstJobcardTestRecord = new List<JobcardTestRecord>();
            Database objDatabase = AppDatabase.GetInstance();
            String selectQuery = "SELECT * FROM lmview_ramp_test_record INNER JOIN lmview_id_mapping On lmview_ramp_test_record.lmview_test_record_id = lmview_id_mapping.lmview_test_record_id WHERE ramp_test_start_time BETWEEN #" + startDateTime.ToShortDateString() + "# AND #" + LMView.CommonFunctions.EndOfDayText(endDateTime) + "# AND ramp_test_skip = TRUE;";
            DataTable objDt = objDatabase.GetDataTable(selectQuery, new SortedList());
            return objDt;
        }
    }
}
