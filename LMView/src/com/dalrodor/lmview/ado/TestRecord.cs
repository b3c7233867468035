/*
 * Carries a test record's id, current stage and rework number as plain settable properties.
 */
namespace com.dalrodor.lmview.ado
{
    class TestRecord
    {
        public int lm_test_record_id
        {
            set;
            get;
        }
        public int current_stage
        {
            set;
            get;
        }
        public int rework_number
        {
            set;
            get;
        }
    }
}
