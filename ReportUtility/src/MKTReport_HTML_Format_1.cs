/*
 * Builds the MKT part of an HTML report from a resource template by cutting it at marker strings.
 * Generate keeps the text after the first {STAGE} marker and then after the next {MKT_REPORT}
 * marker. It fills in the stage, report name and activation energy, then splits at
 * {DEVICE_DATA_ROW}. The middle part is replaced by rows that CreateMKTReportRows builds with one
 * calculateMKT result per MKT column. An empty template is returned unchanged.
 */
using System;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    internal class MKTReport_HTML_Format_1 : MKTReport
    {
        private const string HTML_VALUES = "{MKT_REPORT}";
        private const string HTML_STAGE = "{STAGE}";

        internal override void Generate(Document document)
        {
            throw new NotSupportedException();
        }

        internal override string Generate()
        {
            string strTemplate = ReportUtility.Properties.Resources.HtmlReportTemplate_1;

            // The template must contain each marker, and {DEVICE_DATA_ROW} twice; if one is
            // missing, indexing the split result throws.
            if (strTemplate != "")
            {
                string[] splitString = strTemplate.Split(new string[] { HTML_STAGE }, StringSplitOptions.None);
                string strSource = splitString[1];
                splitString = strSource.Split(new string[] { HTML_VALUES }, StringSplitOptions.None);
                string strMKTRule = splitString[1];

                // The "Default" stage shows no stage name and the report name without parentheses.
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
                // The text between the two {DEVICE_DATA_ROW} markers serves only as the row
                // template and is replaced by the generated rows.
                strMKTRule = splitString[0] + strMKTHtmlSource + splitString[2];
                strTemplate = strMKTRule;
            }

            return strTemplate;
        }

        /// <summary>
        /// Splits at {DATA_ROW}. The part before it is a header, filled once with fixed labels; the
        /// part after it is copied once per MKT column, with channel name, MKT value to two
        /// decimals and unit.
        /// </summary>
        private string CreateMKTReportRows(string strChannelNumberHeaderTemplate)
        {
            string[] splitString = strChannelNumberHeaderTemplate.Split(new string[] { "{DATA_ROW}" }, StringSplitOptions.None);
            string strChannelNumberTemplate = splitString[0];
            string strMKTValueTemplate = splitString[1];

            string strMKTHtmlMarkUp = "";
            strChannelNumberTemplate = strChannelNumberTemplate.Replace("{DEVICE_NAME}", "Channel No");
            strChannelNumberTemplate = strChannelNumberTemplate.Replace("{DEVICE_ID}", "Unit");

            strMKTHtmlMarkUp += strChannelNumberTemplate;

            for (int index = 0; index < MKTDataTable.Columns.Count; index++)
            {
                // Column index i of MKTDataTable is taken to be the same channel as column i of
                // ChannelDataTable.
                double dMKTValue = calculateMKT(index);
                strMKTValueTemplate = splitString[1];
                strMKTValueTemplate = strMKTValueTemplate.Replace("{CHANNEL_NO}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELNAME_INDEX][index].ToString());
                strMKTValueTemplate = strMKTValueTemplate.Replace("{MKT_VALUE}", String.Format("{0:F}", dMKTValue));
                strMKTValueTemplate = strMKTValueTemplate.Replace("{UNIT}", ChannelDataTable.Rows[ReportConstants.CHANNELDATATABLE_CHANNELUNIT_INDEX][index].ToString());
                strMKTHtmlMarkUp += strMKTValueTemplate;
            }
            return strMKTHtmlMarkUp;
        }
    }
}
