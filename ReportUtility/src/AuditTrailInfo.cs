using System;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Class to represent AuditTrail object.
    /// </summary>
    public class AuditTrailInfo
    {
        #region |Private Properties|

        /// <summary>
        /// Start and stop default to DateTime.MinValue until set; only the strings are initialised.
        /// </summary>
        private DateTime startTime;
        private DateTime stopTime;
        private string user;
        private string activity;

        #endregion

        #region |Public Properties|

        /// <summary>
        /// Constructor.
        /// </summary>
        public AuditTrailInfo() 
        {
            // Strings start empty rather than null so callers can concatenate or compare without
            // null checks.
            user = "";
            activity = "";
        }

        /// <summary>
        /// Property to get or set report start time.
        /// </summary>
        public DateTime ReportStartTime { get { return startTime; } set { startTime = value; } }

        /// <summary>
        /// Property to get or set report stop time.
        /// </summary>
        public DateTime ReportStopTime { get { return stopTime; } set { stopTime = value; } }

        /// <summary>
        /// Property to get or set user name.
        /// </summary>
        public string User { get { return user; } set { user = value; } }

        /// <summary>
        /// Property to get or set user activity.
        /// </summary>
        public string Activity { get { return activity; } set { activity = value; } }

        #endregion
    }
}
