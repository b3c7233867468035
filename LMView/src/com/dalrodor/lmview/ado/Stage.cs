/*
 * Holds one lmview_stage row; StageADO fills both properties from its columns.
 */
namespace com.dalrodor.lmview.ado
{
    class Stage
    {

        public int stage_id
        {
            set;
            get;
        }
        public string stage_name
        {
            set;
            get;
        }
        
    }
}
