using System;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
    /** 
    * Description : This class is concrete class for MKT Report.
    */
    public abstract class MKTReport : ReportTypes
    {
        /// <summary>
        /// Each format implements only one overload; the other throws NotSupportedException.
        /// </summary>
        internal abstract override void Generate(Document document);
        internal abstract override string Generate();

        /**
        * Creates an instance type of specific subclass of 
        * MKTReport object.
        * 
        * This returns the instance of a class suitable
        * to generate the MKT Report in User's choosen format.
        * 
        * @param      reportFormat      format type user has choosen to generate the 
        *                               report.
        *
        * @return     suitable instance of subclass of MKTReport
        */
        internal static MKTReport GetInstance(ReportConstants.ReportFormat reportFormat)
        {
            // Returns null for any format or template combination not listed here, so callers must
            // check for null.
            if (reportFormat == ReportConstants.ReportFormat.PDF)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                    return new MKTReport_PDF_Format_1();
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2)
                    return new MKTReport_PDF_Format_2();
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3 || ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4)
                    return new MKTReport_PDF_Format_3();
            }

            if (reportFormat == ReportConstants.ReportFormat.HTML)
            {
                if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_1)
                    return new MKTReport_HTML_Format_1();
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_2)
                    return new MKTReport_HTML_Format_2();
                else if (ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_3 || ReportConstants.REPORT_TEMPLATES == ReportConstants.ReportTemplates.FORMAT_4)
                    return new MKTReport_HTML_Format_3();
            }

            return null;
        }

        /**
        * Getter method for top, bottom, left, right margins of report page.
        * 
        * @param      NA
        *
        * @return     left, right, top, bottom margins
        */
        public float[] Margins
        {
            get { return fPageMargins; }
            set { fPageMargins = value; }
        }

        public override string ReportName
        {
            get { return strReportName; }
            set { strReportName = value; }
        }

        public override ReportConstants.ReportType ReportType
        {
            get { return ReportConstants.ReportType.MKT_REPORT; }
        }

        /// <summary>
        /// Fractions of the page size in the order left, right, top, bottom.
        /// </summary>
        private float[] fPageMargins = new float[] { 0.08f, 0.03f, 0.02f, 0.02f };
        private string strReportName = "MKT Calculations";

        /**
        * calculate MKT value.
        * 
        * This method returns calculated MKT value.
        * 
        * @param      iColumn      column index of MKT table.
        *
        * @return     calculated MKT value.
        */
        internal double calculateMKT(int iColumn)
        {
            //((∆H/R)/(-In(SUM(EXP(-DH/RT))/n)) - 273.15
            //DH - represents the Reciprocal of Arrhenius Activation Energy which will be specified by the user
            //R - Universal Gas Constant = 0.0083144
            //T - Average of Arrhenius Absolute Temps calculated during the report calculation

            //Summation of EXP(-DH/RT)/n 
            //-DH - Activation energy
            //R - Universal Gas Constant
            //T - Average of Arrhenius Absolute Temps
            //n - Number of Readings
            //DH - Activation energy

            double dDH = ReportInputs.ActivityEnergy;
            // R in kJ/(mol·K), so ActivityEnergy must be given in kJ/mol.
            double dR = 0.0083144;
            int iCount = MKTDataTable.Rows.Count;
            int iPastCount = 0;
            double dDHRR = (-dDH) / dR;
            double dPreEXP = 0.0f;
            for (int index = 0; index < iCount; index++)
            {
                double dArrheniusAbsTemp = Convert.ToDouble(MKTDataTable.Rows[index][iColumn]) + 273.15;
                double dMultRR = dArrheniusAbsTemp * dR;
                double dnDH = -dDH;
                double dDivisionRR = dnDH / dMultRR;
                double dEXPRR = Math.Exp(dDivisionRR);
                dPreEXP += dEXPRR;
                iPastCount++;
            }

            double dSumEXPRR = dPreEXP / iPastCount;
            double dLogRR = Math.Log(dSumEXPRR);
            // Dividing the negative ΔH/R by the negative log gives the positive absolute
            // temperature.
            double dRR = dDHRR / dLogRR;
            dRR = dRR - 273.15;

            // Rounds to 2 decimals through text using the current culture; parsing uses the same
            // culture, so the round trip matches.
            dRR = Double.Parse(String.Format("{0:F}",dRR));

            return dRR;
        }
    }
}
