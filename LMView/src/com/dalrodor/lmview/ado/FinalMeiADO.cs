/*
 * Stores and looks up final MEI records in lmview_final_mei, and checks serial numbers against
 * lmview_id_mapping, using the shared AppDatabase connection. Text values pass through
 * EscapeSqlText before they are placed in quoted SQL literals, while integers and dates are
 * concatenated directly. The two lookup methods map rows into FinalMei objects the same way and
 * differ only in the WHERE column.
 */
using System;
using System.Collections.Generic;
using static LMView.JobCardConstants;
using System.Data;

namespace com.dalrodor.lmview.ado
{
    class FinalMei
    {
        public int lmview_final_mei_id { get; set; }
        public int lmview_test_record_id { get; set; }
        public string final_serial_number { get; set; }
        public string final_mei_query { get; set; }
        public DateTime final_mei_datetime { get; set; }
        public string workoder_number { get; set; }
    }

    class FinalMeiADO
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted literal: ab'c becomes
        /// ab''c. A null value stays null, and concatenating null gives empty text, so a null field
        /// is stored as ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        public bool SaveFinalMeiRecord(FinalMei objFinalMei)
        {
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            // lmview_final_mei_id is not listed, so the database supplies it. The date is written
            // as quoted yyyy-MM-dd HH:mm:ss text, and only a -1 result means failure.
            string insertSql = "INSERT INTO lmview_final_mei(final_serial_number, lmview_test_record_id, final_mei_query, final_mei_datetime, workoder_number) VALUES("
                + " '" + EscapeSqlText(objFinalMei.final_serial_number) + "'," + objFinalMei.lmview_test_record_id.ToString() + ", '" + EscapeSqlText(objFinalMei.final_mei_query) + "', '" + objFinalMei.final_mei_datetime.ToString("yyyy-MM-dd HH:mm:ss") + "', '" + EscapeSqlText(objFinalMei.workoder_number) + "' );";
            int no_of_row_affected = Convert.ToInt32(objDatabase.ExecuteSQL(insertSql, new System.Collections.SortedList()));
            if (no_of_row_affected == -1)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Returns every row with this exact serial, so duplicate serials come back as several
        /// objects; an empty list means none. The serial is escaped before it is quoted.
        /// </summary>
        public List<FinalMei> GetIdsByFianlSerialNumber(string final_serial_number)
        {
            List<FinalMei> _FinalMeiRecords = new List<FinalMei>();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string sql = "SELECT * FROM lmview_final_mei where final_serial_number = '" + EscapeSqlText(final_serial_number) + "';";
            DataTable objDataTable = objDatabase.GetDataTable(sql, new System.Collections.SortedList());
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                FinalMei objFinalMei = new FinalMei();

                objFinalMei.lmview_final_mei_id = Convert.ToInt32(objDataTable.Rows[i]["lmview_final_mei_id"]);
                objFinalMei.lmview_test_record_id = Convert.ToInt32(objDataTable.Rows[i]["lmview_test_record_id"]);
                // Convert.ToString turns a DBNull text column into an empty string, whereas a
                // DBNull id or date makes Convert throw.
                objFinalMei.final_serial_number = Convert.ToString(objDataTable.Rows[i]["final_serial_number"]);
                objFinalMei.final_mei_query = Convert.ToString(objDataTable.Rows[i]["final_mei_query"]);
                objFinalMei.final_mei_datetime = Convert.ToDateTime(objDataTable.Rows[i]["final_mei_datetime"]);
                objFinalMei.workoder_number = Convert.ToString(objDataTable.Rows[i]["workoder_number"]);

                _FinalMeiRecords.Add(objFinalMei);
            }

            objDataTable.Clear();
            return _FinalMeiRecords;
        }
        /// <summary>
        /// Uses the same mapping as GetIdsByFianlSerialNumber but selects by test record id, which
        /// is numeric and so is not quoted.
        /// </summary>
        public List<FinalMei> GetIdsByTestRecordId(int lmview_test_record_id)
        {
            List<FinalMei> _FinalMeiRecords = new List<FinalMei>();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string sql = "SELECT * FROM lmview_final_mei where lmview_test_record_id = " + lmview_test_record_id.ToString() + ";";
            DataTable objDataTable = objDatabase.GetDataTable(sql, new System.Collections.SortedList());
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                FinalMei objFinalMei = new FinalMei();

                objFinalMei.lmview_final_mei_id = Convert.ToInt32(objDataTable.Rows[i]["lmview_final_mei_id"]);
                objFinalMei.lmview_test_record_id = Convert.ToInt32(objDataTable.Rows[i]["lmview_test_record_id"]);
                objFinalMei.final_serial_number = Convert.ToString(objDataTable.Rows[i]["final_serial_number"]);
                objFinalMei.final_mei_query = Convert.ToString(objDataTable.Rows[i]["final_mei_query"]);
                objFinalMei.final_mei_datetime = Convert.ToDateTime(objDataTable.Rows[i]["final_mei_datetime"]);
                objFinalMei.workoder_number = Convert.ToString(objDataTable.Rows[i]["workoder_number"]);

                _FinalMeiRecords.Add(objFinalMei);
            }

            objDataTable.Clear();
            return _FinalMeiRecords;
        }

        public bool IsFinalMeiInfoExists(string final_serial_number)
        {
            FinalMei objFinalMei = new FinalMei();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            // Searches lmview_id_mapping, not lmview_final_mei, so true means at least one mapping
            // row carries this serial, whether or not a final MEI record was saved.
            string sql = "SELECT * FROM lmview_id_mapping where final_serial_number = '" + EscapeSqlText(final_serial_number) + "';";
            DataTable objDataTable = objDatabase.GetDataTable(sql, new System.Collections.SortedList());
            if (objDataTable.Rows.Count > 0)
                return true;
            else
                return false;
        }
    }
}
