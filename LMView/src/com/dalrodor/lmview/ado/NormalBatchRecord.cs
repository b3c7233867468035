/*
 * Holds one lmview_normal_test_after_calibration row, linking a test record to a calibration run
 * with the batch's start and stop times and its result.
 */
using System;

namespace com.dalrodor.lmview.ado
{
    class NormalBatchRecord
    {
        public int lmview_normal_test_after_calibration_id { get; set; }
        public int lmview_test_record_id { get; set; }
        public int calibration_test_record_id { get; set; }
        public DateTime normal_batch_start_time { get; set; }
        public DateTime normal_batch_stop_time { get; set; }        
        public bool normal_batch_result { get; set; }

    }

}
