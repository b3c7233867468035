/*
 * Reads and writes the defect catalogue in lmview_defects through the shared Database returned by
 * AppDatabase.GetInstance(). Every method builds its SQL by string concatenation, passing text
 * values through EscapeSqlText and writing numbers with ToString. Reads go through GetDataTable,
 * turn rows into Defect objects with GetDefectFromDataTableRow, and then clear the table. Writes
 * go through ExecuteSQL, and only a result of -1 is reported as failure. No state is kept between
 * calls, so methods can be called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Data;
using System.Data.Common;

using LMView;
using com.dalrodor.databaseutil;

namespace com.dalrodor.lmview.ado
{
    /// <summary>
    /// Data access for the defect catalogue in lmview_defects.
    /// </summary>
    class DefectADO
    {
        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. A null comes back as null, and concatenation turns it into
        /// nothing, so a null field ends up as '' in the statement.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns 0 when the table is empty, since MAX then yields a null that reads as an empty
        /// string.
        /// </summary>
        public int GetMaxDefectId()
        {
            int max_defect_id = 0;
            Database objDatabase = AppDatabase.GetInstance();
            string sqlQuery = "SELECT MAX(defect_id) as max_defect_id FROM lmview_defects";
            DataTable dt = objDatabase.GetDataTable(sqlQuery, new SortedList());
            // Only row 0 is read; the aggregate query returns at most one row.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A NULL from MAX arrives as DBNull, whose ToString() is empty, so the conversion
                // is skipped and 0 is kept. If the largest id is 42, "42" is converted and 42 is
                // returned.
                if (dt.Rows[0]["max_defect_id"].ToString() != "")
                    max_defect_id = Convert.ToInt32(dt.Rows[0]["max_defect_id"]);
            }
            dt.Clear();
            return max_defect_id;
        }

        /// <summary>
        /// The column names must match lmview_defects exactly. Convert.ToString turns a DBNull text
        /// column into an empty string, but Convert.ToInt32 throws on DBNull, so a NULL in any code
        /// or id column makes the whole read fail.
        /// </summary>
        private Defect GetDefectFromDataTableRow(DataRow objDataRow)
        {
            Defect objDefect = new Defect();
            objDefect.defect_catecory = Convert.ToString(objDataRow["defect_catecory"]);
            objDefect.defect_catecory_code = Convert.ToInt32(objDataRow["defect_catecory_code"]);
            objDefect.defect_description = Convert.ToString(objDataRow["defect_description"]);
            objDefect.defect_injection_stage = Convert.ToString(objDataRow["defect_injection_stage"]);
            objDefect.defect_injection_stage_code = Convert.ToInt32(objDataRow["defect_injection_stage_code"]);
            objDefect.defect_subcode = Convert.ToInt32(objDataRow["defect_subcode"]);
            objDefect.remark = Convert.ToString(objDataRow["remark"]);
            objDefect.defect_id = Convert.ToInt32(objDataRow["defect_id"]);
            return objDefect;
        }

        /// <summary>
        /// When no single row matches, a new Defect with default values is returned instead of
        /// null.
        /// </summary>
        public Defect GetDefectForDefectId(int defect_id)
        {
            Defect objDefect = new Defect();
            Database objDatabase = AppDatabase.GetInstance();
            string sqlQuery = "SELECT * FROM lmview_defects WHERE defect_id = " + defect_id.ToString() + ";";
            DataTable dt = objDatabase.GetDataTable(sqlQuery, new SortedList());
            // The mapper is called on a fresh instance. It uses no instance state, so this gives
            // the same result as calling it on this.
            DefectADO objDefectADO = new DefectADO();
            // With zero rows, or more than one, the object created above is returned. Its
            // defect_id stays 0 and its string fields stay null.
            if (dt.Rows.Count == 1)
            {
                objDefect = objDefectADO.GetDefectFromDataTableRow(dt.Rows[0]);
            }
            dt.Clear();
            return objDefect;
        }

        public List<Defect> GetAllDefects()
        {
            List<Defect> lst = new List<Defect>();
            Database objDatabase = AppDatabase.GetInstance();
            // There is no ORDER BY, so the list follows whatever order the database returns.
            string sqlQuery = "SELECT * FROM lmview_defects";
            DataTable dt = objDatabase.GetDataTable(sqlQuery, new SortedList());
            DefectADO objDefectADO = new DefectADO();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                lst.Add(objDefectADO.GetDefectFromDataTableRow(dt.Rows[i]));
            }
            dt.Clear();
            return lst;
        }


        public List<Defect> GetAllDefectsForDefectInjectionStage(string defect_injection_stage)
        {
            List<Defect> lst = new List<Defect>();
            Database objDatabase = AppDatabase.GetInstance();
            // This is an exact equality on the stored text. A null argument becomes '' and so
            // matches only rows whose stage is empty text, not rows where it is NULL.
            string sqlQuery = "SELECT * FROM lmview_defects WHERE defect_injection_stage = '" + EscapeSqlText(defect_injection_stage) + "';";
            DataTable dt = objDatabase.GetDataTable(sqlQuery, new SortedList());
            DefectADO objDefectADO = new DefectADO();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                lst.Add(objDefectADO.GetDefectFromDataTableRow(dt.Rows[i]));
            }
            dt.Clear();
            return lst;
        }

        public List<Defect> GetAllDefectsForDefectCategory(String defect_catecory)
        {
            List<Defect> lst = new List<Defect>();
            Database objDatabase = AppDatabase.GetInstance();
            string sqlQuery = "SELECT * FROM lmview_defects WHERE defect_catecory = '" + EscapeSqlText(defect_catecory) + "';";
            DataTable dt = objDatabase.GetDataTable(sqlQuery, new SortedList());
            DefectADO objDefectADO = new DefectADO();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                lst.Add(objDefectADO.GetDefectFromDataTableRow(dt.Rows[i]));
            }
            dt.Clear();
            return lst;
        }

        /// <summary>
        /// The code is compared as a quoted string even though it is stored as an integer elsewhere
        /// in this class.
        /// </summary>
        public List<Defect> GetAllDefectsForDefectCategoryCode(String defect_catecory_code)
        {
            List<Defect> lst = new List<Defect>();
            Database objDatabase = AppDatabase.GetInstance();
            string sqlQuery = "SELECT * FROM lmview_defects WHERE defect_catecory_code = '" + EscapeSqlText(defect_catecory_code) + "';";
            DataTable dt = objDatabase.GetDataTable(sqlQuery, new SortedList());
            DefectADO objDefectADO = new DefectADO();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                lst.Add(objDefectADO.GetDefectFromDataTableRow(dt.Rows[i]));
            }
            dt.Clear();
            return lst;
        }



        /// <summary>
        /// defect_id is not written; the value comes from the database.
        /// </summary>
        public bool SaveDefect(Defect objDefect)
        {
            Database objDatabase = AppDatabase.GetInstance();
            // The column list and the VALUES list must stay in the same order, with text quoted
            // and codes unquoted. For example, description Loose wire, category Electrical, codes
            // 2 and 1, stage Assembly, stage code 3 and a null remark give VALUES ( 'Loose wire',
            // 'Electrical' ,2,1, 'Assembly', 3, '').
            string sqlQuery = "INSERT INTO lmview_defects(defect_description, defect_catecory, defect_catecory_code, defect_subcode,defect_injection_stage, defect_injection_stage_code, remark) VALUES ( '"
                + EscapeSqlText(objDefect.defect_description) + "', '"
                + EscapeSqlText(objDefect.defect_catecory) + "' ,"
                + objDefect.defect_catecory_code.ToString() + ","
                + objDefect.defect_subcode.ToString() + ", '"
                + EscapeSqlText(objDefect.defect_injection_stage) + "', "
                + objDefect.defect_injection_stage_code.ToString() + ", '"
                + EscapeSqlText(objDefect.remark) + "')";
            int rowAffected = Convert.ToInt32(objDatabase.ExecuteSQL(sqlQuery, new SortedList()));
            // Only -1 from ExecuteSQL counts as failure; zero affected rows still returns true.
            if (rowAffected == -1)
                return false;
            return true;
        }

        public bool UpdateDefect(Defect objDefect)
        {
            Database objDatabase = AppDatabase.GetInstance();
            // Every column except defect_id is overwritten from the object. A Defect that still
            // has default values therefore blanks the stored text and zeroes the codes of the
            // matching row.
            string sqlQuery = "UPDATE lmview_defects SET defect_description='" + EscapeSqlText(objDefect.defect_description)
                + "', defect_catecory= '" + EscapeSqlText(objDefect.defect_catecory)
                + "', defect_catecory_code=" + objDefect.defect_catecory_code.ToString()
                + ", defect_subcode=" + objDefect.defect_subcode.ToString()
                + ",defect_injection_stage= '" + EscapeSqlText(objDefect.defect_injection_stage)
                + "', defect_injection_stage_code=" + objDefect.defect_injection_stage_code.ToString()
                + ", remark= '" + EscapeSqlText(objDefect.remark)
                + "' WHERE defect_id = " + objDefect.defect_id.ToString() + ";";
            int rowAffected = Convert.ToInt32(objDatabase.ExecuteSQL(sqlQuery, new SortedList()));
            // An id that matches no row updates nothing, but the method still returns true,
            // because only -1 is treated as failure.
            if (rowAffected == -1)
                return false;
            return true;
        }

        /// <summary>
        /// Only defect_id of the argument is used.
        /// </summary>
        public bool DeleteDefect(Defect objDefect)
        {
            Database objDatabase = AppDatabase.GetInstance();
            string sqlQuery = "DELETE FROM lmview_defects WHERE defect_id =" + objDefect.defect_id.ToString();
            int rowAffected = Convert.ToInt32(objDatabase.ExecuteSQL(sqlQuery, new SortedList()));
            // Deleting an id that does not exist also returns true. A missing row is not reported
            // as a failure.
            if (rowAffected == -1)
                return false;
            return true;
        }
    }


}
