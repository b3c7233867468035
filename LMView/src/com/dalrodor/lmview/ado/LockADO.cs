/*
 * Sets lock_flag to true on the lmview_lock row with lock_id 1, returning false only when
 * ExecuteSQL returns -1, including when no row matches.
 */
using System;
using System.Collections.Generic;
using com.dalrodor.databaseutil;
using System.Collections;

namespace com.dalrodor.lmview.ado
{
    class LockADO
    {
        public bool GetLockStatus()
        {
             com.dalrodor.databaseutil.Database objDatabase = AppDatabase.GetInstance();
            string strSQL = "UPDATE lmview_lock SET lock_flag = true Where lock_id = 1;";

            int iReturn = Convert.ToInt32(objDatabase.ExecuteSQL(strSQL, new SortedList()));
            if (iReturn == -1)
                return false;
            else
                return true;
        }
    }
}
