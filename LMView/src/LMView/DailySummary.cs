/*
 * Holds one day's summary data: small holder classes for events, high and low alarm data, alarm
 * status and sensor errors, and a DailySummary that groups them for CurrentDay. A "-" string
 * default marks a value that was never filled in. NoOfRow reports how many display rows the day
 * needs. AlarmStatus returns "-" until Average is set, and otherwise reports "ALARM" or "OK".
 */
using System;
using System.Collections.Generic;

namespace LMView
{
    class EventData
    {
        public EventData() { }
        public string Event { get; set; }
        public string Description { get; set; }
    }

    class AlarmData
    {
        public AlarmData() { }
        public string StartData { get; set; } = "-";
        public string StartTime { get; set; } = "-";
        public bool IsAlarm { get; set; } = false;
        public string CumulativeTime { get; set; } = "-";
        public bool alarmtrigger { get;  set; }
    }

    class AlarmStatusData
    {
        public AlarmStatusData() { }
        public bool isAlarm { get; set; }
    }

    class SensorErrorData
    {
        public string StartTime { get; set; } = "-";
        public bool IsError { get; set; } = false;
        public string CumulativeTime { get; set; } = "-";
    }

    class DailySummary
    {
        /// <summary>
        /// Sentinel shared with Average's default; AlarmStatus compares against it to decide
        /// whether the day has any average at all.
        /// </summary>
        private static readonly string _average = "-";

        public System.DateTime CurrentDay { get; set; }
        public string Average { get; set; } = _average;
        public List<EventData> EventData { get; set; } = new List<EventData>();
        public AlarmData AlarmHighData { get; set; } = new AlarmData();
        public AlarmData AlarmLowData { get; set; } = new AlarmData();
        public AlarmStatusData isAlarmData { get; set; } = new AlarmStatusData();
        public SensorErrorData SensoerErrorData { get; set; } = new SensorErrorData();
        public bool isData { get; set; } = false;
        public string Remark { get; } = string.Empty;
        public int intHighDelayTime { get; set; }
        public int intLowDelayTime { get; set; }
        /// <summary>
        /// At least one row even with no events, e.g. 0 or 1 events give 1, and 3 events give 3.
        /// </summary>
        public int NoOfRow
        {
            get
            {
                int countEvent = 1;
                if (EventData.Count > countEvent)
                    return EventData.Count;
                else
                    return countEvent;
            }

        }

        public string AlarmStatus
        {
            get
            {
                // This is plain string equality, so an Average explicitly set to "-" also counts
                // as no data.
                if (Average == _average)
                    return "-";

                int AlarmHTime = 0;
                int AlarmLTime = 0;

                // When CumulativeTime is not "-", it must have at least two characters, or
                // Substring throws.
                if (AlarmHighData.CumulativeTime != "-")
                {
                    if (AlarmHighData.CumulativeTime.Substring(0, 2) == "24")
                    {
                        AlarmHTime = Convert.ToInt32(AlarmHighData.CumulativeTime.Substring(0, 2));
                    }
                }

                if (AlarmLowData.CumulativeTime != "-")
                {
                    if (AlarmLowData.CumulativeTime.Substring(0, 2) == "24")
                    {
                        AlarmLTime = Convert.ToInt32(AlarmLowData.CumulativeTime.Substring(0, 2));

                    }
                }

                // The returned status depends only on isAlarmData.isAlarm, whatever the cumulative
                // times hold.
                if (isAlarmData.isAlarm)
                    return "ALARM";
                else
                    return "OK";
            }
        }
    }
}
