using System;
using System.Collections.Generic;
using System.Linq;
using com.dalrodor.databaseutil;
using System.Collections;
using System.Data;

namespace com.dalrodor.lmview.ado
{
    /// <summary>
    /// Reads and writes defects recorded against a test record at a given stage.
    /// </summary>
    class TestingDefectsADO
    {
        private Database objDatabase;

        public bool SaveTestingDefects(TestingDefects objTestingDefects)
        {            
            objDatabase = AppDatabase.GetInstance();
            // Single quotes in remarks are doubled so the text stays inside its SQL literal. A
            // null remark is saved as an empty string.
            String query = "INSERT INTO lmview_testing_defects(lmview_test_record_id, defect_id, current_stage, rework_number, remarks) VALUES(" + objTestingDefects.lm_test_record_id.ToString() + ", " + objTestingDefects.defect_id.ToString() + ", " + objTestingDefects.current_stage.ToString() + ", " + objTestingDefects.rework_number.ToString() + ", '" + (objTestingDefects.remarks ?? "").Replace("'", "''") + "')";
            int recordrowAffected = Convert.ToInt32(objDatabase.ExecuteSQL(query, new SortedList()));
            if (recordrowAffected == -1)
                return false;
            else
                return true;
        }
        /// <summary>
        /// This fuction will get deferct status for the complete LM depending upon the value recorded in the field
        /// </summary>
        /// <param name="lm_test_record_id">this is a lm test record id</param>
        /// <returns>This will return the list of all the defect fields</returns>
        public List<TestingDefects> GetAllTestingDefectsForTestRecord(int lm_test_record_id, int currentStage)
        {
            List<TestingDefects> lstTestingDefects = new List<TestingDefects>();
            Database objDatabase = AppDatabase.GetInstance();
            String selectQuery = "SELECT * FROM lmview_testing_defects WHERE lmview_test_record_id = " + lm_test_record_id.ToString() + " AND current_stage = " + currentStage.ToString()  +";";
            DataTable objDt = objDatabase.GetDataTable(selectQuery, new SortedList());
            TestingDefectsADO objTestingDefectsADO = new TestingDefectsADO();
            for (int i = 0; i < objDt.Rows.Count; i++)
                lstTestingDefects.Add(objTestingDefectsADO.GetDefectFromDataTableRow(objDt.Rows[i]));
            objDt.Clear();
            return lstTestingDefects;
        }

        /// <summary>
        ///  this fuction will get job card testing defects record from database
        /// </summary>
        /// <param name="objDataRow">rading data from the data row</param>
        /// <returns>return TestingDefects object</returns>
        private TestingDefects GetDefectFromDataTableRow(DataRow objDataRow)
        {
            TestingDefects objTestingDefects = new TestingDefects();
            objTestingDefects.lm_test_record_id = Convert.ToInt32(objDataRow["lmview_test_record_id"]);
            objTestingDefects.testing_defect_id = Convert.ToInt32(objDataRow["testing_defect_id"]);
            objTestingDefects.defect_id = Convert.ToInt32(objDataRow["defect_id"]);
            objTestingDefects.current_stage = Convert.ToInt32(objDataRow["current_stage"]);
            objTestingDefects.rework_number = Convert.ToInt32(objDataRow["rework_number"]);
            // A DBNull remark comes back as an empty string through Convert.ToString.
            objTestingDefects.remarks = Convert.ToString(objDataRow["remarks"]);
            return objTestingDefects;
        }
      
    }
    
}
