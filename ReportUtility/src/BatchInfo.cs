using System.Collections.Generic;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Class to represent BatchInfo object.
    /// </summary>
    public class BatchInfo
    {
        #region |Private Variables|
        
        #region |Declaration|
        
        #region |Private Variables|

        // store interval
        private int storeInterval;
        
        // batch start time
        private long batchStartTime;

        // batch stop time
        private long batchStopTime;

        // batch name
        private string batchName;

        // operator name
        private string operatorName;

        // list of <field name, field value>
        private List<KeyValuePair<string, string>> batchFields = new List<KeyValuePair<string, string>>();

        #endregion
        
        #endregion

        #endregion

        #region |Public Properties|

        /// <summary>
        /// Contructor.
        /// </summary>
        public BatchInfo() 
        {
            // Name fields start empty; the times and interval start at zero.
            batchName = "";
            operatorName = "";
        }

        /// <summary>
        /// Property to get or set store interval.
        /// </summary>
        public int StoreInterval { get { return storeInterval; } set { storeInterval = value; } }

        /// <summary>
        /// Property to get or set batch start time.
        /// </summary>
        public long BatchStartTime { get { return batchStartTime; } set { batchStartTime = value; } }

        /// <summary>
        /// Property to get or set batch stop time.
        /// </summary>
        public long BatchStopTime { get { return batchStopTime; } set { batchStopTime = value; } }

        /// <summary>
        /// Property to get or set batch name.
        /// </summary>
        public string BatchName { get { return batchName; } set { batchName = value; } }

        /// <summary>
        /// Property to get or set operator name.
        /// </summary>
        public string OperatorName { get { return operatorName; } set { operatorName = value; } }

        /// <summary>
        /// Property to get or set batch field value.
        /// </summary>
        public KeyValuePair<string, string> Field1 { get; set; }

        /// <summary>
        /// Property to get or set batch field value.
        /// </summary>
        public KeyValuePair<string, string> Field2 { get; set; }

        /// <summary>
        /// Property to get or set batch field value.
        /// </summary>
        public KeyValuePair<string, string> Field3 { get; set; }

        /// <summary>
        /// Property to get or set batch field value.
        /// </summary>
        public KeyValuePair<string, string> Field4 { get; set; }

        /// <summary>
        /// Property to get or set batch field value.
        /// </summary>
        public KeyValuePair<string, string> Field5 { get; set; }

        /// <summary>
        /// Property to get or set batch field value.
        /// </summary>
        public KeyValuePair<string, string> Field6 { get; set; }

        /// <summary>
        /// The setter replaces the list reference, so the caller's list is shared, not copied.
        /// </summary>
        public List<KeyValuePair<string, string>> BatchFields { get { return batchFields; } set { batchFields = value; } }

        #endregion
    }
}
