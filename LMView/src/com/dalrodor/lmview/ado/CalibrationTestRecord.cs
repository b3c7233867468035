/*
 * Plain data holder for one calibration run: the query used, its start and stop times, whether it
 * passed, and whether a value was entered manually.
 */
using System;
using System.Transactions;
using com.dalrodor.databaseutil;

namespace com.dalrodor.lmview.ado
{
    class CalibrationTestRecord
    {
        public int calibration_test_record_id { get; set; }
        public int lmview_test_record_id { get; set; }
        public string calibration_query { get; set; }
        public DateTime calibration_start_time { get; set; }
        public DateTime calibration_stop_time { get; set; }
        public bool calibration_result { get; set; }
        public bool manual_m_c_value { get; set; }

    }
}
