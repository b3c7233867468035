/*
 * Reads and writes rows of the lmview_jobcard_record table, and a few joined tables, by building
 * SQL text and running it through the shared AppDatabase instance. Most read methods follow one
 * pattern: concatenate a query, fetch a DataTable, map each row with GetDeviceFromDataTableRow
 * into a JobcardTestRecord, clear the table, and return the list. String values pass through
 * EscapeSqlValue before they are embedded, while integers are appended directly. The report
 * methods return the raw DataTable instead, after forcing test_result to false for rows that carry
 * jobcard-stage defects.
 */
using System;
using System.Collections;
using System.Transactions;
using com.dalrodor.databaseutil;
using System.Data;
using System.Collections.Generic;
using LMView;
using static LMView.JobCardConstants;

namespace com.dalrodor.lmview.ado
{
    class JobcardTestRecordADO
    {
        /// <summary>
        /// Assigned only by the insert, update, scalar and MEI-check methods; the other methods
        /// declare a local of the same name that hides this field.
        /// </summary>
        private Database objDatabase;

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal; for example
        /// O'Neil becomes O''Neil. A null input returns null, which C# string concatenation then
        /// turns into an empty literal ''.
        /// </summary>
        private static string EscapeSqlValue(string strValue)
        {
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        /// <summary>
        /// Method to get Jobcard Record Information on Jobcard Id basis
        /// </summary>
        /// <param name="lm_jobcard_id"></param>
        /// <returns>JobcardTestRecord</returns>
        public JobcardTestRecord GetJobcardTestRecord(int lm_jobcard_id)
        {
            // Stays as a blank record when no row matches, so callers get a default object rather
            // than null.
            JobcardTestRecord objJobcardTestRecord = new JobcardTestRecord();

            Database objDatabase = AppDatabase.GetInstance();
            string strSql = "SELECT * FROM lmview_jobcard_record WHERE lm_jobcard_id = " + lm_jobcard_id.ToString() + ";";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            JobcardTestRecordADO objBasicTestRecordADO = new JobcardTestRecordADO();
            // Each row overwrites the previous result, so if several rows share the id the last
            // one returned wins.
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                 objJobcardTestRecord = objBasicTestRecordADO.GetDeviceFromDataTableRow(objDataTable.Rows[i]);

            }
            // The rows are discarded only after the mapper has copied their values into the
            // record.
            objDataTable.Clear();
            return objJobcardTestRecord;
        }

        /// <summary>
        /// Method to get Jobcard Record Information on Test Record Id and Rework Number basis
        /// </summary>
        /// <param name="lmview_test_record_id"></param>
        /// <param name="rework_number"></param>
        /// <returns>JobcardTestRecord</returns>
        public JobcardTestRecord GetJobcardTestRecordForReworkNumber(int lmview_test_record_id, int rework_number)
        {
            // Returned unchanged if no row has this test record id and rework number.
            JobcardTestRecord objJobcardTestRecord = new JobcardTestRecord();
 
            Database objDatabase = AppDatabase.GetInstance();
            string strSql = "SELECT * FROM lmview_jobcard_record WHERE lmview_test_record_id = " + lmview_test_record_id.ToString() + " AND rework_number = " + rework_number.ToString() +";";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            JobcardTestRecordADO objJobcardTestRecordADO = new JobcardTestRecordADO();
            // With several matches, only the last row mapped is kept.
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                objJobcardTestRecord = objJobcardTestRecordADO.GetDeviceFromDataTableRow(objDataTable.Rows[i]);

            }
            objDataTable.Clear();
            return objJobcardTestRecord;
        }
        /// <summary>
        /// Method to get Test Record Information on Record Id basis
        /// </summary>
        /// <param name="lmview_test_record_id"></param>
        /// <returns>List<TestRecord> Object</returns>
        public List<JobcardTestRecord> GetBasicTestRecord(int lmview_test_record_id)
        {
            // One entry per matching row, in the order the database returns them; empty when
            // nothing matches.
            List<JobcardTestRecord> objJobcardTestRecordLst = new List<JobcardTestRecord>();

            Database objDatabase = AppDatabase.GetInstance();
            string strSql = "SELECT * FROM lmview_jobcard_record WHERE lmview_test_record_id = " + lmview_test_record_id.ToString() + ";";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            JobcardTestRecordADO objBasicTestRecordADO = new JobcardTestRecordADO();
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                objJobcardTestRecordLst.Add(objBasicTestRecordADO.GetDeviceFromDataTableRow(objDataTable.Rows[i]));
            }
            objDataTable.Clear();
            return objJobcardTestRecordLst;
        }

        /// <summary>
        /// Method to get Test Record Information on Record Id basis
        /// </summary>
        /// <param name="lmview_test_record_id"></param>
        /// <returns>DataTable</returns>
        public DataTable GetBasicTestRecordDataTable(int lmview_test_record_id)
        {
            // Returns the table without clearing it, so the caller gets the rows with all columns,
            // including ones the mapper does not read.
            Database objDatabase = AppDatabase.GetInstance();
            string strSql = "SELECT * FROM lmview_jobcard_record WHERE lmview_test_record_id = " + lmview_test_record_id.ToString() + ";";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            return objDataTable;
        }

        /// <summary>
        /// Method to get Maximum Test Record Id
        /// </summary>
        /// <returns>integer</returns>
        public int GetMaxTestRecordId()
        {
            Database objDatabase = AppDatabase.GetInstance();
            // The alias keeps the column name lmview_test_record_id, so the row can be read with
            // the same key used elsewhere.
            string strSql = "SELECT MAX(lmview_test_record_id) AS lmview_test_record_id FROM lmview_jobcard_record;";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            JobcardTestRecordADO objBasicTestRecordADO = new JobcardTestRecordADO();
            // Keeps 0 only if the query yields no row at all.
            int test_record_id = 0;
            for (int i = 0; i < objDataTable.Rows.Count; i++)
                test_record_id = Convert.ToInt32(objDataTable.Rows[i]["lmview_test_record_id"]);
            objDataTable.Clear();
            return test_record_id;

        }

        /// <summary>
        /// Method to save Basic Test Record Information
        /// </summary>
        /// <param name="BasicTestRecord Object"></param>
        /// <returns>integer</returns>
        public int SaveLmBasicTestRecord(JobcardTestRecord objBasicTestRecord)
        {
            objDatabase = AppDatabase.GetInstance();
            // Fixed year-month-day 24-hour text so the stored date does not depend on the
            // machine's culture; for example 2:05 PM on the 3rd of a month in 2021 becomes
            // 2021-..-03 14:05:00.
            string strTestPassDate = objBasicTestRecord.test_pass_date.ToString("yyyy-MM-dd HH:mm:ss");
            // Doubles use InvariantCulture so 3.5 is written as 3.5 and not 3,5 under a
            // comma-decimal culture; booleans go in as True or False, and text fields are escaped
            // and quoted. Columns not listed, such as lm_jobcard_id, trail, current_stage,
            // mei_query, store_Id and rework_number, receive no value from this statement.
            string strSql = "INSERT INTO lmview_jobcard_record(lmview_test_record_id, assembly_current, sleep_current_display_on, led_blinking, acryfoam_put_on_the_pcb, sleep_current_display_off, version, display, bettery_voltage, test_pass_date, qc_person, remark, test_result) VALUES (" + objBasicTestRecord.lmview_test_record_id.ToString() + ", " + objBasicTestRecord.assembly_current.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + objBasicTestRecord.sleep_current_display_on.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + objBasicTestRecord.led_blinking.ToString() + ", " + objBasicTestRecord.acryfoam_put_on_the_pcb.ToString() + ", " + objBasicTestRecord.sleep_current_display_off.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", '" + EscapeSqlValue(objBasicTestRecord.version) + "', " + objBasicTestRecord.display.ToString() + ", " + objBasicTestRecord.bettery_voltage.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", '" + strTestPassDate + "', '" + EscapeSqlValue(objBasicTestRecord.qc_person) + "', '" + EscapeSqlValue(objBasicTestRecord.remark) + "', " + objBasicTestRecord.test_result.ToString() + ");";
            // The return value is whatever ExecuteSQL reports, converted to int.
            int recordInserted = Convert.ToInt32(objDatabase.ExecuteSQL(strSql, new SortedList()));
            return recordInserted;
        }

        /// <summary>
        /// Method to get Maximum Jobcard Id
        /// </summary>
        /// <returns>integer</returns>
        public int GetLmBasicTestRecord()
        {
            objDatabase = AppDatabase.GetInstance();
            // Reads the largest lm_jobcard_id in the table through ExecuteScalar rather than a
            // DataTable.
            string strSql = "SELECT MAX(lm_jobcard_id) from lmview_jobcard_record;";
            int recordInserted = Convert.ToInt32(objDatabase.ExecuteScalar(strSql, new SortedList()));
            return recordInserted;
        }

        /// <summary>
        /// Sets trail on every row that carries the given test record id, since the WHERE clause
        /// filters on that id alone.
        /// </summary>
        public Boolean UpdateTestRecordTrail(int trail, int lmview_test_record_id)
        {
            objDatabase = AppDatabase.GetInstance();
            string strSql = "UPDATE lmview_jobcard_record SET trail= " + trail.ToString() + " WHERE lmview_test_record_id = " + lmview_test_record_id.ToString() + ";";
            int recordInserted = Convert.ToInt32(objDatabase.ExecuteSQL(strSql, new SortedList()));
            // Only a -1 result counts as failure; any other value, including 0 rows changed,
            // returns true.
            if (recordInserted == -1)
                return false;
            else
                return true;
        }

        /// <summary>
        /// True when at least one row has exactly this mei_query value; the match is by equality,
        /// not by pattern.
        /// </summary>
        public bool IsMeiExists(string strMEI)
        {
            objDatabase = AppDatabase.GetInstance();
            string strSql = "SELECT * FROM lmview_jobcard_record WHERE mei_query= '" + EscapeSqlValue(strMEI) + "';";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            if (objDataTable.Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Same MEI filter as IsMeiExists, but the matching rows are returned as mapped records.
        /// </summary>
        public List<JobcardTestRecord> GetBasicTestRecordWithMatchingMEI(String strMEI)
        {

            List<JobcardTestRecord> objJobcardTestRecordLst = new List<JobcardTestRecord>();

            Database objDatabase = AppDatabase.GetInstance();
            string strSql = "SELECT * FROM lmview_jobcard_record WHERE mei_query= '" + EscapeSqlValue(strMEI) + "';";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            JobcardTestRecordADO objBasicTestRecordADO = new JobcardTestRecordADO();
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                int lmview_test_record_id = Convert.ToInt32(objDataTable.Rows[i]["lmview_test_record_id"]);
                objJobcardTestRecordLst.Add(objBasicTestRecordADO.GetDeviceFromDataTableRow(objDataTable.Rows[i]));

            }
            objDataTable.Clear();
            return objJobcardTestRecordLst;
        }
        //Method to Populate device given DataRow
        private JobcardTestRecord GetDeviceFromDataTableRow(DataRow objDataRow)
        {
            JobcardTestRecord objJobcardTestRecord = new JobcardTestRecord();
            try
            {
                // The cast is unboxed straight from the row value, before the Convert call on the
                // next line.
                int? lm_jobcard_id = (int?)objDataRow["lm_jobcard_id"];
                objJobcardTestRecord.lm_jobcard_id = Convert.ToInt32(objDataRow["lm_jobcard_id"]);
                objJobcardTestRecord.lmview_test_record_id = Convert.ToInt32(objDataRow["lmview_test_record_id"]);
                if (objDataRow["assembly_current"].ToString() != "")
                    objJobcardTestRecord.assembly_current = Convert.ToDouble(objDataRow["assembly_current"]);
                if (objDataRow["sleep_current_display_on"].ToString() != "")
                    objJobcardTestRecord.sleep_current_display_on = Convert.ToDouble(objDataRow["sleep_current_display_on"]);
                if (objDataRow["led_blinking"].ToString() != "")
                    objJobcardTestRecord.led_blinking = Convert.ToBoolean(objDataRow["led_blinking"]);
                if (objDataRow["acryfoam_put_on_the_pcb"].ToString() != "")
                    objJobcardTestRecord.acryfoam_put_on_the_pcb = Convert.ToBoolean(objDataRow["acryfoam_put_on_the_pcb"]);
                if (objDataRow["sleep_current_display_off"].ToString() != "")
                    objJobcardTestRecord.sleep_current_display_off = Convert.ToDouble(objDataRow["sleep_current_display_off"]);
                // Not guarded like the numeric columns; the text is copied as Convert.ToString
                // returns it.
                objJobcardTestRecord.version = Convert.ToString(objDataRow["version"]);
                if (objDataRow["display"].ToString() != "")
                    objJobcardTestRecord.display = Convert.ToBoolean(objDataRow["display"]);
                if (objDataRow["bettery_voltage"].ToString() != "")
                    objJobcardTestRecord.bettery_voltage = Convert.ToDouble(objDataRow["bettery_voltage"]);
                if (objDataRow["test_pass_date"].ToString() != "")
                    objJobcardTestRecord.test_pass_date = Convert.ToDateTime(objDataRow["test_pass_date"]);
                objJobcardTestRecord.qc_person = Convert.ToString(objDataRow["qc_person"]);
                objJobcardTestRecord.remark = Convert.ToString(objDataRow["remark"]);
                // Unlike the fields above, this conversion has no empty check before it runs.
                objJobcardTestRecord.test_result = Convert.ToBoolean(objDataRow["test_result"]);

                return objJobcardTestRecord;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return objJobcardTestRecord;
            }
        }

        /// <summary>
        /// Method to get all Jobcard Test Records
        /// </summary>
        /// <returns>List<TestRecord> Object</returns>
        public List<JobcardTestRecord> GetAllBasicTestRecord()
        {
            List<JobcardTestRecord> objJobcardTestRecordLst = new List<JobcardTestRecord>();

            Database objDatabase = AppDatabase.GetInstance();
            // No filter, so every jobcard row is loaded and mapped.
            string strSql = "SELECT * FROM lmview_jobcard_record;";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            JobcardTestRecordADO objBasicTestRecordADO = new JobcardTestRecordADO();
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                int lmview_test_record_id = Convert.ToInt32(objDataTable.Rows[i]["lmview_test_record_id"]);
                objJobcardTestRecordLst.Add(objBasicTestRecordADO.GetDeviceFromDataTableRow(objDataTable.Rows[i]));

            }
            objDataTable.Clear();
            return objJobcardTestRecordLst;
        }

        public List<JobcardTestRecord> GetBasicTestRecordForStage(int iStageId)
        {
            List<JobcardTestRecord> objJobcardTestRecordLst = new List<JobcardTestRecord>();

            Database objDatabase = AppDatabase.GetInstance();
            // The stage id is appended as a bare number, matching current_stage exactly.
            string strSql = "SELECT * FROM lmview_jobcard_record WHERE current_stage= " + iStageId.ToString() + ";";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            JobcardTestRecordADO objBasicTestRecordADO = new JobcardTestRecordADO();
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                int lmview_test_record_id = Convert.ToInt32(objDataTable.Rows[i]["lmview_test_record_id"]);
                objJobcardTestRecordLst.Add(objBasicTestRecordADO.GetDeviceFromDataTableRow(objDataTable.Rows[i]));

            }
            objDataTable.Clear();
            return objJobcardTestRecordLst;
        }
        public List<JobcardTestRecord> GetBasicTestRecordForProduct(string strStoreId)
        {
            List<JobcardTestRecord> objJobcardTestRecordLst = new List<JobcardTestRecord>();
            
            Database objDatabase = AppDatabase.GetInstance();
            // The store id is quoted and escaped, and matched by equality.
            string strSql = "SELECT * FROM lmview_jobcard_record WHERE store_Id= '" + EscapeSqlValue(strStoreId) + "';";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            JobcardTestRecordADO objBasicTestRecordADO = new JobcardTestRecordADO();
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                int lmview_test_record_id = Convert.ToInt32(objDataTable.Rows[i]["lmview_test_record_id"]);
                objJobcardTestRecordLst.Add(objBasicTestRecordADO.GetDeviceFromDataTableRow(objDataTable.Rows[i]));

            }
            objDataTable.Clear();
            return objJobcardTestRecordLst;
        }
        public List<JobcardTestRecord> GetBasicTestRecordForAssembler(string strQcPerson)
        {
            List<JobcardTestRecord> objJobcardTestRecordLst = new List<JobcardTestRecord>();

            Database objDatabase = AppDatabase.GetInstance();
            // Exact match on the qc_person text.
            string strSql = "SELECT * FROM lmview_jobcard_record WHERE qc_person= '" + EscapeSqlValue(strQcPerson) + "';";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            JobcardTestRecordADO objBasicTestRecordADO = new JobcardTestRecordADO();
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                int lmview_test_record_id = Convert.ToInt32(objDataTable.Rows[i]["lmview_test_record_id"]);
                objJobcardTestRecordLst.Add(objBasicTestRecordADO.GetDeviceFromDataTableRow(objDataTable.Rows[i]));

            }
            objDataTable.Clear();
            return objJobcardTestRecordLst;
        }
        public List<JobcardTestRecord> GetBasicTestRecordForDefect(string strErrorCode)
        {
            List<JobcardTestRecord> objJobcardTestRecordLst = new List<JobcardTestRecord>();

            Database objDatabase = AppDatabase.GetInstance();
            // Reads lmview_testing_error rather than the jobcard table, filtered by error_code,
            // and passes those rows through the same jobcard row mapper.
            string strSql = "SELECT * FROM lmview_testing_error WHERE error_code= '" + EscapeSqlValue(strErrorCode) + "';";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            JobcardTestRecordADO objBasicTestRecordADO = new JobcardTestRecordADO();
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                int lmview_test_record_id = Convert.ToInt32(objDataTable.Rows[i]["lmview_test_record_id"]);
                objJobcardTestRecordLst.Add(objBasicTestRecordADO.GetDeviceFromDataTableRow(objDataTable.Rows[i]));
            }
            objDataTable.Clear();
            return objJobcardTestRecordLst;
        }

        public List<JobcardTestRecord> GetBasicTestRecordForStageAndProduct(int iStageId, string strStoreId)
        {
            List<JobcardTestRecord> objJobcardTestRecordLst = new List<JobcardTestRecord>();

            Database objDatabase = AppDatabase.GetInstance();
            // Both filters must hold: the stage number and the quoted store id.
            string strSql = "SELECT * FROM lmview_jobcard_record WHERE current_stage= " + iStageId.ToString() + " AND store_Id= '" + EscapeSqlValue(strStoreId) + "';";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            JobcardTestRecordADO objBasicTestRecordADO = new JobcardTestRecordADO();
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                int lmview_test_record_id = Convert.ToInt32(objDataTable.Rows[i]["lmview_test_record_id"]);
                objJobcardTestRecordLst.Add(objBasicTestRecordADO.GetDeviceFromDataTableRow(objDataTable.Rows[i]));

            }
            objDataTable.Clear();
            return objJobcardTestRecordLst;
        }
        public List<JobcardTestRecord> GetBasicTestRecordForProductAndAssembler(string strStoreId, string strQcPerson)
        {
            List<JobcardTestRecord> objJobcardTestRecordLst = new List<JobcardTestRecord>();

            Database objDatabase = AppDatabase.GetInstance();
            // Store id and QC person are both matched exactly and combined with AND.
            string strSql = "SELECT * FROM lmview_jobcard_record WHERE store_Id= '" + EscapeSqlValue(strStoreId) + "' AND qc_person= '" + EscapeSqlValue(strQcPerson) + "';";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            JobcardTestRecordADO objBasicTestRecordADO = new JobcardTestRecordADO();
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                int lmview_test_record_id = Convert.ToInt32(objDataTable.Rows[i]["lmview_test_record_id"]);
                objJobcardTestRecordLst.Add(objBasicTestRecordADO.GetDeviceFromDataTableRow(objDataTable.Rows[i]));

            }
            objDataTable.Clear();
            return objJobcardTestRecordLst;
        }

        public List<JobcardTestRecord> GetBasicTestRecordForStageAndAssembler(int iStageId, string strQcPerson)
        {
            List<JobcardTestRecord> objJobcardTestRecordLst = new List<JobcardTestRecord>();

            Database objDatabase = AppDatabase.GetInstance();
            // Stage number and escaped QC person, joined with AND.
            string strSql = "SELECT * FROM lmview_jobcard_record WHERE current_stage= " + iStageId.ToString() + " AND qc_person= '" + EscapeSqlValue(strQcPerson) + "';";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            JobcardTestRecordADO objBasicTestRecordADO = new JobcardTestRecordADO();
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                int lmview_test_record_id = Convert.ToInt32(objDataTable.Rows[i]["lmview_test_record_id"]);
                objJobcardTestRecordLst.Add(objBasicTestRecordADO.GetDeviceFromDataTableRow(objDataTable.Rows[i]));

            }
            objDataTable.Clear();
            return objJobcardTestRecordLst;
        }

        public List<JobcardTestRecord> GetBasicTestRecordForStageAndProductAndDefect(int iStageId, string strStoreId, string strdefect)
        {
            List<JobcardTestRecord> objJobcardTestRecordLst = new List<JobcardTestRecord>();

            Database objDatabase = AppDatabase.GetInstance();
            // The JOIN has no ON clause, so the WHERE conditions on both aliases are the only link
            // between the jobcard and error rows.
            string strSql = "SELECT * FROM lmview_jobcard_record lbtr JOIN lmview_testing_error lte WHERE lbtr.current_stage =" + iStageId.ToString() + " and lbtr.store_Id = '" + EscapeSqlValue(strStoreId) + "' and lte.error_code = '" + EscapeSqlValue(strdefect) + "';";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            JobcardTestRecordADO objBasicTestRecordADO = new JobcardTestRecordADO();
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                int lmview_test_record_id = Convert.ToInt32(objDataTable.Rows[i]["lmview_test_record_id"]);
                objJobcardTestRecordLst.Add(objBasicTestRecordADO.GetDeviceFromDataTableRow(objDataTable.Rows[i]));

            }
            objDataTable.Clear();
            return objJobcardTestRecordLst;
        }

         public List<JobcardTestRecord> GetBasicTestRecordForStageAndAssemblerAndDefect(int iStageId, string strQcPerson, string strdefect)
        {
            List<JobcardTestRecord> objJobcardTestRecordLst = new List<JobcardTestRecord>();

            Database objDatabase = AppDatabase.GetInstance();
            // Same JOIN shape as the stage-product-defect query, with qc_person in place of
            // store_Id.
            string strSql = "SELECT * FROM lmview_jobcard_record lbtr JOIN lmview_testing_error lte WHERE lbtr.current_stage =" + iStageId.ToString() + " and lbtr.qc_person = '" + EscapeSqlValue(strQcPerson) + "' and lte.error_code = '" + EscapeSqlValue(strdefect) + "';";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            JobcardTestRecordADO objBasicTestRecordADO = new JobcardTestRecordADO();
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                int lmview_test_record_id = Convert.ToInt32(objDataTable.Rows[i]["lmview_test_record_id"]);
                objJobcardTestRecordLst.Add(objBasicTestRecordADO.GetDeviceFromDataTableRow(objDataTable.Rows[i]));

            }
            objDataTable.Clear();
            return objJobcardTestRecordLst;
        }

         public List<JobcardTestRecord> GetBasicTestRecordForProductAndAssemblerAndDefect(int strStoreId, string strQcPerson, string strdefect)
        {
            List<JobcardTestRecord> objJobcardTestRecordLst = new List<JobcardTestRecord>();

            Database objDatabase = AppDatabase.GetInstance();
            // The store id arrives as an int and is quoted as text; it is converted with ToString
            // and not passed through EscapeSqlValue.
            string strSql = "SELECT * FROM lmview_jobcard_record lbtr JOIN lmview_testing_error lte WHERE lbtr.store_Id ='" + strStoreId.ToString() + "' and lbtr.qc_person = '" + EscapeSqlValue(strQcPerson) + "' and lte.error_code = '" + EscapeSqlValue(strdefect) + "';";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            JobcardTestRecordADO objBasicTestRecordADO = new JobcardTestRecordADO();
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                int lmview_test_record_id = Convert.ToInt32(objDataTable.Rows[i]["lmview_test_record_id"]);
                objJobcardTestRecordLst.Add(objBasicTestRecordADO.GetDeviceFromDataTableRow(objDataTable.Rows[i]));

            }
            objDataTable.Clear();
            return objJobcardTestRecordLst;
        }

        public List<JobcardTestRecord> GetBasicTestRecordForStageAndProductAndAssembler(int iStageId, string strStoreId, string strQcPerson)
        {
            List<JobcardTestRecord> objJobcardTestRecordLst = new List<JobcardTestRecord>();

            Database objDatabase = AppDatabase.GetInstance();
            string strSql = "SELECT * FROM lmview_jobcard_record WHERE current_stage= " + iStageId.ToString() + " AND store_Id= '" + EscapeSqlValue(strStoreId) + "' AND qc_person= '" + EscapeSqlValue(strQcPerson) + "';";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            JobcardTestRecordADO objBasicTestRecordADO = new JobcardTestRecordADO();
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                int lmview_test_record_id = Convert.ToInt32(objDataTable.Rows[i]["lmview_test_record_id"]);
                objJobcardTestRecordLst.Add(objBasicTestRecordADO.GetDeviceFromDataTableRow(objDataTable.Rows[i]));

            }
            objDataTable.Clear();
            return objJobcardTestRecordLst;
        }

        /// <summary>
        /// Builds an IN list from the store ids; for example A1 and B2 give store_Id IN ('A1',
        /// 'B2'). The list must not be null because its Count is read directly.
        /// </summary>
        public List<JobcardTestRecord> GetBasicTestRecordForAssemblyidsAndPCBidsAndSerialNumberids(List<string> StoreIdLst)
        {
            List<JobcardTestRecord> objJobcardTestRecordLst = new List<JobcardTestRecord>();
            Database objDatabase = AppDatabase.GetInstance();
            string strStoreIdWhereClause = "";
            for (int i = 0; i < StoreIdLst.Count; i++)
            {
                // The first item is written without a leading comma and later items get one, so
                // the list never starts or ends with a separator.
                if (strStoreIdWhereClause == "")
                    strStoreIdWhereClause = strStoreIdWhereClause + "'" + EscapeSqlValue(StoreIdLst[i]) + "'";
                else
                    strStoreIdWhereClause = strStoreIdWhereClause + ", '" + EscapeSqlValue(StoreIdLst[i]) + "'";
            }
            string strWhereClause = "";
            if (strStoreIdWhereClause != "")
                strWhereClause = "lbtr.store_Id IN (" + strStoreIdWhereClause + ")";
            string strSql1 = "";
            // An empty list means no filter. The query then left-joins lmview_testing_error, so a
            // record with several error rows appears once per error, and a record with none still
            // appears once.
            if (strWhereClause == "")
                strSql1 = "SELECT * FROM lmview_jobcard_record lbtr LEFT JOIN lmview_testing_error lte on lte.lmview_test_record_id = lbtr.lmview_test_record_id;";
            else
                strSql1 = "SELECT * FROM lmview_jobcard_record lbtr WHERE " + strWhereClause + ";";


            DataTable objDataTable1 = objDatabase.GetDataTable(strSql1, new SortedList());

            JobcardTestRecordADO objBasicTestRecordADO1 = new JobcardTestRecordADO();
            for (int i = 0; i < objDataTable1.Rows.Count; i++)
            {
                int lmview_test_record_id = Convert.ToInt32(objDataTable1.Rows[i]["lmview_test_record_id"]);
                objJobcardTestRecordLst.Add(objBasicTestRecordADO1.GetDeviceFromDataTableRow(objDataTable1.Rows[i]));

            }
            objDataTable1.Clear();
            return objJobcardTestRecordLst;
        }

        /// <summary>
        /// Builds a filtered four-way inner join and returns only id mappings. A null or empty list
        /// adds no condition for that field. The non-empty conditions are combined with AND, and
        /// only test records that have an id mapping, a jobcard row and at least one testing defect
        /// can appear.
        /// </summary>
        public List<IdMapping> GetBasicTestRecordForStageAndProductAndAssemberAndDefect(List<int> StageIdLst, List<string> StoreIdLst, List<string> QcPersonLst, List<int> defectLst)
        {
            List<string> test_record_idLst = new List<string>();
            Database objDatabase = AppDatabase.GetInstance();
            string strStageWhereClause = "";
            string strStoreWhereClause = "";
            string strQcPersonWhereClause = "";
            string strdefectsWhereClause = "";
            string strWhereClause = "";
            if (StageIdLst != null)
            {
                // Stage ids become a bare comma list; for example 1 and 3 give 1, 3.
                for (int i = 0; i < StageIdLst.Count; i++)
                {
                    if (strStageWhereClause == "")
                        strStageWhereClause = strStageWhereClause + StageIdLst[i].ToString();
                    else
                        strStageWhereClause = strStageWhereClause + ", " + StageIdLst[i].ToString();
                }
            }
            if (StoreIdLst != null)
            {
                // Each store id becomes a prefix pattern, and the patterns are joined with OR
                // rather than commas; for example A and B give 'A%' OR 'B%'.
                for (int i = 0; i < StoreIdLst.Count; i++)
                {
                    if (strStoreWhereClause == "")
                        strStoreWhereClause = strStoreWhereClause + "'" + EscapeSqlValue(StoreIdLst[i]) + "%'";
                    else
                        strStoreWhereClause = strStoreWhereClause + " OR '" + EscapeSqlValue(StoreIdLst[i]) + "%'";
                }
            }
            if (QcPersonLst != null)
            {
                // QC persons become a quoted, comma-separated IN list.
                for (int i = 0; i < QcPersonLst.Count; i++)
                {
                    if (strQcPersonWhereClause == "")
                        strQcPersonWhereClause = strQcPersonWhereClause + "'" + EscapeSqlValue(QcPersonLst[i]) + "'";
                    else
                        strQcPersonWhereClause = strQcPersonWhereClause + ", '" + EscapeSqlValue(QcPersonLst[i]) + "'";
                }
            }
            if (defectLst != null)
            {
                // Defect ids are integers but are written as quoted text; for example 5 and 7 give
                // '5', '7'.
                for (int i = 0; i < defectLst.Count; i++)
                {
                    if (strdefectsWhereClause == "")
                        strdefectsWhereClause = strdefectsWhereClause + "'" + defectLst[i].ToString() + "'";
                    else
                        strdefectsWhereClause = strdefectsWhereClause + ", '" + defectLst[i].ToString() + "'";
                }
            }

            // The first non-empty clause sets strWhereClause, and each later one is prefixed with
            // AND.
            if (strStageWhereClause != "")
                strWhereClause = " (lmview_test_record.current_stage IN (" + strStageWhereClause + "))";
            if (strStoreWhereClause != "")
            {
                // The same pattern text is placed after both LIKE keywords, so the assembly serial
                // and the PCB serial are each tested against it; with A and B the first test reads
                // assembly_serial_number LIKE 'A%' OR 'B%'.
                if (strWhereClause == "")
                    strWhereClause = strWhereClause + "((lmview_id_mapping.assembly_serial_number LIKE " + strStoreWhereClause + ") OR (lmview_id_mapping.pcb_serial_number LIKE " + strStoreWhereClause + "))";
                else
                    strWhereClause = strWhereClause + " AND ((lmview_id_mapping.assembly_serial_number LIKE " + strStoreWhereClause + ") OR (lmview_id_mapping.pcb_serial_number LIKE " + strStoreWhereClause + "))";
            }
            if (strQcPersonWhereClause != "")
            {
                if (strWhereClause == "")
                    strWhereClause = strWhereClause + "(lmview_jobcard_record.qc_person IN (" + strQcPersonWhereClause + "))";
                else
                    strWhereClause = strWhereClause + " AND (lmview_jobcard_record.qc_person IN (" + strQcPersonWhereClause + "))";
            }
            if (strdefectsWhereClause != "")
            {
                if (strWhereClause == "")
                    strWhereClause = strWhereClause + "lmview_defects.defect_id IN (" + strdefectsWhereClause + ")";
                else
                    strWhereClause = strWhereClause + " AND (lmview_defects.defect_id IN (" + strdefectsWhereClause + "))";
            }
            string strSql = "";
            try
            {
                if (strWhereClause == "")
                {
                    // With no filters, every combination from the inner joins is returned, so a
                    // test record with three defects yields three rows.
                    strSql = "SELECT lmview_test_record.lmview_test_record_id, lmview_id_mapping.assembly_serial_number, lmview_id_mapping.pcb_serial_number, lmview_id_mapping.final_serial_number FROM ((lmview_test_record INNER JOIN lmview_id_mapping ON lmview_test_record.lmview_test_record_id = lmview_id_mapping.lmview_test_record_id) INNER JOIN lmview_jobcard_record ON lmview_test_record.lmview_test_record_id = lmview_jobcard_record.lmview_test_record_id) INNER JOIN (lmview_defects INNER JOIN lmview_testing_defects ON lmview_defects.defect_id = lmview_testing_defects.defect_id) ON lmview_test_record.lmview_test_record_id = lmview_testing_defects.lmview_test_record_id;";
                }
                else
                {
                    // The same join, with the assembled conditions wrapped in one outer pair of
                    // parentheses.
                    strSql = "SELECT lmview_test_record.lmview_test_record_id, lmview_id_mapping.assembly_serial_number, lmview_id_mapping.pcb_serial_number, lmview_id_mapping.final_serial_number FROM ((lmview_test_record INNER JOIN lmview_id_mapping ON lmview_test_record.lmview_test_record_id = lmview_id_mapping.lmview_test_record_id) INNER JOIN lmview_jobcard_record ON lmview_test_record.lmview_test_record_id = lmview_jobcard_record.lmview_test_record_id) INNER JOIN (lmview_defects INNER JOIN lmview_testing_defects ON lmview_defects.defect_id = lmview_testing_defects.defect_id) ON lmview_test_record.lmview_test_record_id = lmview_testing_defects.lmview_test_record_id WHERE (" + strWhereClause + ");";
                }
            }
            catch
            {
            }

            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            JobcardTestRecordADO objBasicTestRecordADO = new JobcardTestRecordADO();
            List<IdMapping> objIdMappingLst = new List<IdMapping>();
            // Only the test record id and the final serial number are copied; the selected
            // assembly and PCB serial columns are not read. Rows are not de-duplicated, so one
            // record can appear once per matching defect.
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                IdMapping objIdMapping = new IdMapping();
                objIdMapping.lmview_test_record_id = Convert.ToInt32(objDataTable.Rows[i]["lmview_test_record_id"]);
                objIdMapping.final_serial_number = Convert.ToString(objDataTable.Rows[i]["final_serial_number"]);
                objIdMappingLst.Add(objIdMapping);
            }
            return objIdMappingLst;
        }

        public List<JobcardTestRecord> GetJobCardRecordForMonthAndYear1(DateTime startDateTime, DateTime endDateTime)
        {
            List<JobcardTestRecord> objBasicTestRecordLst = new List<JobcardTestRecord>();

            Database objDatabase = AppDatabase.GetInstance();
            // The bounds use ToShortDateString, so their text follows the current culture's short
            // date pattern, inside #-delimited date literals.
            string strSql = "SELECT * FROM lmview_jobcard_record WHERE test_pass_date BETWEEN #" + startDateTime.ToShortDateString() + "# AND #" + endDateTime.ToShortDateString() + "#;";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            JobcardTestRecordADO objBasicTestRecordADO = new JobcardTestRecordADO();
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                // Every row goes through the shared mapper, so a mapping error pops a message box
                // per bad row.
                objBasicTestRecordLst.Add(objBasicTestRecordADO.GetDeviceFromDataTableRow(objDataTable.Rows[i]));

            }
            objDataTable.Clear();
            return objBasicTestRecordLst;
        }

        public DataTable GetJobCardRecordForMonthAndYear(DateTime startDateTime, DateTime endDateTime)
        {
            List<JobcardTestRecord> objBasicTestRecordLst = new List<JobcardTestRecord>();

            Database objDatabase = AppDatabase.GetInstance();
            // Joins the id mapping so each report row carries serial numbers. The upper bound
            // comes from CommonFunctions.EndOfDayText instead of ToShortDateString.
            string strSql = "SELECT * FROM lmview_jobcard_record INNER JOIN lmview_id_mapping ON lmview_jobcard_record.lmview_test_record_id = lmview_id_mapping.lmview_test_record_id WHERE test_pass_date BETWEEN #" + startDateTime.ToShortDateString() + "# AND #" + LMView.CommonFunctions.EndOfDayText(endDateTime) + "#;";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                // Both joined tables have lmview_test_record_id, so the column is read under its
                // table-qualified name.
                int intTestRecordId = Convert.ToInt32(objDataTable.Rows[i]["lmview_jobcard_record.lmview_test_record_id"]);
                TestingDefectsADO objTestingDefextsADO = new TestingDefectsADO();
                // Runs one defect query per report row, limited to the JOBCARD stage value. With
                // 200 rows, that means 200 extra queries.
                List<TestingDefects> objTestingDefectLst = objTestingDefextsADO.GetAllTestingDefectsForTestRecord(intTestRecordId, enumStage.JOBCARD.GetHashCode());
                if(objTestingDefectLst.Count > 0){
                    // The change is made only in the returned table; nothing is written back to
                    // the database.
                    objDataTable.Rows[i]["test_result"] = false; //JobCard Contains Major Defects. So Test Result is Rejected.
                }                
            }      
            return objDataTable;
        }

        public DataTable GetJobCardDefectRecords(DateTime startDateTime, DateTime endDateTime)
        {
            List<JobcardTestRecord> objBasicTestRecordLst = new List<JobcardTestRecord>();

            Database objDatabase = AppDatabase.GetInstance();
            // The inner joins keep only jobcard rows that have a defect recorded at the JOBCARD
            // stage, with one row per defect, ordered by test record id so a record's defects sit
            // together.
            string strSql = "SELECT * FROM ((lmview_jobcard_record INNER JOIN lmview_testing_defects ON lmview_jobcard_record.lmview_test_record_id = lmview_testing_defects.lmview_test_record_id) INNER JOIN lmview_defects On lmview_testing_defects.defect_id = lmview_defects.defect_id) INNER JOIN lmview_id_mapping On lmview_jobcard_record.lmview_test_record_id = lmview_id_mapping.lmview_test_record_id WHERE lmview_testing_defects.current_stage = " + enumStage.JOBCARD.GetHashCode().ToString() + " AND test_pass_date BETWEEN #" + startDateTime.ToShortDateString() + "# AND #" + LMView.CommonFunctions.EndOfDayText(endDateTime) + "# order by lmview_testing_defects.lmview_test_record_id;";
            DataTable objDataTable = objDatabase.GetDataTable(strSql, new SortedList());

            // Every row here has a jobcard-stage defect by construction of the join, so all of
            // them are marked rejected in the returned table only.
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                objDataTable.Rows[i]["test_result"] = false; //JobCard Contains Major Defects. So Test Result is Rejected.
            }
            return objDataTable;
        }


    }
}
