/*
 * Builds the MKT section of an HTML report from a template resource that is cut apart at marker
 * placeholders. Generate fills in the stage, report name and activation energy. It then swaps the
 * per-channel block for rows built by CreateMKTReportRows. That method writes one header and three
 * value rows (Celsius, Fahrenheit, Kelvin) for each MKTDataTable column, using the inherited
 * calculateMKT. An empty template is returned unchanged.
 */
using System;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    /// <summary>
    /// Like format 2, but the header uses {CHANNEL_NO} for the caption's second line and the unit
    /// label goes into {CHANNEL_UNIT}. Values use each channel's precision when alarm data is
    /// present.
    /// </summary>
    internal class MKTReport_HTML_Format_3 : MKTReport
    {
        private const string HTML_VALUES = "{MKT_REPORT}";
        private const string HTML_STAGE = "{STAGE}";

        internal override void Generate(Document document)
        {
            // Only the string overload produces this report.
            throw new NotSupportedException();
        }

        internal override string Generate()
        {
            string strTemplate = ReportUtility.Properties.Resources.HtmlReportTemplate_3;

            if (strTemplate != "")
            {
                // Only the text between the first and second {STAGE} markers is kept. A template
                // with fewer than two markers makes the index below throw.
                string[] splitString = strTemplate.Split(new string[] { HTML_STAGE }, StringSplitOptions.None);
                string strSource = splitString[1];
                splitString = strSource.Split(new string[] { HTML_VALUES }, StringSplitOptions.None);
                // The same cut is made again between the first two {MKT_REPORT} markers.
                string strMKTRule = splitString[1];

                // A "Default" note leaves the stage line blank and shows the report name bare. Any
                // other note gets a "Stage : " prefix, and the name is put in parentheses.
                if (Stage.Note == "Default")
                {
                    strMKTRule = strMKTRule.Replace("{STAGE_NAME}", "");
                    strMKTRule = strMKTRule.Replace("{REPORT_TYPE}", ReportName);
                }
                else
                {
                    strMKTRule = strMKTRule.Replace("{STAGE_NAME}", "Stage : " + Stage.Note);
                    strMKTRule = strMKTRule.Replace("{REPORT_TYPE}", "(" + ReportName + ")");
                }

                // ToString uses the current culture, so the decimal separator follows the machine
                // settings.
                strMKTRule = strMKTRule.Replace("{ACTIVATION_ENERGY}", ReportInputs.ActivityEnergy.ToString());
                splitString = strMKTRule.Split(new string[] { "{DEVICE_DATA_ROW}" }, StringSplitOptions.None);
                // The part between the first two {DEVICE_DATA_ROW} markers is the per-channel
                // template. It is replaced by the generated rows, and anything after a third
                // marker is dropped.
                string strChannelNumberHeaderTemplate = splitString[1];
                string strMKTHtmlSource = CreateMKTReportRows(strChannelNumberHeaderTemplate);
                strMKTRule = splitString[0] + strMKTHtmlSource + splitString[2];
                strTemplate = strMKTRule;
            }
            return strTemplate;
        }

        private string CreateMKTReportRows(string strChannelNumberHeaderTemplate)
        {
            // The text before {DATA_ROW} is the channel header and the text after it is a value
            // row. At least one {DATA_ROW} marker is needed.
            string[] splitString = strChannelNumberHeaderTemplate.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);
            string strChannelNumberTemplate = splitString[0];
            string strMKTValueTemplate = splitString[1];

            string strMKTHtmlMarkUp = "";

            string sCelsius = "", sFahrenheit = "", sKelvin = "";

            for (int index = 0; index < MKTDataTable.Columns.Count; index++)
            {
                // Each column caption must have at least two lines, device then unit, or the next
                // line throws.
                string strDeviceName = MKTDataTable.Columns[index].Caption.Split("\n".ToCharArray())[0];
                string strUnit = MKTDataTable.Columns[index].Caption.Split("\n".ToCharArray())[1];
                
                double dMKTValue = calculateMKT(index);
                // Example: an MKT of 25.00 °C gives 25 * 1.8 + 32 = 77.00 °F and 25 + 273.15 =
                // 298.15 K.
                double Celsius = dMKTValue;
                double Fahrenheit = dMKTValue * 1.8 + 32;
                double Kelvin = dMKTValue + 273.15;

                sCelsius = String.Format("{0:F}", Celsius);
                sFahrenheit = String.Format("{0:F}", Fahrenheit);
                sKelvin = String.Format("{0:F}", Kelvin);

                // The condition Count > 3 ensures row index 3 exists before it is read. The row 3
                // value must parse as an integer.
                if (AlarmDataTable.Rows.Count > 3)
                {
                    // Replaces the fixed two-decimal text from above with the channel's own
                    // decimal count.
                    sCelsius = String.Format(ReportConstants.GetPrecision(Int32.Parse(AlarmDataTable.Rows[3][index].ToString())), Celsius);
                    sFahrenheit = String.Format(ReportConstants.GetPrecision(Int32.Parse(AlarmDataTable.Rows[3][index].ToString())), Fahrenheit);
                    sKelvin = String.Format(ReportConstants.GetPrecision(Int32.Parse(AlarmDataTable.Rows[3][index].ToString())), Kelvin);
                }

                // The header is taken fresh from the split for each channel, so its placeholders
                // are present again.
                strChannelNumberTemplate = splitString[0];                
                strChannelNumberTemplate = strChannelNumberTemplate.Replace("{DEVICE_NAME}", strDeviceName);
                strChannelNumberTemplate = strChannelNumberTemplate.Replace("{CHANNEL_NO}", strUnit);
                strMKTHtmlMarkUp += strChannelNumberTemplate;


                // The same value-row template is emitted three times per channel, once for each
                // unit.
                strMKTValueTemplate = splitString[1];
                strMKTValueTemplate = strMKTValueTemplate.Replace("{MKT_VALUE}", sCelsius);
                strMKTValueTemplate = strMKTValueTemplate.Replace("{CHANNEL_UNIT}", "Deg C");
                strMKTHtmlMarkUp += strMKTValueTemplate;

                strMKTValueTemplate = splitString[1];
                strMKTValueTemplate = strMKTValueTemplate.Replace("{MKT_VALUE}", sFahrenheit);
                strMKTValueTemplate = strMKTValueTemplate.Replace("{CHANNEL_UNIT}", "Deg F");
                strMKTHtmlMarkUp += strMKTValueTemplate;

                strMKTValueTemplate = splitString[1];
                strMKTValueTemplate = strMKTValueTemplate.Replace("{MKT_VALUE}", sKelvin);
                strMKTValueTemplate = strMKTValueTemplate.Replace("{CHANNEL_UNIT}", "Deg K");
                strMKTHtmlMarkUp += strMKTValueTemplate;
            }
            return strMKTHtmlMarkUp;
        }
    }
}
