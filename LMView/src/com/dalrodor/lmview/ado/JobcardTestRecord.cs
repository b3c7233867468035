/*
 * Carries one job card test's values as plain settable properties with no logic of its own: two
 * integer ids, measured doubles, yes/no checks, text fields, a pass date and an overall result.
 */
using System;

namespace com.dalrodor.lmview.ado
{
    public class JobcardTestRecord
    {
        public int lm_jobcard_id { get; set; }
        public int lmview_test_record_id { get; set; }
        public double assembly_current { get; set; }
        public double sleep_current_display_on { get; set; }
        public bool led_blinking { get; set; }
        public bool acryfoam_put_on_the_pcb { get; set; }
        public double sleep_current_display_off { get; set; }
        public string version { get; set; }
        public bool display { get; set; }
        public double bettery_voltage { get; set; }
        public DateTime test_pass_date { get; set; }
        public string qc_person { get; set; }
        public string remark { get; set; }
        public bool test_result { get; set; }
    }
}
