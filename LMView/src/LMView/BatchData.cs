/*
 * Holds one downloaded reading: the device number, its time, temperature and humidity, plus tag
 * text and a remark. SetTagType turns a single tag letter into a data type and marks whether the
 * reading is tagged. GetDataType returns whatever type was last set. Every value is stored only
 * through the property setters and SetTagType. Nothing here converts or checks the values.
 */
using System;
using LMView;

namespace LMView
{
    public class BatchData
    {
        /// <summary>
        /// Each type's value is the character code of its letter, and its Description attribute
        /// holds that same letter. For example, ALARM_SET is 65 for 'A' and NORMAL is 78 for 'N'.
        /// </summary>
        public enum enumDataType
        {
            [System.ComponentModel.Description("D")]
            DATE_TIME_SET = (int)'D',
            [System.ComponentModel.Description("T")]
            TIME_SET = (int)'T',
            [System.ComponentModel.Description("E")]
            SENSOR_ERROR = (int)'E',
            [System.ComponentModel.Description("A")]
            ALARM_SET = (int)'A',
            [System.ComponentModel.Description("R")]
            ALARM_RESET = (int)'R',
            [System.ComponentModel.Description("N")]
            NORMAL = (int)'N',
            [System.ComponentModel.Description("P")]
            PAUSE_DATA = (int)'P',
            [System.ComponentModel.Description("S")]
            RESUME_FROM_PAUSE = (int)'S'
            
        }

        int iDeviceNumber;
        DateTime dtDataTime;
        double dTempValue;
        double dHumValue;
        
        /// <summary>
        /// This field is written only by SetTagType. It stays at the enum's 0 value until then, and
        /// 0 matches no named type.
        /// </summary>
        enumDataType eDataType;
        string sTagValue;
        string sRemark;
        /// <summary>
        /// This flag is set beside the data type and is true for every type except NORMAL.
        /// </summary>
        bool bIsTagData;

        /// <summary>
        /// The constructor sets nothing, so every field keeps its default until the properties and
        /// SetTagType are used.
        /// </summary>
        public BatchData()
        {
        }

        /// <summary>
        /// device number which download this data
        /// </summary>
        public int DeviceNumber
        {
            set
            {
                this.iDeviceNumber = value;
            }
            get
            {
                return this.iDeviceNumber;
            }
        }

        /// <summary>
        /// date time value, this value is recieved from device number
        /// </summary>
        public DateTime DataTime
        {
            set
            {
                dtDataTime = value;
            }
            get
            {
                return dtDataTime;
            }
        }

        /// <summary>
        /// temperture value
        /// </summary>
        public double TempValue
        {
            set
            {
                this.dTempValue = value;
            }
            get
            {
                return this.dTempValue;
            }
        }

        /// <summary>
        /// humidity
        /// </summary>
        public double HumValue
        {
            set
            {
                this.dHumValue = value;
            }
            get
            {
                return this.dHumValue;
            }
        }

        /// <summary>
        /// tagvalue
        /// </summary>
        public string TagValue
        {
            set
            {
                this.sTagValue = value;
            }
            get
            {
                return this.sTagValue;
            }
        }

        /// <summary>
        /// from string get the BatchData tag type
        /// </summary>
        /// <param name="tagChar"></param>
        public void SetTagType(char tagChar)
        {
            // Letters are matched case-sensitively. 'N', and any letter without a case here,
            // including lower case letters, give NORMAL and mark the reading as not tagged.
            // Calling this again overwrites the earlier type and flag.
            switch (tagChar)
            {
                case 'D':
                    eDataType = enumDataType.DATE_TIME_SET;
                    this.bIsTagData = true;
                    break;
                case 'T':
                    eDataType = enumDataType.TIME_SET;
                    this.bIsTagData = true;
                    break;
                case 'E':
                    eDataType = enumDataType.SENSOR_ERROR;
                    this.bIsTagData = true;
                    break;
                case 'A':
                    eDataType = enumDataType.ALARM_SET;
                    this.bIsTagData = true;
                    break;
                case 'R':
                    eDataType = enumDataType.ALARM_RESET;
                    this.bIsTagData = true;
                    break;
                case 'P':
                    eDataType = enumDataType.PAUSE_DATA;
                    this.bIsTagData = true;
                    break;
                case 'S':
                    eDataType = enumDataType.RESUME_FROM_PAUSE;
                    this.bIsTagData = true;
                    break;
                default:
                    eDataType = enumDataType.NORMAL;
                    this.bIsTagData = false;
                    break;
            }
        }

        /// <summary>
        /// get data type, this value is set by tag values
        /// this is not read from hardware
        /// </summary>
        /// <returns></returns>
        public enumDataType GetDataType()
        {
            // Returns the type from the last SetTagType call. Before any such call it is 0, which
            // is not a named member.
            return eDataType;
        }

         /// <summary>
        /// remarks for tag
        /// </summary>
        public string Remark
        {
            set
            {
                this.sRemark = value;
            }
            get
            {
                return this.sRemark;
            }
        }

    }
}
