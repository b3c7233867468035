/*
 * Builds the MKT part of an HTML report from a second resource template, cut at the same markers
 * as the first HTML format. The header and stage handling match that format. Here each MKT column
 * gets its own device header, followed by three value rows giving the same MKT result in degrees
 * Celsius, Fahrenheit and Kelvin. An empty template is returned unchanged.
 */
using System;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    internal class MKTReport_HTML_Format_2 : MKTReport
    {
        private const string HTML_VALUES = "{MKT_REPORT}";
        private const string HTML_STAGE = "{STAGE}";

        internal override void Generate(Document document)
        {
            throw new NotSupportedException();
        }

        internal override string Generate()
        {
            string strTemplate = ReportUtility.Properties.Resources.HtmlReportTemplate_2;

            // Each marker must be present, and {DEVICE_DATA_ROW} twice, or indexing the split
            // results throws.
            if (strTemplate != "")
            {
                string[] splitString = strTemplate.Split(new string[] { HTML_STAGE }, StringSplitOptions.None);
                string strSource = splitString[1];
                splitString = strSource.Split(new string[] { HTML_VALUES }, StringSplitOptions.None);
                string strMKTRule = splitString[1];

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

                strMKTRule = strMKTRule.Replace("{ACTIVATION_ENERGY}", ReportInputs.ActivityEnergy.ToString());
                splitString = strMKTRule.Split(new string[] { "{DEVICE_DATA_ROW}" }, StringSplitOptions.None);
                string strChannelNumberHeaderTemplate = splitString[1];
                string strMKTHtmlSource = CreateMKTReportRows(strChannelNumberHeaderTemplate);
                strMKTRule = splitString[0] + strMKTHtmlSource + splitString[2];
                strTemplate = strMKTRule;
            }
            return strTemplate;
        }

        private string CreateMKTReportRows(string strChannelNumberHeaderTemplate)
        {
            // The part before {DATA_ROW} is the per-device header template and the part after it
            // is the value row template; both are reused each time through the loop.
            string[] splitString = strChannelNumberHeaderTemplate.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);
            string strChannelNumberTemplate = splitString[0];
            string strMKTValueTemplate = splitString[1];

            string strMKTHtmlMarkUp = "";

            for (int index = 0; index < MKTDataTable.Columns.Count; index++)
            {
                // The column caption must hold at least two lines: the first becomes the device
                // name and the second the device id. A caption with no newline throws at index 1.
                string strDeviceName = MKTDataTable.Columns[index].Caption.Split("\n".ToCharArray())[0];
                string strDeviceid = MKTDataTable.Columns[index].Caption.Split("\n".ToCharArray())[1];
                
                double dMKTValue = calculateMKT(index);
                double Celsius = dMKTValue;
                // calculateMKT returns Celsius. For example, 25.00 becomes 25 × 1.8 + 32 = 77.00
                // °F and 25 + 273.15 = 298.15 K.
                double Fahrenheit = dMKTValue * 1.8 + 32;
                double Kelvin = dMKTValue + 273.15;

                // Each row starts again from the unfilled template, because the previous
                // replacements leave no placeholders to fill.
                strChannelNumberTemplate = splitString[0];
                strChannelNumberTemplate = strChannelNumberTemplate.Replace("{DEVICE_NAME}", strDeviceName);
                strChannelNumberTemplate = strChannelNumberTemplate.Replace("{DEVICE_ID}", strDeviceid);
                strMKTHtmlMarkUp += strChannelNumberTemplate;

                strMKTValueTemplate = splitString[1];
                strMKTValueTemplate = strMKTValueTemplate.Replace("{MKT_VALUE}", String.Format("{0:F}", Celsius));
                // In this format the {CHANNEL_NO} placeholder carries the unit label of each value
                // row.
                strMKTValueTemplate = strMKTValueTemplate.Replace("{CHANNEL_NO}", "Deg C");
                strMKTHtmlMarkUp += strMKTValueTemplate;

                strMKTValueTemplate = splitString[1];
                strMKTValueTemplate = strMKTValueTemplate.Replace("{MKT_VALUE}", String.Format("{0:F}", Fahrenheit));
                strMKTValueTemplate = strMKTValueTemplate.Replace("{CHANNEL_NO}", "Deg F");
                strMKTHtmlMarkUp += strMKTValueTemplate;

                strMKTValueTemplate = splitString[1];
                strMKTValueTemplate = strMKTValueTemplate.Replace("{MKT_VALUE}", String.Format("{0:F}", Kelvin));
                strMKTValueTemplate = strMKTValueTemplate.Replace("{CHANNEL_NO}", "Deg K");
                strMKTHtmlMarkUp += strMKTValueTemplate;
            }
            return strMKTHtmlMarkUp;
        }
    }
}
