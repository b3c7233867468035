/*
 * Holds one tagged reading: device number, time, temperature and humidity strings, a remark and a
 * tag type. SetTagType turns a single letter into enumTagType, and TagName reports the description
 * of that type.
 */
using System;
using System.ComponentModel;
using com.dalrodor.util;

namespace LMView
{
    public class TaggedData
    {
        private Int32 iDeviceNumber;
        private DateTime dtTagTime;
        private String dTagTempValue;
        private String dTagHumValue;

        public int DeviceNumber { get => iDeviceNumber; set => iDeviceNumber = value; }
        public DateTime TagTime { get => dtTagTime; set => dtTagTime = value; }
        public String TagTempValue { get => dTagTempValue; set => dTagTempValue = value; }
        public String TagHumValue { get => dTagHumValue; set => dTagHumValue = value; }
        /// <summary>
        /// Each member's value is the char code of its letter, and its Description is the same
        /// letter.
        /// </summary>
        public enum enumTagType
        {
            [Description("D")]
            DATE_TIME_SET = 'D',
            [Description("T")]
            TIME_SET = 'T',
            [Description("E")]
            SENSOR_ERROR = 'E',
            [Description("A")]
            ALARM_SET = 'A',
            [Description("R")]
            ALARM_RESET = 'R',
            [Description("N")]
            NORMAL = 'N'
        };
        
        private String sTagName;
        /// <summary>
        /// The getter returns the current tag type's description, and whatever the setter stores in
        /// sTagName is never read back here.
        /// </summary>
        public String TagName
        {
            get => this.eTagType.GetEnumDescription();
            set => sTagName = value;
        }
        
        /// <summary>
        /// Defaults to 0, which matches no member until SetTagType is called.
        /// </summary>
        private enumTagType eTagType;
        /// <summary>
        /// 'D', 'T', 'E', 'A' and 'R' map to their own types; any other char, lowercase letters
        /// included, becomes NORMAL.
        /// </summary>
        public void SetTagType(char tagChar)
        {
            switch (tagChar)
            {
                case 'D':
                    eTagType = enumTagType.DATE_TIME_SET;
                    break;
                case 'T':
                    eTagType = enumTagType.TIME_SET;
                    break;
                case 'E':
                    eTagType = enumTagType.SENSOR_ERROR;
                    break;
                case 'A':
                    eTagType = enumTagType.ALARM_SET;
                    break;
                case 'R':
                    eTagType = enumTagType.ALARM_RESET;
                    break;
                default:
                    eTagType = enumTagType.NORMAL;
                    break;
            }
        }
        public enumTagType GetTagType()
        {
            return eTagType;
        }

        private String sRemark;
        public String Remark { get => sRemark; set => sRemark = value; }
    }
}
