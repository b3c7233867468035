/*
 * Drives the LMView production-test stage forms end to end through the job-card console, against a
 * PostgreSQL database named by LMVIEW_DB and a LoggerSim server. Each test builds a Production,
 * which starts the logger server, points the program's modbus settings at it and opens the main
 * window and the console. NewUnit then inserts a unit at a chosen stage. Form actions must be
 * registered with Dialogs.When before ContinueTesting clicks Submit, because the stage form opens
 * as a modal dialog inside that click, and a WinForms timer in Dialogs answers it, message boxes
 * and the defect form while the modal loop runs. Results are read back with Row, Scalar and the
 * logger's registers, and Dispose takes the window offline before stopping the logger.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Npgsql;
using Xunit;

namespace LMView.Tests
{
    /// <summary>
    /// The production-test stages after Fire MEI, each opened from the job-card console
    /// (LMJobCard_New) as the operator does: job card, calibration and normal batch, 7-day test,
    /// the calibration certificate and the yearly Excel reports; against PostgreSQL (LMVIEW_DB)
    /// and the stand-in logger (stubs/LoggerSim), started here on a free port.
    /// </summary>
    public class StageFormTests
    {
        [Fact]
        public void JobCardWithinTheLimitsIsSavedAndMovesTheUnitToCalibration()
        {
            // Speed 1 keeps the logger's clock at real time, which is enough because the job card
            // reads nothing time-based.
            using (Production production = new Production(1))
            {
                Unit unit = production.NewUnit(JobCardConstants.enumStage.JOBCARD);
                // Registered before ContinueTesting: the form only opens inside the Submit click,
                // and the Dialogs timer runs this action from within that modal loop.
                production.Dialogs.When<JobcardForm>(form =>
                {
                    // fillJobCard also fills the sleep currents (20 and 5), the three checkboxes
                    // and the QC person, so only the assembly current and the battery voltage vary
                    // between tests.
                    fillJobCard(form, "2.5", "3.1");
                    click(form, "btnSave");
                    form.Close();
                });
                production.ContinueTesting(unit);

                // Row returns values with their database types, so the expected array mixes
                // doubles, strings and a bool, and Assert.Equal compares it element by element.
                object[] record = production.Row("SELECT assembly_current, sleep_current_display_on, sleep_current_display_off, bettery_voltage, version, qc_person, test_result FROM lmview_jobcard_record WHERE lmview_test_record_id = @p0", unit.Id);
                Assert.Equal(new object[] { 2.5, 20.0, 5.0, 3.1, "V 5.02", "Ann", true }, record);
                // A passing job card moves the test record on to stage 3 and leaves the rework
                // count at 0.
                Assert.Equal(new object[] { 3, 0 }, production.Row("SELECT current_stage, rework_number FROM lmview_test_record WHERE lmview_test_record_id = @p0", unit.Id));
            }
        }

        [Fact]
        public void JobCardOutOfTheLimitsIsSavedAsFailedAndItsDefectRecordedWithOneMoreRework()
        {
            using (Production production = new Production(1))
            {
                Unit unit = production.NewUnit(JobCardConstants.enumStage.JOBCARD);
                production.Dialogs.When<JobcardForm>(form =>
                {
                    // A battery voltage above BATTERY_VOLTAGE_MAX (3.3 V).
                    fillJobCard(form, "2.5", "3.4");
                    // Saving a failed job card opens the defect form, which the Dialogs timer
                    // answers by ticking the first defect and submitting.
                    click(form, "btnSave");
                    form.Close();
                });
                production.ContinueTesting(unit);

                // The failed job card is still stored, with its out-of-range voltage and
                // test_result false.
                Assert.Equal(new object[] { 3.4, false }, production.Row("SELECT bettery_voltage, test_result FROM lmview_jobcard_record WHERE lmview_test_record_id = @p0", unit.Id));
                // The defect form's first defect, at the job card stage.
                Assert.Equal(new object[] { 2, 0 }, production.Row("SELECT current_stage, rework_number FROM lmview_testing_defects WHERE lmview_test_record_id = @p0", unit.Id));
                // The unit stays at stage 2 while the test record's rework count goes up to 1; the
                // defect row above keeps the count it had before that increase, 0.
                Assert.Equal(new object[] { 2, 1 }, production.Row("SELECT current_stage, rework_number FROM lmview_test_record WHERE lmview_test_record_id = @p0", unit.Id));
            }
        }

        [Fact]
        public void StageFormIsDisposedWhenItsDialogReturnsSoTheFinalizerLeavesItAndTheProgramLivesOn()
        {
            using (Production production = new Production(1))
            {
                Unit unit = production.NewUnit(JobCardConstants.enumStage.JOBCARD);
                // Captured so the test can check, after the dialog has returned, what became of
                // the form object.
                JobcardForm shown = null;
                production.Dialogs.When<JobcardForm>(form =>
                {
                    shown = form;
                    form.Close();
                });
                production.ContinueTesting(unit);
                // ContinueTesting only returns once the modal dialog has closed, so by then the
                // form must already be disposed.
                Assert.True(shown.IsDisposed);

                // A form left undisposed would be disposed on Mono's finalizer thread, which fails
                // on its freed font and ends the process.
                GC.Collect();
                // Waiting for pending finalizers makes a failure on the finalizer thread happen
                // inside this test rather than later in the run.
                GC.WaitForPendingFinalizers();
                // The second collection reclaims the objects whose finalizers have just run.
                GC.Collect();
            }
        }

        [Fact]
        public void CalibrationFitOfTheLoggersHumidityCountsBecomesItsRhScaleAndOffsetAndTheNormalBatchAfterItPasses()
        {
            // The logger's clock runs 1000 times as fast, so the hour of the normal batch takes
            // a few seconds.
            using (Production production = new Production(1000))
            {
                // A unit whose test record is at the calibration stage, so Submit opens the
                // CalibrationTest form.
                Unit unit = production.NewUnit(JobCardConstants.enumStage.CALIBRATION);
                production.Dialogs.When<CalibrationTest>(form =>
                {
                    // Start Calibration writes the calibration record, whose times and result are
                    // checked just below.
                    click(form, "btnStartCalibration");
                    form.Close();
                });
                production.ContinueTesting(unit);
                object[] started = production.Row("SELECT calibration_start_time, calibration_stop_time, calibration_result FROM lmview_calibration_test_record WHERE lmview_test_record_id = @p0", unit.Id);
                // The calibration batch is scheduled to begin 4 to 5 minutes after the click,
                // measured against the PC's clock.
                Assert.InRange(((DateTime)started[0] - DateTime.Now).TotalMinutes, 4, 5);
                // Exactly 60 minutes apart, so the stop time is derived from the start time rather
                // than read separately.
                Assert.Equal(60, ((DateTime)started[1] - (DateTime)started[0]).TotalMinutes);
                // The result stays false until Calibrate succeeds.
                Assert.Equal(false, started[2]);

                // Moves the record ten minutes back, fits the sensor to slope 0.08 and intercept
                // -15, and clicks Calibrate.
                calibrateTenMinutesLater(production, unit);
                // Each of the three prompts is seen both by Texts and by the HumiditySensor
                // handler, which rewrites the raw reading before the prompt is answered.
                Assert.Equal(3, production.Dialogs.Texts.Count(t => t.Contains("standard humidity")));
                // Temperature offset and scale as they were, RH offset x100 and scale x1000.
                Assert.Equal(new short[] { 0, 1000, -1500, 80 }, production.ReadRegisters(40, 4));
                // calibration_query stores the same four register values as a comma-separated
                // string, and the passed calibration flips the result to true.
                Assert.Equal(new object[] { "0,1000,-1500,80", true }, production.Row("SELECT calibration_query, calibration_result FROM lmview_calibration_test_record WHERE lmview_test_record_id = @p0", unit.Id));
                // A passed calibration moves the unit on to stage 4, the normal batch.
                Assert.Equal(4, production.Scalar("SELECT current_stage FROM lmview_test_record WHERE lmview_test_record_id = @p0", unit.Id));

                // Waits on the logger's fast clock until the hour of the normal batch is over,
                // then clicks Check Normal Batch.
                checkNormalBatchOnceEnded(production, unit);
                // Joins the normal batch row to the calibration row of the same unit; the
                // assertion after it checks that the batch row points at that calibration.
                object[] batch = production.Row("SELECT n.calibration_test_record_id, c.calibration_test_record_id, n.normal_batch_start_time, n.normal_batch_stop_time, n.normal_batch_result FROM lmview_normal_test_after_calibration n, lmview_calibration_test_record c WHERE n.lmview_test_record_id = @p0 AND c.lmview_test_record_id = @p0", unit.Id);
                Assert.Equal(batch[1], batch[0]);
                Assert.Equal(60, ((DateTime)batch[3] - (DateTime)batch[2]).TotalMinutes);
                Assert.Equal(true, batch[4]);
                Assert.Equal(5, production.Scalar("SELECT current_stage FROM lmview_test_record WHERE lmview_test_record_id = @p0", unit.Id));
                // Single() requires exactly one downloaded file in the NormalBatch folder under
                // the test's temporary folder.
                LittleMasterFileData downloaded = new LittleMasterFileData(Directory.GetFiles(Path.Combine(production.Folder, "NormalBatch")).Single());
                // 61 readings for the hour means one a minute with both ends counted, in the same
                // way as 7 * 96 + 1 in the seven-day test.
                Assert.Equal(61, downloaded.getLMDevices().Single().BatchData1.Count);
            }
        }

        [Fact]
        public void CalibrationSlopeOutsideTheCalibrationRangeFailsTheUnitAndLeavesTheLoggersCalibration()
        {
            using (Production production = new Production(1))
            {
                Unit unit = production.NewUnit(JobCardConstants.enumStage.CALIBRATION);
                // Inserts a calibration record that started ten minutes ago, so Calibrate can run
                // without first clicking Start Calibration.
                production.Scalar("INSERT INTO lmview_calibration_test_record (lmview_test_record_id, calibration_start_time, calibration_stop_time) VALUES (@p0, @p1, @p2)", unit.Id, DateTime.Now.AddMinutes(-10), DateTime.Now.AddMinutes(50));
                // A sensor of slope 0.3, above the range's 0.2.
                production.HumiditySensor(0.3, -50);
                production.Dialogs.When<CalibrationTest>(form =>
                {
                    click(form, "btnCalibrate");
                    // The form shows the outcome before it is closed, which is why this check sits
                    // inside the action.
                    Assert.Equal("Fail", find<TextBox>(form, "textBoxCalibrationResult").Text);
                    form.Close();
                });
                production.ContinueTesting(unit);

                Assert.Contains("Calibration fail.", production.Dialogs.Texts.Last());
                // Registers 40 to 43 still hold the defaults 0, 1000, 0, 1000, whereas a passing
                // fit leaves 0, 1000, -1500, 80 there.
                Assert.Equal(new short[] { 0, 1000, 0, 1000 }, production.ReadRegisters(40, 4));
                Assert.Equal(false, production.Scalar("SELECT calibration_result FROM lmview_calibration_test_record WHERE lmview_test_record_id = @p0", unit.Id));
                // Row returns a single-column array here, holding the defect's stage, 3.
                Assert.Equal(new object[] { 3 }, production.Row("SELECT current_stage FROM lmview_testing_defects WHERE lmview_test_record_id = @p0", unit.Id));
                // A failed calibration keeps the unit at stage 3 and adds one rework.
                Assert.Equal(new object[] { 3, 1 }, production.Row("SELECT current_stage, rework_number FROM lmview_test_record WHERE lmview_test_record_id = @p0", unit.Id));
            }
        }

        [Fact]
        public void NormalBatchIsNotDownloadedBeforeItEndsOnTheLogger()
        {
            using (Production production = new Production(1))
            {
                Unit unit = production.NewUnit(JobCardConstants.enumStage.NORMAL_BATCH);
                // At speed 1 the logger's clock is real time, so a batch starting five minutes
                // from now cannot have ended when the check runs.
                DateTime start = DateTime.Now.AddMinutes(5);
                // The batch is configured straight on the logger through the main window's device,
                // not through a stage form.
                production.Window.littleMasterMain.littleMasterDevice.setUpBatchConfiguration("lmoperator", "test_batch", DateTime.Now.Ticks, start.Ticks, start.AddHours(1).Ticks,
                    60, 61, 60, -30, 90, 10, 'C', false);
                production.Dialogs.When<CalibrationTest>(form =>
                {
                    click(form, "btnCheckNormalBatch");
                    form.Close();
                });
                production.ContinueTesting(unit);

                // The last message reports the batch as still running and names when it ends.
                Assert.StartsWith("Info Normal batch is running till", production.Dialogs.Texts.Last());
                // count(*) returns a PostgreSQL bigint, so the expected value is a long.
                Assert.Equal(0L, production.Scalar("SELECT count(*) FROM lmview_normal_test_after_calibration WHERE lmview_test_record_id = @p0", unit.Id));
                // The unit remains at stage 4.
                Assert.Equal(4, production.Scalar("SELECT current_stage FROM lmview_test_record WHERE lmview_test_record_id = @p0", unit.Id));
                // Passes whether the folder was never created or was created and left empty.
                Assert.False(Directory.Exists(Path.Combine(production.Folder, "NormalBatch")) && Directory.GetFiles(Path.Combine(production.Folder, "NormalBatch")).Length > 0);
            }
        }

        [Fact]
        public void NormalBatchOfATempWithRhUnitReadsAllItsReadingsFailsOnHumidityBelowTheRhLimitAndPassesAfterCalibrationAgain()
        {
            // Product code 211030 is set on the logger, unlike the default 210030.
            using (Production production = new Production(1000, "211030"))
            {
                // Device type 403154 makes ContinueTesting press btnTempWithRH instead of
                // btnTempWithDisplay.
                Unit unit = production.NewUnit(JobCardConstants.enumStage.NORMAL_BATCH, "403154");
                // A passed calibration record with equal start and stop times, which is what a
                // normal batch needs before it.
                production.Scalar("INSERT INTO lmview_calibration_test_record (lmview_test_record_id, calibration_start_time, calibration_stop_time, calibration_result) VALUES (@p0, @p1, @p1, true)", unit.Id, DateTime.Now);
                // The humidity sensor reads 5 %RH (RH offset x100, scale x1000), below the RH
                // limit 10 but within the temperature limits.
                production.WriteRegisters(42, 500, 0);
                DateTime start = DateTime.Now.AddMinutes(5);
                // The same batch settings as in the previous test, again starting five minutes
                // from now.
                production.Window.littleMasterMain.littleMasterDevice.setUpBatchConfiguration("lmoperator", "test_batch", DateTime.Now.Ticks, start.Ticks, start.AddHours(1).Ticks,
                    60, 61, 60, -30, 90, 10, 'C', false);
                // At speed 1000 the batch's hour takes about 3.6 s of real time, well inside
                // waitFor's 20 s.
                Assert.True(waitFor(() => production.Logger.Device.Now > start.AddMinutes(61)));
                production.Dialogs.When<CalibrationTest>(form =>
                {
                    click(form, "btnCheckNormalBatch");
                    form.Close();
                });
                production.ContinueTesting(unit);

                // Texts may hold other messages after the failure, so the check looks at all of
                // them rather than at the last one.
                Assert.Contains(production.Dialogs.Texts, t => t.Contains("Normal batch test fail."));
                Assert.Equal(false, production.Scalar("SELECT normal_batch_result FROM lmview_normal_test_after_calibration WHERE lmview_test_record_id = @p0", unit.Id));
                LittleMasterFileData downloaded = new LittleMasterFileData(Directory.GetFiles(Path.Combine(production.Folder, "NormalBatch")).Single());
                // Every one of the 61 readings reads 5, which is below the RH limit.
                Assert.Equal(61, downloaded.getLMDevices().Single().BatchData1.Count(r => r.HumValue == 5));

                // The unit goes back to calibration: Start, ten minutes later Calibrate, and the
                // new normal batch after it passes.
                Assert.Equal(3, production.Scalar("SELECT current_stage FROM lmview_test_record WHERE lmview_test_record_id = @p0", unit.Id));
                production.Dialogs.When<CalibrationTest>(form =>
                {
                    click(form, "btnStartCalibration");
                    form.Close();
                });
                production.ContinueTesting(unit);
                calibrateTenMinutesLater(production, unit);
                checkNormalBatchOnceEnded(production, unit);
                // The newest normal batch row is the one checked: ORDER BY puts it first, and Row
                // reads only the first row.
                Assert.Equal(true, production.Scalar("SELECT normal_batch_result FROM lmview_normal_test_after_calibration WHERE lmview_test_record_id = @p0 ORDER BY lmview_normal_test_after_calibration_id DESC", unit.Id));
                // After the new calibration and normal batch, the unit reaches stage 5.
                Assert.Equal(5, production.Scalar("SELECT current_stage FROM lmview_test_record WHERE lmview_test_record_id = @p0", unit.Id));
            }
        }

        [Fact]
        public void SevenDayBatchIsDownloadedAfterTheTestDaysAndSavesTheErrorCountersAndBatteryVoltage()
        {
            // The logger's clock runs 100000 times as fast: the 7 days take about 6 s.
            using (Production production = new Production(100000))
            {
                // A unit at the seven-day stage, so Submit opens the Day7Test form.
                Unit unit = production.NewUnit(JobCardConstants.enumStage.DAY7_TEST);
                production.Dialogs.When<Day7Test>(form =>
                {
                    // Download stays disabled until the test has been started.
                    Assert.False(find<Button>(form, "btnDownload7DayTest").Enabled);
                    click(form, "btnStart7DayTest");
                    form.Close();
                });
                production.ContinueTesting(unit);
                object[] started = production.Row("SELECT day7_test_start_time, day7_test_stop_time, day7_test_skip FROM lmview_7day_test_record WHERE lmview_test_record_id = @p0", unit.Id);
                DateTime stop = (DateTime)started[1];
                // The stop time is exactly seven days after the start time.
                Assert.Equal(7, (stop - (DateTime)started[0]).TotalDays);
                Assert.Equal(false, started[2]);

                // Eight days later (the PC's time moved back in the record).
                Assert.True(waitFor(() => production.Logger.Device.Now > stop.AddMinutes(30)));
                // Shifts both stored times eight days back, so the form judges the test days as
                // over without the PC's clock moving.
                production.Scalar("UPDATE lmview_7day_test_record SET day7_test_start_time = day7_test_start_time - interval '8 days', day7_test_stop_time = day7_test_stop_time - interval '8 days' WHERE lmview_test_record_id = @p0", unit.Id);
                // Downloaded on a PC whose decimal separator is a comma.
                production.Dialogs.When<Day7Test>(form =>
                {
                    CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                    // With de-DE, numbers are formatted and parsed with a comma as the decimal
                    // separator during the download.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                    try
                    {
                        click(form, "btnDownload7DayTest");
                    }
                    finally
                    {
                        // Restored in finally so that a throwing click cannot leave the thread's
                        // culture changed for the tests that follow.
                        Thread.CurrentThread.CurrentCulture = culture;
                    }
                    form.Close();
                });
                production.ContinueTesting(unit);

                object[] record = production.Row("SELECT error_in_temp_measurement, error_in_rm_measurement, error_in_bettery, error_in_communication, day7_result, bettery_voltage_after_day7_test FROM lmview_7day_test_record WHERE lmview_test_record_id = @p0", unit.Id);
                // All four error counters are 0 and the seven-day result is true; the battery
                // voltage, at index 5, is checked on its own.
                Assert.Equal(new object[] { 0, 0, 0, 0, true }, record.Take(5).ToArray());
                // The stand-in's battery: 2.98 V, less 0.0005 V a day.
                Assert.InRange((double)record[5], 2.95, 2.98);
                // After the seven-day test the unit is at stage 7.
                Assert.Equal(7, production.Scalar("SELECT current_stage FROM lmview_test_record WHERE lmview_test_record_id = @p0", unit.Id));
                // A reading every 15 minutes for the 7 days.
                LittleMasterFileData downloaded = new LittleMasterFileData(Directory.GetFiles(Path.Combine(production.Folder, "Day7Test")).Single());
                // 96 readings a day is 24 hours times 4, so 7 days give 672, plus the reading at
                // the start, 673.
                Assert.Equal(7 * 96 + 1, downloaded.getLMDevices().Single().BatchData1.Count);
            }
        }

        [Fact]
        public void CalibrationCertificateOfAUnitWithItsFinalMeiTakesTheNextNumberOfTheCounter()
        {
            using (Production production = new Production(1))
            {
                Unit unit = production.NewUnit(JobCardConstants.enumStage.FINAL_MEI_INFO);
                // The final serial keeps the internal serial after its first two characters; for
                // example 01990042 becomes 02990042.
                string finalSerial = "02" + unit.Serial.Substring(2);
                DateTime calibrated = new DateTime(2026, 5, 4, 10, 30, 0);
                production.Scalar("UPDATE lmview_id_mapping SET final_serial_number = @p1 WHERE lmview_test_record_id = @p0", unit.Id, finalSerial);
                // The calibration passed and ended at the time that the certificate prints.
                production.Scalar("INSERT INTO lmview_calibration_test_record (lmview_test_record_id, calibration_query, calibration_start_time, calibration_stop_time, calibration_result) VALUES (@p0, '0,1000,-1500,80', @p1, @p2, true)", unit.Id, calibrated.AddHours(-1), calibrated);
                // Its first final MEI, then the one it was changed to: the certificate takes the newer.
                production.Scalar("INSERT INTO lmview_final_mei (final_serial_number, lmview_test_record_id, final_mei_query, final_mei_datetime) VALUES (@p1, @p0, '', @p2)", unit.Id, "210010 - " + finalSerial, calibrated.AddDays(8));
                // Its final MEI datetime is one day later than the first row's, so it is the newer
                // of the two.
                production.Scalar("INSERT INTO lmview_final_mei (final_serial_number, lmview_test_record_id, final_mei_query, final_mei_datetime) VALUES (@p1, @p0, '', @p2)", unit.Id, "210020 - " + finalSerial, calibrated.AddDays(9));
                // The counter is read before the test so the expected certificate number does not
                // depend on earlier runs.
                int counter = Convert.ToInt32(production.Scalar("SELECT certificte_count FROM lmview_calibration_certificate WHERE certificte_id = 1"));

                // Submit finds the final MEI and opens Change Final MEI; there the operator looks
                // the unit up by its final serial number and asks for its certificate.
                production.Dialogs.When<ChangeFinalMei>(form =>
                {
                    // The list items are the device type and the final serial joined by " - ".
                    find<ListBox>(form, "listBox1").SelectedItem = unit.DeviceType + " - " + finalSerial;
                    click(form, "btnSubmit");
                    // This click opens the CalibrationCertificate dialog from inside this action;
                    // its own action is registered below, before ContinueTesting, so that both are
                    // pending at the same time.
                    click(form, "btnCalibrationCertificate");
                    form.Close();
                });
                production.Dialogs.When<CalibrationCertificate>(form =>
                {
                    // Before anything is generated, the label already shows the next number,
                    // counter + 1.
                    Assert.Equal((counter + 1).ToString(), find<Label>(form, "lblCertificateNumber").Text);
                    click(form, "btnGenerate");
                    form.Close();
                });
                production.ContinueTesting(unit);

                // Generating the certificate stores the incremented counter.
                Assert.Equal(counter + 1, production.Scalar("SELECT certificte_count FROM lmview_calibration_certificate WHERE certificte_id = 1"));
                string certificate = Path.Combine(production.Folder, "Certificate", "CalibrationCertificate_" + (counter + 1) + ".pdf");
                iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(certificate);
                // The page content stream is read as ASCII; PDF text operators hold their strings
                // in parentheses, which is why each expected value is wrapped in "(" and ")".
                string text = System.Text.Encoding.ASCII.GetString(reader.GetPageContent(1));
                reader.Close();
                // The values are the certificate number, the device type with the final serial,
                // the newer MEI's prefix, the calibration day and the same day a year on (both
                // dd-MM-yyyy), the register values, and fixed text from the certificate template.
                foreach (string shown in new[] { (counter + 1).ToString(), "403153 - " + finalSerial, "210020", "04-05-2026", "04-05-2027", "0,1000,-1500,80", "Calibration", "Pass",
                    "11.3", "0.3 %RH", "Reference thermometer", "PT100 reference probe" })
                    Assert.Contains("(" + shown + ")", text);
            }
        }

        [Fact]
        public void YearlyReportOfEachStageIsAnXlsxWithTheMonthsFpyTableDefectsChartAndRecords()
        {
            // The reports cover the fiscal year up to the end of the last month: two units tested
            // on the last day of last month, the report's end day, one passing every stage, the
            // other failing its job card with a defect.
            DateTime tested = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1, 10, 0, 0).AddDays(-1);
            // The fiscal year runs April to March from row 8, so April is row 8 and February, at
            // index 10, is row 18.
            int row = 8 + Array.IndexOf(new[] { 4, 5, 6, 7, 8, 9, 10, 11, 12, 1, 2, 3 }, tested.Month);
            using (Production production = new Production(1))
            {
                Unit passed = production.NewUnit(JobCardConstants.enumStage.FINAL_MEI_INFO);
                // This unit only gets a failed job card and a defect, so it should appear in the
                // job-card report and nowhere else.
                Unit failed = production.NewUnit(JobCardConstants.enumStage.JOBCARD);
                try
                {
                    foreach (Unit unit in new[] { passed, failed })
                        production.Scalar("INSERT INTO lmview_jobcard_record (lmview_test_record_id, test_pass_date, test_result) VALUES (@p0, @p1, @p2)", unit.Id, tested, unit == passed);
                    // Defect 1 at stage 2 with rework 0, the same shape of row as the one the
                    // defect form writes.
                    production.Scalar("INSERT INTO lmview_testing_defects (lmview_test_record_id, defect_id, current_stage, rework_number) VALUES (@p0, 1, 2, 0)", failed.Id);
                    // RETURNING gives the new calibration id, which links the normal batch row
                    // inserted next to this calibration.
                    int calibration = Convert.ToInt32(production.Scalar("INSERT INTO lmview_calibration_test_record (lmview_test_record_id, calibration_start_time, calibration_stop_time, calibration_result) VALUES (@p0, @p1, @p1, true) RETURNING calibration_test_record_id", passed.Id, tested));
                    production.Scalar("INSERT INTO lmview_normal_test_after_calibration (calibration_test_record_id, lmview_test_record_id, normal_batch_start_time, normal_batch_stop_time, normal_batch_result) VALUES (@p1, @p0, @p2, @p2, true)", passed.Id, calibration, tested);
                    production.Scalar("INSERT INTO lmview_ramp_test_record (lmview_test_record_id, ramp_test_start_time, ramp_test_stop_time, ramp_test_result) VALUES (@p0, @p1, @p1, true)", passed.Id, tested);
                    production.Scalar("INSERT INTO lmview_7day_test_record (lmview_test_record_id, day7_test_start_time, day7_test_stop_time, day7_result) VALUES (@p0, @p1, @p1, true)", passed.Id, tested);

                    // Listed in the same order as the stages array below, because the folder taken
                    // from the i-th success message is paired with the i-th stage.
                    string[] reports = { "btnPcbTestReport", "btnCalibrationTestReport", "btnNormalBatchTestReport", "btnRampTestReport", "btn7dayTestReport" };
                    production.Dialogs.When<GenerateTestReport>(form =>
                    {
                        foreach (string report in reports)
                            click(form, report);
                        form.Close();
                    });
                    // The report dialog opens from the console button itself, not through
                    // ContinueTesting.
                    click(production.Console, "btnGenerateReports");

                    // Each success message carries the folder after an '='; the part after that
                    // sign, trimmed, is the folder path.
                    string[] folders = production.Dialogs.Texts.Where(t => t.StartsWith("Report generated successfully.")).Select(t => t.Split('=')[1].Trim()).ToArray();
                    Assert.Equal(reports.Length, folders.Length);
                    string[] stages = { "Jobcard", "CalibrationTest", "NormalBatchTest", "RampTest", "Day7Test" };
                    for (int i = 0; i < stages.Length; i++)
                    {
                        using (OfficeOpenXml.ExcelPackage workbook = new OfficeOpenXml.ExcelPackage(new FileInfo(Path.Combine(folders[i], stages[i] + ".xlsx"))))
                        {
                            OfficeOpenXml.ExcelWorksheet sheet = workbook.Workbook.Worksheets[stages[i]];
                            // Last month: tested, first pass, FPY %, the same up to the month, target.
                            double[] expected = i == 0 ? new double[] { 2, 1, 50, 2, 1, 50, 95 } : new double[] { 1, 1, 100, 1, 1, 100, 95 };
                            Assert.Equal(expected, Enumerable.Range(3, 7).Select(column => (double)sheet.Cells[row, column].Value));
                            // The month name comes from tested.ToString("MMMM"), so it follows the
                            // current culture.
                            Assert.Equal(tested.ToString("MMMM"), sheet.Cells[row, 2].Value);
                            // Its defect in the defect table (first defect of the list, month column),
                            // whose code stays the text it is.
                            Assert.Equal("010101", sheet.Cells[118, 2].Value);
                            // Month columns start at 4 for April; for example, row 18 (February)
                            // gives column 14. Only the job card counts the defect, and the other
                            // stages show "-".
                            Assert.Equal(i == 0 ? (object)1.0 : "-", sheet.Cells[118, 4 + row - 8].Value);

                            OfficeOpenXml.Drawing.Chart.ExcelChart chart = (OfficeOpenXml.Drawing.Chart.ExcelChart)sheet.Drawings.Single();
                            Assert.Equal(OfficeOpenXml.Drawing.Chart.eChartType.Line, chart.ChartType);
                            Assert.Equal(new[] { "E8:E19", "H8:H19", "I8:I19" }, chart.Series.Cast<OfficeOpenXml.Drawing.Chart.ExcelChartSerie>().Select(s => s.Series.Replace("$", "").Split('!').Last()));
                            // Every series takes the month names in B8:B19 as its x values.
                            Assert.All(chart.Series.Cast<OfficeOpenXml.Drawing.Chart.ExcelChartSerie>(), s => Assert.EndsWith("B8:B19", s.XSeries.Replace("$", "")));

                            // The records themselves on the second sheet.
                            OfficeOpenXml.ExcelWorksheet records = workbook.Workbook.Worksheets["CommonTable" + stages[i]];
                            List<object> cells = records.Cells.Select(c => c.Value).ToList();
                            Assert.Contains(passed.Serial, cells);
                            // The failed unit only has a job-card record, so its serial appears
                            // only in the first report.
                            Assert.Equal(i == 0, cells.Contains(failed.Serial));
                        }
                    }
                }
                finally
                {
                    // These rows are deleted in finally even when an assertion fails, because the
                    // reports count every record of the fiscal year and leftovers would change the
                    // exact totals of later runs.
                    foreach (string table in new[] { "lmview_jobcard_record", "lmview_testing_defects", "lmview_normal_test_after_calibration", "lmview_calibration_test_record", "lmview_ramp_test_record", "lmview_7day_test_record" })
                        production.Scalar("DELETE FROM " + table + " WHERE lmview_test_record_id IN (@p0, @p1)", passed.Id, failed.Id);
                }
            }
        }

        /// <summary>
        /// Ten minutes later the calibration batch runs: the operator reads the logger at each
        /// standard humidity, where its sensor counts as one of slope 0.08 and intercept -15.
        /// </summary>
        private static void calibrateTenMinutesLater(Production production, Unit unit)
        {
            // Only a record that has not passed yet is moved back, so earlier passed calibrations
            // of the same unit keep their times.
            production.Scalar("UPDATE lmview_calibration_test_record SET calibration_start_time = calibration_start_time - interval '10 minutes', calibration_stop_time = calibration_stop_time - interval '10 minutes' WHERE lmview_test_record_id = @p0 AND NOT calibration_result", unit.Id);
            // Installs the message handler before the click, so each standard-humidity prompt
            // rewrites the raw reading before it is answered.
            production.HumiditySensor(0.08, -15);
            production.Dialogs.When<CalibrationTest>(form =>
            {
                click(form, "btnCalibrate");
                form.Close();
            });
            // The Calibrate click and its prompts all run inside this modal dialog.
            production.ContinueTesting(unit);
        }

        /// <summary>
        /// The normal batch, an hour of readings from five minutes after calibration, is checked
        /// once it has ended on the logger.
        /// </summary>
        private static void checkNormalBatchOnceEnded(Production production, Unit unit)
        {
            // 66 minutes is the 5 minutes before the batch starts, its 60 minutes, and one more
            // minute of margin, counted from the PC's clock.
            DateTime end = DateTime.Now.AddMinutes(66);
            // The logger's clock, running at the Production's speed, is compared with that PC
            // time.
            Assert.True(waitFor(() => production.Logger.Device.Now > end));
            production.Dialogs.When<CalibrationTest>(form =>
            {
                click(form, "btnCheckNormalBatch");
                form.Close();
            });
            production.ContinueTesting(unit);
        }

        private static void fillJobCard(JobcardForm form, string assemblyCurrent, string batteryVoltage)
        {
            // Values are entered as text, the way the operator types them into the form.
            find<TextBox>(form, "textBoxAssemblyCurrent").Text = assemblyCurrent;
            find<TextBox>(form, "textBoxSleepCurrentDisplayOn").Text = "20";
            find<TextBox>(form, "textBoxSleepCurrentDisplayOff").Text = "5";
            find<TextBox>(form, "textBoxBatteryVoltage").Text = batteryVoltage;
            find<CheckBox>(form, "checkBoxLedBlinking").Checked = true;
            find<CheckBox>(form, "checkBoxAcryfoam").Checked = true;
            find<CheckBox>(form, "checkBoxDisplay").Checked = true;
            find<TextBox>(form, "textBoxQcPerson").Text = "Ann";
        }

        // ---- helpers ------------------------------------------------------------------------

        private static T find<T>(Control root, string name) where T : Control
        {
            // Searches every nested control; Single throws when the name matches no control or
            // more than one.
            return (T)root.Controls.Find(name, true).Single();
        }

        private static void click(Control root, string name)
        {
            // Goes through find, so a missing or duplicated button name throws instead of being
            // skipped.
            find<Button>(root, name).PerformClick();
        }

        /// <summary>Pumps the window messages until the condition holds, at most 20 s.</summary>
        private static bool waitFor(Func<bool> condition)
        {
            // Measures the 20 s limit from the first check.
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                // Returns false after 20 s so the caller's Assert.True fails instead of hanging.
                if (watch.ElapsedMilliseconds > 20000)
                    return false;
                // Pumping messages keeps the Dialogs timer and the window's own handlers running
                // while the test waits.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// A unit's database id, device type and eight-character internal serial.
        /// </summary>
        private class Unit
        {
            public int Id;
            public string DeviceType;
            public string Serial;
        }

        /// <summary>
        /// The main window online with the stand-in logger (its clock running speed times as
        /// fast) and the job-card console open on it, as the operator starts a shift. The
        /// logger's address is the program's setting, for the modbus link and for the USB probe.
        /// </summary>
        private class Production : IDisposable
        {
            /// <summary>
            /// The logger server for this Production; its Device is also called directly for
            /// register reads and writes.
            /// </summary>
            public readonly LoggerSim.Server Logger;
            public readonly Dialogs Dialogs = new Dialogs();
            public readonly LMView Window;
            public readonly LMJobCard_New Console;
            /// <summary>
            /// A unique temporary folder for each Production, deleted with its contents on Dispose.
            /// </summary>
            public readonly string Folder = Path.Combine(Path.GetTempPath(), "StageFormTests-" + Guid.NewGuid().ToString("N"));
            /// <summary>
            /// The modbus host and port as they were before, restored on Dispose.
            /// </summary>
            private readonly string host = modbus.LoggerHost;
            private readonly int port = modbus.LoggerPort;
            /// <summary>
            /// Connection string for PostgreSQL; every Row call opens its own connection with it.
            /// </summary>
            private readonly string connection = Environment.GetEnvironmentVariable("LMVIEW_DB");

            public Production(double speed, string productCode = "210030")
            {
                // Port 0 lets the server take a free port, which is read back from Logger.Port
                // just below.
                Logger = new LoggerSim.Server(new LoggerSim.LoggerDevice(speed), 0);
                Logger.Device.ProductCode = productCode;
                Logger.Start();
                // Both the static modbus fields and the app settings are pointed at the server,
                // because the modbus link and the USB probe read the address from different
                // places.
                modbus.LoggerHost = "127.0.0.1";
                modbus.LoggerPort = Logger.Port;
                setAppSetting("LOGGER_HOST", "127.0.0.1");
                setAppSetting("LOGGER_PORT", Logger.Port.ToString());
                // The job-card folder and the factory file as LMView.exe.config names them.
                Directory.CreateDirectory(Folder);
                // The folder is given with a trailing separator.
                JobCardConstants.CsvFilePath = Folder + Path.DirectorySeparatorChar;
                // LmFactory.xml is looked for next to the LMView assembly.
                JobCardConstants.XmlFilePath = Path.Combine(Path.GetDirectoryName(typeof(LMView).Assembly.Location), "LmFactory.xml");

                // Cleared before the window is created, so the window does not start with its
                // first-run behaviour.
                Constants.APPS_FIRST_TIME_RUN = false;
                Window = new LMView();
                Window.Show();
                // Lets the window finish showing before the console is created on it.
                Application.DoEvents();
                Console = new LMJobCard_New(Window);
                Console.Show();
                Application.DoEvents();
            }

            /// <summary>
            /// Sets a setting of the running program's configuration (Mono keeps it in its client
            /// configuration system; AppSettings is a fresh copy of it on every read).
            /// </summary>
            private static void setAppSetting(string key, string value)
            {
                // Reaches the non-public configuration system and its Configuration through
                // reflection, so the change is made to the settings the running program reads.
                object system = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Configuration configuration = (Configuration)system.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system);
                // Removed first so that the key holds only the new value.
                configuration.AppSettings.Settings.Remove(key);
                configuration.AppSettings.Settings.Add(key, value);
            }

            /// <summary>A unit of type 403153 (temperature with display) or the type given, at the given stage.</summary>
            public Unit NewUnit(JobCardConstants.enumStage stage, string deviceType = "403153")
            {
                Unit unit = new Unit();
                unit.DeviceType = deviceType;
                // The next id is only used to build the serial; the id actually stored comes from
                // RETURNING below.
                int next = Convert.ToInt32(Scalar("SELECT COALESCE(MAX(lmview_test_record_id), 0) + 1 FROM lmview_id_mapping"));
                // For example, next 12345 gives 01992345: ContinueTesting enters "01" as the week,
                // "99" as the year and "2345" as the product code.
                unit.Serial = "0199" + (next % 10000).ToString("D4");
                unit.Id = Convert.ToInt32(Scalar("INSERT INTO lmview_id_mapping (device_type, internal_serial_number) VALUES (@p0, @p1) RETURNING lmview_test_record_id", unit.DeviceType, unit.Serial));
                // The stage is stored as the enum's integer value, with no reworks.
                Scalar("INSERT INTO lmview_test_record (lmview_test_record_id, current_stage, rework_number) VALUES (@p0, @p1, 0)", unit.Id, (int)stage);
                return unit;
            }

            /// <summary>
            /// Enters the unit's code on the console, Submit, and continues testing: the form of
            /// the unit's stage opens as a dialog.
            /// </summary>
            public void ContinueTesting(Unit unit)
            {
                click(Console, unit.DeviceType == "403154" ? "btnTempWithRH" : "btnTempWithDisplay");
                // The serial is split into the console's week, year and product-code fields, in
                // that order.
                find<TextBox>(Console, "txtWeek").Text = unit.Serial.Substring(0, 2);
                find<TextBox>(Console, "txtYear").Text = unit.Serial.Substring(2, 2);
                find<TextBox>(Console, "txtProductCode").Text = unit.Serial.Substring(4, 4);
                click(Console, "btnSubmit");
                if (Dialogs.Errors.Count > 0)
                    throw new Exception("In a dialog", Dialogs.Errors[0]);
                // Checks that every action registered for this Submit has run, so a form that
                // never opened fails the test.
                Assert.Empty(Dialogs.Pending);
            }

            /// <summary>
            /// Puts the logger into the humidity chamber each calibration prompt names: its raw
            /// reading (registers 32-33: temperature x100, count) becomes that of a sensor at
            /// 22.5 C whose humidity is slope x + intercept, x being the count as Calibration
            /// turns it into capacitance.
            /// </summary>
            public void HumiditySensor(double slope, double intercept)
            {
                // Replaces any earlier handler; messages without a standard-humidity value are
                // ignored.
                Dialogs.OnMessage = text =>
                {
                    System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(text, "standard humidity of (.+) %RH");
                    if (!match.Success)
                        return;
                    // Inverts humidity = slope x + intercept to get x, then adds 0.16 * (2500 -
                    // 2250) = 40. For slope 0.08, intercept -15 and a prompt of 50 %RH: (50 + 15)
                    // / 0.08 = 812.5, plus 40 gives 852.5.
                    double x = (double.Parse(match.Groups[1].Value) - intercept) / slope + 0.16 * (2500 - 2250);
                    // Register 32 receives 2250 and register 33 the rounded quotient; in the
                    // example, 7.142857143e+08 / 85250 rounds to 8379. The cast through ushort
                    // keeps the 16-bit pattern of values above 32767.
                    WriteRegisters(32, 2250, (short)(ushort)Math.Round(7.142857143e+08 / (x * 100)));
                };
            }

            /// <summary>Writes 16-bit registers of the logger (function 0x10), little-endian.</summary>
            public void WriteRegisters(int address, params short[] values)
            {
                // Bytes: 0x60, function 0x10, start address high and low, register count high and
                // low, then the byte count. The address must fit in one byte and the count in at
                // most 127 registers.
                List<byte> request = new List<byte> { 0x60, 0x10, 0, (byte)address, 0, (byte)values.Length, (byte)(values.Length * 2) };
                foreach (short value in values)
                    request.AddRange(BitConverter.GetBytes(value));
                // Handle is called on the device directly, not over the network; a successful
                // reply echoes function 0x10 in its second byte.
                Assert.Equal(0x10, Logger.Device.Handle(request.ToArray())[1]);
            }

            public short[] ReadRegisters(int address, int count)
            {
                // Function 0x03 reads count registers from the address, again straight through the
                // device.
                byte[] reply = Logger.Device.Handle(new byte[] { 0x60, 0x03, 0, (byte)address, 0, (byte)count });
                // The register data follows the address, function and byte-count bytes, so it
                // begins at offset 3, two bytes per register.
                return Enumerable.Range(0, count).Select(i => BitConverter.ToInt16(reply, 3 + i * 2)).ToArray();
            }

            public object Scalar(string sql, params object[] values)
            {
                object[] row = Row(sql, values);
                // A statement without result columns, such as an INSERT without RETURNING, gives
                // null.
                return row.Length > 0 ? row[0] : null;
            }

            /// <summary>The first row of a query, its values as the database gives them.</summary>
            public object[] Row(string sql, params object[] values)
            {
                // A new connection is opened for each call, so no connection is shared between
                // calls or with the program.
                using (NpgsqlConnection db = new NpgsqlConnection(connection))
                using (NpgsqlCommand command = new NpgsqlCommand(sql, db))
                {
                    for (int i = 0; i < values.Length; i++)
                        command.Parameters.AddWithValue("p" + i, values[i]);
                    db.Open();
                    using (NpgsqlDataReader reader = command.ExecuteReader())
                    {
                        // A statement without a result gives no values.
                        if (reader.FieldCount == 0)
                            return new object[0];
                        // A query that returns columns but no row fails the test, and the message
                        // names the SQL.
                        Assert.True(reader.Read(), "no row: " + sql);
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        return row;
                    }
                }
            }

            public void Dispose()
            {
                // Offline first: that stops the window's reading thread before the logger goes.
                Window.goOffline();
                // The timer is stopped before the forms close, so it answers no dialogs during
                // teardown.
                Dialogs.Dispose();
                Console.Close();
                Window.Close();
                Window.Dispose();
                Logger.Stop();
                // Restores the modbus target so later tests are not left pointing at a stopped
                // server.
                modbus.LoggerHost = host;
                modbus.LoggerPort = port;
                Directory.Delete(Folder, true);
            }
        }

        /// <summary>
        /// Answers the program's dialogs as they open: message boxes (OK / Yes, their texts kept),
        /// the defect form (its first defect), and each form the test gives an action for.
        /// </summary>
        private class Dialogs : IDisposable
        {
            /// <summary>
            /// Every message-box text seen, in the order the boxes were answered.
            /// </summary>
            public readonly List<string> Texts = new List<string>();
            /// <summary>Called with each message box text before it is answered.</summary>
            public Action<string> OnMessage = text => { };
            /// <summary>
            /// One action per form type; a later When for the same type replaces the earlier
            /// action, and an action is removed as soon as it runs.
            /// </summary>
            public readonly Dictionary<Type, Action<Form>> Pending = new Dictionary<Type, Action<Form>>();
            /// <summary>What the actions threw; each form with an action that throws is closed.</summary>
            public readonly List<Exception> Errors = new List<Exception>();
            /// <summary>
            /// Forms already answered, so a form that stays open across ticks is not answered
            /// again.
            /// </summary>
            private readonly HashSet<Form> handled = new HashSet<Form>();
            /// <summary>
            /// A WinForms timer ticks on the UI thread, including inside modal dialog loops, which
            /// is what lets it answer dialogs while a click blocks.
            /// </summary>
            private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

            public Dialogs()
            {
                // Every 50 ms the open forms are checked.
                timer.Interval = 50;
                timer.Tick += answer;
                timer.Start();
            }

            public void When<T>(Action<T> action) where T : Form
            {
                // Wraps the typed action so it can be stored and called with a plain Form.
                Pending[typeof(T)] = form => action((T)form);
            }

            private void answer(object sender, EventArgs e)
            {
                // A snapshot of the open forms, because answering them can open or close others
                // while the loop runs.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Hidden forms are skipped, so a form is only answered once it is shown.
                    if (!form.Visible || handled.Contains(form))
                        continue;
                    Action<Form> action;
                    if (Pending.TryGetValue(form.GetType(), out action))
                    {
                        handled.Add(form);
                        // Removing the action here makes it run once, for the first visible form
                        // of its type.
                        Pending.Remove(form.GetType());
                        // Run from the form's message queue, not from this tick: the timer does
                        // not tick again until its handler returns, and the action may open
                        // dialogs of its own.
                        form.BeginInvoke((Action)(() =>
                        {
                            try
                            {
                                action(form);
                            }
                            catch (Exception ex)
                            {
                                // Kept so that ContinueTesting can rethrow it once the dialog has
                                // returned.
                                Errors.Add(ex);
                                // Closing the form lets its modal loop end instead of waiting
                                // forever.
                                form.Close();
                            }
                        }));
                    }
                    else if (form is LMJobCardDefect)
                    {
                        handled.Add(form);
                        // The defect form is answered with its first defect ticked and submitted.
                        find<CheckedListBox>(form, "chkboxDefects").SetItemChecked(0, true);
                        click(form, "btnSubmit");
                    }
                    else if (form is MyMessageBox && form.Modal)
                    {
                        handled.Add(form);
                        // Takes the form's controls and their direct children, one level down, to
                        // find the labels and buttons.
                        List<Control> controls = form.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).ToList();
                        message(string.Join(" ", controls.OfType<Label>().Select(l => l.Text)));
                        // Clicks the first OK or Yes button; First throws when the box has
                        // neither.
                        controls.OfType<Button>().First(b => b.Text == "OK" || b.Text == "Yes").PerformClick();
                    }
                    else if (form.GetType().Name == "MessageBoxForm")
                    {
                        handled.Add(form);
                        // This message box keeps its text and buttons in non-public fields, which
                        // are read through reflection.
                        message((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        Button[] buttons = (Button[])form.GetType().GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                        // The button array can hold null entries, which are skipped.
                        buttons.First(b => b != null && (b.Text == "OK" || b.Text == "Yes")).PerformClick();
                    }
                }
            }

            private void message(string text)
            {
                Texts.Add(text);
                // Runs the current handler after the text has been recorded and before the box is
                // answered.
                OnMessage(text);
            }

            public void Dispose()
            {
                // Stops the ticks before disposing of the timer.
                timer.Stop();
                timer.Dispose();
            }
        }
    }
}
