/*
 * Reads and writes rows of lmview_7day_test_record through the shared AppDatabase connection,
 * building each SQL statement by string concatenation. _7dayTestRecord mirrors one row, and
 * Getday7TestRecordFromDataTableRow is where this file turns rows into objects.
 * GetAllday7TestRecordForBasicTestRecord feeds Check7dayTestRunning, which turns the newest record
 * into a status. Writes report failure only when ExecuteSQL returns -1. The three date-range
 * methods return raw joined tables, and two of them set day7_result to false in memory when
 * defects exist at the 7-day stage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using com;
using static LMView.JobCardConstants;

namespace com.dalrodor.lmview.ado
{
    /// <summary>
    /// Two properties are named differently from their columns: day7_test_result maps to
    /// day7_result, and bettery_voltage_after_7day_test maps to bettery_voltage_after_day7_test.
    /// SQL in this class must use the column names.
    /// </summary>
    class _7dayTestRecord
    {
        public int day7_test_record_id { get; set; }
        public int lmview_test_record_id { get; set; }
        public bool day7_test_skip { get; set; }
        public DateTime day7_test_start_time { get; set; }
        public DateTime day7_test_stop_time { get; set; }
        public int error_in_temp_measurement { get; set; }
        public int error_in_RM_measurement { get; set; }
        public int error_in_bettery { get; set; }
        public int error_in_communication { get; set; }
        public bool day7_test_result { get; set; }
        public double bettery_voltage_after_7day_test { get; set; }
    }

    class _7dayTestRecordADO
    {
        public enumTestSatatus Check7dayTestRunning(int lm_test_record_id)
        {
            _7dayTestRecordADO objday7TestRecordADO = new _7dayTestRecordADO();

            List< _7dayTestRecord> day7TestRecordsList = objday7TestRecordADO.GetAllday7TestRecordForBasicTestRecord(lm_test_record_id);
            // Stop times on or before 1 January 2013 are not treated as real stops, so such a
            // record can only end as Completed, NotStarted or NotPerformed.
            DateTime minDateTime = new DateTime(2013, 1, 1);

            if (day7TestRecordsList.Count > 0)
            {
                // Only the record with the highest day7_test_record_id decides the status: with
                // ids 4 and 9, record 9 is checked and record 4 is ignored.
                List<int> day7TestRecordIdList = day7TestRecordsList.Select(day7TestRecord => day7TestRecord.day7_test_record_id).ToList();
                int max_id = day7TestRecordIdList.Max();
                _7dayTestRecord objday7TestRecord = day7TestRecordsList.Find(x => x.day7_test_record_id == max_id);                

                // The checks run in this order, so a record whose result is true returns Completed
                // even while its start-stop window is still open, and a future start wins over any
                // stop time.
                if (objday7TestRecord.day7_test_result)
                    return enumTestSatatus.Completed;

                if (objday7TestRecord.day7_test_start_time > DateTime.Now)
                    return enumTestSatatus.NotStarted;

                // Example: a start yesterday and a stop an hour ago gives Stopped; a stop in one
                // hour instead falls through to Running below.
                if (objday7TestRecord.day7_test_stop_time < DateTime.Now && objday7TestRecord.day7_test_stop_time>minDateTime)
                    return enumTestSatatus.Stopped;

                if (objday7TestRecord.day7_test_start_time <= DateTime.Now && DateTime.Now <= objday7TestRecord.day7_test_stop_time)
                    return enumTestSatatus.Running;
            }
            // Reached when there are no records, or when the newest record fits none of the cases
            // above.
            return enumTestSatatus.NotPerformed;
        }

        /// <summary>
        /// Booleans are written with ToString(), so the SQL carries True/False; the double is
        /// written invariantly.
        /// </summary>
        public bool Saveday7TestRecord(_7dayTestRecord obj_7dayTestRecord)
        {
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();

            // day7_test_record_id is left out of the column list, so the database supplies it;
            // both times are written as quoted yyyy-MM-dd HH:mm:ss text.
            string insertSql = "INSERT INTO lmview_7day_test_record(lmview_test_record_id, day7_test_skip, day7_test_start_time,day7_test_stop_time, error_in_temp_measurement, error_in_RM_measurement, error_in_bettery, error_in_communication, day7_result,bettery_voltage_after_day7_test) VALUES ("
                + obj_7dayTestRecord.lmview_test_record_id.ToString() + ", " + obj_7dayTestRecord.day7_test_skip.ToString() + ", '"
                + obj_7dayTestRecord.day7_test_start_time.ToString("yyyy-MM-dd HH:mm:ss") + "', '" + obj_7dayTestRecord.day7_test_stop_time.ToString("yyyy-MM-dd HH:mm:ss") + "', "
                + obj_7dayTestRecord.error_in_temp_measurement.ToString() + ", " + obj_7dayTestRecord.error_in_RM_measurement.ToString() + ", "
                + obj_7dayTestRecord.error_in_bettery.ToString() + ", " + obj_7dayTestRecord.error_in_communication.ToString() + ", "
                + obj_7dayTestRecord.day7_test_result.ToString() + ", " + obj_7dayTestRecord.bettery_voltage_after_7day_test.ToString(System.Globalization.CultureInfo.InvariantCulture) + " );";
            int no_of_row_affected = Convert.ToInt32(objDatabase.ExecuteSQL(insertSql, new System.Collections.SortedList()));
            // Only -1 counts as failure; any other value, including 0, returns true.
            if (no_of_row_affected == -1)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Changes only the four error counters of the row chosen by day7_test_record_id; times,
        /// skip flag, result and voltage stay as stored. The id must be set on the passed object.
        /// </summary>
        public bool Updateday7TestErrors(_7dayTestRecord obj_7dayTestRecord)
        {
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string updateSql = "UPDATE lmview_7day_test_record SET " + "error_in_temp_measurement= " + obj_7dayTestRecord.error_in_temp_measurement.ToString() + ", "
                + "error_in_RM_measurement= " + obj_7dayTestRecord.error_in_RM_measurement.ToString() + ", "
                + "error_in_bettery = " + obj_7dayTestRecord.error_in_bettery.ToString() + ", " + "error_in_communication= " + obj_7dayTestRecord.error_in_communication.ToString() + " "
                + "WHERE day7_test_record_id=" + obj_7dayTestRecord.day7_test_record_id.ToString();
            int no_of_row_affected = Convert.ToInt32(objDatabase.ExecuteSQL(updateSql, new System.Collections.SortedList()));
            if (no_of_row_affected == -1)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Writes the final voltage and result to the row chosen by day7_test_record_id, leaving
        /// the error counters and times as stored.
        /// </summary>
        public bool Updateday7TestResult(_7dayTestRecord obj_7dayTestRecord)
        {
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string updateSql = "UPDATE lmview_7day_test_record SET " + "bettery_voltage_after_day7_test= " + obj_7dayTestRecord.bettery_voltage_after_7day_test.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", "
                            + "day7_result= " + obj_7dayTestRecord.day7_test_result.ToString()+ " "
                            + "WHERE day7_test_record_id=" + obj_7dayTestRecord.day7_test_record_id.ToString();
            int no_of_row_affected = Convert.ToInt32(objDatabase.ExecuteSQL(updateSql, new System.Collections.SortedList()));
            if (no_of_row_affected == -1)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Returns one object per matching row, in the order the table gives them, and an empty
        /// list when the test record has none; Check7dayTestRunning relies on the empty case.
        /// </summary>
        public List<_7dayTestRecord> GetAllday7TestRecordForBasicTestRecord(int lm_test_record_id)
        {
            List<_7dayTestRecord> _7dayTestRecordsList = new List<_7dayTestRecord>();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string sql = "SELECT * FROM lmview_7day_test_record WHERE lmview_test_record_id = " + lm_test_record_id.ToString();
            DataTable objDataTable = objDatabase.GetDataTable(sql, new System.Collections.SortedList());

            _7dayTestRecordADO obj_7dayTestRecordADO = new _7dayTestRecordADO();

            for (int row_no = 0; row_no < objDataTable.Rows.Count; row_no++)
            {
                _7dayTestRecordsList.Add(obj_7dayTestRecordADO.Getday7TestRecordFromDataTableRow(objDataTable.Rows[row_no]));
            }
            // The values are already copied into the objects, so clearing the table drops only its
            // rows and leaves the returned list intact.
            objDataTable.Clear();
            return _7dayTestRecordsList;
        }

        /// <summary>
        /// Runs the same query as GetAllday7TestRecordForBasicTestRecord, but returns the table
        /// itself with all its columns and does not clear it, for callers that read rows directly.
        /// </summary>
        public DataTable GetAllday7TestRecordForBasicTestRecordDataTable(int lm_test_record_id)
        {
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string sql = "SELECT * FROM lmview_7day_test_record WHERE lmview_test_record_id = " + lm_test_record_id.ToString();
            DataTable objDataTable = objDatabase.GetDataTable(sql, new System.Collections.SortedList());
            return objDataTable;
        }

        /// <summary>
        /// Every column goes through Convert, and a DBNull in any int, bool, date or double column
        /// makes Convert throw InvalidCastException, so each column must hold a value.
        /// </summary>
        private _7dayTestRecord Getday7TestRecordFromDataTableRow(DataRow objDataRow)
        {
            _7dayTestRecord obj_7dayTestRecord = new _7dayTestRecord();

            obj_7dayTestRecord.day7_test_record_id = Convert.ToInt32(objDataRow["day7_test_record_id"]);
            obj_7dayTestRecord.lmview_test_record_id = Convert.ToInt32(objDataRow["lmview_test_record_id"]);
            obj_7dayTestRecord.day7_test_skip = Convert.ToBoolean(objDataRow["day7_test_skip"]);
            obj_7dayTestRecord.day7_test_start_time = Convert.ToDateTime(objDataRow["day7_test_start_time"]);
            obj_7dayTestRecord.day7_test_stop_time = Convert.ToDateTime(objDataRow["day7_test_stop_time"]);
            obj_7dayTestRecord.error_in_temp_measurement = Convert.ToInt32(objDataRow["error_in_temp_measurement"]);
            obj_7dayTestRecord.error_in_RM_measurement = Convert.ToInt32(objDataRow["error_in_RM_measurement"]);
            obj_7dayTestRecord.error_in_bettery = Convert.ToInt32(objDataRow["error_in_bettery"]);
            obj_7dayTestRecord.error_in_communication = Convert.ToInt32(objDataRow["error_in_communication"]);
            obj_7dayTestRecord.day7_test_result = Convert.ToBoolean(objDataRow["day7_result"]);
            obj_7dayTestRecord.bettery_voltage_after_7day_test = Convert.ToDouble(objDataRow["bettery_voltage_after_day7_test"]);

            return obj_7dayTestRecord;
        }
        /// <summary>
        /// Dates are inserted in the machine's date format, which the database parses between #
        /// marks; the end bound is the last second of the end day.
        /// </summary>
        public DataTable Get7dayTestRecordForMonthAndYear(DateTime startDateTime, DateTime endDateTime)
        {
            DataTable objDataTable;
            List<JobcardTestRecord> _7dayTestRecordsList = new List<JobcardTestRecord>();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            // Returns only records that are not skipped and whose start falls in the range, each
            // joined to its lmview_id_mapping row.
            string sql = "SELECT * FROM lmview_7day_test_record INNER JOIN lmview_id_mapping ON lmview_7day_test_record.lmview_test_record_id = lmview_id_mapping.lmview_test_record_id " +
                        "WHERE day7_test_start_time BETWEEN #" + startDateTime.ToShortDateString() + "# AND " +
                            "#" + LMView.CommonFunctions.EndOfDayText(endDateTime) + "# AND day7_test_skip = FALSE;";
            objDataTable = objDatabase.GetDataTable(sql, new System.Collections.SortedList());
            for (int row_no = 0; row_no < objDataTable.Rows.Count; row_no++)
            {
                // Both joined tables have lmview_test_record_id, so the column is read by its
                // table-qualified name.
                int lmview_test_record_id = Convert.ToInt32(objDataTable.Rows[row_no]["lmview_7day_test_record.lmview_test_record_id"]);
                TestingDefectsADO obj_TestingDefectsADO = new TestingDefectsADO();
                // Runs one defect lookup per row. GetHashCode on the enum yields its integer
                // value, which is the value the defect query here compares current_stage with.
                List<TestingDefects> TestingDefectsList = obj_TestingDefectsADO.GetAllTestingDefectsForTestRecord(lmview_test_record_id, enumStage.DAY7_TEST.GetHashCode());
                if(TestingDefectsList.Count > 0)
                {
                    // Any defect logged at the 7-day stage shows the row as failed; the change
                    // stays in this DataTable and is never written back.
                    objDataTable.Rows[row_no]["day7_result"] = false;
                }
            }

            return objDataTable;
        }
        /// <summary>
        /// Returns one row per defect at the 7-day stage, so a record with three such defects
        /// appears three times, kept together by the ORDER BY. The start range and skip filter
        /// match Get7dayTestRecordForMonthAndYear.
        /// </summary>
        public DataTable Get7dayTestDefectRecords(DateTime startDateTime, DateTime endDateTime)
        {
            DataTable objDataTable;
            List<JobcardTestRecord> _7dayTestRecordsList = new List<JobcardTestRecord>();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string sql = "SELECT * FROM ((lmview_7day_test_record INNER JOIN lmview_testing_defects ON lmview_7day_test_record.lmview_test_record_id = lmview_testing_defects.lmview_test_record_id) INNER JOIN lmview_defects On lmview_testing_defects.defect_id = lmview_defects.defect_id) INNER JOIN lmview_id_mapping On lmview_7day_test_record.lmview_test_record_id = lmview_id_mapping.lmview_test_record_id " +
                        "WHERE lmview_testing_defects.current_stage = " + enumStage.DAY7_TEST.GetHashCode().ToString() + " AND day7_test_start_time BETWEEN #" + startDateTime.ToShortDateString() + "# AND " +
                            "#" + LMView.CommonFunctions.EndOfDayText(endDateTime) + "# AND day7_test_skip = FALSE order by lmview_testing_defects.lmview_test_record_id;";
            objDataTable = objDatabase.GetDataTable(sql, new System.Collections.SortedList());

            for (int row_no = 0; row_no < objDataTable.Rows.Count; row_no++)
            {
                // The join guarantees every row has a 7-day-stage defect, so day7_result is shown
                // as false for all of them, in memory only.
                objDataTable.Rows[row_no]["day7_result"] = false;
            }

            return objDataTable;
        }

        /// <summary>
        /// Returns only skipped records in the same start range, joined to lmview_id_mapping, with
        /// day7_result left as stored.
        /// </summary>
        public DataTable Get7dayTestSkipedRecords(DateTime startDateTime, DateTime endDateTime)
        {
            DataTable objDataTable;
            List<JobcardTestRecord> _7dayTestRecordsList = new List<JobcardTestRecord>();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string sql = "SELECT * FROM lmview_7day_test_record INNER JOIN lmview_id_mapping On lmview_7day_test_record.lmview_test_record_id = lmview_id_mapping.lmview_test_record_id " +
                        "WHERE day7_test_start_time BETWEEN #" + startDateTime.ToShortDateString() + "# AND " +
                            "#" + LMView.CommonFunctions.EndOfDayText(endDateTime) + "# AND day7_test_skip = TRUE;";
            objDataTable = objDatabase.GetDataTable(sql, new System.Collections.SortedList());

            return objDataTable;
        }
    }
}
