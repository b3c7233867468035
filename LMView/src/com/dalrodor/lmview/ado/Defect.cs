/*
 * Plain data holder for one defect, pairing its category and injection stage text with numeric
 * codes, alongside an id, description and remark; it has no behaviour of its own.
 */
using static LMView.JobCardConstants;

namespace com.dalrodor.lmview.ado
{
    class Defect
    {
        public int defect_id { get; set; }
        public string defect_description { get; set; }

        public string defect_catecory { get; set; }
        public int defect_catecory_code { get; set; }
        public int defect_subcode { get; set; }

        public string defect_injection_stage { get; set; }
        public int defect_injection_stage_code { get; set; }
        public string remark { get; set; }
    }
}
