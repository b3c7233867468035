/*
 * Shows one row per entry of the stored report order, each with a label and a number box, and
 * saves the order the user picks. Load reads Constants.GetReportTypesInSequence and seeds each box
 * with its row position. Submit rejects duplicate numbers, rebuilds the comma-separated list of
 * type codes in the chosen order, and stores it with Constants.UpdateAppSettings. Both DATA_GRAPH
 * entries share one type, so the second is keyed by its code plus 50 while the form is open, and
 * that offset is removed before saving.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.dalrodor.reportutil;

namespace LMView
{
    public partial class CustomizeReportSequence : Form
    {
        /// <summary>
        /// Boxes keyed by report type code; keys must be unique, which is why the second DATA_GRAPH
        /// gets the +50 key.
        /// </summary>
        private Dictionary<int, NumericUpDown> dicNumericUpDowns = new Dictionary<int, NumericUpDown>();
        /// <summary>
        /// The same boxes in row order, which Validate compares pair by pair.
        /// </summary>
        private List<NumericUpDown> lstNumericUpDowns = new List<NumericUpDown>();
        /// <summary>
        /// Maps each chosen sequence number to its type code; it is filled only on a submit that
        /// passes validation.
        /// </summary>
        private Dictionary<decimal, int> dicUpdatedSequence = new Dictionary<decimal, int>();
        

        public CustomizeReportSequence()
        {
            InitializeComponent();
        }

        private void CustomizeReportSequence_Load(object sender, EventArgs e)
        {
            tableCustomizeReport.RowCount = Constants.reportTypes.Length;
            int i = 0;
            int j = 0;
            int graph = 0;
            foreach (ReportConstants.ReportType type in Constants.GetReportTypesInSequence())
            {
                string reportType = ReportConstants.getReportTitle(type);
                if (type == ReportConstants.ReportType.CUSTOM_REPORT)
                    reportType = "Tag Data";
                if (type == ReportConstants.ReportType.AVERAGE_SUMMARY_REPORT)
                    reportType = "Min Max Avg Report";
                // graph counts DATA_GRAPH entries. The post-increment test is true only for the
                // second one, after which graph is 2, and the key choice below relies on that.
                if (type == ReportConstants.ReportType.DATA_GRAPH && graph++ == 1)
                    reportType = "Tag Data Graph";

                #region Report type label

                Label lblReportType = new Label();
                lblReportType.AutoSize = true;
                lblReportType.Name = "Report Type";
                lblReportType.Padding = new Padding(10, 10, 0, 0);
                lblReportType.Size = new System.Drawing.Size(50, 20);
                lblReportType.Text = reportType;
                tableCustomizeReport.Controls.Add(lblReportType, j++, i);
                #endregion

                #region Sequence no

                NumericUpDown txtSequenceBox = new NumericUpDown();
                txtSequenceBox.Name = "Sequence No";
                txtSequenceBox.Size = new System.Drawing.Size(50, 20);
                txtSequenceBox.TabIndex = i;
                txtSequenceBox.Minimum = 1;
                txtSequenceBox.Maximum = Constants.reportTypes.Length;
                // Seeded with the row position, so submitting an unchanged form saves the current
                // order.
                txtSequenceBox.Value = i + 1;
                tableCustomizeReport.Controls.Add(txtSequenceBox, j, i);
                if (type == ReportConstants.ReportType.DATA_GRAPH && graph == 2)
                    dicNumericUpDowns.Add(type.GetHashCode() + 50, txtSequenceBox);
                else
                    dicNumericUpDowns.Add(type.GetHashCode(), txtSequenceBox);
                lstNumericUpDowns.Add(txtSequenceBox);
                #endregion

                j = 0;
                i++;
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            if (!Validate())
                return;
            foreach (int code in dicNumericUpDowns.Keys)
            {
                dicUpdatedSequence.Add(dicNumericUpDowns[code].Value, code);
            }
            string strUpdatedSequence = "";
            // Validate guarantees distinct numbers. With one box per reportTypes entry, each
            // limited to 1..reportTypes.Length, the numbers are exactly 1 to n, so every lookup of
            // i + 1 finds a code. For example, setting DATA_REPORT to 1 and AVERAGE_SUMMARY_REPORT
            // to 2 puts DATA_REPORT's code first in the saved text.
            for (int i = 0; i < dicUpdatedSequence.Count; i++)
            {
                int code = dicUpdatedSequence[i + 1];
                // Removes the offset given to the second DATA_GRAPH at load, so both graph entries
                // are saved under the same code.
                if (code >= 50)
                    code -= 50;
                strUpdatedSequence += code.ToString() + ",";
            }
            if(strUpdatedSequence.Length > 1)
                strUpdatedSequence = strUpdatedSequence.Substring(0, strUpdatedSequence.Length - 1);

            Constants.UpdateAppSettings(Constants.REPORTS_SEQUENCE_KEY, strUpdatedSequence);
            Close();
            return;
        }

        /// <summary>
        /// This is the class's own check and hides Form.Validate. It compares every pair of boxes
        /// and stops with a message at the first repeated number.
        /// </summary>
        private bool Validate()
        {
            for (int i = 0; i < dicNumericUpDowns.Count; i++)
            {
                decimal sequenceNo = lstNumericUpDowns[i].Value;
                for (int j = i + 1; j < dicNumericUpDowns.Count; j++)
                {
                    decimal otherSequnceNo = lstNumericUpDowns[j].Value;
                    if (sequenceNo == otherSequnceNo)
                    {
                        MessageBox.Show("Same sequence number not allow.", "Customize Report Sequence", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
            }
            return true;
        }

    }
}
