/*
 * Plain data holder that ties one test record id to its device type, serial numbers and scrap
 * flag.
 */
namespace com.dalrodor.lmview.ado
{
    class IdMapping
    {
        public int lmview_test_record_id { get; set; }
        public int device_type  { get; set; }
        public string internal_serial_number { get; set; }
        public string final_serial_number { get; set; }
        public bool scrap { get; set; }
    }
}
