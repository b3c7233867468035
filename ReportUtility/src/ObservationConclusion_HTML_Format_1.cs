/*
 * Builds the HTML observation and conclusion section from the HtmlReportTemplate_1 resource. The
 * text after the {OBSERVATION_CONCLUSION} marker gets its placeholders filled, or an empty string
 * is returned when both texts are empty.
 */
using System;
using System.Windows.Forms;

using iTextSharp.text;
using iTextSharp.text.pdf;

using System.Drawing.Imaging;

namespace com.dalrodor.reportutil
{
    class ObservationConclusion_HTML_Format_1 : ObservationConclusion
    {
        internal override void Generate(Document documnent)
        {
        }

        internal override string Generate()
        {
            string strOutput = ReportUtility.Properties.Resources.HtmlReportTemplate_1;
            if (strOutput != "")
            {
                if (Observation != "" || Conclusion != "")
                {
                    // The marker must occur; index 1 is the text after the first marker, up to any
                    // second one.
                    string[] strTemp = strOutput.Split(new string[] { "{OBSERVATION_CONCLUSION}" }, StringSplitOptions.None);
                    strOutput = generateConclusionPage(strTemp[1]);
                }
                else
                {
                    string[] strTemp = strOutput.Split(new string[] { "{OBSERVATION_CONCLUSION}" }, StringSplitOptions.None);
                    strOutput = "";
                }
            }

            return strOutput;

        }

        private string generateConclusionPage(string strFileContent)
        {
            string strOut = "";

            strOut = strFileContent;
            // A null value also reaches here, since null differs from an empty string, and Replace
            // with null removes the placeholder.
            strOut = strOut.Replace("{OBSERVATION}", Observation);
            strOut = strOut.Replace("{CONCLUSION}", Conclusion);

            strFileContent = strOut;


            return strFileContent;
        }


    }
}
