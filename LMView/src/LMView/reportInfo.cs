/*
 * Carries the inputs for one report as plain auto-properties with no checks or defaults of their
 * own. Strings and lists start null, DateTime values start at DateTime.MinValue and
 * ActivationEnergy at 0, so code reading them must handle unset values.
 */
using System;
using System.Collections.Generic;

namespace LMView
{
    public class ReportInfo
    {

        public string ReportPath
        {
            get;
            set;
        }


        public string ReportTittle
        {
            get;
            set;
        }

        public LMDevice LMDevice
        {
            get;
            set;
        }

        public List<BatchData> BatchData
        {
            get;
            set;
        }

        public List<BatchData> TaggedData
        {
            get;
            set;
        }

        public DateTime ReportGenerationTime
        {
            get;
            set;
        }

        public string DateTimeFormat
        {
            get;
            set;
        }

        public List<KeyValuePair<string, string>> BatchInfo
        {
            get;
            set;
        }

        public double ActivationEnergy
        {
            get;
            set;
        }

        public DateTime StartTime
        {
            get;
            set;
        }

        public DateTime EndTime
        {
            get;
            set;
        }
    }
}
