/*
 * Shows a logger's batch settings in a modal dialog and sends the edited values back. The
 * constructor builds the controls first, then fills them from one clsSetUpBatchOnLM instance,
 * clamping each value into its control's range so the Value setters accept it. OK writes every
 * control back into that same instance, converting units and formats on the way, and then calls
 * configureBatch. The instance is the only state that loading and saving share. The dialog result
 * is OK when configureBatch returns and Cancel when it throws or the user cancels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LMView
{
    /// <summary>
    /// Batch set-up dialog. It shows the logger's current batch configuration (read through
    /// clsSetUpBatchOnLM), lets the user edit it, and on OK hands the edited values back to
    /// clsSetUpBatchOnLM, whose configureBatch sends them to the logger. The result is OK only
    /// when the logger took the configuration.
    /// </summary>
    public class ConfigurationBatchOnLM : Form
    {
        /// <summary>
        /// The constructor compares the device's format string with DATE_FORMAT_US exactly; any
        /// other string, this one included, selects the first combo entry.
        /// </summary>
        private const string DATE_FORMAT_EUROPEAN = "dd-MM-yyyy HH:mm:ss";
        private const string DATE_FORMAT_US = "MM-dd-yyyy HH:mm:ss";

        private LittleMasterMain littleMasterMain;
        private LittleMasterDevice littleMasterDevice;
        private clsSetUpBatchOnLM setUpBatch;

        private TextBox txtBatchName;
        private TextBox txtOperatorName;
        private DateTimePicker dtpStartTime;
        private DateTimePicker dtpStopTime;
        private NumericUpDown nudInterval;
        private NumericUpDown nudAlarmHigh;
        private NumericUpDown nudAlarmLow;
        private NumericUpDown nudAlarmHighDelay;
        private NumericUpDown nudAlarmLowDelay;
        private NumericUpDown nudAlarmAcknowledge;
        private ComboBox cmbUnit;
        private CheckBox chkDisplayPermenantOn;
        private ComboBox cmbDateFormat;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Top of the next row. addRow adds 28 to it for each row, and the button positions and the
        /// client height are taken from its final value, so every row must be added before the
        /// buttons.
        /// </summary>
        private int rowY = 12;

        /// <summary>
        /// InitializeComponent has to run before the fields are loaded, because the clamping below
        /// reads each control's Minimum and Maximum.
        /// </summary>
        public ConfigurationBatchOnLM(LittleMasterMain littleMasterMain, LittleMasterDevice littleMasterDevice)
        {
            this.littleMasterMain = littleMasterMain;
            this.littleMasterDevice = littleMasterDevice;
            InitializeComponent();

            // clsSetUpBatchOnLM reads the configuration the device holds now; the controls start
            // from those values.
            setUpBatch = new clsSetUpBatchOnLM(littleMasterMain);
            // A null name becomes empty, and trailing spaces and NUL characters are stripped, so
            // the 10-character MaxLength box shows only the text itself.
            txtBatchName.Text = (setUpBatch.batchNameField ?? "").TrimEnd(' ', '\0');
            txtOperatorName.Text = (setUpBatch.operatorNameField ?? "").TrimEnd(' ', '\0');
            dtpStartTime.Value = inPickerRange(setUpBatch.startDateField);
            dtpStopTime.Value = inPickerRange(setUpBatch.stopDateField);
            // The stored interval is in milliseconds and the box is in seconds: 60000 shows as 60,
            // and 0 is raised to the minimum of 1.
            nudInterval.Value = Math.Max(nudInterval.Minimum, Math.Min(nudInterval.Maximum, setUpBatch.intervalField / 1000));
            nudAlarmHigh.Value = inRange(nudAlarmHigh, setUpBatch.alarmTempHighField);
            nudAlarmLow.Value = inRange(nudAlarmLow, setUpBatch.alarmTempLowField);
            // Only the upper bound is applied to the three delay fields; for example, 2000 shows
            // as 1439.
            nudAlarmHighDelay.Value = Math.Min(nudAlarmHighDelay.Maximum, setUpBatch.alarmHighDelayField);
            nudAlarmLowDelay.Value = Math.Min(nudAlarmLowDelay.Maximum, setUpBatch.alarmLowDelayField);
            nudAlarmAcknowledge.Value = Math.Min(nudAlarmAcknowledge.Maximum, setUpBatch.alarmAckField);
            // 'F' selects the second entry (°F), and every other character selects °C.
            cmbUnit.SelectedIndex = setUpBatch.tempUnit == 'F' ? 1 : 0;
            chkDisplayPermenantOn.Checked = setUpBatch.bDisplayPermenantOn;
            // The format string is matched exactly, so a format the device holds in any other form
            // falls back to dd-MM-yyyy and is saved that way on OK.
            cmbDateFormat.SelectedIndex = setUpBatch.DateTimeFormat == DATE_FORMAT_US ? 1 : 0;
        }

        /// <summary>
        /// A device without a batch can hold a time the picker can't show; then the PC time is
        /// offered instead.
        /// </summary>
        private static DateTime inPickerRange(DateTime value)
        {
            // An unset value such as DateTime.MinValue lies outside the picker's range, and
            // assigning it to Value would throw.
            if (value < DateTimePicker.MinimumDateTime || value > DateTimePicker.MaximumDateTime)
                return DateTime.Now;
            return value;
        }

        /// <summary>
        /// Parses an alarm string with the current culture, turns unparsable text into 0, then
        /// clamps the result to the box. For example, "400" becomes 327.67 and "abc" becomes 0.
        /// </summary>
        private static decimal inRange(NumericUpDown nud, string value)
        {
            decimal d;
            if (!decimal.TryParse(value, out d))
                d = 0;
            return Math.Max(nud.Minimum, Math.Min(nud.Maximum, d));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Equal times are rejected as well. The dialog stays open so the user can correct
            // them.
            if (dtpStopTime.Value <= dtpStartTime.Value)
            {
                MyMessageBox.ShowBox("Stop time must be later than start time.", "Batch Configuration", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                return;
            }

            setUpBatch.batchNameField = txtBatchName.Text;
            setUpBatch.operatorNameField = txtOperatorName.Text;
            setUpBatch.startDateField = dtpStartTime.Value;
            setUpBatch.stopDateField = dtpStopTime.Value;
            // The logger's clock is set to the PC's when the batch is configured.
            setUpBatch.currentDateField = DateTime.Now;
            // Seconds go back to milliseconds; for example, 60 becomes 60000.
            setUpBatch.intervalField = (long)nudInterval.Value * 1000L;
            // The alarms are stored back as strings, which is the form the constructor read them
            // in.
            setUpBatch.alarmTempHighField = nudAlarmHigh.Value.ToString();
            setUpBatch.alarmTempLowField = nudAlarmLow.Value.ToString();
            setUpBatch.alarmHighDelayField = (int)nudAlarmHighDelay.Value;
            setUpBatch.alarmLowDelayField = (int)nudAlarmLowDelay.Value;
            setUpBatch.alarmAckField = (int)nudAlarmAcknowledge.Value;
            setUpBatch.tempUnit = cmbUnit.SelectedIndex == 1 ? 'F' : 'C';
            setUpBatch.bDisplayPermenantOn = chkDisplayPermenantOn.Checked;
            setUpBatch.DateTimeFormat = cmbDateFormat.SelectedIndex == 1 ? DATE_FORMAT_US : DATE_FORMAT_EUROPEAN;

            try
            {
                // DialogResult is set to OK only when this call returns without throwing.
                setUpBatch.configureBatch();
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // configureBatch has told the user and switched to offline mode.
                Logger.Log("ConfigurationBatchOnLM : " + ex.Message);
                this.DialogResult = DialogResult.Cancel;
            }
            // Close runs on both paths, so the caller reads DialogResult to learn whether the
            // logger took the settings.
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Adds one row: the caption on the left and the control on the right.
        /// </summary>
        private void addRow(string caption, Control control)
        {
            // Labels sit at x=12 and are 150 wide. The control starts at x=170, and the label is
            // moved down 3 pixels so its text lines up with the control.
            Label label = new Label();
            label.AutoSize = false;
            label.Location = new Point(12, rowY + 3);
            label.Size = new Size(150, 20);
            label.Text = caption;
            control.Location = new Point(170, rowY);
            // A CheckBox keeps the width AutoSize gives it, while every other control is stretched
            // to 180.
            if (!(control is CheckBox))
                control.Size = new Size(180, 20);
            this.Controls.Add(label);
            this.Controls.Add(control);
            rowY += 28;
        }

        /// <summary>
        /// Boxes with decimal places step by 0.1, so the alarm boxes move in tenths. The others
        /// keep NumericUpDown's default step of 1.
        /// </summary>
        private static NumericUpDown newNumber(decimal min, decimal max, int decimalPlaces)
        {
            NumericUpDown nud = new NumericUpDown();
            nud.Minimum = min;
            nud.Maximum = max;
            nud.DecimalPlaces = decimalPlaces;
            if (decimalPlaces > 0)
                nud.Increment = 0.1M;
            return nud;
        }

        private static DateTimePicker newDateTime()
        {
            DateTimePicker dtp = new DateTimePicker();
            dtp.Format = DateTimePickerFormat.Custom;
            // The picker always shows day-month-name order, whichever date format is chosen in
            // cmbDateFormat.
            dtp.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            return dtp;
        }

        /// <summary>
        /// Creates the controls with their ranges and adds them row by row through addRow. The OK
        /// and Cancel buttons go 8 pixels below the last row, and the client height is rowY + 45,
        /// so the form grows with the row count. Enter clicks OK and Esc clicks Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            txtBatchName = new TextBox();
            txtBatchName.MaxLength = 10;
            txtOperatorName = new TextBox();
            txtOperatorName.MaxLength = 10;
            dtpStartTime = newDateTime();
            dtpStopTime = newDateTime();
            // The logger keeps the interval in seconds as a 16-bit number, and the alarms in
            // hundredths as 16-bit numbers.
            nudInterval = newNumber(1, 32767, 0);
            nudAlarmHigh = newNumber(-327.68M, 327.67M, 2);
            nudAlarmLow = newNumber(-327.68M, 327.67M, 2);
            // Delays and acknowledge go to the logger as hours (0-23) and minutes.
            nudAlarmHighDelay = newNumber(0, 1439, 0);
            nudAlarmLowDelay = newNumber(0, 1439, 0);
            nudAlarmAcknowledge = newNumber(0, 1439, 0);
            cmbUnit = new ComboBox();
            cmbUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbUnit.Items.AddRange(new object[] { "°C", "°F" });
            chkDisplayPermenantOn = new CheckBox();
            chkDisplayPermenantOn.Text = "Permanently on";
            chkDisplayPermenantOn.AutoSize = true;
            cmbDateFormat = new ComboBox();
            cmbDateFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDateFormat.Items.AddRange(new object[] { "dd-MM-yyyy", "MM-dd-yyyy" });

            addRow("Batch Name", txtBatchName);
            addRow("Operator Name", txtOperatorName);
            addRow("Start Time", dtpStartTime);
            addRow("Stop Time", dtpStopTime);
            addRow("Interval (seconds)", nudInterval);
            addRow("Alarm High", nudAlarmHigh);
            addRow("Alarm Low", nudAlarmLow);
            addRow("Alarm High Delay (min)", nudAlarmHighDelay);
            addRow("Alarm Low Delay (min)", nudAlarmLowDelay);
            addRow("Alarm Acknowledge (min)", nudAlarmAcknowledge);
            addRow("Unit", cmbUnit);
            addRow("Display", chkDisplayPermenantOn);
            addRow("Date Format", cmbDateFormat);

            btnOK = new Button();
            btnOK.Name = "btnOK";
            btnOK.Text = "&OK";
            btnOK.Location = new Point(194, rowY + 8);
            btnOK.Size = new Size(75, 25);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new Button();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "&Cancel";
            btnCancel.Location = new Point(275, rowY + 8);
            btnCancel.Size = new Size(75, 25);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);

            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(364, rowY + 45);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "ConfigurationBatchOnLM";
            this.Text = "Batch Configuration";
            this.ResumeLayout(false);
        }
    }
}
