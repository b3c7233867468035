/*
 * Keeps the calibration certificate counter in lmview_calibration_certificate and returns the
 * three calibration reference tables, all through the shared AppDatabase connection. Counter reads
 * and writes return or take a plain int, and the reference tables come back as whole DataTables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using com;
using System.Windows.Forms;

namespace com.dalrodor.lmview.ado
{
    class CalibrationCertificateRecord
    {
        public double certificte_id { get; set; }
        public double certificte_count { get; set; }
    }

    class CalibrationCertificateADO
    {
        //To Database
        public int GetMaxCalibrationCertificateNumber()
        {
            // The loop keeps overwriting the result, so it returns certificte_count from the last
            // row in table order, not a maximum; an empty table gives 0.
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string sql = "SELECT * FROM lmview_calibration_certificate";
            DataTable objDataTable = objDatabase.GetDataTable(sql, new System.Collections.SortedList());
            int day_test_record_id = 0;
            for (int row_no = 0; row_no < objDataTable.Rows.Count; row_no++)
            {
                day_test_record_id = Convert.ToInt32(objDataTable.Rows[row_no]["certificte_count"]);
            }
            objDataTable.Clear();
            return day_test_record_id;
        }

        public bool UpdateCalibrationCertificateNumber(int certificte_number)
        {
            // Sets certificte_count only on the row whose certificte_id is 1, and returns false
            // only when ExecuteSQL gives -1.
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string updateSql = "UPDATE lmview_calibration_certificate SET "
                + "certificte_count=" + certificte_number.ToString() + " WHERE certificte_id = 1;";
            int no_of_row_affected = Convert.ToInt32(objDatabase.ExecuteSQL(updateSql, new System.Collections.SortedList()));
            if (no_of_row_affected == -1)
                return false;
            else
                return true;
        }

        public DataTable GetCalibrationCertificateRhTable()
        {
            // This getter and the next two return their whole table, unfiltered and uncleared,
            // with every column.
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string sql = "SELECT * FROM lmview_calibration_rh";
            DataTable objDataTable = objDatabase.GetDataTable(sql, new System.Collections.SortedList());
            return objDataTable;
        }

        public DataTable GetCalibrationCertificateTempDeviceTable()
        {
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string sql = "SELECT * FROM lmview_calibration_temp_device";
            DataTable objDataTable = objDatabase.GetDataTable(sql, new System.Collections.SortedList());
            return objDataTable;
        }

        public DataTable GetCalibrationCertificateTempSensorTable()
        {
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string sql = "SELECT * FROM lmview_calibration_temp_sensor";
            DataTable objDataTable = objDatabase.GetDataTable(sql, new System.Collections.SortedList());
            return objDataTable;
        }
    }
}
