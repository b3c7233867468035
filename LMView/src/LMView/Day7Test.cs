/*
 * Runs the 7-day stage of a unit's job card against the connected logger and the test database.
 * The constructor resolves the selected product code to an IdMapping, and that mapping's
 * lmview_test_record_id keys every 7-day record and stage update made here. Start configures a
 * batch on the logger and saves a new 7-day record. Download reads the stopped batch into a file,
 * judges the readings and the logger's error counters and battery, and writes the outcome onto the
 * latest record. A pass advances the stage, while a fail opens the defect dialog and may scrap the
 * unit. Skip saves a skipped record and moves straight to the final MEI step. After every action
 * get7dayTestStatus re-reads the test status and decides which buttons are enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using com.dalrodor.lmview.ado;
using static LMView.StageFormLayout;

namespace LMView
{
    /// <summary>
    /// 7-day test of the unit in JobCardConstants.SelectedProductCode: Start sets up the DAY_7_TEST
    /// batch of LmFactory.xml on the logger for TEST_DAYS days. Once it has stopped, Download
    /// downloads it and checks every reading against the batch's alarm limits; the logger's error
    /// counters and its battery voltage are saved with the result. A pass (every reading in
    /// limits, no error counted, battery within the JOBCARD limits) moves the unit to
    /// FINAL_MEI_INFO; Skip moves it there without a test.
    /// </summary>
    public class Day7Test : Form
    {
        /// <summary>
        /// Loaded once in the constructor; it is never reloaded while the form is open.
        /// </summary>
        IdMapping objIdMapping;
        /// <summary>
        /// Set by Download and opened by View Data. View Data is enabled only after a download
        /// whose readings were checked without error.
        /// </summary>
        string downloadedLMFile = null;

        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.TextBox textBox7DayTestResult;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBoxBatteryVoltage;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TextBox textBoxNoErrorCommunication7DayTest;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBoxNoErrorBattery7DayTest;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBoxNoErrorRH7DayTest;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBoxNoErrorTemp7DayTest;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button btn7DayTestSkip;
        private System.Windows.Forms.Button btnStart7DayTest;
        private System.Windows.Forms.Button btnDownload7DayTest;
        private System.Windows.Forms.Button btnViewData;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDeviceId;
        private System.Windows.Forms.Button btnConnectDevice;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblTrailCount;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblDeviceType;
        private System.ComponentModel.IContainer components = null;

        public Day7Test()
        {
            InitializeComponent();

            lblDeviceId.Text = JobCardConstants.SelectedProductCode;
            btnViewData.Enabled = false;

            // The selected product code is "device type - internal serial".
            IdMappingADO objIdMappingADO = new IdMappingADO();
            // The code must contain the separator. The second part and then the first part, both
            // trimmed, are what GetDeviceRecord receives.
            string[] arrID = lblDeviceId.Text.Split(JobCardConstants.cSeprator);
            objIdMapping = objIdMappingADO.GetDeviceRecord(arrID[1].Trim(), arrID[0].Trim());

            // Called here for its side effects on the buttons and the status message; the returned
            // status is not needed yet.
            get7dayTestStatus(objIdMapping.lmview_test_record_id);

            TestRecordADO objTestRecordADO = new TestRecordADO();
            TestRecord objTestRecord = objTestRecordADO.GetTestRecordForTestRecordId(objIdMapping.lmview_test_record_id);
            // The shown count is the starting point for the increment made when a download fails.
            lblTrailCount.Text = objTestRecord.rework_number.ToString();

            JobCardConstants.enumProducts productType = CommonFunctions.GetDeviceTypeFrom(lblDeviceId.Text);
            lblDeviceType.Text = productType.ToString();

            CommonFunctions.CloseOtherForms(this);
        }

        /// <summary>
        /// Returns null when no LmView exists or it has no littleMasterMain yet, and the handlers
        /// treat that the same as a disconnected device.
        /// </summary>
        private LittleMasterDevice getDevice()
        {
            LMView lmView = CurrentFomInstance.GetLmView();
            if (lmView == null || lmView.littleMasterMain == null)
                return null;
            return lmView.littleMasterMain.littleMasterDevice;
        }

        /// <summary>
        /// Ordering by id makes Last the most recently saved record. Last throws when the unit has
        /// no 7-day records, so callers only use it once a record is known to exist.
        /// </summary>
        private _7dayTestRecord getLast7dayTestRecord(int lm_test_record_id)
        {
            _7dayTestRecordADO obj_7dayTestRecordADO = new _7dayTestRecordADO();
            return obj_7dayTestRecordADO.GetAllday7TestRecordForBasicTestRecord(lm_test_record_id)
                .OrderBy(x => x.day7_test_record_id).Last();
        }

        /// <summary>
        /// Re-reads the test record so its other fields are written back as stored, and saves the
        /// stage as the number its GetHashCode gives.
        /// </summary>
        private void updateStage(JobCardConstants.enumStage stage)
        {
            TestRecordADO objTestRecordADO = new TestRecordADO();
            TestRecord objTestRecord = objTestRecordADO.GetTestRecordForTestRecordId(objIdMapping.lmview_test_record_id);
            objTestRecord.current_stage = stage.GetHashCode();
            objTestRecordADO.UpdateTestRecord(objTestRecord);
        }

        private void btn7DayTestSkip_Click(object sender, EventArgs e)
        {
            // A skip is allowed in every status except Completed, because get7dayTestStatus
            // disables the button in that case.
            _7dayTestRecordADO obj_7dayTestRecordADO = new _7dayTestRecordADO();

            // A running test is stopped on the device before the skip is saved.
            if (obj_7dayTestRecordADO.Check7dayTestRunning(objIdMapping.lmview_test_record_id) == JobCardConstants.enumTestSatatus.Running)
            {
                if (MessageBox.Show("Are you sure to stop 7-day test.", "", MessageBoxButtons.OKCancel) != DialogResult.OK)
                    return;
                if ((!CommonFunctions.CheckDeviceIsConnected()) || getDevice() == null)
                {
                    MessageBox.Show("Error : C0005\nError Communicating With Device.");
                    return;
                }
                // The batch is stopped through littleMasterMain directly; the device object from
                // getDevice is only used for the connection check.
                CurrentFomInstance.GetLmView().littleMasterMain.stopBatch();
            }

            // A skipped record has its start and stop both set to the moment of the skip.
            _7dayTestRecord obj_7dayTestRecord = new _7dayTestRecord();
            obj_7dayTestRecord.lmview_test_record_id = objIdMapping.lmview_test_record_id;
            obj_7dayTestRecord.day7_test_start_time = DateTime.Now;
            obj_7dayTestRecord.day7_test_stop_time = DateTime.Now;
            obj_7dayTestRecord.day7_test_skip = true;
            obj_7dayTestRecordADO.Saveday7TestRecord(obj_7dayTestRecord);

            updateStage(JobCardConstants.enumStage.FINAL_MEI_INFO);

            // The handler blocks until the SetFinalMei dialog is closed and disposed.
            CommonFunctions.CloseOtherForms(this);

            SetFinalMei objSetFinalMei = new SetFinalMei();
            objSetFinalMei.ShowDialog();
            objSetFinalMei.Dispose();
        }

        private void btnStart7DayTest_Click(object sender, EventArgs e)
        {
            LittleMasterDevice device = getDevice();
            if ((!CommonFunctions.CheckDeviceIsConnected()) || device == null)
            {
                MessageBox.Show("Error : C0005\nError Communicating With Device.");
                return;
            }
            if (MessageBox.Show("Are you sure to start 7-day test.", "", MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;

            // A reading every INTERVAL seconds for TEST_DAYS days, from the configured delay on.
            int interval = JobCardConstants.day7_interval;
            // The same time is also passed to the logger as its current time, so start and stop
            // are measured from the PC clock.
            DateTime dtCurrent = DateTime.Now;
            DateTime start = dtCurrent.AddMinutes(JobCardConstants.test_starts_after_minutes);
            DateTime stop = start.AddDays(JobCardConstants.day7_test_total_days);
            // Readings cover both ends of the range. For example, with 60-second readings over 7
            // days, 604800 / 60 + 1 gives 10081.
            int readings = (int)((stop - start).TotalSeconds / interval) + 1;

            try
            {
                // The batch is written to the logger before anything is saved. If this throws, no
                // record is created and the status stays unchanged.
                device.setUpBatchConfiguration("lmoperator", "test_batch", dtCurrent.Ticks, start.Ticks, stop.Ticks,
                    interval, readings, JobCardConstants.day7_alaramHiTemp, JobCardConstants.day7_alaramLowTemp,
                    JobCardConstants.day7_alarmHiRH, JobCardConstants.day7_alarmLowRH, JobCardConstants.day7_unit, false);
            }
            catch (Exception ex)
            {
                Logger.Log("Error : 7-day batch : " + ex.Message);
                MessageBox.Show("Error during batch configuration.", "Error", MessageBoxButtons.OK);
                return;
            }

            // This record is what get7dayTestStatus later reports from, and what Download fills
            // in. If saving fails, the logger still holds the batch.
            _7dayTestRecord obj_7dayTestRecord = new _7dayTestRecord();
            obj_7dayTestRecord.lmview_test_record_id = objIdMapping.lmview_test_record_id;
            obj_7dayTestRecord.day7_test_skip = false;
            obj_7dayTestRecord.day7_test_start_time = start;
            obj_7dayTestRecord.day7_test_stop_time = stop;

            _7dayTestRecordADO obj_7dayTestRecordADO = new _7dayTestRecordADO();
            if (obj_7dayTestRecordADO.Saveday7TestRecord(obj_7dayTestRecord))
                MyMessageBox.ShowBox("7-day test set sucessfully.\nDownload it after " + stop.ToString() + ".", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
            else
                MyMessageBox.ShowBox("7-day test not set.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);

            get7dayTestStatus(objIdMapping.lmview_test_record_id);
        }

        private void btnDownload7DayTest_Click(object sender, EventArgs e)
        {
            LittleMasterDevice device = getDevice();
            if ((!CommonFunctions.CheckDeviceIsConnected()) || device == null)
            {
                MessageBox.Show("Error : C0005\nError Communicating With Device.");
                return;
            }

            // A fresh file is picked for each download, so earlier downloads of this unit are
            // kept.
            downloadedLMFile = CommonFunctions.NextDownloadFile(lblDeviceId.Text, "Day7Test");

            try
            {
                // On a failed download the application goes offline and nothing is judged or
                // saved.
                CurrentFomInstance.GetLmView().downloadStoredBatchFromLM(downloadedLMFile);
            }
            catch (Exception)
            {
                refObject.lmView.goOffline();
                return;
            }

            bool day7TestResult;
            try
            {
                // Every reading must lie within the 7-day batch's alarm limits.
                day7TestResult = CommonFunctions.IsWithinLimits(CurrentFomInstance.GetLmView().GetLmData(downloadedLMFile),
                    JobCardConstants.day7_alaramLowTemp, JobCardConstants.day7_alaramHiTemp,
                    JobCardConstants.day7_alarmLowRH, JobCardConstants.day7_alarmHiRH);
            }
            catch
            {
                // Nothing is written to the 7-day record in this case, and View Data stays
                // disabled.
                MessageBox.Show("File is not valid.");
                textBox7DayTestResult.Text = "Fail";
                return;
            }
            btnViewData.Enabled = true;

            _7dayTestRecordADO obj_7dayTestRecordADO = new _7dayTestRecordADO();
            // The outcome is attached to the newest record, which is the one Start saved.
            _7dayTestRecord obj_7dayTestRecord = getLast7dayTestRecord(objIdMapping.lmview_test_record_id);
            try
            {
                // In the order temperature, RH, battery, communication.
                int[] noErrorCount = device.GetModbusObject().getErrorData();
                obj_7dayTestRecord.error_in_temp_measurement = noErrorCount[0];
                obj_7dayTestRecord.error_in_RM_measurement = noErrorCount[1];
                obj_7dayTestRecord.error_in_bettery = noErrorCount[2];
                obj_7dayTestRecord.error_in_communication = noErrorCount[3];
                // Index 2 of the device's current data is taken as the battery voltage.
                obj_7dayTestRecord.bettery_voltage_after_7day_test = device.getCurrentData()[2];
            }
            catch (Exception)
            {
                // Returning here drops the readings result and saves neither the counters nor a
                // result.
                MessageBox.Show("Error : C0005\nError Communicating With Device.");
                return;
            }
            textBoxNoErrorTemp7DayTest.Text = obj_7dayTestRecord.error_in_temp_measurement.ToString();
            textBoxNoErrorRH7DayTest.Text = obj_7dayTestRecord.error_in_RM_measurement.ToString();
            textBoxNoErrorBattery7DayTest.Text = obj_7dayTestRecord.error_in_bettery.ToString();
            textBoxNoErrorCommunication7DayTest.Text = obj_7dayTestRecord.error_in_communication.ToString();
            textBoxBatteryVoltage.Text = obj_7dayTestRecord.bettery_voltage_after_7day_test.ToString();

            // Any single failure fails the test. For example, all readings in limits with one
            // communication error still gives false.
            day7TestResult = day7TestResult
                && obj_7dayTestRecord.error_in_temp_measurement == 0
                && obj_7dayTestRecord.error_in_RM_measurement == 0
                && obj_7dayTestRecord.error_in_bettery == 0
                && obj_7dayTestRecord.error_in_communication == 0
                && obj_7dayTestRecord.bettery_voltage_after_7day_test >= JobCardConstants.BatteryVoltageMin
                && obj_7dayTestRecord.bettery_voltage_after_7day_test <= JobCardConstants.BatteryVoltageMax;
            obj_7dayTestRecord.day7_test_result = day7TestResult;

            // The counters and the pass or fail flag are saved by two separate updates on the same
            // record.
            obj_7dayTestRecordADO.Updateday7TestErrors(obj_7dayTestRecord);
            obj_7dayTestRecordADO.Updateday7TestResult(obj_7dayTestRecord);

            if (day7TestResult)
            {
                textBox7DayTestResult.Text = "Pass";
                updateStage(JobCardConstants.enumStage.FINAL_MEI_INFO);
                MyMessageBox.ShowBox("7-day test sucessful.\nContinue testing with the final MEI.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
            }
            else
            {
                textBox7DayTestResult.Text = "Fail";
                MyMessageBox.ShowBox("7-day test fail.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);

                // The modal defect dialog records the failure against the DAY7_TEST stage before
                // the rework count changes.
                LMJobCardDefect lmJobCardDefect = new LMJobCardDefect(objIdMapping.lmview_test_record_id, JobCardConstants.enumStage.DAY7_TEST);
                lmJobCardDefect.ShowDialog();
                lmJobCardDefect.Dispose();

                // As in the ramp test: one more rework; at REWORK_COUNT the unit is scrapped and
                // the form is closed to further action.
                int jobCardRejectedCount = Convert.ToInt32(lblTrailCount.Text) + 1;
                lblTrailCount.Text = jobCardRejectedCount.ToString();

                if (jobCardRejectedCount >= JobCardConstants.REWORK_COUNT)
                {
                    CommonFunctions.ScrapDevice(objIdMapping.lmview_test_record_id);

                    // Only the form's top-level controls are walked. Disabling a group box also
                    // disables the buttons and boxes inside it.
                    foreach (Control ctrl in Controls)
                        ctrl.Enabled = false;
                }
            }
            // Refreshing the status lets the button states follow whatever the download changed.
            get7dayTestStatus(objIdMapping.lmview_test_record_id);
        }

        private void btnViewData_Click(object sender, EventArgs e)
        {
            // Opens the file from the last download; this button is enabled only when that file
            // was read successfully.
            CurrentFomInstance.GetLmView().openDownloadedBatch(downloadedLMFile);
            CommonFunctions.MinimizeOtherForms(this);
            CurrentFomInstance.GetLmView().Activate();
        }

        private void btnConnectDevice_Click(object sender, EventArgs e)
        {
            CurrentFomInstance.GetLmView().ConnectDevice();
        }

        /// <summary>
        /// As for the ramp test: Download only once the test has stopped, Start unless it runs;
        /// a completed test leaves nothing to do.
        /// </summary>
        private JobCardConstants.enumTestSatatus get7dayTestStatus(int lm_test_record_id)
        {
            _7dayTestRecordADO obj_7dayTestRecordADO = new _7dayTestRecordADO();
            JobCardConstants.enumTestSatatus day7_test_status = obj_7dayTestRecordADO.Check7dayTestRunning(lm_test_record_id);

            string text = "";
            if (day7_test_status != JobCardConstants.enumTestSatatus.NotPerformed)
            {
                _7dayTestRecord objLast = getLast7dayTestRecord(lm_test_record_id);
                text = " [ start time : " + objLast.day7_test_start_time.ToString()
                    + " and stop time : " + objLast.day7_test_stop_time.ToString() + " ]";
            }

            btnStart7DayTest.Enabled = day7_test_status != JobCardConstants.enumTestSatatus.Running
                && day7_test_status != JobCardConstants.enumTestSatatus.Completed;
            btnDownload7DayTest.Enabled = day7_test_status == JobCardConstants.enumTestSatatus.Stopped;
            btn7DayTestSkip.Enabled = day7_test_status != JobCardConstants.enumTestSatatus.Completed;

            if (day7_test_status == JobCardConstants.enumTestSatatus.NotStarted)
                lblMessage.Text = "7-day test not started." + text;
            else if (day7_test_status == JobCardConstants.enumTestSatatus.Stopped)
                lblMessage.Text = "7-day test stopped." + text;
            else if (day7_test_status == JobCardConstants.enumTestSatatus.Running)
                lblMessage.Text = "7-day test is running." + text;
            else if (day7_test_status == JobCardConstants.enumTestSatatus.Completed)
                lblMessage.Text = "7-day test completed." + text;
            else
                lblMessage.Text = "7-day test not performed.";

            return day7_test_status;
        }

        /// <summary>
        /// Disposes the designer container when disposing, then the form itself.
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
        /// Lays out the header, then the start/download group, the error-counter group and the
        /// battery/result group, using the label, button and box helpers from StageFormLayout. The
        /// form opens at a fixed screen position rather than a centred one.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label71 = new System.Windows.Forms.Label();
            this.textBox7DayTestResult = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxBatteryVoltage = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.textBoxNoErrorCommunication7DayTest = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxNoErrorBattery7DayTest = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxNoErrorRH7DayTest = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxNoErrorTemp7DayTest = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.btn7DayTestSkip = new System.Windows.Forms.Button();
            this.btnStart7DayTest = new System.Windows.Forms.Button();
            this.btnDownload7DayTest = new System.Windows.Forms.Button();
            this.btnViewData = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDeviceId = new System.Windows.Forms.Label();
            this.btnConnectDevice = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblTrailCount = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblDeviceType = new System.Windows.Forms.Label();
            this.groupBox9.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.SuspendLayout();
            // groupBox8: start and download
            this.groupBox8.BackColor = System.Drawing.Color.Silver;
            this.groupBox8.Font = boldFont(14.25F);
            this.groupBox8.Location = new System.Drawing.Point(9, 118);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(724, 125);
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "7-Day Test";
            setLabel(this.label21, "label21", "Start 7-Day Test :  ", 205, 37);
            setButton(this.btnStart7DayTest, "btnStart7DayTest", "Start", 552, 13, 166);
            this.btnStart7DayTest.Click += new System.EventHandler(this.btnStart7DayTest_Click);
            setLabel(this.label20, "label20", "Download / Check 7-Day Test : ", 60, 79);
            setButton(this.btnDownload7DayTest, "btnDownload7DayTest", "Download", 551, 67, 166);
            this.btnDownload7DayTest.Click += new System.EventHandler(this.btnDownload7DayTest_Click);
            this.groupBox8.Controls.Add(this.label21);
            this.groupBox8.Controls.Add(this.btnStart7DayTest);
            this.groupBox8.Controls.Add(this.label20);
            this.groupBox8.Controls.Add(this.btnDownload7DayTest);
            // groupBox7: error counters
            this.groupBox7.BackColor = System.Drawing.Color.Silver;
            this.groupBox7.Font = boldFont(14.25F);
            this.groupBox7.Location = new System.Drawing.Point(9, 250);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(724, 190);
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Errors";
            setLabel(this.label18, "label18", "Error in Temperature Measurement : ", 23, 32);
            setResultBox(this.textBoxNoErrorTemp7DayTest, "textBoxNoErrorTemp7DayTest", 550, 28);
            setLabel(this.label17, "label17", "Error in RH Measurement : ", 114, 73);
            setResultBox(this.textBoxNoErrorRH7DayTest, "textBoxNoErrorRH7DayTest", 550, 72);
            setLabel(this.label16, "label16", "Error in Battery : ", 213, 115);
            setResultBox(this.textBoxNoErrorBattery7DayTest, "textBoxNoErrorBattery7DayTest", 550, 113);
            setLabel(this.label14, "label14", "Error in Communication : ", 130, 155);
            setResultBox(this.textBoxNoErrorCommunication7DayTest, "textBoxNoErrorCommunication7DayTest", 550, 152);
            this.groupBox7.Controls.Add(this.label18);
            this.groupBox7.Controls.Add(this.textBoxNoErrorTemp7DayTest);
            this.groupBox7.Controls.Add(this.label17);
            this.groupBox7.Controls.Add(this.textBoxNoErrorRH7DayTest);
            this.groupBox7.Controls.Add(this.label16);
            this.groupBox7.Controls.Add(this.textBoxNoErrorBattery7DayTest);
            this.groupBox7.Controls.Add(this.label14);
            this.groupBox7.Controls.Add(this.textBoxNoErrorCommunication7DayTest);
            // groupBox9: battery voltage and result
            this.groupBox9.BackColor = System.Drawing.Color.Silver;
            this.groupBox9.Font = boldFont(14.25F);
            this.groupBox9.Location = new System.Drawing.Point(9, 446);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(724, 85);
            this.groupBox9.TabStop = false;
            setLabel(this.label15, "label15", "Battery Voltage : ", 20, 16);
            setResultBox(this.textBoxBatteryVoltage, "textBoxBatteryVoltage", 200, 12);
            this.textBoxBatteryVoltage.Size = new System.Drawing.Size(120, 29);
            setLabel(this.label71, "label71", "7-Day Test Result : ", 345, 16);
            setResultBox(this.textBox7DayTestResult, "textBox7DayTestResult", 552, 12);
            this.groupBox9.Controls.Add(this.label15);
            this.groupBox9.Controls.Add(this.textBoxBatteryVoltage);
            this.groupBox9.Controls.Add(this.label71);
            this.groupBox9.Controls.Add(this.textBox7DayTestResult);
            setButton(this.btn7DayTestSkip, "btn7DayTestSkip", "Skip 7-Day Test", 561, 33, 168);
            this.btn7DayTestSkip.Click += new System.EventHandler(this.btn7DayTestSkip_Click);
            setButton(this.btnViewData, "btnViewData", "View Data", 207, 538, 287);
            this.btnViewData.Click += new System.EventHandler(this.btnViewData_Click);
            // device header, as in the ramp test
            setLabel(this.label1, "label1", "Device Id :", 36, 3);
            this.label1.BackColor = System.Drawing.Color.Silver;
            setLabel(this.lblDeviceId, "lblDeviceId", "64556546", 151, 3);
            this.lblDeviceId.BackColor = System.Drawing.Color.Silver;
            setButton(this.btnConnectDevice, "btnConnectDevice", "Connect Device", 398, 33, 157);
            this.btnConnectDevice.Click += new System.EventHandler(this.btnConnectDevice_Click);
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(14, 97);
            this.lblMessage.Name = "lblMessage";
            setLabel(this.lblTrailCount, "lblTrailCount", "----", 695, 4);
            this.lblTrailCount.ForeColor = System.Drawing.Color.Blue;
            setLabel(this.label60, "label60", "Rework Number : ", 510, 4);
            setLabel(this.label3, "label3", "Device Type :", 6, 33);
            this.label3.BackColor = System.Drawing.Color.Silver;
            setLabel(this.lblDeviceType, "lblDeviceType", "Transit", 151, 33);
            this.lblDeviceType.BackColor = System.Drawing.Color.Silver;
            // Day7Test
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
            this.Controls.Add(this.btnViewData);
            this.Controls.Add(this.btn7DayTestSkip);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox8);
            this.Location = new System.Drawing.Point(365, 180);
            this.Name = "Day7Test";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "7-Day Test";
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
