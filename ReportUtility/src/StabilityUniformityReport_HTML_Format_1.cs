/*
 * HTML stability and uniformity report; neither Generate overload produces output, and the string
 * overload returns null.
 */
using iTextSharp.text;

namespace com.dalrodor.reportutil
{
    internal class StabilityUniformityReport_HTML_Format_1 : StabilityUniformityReport
    {
        internal override void Generate(Document document)
        {
        }

        internal override string Generate()
        {
            return null;
        }
    }
}
