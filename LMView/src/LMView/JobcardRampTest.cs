/*
 * Runs the ramp-test step of a device's job card as a Windows form. The constructor turns the
 * selected product code into an IdMapping record, and that record's lmview_test_record_id keys
 * every later database read and write. It also shows the rework count and device type, and sets
 * the button states from the stored ramp status. Start configures a timed batch on the connected
 * device through the shared main view, sends the ramp command, saves a ramp record and moves the
 * stage to RAMP_TEST. Skip saves a skip record, moves the stage to DAY7_TEST and opens the 7-day
 * dialog. Download saves the batch to a .lm file and parses it into a DataTable, checks every data
 * column for a constant step, then stores the result, the stage or rework count, and the device
 * error counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using com.dalrodor.lmview.ado;

namespace LMView
{
    /// <summary>
    /// Each instance serves the one device whose product code was selected when the form was built;
    /// nothing here reloads objIdMapping afterwards.
    /// </summary>
    public class JobcardRampTest : Form
    {
        /// <summary>
        /// Device link used by downloadStoredBatchFromLM and downloadBatch; the button handlers
        /// instead reach the device through CurrentFomInstance.GetLmView().
        /// </summary>
        LittleMasterDevice littleMasterDevice;
        /// <summary>
        /// GetLmData writes the file name into this object's FILE_NAME before the file readers are
        /// built from it.
        /// </summary>
        public LittleMasterMain littleMasterMain;
        CommonFunctions objCommonFunctions = new CommonFunctions();
        /// <summary>
        /// Loaded once in the constructor; every handler reads lmview_test_record_id from it, so it
        /// must be non-null before any button is used.
        /// </summary>
        IdMapping objIdMapping;
        /// <summary>
        /// Stays null until Download builds a path; View Data opens whatever path is stored here,
        /// and View Data is only enabled after a parse of that path finished without throwing.
        /// </summary>
        string downloadedLMFile = null;

        /// <summary>
        /// The result and error-count text boxes below are disabled in InitializeComponent, so they
        /// act as read-only outputs filled by code.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.TextBox textBoxRampTestResult;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.TextBox textBoxNoErrorCommunicationRampTest;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBoxNoErrorBatteryRampTest;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBoxNoErrorRHRampTest;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBoxNoErrorTempRampTest;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button btnRampTestSkip;
        private System.Windows.Forms.Button btnStartRampTest;
        private System.Windows.Forms.Button btnDownloadRampTest;
        private System.Windows.Forms.Button btnViewData;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDeviceId;
        private System.Windows.Forms.Button btnConnectDevice;
        /// <summary>
        /// Holds the status sentence written by getRampTestStatus, with the newest record's start
        /// and stop times when one exists.
        /// </summary>
        private System.Windows.Forms.Label lblMessage;
        /// <summary>
        /// Carries the rework count as text; the Download handler parses it back with
        /// Convert.ToInt32, so nothing else may write non-numeric text here.
        /// </summary>
        private System.Windows.Forms.Label lblTrailCount;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblDeviceType;
        /// <summary>
        /// Never assigned in InitializeComponent, so Dispose skips it while it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters: controls must exist before labels are written, and objIdMapping must be
        /// loaded before the status lookup and the test record read.
        /// </summary>
        public JobcardRampTest()
        {
            InitializeComponent();

            // Replaces the designer placeholder with the selected code; the split below and
            // GetDeviceTypeFrom both read the code from this label.
            lblDeviceId.Text = JobCardConstants.SelectedProductCode;

            // Disabled at open so it cannot be clicked while downloadedLMFile is still null.
            btnViewData.Enabled = false;

            IdMappingADO objIdMappingADO = new IdMappingADO();
            // The selected product code must hold JobCardConstants.cSeprator. Part 1 is passed
            // first and part 0 second to GetDeviceRecord. A code without the separator throws
            // here.
            string[] arrID = lblDeviceId.Text.Split(JobCardConstants.cSeprator);
            // The rest of the constructor dereferences this result, so a mapping for the code must
            // exist.
            objIdMapping = objIdMappingADO.GetDeviceRecord(arrID[1].Trim(), arrID[0].Trim());

            // This is called before the test record is read, so the button states match the stored
            // ramp status when the form opens.
            getRampTestStatus(objIdMapping.lmview_test_record_id);

            // get basic test record
            TestRecord objTestRecord = new TestRecord();
            TestRecordADO objTestRecordADO = new TestRecordADO();

            // Only rework_number is taken from this record; it seeds the rework label that the
            // Download handler increments.
            objTestRecord = objTestRecordADO.GetTestRecordForTestRecordId(objIdMapping.lmview_test_record_id);
            lblTrailCount.Text = objTestRecord.rework_number.ToString();

            // get device type
            JobCardConstants.enumProducts productType = CommonFunctions.GetDeviceTypeFrom(lblDeviceId.Text);
            // The enum name is shown as is; Start derives the same type again from the label to
            // pick the reading count.
            lblDeviceType.Text = productType.ToString();

            CommonFunctions.CloseOtherForms(this);
        }

        /// <summary>
        /// Stops a running test on the device if there is one, saves a skip record, advances the
        /// stage and then opens the 7-day test as a modal dialog.
        /// </summary>
        private void btnRampTestSkip_Click(object sender, EventArgs e)
        {
            RampTestRecordADO objRampTestRecordADO = new RampTestRecordADO();

            // check is ramp-test is running
            JobCardConstants.enumTestSatatus ramp_test_status = objRampTestRecordADO.CheckRampTestRunning(
                objIdMapping.lmview_test_record_id);

            // A running test is stopped on the device before the skip is saved. Cancelling, or
            // having no connection, leaves the test running and saves nothing.
            if (ramp_test_status == JobCardConstants.enumTestSatatus.Running)
            {
                DialogResult result = MessageBox.Show("Are you sure to stop ramp test.", "", MessageBoxButtons.OKCancel);
                // Only OK continues; the else branch returns so neither the device nor the
                // database is touched.
                if (result == DialogResult.OK)
                {
                    // check device is connected.
                    if ((!CommonFunctions.CheckDeviceIsConnected()) || CurrentFomInstance.GetLmView().littleMasterMain.littleMasterDevice == null)
                    {
                        // Returning here keeps a running test unrecorded as skipped, because the
                        // device could not be told to stop.
                        MessageBox.Show("Error : C0005\nError Communicating With Device.");
                        return;
                    }

                    // The stop goes through the main view's littleMasterMain, the same object
                    // whose device the connection check tested.
                    CurrentFomInstance.GetLmView().littleMasterMain.stopBatch();
                }
                else
                {
                    return;
                }
            }

            RampTestRecord objRampTestRecord = new RampTestRecord();
            objRampTestRecord.lmview_test_record_id = objIdMapping.lmview_test_record_id;
            // A skip stores equal start and stop times together with ramp_test_skip set, so no
            // time window is recorded.
            objRampTestRecord.ramp_test_start_time = DateTime.Now;
            objRampTestRecord.ramp_test_stop_time = DateTime.Now;
            // Only the id, the two times and this flag are set; the result and error-count fields
            // are left at their defaults.
            objRampTestRecord.ramp_test_skip = true;

            objRampTestRecordADO.SaveRampTestRecord(objRampTestRecord);

            TestRecord objTestRecord = new TestRecord();
            TestRecordADO objTestRecordADO = new TestRecordADO();
            // The record is read fresh so the update writes back its current fields with only the
            // stage changed.
            objTestRecord = objTestRecordADO.GetTestRecordForTestRecordId(objIdMapping.lmview_test_record_id);

            // The stage is moved to DAY7_TEST before Day7Test opens, so reopening the job card
            // resumes from the 7-day test.
            objTestRecord.current_stage = JobCardConstants.enumStage.DAY7_TEST.GetHashCode();
            // GetHashCode on an enum returns its numeric value when the enum is int-backed, as
            // enums are by default, which is what current_stage stores.
            objTestRecordADO.UpdateTestRecord(objTestRecord);

            CommonFunctions.CloseOtherForms(this);

            Day7Test objDay7Test = new Day7Test();
            // ShowDialog blocks until the 7-day form closes; Dispose then frees it, and this
            // handler returns with this form still open.
            objDay7Test.ShowDialog();
            objDay7Test.Dispose();
        }

        /// <summary>
        /// Configures a delayed, fixed-length batch on the device, triggers the ramp, and records
        /// the planned window and stage only when the device answers with the start response.
        /// </summary>
        private void btnStartRampTest_Click(object sender, EventArgs e)
        {
            // check device is connected.
            if ((!CommonFunctions.CheckDeviceIsConnected()) || CurrentFomInstance.GetLmView().littleMasterMain.littleMasterDevice == null)
                MessageBox.Show("Error : C0005\nError Communicating With Device.");
            else
            {
                DialogResult result = MessageBox.Show("Are you sure to start ramp test.", "", MessageBoxButtons.OKCancel);
                // Cancel skips everything, so no device command is sent and nothing is saved.
                if (result == DialogResult.OK)
                {
                    int ramp_test_interval_in_seconds = JobCardConstants.ramp_interval;

                    DateTime dtCurrent = DateTime.Now;

                    // These ticks are passed to the device as its current time, and the start tick
                    // count is built from the same value so both share one base.
                    long currentTimeTicks = dtCurrent.Ticks;

                    // start after the configured delay
                    long batchStartTimeTicks = currentTimeTicks +
                        (long)(System.TimeSpan.FromMinutes(JobCardConstants.test_starts_after_minutes).TotalMilliseconds * JobCardConstants.datetime_constant);
                    // Same instant as batchStartTimeTicks; it becomes the saved
                    // ramp_test_start_time.
                    DateTime actual_ramp_test_start_time = new DateTime(batchStartTimeTicks);

                    // start time and then (no. of readings - 1) * ramp_interval
                    JobCardConstants.enumProducts productType = CommonFunctions.GetDeviceTypeFrom(lblDeviceId.Text);
                    int ramp_test_no_of_readings_for_device_type;

                    // Transit and TempWithRhAndDisplay each have their own reading count; every
                    // other product type falls back to ramp_noReadings_for_others.
                    if (productType == JobCardConstants.enumProducts.Transit)
                        ramp_test_no_of_readings_for_device_type = JobCardConstants.ramp_noReadings_for_transit;
                    else if (productType == JobCardConstants.enumProducts.TempWithRhAndDisplay)
                        ramp_test_no_of_readings_for_device_type = JobCardConstants.ramp_noReadings_for_RhWithDisplay;
                    else
                        ramp_test_no_of_readings_for_device_type = JobCardConstants.ramp_noReadings_for_others;

                    // The end is the start plus (readings - 1) intervals, because readings fall on
                    // both ends of the span. Example: 10 readings at 60 s end 540 s after the
                    // start.
                    long batchEndingTimeTicks = batchStartTimeTicks +
                        (System.TimeSpan.FromSeconds(ramp_test_interval_in_seconds * (ramp_test_no_of_readings_for_device_type - 1))).Ticks;
                    // Used only to derive the saved stop time; the device receives the raw
                    // batchEndingTimeTicks.
                    DateTime ramp_test_end_time = new DateTime(batchEndingTimeTicks);

                    // Alarm limits and unit come from constants, so every ramp batch is configured
                    // alike whatever the device type.
                    double ramp_test_alaramHiTemp = JobCardConstants.ramp_alaramHiTemp;
                    double ramp_test_alaramLowTemp = JobCardConstants.ramp_alaramLowTemp;
                    double ramp_test_alarmHiRH = JobCardConstants.ramp_alarmHiRH;
                    double ramp_test_alarmLowRH = JobCardConstants.ramp_alarmLowRH;

                    char ramp_test_unit = JobCardConstants.ramp_unit;

                    // Passed as the last configuration argument, so this batch is set up with
                    // alarm pushing off.
                    bool pushAlarm = false;

                    ///////////// batch setting /////////////
                    bool batch_setup_ok = false;

                    try
                    {
                        // Argument order is operator, batch name, device time, start ticks, end
                        // ticks, interval, reading count, four alarm limits, unit and push flag;
                        // swapping any of the tick values shifts the window.
                        CurrentFomInstance.GetLmView().littleMasterMain.littleMasterDevice.setUpBatchConfiguration("lmoperator",
                            "test_batch",
                            currentTimeTicks,
                            batchStartTimeTicks, // start after the configured delay
                            batchEndingTimeTicks,    // + (no. of readings - 1) * ramp_interval
                            ramp_test_interval_in_seconds,
                            ramp_test_no_of_readings_for_device_type,
                            ramp_test_alaramHiTemp,
                            ramp_test_alaramLowTemp,
                            ramp_test_alarmHiRH,
                            ramp_test_alarmLowRH,
                            ramp_test_unit,
                            pushAlarm);

                        // Reached only when setUpBatchConfiguration returns normally.
                        batch_setup_ok = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error during batch configuration.", "Error", MessageBoxButtons.OK);
                        // Close does not leave the method, so control still falls through to the
                        // flag check below.
                        Close();
                    }

                    // A configuration failure closes the form, but the handler still reaches this
                    // check. The batch_setup_ok flag keeps the ramp command from being sent after
                    // that.
                    if (batch_setup_ok)
                    {
                        // This box blocks until acknowledged, so the operator is prompted before
                        // the ramp command goes out.
                        MessageBox.Show("Press Temp button on device.");
                        
                        // ///////////// start ramp test /////////////
                        string message = CurrentFomInstance.GetLmView().littleMasterMain.littleMasterDevice.RampTest();
                        // Only a reply that begins with RAMP_TEST_RESPONSE counts as started. Any
                        // other reply closes the form without saving a record.
                        bool isStartResponse = message.StartsWith(JobCardConstants.RAMP_TEST_RESPONSE);

                        if (!isStartResponse)
                        {
                            MyMessageBox.ShowBox("Error during Ramp test. Try again.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                            Close();
                            // The return is what stops the save after Close; without it the code
                            // below would still store a record.
                            return;
                        }

                        // Seconds only, so an interval of 90 gives 1 minute 30 seconds; the value
                        // must fit the TimeSpan constructor's range.
                        TimeSpan ramp_test_interval_ts = new TimeSpan(0, 0, ramp_test_interval_in_seconds);

                        RampTestRecord objRampTestRecord = new RampTestRecord();
                        objRampTestRecord.lmview_test_record_id = objIdMapping.lmview_test_record_id;
                        objRampTestRecord.ramp_test_skip = false;
                        // The saved start is the delayed batch start, not the moment the button
                        // was pressed.
                        objRampTestRecord.ramp_test_start_time = actual_ramp_test_start_time;
                        // The saved stop time is one interval before the device end time. With 10
                        // readings at 60 s, it sits 480 s after the start, which is the ninth
                        // reading.
                        objRampTestRecord.ramp_test_stop_time = ramp_test_end_time.Subtract(ramp_test_interval_ts);

                        RampTestRecordADO objRampTestRecordADO = new RampTestRecordADO();

                        // The stage moves to RAMP_TEST only when the ramp record is saved. If the
                        // save fails, the device is already configured but the database still
                        // shows the old stage.
                        bool insertResult = objRampTestRecordADO.SaveRampTestRecord(objRampTestRecord);

                        if (insertResult)
                        {
                            TestRecord objTestRecord = new TestRecord();
                            TestRecordADO objTestRecordADO = new TestRecordADO();
                            // Read again so the stage update carries the stored record's other
                            // fields unchanged.
                            objTestRecord = objTestRecordADO.GetTestRecordForTestRecordId(objIdMapping.lmview_test_record_id);

                            objTestRecord.current_stage = JobCardConstants.enumStage.RAMP_TEST.GetHashCode();
                            objTestRecordADO.UpdateTestRecord(objTestRecord);

                            // Shown before the status refresh, so the message box appears while
                            // the old button states are still on screen.
                            MyMessageBox.ShowBox("Ramp test set sucessfully.\nReconnect device for further testing.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                            // Refreshing the status here updates the button states, so Start is
                            // disabled while the test runs.
                            getRampTestStatus(objIdMapping.lmview_test_record_id);
                        }
                        else
                            MyMessageBox.ShowBox("Ramp test not set.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Downloads the batch to a versioned .lm file, parses it, judges the ramp by equal steps
        /// per column, and stores pass or fail with stage, rework count and error counts.
        /// </summary>
        private void btnDownloadRampTest_Click(object sender, EventArgs e)
        {
            // check device is connected.
            if ((!CommonFunctions.CheckDeviceIsConnected()) || CurrentFomInstance.GetLmView().littleMasterMain.littleMasterDevice == null)
                MessageBox.Show("Error : C0005\nError Communicating With Device.");
            else
            {
                // This name is both the folder under CsvFilePath and the key for the existing-file
                // lookup; the getMaxVersion call repeats it as a literal, so the two must stay
                // equal.
                string testName = "RampTest";

                // The whole product code, separator included, becomes the base file name.
                string fileName = lblDeviceId.Text;

                // An earlier download for this device gets a numeric suffix (max version + 1) so
                // it is not overwritten. The first download keeps the bare device id as its name.
                if (CommonFunctions.isAvailable(fileName, testName, "lm"))
                {
                    // If the highest existing version is 2, this download is saved with suffix _3.
                    int iVersion = CommonFunctions.getMaxVersion(fileName, "RampTest", "lm") + 1;

                    try
                    {
                        fileName = fileName + "_" + iVersion;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("File not found.\n" + ex.Message, "Error");
                        Close();
                        return;
                    }
                }

                // The downloaded file goes to CsvFilePath\RampTest\<device id>[_n].lm. View Data
                // later opens this same path.
                downloadedLMFile = JobCardConstants.CsvFilePath + testName + "\\" + fileName + ".lm";

                /* download and save raw data in a file */
                try
                {
                    // A download failure switches the main view offline and leaves the result
                    // unchanged.
                    CurrentFomInstance.GetLmView().downloadStoredBatchFromLM(downloadedLMFile);
                }
                catch (Exception)
                {
                    MyMessageBox.ShowBox("Error : C0005\nError Communicating With Device....\nSwitching To Offline Mode", "LittleMaster", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                    refObject.lmView.goOffline();
                    // Returning here leaves the result box, View Data and the database as they
                    // were.
                    return;
                }

                // When downloadBatch returns early (the batch has not started, or the file is
                // empty), parsing still runs. A missing or empty file then fails inside the try
                // below as "File is not valid."
                System.Data.DataTable rampData = CurrentFomInstance.GetLmView().GetLmData(downloadedLMFile);

                // Starts as pass; only a step mismatch below sets it to fail.
                bool rampTestRsult = true;

                try
                {
                    // Each column after the first must step by the same amount, to 2 decimals, as
                    // its first two rows. Example: 20.00, 20.50, 21.00 passes; 20.00, 20.50, 21.10
                    // fails. This needs at least two rows, because Rows[1] throws on a shorter
                    // table and the catch below reports the file as not valid.
                    for (int column = 1; column < rampData.Columns.Count; column++)
                    {
                        double o1 = Convert.ToDouble(rampData.Rows[0][column]);
                        double o2 = Convert.ToDouble(rampData.Rows[1][column]);
                        // The 2-decimal rounding keeps floating-point noise from failing equal
                        // steps. Without it, a step of 0.1 could compare as 0.1 against
                        // 0.09999999.
                        double d_odf = Math.Round(o2 - o1, 2);

                        // This starts at row 1, so the first compared step repeats the reference
                        // step, and the last step compared is rows Count-2 to Count-1.
                        for (int row = 1; row < rampData.Rows.Count - 1; row++)
                        {
                            // Rows are read as doubles, so a column whose cells cannot convert
                            // throws and the whole file is reported as not valid.
                            double odf1 = Convert.ToDouble(rampData.Rows[row][column]);
                            double odf2 = Convert.ToDouble(rampData.Rows[row + 1][column]);

                            double d_wp = Math.Round(odf2 - odf1, 2);

                            // Both sides are rounded to 2 decimals, so an exact comparison is
                            // meaningful; a step of 0.50 against 0.49 fails.
                            if (d_odf != d_wp)
                            {
                                rampTestRsult = false;
                                // Leaves the row loop at the first mismatch; the check below then
                                // leaves the column loop, so later columns are not examined.
                                break;
                            }
                        }

                        if (!rampTestRsult)
                        {
                            break;
                        }
                    }


                    if (!rampTestRsult)
                    {
                        MyMessageBox.ShowBox("Ramp test fail.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                        textBoxRampTestResult.Text = "Fail";

                        // The defect dialog is modal and gets this test record id with the
                        // RAMP_TEST stage, so the count update below waits until it closes.
                        LMJobCardDefect lmJobCardDefect = new LMJobCardDefect(objIdMapping.lmview_test_record_id, JobCardConstants.enumStage.RAMP_TEST);
                        lmJobCardDefect.ShowDialog();
                        lmJobCardDefect.Dispose();

                        // The rework count is taken from the label, not the database, so it counts
                        // failures made in this form since it opened, starting from the stored
                        // rework_number. The label must hold an integer here or Convert.ToInt32
                        // throws.
                        int jobCardRejectedCount = Convert.ToInt32(lblTrailCount.Text) + 1;
                        // With a stored rework number of 1, the first failure in this form shows 2
                        // and a second failure shows 3.
                        lblTrailCount.Text = jobCardRejectedCount.ToString();

                        // Once the count reaches REWORK_COUNT, the device is scrapped and every
                        // control on the form is disabled. No further action is possible in this
                        // form.
                        if (jobCardRejectedCount >= JobCardConstants.REWORK_COUNT)
                        {
                            // Scrapping is keyed by the test record id, the same id the defect
                            // dialog received.
                            CommonFunctions.ScrapDevice(objIdMapping.lmview_test_record_id);

                            // Only top-level controls are in this collection, but a disabled group
                            // box also disables the buttons and text boxes inside it.
                            foreach (Control ctrl in Controls)
                                ctrl.Enabled = false;
                        }

                    }
                    else
                    {
                        MyMessageBox.ShowBox("Ramp test sucessful.\nPlease remove device battery and reconnect device.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                        // The pass path opens no defect dialog and leaves the rework label
                        // unchanged.
                        textBoxRampTestResult.Text = "Pass";

                        TestRecord objTestRecord = new TestRecord();
                        TestRecordADO objTestRecordADO = new TestRecordADO();
                        objTestRecord = objTestRecordADO.GetTestRecordForTestRecordId(objIdMapping.lmview_test_record_id);

                        objTestRecord.current_stage = JobCardConstants.enumStage.DAY7_TEST.GetHashCode();
                        // Moves the stage straight to DAY7_TEST, the same stage the Skip handler
                        // sets.
                        objTestRecordADO.UpdateTestRecord(objTestRecord);
                    }

                    // View Data is enabled only after a parse that did not throw, so it always
                    // opens a file that has been checked.
                    btnViewData.Enabled = true;
                    // This runs on both pass and fail and stores the error counts with the result.
                    // On a pass, it runs after the stage has already moved to DAY7_TEST.
                    getNoOfErrorInDeviceAfterRampTest(rampTestRsult);
                }
                catch
                {
                    MessageBox.Show("File is not valid.");
                    // The catch covers the whole block, including the result dialogs, the stage
                    // update and the error-count step, not only the parsing.
                    textBoxRampTestResult.Text = "Fail";
                }
            }

        }

        /// <summary>
        /// Reads the device error counters, shows them, and writes them with the pass or fail
        /// result onto the newest ramp record of this test record.
        /// </summary>
        private void getNoOfErrorInDeviceAfterRampTest(bool ramp_test_result)
        {
            // At least four counts are expected, in the order temperature, RH, battery,
            // communication. A shorter array throws here.
            int[] noErrorCount = refObject.objModbus.getErrorData();

            // The counts are turned to strings for the text boxes and converted back to integers
            // for the record, so both show the same values.
            string strError1 = noErrorCount[0].ToString();
            string strError2 = noErrorCount[1].ToString();
            string strError3 = noErrorCount[2].ToString();
            string strError4 = noErrorCount[3].ToString();

            textBoxNoErrorTempRampTest.Text = strError1;
            textBoxNoErrorRHRampTest.Text = strError2;
            textBoxNoErrorBatteryRampTest.Text = strError3;
            textBoxNoErrorCommunicationRampTest.Text = strError4;

            // get last ramp test record
            RampTestRecord objRampTestRecord = new RampTestRecord();
            objRampTestRecord.lmview_test_record_id = objIdMapping.lmview_test_record_id;
            // The new object carries only the id, the four counts and the result; the record id is
            // added below once the newest record is known.
            objRampTestRecord.error_in_temp_measurement = Convert.ToInt32(strError1);
            objRampTestRecord.error_in_RM_measurement = Convert.ToInt32(strError2);
            objRampTestRecord.error_in_bettery = Convert.ToInt32(strError3);
            objRampTestRecord.error_in_communication = Convert.ToInt32(strError4);
            objRampTestRecord.ramp_test_result = ramp_test_result;

            RampTestRecordADO objRampTestRecordADO = new RampTestRecordADO();
            // All ramp records for this test record are fetched to find which one to update.
            List<RampTestRecord> objRampTestRecords = objRampTestRecordADO
                    .GetAllRampTestRecordForBasicTestRecord(objIdMapping.lmview_test_record_id);
            //limitation of one test record per device
            if (objRampTestRecords.Count > 0)
            {
                List<int> RampTestRecordIds = objRampTestRecords
                    .Select(RampTestRecord => RampTestRecord.ramp_test_record_id)
                    .ToList();

                // The highest id is taken as the newest; with records 4 and 9 the update targets
                // 9.
                int testRecordID = RampTestRecordIds.Max();
                objRampTestRecord.ramp_test_record_id = testRecordID;

                // When no ramp record exists, the branch is skipped and the counts appear on
                // screen only.
                bool updateResult = objRampTestRecordADO.UpdateRampTestRecord(objRampTestRecord);
            }
        }

        /// <summary>
        /// Reads the device's batch configuration first, because downloadBatch relies on
        /// getBatchConfiguration for the start-time check.
        /// </summary>
        public void downloadStoredBatchFromLM(String lmFile)
        {
            try
            {
                try
                {
                    ////read batch configuration from lmdevice
                    littleMasterDevice.readBatchConfiguration();

                    //download data from lm
                    downloadBatch(lmFile);
                }
                catch (Exception)
                {
                    // The bare rethrow passes the failure on unchanged to the outer handler.
                    throw;
                }
            }
            catch (Exception se)
            {
                // The failure is logged, shown to the operator and logged again with its code
                // before it is passed on.
                Logger.Log("Error : Download Stored Batch From LM : " + se.Message);
                MyMessageBox.ShowBox("Error : C0005\nError Communicating With Device....\nSwitching To Offline Mode", "LittleMaster", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                Logger.Log("Error : C0005");
                // The exception is rethrown after the message, so the caller also handles it. The
                // caller then switches the view to offline mode.
                throw;
            }
        }

        /// <summary>
        /// Compares the batch start with the device clock, downloads into lmFile, and reports
        /// success only when the file holds at least one byte.
        /// </summary>
        public void downloadBatch(String lmFile)
        {
            String fileName = lmFile;

            //get time of device
            DateTime deviceCurrentTime = littleMasterDevice.getDeviceRTC();
            //get batch configuration
            BatchConfiguration bc = littleMasterDevice.getBatchConfiguration();

            // The batch start time is compared in ticks with the device clock. Downloading before
            // the start is refused so that no partial file is read.
            if (bc.getStartTime() > deviceCurrentTime.Ticks)
            {
                MyMessageBox.ShowBox("Can not download.\nBatch has not started yet!!", "Warning", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                // Returns without an exception, so a caller carries on as if the download had
                // finished.
                return;
            }

            try
            {
                String testName = bc.getBatchName();
                Int64 testStarttime = bc.getStartTime();
                // Writes straight to the given path; the empty-file check below reads the same
                // path.
                littleMasterDevice.downloadDataFromLittleMaster(fileName);
                // If nothing was downloaded then no sense in creating a file and just return
                if (System.IO.File.ReadAllBytes(fileName).Length < 1)
                {
                    return;
                }
                // Shown only after a download that produced a non-empty file.
                MyMessageBox.ShowBox("Download Successful.", "Information",
                    MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
            }
            catch (Exception)
            {
                // Any failure during the download disconnects the device before the exception is
                // rethrown to the caller.
                littleMasterDevice.disconnectDevice();
                // A bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Opens the last downloaded file in the main view, then brings that view forward.
        /// </summary>
        private void btnViewData_Click(object sender, EventArgs e)
        {
            CurrentFomInstance.GetLmView().openDownloadedBatch(downloadedLMFile);
            CommonFunctions.MinimizeOtherForms(this);
            // Activate runs after the other forms are minimized, so the main view ends up in
            // front.
            CurrentFomInstance.GetLmView().Activate();
        }

        /// <summary>
        /// Builds a table with a time column and, per enabled device, one value column for its unit
        /// plus one more for 'B' sensors, limits it to the file's time window, then loads the rows.
        /// </summary>
        public System.Data.DataTable GetLmData(String fileName)
        {
            System.Data.DataTable mydata = new System.Data.DataTable();
            // FILE_NAME is set first because the reader objects below are built from it.
            littleMasterMain.FILE_NAME = fileName;

            LittleMasterFile lmFile = new LittleMasterFile(littleMasterMain.FILE_NAME, "r");

            LittleMasterFileData lmFileData = new LittleMasterFileData(littleMasterMain.FILE_NAME);

            LittleMasterDataTable lmFileDataTable = new LittleMasterDataTable(lmFileData);
            // The file stores times as milliseconds, which are scaled by 10000 to ticks and then
            // offset by a fixed tick count. Both filters must use the same conversion or rows fall
            // outside the window.
            lmFileDataTable.filterMinDateTime = new DateTime(lmFileData.getStartTime() * 10000L + 621356166000000000L);
            // Scaling by 10000 turns milliseconds into ticks, so a stop 1000 ms after the start
            // gives a maximum 10,000,000 ticks (one second) after the minimum.
            lmFileDataTable.filterMaxDateTime = new DateTime(lmFileData.getStopTime() * 10000L + 621356166000000000L);

            //Set column names in drop down
            lmFileDataTable.initColumnList();
            // Column list 0 is always set up as the time column. List 1 or 3 is picked by the file
            // unit ('C' or 'F'), and list 2 is added for 'B' sensors. The columns added below must
            // follow this same per-device order.
            lmFileDataTable.setColumnList(0);

            // A unit other than 'C' or 'F' sets neither list 1 nor list 3.
            if (lmFileData.getUnit() == 'C')
                lmFileDataTable.setColumnList(1);

            if (lmFileData.getUnit() == 'F')
                lmFileDataTable.setColumnList(3);

            if (lmFileData.getSupportedSensors() == 'B')
                lmFileDataTable.setColumnList(2);

            // Column 0 is the DateTime column. The ramp check skips it and reads every later
            // column as a double.
            lmFileDataTable.Columns.Add(lmFileDataTable.getColumnName(0), System.Type.GetType("System.DateTime"));

            // A device with unit 'C' and sensors 'B' adds two columns in this order: temperature
            // from list 1, then list 2.
            foreach (LMDevice lmDevice in lmFileData.getEnableLMDevices())
            {

                if (lmDevice.BatchConfiguration.getUnit() == 'C')
                {
                    // The column name joins the serial number and list name with a newline; two
                    // enabled devices with the same serial would hit the same name, and DataTable
                    // throws on a duplicate column name.
                    lmFileDataTable.Columns.Add(lmDevice.SerialNumber + "\n" + lmFileDataTable.getColumnName(1), System.Type.GetType("System.Double"));
                    // The caption is set to the same text as the name, so display and lookup use
                    // one string.
                    lmFileDataTable.Columns[lmFileDataTable.Columns.Count - 1].Caption = lmDevice.SerialNumber + "\n" + lmFileDataTable.getColumnName(1);
                }

                if (lmDevice.BatchConfiguration.getUnit() == 'F')
                {
                    lmFileDataTable.Columns.Add(lmDevice.SerialNumber + "\n" + lmFileDataTable.getColumnName(3), System.Type.GetType("System.Double"));
                    lmFileDataTable.Columns[lmFileDataTable.Columns.Count - 1].Caption = lmDevice.SerialNumber + "\n" + lmFileDataTable.getColumnName(3);
                }

                if (lmDevice.SupportedSensors == 'B')
                {
                    lmFileDataTable.Columns.Add(lmDevice.SerialNumber + "\n" + lmFileDataTable.getColumnName(2), System.Type.GetType("System.Double"));
                    lmFileDataTable.Columns[lmFileDataTable.Columns.Count - 1].Caption = lmDevice.SerialNumber + "\n" + lmFileDataTable.getColumnName(2);
                }
            }

            //Generate rows
            lmFileDataTable.loadDataTable();
            // Returned as a DataTable, so callers index rows and columns without knowing the
            // device layout.
            return lmFileDataTable;
        }


        private void btnConnectDevice_Click(object sender, EventArgs e)
        {
            // The connection is made by the main view; this form's button states are not refreshed
            // here.
            CurrentFomInstance.GetLmView().ConnectDevice();
        }

        /// <summary>
        /// Reads the stored status, adds the newest record's times to the message, sets Start and
        /// Download accordingly and returns the status; both callers here ignore the return value.
        /// </summary>
        private JobCardConstants.enumTestSatatus getRampTestStatus(int lm_test_record_id)
        {
            RampTestRecordADO objRampTestRecordADO = new RampTestRecordADO();
            JobCardConstants.enumTestSatatus ramp_test_status = objRampTestRecordADO.CheckRampTestRunning(lm_test_record_id);

            string text = "";

            // NotPerformed means no ramp record exists. Every other status reads the newest
            // record's times, so those statuses need at least one record.
            if (ramp_test_status != JobCardConstants.enumTestSatatus.NotPerformed)
            {
                // The last list element is treated as the newest record, so this depends on the
                // order the list comes back in.
                List<RampTestRecord> objRampTestRecords = objRampTestRecordADO
                    .GetAllRampTestRecordForBasicTestRecord(lm_test_record_id);
                text = " [ start time : "
                    + objRampTestRecords[objRampTestRecords.Count - 1].ramp_test_start_time.ToString()
                    + " and stop time : "
                    + objRampTestRecords[objRampTestRecords.Count - 1].ramp_test_stop_time.ToString() + " ]";
            }

            // Download is enabled only when the status is Stopped. Start stays disabled only while
            // a test is running.
            if (ramp_test_status == JobCardConstants.enumTestSatatus.NotStarted)
            {
                btnStartRampTest.Enabled = true;
                btnDownloadRampTest.Enabled = false;

                // The text suffix is empty only for NotPerformed, so every other branch shows the
                // stored times.
                lblMessage.Text = "Ramp test not started." + text;
            }
            else if (ramp_test_status == JobCardConstants.enumTestSatatus.Stopped)
            {
                btnStartRampTest.Enabled = true;
                btnDownloadRampTest.Enabled = true;

                lblMessage.Text = "Ramp test stopped." + text;
            }
            else if (ramp_test_status == JobCardConstants.enumTestSatatus.Running)
            {
                btnStartRampTest.Enabled = false;
                btnDownloadRampTest.Enabled = false;

                // Both buttons are off while running, so only Skip can change the state.
                lblMessage.Text = "Ramp test is running." + text;
            }
            else if (ramp_test_status == JobCardConstants.enumTestSatatus.NotPerformed)
            {
                btnStartRampTest.Enabled = true;
                btnDownloadRampTest.Enabled = false;

                // No times are appended here, matching the case where no record exists.
                lblMessage.Text = "Ramp test not performed.";
            }

            // A status outside these four cases changes neither the buttons nor the message.
            return ramp_test_status;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs whether or not components exists.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control; the Click handlers for Download, Start, Skip, View
        /// Data and Connect are attached here, and the device id and type texts are placeholders
        /// that the constructor overwrites.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label71 = new System.Windows.Forms.Label();
            this.textBoxRampTestResult = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label70 = new System.Windows.Forms.Label();
            this.textBoxNoErrorCommunicationRampTest = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxNoErrorBatteryRampTest = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxNoErrorRHRampTest = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxNoErrorTempRampTest = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.btnDownloadRampTest = new System.Windows.Forms.Button();
            this.btnStartRampTest = new System.Windows.Forms.Button();
            this.label69 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.btnRampTestSkip = new System.Windows.Forms.Button();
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
            // groupBox9
            this.groupBox9.BackColor = System.Drawing.Color.Silver;
            this.groupBox9.Controls.Add(this.label71);
            this.groupBox9.Controls.Add(this.textBoxRampTestResult);
            this.groupBox9.Controls.Add(this.label15);
            this.groupBox9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox9.Location = new System.Drawing.Point(9, 456);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(724, 68);
            this.groupBox9.TabIndex = 77;
            this.groupBox9.TabStop = false;
            // label71
            this.label71.AutoSize = true;
            this.label71.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label71.Location = new System.Drawing.Point(212, 0);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(174, 24);
            this.label71.TabIndex = 78;
            this.label71.Text = "Ramp Test Result";
            // textBoxRampTestResult
            this.textBoxRampTestResult.Enabled = false;
            this.textBoxRampTestResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxRampTestResult.Location = new System.Drawing.Point(550, 28);
            this.textBoxRampTestResult.Name = "textBoxRampTestResult";
            this.textBoxRampTestResult.Size = new System.Drawing.Size(166, 29);
            this.textBoxRampTestResult.TabIndex = 77;
            // label15
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(194, 34);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(192, 24);
            this.label15.TabIndex = 76;
            this.label15.Text = "Ramp Test Result : ";
            // groupBox7
            this.groupBox7.BackColor = System.Drawing.Color.Silver;
            this.groupBox7.Controls.Add(this.label70);
            this.groupBox7.Controls.Add(this.textBoxNoErrorCommunicationRampTest);
            this.groupBox7.Controls.Add(this.label14);
            this.groupBox7.Controls.Add(this.textBoxNoErrorBatteryRampTest);
            this.groupBox7.Controls.Add(this.label16);
            this.groupBox7.Controls.Add(this.textBoxNoErrorRHRampTest);
            this.groupBox7.Controls.Add(this.label17);
            this.groupBox7.Controls.Add(this.textBoxNoErrorTempRampTest);
            this.groupBox7.Controls.Add(this.label18);
            this.groupBox7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox7.Location = new System.Drawing.Point(10, 251);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(723, 196);
            this.groupBox7.TabIndex = 75;
            this.groupBox7.TabStop = false;
            // label70
            this.label70.AutoSize = true;
            this.label70.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label70.Location = new System.Drawing.Point(204, 0);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(222, 24);
            this.label70.TabIndex = 74;
            this.label70.Text = "No. of Errors in Device";
            // textBoxNoErrorCommunicationRampTest
            this.textBoxNoErrorCommunicationRampTest.Enabled = false;
            this.textBoxNoErrorCommunicationRampTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxNoErrorCommunicationRampTest.Location = new System.Drawing.Point(549, 156);
            this.textBoxNoErrorCommunicationRampTest.Name = "textBoxNoErrorCommunicationRampTest";
            this.textBoxNoErrorCommunicationRampTest.Size = new System.Drawing.Size(166, 29);
            this.textBoxNoErrorCommunicationRampTest.TabIndex = 73;
            // label14
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(130, 162);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(249, 24);
            this.label14.TabIndex = 72;
            this.label14.Text = "Error in Communication : ";
            // textBoxNoErrorBatteryRampTest
            this.textBoxNoErrorBatteryRampTest.Enabled = false;
            this.textBoxNoErrorBatteryRampTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxNoErrorBatteryRampTest.Location = new System.Drawing.Point(549, 114);
            this.textBoxNoErrorBatteryRampTest.Name = "textBoxNoErrorBatteryRampTest";
            this.textBoxNoErrorBatteryRampTest.Size = new System.Drawing.Size(166, 29);
            this.textBoxNoErrorBatteryRampTest.TabIndex = 71;
            // label16
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(213, 115);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(167, 24);
            this.label16.TabIndex = 70;
            this.label16.Text = "Error in Battery : ";
            // textBoxNoErrorRHRampTest
            this.textBoxNoErrorRHRampTest.Enabled = false;
            this.textBoxNoErrorRHRampTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxNoErrorRHRampTest.Location = new System.Drawing.Point(550, 72);
            this.textBoxNoErrorRHRampTest.Name = "textBoxNoErrorRHRampTest";
            this.textBoxNoErrorRHRampTest.Size = new System.Drawing.Size(166, 29);
            this.textBoxNoErrorRHRampTest.TabIndex = 69;
            // label17
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(114, 73);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(266, 24);
            this.label17.TabIndex = 68;
            this.label17.Text = "Error in RH Measurement : ";
            // textBoxNoErrorTempRampTest
            this.textBoxNoErrorTempRampTest.Enabled = false;
            this.textBoxNoErrorTempRampTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxNoErrorTempRampTest.Location = new System.Drawing.Point(550, 28);
            this.textBoxNoErrorTempRampTest.Name = "textBoxNoErrorTempRampTest";
            this.textBoxNoErrorTempRampTest.Size = new System.Drawing.Size(166, 29);
            this.textBoxNoErrorTempRampTest.TabIndex = 67;
            // label18
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(23, 32);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(357, 24);
            this.label18.TabIndex = 66;
            this.label18.Text = "Error in Temperature Measurement : ";
            // groupBox8
            this.groupBox8.BackColor = System.Drawing.Color.Silver;
            this.groupBox8.Controls.Add(this.btnDownloadRampTest);
            this.groupBox8.Controls.Add(this.btnStartRampTest);
            this.groupBox8.Controls.Add(this.label69);
            this.groupBox8.Controls.Add(this.label21);
            this.groupBox8.Controls.Add(this.label20);
            this.groupBox8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox8.Location = new System.Drawing.Point(9, 118);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(724, 125);
            this.groupBox8.TabIndex = 76;
            this.groupBox8.TabStop = false;
            // btnDownloadRampTest
            this.btnDownloadRampTest.BackColor = System.Drawing.Color.Black;
            this.btnDownloadRampTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDownloadRampTest.ForeColor = System.Drawing.Color.White;
            this.btnDownloadRampTest.Location = new System.Drawing.Point(551, 67);
            this.btnDownloadRampTest.Name = "btnDownloadRampTest";
            this.btnDownloadRampTest.Size = new System.Drawing.Size(166, 48);
            this.btnDownloadRampTest.TabIndex = 80;
            this.btnDownloadRampTest.Text = "Download";
            this.btnDownloadRampTest.UseVisualStyleBackColor = false;
            this.btnDownloadRampTest.Click += new System.EventHandler(this.btnDownloadRampTest_Click);
            // btnStartRampTest
            this.btnStartRampTest.BackColor = System.Drawing.Color.Black;
            this.btnStartRampTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartRampTest.ForeColor = System.Drawing.Color.White;
            this.btnStartRampTest.Location = new System.Drawing.Point(552, 13);
            this.btnStartRampTest.Name = "btnStartRampTest";
            this.btnStartRampTest.Size = new System.Drawing.Size(166, 48);
            this.btnStartRampTest.TabIndex = 79;
            this.btnStartRampTest.Text = "Start";
            this.btnStartRampTest.UseVisualStyleBackColor = false;
            this.btnStartRampTest.Click += new System.EventHandler(this.btnStartRampTest_Click);
            // label69
            this.label69.AutoSize = true;
            this.label69.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label69.Location = new System.Drawing.Point(237, 0);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(110, 24);
            this.label69.TabIndex = 54;
            this.label69.Text = "Ramp Test";
            // label21
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(205, 37);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(181, 24);
            this.label21.TabIndex = 50;
            this.label21.Text = "Start Ramp Test :  ";
            // label20
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(77, 79);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(304, 24);
            this.label20.TabIndex = 52;
            this.label20.Text = "Download / Check Ramp Test : ";
            // btnRampTestSkip
            this.btnRampTestSkip.BackColor = System.Drawing.Color.Black;
            this.btnRampTestSkip.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRampTestSkip.ForeColor = System.Drawing.Color.White;
            this.btnRampTestSkip.Location = new System.Drawing.Point(561, 33);
            this.btnRampTestSkip.Name = "btnRampTestSkip";
            this.btnRampTestSkip.Size = new System.Drawing.Size(168, 48);
            this.btnRampTestSkip.TabIndex = 78;
            this.btnRampTestSkip.Text = "Skip RAMP Test";
            this.btnRampTestSkip.UseVisualStyleBackColor = false;
            this.btnRampTestSkip.Click += new System.EventHandler(this.btnRampTestSkip_Click);
            // btnViewData
            this.btnViewData.BackColor = System.Drawing.Color.Black;
            this.btnViewData.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewData.ForeColor = System.Drawing.Color.White;
            this.btnViewData.Location = new System.Drawing.Point(207, 534);
            this.btnViewData.Name = "btnViewData";
            this.btnViewData.Size = new System.Drawing.Size(287, 48);
            this.btnViewData.TabIndex = 79;
            this.btnViewData.Text = "View Data";
            this.btnViewData.UseVisualStyleBackColor = false;
            this.btnViewData.Click += new System.EventHandler(this.btnViewData_Click);
            // label1
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Silver;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(36, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 24);
            this.label1.TabIndex = 86;
            this.label1.Text = "Device Id :";
            // lblDeviceId
            this.lblDeviceId.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblDeviceId.AutoSize = true;
            this.lblDeviceId.BackColor = System.Drawing.Color.Silver;
            this.lblDeviceId.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeviceId.Location = new System.Drawing.Point(151, 3);
            this.lblDeviceId.Name = "lblDeviceId";
            this.lblDeviceId.Size = new System.Drawing.Size(98, 24);
            this.lblDeviceId.TabIndex = 85;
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
            this.lblMessage.Size = new System.Drawing.Size(0, 13);
            this.lblMessage.TabIndex = 87;
            // lblTrailCount
            this.lblTrailCount.AutoSize = true;
            this.lblTrailCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrailCount.ForeColor = System.Drawing.Color.Blue;
            this.lblTrailCount.Location = new System.Drawing.Point(695, 4);
            this.lblTrailCount.Name = "lblTrailCount";
            this.lblTrailCount.Size = new System.Drawing.Size(38, 24);
            this.lblTrailCount.TabIndex = 89;
            this.lblTrailCount.Text = "----";
            // label60
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.ForeColor = System.Drawing.Color.Black;
            this.label60.Location = new System.Drawing.Point(510, 4);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(179, 24);
            this.label60.TabIndex = 88;
            this.label60.Text = "Rework Number : ";
            // label3
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Silver;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(139, 24);
            this.label3.TabIndex = 95;
            this.label3.Text = "Device Type :";
            // lblDeviceType
            this.lblDeviceType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblDeviceType.AutoSize = true;
            this.lblDeviceType.BackColor = System.Drawing.Color.Silver;
            this.lblDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeviceType.Location = new System.Drawing.Point(151, 33);
            this.lblDeviceType.Name = "lblDeviceType";
            this.lblDeviceType.Size = new System.Drawing.Size(73, 24);
            this.lblDeviceType.TabIndex = 94;
            this.lblDeviceType.Text = "Transit";
            // JobcardRampTest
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
            this.Controls.Add(this.btnRampTestSkip);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox8);
            this.Location = new System.Drawing.Point(365, 180);
            this.Name = "JobcardRampTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "RampTest";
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
