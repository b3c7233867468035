/*
 * Builds one row per curve, with its label text beside a drop-down preset from the curve's current
 * axis, and on OK writes each choice back onto the LineItem objects the caller passed in. The
 * array is kept by reference, so getLineItems returns the caller's own items. Those curves change
 * only when OK is pressed; Cancel, Escape or closing the window leaves them and the canceled flag
 * untouched.
 */
namespace GraphicsUtility.UI
{
    #region Namespaces...
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using ZedGraph;
    #endregion

    /// <summary>
    /// Lets the user put each curve of a line chart on the Y or the Y2 axis.
    /// </summary>
    public class TransferAxis : Form
    {
        private LineItem[] lineItems;
        private ComboBox[] axisBoxes;
        private TableLayoutPanel tableLayoutPanel;
        private Button btnOK;
        private Button btnCancel;
        private bool actionCanceled = true;

        public TransferAxis(LineItem[] lineItems)
        {
            // Kept so btnOK_Click can pair each item with the box at the same index.
            this.lineItems = lineItems;
            InitializeComponent();
            axisBoxes = new ComboBox[lineItems.Length];
            for (int index = 0; index < lineItems.Length; index++)
            {
                System.Windows.Forms.Label label = new System.Windows.Forms.Label();
                label.Text = lineItems[index].Label.Text;
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
                ComboBox axis = new ComboBox();
                axis.DropDownStyle = ComboBoxStyle.DropDownList;
                axis.Items.AddRange(new object[] { "Y Axis", "Y2 Axis" });
                // Index 1 is "Y2 Axis" in the list just added, so a curve already on Y2 opens with
                // that entry selected.
                axis.SelectedIndex = lineItems[index].IsY2Axis ? 1 : 0;
                axisBoxes[index] = axis;
                // The label goes in column 0 and the box in column 1 of row index; AutoScroll lets
                // a long list of curves scroll inside the fixed-size panel.
                tableLayoutPanel.Controls.Add(label, 0, index);
                tableLayoutPanel.Controls.Add(axis, 1, index);
            }
        }

        public LineItem[] getLineItems()
        {
            return lineItems;
        }

        public bool isActionCanceled()
        {
            return actionCanceled;
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel = new TableLayoutPanel();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoScroll = true;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.Location = new Point(12, 12);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Size = new Size(300, 184);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(156, 206);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(237, 206);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            // 
            // TransferAxis
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(324, 242);
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransferAxis";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Transfer Axis";
            this.ResumeLayout(false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int index = 0; index < lineItems.Length; index++)
            {
                // Sets the axis directly on the caller's objects, so no copy needs to be handed
                // back.
                lineItems[index].IsY2Axis = axisBoxes[index].SelectedIndex == 1;
            }
            actionCanceled = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
