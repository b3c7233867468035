/*
 * Takes one logger through humidity calibration and then a normal batch, and keeps the unit's
 * stored stage in line with the steps passed. Each click handler gets the connected logger through
 * getDevice and stops at once if there is none. The handler then works with the logger before it
 * writes the calibration, normal batch or stage records. showStatus uses the stored stage and the
 * latest calibration status to decide which buttons are live, so the steps run as Start,
 * Calibrate, then Download / Check. objIdMapping is set in the constructor and keys every record;
 * downloadedLMFile carries the download from the check to View Data; lblTrailCount holds the
 * rework count that recordFailure advances.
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
    /// Humidity calibration and the normal batch after it, for the unit in
    /// JobCardConstants.SelectedProductCode (stages CALIBRATION and NORMAL_BATCH). Start sets up
    /// the calibration batch of CALIBRATION_TEST on the logger. Calibrate reads the logger's raw
    /// humidity count and temperature at each standard humidity (STANDAR_HUMIDITY_Y), fits them
    /// with Calibration, writes the slope and intercept as the logger's RH scale and offset and
    /// sets up the normal batch of NORAML_TEST_AFTER_CALIBRATION. Once that batch has ended on
    /// the logger, Download / Check downloads it and checks every reading against its alarm
    /// limits; a pass moves the unit to RAMP_TEST, a fail back to CALIBRATION unless it
    /// scraps the unit.
    /// </summary>
    public class CalibrationTest : Form
    {
        /// <summary>
        /// Device mapping looked up from the product code in the constructor; its
        /// lmview_test_record_id keys every test, calibration and normal batch record this form
        /// reads or writes.
        /// </summary>
        IdMapping objIdMapping;
        /// <summary>
        /// Path of the last normal batch downloaded by btnCheckNormalBatch_Click, later opened by
        /// View Data; null until a download, and View Data stays disabled until the limit check on
        /// that file has run.
        /// </summary>
        string downloadedLMFile = null;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button btnStartCalibration;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button btnCalibrate;
        private System.Windows.Forms.DataGridView dataGridViewCalibration;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox textBoxSlope;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox textBoxIntercept;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox textBoxCalibrationResult;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button btnCheckNormalBatch;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox textBoxNormalBatchResult;
        private System.Windows.Forms.Button btnViewData;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Shows the product code; the constructor splits it into device type and serial, and the
        /// check step names download files after it.
        /// </summary>
        private System.Windows.Forms.Label lblDeviceId;
        private System.Windows.Forms.Button btnConnectDevice;
        private System.Windows.Forms.Label lblMessage;
        /// <summary>
        /// Shows the rework number and also stores it: recordFailure parses this text, adds one and
        /// writes it back, so it must hold an integer.
        /// </summary>
        private System.Windows.Forms.Label lblTrailCount;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblDeviceType;
        private System.ComponentModel.IContainer components = null;

        public CalibrationTest()
        {
            InitializeComponent();

            lblDeviceId.Text = JobCardConstants.SelectedProductCode;
            btnViewData.Enabled = false;

            // The selected product code is "device type - internal serial".
            IdMappingADO objIdMappingADO = new IdMappingADO();
            // GetDeviceRecord takes the serial first and the device type second; Trim drops the
            // spaces around the separator.
            string[] arrID = lblDeviceId.Text.Split(JobCardConstants.cSeprator);
            objIdMapping = objIdMappingADO.GetDeviceRecord(arrID[1].Trim(), arrID[0].Trim());

            TestRecordADO objTestRecordADO = new TestRecordADO();
            // The test record supplies the stored stage and rework number; the stored stage
            // decides which step the operator may take here.
            TestRecord objTestRecord = objTestRecordADO.GetTestRecordForTestRecordId(objIdMapping.lmview_test_record_id);
            lblTrailCount.Text = objTestRecord.rework_number.ToString();

            JobCardConstants.enumProducts productType = CommonFunctions.GetDeviceTypeFrom(lblDeviceId.Text);
            lblDeviceType.Text = productType.ToString();

            showStatus(objTestRecord.current_stage);

            CommonFunctions.CloseOtherForms(this);
        }

        /// <summary>
        /// Returns the logger held by the main LMView window, or null when that window or its
        /// connection object is absent; every handler treats null like a disconnected device.
        /// </summary>
        private LittleMasterDevice getDevice()
        {
            LMView lmView = CurrentFomInstance.GetLmView();
            if (lmView == null || lmView.littleMasterMain == null)
                return null;
            return lmView.littleMasterMain.littleMasterDevice;
        }

        /// <summary>
        /// Enables the calibration steps at CALIBRATION and the normal batch check at
        /// NORMAL_BATCH. Calibrate needs the calibration batch to have started.
        /// </summary>
        private void showStatus(int current_stage)
        {
            CalibrationTestRecordADO objCalibrationTestRecordADO = new CalibrationTestRecordADO();
            JobCardConstants.enumTestSatatus calibration_status = objCalibrationTestRecordADO.CheckCalibrationTestRunning(objIdMapping.lmview_test_record_id);

            string text = "";
            // The time range is read only once a calibration has been performed; ordering by id
            // makes Last the most recent calibration batch, whose stop time Calibrate may already
            // have replaced with the actual stop.
            if (calibration_status != JobCardConstants.enumTestSatatus.NotPerformed)
            {
                List<CalibrationTestRecord> objCalibrationTestRecords = objCalibrationTestRecordADO
                    .GetAllCalibrationTestRecordForBasicTestRecord(objIdMapping.lmview_test_record_id);
                CalibrationTestRecord objLast = objCalibrationTestRecords.OrderBy(x => x.calibration_test_record_id).Last();
                text = " [ start time : " + objLast.calibration_start_time.ToString()
                    + " and stop time : " + objLast.calibration_stop_time.ToString() + " ]";
            }

            // Stages are compared by the enum's numeric value, the form current_stage is stored
            // in. Example: at CALIBRATION, status Running disables Start and enables Calibrate;
            // NotStarted or Completed enables Start and disables Calibrate; Stopped enables both;
            // at any other stage both are off.
            bool atCalibration = current_stage == JobCardConstants.enumStage.CALIBRATION.GetHashCode();
            btnStartCalibration.Enabled = atCalibration && calibration_status != JobCardConstants.enumTestSatatus.Running;
            btnCalibrate.Enabled = atCalibration && (calibration_status == JobCardConstants.enumTestSatatus.Running
                || calibration_status == JobCardConstants.enumTestSatatus.Stopped);
            btnCheckNormalBatch.Enabled = current_stage == JobCardConstants.enumStage.NORMAL_BATCH.GetHashCode();

            // The NORMAL_BATCH message is tested first, so once the stage has moved on the
            // calibration status is no longer shown.
            if (current_stage == JobCardConstants.enumStage.NORMAL_BATCH.GetHashCode())
                lblMessage.Text = "Calibration done. Check the normal batch once it has ended.";
            else if (calibration_status == JobCardConstants.enumTestSatatus.NotStarted)
                lblMessage.Text = "Calibration batch not started." + text;
            else if (calibration_status == JobCardConstants.enumTestSatatus.Running)
                lblMessage.Text = "Calibration batch is running." + text;
            else if (calibration_status == JobCardConstants.enumTestSatatus.Stopped)
                lblMessage.Text = "Calibration batch stopped." + text;
            else if (calibration_status == JobCardConstants.enumTestSatatus.Completed)
                lblMessage.Text = "Calibration completed." + text;
            else
                lblMessage.Text = "Calibration not performed.";
        }

        /// <summary>
        /// Sets up a batch on the logger that starts after the configured delay and takes a
        /// reading every interval seconds for the given hours; returns its start and stop.
        /// </summary>
        private void setUpBatch(LittleMasterDevice device, int interval, double hours, double alarmHiTemp, double alarmLowTemp,
            double alarmHiRH, double alarmLowRH, char unit, bool displayPermenantOn, out DateTime start, out DateTime stop)
        {
            DateTime dtCurrent = DateTime.Now;
            // Start is offset from the PC clock by test_starts_after_minutes; times go to the
            // logger as DateTime ticks, the form the check step compares against the logger's
            // clock.
            start = dtCurrent.AddMinutes(JobCardConstants.test_starts_after_minutes);
            // The +1 counts the reading at start. Example: 24 hours at 60 s gives 86400 / 60 + 1 =
            // 1441 readings, with stop 1440 × 60 s = 24 h after start; 1 hour at 7 s truncates
            // 3600 / 7 to 514, giving 515 readings and stop 3598 s after start.
            int readings = (int)(hours * 3600 / interval) + 1;
            stop = start.AddSeconds((double)interval * (readings - 1));
            device.setUpBatchConfiguration("lmoperator", "test_batch", dtCurrent.Ticks, start.Ticks, stop.Ticks,
                interval, readings, alarmHiTemp, alarmLowTemp, alarmHiRH, alarmLowRH, unit, displayPermenantOn);
        }

        /// <summary>
        /// Reloads the test record and changes only current_stage, so the other fields are written
        /// back as the database holds them.
        /// </summary>
        private void updateStage(JobCardConstants.enumStage stage)
        {
            TestRecordADO objTestRecordADO = new TestRecordADO();
            TestRecord objTestRecord = objTestRecordADO.GetTestRecordForTestRecordId(objIdMapping.lmview_test_record_id);
            objTestRecord.current_stage = stage.GetHashCode();
            objTestRecordADO.UpdateTestRecord(objTestRecord);
        }

        /// <summary>
        /// As in the ramp test: the defect form for the failed stage, then one more rework; at
        /// REWORK_COUNT the unit is scrapped and the form is closed to further action. True when
        /// the unit is scrapped.
        /// </summary>
        private bool recordFailure(JobCardConstants.enumStage stage)
        {
            // The defect dialog is modal, so the rework count changes only after it closes.
            LMJobCardDefect lmJobCardDefect = new LMJobCardDefect(objIdMapping.lmview_test_record_id, stage);
            lmJobCardDefect.ShowDialog();
            lmJobCardDefect.Dispose();

            // Example: with lblTrailCount at REWORK_COUNT - 1 the new count reaches REWORK_COUNT
            // and the unit is scrapped; below that the method returns false and the caller picks
            // the next stage.
            int jobCardRejectedCount = Convert.ToInt32(lblTrailCount.Text) + 1;
            lblTrailCount.Text = jobCardRejectedCount.ToString();

            if (jobCardRejectedCount >= JobCardConstants.REWORK_COUNT)
            {
                CommonFunctions.ScrapDevice(objIdMapping.lmview_test_record_id);

                // Disabling each top-level control also disables the buttons inside the group
                // boxes, so no step can be run from this form on the scrapped unit.
                foreach (Control ctrl in Controls)
                    ctrl.Enabled = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Puts the logger into calibration mode when LmFactory.xml gives a query for it; the reply
        /// must begin with CALIBRATION_MODE_RESPONSE.
        /// </summary>
        private bool setCalibrationMode(LittleMasterDevice device)
        {
            // An empty or missing query skips the mode switch and counts as success.
            if (string.IsNullOrEmpty(JobCardConstants.CALIBRATION_MODE_QUERY))
                return true;
            string response = device.GetModbusObject().UserDefinedFunction(CommonFunctions.ToByteArray(JobCardConstants.CALIBRATION_MODE_QUERY));
            // With CALIBRATION_MODE_RESPONSE null the prefix is the empty string, which any reply
            // starts with.
            return response.StartsWith(JobCardConstants.CALIBRATION_MODE_RESPONSE ?? "");
        }

        private void btnStartCalibration_Click(object sender, EventArgs e)
        {
            LittleMasterDevice device = getDevice();
            if ((!CommonFunctions.CheckDeviceIsConnected()) || device == null)
            {
                MessageBox.Show("Error : C0005\nError Communicating With Device.");
                return;
            }
            // The confirmation comes after the device check, so no prompt appears for a
            // disconnected logger.
            if (MessageBox.Show("Are you sure to start calibration test.", "", MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;

            DateTime start, stop;
            // If either logger call throws, no calibration record is saved and the status shown is
            // left as it was.
            try
            {
                // The calibration batch logs with the default calibration.
                device.setScaleAndOffset(1, JobCardConstants.DEFAULT_CALIBRATION_MULTIPLIER, JobCardConstants.DEFAULT_CALIBRATION_OFFSET, device.getScaleAndOffset());
                setUpBatch(device, JobCardConstants.calibration_interval, JobCardConstants.CALIBRATION_HOURS,
                    JobCardConstants.calibration_alaramHiTemp, JobCardConstants.calibration_alaramLowTemp,
                    JobCardConstants.calibration_alarmHiRH, JobCardConstants.calibration_alarmLowRH,
                    JobCardConstants.CALIBRATION_UNIT, false, out start, out stop);
            }
            catch (Exception ex)
            {
                Logger.Log("Error : calibration batch : " + ex.Message);
                MessageBox.Show("Error during batch configuration.", "Error", MessageBoxButtons.OK);
                return;
            }

            // Saved with the planned start and stop and a false result; Calibrate later updates
            // the stop time, query and result of this record.
            CalibrationTestRecord objCalibrationTestRecord = new CalibrationTestRecord();
            objCalibrationTestRecord.lmview_test_record_id = objIdMapping.lmview_test_record_id;
            objCalibrationTestRecord.calibration_query = JobCardConstants.strDefaultCalibrationQuery;
            objCalibrationTestRecord.calibration_start_time = start;
            objCalibrationTestRecord.calibration_stop_time = stop;
            objCalibrationTestRecord.calibration_result = false;

            CalibrationTestRecordADO objCalibrationTestRecordADO = new CalibrationTestRecordADO();
            // Either way the status is refreshed from the database below.
            if (objCalibrationTestRecordADO.SaveCalibrationTestRecordRecord(objCalibrationTestRecord))
                MyMessageBox.ShowBox("Calibration test set sucessfully.\nPut the device into the humidity chamber.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
            else
                MyMessageBox.ShowBox("Calibration test not set.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);

            showStatus(JobCardConstants.enumStage.CALIBRATION.GetHashCode());
        }

        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            LittleMasterDevice device = getDevice();
            if ((!CommonFunctions.CheckDeviceIsConnected()) || device == null)
            {
                MessageBox.Show("Error : C0005\nError Communicating With Device.");
                return;
            }

            CalibrationTestRecordADO objCalibrationTestRecordADO = new CalibrationTestRecordADO();
            List<CalibrationTestRecord> objCalibrationTestRecords = objCalibrationTestRecordADO
                .GetAllCalibrationTestRecordForBasicTestRecord(objIdMapping.lmview_test_record_id);
            CalibrationTestRecord objCalibrationTestRecord = objCalibrationTestRecords.OrderBy(x => x.calibration_test_record_id).Last();
            // The status is read before the batch is stopped further down, so Running here means
            // the logger was still logging.
            JobCardConstants.enumTestSatatus calibration_status = objCalibrationTestRecordADO.CheckCalibrationTestRunning(objIdMapping.lmview_test_record_id);

            // One reading of temperature and raw humidity count at each standard humidity.
            double[] temperature = new double[JobCardConstants.CALIBRATION_DATA_COUNT];
            double[] rhCount = new double[JobCardConstants.CALIBRATION_DATA_COUNT];
            // Rows from an earlier attempt are cleared so the grid matches the arrays filled
            // below.
            dataGridViewCalibration.Rows.Clear();
            try
            {
                // A reply without the expected prefix ends the attempt before any prompt, with
                // nothing stopped or saved.
                if (!setCalibrationMode(device))
                {
                    MyMessageBox.ShowBox("Device did not enter calibration mode. Try again.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                    return;
                }
                for (int i = 0; i < JobCardConstants.CALIBRATION_DATA_COUNT; i++)
                {
                    double standard = JobCardConstants.STANDAR_HUMIDITY_Y[i];
                    // Cancel at any prompt returns with nothing stopped or saved; readings taken
                    // so far stay only in the grid.
                    if (MessageBox.Show("Put the device at the standard humidity of " + standard + " %RH and press OK once it has settled.",
                        "Calibration", MessageBoxButtons.OKCancel) != DialogResult.OK)
                        return;
                    byte[] data = device.readFactoryCalibration();
                    // Example: bytes 0–1 read as signed 16-bit 2534 give 25.34 and −150 gives
                    // −1.5; bytes 2–3 are an unsigned count from 0 to 65535. Both use BitConverter
                    // and so the platform's byte order.
                    temperature[i] = BitConverter.ToInt16(data, 0) / 100.0;
                    rhCount[i] = BitConverter.ToUInt16(data, 2);
                    dataGridViewCalibration.Rows.Add(standard, temperature[i], rhCount[i]);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Error : calibration data : " + ex.Message);
                MessageBox.Show("Error : C0005\nError Communicating With Device.");
                return;
            }

            // Calibration fits the temperatures and counts; the slope and intercept are shown
            // before the range check, so a failing fit can still be seen.
            Calibration objCalibration = new Calibration(temperature, rhCount);
            textBoxSlope.Text = objCalibration.slope_m.ToString();
            textBoxIntercept.Text = objCalibration.intercept_c.ToString();

            // A slope outside the calibration range (or no fit at all) fails the unit.
            bool calibrationResult = objCalibration.slope_m >= JobCardConstants.CalibrationRangeMin
                && objCalibration.slope_m <= JobCardConstants.CalibrationRangeMax;

            // The batch is stopped whatever the result; a throw from any call in this block turns
            // the result into a fail.
            try
            {
                // The calibration batch ends here.
                device.stopBatch();
                // Only a batch that was still running gets its stop time set to now; one that had
                // already stopped keeps its stored stop.
                if (calibration_status == JobCardConstants.enumTestSatatus.Running)
                {
                    objCalibrationTestRecord.calibration_stop_time = DateTime.Now;
                    objCalibrationTestRecordADO.UpdateCalibrationBatchStopTime(objCalibrationTestRecord);
                }

                if (calibrationResult)
                {
                    // Only a passing slope is written to the logger; a fail leaves the logger's
                    // current scale and offset in place.
                    device.setScaleAndOffset(1, objCalibration.slope_m, objCalibration.intercept_c, device.getScaleAndOffset());
                    // The query kept with the record is the scale and offset the logger now holds.
                    objCalibrationTestRecord.calibration_query = string.Join(",", device.getScaleAndOffset());
                    objCalibrationTestRecordADO.UpdateCalibrationQuery(objCalibrationTestRecord);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Error : calibration : " + ex.Message);
                calibrationResult = false;
            }

            // The result is saved before either branch below, so the record holds it whichever way
            // the form goes on.
            objCalibrationTestRecord.calibration_result = calibrationResult;
            objCalibrationTestRecordADO.UpdateCalibrationTestRecord(objCalibrationTestRecord);

            if (!calibrationResult)
            {
                textBoxCalibrationResult.Text = "Fail";
                MyMessageBox.ShowBox("Calibration fail.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                // The stage is left at CALIBRATION for another attempt.
                recordFailure(JobCardConstants.enumStage.CALIBRATION);
                showStatus(JobCardConstants.enumStage.CALIBRATION.GetHashCode());
                return;
            }

            textBoxCalibrationResult.Text = "Pass";

            // The normal batch follows on the same logger.
            DateTime start, stop;
            // The normal batch replaces the calibration batch on the logger; if its set-up throws,
            // the stage stays CALIBRATION even though the new scale and offset are already
            // written.
            try
            {
                setUpBatch(device, JobCardConstants.normal_batch_interval, JobCardConstants.normal_batch_hours,
                    JobCardConstants.normal_batch_alaramHiTemp, JobCardConstants.normal_batch_alaramLowTemp,
                    JobCardConstants.normal_batch_alarmHiRH, JobCardConstants.normal_batch_alarmLowRH,
                    JobCardConstants.normal_batch_unit, JobCardConstants.normal_batch_display_permenant_on, out start, out stop);
            }
            catch (Exception ex)
            {
                Logger.Log("Error : normal batch : " + ex.Message);
                MessageBox.Show("Error during batch configuration.", "Error", MessageBoxButtons.OK);
                showStatus(JobCardConstants.enumStage.CALIBRATION.GetHashCode());
                return;
            }

            // The stage advances only after the logger has accepted the normal batch.
            updateStage(JobCardConstants.enumStage.NORMAL_BATCH);
            MyMessageBox.ShowBox("Calibration sucessful.\nNormal batch set till " + stop.ToString() + ".", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
            showStatus(JobCardConstants.enumStage.NORMAL_BATCH.GetHashCode());
        }

        private void btnCheckNormalBatch_Click(object sender, EventArgs e)
        {
            LittleMasterDevice device = getDevice();
            if ((!CommonFunctions.CheckDeviceIsConnected()) || device == null)
            {
                MessageBox.Show("Error : C0005\nError Communicating With Device.");
                return;
            }

            // The normal batch is the one on the logger; it is checked once the logger's clock
            // has passed its stop time.
            BatchConfiguration bc;
            try
            {
                device.readBatchConfiguration();
                bc = device.getBatchConfiguration();
                // Start and stop are DateTime ticks, the form setUpBatch writes, and here the
                // logger's own clock is compared with them; while that clock is earlier, nothing
                // is downloaded.
                if (device.getDeviceRTC().Ticks < bc.getStopTime())
                {
                    MyMessageBox.ShowBox("Normal batch is running till " + new DateTime(bc.getStopTime()).ToString() + ".", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Error : C0005\nError Communicating With Device.");
                return;
            }

            // The download file name is built from the product code and the NormalBatch tag.
            downloadedLMFile = CommonFunctions.NextDownloadFile(lblDeviceId.Text, "NormalBatch");

            try
            {
                // A failed download takes the main window offline and returns with no result shown
                // and no record saved.
                CurrentFomInstance.GetLmView().downloadStoredBatchFromLM(downloadedLMFile);
            }
            catch (Exception)
            {
                refObject.lmView.goOffline();
                return;
            }

            bool normalBatchResult;
            // Limits are passed low then high, for temperature and then RH; any throw, such as an
            // unreadable file, shows Fail but saves no record and leaves the stage at
            // NORMAL_BATCH.
            try
            {
                // Every reading must lie within the normal batch's alarm limits.
                normalBatchResult = CommonFunctions.IsWithinLimits(CurrentFomInstance.GetLmView().GetLmData(downloadedLMFile),
                    JobCardConstants.normal_batch_alaramLowTemp, JobCardConstants.normal_batch_alaramHiTemp,
                    JobCardConstants.normal_batch_alarmLowRH, JobCardConstants.normal_batch_alarmHiRH);
            }
            catch
            {
                MessageBox.Show("File is not valid.");
                textBoxNormalBatchResult.Text = "Fail";
                return;
            }
            // View Data is enabled once the file has been read, whether it passed or failed.
            btnViewData.Enabled = true;

            CalibrationTestRecordADO objCalibrationTestRecordADO = new CalibrationTestRecordADO();
            NormalBatchRecord objNormalBatchRecord = new NormalBatchRecord();
            objNormalBatchRecord.lmview_test_record_id = objIdMapping.lmview_test_record_id;
            // Max takes the highest calibration record id, linking this result to the latest
            // calibration.
            objNormalBatchRecord.calibration_test_record_id = objCalibrationTestRecordADO
                .GetAllCalibrationTestRecordForBasicTestRecord(objIdMapping.lmview_test_record_id)
                .Max(x => x.calibration_test_record_id);
            // The saved start and stop come from the logger's configuration read above, not from
            // the database.
            objNormalBatchRecord.normal_batch_start_time = new DateTime(bc.getStartTime());
            objNormalBatchRecord.normal_batch_stop_time = new DateTime(bc.getStopTime());
            objNormalBatchRecord.normal_batch_result = normalBatchResult;
            NormalBatchRecordADO objNormalBatchRecordADO = new NormalBatchRecordADO();
            objNormalBatchRecordADO.SaveNormalBatchRecord(objNormalBatchRecord);

            if (normalBatchResult)
            {
                textBoxNormalBatchResult.Text = "Pass";
                // The check button is disabled directly, as showStatus is not run again on a pass.
                updateStage(JobCardConstants.enumStage.RAMP_TEST);
                btnCheckNormalBatch.Enabled = false;
                lblMessage.Text = "Normal batch passed.";
                MyMessageBox.ShowBox("Normal batch test sucessful.\nContinue testing with the ramp test.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
            }
            else
            {
                textBoxNormalBatchResult.Text = "Fail";
                MyMessageBox.ShowBox("Normal batch test fail.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                // As after a failed ramp test, a unit not scrapped is tested again: from calibration.
                if (!recordFailure(JobCardConstants.enumStage.NORMAL_BATCH))
                {
                    updateStage(JobCardConstants.enumStage.CALIBRATION);
                    // Given CALIBRATION, showStatus turns the check button off and sets the
                    // calibration buttons from the stored calibration status.
                    showStatus(JobCardConstants.enumStage.CALIBRATION.GetHashCode());
                }
            }
        }

        private void btnViewData_Click(object sender, EventArgs e)
        {
            // Opens the file from the last check; the button is enabled only after
            // btnCheckNormalBatch_Click has set downloadedLMFile.
            CurrentFomInstance.GetLmView().openDownloadedBatch(downloadedLMFile);
            CommonFunctions.MinimizeOtherForms(this);
            CurrentFomInstance.GetLmView().Activate();
        }

        private void btnConnectDevice_Click(object sender, EventArgs e)
        {
            // Connecting goes through the main window, which owns the logger that getDevice
            // returns.
            CurrentFomInstance.GetLmView().ConnectDevice();
        }

        /// <summary>
        /// Disposes the designer's component container before the base form.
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
        /// Builds and places the controls and wires the click handlers. setLabel, setButton,
        /// setResultBox and boldFont come from StageFormLayout through the static using, and the
        /// constructor overwrites the device id, device type and rework number texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.btnStartCalibration = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.btnCalibrate = new System.Windows.Forms.Button();
            this.dataGridViewCalibration = new System.Windows.Forms.DataGridView();
            this.label22 = new System.Windows.Forms.Label();
            this.textBoxSlope = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.textBoxIntercept = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.textBoxCalibrationResult = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.btnCheckNormalBatch = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this.textBoxNormalBatchResult = new System.Windows.Forms.TextBox();
            this.btnViewData = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDeviceId = new System.Windows.Forms.Label();
            this.btnConnectDevice = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblTrailCount = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblDeviceType = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCalibration)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // groupBox1
            this.groupBox1.BackColor = System.Drawing.Color.Silver;
            this.groupBox1.Font = boldFont(14.25F);
            this.groupBox1.Location = new System.Drawing.Point(9, 118);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(724, 300);
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Calibration";
            setLabel(this.label20, "label20", "Start Calibration Batch : ", 140, 37);
            setButton(this.btnStartCalibration, "btnStartCalibration", "Start", 552, 25, 166);
            this.btnStartCalibration.Click += new System.EventHandler(this.btnStartCalibration_Click);
            setLabel(this.label21, "label21", "Read Standard Humidities / Calibrate : ", 12, 90);
            setButton(this.btnCalibrate, "btnCalibrate", "Calibrate", 552, 78, 166);
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // dataGridViewCalibration
            this.dataGridViewCalibration.AllowUserToAddRows = false;
            this.dataGridViewCalibration.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCalibration.Columns.Add("standard", "Standard %RH");
            this.dataGridViewCalibration.Columns.Add("temperature", "Temperature");
            this.dataGridViewCalibration.Columns.Add("count", "RH Count");
            this.dataGridViewCalibration.Font = boldFont(9.75F);
            this.dataGridViewCalibration.Location = new System.Drawing.Point(16, 135);
            this.dataGridViewCalibration.Name = "dataGridViewCalibration";
            this.dataGridViewCalibration.ReadOnly = true;
            this.dataGridViewCalibration.RowHeadersVisible = false;
            this.dataGridViewCalibration.Size = new System.Drawing.Size(360, 150);
            setLabel(this.label22, "label22", "Slope : ", 420, 145);
            setResultBox(this.textBoxSlope, "textBoxSlope", 552, 142);
            setLabel(this.label23, "label23", "Intercept : ", 420, 185);
            setResultBox(this.textBoxIntercept, "textBoxIntercept", 552, 182);
            setLabel(this.label24, "label24", "Result : ", 420, 225);
            setResultBox(this.textBoxCalibrationResult, "textBoxCalibrationResult", 552, 222);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.btnStartCalibration);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.btnCalibrate);
            this.groupBox1.Controls.Add(this.dataGridViewCalibration);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.textBoxSlope);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.textBoxIntercept);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.textBoxCalibrationResult);
            // groupBox2
            this.groupBox2.BackColor = System.Drawing.Color.Silver;
            this.groupBox2.Font = boldFont(14.25F);
            this.groupBox2.Location = new System.Drawing.Point(9, 428);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(724, 100);
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Normal Batch";
            setLabel(this.label25, "label25", "Download / Check Normal Batch : ", 60, 37);
            setButton(this.btnCheckNormalBatch, "btnCheckNormalBatch", "Download / Check", 552, 25, 166);
            this.btnCheckNormalBatch.Click += new System.EventHandler(this.btnCheckNormalBatch_Click);
            setLabel(this.label26, "label26", "Result : ", 60, 72);
            setResultBox(this.textBoxNormalBatchResult, "textBoxNormalBatchResult", 230, 68);
            this.textBoxNormalBatchResult.Size = new System.Drawing.Size(120, 29);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.btnCheckNormalBatch);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.textBoxNormalBatchResult);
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
            // CalibrationTest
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
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Location = new System.Drawing.Point(365, 180);
            this.Name = "CalibrationTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Calibration Test";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCalibration)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
