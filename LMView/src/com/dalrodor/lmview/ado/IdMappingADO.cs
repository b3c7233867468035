/*
 * Reads and writes rows of lmview_id_mapping, which ties a test record id to a device type, an
 * internal serial, a final serial and a scrap flag, and which can also be searched by assembly or
 * PCB serial. Each query method gets the shared database from AppDatabase.GetInstance() and builds
 * SQL by concatenation, passing text values through EscapeSql. Results are either mapped into
 * IdMapping objects, or reduced to a row-count test for the Is...Exists checks, or come from an
 * INSERT/UPDATE where -1 from ExecuteSQL means failure. Single-record lookups return a fresh
 * IdMapping when nothing matches and the last matching row when several do.
 * GetMaxFinalSerialNumber and GetMaxInternalNumber scan the existing serials for the highest
 * counter in use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using com.dalrodor.databaseutil;
using System.Collections;

namespace com.dalrodor.lmview.ado
{
    class IdMappingADO
    {
         /// <summary>
         /// Assigned from AppDatabase.GetInstance() at the start of the methods that use it; the
         /// lookup and existence methods declare a local of the same name, which hides this field.
         /// </summary>
         private com.dalrodor.databaseutil.Database objDatabase;

         /// <summary>
         /// Doubles each single quote so the value stays inside the '...' literal it is spliced
         /// into, e.g. it's becomes it''s. A null is returned as null, and concatenating it into
         /// the SQL yields an empty literal ''.
         /// </summary>
         private static string EscapeSql(string value)
         {
             return value == null ? value : value.Replace("'", "''");
         }

         /// <summary>
         /// Loads every mapping row into an IdMapping in the order the table returns them; an empty
         /// table gives an empty list. A DBNull in lmview_test_record_id, device_type or scrap
         /// makes the Convert call throw.
         /// </summary>
         public List<IdMapping> GetAllIds()
         {
             List<IdMapping> lstIdMapping = new List<IdMapping>();

             objDatabase = AppDatabase.GetInstance();
            string strSQL = "SELECT * FROM lmview_id_mapping;";
            
            DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());

            for (int iLoop = 0; iLoop < dtTemp.Rows.Count; iLoop++)
            {
                IdMapping objIDMapping = new IdMapping();

                objIDMapping.lmview_test_record_id = Convert.ToInt32(dtTemp.Rows[iLoop]["lmview_test_record_id"]);
                objIDMapping.device_type = Convert.ToInt32(dtTemp.Rows[iLoop]["device_type"]);
                objIDMapping.internal_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["internal_serial_number"]);
                objIDMapping.final_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["final_serial_number"]);
                objIDMapping.scrap = Convert.ToBoolean(dtTemp.Rows[iLoop]["scrap"]);

                lstIdMapping.Add(objIDMapping);

            }

            return lstIdMapping;
         }

         /// <summary>
         /// Returns the highest four-digit counter among final serials that start with the current
         /// week-year prefix, or 0 when none does. The week comes from the current culture's
         /// calendar, with weeks starting on Monday and week 1 being the first week with at least
         /// four days in the year.
         /// </summary>
         public int GetMaxFinalSerialNumber()
         {
             DateTime dt = DateTime.Now;
             System.Globalization.CultureInfo ciCurr = System.Globalization.CultureInfo.CurrentCulture;
             int iWeekNum = ciCurr.Calendar.GetWeekOfYear(dt, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
             // The prefix is the two-digit week followed by the two-digit year, as
             // CommonFunctions.CreateSerialNumber builds serials: week 5 of 2024 gives "0524".
             String finalSerialNumber = iWeekNum.ToString("00") + Convert.ToString(dt.Year).Substring(2, 2);

             List<IdMapping> lstIdMapping = new List<IdMapping>();

             objDatabase = AppDatabase.GetInstance();
             string strSQL = "SELECT final_serial_number FROM lmview_id_mapping;";

             DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());
             List<string> sFinalIds = new List<string>();

             for (int iLoop = 0; iLoop < dtTemp.Rows.Count; iLoop++)
             {
                 IdMapping objIDMapping = new IdMapping();

                 string sIds = Convert.ToString(dtTemp.Rows[iLoop]["final_serial_number"]);

                 // Empty final serials are skipped before the prefix test, and so are DBNull ones,
                 // because Convert.ToString maps DBNull to "".
                 if (sIds != "")
                 {
                     if (sIds.StartsWith(finalSerialNumber))
                     {
                         sFinalIds.Add(sIds);
                     }
                 }

             }
            
             int maxFinalSerialNumber = 0;
             if (sFinalIds.Count > 0)
             {
                 int maxCount = 0;
                 foreach (string id in sFinalIds)
                 {
                     // Characters 4 to 7 hold the counter, so "05240037" yields 37. Each matching
                     // serial needs at least eight characters with digits in that span, or
                     // Substring or ToInt32 throws.
                     int iTempCount = Convert.ToInt32(id.Substring(4, 4));
                     if (maxCount < iTempCount)
                         maxCount = iTempCount;
                 }

                 maxFinalSerialNumber = maxCount;
             }


             return maxFinalSerialNumber;
         }
         
         /// <summary>
         /// Builds the same full list as GetAllIds, using the same query and the same column
         /// mapping.
         /// </summary>
         public List<IdMapping> GetAllAssemblyIds()
         {
             List<IdMapping> lstIdMapping = new List<IdMapping>();

             objDatabase = AppDatabase.GetInstance();

             string strSQL = "SELECT * FROM lmview_id_mapping;";

             DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());

             for (int iLoop = 0; iLoop < dtTemp.Rows.Count; iLoop++)
             {
                 IdMapping objIDMapping = new IdMapping();

                 objIDMapping.lmview_test_record_id = Convert.ToInt32(dtTemp.Rows[iLoop]["lmview_test_record_id"]);
                 objIDMapping.device_type = Convert.ToInt32(dtTemp.Rows[iLoop]["device_type"]);
                 objIDMapping.internal_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["internal_serial_number"]);
                 objIDMapping.final_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["final_serial_number"]);
                 objIDMapping.scrap = Convert.ToBoolean(dtTemp.Rows[iLoop]["scrap"]);

                 lstIdMapping.Add(objIDMapping);

             }

             return lstIdMapping;
         }

        /// <summary>
        /// Returns the largest number found after the first '-' of each internal serial, or 0 when
        /// the table is empty. "XY-0042" splits into ["XY", "0042"] and contributes 42; any text
        /// after a second '-' is ignored.
        /// </summary>
        public int GetMaxInternalNumber()
        {
            List<int> knotList = new List<int>();
            int maxInternalNumber = 0;

            List<IdMapping> lstIdMapping = new List<IdMapping>();

            objDatabase = AppDatabase.GetInstance();
            string strSQL = "SELECT * FROM lmview_id_mapping;";

            DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());

            for (int iLoop = 0; iLoop < dtTemp.Rows.Count; iLoop++)
            {
                string internalId = Convert.ToString(dtTemp.Rows[iLoop]["internal_serial_number"]);
                char[] splitter = { '-' };
                string[] knots = internalId.Split(splitter);

                // A serial ending in '-' gives an empty second part and is skipped. A serial with
                // no '-' at all gives a one-element array, where knots[1] throws
                // IndexOutOfRangeException.
                if (knots[1] != "")
                    knotList.Add(Convert.ToInt32(knots[1]));
            }

            if (knotList.Count > 0)
                maxInternalNumber = knotList.Max();
            
            return maxInternalNumber;
        }
        /// <summary>
        /// Matches on assembly_serial_number. With no match the result is a new IdMapping holding
        /// default values (0, null strings, false), and with several matches the last row read
        /// overwrites the earlier ones; device_type is not filled in.
        /// </summary>
        public IdMapping GetIdsByAssemblyId(string assembly_id)
        {
            IdMapping objIDMapping = new IdMapping();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string strSQL = "SELECT * FROM lmview_id_mapping where assembly_serial_number = '" + EscapeSql(assembly_id) + "';";
            DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());
            for (int iLoop = 0; iLoop < dtTemp.Rows.Count; iLoop++)
            {
                objIDMapping.lmview_test_record_id = Convert.ToInt32(dtTemp.Rows[iLoop]["lmview_test_record_id"]);
                objIDMapping.internal_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["internal_serial_number"]);
                objIDMapping.final_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["final_serial_number"]);
                objIDMapping.scrap = Convert.ToBoolean(dtTemp.Rows[iLoop]["scrap"]);
            }
            dtTemp.Clear();
            return objIDMapping;
        }

        /// <summary>
        /// Follows the same pattern as GetIdsByAssemblyId, keyed on internal_serial_number.
        /// </summary>
        public IdMapping GetIdsByInternalId(string internal_id)
        {
            IdMapping objIDMapping = new IdMapping();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string strSQL = "SELECT * FROM lmview_id_mapping where internal_serial_number = '" + EscapeSql(internal_id) + "';";
            DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());
            for (int iLoop = 0; iLoop < dtTemp.Rows.Count; iLoop++)
            {
                objIDMapping.lmview_test_record_id = Convert.ToInt32(dtTemp.Rows[iLoop]["lmview_test_record_id"]);
                objIDMapping.internal_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["internal_serial_number"]);
                objIDMapping.final_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["final_serial_number"]);
                objIDMapping.scrap = Convert.ToBoolean(dtTemp.Rows[iLoop]["scrap"]);            
            }
            dtTemp.Clear();
            return objIDMapping;
        }
        /// <summary>
        /// Follows the same pattern, keyed on the test record id, which is written into the SQL as
        /// a quoted literal.
        /// </summary>
        public IdMapping GetIdsByTestRecordId(int lmview_test_record_id)
        {
            IdMapping objIDMapping = new IdMapping();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string strSQL = "SELECT * FROM lmview_id_mapping where lmview_test_record_id = '" + lmview_test_record_id.ToString() + "';";
            DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());
            for (int iLoop = 0; iLoop < dtTemp.Rows.Count; iLoop++)
            {
                objIDMapping.lmview_test_record_id = Convert.ToInt32(dtTemp.Rows[iLoop]["lmview_test_record_id"]);
                objIDMapping.internal_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["internal_serial_number"]);
                objIDMapping.final_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["final_serial_number"]);
                objIDMapping.scrap = Convert.ToBoolean(dtTemp.Rows[iLoop]["scrap"]);
            }
            dtTemp.Clear();
            return objIDMapping;
        }

        /// <summary>
        /// True when at least one row matches both the internal serial and the device type text.
        /// </summary>
        public bool IsDeviceExists(string storeId, string device_type)
        {
            IdMapping objIDMapping = new IdMapping();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string strSQL = "SELECT * FROM lmview_id_mapping where internal_serial_number = '" + EscapeSql(storeId) + "' AND device_type = '" + EscapeSql(device_type) + "'";
            DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());
            if (dtTemp.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Filters on the internal serial only, so a row of any device type counts, unlike
        /// IsDeviceExists.
        /// </summary>
        public bool IsStoreIdExists(string storeId, string device_type)
        {
            IdMapping objIDMapping = new IdMapping();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string strSQL = "SELECT * FROM lmview_id_mapping where internal_serial_number = '" + EscapeSql(storeId) + "';";
            DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());
            if (dtTemp.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// Works like IsDeviceExists but matches the final serial instead of the internal serial.
        /// </summary>
        public bool IsDeviceExistsForFinalSerialNumber(string storeId, string device_type)
        {
            IdMapping objIDMapping = new IdMapping();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string strSQL = "SELECT * FROM lmview_id_mapping where final_serial_number = '" + EscapeSql(storeId) + "' AND device_type = '" + EscapeSql(device_type) + "'";
            DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());
            if (dtTemp.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Returns the row with this internal serial, including device_type. The filter is on the
        /// internal serial alone; when several rows share it the last one read wins, and no match
        /// yields an IdMapping with default values.
        /// </summary>
        public IdMapping GetDeviceRecord(string storeId,string device_type)
        {
            IdMapping objIDMapping = new IdMapping();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string strSQL = "SELECT * FROM lmview_id_mapping where internal_serial_number = '" + EscapeSql(storeId) + "';";
            DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());
            if (dtTemp.Rows.Count > 0)
            {
                for (int iLoop = 0; iLoop < dtTemp.Rows.Count; iLoop++)
                {
                    objIDMapping.lmview_test_record_id = Convert.ToInt32(dtTemp.Rows[iLoop]["lmview_test_record_id"]);
                objIDMapping.device_type = Convert.ToInt32(dtTemp.Rows[iLoop]["device_type"]);
                objIDMapping.internal_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["internal_serial_number"]);
                objIDMapping.final_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["final_serial_number"]);
                objIDMapping.scrap = Convert.ToBoolean(dtTemp.Rows[iLoop]["scrap"]);
                             
                }
            }
            dtTemp.Clear();
            return objIDMapping;
        }
        /// <summary>
        /// Filters on both the final serial and the device type; the result rules are the same as
        /// in GetDeviceRecord.
        /// </summary>
        public IdMapping GetDeviceRecordForFinalSerialNumber(string storeId, string device_type)
        {
            IdMapping objIDMapping = new IdMapping();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string strSQL = "SELECT * FROM lmview_id_mapping where final_serial_number = '" + EscapeSql(storeId) + "' AND device_type = '" + EscapeSql(device_type) + "'";
            DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());
            if (dtTemp.Rows.Count > 0)
            {
                for (int iLoop = 0; iLoop < dtTemp.Rows.Count; iLoop++)
                {
                    objIDMapping.lmview_test_record_id = Convert.ToInt32(dtTemp.Rows[iLoop]["lmview_test_record_id"]);
                    objIDMapping.device_type = Convert.ToInt32(dtTemp.Rows[iLoop]["device_type"]);
                    objIDMapping.internal_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["internal_serial_number"]);
                    objIDMapping.final_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["final_serial_number"]);
                    objIDMapping.scrap = Convert.ToBoolean(dtTemp.Rows[iLoop]["scrap"]);

                }
            }
            dtTemp.Clear();
            return objIDMapping;
        }

        /// <summary>
        /// True when any row has this assembly serial.
        /// </summary>
        public bool IsAssemblyIdExists(string assembly_id)
        {
            IdMapping objIDMapping = new IdMapping();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string strSQL = "SELECT * FROM lmview_id_mapping where assembly_serial_number = '" + EscapeSql(assembly_id) + "';";
            DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());
            if (dtTemp.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
       
        /// <summary>
        /// True when any row already carries this final serial, whatever its device type.
        /// </summary>
        public bool IsFinalMeiIdExists(string final_serial_number)
        {
            IdMapping objIDMapping = new IdMapping();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string strSQL = "SELECT * FROM lmview_id_mapping where final_serial_number = '" + EscapeSql(final_serial_number) + "';";
            DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());
            if (dtTemp.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// Matches rows whose assembly serial or PCB serial equals the given text. When the two
        /// columns match different rows, whichever row comes last in the result is returned.
        /// </summary>
        public IdMapping GetIdsByAssemblyIdOrPcbId(string store_id)
        {
            IdMapping objIDMapping = new IdMapping();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string strSQL = "SELECT * FROM lmview_id_mapping where assembly_serial_number = '" + EscapeSql(store_id) + "' OR pcb_serial_number = '" + EscapeSql(store_id) + "';";
            DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());
            for (int iLoop = 0; iLoop < dtTemp.Rows.Count; iLoop++)
            {
                objIDMapping.lmview_test_record_id = Convert.ToInt32(dtTemp.Rows[iLoop]["lmview_test_record_id"]);
                objIDMapping.internal_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["internal_serial_number"]);
                objIDMapping.final_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["final_serial_number"]);
                objIDMapping.scrap = Convert.ToBoolean(dtTemp.Rows[iLoop]["scrap"]);
            }
            dtTemp.Clear();
            return objIDMapping;
        }

        /// <summary>
        /// Follows the same pattern, keyed on pcb_serial_number.
        /// </summary>
        public IdMapping GetIdsByPcbId(string pcb_id)
        {
            IdMapping objIDMapping = new IdMapping();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string strSQL = "SELECT * FROM lmview_id_mapping where pcb_serial_number = '" + EscapeSql(pcb_id) + "';";
            DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());
            for (int iLoop = 0; iLoop < dtTemp.Rows.Count; iLoop++)
            {
                objIDMapping.lmview_test_record_id = Convert.ToInt32(dtTemp.Rows[iLoop]["lmview_test_record_id"]);
                objIDMapping.internal_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["internal_serial_number"]);
                objIDMapping.final_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["final_serial_number"]);
                objIDMapping.scrap = Convert.ToBoolean(dtTemp.Rows[iLoop]["scrap"]);
            }
            dtTemp.Clear();
            return objIDMapping;
        }

        /// <summary>
        /// Follows the same pattern, keyed on final_serial_number; device_type is left at 0.
        /// </summary>
        public IdMapping GetIdsBySerialNumber(string serial_no)
        {
            IdMapping objIDMapping = new IdMapping();
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string strSQL = "SELECT * FROM lmview_id_mapping where final_serial_number = '" + EscapeSql(serial_no) + "';";
            DataTable dtTemp = objDatabase.GetDataTable(strSQL, new SortedList());
            for (int iLoop = 0; iLoop < dtTemp.Rows.Count; iLoop++)
            {
                objIDMapping.lmview_test_record_id = Convert.ToInt32(dtTemp.Rows[iLoop]["lmview_test_record_id"]);
                objIDMapping.internal_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["internal_serial_number"]);
                objIDMapping.final_serial_number = Convert.ToString(dtTemp.Rows[iLoop]["final_serial_number"]);
                objIDMapping.scrap = Convert.ToBoolean(dtTemp.Rows[iLoop]["scrap"]);
            }
            dtTemp.Clear();
            return objIDMapping;
        }

        /// <summary>
        /// Reads the highest lmview_test_record_id in the table through ExecuteScalar and converts
        /// it to int.
        /// </summary>
        public int GetMaxTestRecord()
        {
            com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string strSQL = ("SELECT MAX(lmview_test_record_id) from lmview_id_mapping;");

            int maxID = Convert.ToInt32(objDatabase.ExecuteScalar(strSQL, new SortedList()));
            return maxID;
            
        }

        /// <summary>
        /// Inserts a mapping without a test record id, so that column takes whatever the database
        /// supplies. device_type goes in as a quoted number, and scrap goes in as True or False
        /// from bool.ToString(). Only -1 from ExecuteSQL counts as failure, so a result of 0 still
        /// returns true.
        /// </summary>
        public bool SaveMeiMappingInfo(IdMapping objMEI)
        {            
            objDatabase = AppDatabase.GetInstance();
            string strSQL = "INSERT INTO lmview_id_mapping(device_type, internal_serial_number, final_serial_number,scrap) VALUES ('" + objMEI.device_type.ToString() + "', '" + EscapeSql(objMEI.internal_serial_number) + "', '" + EscapeSql(objMEI.final_serial_number) + "', " + objMEI.scrap.ToString() + ");";

            int iReturn =Convert.ToInt32(objDatabase.ExecuteSQL(strSQL, new SortedList()));
            if (iReturn == -1)
                return false;
            else
                return true;        
        }

        /// <summary>
        /// Picks the row by lmview_test_record_id; only final_serial_number changes.
        /// </summary>
        public bool UpdateMeiMappingByFinalSerialNumber(IdMapping objIdMapping)
        {
            objDatabase = AppDatabase.GetInstance();
            string strSQL = "UPDATE lmview_id_mapping SET final_serial_number= '" + EscapeSql(objIdMapping.final_serial_number) + "' WHERE lmview_test_record_id = " + objIdMapping.lmview_test_record_id.ToString();

            int iReturn = Convert.ToInt32(objDatabase.ExecuteSQL(strSQL, new SortedList()));
            if (iReturn == -1)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Writes the given scrap value, so passing false also clears a flag set earlier; the row
        /// is picked by test record id.
        /// </summary>
        public bool DeviceScrap(IdMapping objMEI)
        {
            objDatabase = AppDatabase.GetInstance();
            string strSQL = "UPDATE lmview_id_mapping SET scrap= " + objMEI.scrap.ToString() + " WHERE lmview_test_record_id = " + objMEI.lmview_test_record_id.ToString() + ";";

            int iReturn = Convert.ToInt32(objDatabase.ExecuteSQL(strSQL, new SortedList()));
            if (iReturn == -1)
                return false;
            else
                return true;
        }
    }
}
