/*
 * Holds one lmview_testing_defects row: TestingDefectsADO fills it from query rows and writes
 * every field except testing_defect_id on insert.
 */
namespace com.dalrodor.lmview.ado
{
    class TestingDefects
    {
        public int testing_defect_id
        {
            set;
            get;
        }

        /// <summary>
        /// Stored in the lmview_test_record_id column.
        /// </summary>
        public int lm_test_record_id
        {
            set;
            get;
        }

        public int defect_id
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

        public string remarks
        {
            set;
            get;
        }

        
    }
}
