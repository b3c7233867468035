/*
 * Holds one ramp test of a test record: whether it was skipped, its start and stop times, four
 * integer error fields and its overall result.
 */
using System;

namespace com.dalrodor.lmview.ado
{
    class RampTestRecord
    {
        public int ramp_test_record_id { get; set; }
        public int lmview_test_record_id { get; set; }
        public bool ramp_test_skip { get; set; }
        public DateTime ramp_test_start_time { get; set; }
        public DateTime ramp_test_stop_time { get; set; }
        public int error_in_temp_measurement { get; set; }
        public int error_in_RM_measurement { get; set; }
        public int error_in_bettery { get; set; }
        public int error_in_communication { get; set; }
        public bool ramp_test_result { get; set; }

    }

}
