/*
 * Records one job card test for a single unit. The constructor looks the unit up from its product
 * code through IdMappingADO and TestRecordADO, then shows its rework number, type and limits, and
 * the firmware version of a connected logger if there is one. btnSave_Click parses the measured
 * values and requires a QC person. It then works out pass or fail from the limits and the ticked
 * checks and saves a JobcardTestRecord. Only after a successful save does it either move the test
 * record to CALIBRATION, or open the defect form, raise the rework count and scrap the unit at
 * REWORK_COUNT.
 */
using System;
using System.Windows.Forms;
using com.dalrodor.lmview.ado;

namespace LMView
{
    /// <summary>
    /// Job card test of the unit in JobCardConstants.SelectedProductCode: the measured currents,
    /// battery voltage and firmware version are checked against the JOBCARD limits of
    /// LmFactory.xml, together with the operator's visual checks, and saved. A pass moves the unit
    /// to CALIBRATION; a fail opens the defect form.
    /// </summary>
    public class JobcardForm : Form
    {
        /// <summary>
        /// Looked up once in the constructor; its lmview_test_record_id keys the saved job card,
        /// the stage update, the defect form and scrapping.
        /// </summary>
        IdMapping objIdMapping;
        /// <summary>
        /// Set once in the constructor. It both enables the display-only inputs and decides whether
        /// btnSave_Click parses and checks them, so the two uses must stay in step.
        /// </summary>
        bool hasDisplay;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxAssemblyCurrent;
        private System.Windows.Forms.Label lblAssemblyCurrentLimit;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxSleepCurrentDisplayOn;
        private System.Windows.Forms.Label lblSleepCurrentDisplayOnLimit;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxSleepCurrentDisplayOff;
        private System.Windows.Forms.Label lblSleepCurrentDisplayOffLimit;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxBatteryVoltage;
        private System.Windows.Forms.Label lblBatteryVoltageLimit;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxVersion;
        private System.Windows.Forms.Label lblVersionLimit;
        private System.Windows.Forms.CheckBox checkBoxLedBlinking;
        private System.Windows.Forms.CheckBox checkBoxAcryfoam;
        private System.Windows.Forms.CheckBox checkBoxDisplay;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxQcPerson;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxRemark;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxJobcardResult;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDeviceId;
        private System.Windows.Forms.Button btnConnectDevice;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblTrailCount;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblDeviceType;
        private System.ComponentModel.IContainer components = null;

        public JobcardForm()
        {
            // Must run first, since every following line writes to the controls it creates.
            InitializeComponent();

            lblDeviceId.Text = JobCardConstants.SelectedProductCode;

            // The selected product code is "device type - internal serial".
            IdMappingADO objIdMappingADO = new IdMappingADO();
            // arrID[0] is used as the device type and arrID[1] as the serial; GetDeviceRecord
            // takes them in serial, type order. The code must contain the separator, or arrID[1]
            // is out of range.
            string[] arrID = lblDeviceId.Text.Split(JobCardConstants.cSeprator);
            objIdMapping = objIdMappingADO.GetDeviceRecord(arrID[1].Trim(), arrID[0].Trim());

            TestRecordADO objTestRecordADO = new TestRecordADO();
            // The rework number comes from the stored test record and seeds the count that
            // btnSave_Click raises on a failure.
            TestRecord objTestRecord = objTestRecordADO.GetTestRecordForTestRecordId(objIdMapping.lmview_test_record_id);
            lblTrailCount.Text = objTestRecord.rework_number.ToString();

            JobCardConstants.enumProducts productType = CommonFunctions.GetDeviceTypeFrom(lblDeviceId.Text);
            lblDeviceType.Text = productType.ToString();

            // Only units with a display have a display-on sleep current and a display to check.
            hasDisplay = productType == JobCardConstants.enumProducts.TempWithDisplay
                || productType == JobCardConstants.enumProducts.TempWithRhAndDisplay;
            // For units without a display these stay disabled, and btnSave_Click skips them, so
            // the saved display-on current is 0.
            textBoxSleepCurrentDisplayOn.Enabled = hasDisplay;
            checkBoxDisplay.Enabled = hasDisplay;

            // Each label shows "min - max", for example "10 - 20" for limits 10 and 20;
            // btnSave_Click checks against the same constants.
            lblAssemblyCurrentLimit.Text = JobCardConstants.AssemblyCurrentMin + " - " + JobCardConstants.AssemblyCurrentMax;
            lblSleepCurrentDisplayOnLimit.Text = JobCardConstants.SleepCurrentDisplayOnMin + " - " + JobCardConstants.SleepCurrentDisplayOnMax;
            lblSleepCurrentDisplayOffLimit.Text = JobCardConstants.SleepCurrentDisplayOffMin + " - " + JobCardConstants.SleepCurrentDisplayOffMax;
            lblBatteryVoltageLimit.Text = JobCardConstants.BatteryVoltageMin + " - " + JobCardConstants.BatteryVoltageMax;
            lblVersionLimit.Text = JobCardConstants.VERSION;

            textBoxQcPerson.MaxLength = JobCardConstants.QcPersonNameLength;
            textBoxRemark.MaxLength = JobCardConstants.RemarkLength;

            // The version is taken from the connected logger when there is one.
            LittleMasterDevice device = getDevice();
            // getDevice gives null when no LMView or main panel is open; the version box is then
            // left for the operator to type, and it is still compared with VERSION on save.
            if (device != null)
                textBoxVersion.Text = device.getVersion();

            lblMessage.Text = "Job card test of rework " + lblTrailCount.Text + ".";

            CommonFunctions.CloseOtherForms(this);
        }

        /// <summary>
        /// Walks from the open LMView to its littleMasterMain to the device, returning null at the
        /// first missing link instead of throwing; the device field itself may also be null.
        /// </summary>
        private LittleMasterDevice getDevice()
        {
            LMView lmView = CurrentFomInstance.GetLmView();
            if (lmView == null || lmView.littleMasterMain == null)
                return null;
            return lmView.littleMasterMain.littleMasterDevice;
        }

        /// <summary>
        /// Reads a measured value; a box that is not a number is reported and gets the focus.
        /// </summary>
        private bool readValue(TextBox textBox, string name, out double value)
        {
            // Uses double.TryParse with the current culture; nothing is saved until every box
            // parses, and the failing box gets the focus.
            if (double.TryParse(textBox.Text.Trim(), out value))
                return true;
            MessageBox.Show(name + " must be numeric.");
            textBox.Focus();
            return false;
        }

        /// <summary>
        /// Both ends are inclusive: with limits 3.0 and 3.6, a reading of 3.6 passes and 3.61
        /// fails.
        /// </summary>
        private static bool isInRange(double value, double min, double max)
        {
            return value >= min && value <= max;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // sleepCurrentDisplayOn starts at 0 because it is read only for units with a display;
            // the other three are always assigned by readValue before use.
            double assemblyCurrent, sleepCurrentDisplayOn = 0, sleepCurrentDisplayOff, batteryVoltage;
            // Boxes are read in screen order and the first bad one ends the save, so the focus
            // lands on the earliest error.
            if (!readValue(textBoxAssemblyCurrent, "Assembly current", out assemblyCurrent))
                return;
            if (hasDisplay && !readValue(textBoxSleepCurrentDisplayOn, "Sleep current with display on", out sleepCurrentDisplayOn))
                return;
            if (!readValue(textBoxSleepCurrentDisplayOff, "Sleep current with display off", out sleepCurrentDisplayOff))
                return;
            if (!readValue(textBoxBatteryVoltage, "Battery voltage", out batteryVoltage))
                return;
            // A blank or spaces-only name blocks the save; the remark may be empty.
            if (textBoxQcPerson.Text.Trim() == "")
            {
                MessageBox.Show("Please enter QC person name.");
                textBoxQcPerson.Focus();
                return;
            }

            JobcardTestRecord objJobcardTestRecord = new JobcardTestRecord();
            objJobcardTestRecord.lmview_test_record_id = objIdMapping.lmview_test_record_id;
            objJobcardTestRecord.assembly_current = assemblyCurrent;
            objJobcardTestRecord.sleep_current_display_on = sleepCurrentDisplayOn;
            objJobcardTestRecord.sleep_current_display_off = sleepCurrentDisplayOff;
            objJobcardTestRecord.bettery_voltage = batteryVoltage;
            objJobcardTestRecord.version = textBoxVersion.Text.Trim();
            objJobcardTestRecord.led_blinking = checkBoxLedBlinking.Checked;
            objJobcardTestRecord.acryfoam_put_on_the_pcb = checkBoxAcryfoam.Checked;
            objJobcardTestRecord.display = checkBoxDisplay.Checked;
            objJobcardTestRecord.qc_person = textBoxQcPerson.Text.Trim();
            objJobcardTestRecord.remark = textBoxRemark.Text;
            // Stamped on every save, whether the unit passes or fails.
            objJobcardTestRecord.test_pass_date = DateTime.Now;

            // Every measurement must lie within its JOBCARD limits, the firmware must be the
            // configured version and every visual check must be ticked.
            bool jobcardResult = isInRange(assemblyCurrent, JobCardConstants.AssemblyCurrentMin, JobCardConstants.AssemblyCurrentMax)
                && (!hasDisplay || isInRange(sleepCurrentDisplayOn, JobCardConstants.SleepCurrentDisplayOnMin, JobCardConstants.SleepCurrentDisplayOnMax))
                && isInRange(sleepCurrentDisplayOff, JobCardConstants.SleepCurrentDisplayOffMin, JobCardConstants.SleepCurrentDisplayOffMax)
                && isInRange(batteryVoltage, JobCardConstants.BatteryVoltageMin, JobCardConstants.BatteryVoltageMax)
                && objJobcardTestRecord.version == JobCardConstants.VERSION
                && objJobcardTestRecord.led_blinking
                && objJobcardTestRecord.acryfoam_put_on_the_pcb
                && (!hasDisplay || objJobcardTestRecord.display);
            // The result is stored with the record, so a failure is saved too. Example: a unit
            // without a display, all values in range and the version matching, but LED Blinking
            // unticked, gives false. The version must match VERSION exactly after trimming.
            objJobcardTestRecord.test_result = jobcardResult;

            JobcardTestRecordADO objJobcardTestRecordADO = new JobcardTestRecordADO();
            // A return of -1 counts as not saved. The method returns before Save is disabled, so
            // the operator can try again.
            if (objJobcardTestRecordADO.SaveLmBasicTestRecord(objJobcardTestRecord) == -1)
            {
                MyMessageBox.ShowBox("Job card test not saved.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                return;
            }

            // After one save, Save stays disabled so the same test cannot be recorded twice from
            // this form.
            btnSave.Enabled = false;

            if (jobcardResult)
            {
                textBoxJobcardResult.Text = "Pass";

                TestRecordADO objTestRecordADO = new TestRecordADO();
                // The record is read again here rather than reused from the constructor. The stage
                // is stored as the enum's GetHashCode, which for an int-based enum is its int
                // value.
                TestRecord objTestRecord = objTestRecordADO.GetTestRecordForTestRecordId(objIdMapping.lmview_test_record_id);
                objTestRecord.current_stage = JobCardConstants.enumStage.CALIBRATION.GetHashCode();
                objTestRecordADO.UpdateTestRecord(objTestRecord);

                lblMessage.Text = "Job card test passed.";
                MyMessageBox.ShowBox("Job card test sucessful.\nContinue testing with calibration.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
            }
            else
            {
                textBoxJobcardResult.Text = "Fail";
                lblMessage.Text = "Job card test failed.";
                MyMessageBox.ShowBox("Job card test fail.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);

                // The defect form is modal; the rework count is raised only after it has been
                // closed and disposed.
                LMJobCardDefect lmJobCardDefect = new LMJobCardDefect(objIdMapping.lmview_test_record_id, JobCardConstants.enumStage.JOBCARD);
                lmJobCardDefect.ShowDialog();
                lmJobCardDefect.Dispose();

                // As in the ramp test: one more rework for this failure; at REWORK_COUNT the unit
                // is scrapped and the form is closed to further action.
                int jobCardRejectedCount = Convert.ToInt32(lblTrailCount.Text) + 1;
                // Example: a stored rework number of 2 with a REWORK_COUNT of 3 gives 3 here,
                // which reaches the limit and scraps the unit.
                lblTrailCount.Text = jobCardRejectedCount.ToString();

                if (jobCardRejectedCount >= JobCardConstants.REWORK_COUNT)
                {
                    CommonFunctions.ScrapDevice(objIdMapping.lmview_test_record_id);

                    // Disables every top-level control, Connect Device included; the controls
                    // inside groupBox1 are disabled through their parent.
                    foreach (Control ctrl in Controls)
                        ctrl.Enabled = false;
                }
            }
        }

        private void btnConnectDevice_Click(object sender, EventArgs e)
        {
            // After connecting, the version is read from the device again and replaces whatever
            // the operator typed.
            CurrentFomInstance.GetLmView().ConnectDevice();
            LittleMasterDevice device = getDevice();
            if (device != null)
                textBoxVersion.Text = device.getVersion();
        }

        /// <summary>
        /// Disposes the designer container when it exists, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds a caption, a value box and a limit label as one row of the job card group.
        /// </summary>
        private void addRow(Label label, string text, TextBox textBox, Label limit, int y)
        {
            label.AutoSize = true;
            label.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label.Location = new System.Drawing.Point(20, y + 3);
            label.Text = text;
            textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            textBox.Location = new System.Drawing.Point(380, y);
            textBox.Size = new System.Drawing.Size(166, 29);
            this.groupBox1.Controls.Add(label);
            this.groupBox1.Controls.Add(textBox);
            if (limit != null)
            {
                limit.AutoSize = true;
                limit.ForeColor = System.Drawing.Color.Blue;
                limit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                limit.Location = new System.Drawing.Point(556, y + 5);
                this.groupBox1.Controls.Add(limit);
            }
        }

        /// <summary>
        /// Builds the layout by hand: value rows start at y 30 and are 35 pixels apart. Name,
        /// TabIndex and the remark's larger size are set after addRow, because addRow sets only
        /// fonts, positions and the default size. Tab order 1 to 11 follows the screen from top to
        /// bottom. The device id and type texts set here are replaced by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxAssemblyCurrent = new System.Windows.Forms.TextBox();
            this.lblAssemblyCurrentLimit = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxSleepCurrentDisplayOn = new System.Windows.Forms.TextBox();
            this.lblSleepCurrentDisplayOnLimit = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxSleepCurrentDisplayOff = new System.Windows.Forms.TextBox();
            this.lblSleepCurrentDisplayOffLimit = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxBatteryVoltage = new System.Windows.Forms.TextBox();
            this.lblBatteryVoltageLimit = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxVersion = new System.Windows.Forms.TextBox();
            this.lblVersionLimit = new System.Windows.Forms.Label();
            this.checkBoxLedBlinking = new System.Windows.Forms.CheckBox();
            this.checkBoxAcryfoam = new System.Windows.Forms.CheckBox();
            this.checkBoxDisplay = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxQcPerson = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxRemark = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxJobcardResult = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDeviceId = new System.Windows.Forms.Label();
            this.btnConnectDevice = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblTrailCount = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblDeviceType = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // groupBox1
            this.groupBox1.BackColor = System.Drawing.Color.Silver;
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(9, 118);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(724, 420);
            this.groupBox1.TabIndex = 76;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Job Card";
            addRow(this.label4, "Assembly Current (mA) : ", this.textBoxAssemblyCurrent, this.lblAssemblyCurrentLimit, 30);
            this.textBoxAssemblyCurrent.Name = "textBoxAssemblyCurrent";
            this.textBoxAssemblyCurrent.TabIndex = 1;
            addRow(this.label5, "Sleep Current, Display On (uA) : ", this.textBoxSleepCurrentDisplayOn, this.lblSleepCurrentDisplayOnLimit, 65);
            this.textBoxSleepCurrentDisplayOn.Name = "textBoxSleepCurrentDisplayOn";
            this.textBoxSleepCurrentDisplayOn.TabIndex = 2;
            addRow(this.label6, "Sleep Current, Display Off (uA) : ", this.textBoxSleepCurrentDisplayOff, this.lblSleepCurrentDisplayOffLimit, 100);
            this.textBoxSleepCurrentDisplayOff.Name = "textBoxSleepCurrentDisplayOff";
            this.textBoxSleepCurrentDisplayOff.TabIndex = 3;
            addRow(this.label7, "Battery Voltage (V) : ", this.textBoxBatteryVoltage, this.lblBatteryVoltageLimit, 135);
            this.textBoxBatteryVoltage.Name = "textBoxBatteryVoltage";
            this.textBoxBatteryVoltage.TabIndex = 4;
            addRow(this.label8, "Version : ", this.textBoxVersion, this.lblVersionLimit, 170);
            this.textBoxVersion.Name = "textBoxVersion";
            this.textBoxVersion.TabIndex = 5;
            // checkBoxLedBlinking
            this.checkBoxLedBlinking.AutoSize = true;
            this.checkBoxLedBlinking.Location = new System.Drawing.Point(24, 210);
            this.checkBoxLedBlinking.Name = "checkBoxLedBlinking";
            this.checkBoxLedBlinking.TabIndex = 6;
            this.checkBoxLedBlinking.Text = "LED Blinking";
            // checkBoxAcryfoam
            this.checkBoxAcryfoam.AutoSize = true;
            this.checkBoxAcryfoam.Location = new System.Drawing.Point(200, 210);
            this.checkBoxAcryfoam.Name = "checkBoxAcryfoam";
            this.checkBoxAcryfoam.TabIndex = 7;
            this.checkBoxAcryfoam.Text = "Acryfoam Put On The PCB";
            // checkBoxDisplay
            this.checkBoxDisplay.AutoSize = true;
            this.checkBoxDisplay.Location = new System.Drawing.Point(500, 210);
            this.checkBoxDisplay.Name = "checkBoxDisplay";
            this.checkBoxDisplay.TabIndex = 8;
            this.checkBoxDisplay.Text = "Display OK";
            this.groupBox1.Controls.Add(this.checkBoxLedBlinking);
            this.groupBox1.Controls.Add(this.checkBoxAcryfoam);
            this.groupBox1.Controls.Add(this.checkBoxDisplay);
            addRow(this.label9, "QC Person : ", this.textBoxQcPerson, null, 250);
            this.textBoxQcPerson.Name = "textBoxQcPerson";
            this.textBoxQcPerson.TabIndex = 9;
            addRow(this.label10, "Remark : ", this.textBoxRemark, null, 285);
            this.textBoxRemark.Multiline = true;
            this.textBoxRemark.Name = "textBoxRemark";
            this.textBoxRemark.Size = new System.Drawing.Size(330, 60);
            this.textBoxRemark.TabIndex = 10;
            // btnSave
            this.btnSave.BackColor = System.Drawing.Color.Black;
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(552, 360);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(166, 48);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.groupBox1.Controls.Add(this.btnSave);
            // label11
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(214, 556);
            this.label11.Name = "label11";
            this.label11.Text = "Job Card Result : ";
            // textBoxJobcardResult
            this.textBoxJobcardResult.Enabled = false;
            this.textBoxJobcardResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxJobcardResult.Location = new System.Drawing.Point(389, 552);
            this.textBoxJobcardResult.Name = "textBoxJobcardResult";
            this.textBoxJobcardResult.Size = new System.Drawing.Size(166, 29);
            // label1
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Silver;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(36, 3);
            this.label1.Name = "label1";
            this.label1.Text = "Device Id :";
            // lblDeviceId
            this.lblDeviceId.AutoSize = true;
            this.lblDeviceId.BackColor = System.Drawing.Color.Silver;
            this.lblDeviceId.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeviceId.Location = new System.Drawing.Point(151, 3);
            this.lblDeviceId.Name = "lblDeviceId";
            this.lblDeviceId.Text = "64556546";
            // btnConnectDevice
            this.btnConnectDevice.BackColor = System.Drawing.Color.Black;
            this.btnConnectDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConnectDevice.ForeColor = System.Drawing.Color.White;
            this.btnConnectDevice.Location = new System.Drawing.Point(398, 33);
            this.btnConnectDevice.Name = "btnConnectDevice";
            this.btnConnectDevice.Size = new System.Drawing.Size(157, 48);
            this.btnConnectDevice.TabIndex = 81;
            this.btnConnectDevice.Text = "Connect Device";
            this.btnConnectDevice.UseVisualStyleBackColor = false;
            this.btnConnectDevice.Click += new System.EventHandler(this.btnConnectDevice_Click);
            // lblMessage
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(14, 97);
            this.lblMessage.Name = "lblMessage";
            // lblTrailCount
            this.lblTrailCount.AutoSize = true;
            this.lblTrailCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrailCount.ForeColor = System.Drawing.Color.Blue;
            this.lblTrailCount.Location = new System.Drawing.Point(695, 4);
            this.lblTrailCount.Name = "lblTrailCount";
            this.lblTrailCount.Text = "----";
            // label60
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.Location = new System.Drawing.Point(510, 4);
            this.label60.Name = "label60";
            this.label60.Text = "Rework Number : ";
            // label3
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Silver;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 33);
            this.label3.Name = "label3";
            this.label3.Text = "Device Type :";
            // lblDeviceType
            this.lblDeviceType.AutoSize = true;
            this.lblDeviceType.BackColor = System.Drawing.Color.Silver;
            this.lblDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeviceType.Location = new System.Drawing.Point(151, 33);
            this.lblDeviceType.Name = "lblDeviceType";
            this.lblDeviceType.Text = "Transit";
            // JobcardForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(742, 594);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblDeviceType);
            this.Controls.Add(this.lblTrailCount);
            this.Controls.Add(this.label60);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnConnectDevice);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblDeviceId);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.textBoxJobcardResult);
            this.Controls.Add(this.groupBox1);
            this.Location = new System.Drawing.Point(365, 180);
            this.Name = "JobcardForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Job Card";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
