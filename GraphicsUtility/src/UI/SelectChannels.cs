/*
 * Shows a dialog with one check box per data-table column from index 1 onward, all checked at
 * first, and keeps their states in a BitArray whose bit i matches box i. A caller may preset the
 * states through ChannelOnOff before showing it. OK copies the boxes into the array and clears the
 * cancel flag, while Cancel, Escape or closing the window leaves both as they were.
 */
namespace GraphicsUtility.UI
{
    #region Namespaces...
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    #endregion

    /// <summary>
    /// Lets the user switch the channels of a chart on and off: one check box for each column of
    /// the data table after the time column.
    /// </summary>
    public class SelectChannels : Form
    {
        private CheckedListBox checkedListChannels;
        private Button btnOK;
        private Button btnCancel;
        private BitArray channelOnOff;
        /// <summary>
        /// Turns false only in btnOK_Click, so every other way of closing the dialog counts as
        /// canceled.
        /// </summary>
        private bool actionCanceled = true;

        public SelectChannels(DataTable dataTable)
        {
            InitializeComponent();
            // Starting at 1 skips column 0; a table with three columns gives two boxes, at indexes
            // 0 and 1.
            for (int index = 1; index < dataTable.Columns.Count; index++)
            {
                checkedListChannels.Items.Add(dataTable.Columns[index].Caption, true);
            }
            // All bits start true, matching the boxes that were just added checked.
            channelOnOff = new BitArray(checkedListChannels.Items.Count, true);
        }

        /// <summary>
        /// One bit for each channel, true where the channel is shown.
        /// </summary>
        public BitArray ChannelOnOff
        {
            get { return channelOnOff; }
            set
            {
                // A null value is ignored, leaving both the array and the boxes unchanged.
                if (value == null) return;
                // The value is copied, so later changes to the caller's array don't reach this
                // form; boxes past the shorter of the two lengths keep their state.
                channelOnOff = new BitArray(value);
                for (int index = 0; index < checkedListChannels.Items.Count && index < value.Length; index++)
                {
                    checkedListChannels.SetItemChecked(index, value[index]);
                }
            }
        }

        public bool isActionCanceled()
        {
            return actionCanceled;
        }

        private void InitializeComponent()
        {
            this.checkedListChannels = new CheckedListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // checkedListChannels
            // 
            this.checkedListChannels.CheckOnClick = true;
            this.checkedListChannels.Location = new Point(12, 12);
            this.checkedListChannels.Name = "checkedListChannels";
            this.checkedListChannels.Size = new Size(260, 184);
            this.checkedListChannels.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(116, 206);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(197, 206);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            // 
            // SelectChannels
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 242);
            this.Controls.Add(this.checkedListChannels);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectChannels";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Channels";
            this.ResumeLayout(false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int index = 0; index < checkedListChannels.Items.Count; index++)
            {
                channelOnOff[index] = checkedListChannels.GetItemChecked(index);
            }
            actionCanceled = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
