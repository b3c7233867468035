/*
 * Holds one batch's settings: operator and batch names, start, stop and last-entry times as ticks,
 * and the reading interval in seconds. It also holds the temperature alarm limits and delays, the
 * unit and the date format. Reading counts are derived from start, stop and interval, so
 * setStartTime and setInterval must run before setStopTime. The device time is kept as an offset
 * from the PC clock, so it keeps running after being set.
 */
using System;

namespace LMView
{
    public class BatchConfiguration
    {
        private String operatorName;
        private String batchName;
        private long currentTime;
        private long startTime;
        private long stopTime;
        private long lastEntryTime;
        private int interval;
        private int numberOfReadingsRemaining;
        private int numberOfReadings;
        private double alarmTempLow;
        private double alarmTempHigh;
        private char unit;
        private long currentTimeOffset;
        private bool displayPermenantOn;
        private int alarmHighDelay, alarmLowDelay, alarmAcknowledge;

        private LittleMasterFile lmFile;


        private String dateTimeFormat;
        
        public static BatchConfiguration getInstance()
        {
            // Each call makes a new instance, so no instance is shared between callers.
            return new BatchConfiguration();
        }

        public BatchConfiguration()
        {
            // Defaults to Celsius and a day-first date format; every other field starts at zero,
            // false or null.
            unit = 'C';
            dateTimeFormat = "dd-MM-yyyy HH:mm:ss";          

        }

        public int getAlarmHighDelay()
        {
            return alarmHighDelay;
        }

        public int getAlarmLowDelay()
        {
            return alarmLowDelay;
        }

        public int getAlarmAcknowledge()
        {
            return alarmAcknowledge;
        }

        public double getAlarmTempHigh()
        {
            return alarmTempHigh;
        }

        public double getAlarmTempLow()
        {
            return alarmTempLow;
        }

        public String getBatchName()
        {
            return batchName;
        }

        public long getCurrentTime()
        {
            // Returns the PC clock plus the stored offset, so the value keeps advancing after
            // setCurrentTime.
            return System.DateTime.Now.Ticks + currentTimeOffset;
        }

        public int getInterval()
        {
            return interval;
        }

        public long getLastEntryTime()
        {
            return lastEntryTime;
        }

        public int getNumberOfReadings()
        {
            return numberOfReadings;
        }

        public int getTotalNumberOfReadings()
        {
            // Counts the readings from start to stop inclusive. A start of 0, a stop of one hour
            // and an interval of 60 seconds give 3600 / 60 + 1 = 61. The integer division drops a
            // partial interval, a result of zero or less is raised to 1, and an interval of 0
            // throws DivideByZeroException.
            int totalReadings = (int)((getStopTime() - getStartTime()) / TimeSpan.FromSeconds(getInterval()).Ticks) + 1;
            return totalReadings > 0 ? totalReadings : 1;
        }

        public String getOperatorName()
        {
            return operatorName;
        }

        public long getStartTime()
        {
            return startTime;
        }

        public long getStopTime()
        {
            return stopTime;
        }

        public char getUnit()
        {
            return unit;
        }

        public bool getDisplayPermenantOn()
        {
            return displayPermenantOn;
        }

        public string GetDateTimeFormat()
        {
            return dateTimeFormat;
        }


        public void setAlarmHighDelay(int alarmHighDelay)
        {
            this.alarmHighDelay = alarmHighDelay;
        }

        public void setAlarmLowDelay(int alarmLowDelay)
        {
            this.alarmLowDelay = alarmLowDelay;
        }

        public void setAlarmAcknowledge(int alarmAcknowledge)
        {
            this.alarmAcknowledge = alarmAcknowledge;
        }

        public void setAlarmTempHigh(double alarmTempHigh)
        {
            this.alarmTempHigh = alarmTempHigh;
        }

        public void setAlarmTempLow(double alarmTempLow)
        {
            this.alarmTempLow = alarmTempLow;
        }

        public void setBatchName(String batchName)
        {
            this.batchName = batchName;
        }

        public void setCurrentTime(long currentTime)
        {
            // Stores only the gap between the given time and the PC clock. A device time 5 seconds
            // behind the PC gives an offset of minus 5 seconds in ticks.
            currentTimeOffset = currentTime - DateTime.Now.Ticks;
        }

        public void setInterval(int interval)
        {
            this.interval = interval;
        }

        public void setLastEntryTime(long lastEntryTime)
        {
            this.lastEntryTime = lastEntryTime;
        }

        public void setNumberOfReadingsRemaining(int numberOfReadingsRemaining)
        {
            this.numberOfReadingsRemaining = numberOfReadingsRemaining;
        }

        public void setOperatorName(String operatorName)
        {
            this.operatorName = operatorName;
        }

        public void setStartTime(long startTime)
        {
            this.startTime = startTime;
        }

        public void setStopTime(long stopTime)
        {
            this.stopTime = stopTime;
            // numberOfReadings uses the start time and interval as they are at this moment, so
            // both must be set first. Unlike getTotalNumberOfReadings, this value is not raised to
            // 1: a stop one interval before start gives 0.
            this.numberOfReadings = (int)((stopTime - startTime) / TimeSpan.FromSeconds(getInterval()).Ticks) + 1;
        }

        public void setUnit(char unit)
        {
            this.unit = unit;
        }

        public void setDisplayPermenantOn(Boolean bDisplay)
        {
            this.displayPermenantOn = bDisplay;
        }

        public void SetDateTimeFormat(string dateTimeFormat)
        {
            this.dateTimeFormat = dateTimeFormat;
        }


        public string toLongString()
        {
            // Builds multi-line text of the settings. Start and stop appear as raw ticks, and the
            // reading count comes from getTotalNumberOfReadings.
            return "Operator:" + operatorName
                    + "\r\nBatchName:" + batchName
                    + "\r\nCurrentTime:" + currentTime
                    + "\r\nStartTime:" + startTime
                    + "\r\nStopTime:" + getStopTime()
                    + "\r\nInterval:" + interval
                    + "\r\nNumber of Readings:" + getTotalNumberOfReadings()
                    + "\r\nTemperature Alarm Hi:" + alarmTempHigh
                    + "\r\nTemperature Alarm Low:" + alarmTempLow
                    + "\r\nUnit for Temperature:" + unit
                    + "\r\nDateTime Format:" + dateTimeFormat;
        }

        public String toString()
        {
            // This is a separate method from ToString, which is not overridden here, so string
            // conversion of the object does not use it.
            return "BatchName:" + batchName + ", StartTime:" + startTime;
        }

    }
}
