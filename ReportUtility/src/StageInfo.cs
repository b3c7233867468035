/*
 * Public holder for a stage's time window, sampling interval, note and report list, with no logic.
 */
using System;
using System.Collections.Generic;

namespace com.dalrodor.reportutil
{
    public class StageInfo
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public int Interval { get; set; }
        public string Note { get; set; }
        public List<ReportTypes> ReportTypes { get; set; }
    }


}
