/*
 * Reads and writes calibration test rows in lmview_calibration_test_record by building SQL text
 * and passing it to the shared database object from AppDatabase.GetInstance. The save method and
 * the three update methods each change one row, and they report false only when ExecuteSQL yields
 * -1. The list reader maps rows to CalibrationTestRecord objects, and CheckCalibrationTestRunning
 * works out a status from the newest of these objects. The two date-range reports join related
 * tables and then set calibration_result to false where defects exist, changing only the returned
 * table and not the stored rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Data.Common;

using LMView;
using com.dalrodor.databaseutil;
using static LMView.JobCardConstants;

namespace com.dalrodor.lmview.ado
{
    class CalibrationTestRecordADO
    {
        /// <summary>
        /// Works out a status from the record with the highest calibration_test_record_id among
        /// those for the given test record. The checks run in order, so a stored true result wins
        /// over any times, and a past stop time gives Stopped before the Running window is tested.
        /// Example: with a false result, a start an hour ago and a stop an hour ahead, the method
        /// returns Running; the same start with a stop ten minutes ago returns Stopped.
        /// </summary>
        public enumTestSatatus CheckCalibrationTestRunning(int lm_test_record_id)
        {
            CalibrationTestRecordADO obj_CalibrationTestRecordADO = new CalibrationTestRecordADO();
            List<CalibrationTestRecord> lst_CalibrationTestRecord = obj_CalibrationTestRecordADO.GetAllCalibrationTestRecordForBasicTestRecord(lm_test_record_id);
            // A stop time that is not later than this fixed date is not treated as a real stop.
            // Such a record therefore skips the Stopped branch and also fails the Running window,
            // so it ends as NotPerformed.
            DateTime dtBatchComplete = new DateTime(2013, 01, 01);

            if (lst_CalibrationTestRecord.Count > 0)
            {
                List<int> ids = lst_CalibrationTestRecord.Select(CalibrationTestRecord => CalibrationTestRecord.calibration_test_record_id).ToList();
                int max_id = ids.Max();
                // The ids come from this same list, so Find always gets a match here and returns
                // the first one.
                CalibrationTestRecord objCalibrationTestRecord = lst_CalibrationTestRecord.Find(x => x.calibration_test_record_id == max_id);
                if (objCalibrationTestRecord.calibration_result)
                    return enumTestSatatus.Completed;
                else if (objCalibrationTestRecord.calibration_start_time > DateTime.Now)
                    return enumTestSatatus.NotStarted;
                else if (objCalibrationTestRecord.calibration_stop_time < DateTime.Now && objCalibrationTestRecord.calibration_stop_time > dtBatchComplete)
                    return enumTestSatatus.Stopped;
                else if (objCalibrationTestRecord.calibration_start_time <= DateTime.Now && DateTime.Now <= objCalibrationTestRecord.calibration_stop_time)
                    return enumTestSatatus.Running;

            }
            // Reached for an empty list and when the newest record fits no branch.
            return enumTestSatatus.NotPerformed;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal. A null value
        /// returns null, which string concatenation turns into an empty literal ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Inserts one row without naming calibration_test_record_id, so that column is left to the
        /// table. Times are written as yyyy-MM-dd HH:mm:ss text and the result as bool.ToString,
        /// which is True or False. Any return from ExecuteSQL other than -1 counts as success,
        /// including zero.
        /// </summary>
        public bool SaveCalibrationTestRecordRecord(CalibrationTestRecord objCalibrationTestRecord)
        {
            Database objDatabase = AppDatabase.GetInstance();
            string sqlQuery = "INSERT INTO lmview_calibration_test_record (lmview_test_record_id, calibration_query, calibration_start_time, calibration_stop_time, calibration_result) VALUES ("
                + objCalibrationTestRecord.lmview_test_record_id.ToString() + ", '"
                + EscapeSqlText(objCalibrationTestRecord.calibration_query) + "', '"
                + objCalibrationTestRecord.calibration_start_time.ToString("yyyy-MM-dd HH:mm:ss") + "', '"
                + objCalibrationTestRecord.calibration_stop_time.ToString("yyyy-MM-dd HH:mm:ss") + "', "
                + objCalibrationTestRecord.calibration_result.ToString() + ")";
            int rowAffected = Convert.ToInt32(objDatabase.ExecuteSQL(sqlQuery, new SortedList()));
            if (rowAffected == -1)
                return false;
            return true;
        }

        /// <summary>
        /// Writes only calibration_result to the row matching the object's
        /// calibration_test_record_id, so the object must carry an id read back from the table; its
        /// other fields are ignored.
        /// </summary>
        public bool UpdateCalibrationTestRecord(CalibrationTestRecord objCalibrationTestRecord)
        {
            Database objDatabase = AppDatabase.GetInstance();
            string sqlQuery = "UPDATE lmview_calibration_test_record SET calibration_result=" + objCalibrationTestRecord.calibration_result.ToString()
                + " WHERE calibration_test_record_id = " + objCalibrationTestRecord.calibration_test_record_id.ToString() + ";";
            int rowAffected = Convert.ToInt32(objDatabase.ExecuteSQL(sqlQuery, new SortedList()));
            if (rowAffected == -1)
                return false;
            return true;
        }

        /// <summary>
        /// Follows the same pattern as the result update but writes only calibration_stop_time, as
        /// quoted yyyy-MM-dd HH:mm:ss text.
        /// </summary>
        public bool UpdateCalibrationBatchStopTime(CalibrationTestRecord objCalibrationTestRecord)
        {
            Database objDatabase = AppDatabase.GetInstance();
            string datetime = objCalibrationTestRecord.calibration_stop_time.ToString("yyyy-MM-dd HH:mm:ss");
            string sqlQuery = "UPDATE lmview_calibration_test_record SET calibration_stop_time='" +datetime
                + "' WHERE calibration_test_record_id = " + objCalibrationTestRecord.calibration_test_record_id.ToString() + ";";
            int rowAffected = Convert.ToInt32(objDatabase.ExecuteSQL(sqlQuery, new SortedList()));
            if (rowAffected == -1)
                return false;
            return true;
        }

        /// <summary>
        /// Writes only calibration_query, escaped through EscapeSqlText, to the row matching the
        /// object's id.
        /// </summary>
        public bool UpdateCalibrationQuery(CalibrationTestRecord objCalibrationTestRecord)
        {
            Database objDatabase = AppDatabase.GetInstance();
            string sqlQuery = "UPDATE lmview_calibration_test_record SET calibration_query= '" + EscapeSqlText(objCalibrationTestRecord.calibration_query)
                + "' WHERE calibration_test_record_id = " + objCalibrationTestRecord.calibration_test_record_id.ToString() + ";";
            int rowAffected = Convert.ToInt32(objDatabase.ExecuteSQL(sqlQuery, new SortedList()));
            if (rowAffected == -1)
                return false;
            return true;
        }

        /// <summary>
        /// Returns every calibration row for one test record as objects, in whatever order the
        /// query yields. An id with no rows gives an empty list, which CheckCalibrationTestRunning
        /// reports as NotPerformed.
        /// </summary>
        public List<CalibrationTestRecord> GetAllCalibrationTestRecordForBasicTestRecord(int lm_test_record_id)
        {
            List<CalibrationTestRecord> lst = new List<CalibrationTestRecord>();
            Database objDatabase = AppDatabase.GetInstance();
            string sqlQuery = "SELECT * FROM lmview_calibration_test_record WHERE lmview_test_record_id = " + lm_test_record_id.ToString();
            DataTable dt = objDatabase.GetDataTable(sqlQuery, new SortedList());
            CalibrationTestRecordADO objCalibrationTestRecordADO = new CalibrationTestRecordADO();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                lst.Add(objCalibrationTestRecordADO.GetRampTestRecordFromDataTableRow(dt.Rows[i]));
            }
            // The rows have already been copied into objects, so clearing the table loses nothing
            // that is returned.
            dt.Clear();
            return lst;
        }

        /// <summary>
        /// Runs the same query as the list method but returns the raw table, which still holds
        /// calibration_query.
        /// </summary>
        public DataTable GetAllCalibrationTestRecordForBasicTestRecordDataTable(int lm_test_record_id)
        {
            Database objDatabase = AppDatabase.GetInstance();
            string sqlQuery = "SELECT * FROM lmview_calibration_test_record WHERE lmview_test_record_id = " + lm_test_record_id.ToString();
            DataTable dt = objDatabase.GetDataTable(sqlQuery, new SortedList());
            return dt;
        }


        /// <summary>
        /// Copies the ids, times and result from one row. calibration_query is not read, so objects
        /// built here leave it unset.
        /// </summary>
        private CalibrationTestRecord GetRampTestRecordFromDataTableRow(DataRow objDataRow)
        {
            CalibrationTestRecord objCalibrationTestRecord = new CalibrationTestRecord();
            objCalibrationTestRecord.calibration_test_record_id = Convert.ToInt32(objDataRow["calibration_test_record_id"]);
            objCalibrationTestRecord.lmview_test_record_id = Convert.ToInt32(objDataRow["lmview_test_record_id"]);
            objCalibrationTestRecord.calibration_start_time = Convert.ToDateTime(objDataRow["calibration_start_time"]);
            objCalibrationTestRecord.calibration_stop_time = Convert.ToDateTime(objDataRow["calibration_stop_time"]);
            objCalibrationTestRecord.calibration_result = Convert.ToBoolean(objDataRow["calibration_result"]);
            return objCalibrationTestRecord;
        }
      
        /// <summary>
        /// The date bounds use # delimiters in the machine's date format; the end bound is the
        /// last second of the end day.
        /// </summary>
        public DataTable GetCalibrationRecordForMonthAndYear(DateTime startDateTime, DateTime endDateTime)
        {
            Database objDatabase = AppDatabase.GetInstance();
            // Joins the after-calibration table and the id mapping to each calibration row,
            // keeping only rows whose calibration_start_time falls in the range.
            string sqlQuery = "SELECT * FROM (lmview_normal_test_after_calibration "
                    + "INNER JOIN lmview_calibration_test_record On lmview_calibration_test_record.calibration_test_record_id = lmview_normal_test_after_calibration.calibration_test_record_id) "
                    + "INNER JOIN lmview_id_mapping ON lmview_calibration_test_record.lmview_test_record_id = lmview_id_mapping.lmview_test_record_id "
                    + "WHERE calibration_start_time BETWEEN #"
                    + startDateTime.ToShortDateString() + "# AND #" + LMView.CommonFunctions.EndOfDayText(endDateTime) + "#;";

            DataTable dt = objDatabase.GetDataTable(sqlQuery, new SortedList());

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The column is read by its table-qualified name because, as the join condition
                // shows, both lmview_calibration_test_record and lmview_id_mapping have an
                // lmview_test_record_id column.
                int basic_test_record_id = Convert.ToInt32(dt.Rows[i]["lmview_calibration_test_record.lmview_test_record_id"]);
                TestingDefectsADO objTestingDefectsADO = new TestingDefectsADO();
                // Any defect recorded for this test record at either the CALIBRATION or the
                // NORMAL_BATCH stage sets calibration_result to false, but only in the returned
                // table; the stored row is not updated. The enum's GetHashCode supplies the stage
                // number passed to the lookup.
                List<TestingDefects> lstAllTestingDefects = objTestingDefectsADO.GetAllTestingDefectsForTestRecord(basic_test_record_id, JobCardConstants.enumStage.CALIBRATION.GetHashCode());
                if (lstAllTestingDefects.Count > 0)
                {
                    dt.Rows[i]["calibration_result"] = false;
                }
                lstAllTestingDefects = objTestingDefectsADO.GetAllTestingDefectsForTestRecord(basic_test_record_id, JobCardConstants.enumStage.NORMAL_BATCH.GetHashCode());
                if (lstAllTestingDefects.Count > 0)
                {
                    dt.Rows[i]["calibration_result"] = false;
                }
            }
            return dt;
        }
       
       
        /// <summary>
        /// Returns one row per defect at the CALIBRATION or NORMAL_BATCH stage for calibration runs
        /// in the date range, ordered by test record id. A record with three such defects therefore
        /// appears three times.
        /// </summary>
        public DataTable GetCalibrationDefectRecords(DateTime startDateTime, DateTime endDateTime)
        {
            Database objDatabase = AppDatabase.GetInstance();
            
            string sqlQuery = "SELECT * FROM ((lmview_calibration_test_record "
                    + "INNER JOIN lmview_testing_defects ON lmview_calibration_test_record.lmview_test_record_id = lmview_testing_defects.lmview_test_record_id) "
                    + "INNER JOIN lmview_defects On lmview_testing_defects.defect_id = lmview_defects.defect_id) "
                    + "INNER JOIN lmview_id_mapping On lmview_calibration_test_record.lmview_test_record_id = lmview_id_mapping.lmview_test_record_id "
                    + "WHERE (lmview_testing_defects.current_stage = " + JobCardConstants.enumStage.CALIBRATION.GetHashCode().ToString()
                    + " OR lmview_testing_defects.current_stage = " + JobCardConstants.enumStage.NORMAL_BATCH.GetHashCode().ToString()
                    + ") AND calibration_start_time BETWEEN #"
                    + startDateTime.ToShortDateString() + "# AND #" + LMView.CommonFunctions.EndOfDayText(endDateTime)
                    + "# order by lmview_testing_defects.lmview_test_record_id;";

            DataTable dt = objDatabase.GetDataTable(sqlQuery, new SortedList());

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Every row here carries a defect, so each result is shown as false in the
                // returned table while the stored value stays unchanged.
                dt.Rows[i]["calibration_result"] = false;
            }
            return dt;
        }
    }
}
