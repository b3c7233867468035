/*
 * Walks one PCB through a four-step job card and records every reading in a per-PCB job card file
 * on the shared job-card folder. Pass/fail limits come from an acceptance file read once on Load.
 * Entering a PCB-ID looks up earlier job cards for it. The form then either reloads the newest one
 * into the tabs, or prepares the next rework version if that card is flagged as errored. The later
 * steps drive the device through the shared refObject members: battery and current readings, the
 * ramp test, the 7-day test, and finally the serial number, which also adds a row to the dispatch
 * register. Any failed check writes "true" into the card's error data and closes the form, so the
 * next entry of that PCB-ID starts a new version.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using System.Data.OleDb;
using ModbusComm;

namespace LMView
{
    public partial class JobCard : Form
    {
        /// <summary>
        /// Limits parsed from the acceptance file in JobCard_Load; every isValid_ check below reads
        /// it, so it must be loaded before any other handler runs.
        /// </summary>
        AcceptanceFile acceptanceFile;
        /// <summary>
        /// The job card being filled in: read from disk when a usable card exists, or created in
        /// btnInsertStep1_Click; null until then and after an errored card is detected.
        /// </summary>
        JobCardFile jobCardFile;
        /// <summary>
        /// Name handed to JobCardFile when an existing card is read: the PCB-ID, plus a newline and
        /// the version when the version is above 0. The downloaded .lm file names are built from it
        /// too.
        /// </summary>
        private string sJobCardFile;
        /// <summary>
        /// Path of the acceptance file; kept so btnInsertSerialNo_Click can copy its data into the
        /// job card.
        /// </summary>
        private string sAcceptanceFile;
        /// <summary>
        /// Code and number joined by "-", for example a code "AB" and number "00123" give
        /// "AB-00123"; on rework a newline and the next version number are appended.
        /// </summary>
        private string sPCBID;
        /// <summary>
        /// True when the PCB-ID matched an existing, error-free job card, so Step 1 must not create
        /// a new file.
        /// </summary>
        bool jobCardAvailable = false;
        public JobCard()
        {
            // Builds the controls and wires Load, the two Validating handlers and the button
            // clicks to the methods below.
            InitializeComponent();
        }



        /// <summary>
        /// Runs when the form first loads: reads the acceptance file and fills the PCB-ID code list
        /// before any other input is possible.
        /// </summary>
        private void JobCard_Load(object sender, EventArgs e)
        {
            sAcceptanceFile = @"\\server\LmJobCards\Standard File\AcceptanceFile.ac";
            // Any failure to read or parse the acceptance file, such as the share not being
            // reachable, shows a prompt to log in and closes the form, since no check can run
            // without the limits.
            try
            {
                string str = File.ReadAllText(sAcceptanceFile);
                acceptanceFile = new AcceptanceFile(str);
            }
            catch (Exception)
            {
                MyMessageBox.ShowBox("Please first login on server", "Connect to Server", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                this.Close();
                return;
            }
            // The codes come from the acceptance file; setting SelectedIndex to 0 throws if that
            // list is empty.
            ArrayList tempArray = acceptanceFile.getPCBIDCode();
            cmbPCBIDCode.Items.AddRange((string[])tempArray.ToArray(typeof(string)));
            cmbPCBIDCode.SelectedIndex = 0;
        }

        /// <summary>
        /// Fires when the PCB-ID number box loses focus and decides whether this PCB gets an
        /// existing card, a rework version, or a fresh card.
        /// </summary>
        private void txtBoxPCBIDNumber_Validating(object sender, CancelEventArgs e)
        {
            // A non-numeric entry only shows a message and refocuses the box; the event is not
            // cancelled, and sPCBID and the job card state are left as they were.
            if (!Constants.IsNumeric(txtBoxPCBIDNumber.Text) == true)
            {
                MyMessageBox.ShowBox("PCB-ID is must be numeric.", "Connect to Server", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                txtBoxPCBIDNumber.Focus();
            }
            else
            {
                sPCBID = cmbPCBIDCode.Text + "-" + txtBoxPCBIDNumber.Text;
                // With no matching card, jobCardAvailable stays false and the new card is created
                // later, in btnInsertStep1_Click.
                if (isAvailable(sPCBID) == true)
                {
                    jobCardAvailable = true;
                    // The highest version among the matching files, so the card read below is the
                    // newest one; version 0 means the file name carries no version suffix.
                    int version = getVersion(sPCBID);
                    try
                    {
                        if (version > 0) sJobCardFile = sPCBID + "\n" + version;
                        else sJobCardFile = sPCBID;
                        jobCardFile = new JobCardFile(sJobCardFile);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error during read jobcard.\n" + ex.Message, "Error");
                        this.Close();
                        return;
                    }
                    // An errored card is not reloaded. Versions 0 to 2 move sPCBID on to the next
                    // version, which the Step 1 insert then creates as a new file. From version 3
                    // on, the PCB is refused and the form closes.
                    if (isError())
                    {
                        jobCardFile = null;
                        jobCardAvailable = false;
                        if (version < 3)
                        {
                            sPCBID = sPCBID + "\n" + (version + 1);
                        }
                        else 
                        {
                            MyMessageBox.ShowBox("PCB-ID has been reworked for more than three times,\nplease scrap the PCB or get the approval from higher\nauthorities to proceed.", "Warning", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                            this.Close();
                        }
                        
                    }
                    else
                    {
                        // A usable card fills and locks the fields of every step already recorded.
                        insertDataIntoForm();
                    }
                }
            }
        }
        /// <summary>
        /// Validates the Step 1 fields in form order and stops at the first problem. Each
        /// readyToInsert call makes sure every earlier field is filled. A value outside the
        /// acceptance limits closes the form without writing anything.
        /// </summary>
        private void btnInsertStep1_Click(object sender, EventArgs e)
        {
            if (readyToInsert("ThermistorCalibrationFileNo") == false)
            {
                textBoxThermistorCalibrationFileNo.Text = ""; return;
            }
            if (textBoxThermistorCalibrationFileNo.Text == "")
            {
                MyMessageBox.ShowBox("Please insert Thermistor Calibration File no.", "Connect to Server", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                textBoxThermistorCalibrationFileNo.Focus(); return;
            }
            if (readyToInsert("BVBeforeSwitchPressed") == false)
            {
                textBoxBVBeforeSwitchPressed.Text = ""; return;
            }
            if (Constants.IsNumeric(textBoxBVBeforeSwitchPressed.Text) == false)
            {
                MyMessageBox.ShowBox("Battery voltage is must be numeric.", "Connect to Server", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                textBoxBVBeforeSwitchPressed.Focus(); return;
            }
            // Parsing is safe here because the IsNumeric check above has already passed.
            double bvBefore = Double.Parse(textBoxBVBeforeSwitchPressed.Text);
            if (acceptanceFile.isValid_BVBeforeSwitchPressed(bvBefore) == false)
            {
              this.Close();
              return;
            }
            if (readyToInsert("BVAfterSwitchPressed") == false)
            {
                textBoxBVAfterSwitchPressed.Text = ""; return;
            }
            if (Constants.IsNumeric(textBoxBVAfterSwitchPressed.Text) == false)
            {
                MyMessageBox.ShowBox("Battery voltage is must be numeric.", "Connect to Server", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                textBoxBVAfterSwitchPressed.Focus(); return;
            }

            // Both voltages are parsed again so the after-minus-before difference can be checked
            // against its own limit, as well as each value on its own.
            double bvBeforeS = Double.Parse(textBoxBVBeforeSwitchPressed.Text);
            double bvAfterS = Double.Parse(textBoxBVAfterSwitchPressed.Text);
            if (acceptanceFile.isValid_BVAfterSwitchPressed(bvAfterS) == false)
            {
                this.Close();
                return;
            }
            if (acceptanceFile.isValid_BVDiffAfterBeforeSwitchPressed(bvBeforeS, bvAfterS) == false)
            {
                this.Close();
                return;
            }

            if (readyToInsert("BVBeforeInsertInLM") == false)
            {
                textBoxBVBeforeInsertInLM.Text = ""; return;
            }
            if (Constants.IsNumeric(textBoxBVBeforeInsertInLM.Text) == false)
            {
                MyMessageBox.ShowBox("Battery voltage is must be numeric.", "Connect to Server", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                textBoxBVBeforeInsertInLM.Focus();
                return;
            }
            bvBefore = Double.Parse(textBoxBVBeforeInsertInLM.Text);
            if (acceptanceFile.isValid_BVBeforeInsertInLM(bvBefore) == false)
            {
                this.Close();
                return;
            }
            // Only a PCB without a usable card gets a new file here. For a rework, sPCBID already
            // carries the new version suffix, so the new file is named after it.
            if (jobCardAvailable == false)
            {
                jobCardFile = new JobCardFile(sPCBID); // Create a new File
                string sThermistorCalibrationFileNo = textBoxThermistorCalibrationFileNo.Text;
                string sBVBeforeSwitchPressed = textBoxBVBeforeSwitchPressed.Text;
                string sBVAfterSwitchPressed = textBoxBVAfterSwitchPressed.Text;
                string sBVBeforeInsertInLM = textBoxBVBeforeInsertInLM.Text;
                jobCardFile.writeBatteryVoltageData(sThermistorCalibrationFileNo, sBVBeforeSwitchPressed, sBVAfterSwitchPressed, sBVBeforeInsertInLM);
            }
            // With the battery voltages written, the current reading is checked next; an empty or
            // non-numeric current returns early, leaving the battery data already on the card.
            if (readyToInsert("CurrentOfLM") == false)
            {
                textBoxCurrentOfLM.Text = ""; return;
            }
            if (Constants.IsNumeric(textBoxCurrentOfLM.Text) == false)
            {
                MyMessageBox.ShowBox("Current of LM is must be numeric.", "Connect to Server", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                textBoxCurrentOfLM.Focus(); return;
            }

            string currentOfLM = textBoxCurrentOfLM.Text;
            double d_currentOfLM = Double.Parse(currentOfLM);
            // The current is written before it is validated, so an out-of-range value is still
            // recorded on the card alongside the error flag.
            jobCardFile.writeCurrentOfLMData(currentOfLM);
            if (acceptanceFile.isValid_CurrentOfLM(d_currentOfLM) == false)
            {
                jobCardFile.updateErrorData("true");
                this.Close();
                return;
            }

        }

        /// <summary>
        /// Reports whether any .jc file in the job-card folder belongs to this PCB-ID. The part of
        /// a file name after a newline (the version) is cut off before comparing, so every version
        /// of a card counts as a match.
        /// </summary>
        private bool isAvailable(string sPCBID)
        {
            bool isAvb = false;
            string[] allfiles = Directory.GetFiles(@"\\server\LmJobCards\Job-Card\", "*.jc");
            foreach (string file in allfiles)
            {
                string fName = Path.GetFileNameWithoutExtension(file);
                if (fName.IndexOf("\n") > 0)
                {
                    fName = fName.Substring(0, fName.IndexOf("\n"));
                }
                if (sPCBID == fName) return true;
            }
            return isAvb;
        }

        /// <summary>
        /// Returns the largest version found among this PCB-ID's .jc files, or 0 if none carries
        /// one.
        /// </summary>
        private int getVersion(string sPCBID)
        {
            bool isAvb = false;
            string[] allfiles = Directory.GetFiles(@"\\server\LmJobCards\Job-Card\", "*.jc");
            int version = 0;
            string pcbid="";
            foreach (string file in allfiles)
            {
                string fName = Path.GetFileNameWithoutExtension(file);
                // Names without a newline are compared whole; names with one are compared only up
                // to it.
                if (fName.IndexOf("\n") > 0)
                    pcbid = fName.Substring(0, fName.IndexOf("\n"));
                else
                    pcbid = fName;
                if (sPCBID == pcbid)
                {
                    try
                    {
                        // Only the single character after the newline is read, so a name ending in
                        // "\n2" gives 2. Without a newline, IndexOf gives -1 and the first
                        // character of the name is read instead. A parse failure is swallowed and
                        // leaves version unchanged.
                        int t_version = Int32.Parse(fName.Substring(fName.IndexOf("\n") + 1, 1));
                        if (t_version > version)
                            version = t_version;
                    }
                    catch
                    {
                    }
                }
            }
            return version;
        }

        /// <summary>
        /// The card counts as errored only when its stored error data is exactly the string "true",
        /// the value every failing check in this form writes.
        /// </summary>
        private bool isError()
        {
            if(jobCardFile.getErrorData() == "true") return true;
            else return false;
        }

        /// <summary>
        /// Starts the ramp test on the connected device and marks it as started on the card; it
        /// does nothing until a Step 1 current has been entered.
        /// </summary>
        private void btnStartRampTest_Click(object sender, EventArgs e)
        {
            if (textBoxCurrentOfLM.Text == "") return;

            // In the LMDISPO mode the device response is not checked, so the success message and
            // card update follow any returned string.
            if (Constants.LMDISPO)
            {
                string strResponse = refObject.objModbus.RampTest();
            }
            else
            {
                long startTime = DateTime.Now.Ticks;
                // 5 minutes is 300000 ms, and a tick is 100 ns (10000 per ms), so this is
                // startTime plus 3,000,000,000 ticks; the same moment is used for both delays.
                long delayInBetween = startTime + (long)(TimeSpan.FromMinutes(5).TotalMilliseconds * 10000);
                long delayBeforeStart = delayInBetween;
                int interval = 10;
                int noOfReadings = getReqNoOfReadings();
                double bottomThreshHoldForTemperature = 30;
                double topThreshHoldForTemperature = 20;
                double bottomThreshHoldForRH = 0;
                double topThreshHoldForRH = 0;
 
                // The fifth character of the product code chooses the RH limits. For a code whose
                // characters 1 to 5 are "08BBI", character 4 is 'B', so RH limits 60/40 are set;
                // for "08BTI" it is 'T' and both stay 0.
                if (refObject.objLittleMasterDevice.getProductCode().Substring(4, 1) == "B")
                {
                    topThreshHoldForRH = 60;
                    bottomThreshHoldForRH = 40;
                }
                char temperatureUnit = 'C';
                bool readOnly = false;
                try
                {
                    // A configuration failure is only reported; the method still goes on to send
                    // the ramp test command below.
                    refObject.objLittleMasterDevice.setUpBatchConfiguration("lmoperator", "test_batch", startTime, delayInBetween, delayBeforeStart, interval, noOfReadings,
                                                                       bottomThreshHoldForTemperature, topThreshHoldForTemperature, topThreshHoldForRH, bottomThreshHoldForRH,
                                                                       temperatureUnit, readOnly);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error during batch configuration.", "Error", MessageBoxButtons.OK);
                }

                string strResponse = refObject.objModbus.RampTest();
                // Any reply other than this exact string counts as a failed start; the card is
                // left unchanged so the operator can press Start again.
                if (strResponse != ":604C54")
                {
                    MyMessageBox.ShowBox("Error during Ramp test. Try again.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                 return;
                }
            }
            MyMessageBox.ShowBox("Ramp test started sucessfully.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
            jobCardFile.writeRampTest();

        }

        /// <summary>
        /// Maps the product code to a batch reading count. Only characters 1 and 2 are used in the
        /// LMDISPO mode; otherwise characters 1 to 5 are used. An unlisted code gives 0, and a code
        /// too short for Substring throws.
        /// </summary>
        private int getReqNoOfReadings()
        {
            string productCode = refObject.objLittleMasterDevice.getProductCode();
            int noOfReadings = 0;
            if (Constants.LMDISPO)
            {
                if (productCode.Substring(1, 2) == "04") noOfReadings = 4000;
                if (productCode.Substring(1, 2) == "08") noOfReadings = 8000;
                if (productCode.Substring(1, 2) == "16") noOfReadings = 16000;
                if (productCode.Substring(1, 2) == "32") noOfReadings = 32000;
            }
            else
            {
                // Codes with "TI" after the size give the size times 1000, for example "16BTI"
                // gives 16000.
                if (productCode.Substring(1, 5) == "04BTI" || productCode.Substring(1, 5) == "04DTI") noOfReadings = 4000;
                if (productCode.Substring(1, 5) == "08BTI" || productCode.Substring(1, 5) == "08DTI") noOfReadings = 8000;
                if (productCode.Substring(1, 5) == "16BTI" || productCode.Substring(1, 5) == "16DTI") noOfReadings = 16000;
                if (productCode.Substring(1, 5) == "32BTI" || productCode.Substring(1, 5) == "32DTI") noOfReadings = 32000;

                // Codes with "BI" after the size give half of that, for example "16BBI" gives
                // 8000.
                if (productCode.Substring(1, 5) == "04BBI" || productCode.Substring(1, 5) == "04DBI") noOfReadings = 2000;
                if (productCode.Substring(1, 5) == "08BBI" || productCode.Substring(1, 5) == "08DBI") noOfReadings = 4000;
                if (productCode.Substring(1, 5) == "16BBI" || productCode.Substring(1, 5) == "16DBI") noOfReadings = 8000;
                if (productCode.Substring(1, 5) == "32BBI" || productCode.Substring(1, 5) == "32DBI") noOfReadings = 16000;
            }
            return noOfReadings;
        }

        /// <summary>
        /// Downloads the ramp test batch, compares it with the standard file for this product, and
        /// records OK or NOT OK. It returns at once while Start is still enabled;
        /// insertDataIntoForm disables Start only when the card records the ramp test as started.
        /// </summary>
        private void btnDownloadRampTest_Click(object sender, EventArgs e)
        {
            if (btnStartRampTest.Enabled) return;
            // The downloaded file is named after sJobCardFile, so a versioned card keeps its own
            // download beside the others.
            string jobCardLMFile = @"\\server\LmJobCards\Downloaded File\" + sJobCardFile + ".lm";
            try
            {
                if (Constants.LMDISPO)
                {
                    refObject.objLittleMasterMain.FILE_NAME = jobCardLMFile;
                    refObject.objLittleMasterMain.download();
                }
                else 
                { 
                    refObject.lmView.downloadStoredBatchFromLM(jobCardLMFile);
                }
            }
            catch (Exception ex)
            {
                // A communication failure switches the main view offline and leaves the card
                // unchanged, so the download can be tried again later.
                MyMessageBox.ShowBox("Error : C0005\nError Communicating With Device....\nSwitching To Offline Mode", "LittleMaster", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                refObject.lmView.goOffline();
                return;
            }
            // If the product code matches no standard file, the path is the folder alone and
            // reading it fails inside RampTestResult.
            string fileName = getStandardLMFile();
            if (RampTestResult(fileName, jobCardLMFile) == false)
            {
                MyMessageBox.ShowBox("Ramp test fail.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                jobCardFile.writeRampTestResult("NOT OK");
                this.textBoxRampTestResult.Text = "NOT OK";
                jobCardFile.updateErrorData("true");
                // A failed ramp test both stores NOT OK and sets the error flag, so the next entry
                // of this PCB-ID moves to a rework version.
                this.Close();
            }
            else
            {
                MyMessageBox.ShowBox("Ramp test sucessful.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                jobCardFile.writeRampTestResult("OK");
                this.textBoxRampTestResult.Text = "OK";
                btnDownloadRampTest.Enabled = false;
                // Error counts are read only after a passing comparison.
                getNoOfErrorInDeviceAfterRampTest();
            }
        }

        /// <summary>
        /// Reads four error counters from the device, shows them, writes them to the card, then
        /// checks each against the acceptance limits.
        /// </summary>
        private void getNoOfErrorInDeviceAfterRampTest()
        {
            // Indices 0 to 3 are temperature, RH, battery and LRC counts, in the order the text
            // boxes and card fields use.
            int[] arrErrorData = refObject.objModbus.getErrorData();
            string etm = arrErrorData[0].ToString(); // etm = Error in Temperature Measurement
            string erm = arrErrorData[1].ToString(); // erm = Error in RH Measurement
            string elb = arrErrorData[2].ToString(); // elb = Error in Low Battery
            string elrc = arrErrorData[3].ToString();// elrc = Error in Longitudinal Redundancy Check
            textBoxNoErrorTempRampTest.Text = etm;
            textBoxNoErrorRHRampTest.Text = erm;
            textBoxNoErrorBatteryRampTest.Text = elb;
            textBoxNoErrorLRCRampTest.Text = elrc;
            // The counts are stored before checking, so even a failing card keeps the values that
            // failed it.
            jobCardFile.WriteRampTestErrorData(etm, erm, elb, elrc);
            if (acceptanceFile.isValid_NoOfErrorInTemperatureMeasurement(etm) == false)
            {
                jobCardFile.updateErrorData("true");
                // Close does not end this method, so every later check still runs; each failing
                // check writes the error flag again.
                this.Close();
            }
            if (acceptanceFile.isValid_NoOfErrorInRHMeasurement(erm) == false)
            {
                jobCardFile.updateErrorData("true");
                this.Close();
            }
            if (acceptanceFile.isValid_NoOfErrorInBattery(elb) == false)
            {
                jobCardFile.updateErrorData("true");
                this.Close();
            }
            if (acceptanceFile.isValid_NoOfErrorInLRC(elrc) == false)
            {
                jobCardFile.updateErrorData("true");
                this.Close();
            }
        }

        /// <summary>
        /// Picks the reference .lm file for the device's product code from the standard-file
        /// folder, using the same code families as getReqNoOfReadings.
        /// </summary>
        private string getStandardLMFile()
        {
            string fileName = @"\\server\LmJobCards\Standard File\";
            string productCode = refObject.objLittleMasterDevice.getProductCode();
            if (Constants.LMDISPO)
            {
                if (productCode.Substring(1, 2) == "04") fileName = fileName + "LM_D04.lm";
                if (productCode.Substring(1, 2) == "08") fileName = fileName + "LM_D08.lm";
                if (productCode.Substring(1, 2) == "16") fileName = fileName + "LM_D16.lm";
                if (productCode.Substring(1, 2) == "32") fileName = fileName + "LM_D32.lm";
            }
            else
            {
                // The "TI" and "BI" families map to files ending in T or B, and the B files are
                // the ones whose RH data RampTestResult also compares.
                if (productCode.Substring(1, 5) == "04BTI" || productCode.Substring(1, 5) == "04DTI") fileName = fileName + "LM_G04T.lm";
                if (productCode.Substring(1, 5) == "08BTI" || productCode.Substring(1, 5) == "08DTI") fileName = fileName + "LM_G08T.lm";
                if (productCode.Substring(1, 5) == "16BTI" || productCode.Substring(1, 5) == "16DTI") fileName = fileName + "LM_G16T.lm";
                if (productCode.Substring(1, 5) == "32BTI" || productCode.Substring(1, 5) == "32DTI") fileName = fileName + "LM_G32T.lm";

                if (productCode.Substring(1, 5) == "04BBI" || productCode.Substring(1, 5) == "04DBI") fileName = fileName + "LM_G04B.lm";
                if (productCode.Substring(1, 5) == "08BBI" || productCode.Substring(1, 5) == "08DBI") fileName = fileName + "LM_G08B.lm";
                if (productCode.Substring(1, 5) == "16BBI" || productCode.Substring(1, 5) == "16DBI") fileName = fileName + "LM_G16B.lm";
                if (productCode.Substring(1, 5) == "32BBI" || productCode.Substring(1, 5) == "32DBI") fileName = fileName + "LM_G32B.lm";
            }
            return fileName;
        }

        /// <summary>
        /// Passes only if the downloaded temperatures match the standard ones value for value. For
        /// B-type codes, the RH values must match as well.
        /// </summary>
        private bool RampTestResult(string standardLMFile, string downloadedLMFile)
        {
            LittleMasterFileData stdLMData = new LittleMasterFileData(standardLMFile);
            LittleMasterFileData dLMData = new LittleMasterFileData(downloadedLMFile);
            ArrayList stdBatchData = stdLMData.getBatchData();
            ArrayList dBatchData = dLMData.getBatchData();
            // Element 1 of the batch data holds the temperature array and element 2 the RH array.
            double[] stdTemps = (double[])stdBatchData[1];
            double[] dTemps = (double[])dBatchData[1];
            // The downloaded batch is written to the card before comparing, so it is kept even
            // when the test fails.
            jobCardFile.writeRampTestData(dBatchData);
            // Length rule: the download may be up to 10 readings shorter than the standard but
            // never longer. With a standard of 100 readings, a download of 90 to 100 passes this
            // line, and 89 or 101 fails.
            if (stdTemps.Length - 10 > dTemps.Length || stdTemps.Length < dTemps.Length) return false;
            int len = 0;
            if (stdTemps.Length < dTemps.Length) len = stdTemps.Length;
            else len = dTemps.Length;
            // The loop stops before index len - 1, so with 95 readings indices 0 to 93 are
            // compared.
            for (int i = 0; i < len - 1; i++)
            {
                if (stdTemps[i] != dTemps[i]) return false;
            }
            if (refObject.objLittleMasterDevice.getProductCode().Substring(4, 1) == "B")
            {
                double[] stdRHs = (double[])stdBatchData[2];
                double[] dRHs = (double[])dBatchData[2];

                // Unlike the temperatures, the RH arrays must have exactly the same length.
                if (stdRHs.Length != dRHs.Length) return false;
                for (int i = 0; i < stdRHs.Length - 1; i++)
                {
                    if (stdRHs[i] != dRHs[i]) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reloads an existing card into all four tabs. Recorded Step 1 fields are locked, and each
        /// start, download and insert control is enabled only when the card shows that stage is not
        /// yet done.
        /// </summary>
        private void insertDataIntoForm()
        {
            textBoxThermistorCalibrationFileNo.Text = jobCardFile.getThermistorCalibrationFileNo();
            textBoxBVBeforeSwitchPressed.Text = jobCardFile.getBVBeforeSwitchPressed();
            textBoxBVAfterSwitchPressed.Text = jobCardFile.getBVBeforeSwitchPressed();
            textBoxBVBeforeInsertInLM.Text = jobCardFile.getBVBeforeInsertInLM();
            textBoxThermistorCalibrationFileNo.Enabled = false;
            textBoxBVBeforeSwitchPressed.Enabled = false;
            textBoxBVAfterSwitchPressed.Enabled = false;
            textBoxBVBeforeInsertInLM.Enabled = false;
            textBoxCurrentOfLM.Text = jobCardFile.getCurrentOfLMData();
            textBoxCurrentOfLM.Enabled = false;
            btnInsertStep1.Enabled = false;

            // These flags also gate the handlers: download and 7-day start check the enabled state
            // of these buttons rather than the card.
            btnStartRampTest.Enabled = !jobCardFile.isRampTestStarted();
            btnDownloadRampTest.Enabled = !jobCardFile.isRampTestDownloaded();
            textBoxNoErrorTempRampTest.Text = jobCardFile.getErrorInTemperatureMeasurement_RampTest();
            textBoxNoErrorRHRampTest.Text = jobCardFile.getErrorInRHMeasurement_RampTest();
            textBoxNoErrorBatteryRampTest.Text = jobCardFile.getErrorInBattery_RampTest();
            textBoxNoErrorLRCRampTest.Text = jobCardFile.getErrorInLRC_RampTest();
            textBoxRampTestResult.Text = jobCardFile.getRampTestResult();

            btnStart7DayTest.Enabled = !jobCardFile.is7DayTestStarted();
            btnDownload7DayTest.Enabled = !jobCardFile.is7DayTestDownloaded();
            textBoxNoErrorTemp7DayTest.Text = jobCardFile.getErrorInTemperatureMeasurement_7DayTest();
            textBoxNoErrorRH7DayTest.Text = jobCardFile.getErrorInRHMeasurement_7DayTest();
            textBoxNoErrorBattery7DayTest.Text = jobCardFile.getErrorInBattery_7DayTest();
            textBoxNoErrorLRC7DayTest.Text = jobCardFile.getErrorInLRC_7DayTest();
            textBox7DayTestResult.Text = jobCardFile.get7DayTestResult();
            textBoxBVafter7DayTest.Text = jobCardFile.getBVAfter_7DayTest();
            textBoxBVafter7DayTest.Enabled = !jobCardFile.isBVAfter7DayTestInserted();

            textBoxSerialNo.Text = jobCardFile.getSerialNoOfDevice();
            textBoxSerialNo.Enabled = !jobCardFile.isSerialNoInserted();
            btnInsertSerialNo.Enabled = !jobCardFile.isSerialNoInserted();
        }

        /// <summary>
        /// Starts the 7-day test, but only after the ramp download stage is finished (its button is
        /// disabled) and the card holds a ramp result of exactly "OK".
        /// </summary>
        private void btnStart7DayTest_Click(object sender, EventArgs e)
        {
            if (btnDownloadRampTest.Enabled) return;
            if (jobCardFile.getRampTestResult() == "OK")
            {
                if (Constants.LMDISPO)
                {
                    // When resetDevice reports success, the operator must confirm re-inserting the
                    // battery; any answer other than OK leaves the test unstarted. When reset
                    // reports failure, the start message still follows.
                    if (refObject.objModbus.resetDevice())
                    {
                        DialogResult dr = MyMessageBox.ShowBox("LittleMaster device reset, please remove bettary and insert again then click 'OK'.", "Reset Device", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                        if (dr != System.Windows.Forms.DialogResult.OK) return;
                    }
                    MyMessageBox.ShowBox("7-Day test started wait for 7 days to complete \n7-Day test.", "Reset Device", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                }
                else
                {
                    double cSample = double.Parse(refObject.objLittleMasterDevice.getProductCode().Substring(1, 2));
                    long startTime = DateTime.Now.Ticks;
                    long delayInBetween = startTime + (long)(TimeSpan.FromMinutes(5).TotalMilliseconds * 10000);
                    long delayBeforeStart = delayInBetween;
                    int noOfReadings = getReqNoOfReadings();
                    // The interval is chosen so the count over 7 days fits under the product's
                    // reading count. 604800 is the number of seconds in 7 days. For 8000 readings
                    // the interval is 80 and the count becomes 604800 / 80 = 7560.
                    int interval = getInterval(noOfReadings);
                    noOfReadings = 604800 / interval;
                    double bottomThreshHoldForTemperature = 30;
                    double topThreshHoldForTemperature = 20;
                    double bottomThreshHoldForRH = 0;
                    double topThreshHoldForRH = 0;

                    if (refObject.objLittleMasterDevice.getProductCode().Substring(4, 1) == "B")
                    {
                        topThreshHoldForRH = 60;
                        bottomThreshHoldForRH = 40;
                    }

                    char temperatureUnit = 'C';
                    bool readOnly = false;
                    try
                    {
                        refObject.objLittleMasterDevice.setUpBatchConfiguration("lmoperator", "test_batch", startTime, delayInBetween, delayBeforeStart, interval, noOfReadings,
                                                                       bottomThreshHoldForTemperature, topThreshHoldForTemperature, topThreshHoldForRH, bottomThreshHoldForRH,
                                                                       temperatureUnit, readOnly);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error during batch configuration.", "Error", MessageBoxButtons.OK);
                        // Unlike the ramp test, a configuration failure here closes the form, so
                        // write7DayTest is not reached and the test can be started again.
                        this.Close();
                        return;
                    }
                    MyMessageBox.ShowBox("7-Day test started wait for 7 days to complete \n7-Day test.", "Reset Device", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                }
                jobCardFile.write7DayTest();
            }
        }

        /// <summary>
        /// Returns the smallest multiple of 5 seconds, from 5 to 495, at which 7 days of readings
        /// fall below noOfReadings. Integer division is used, so 4000 readings give 155 (604800 /
        /// 155 = 3901). If no step qualifies, including a count of 0, it returns 5.
        /// </summary>
        private int getInterval(int noOfReadings)
        {
            int interval = 5;
            for (int i = 5; i < 500; i += 5)
            {
                if (604800 / i < noOfReadings)
                {
                    interval = i;
                    return interval;
                }
            }
            return interval;
        }

        /// <summary>
        /// Downloads the 7-day batch and compares it with a standard device file the operator
        /// picks. It does nothing unless the ramp Start button is disabled and the card records the
        /// 7-day test as started.
        /// </summary>
        private void btnDownload7DayTest_Click(object sender, EventArgs e)
        {
            if (btnStartRampTest.Enabled) return;
            string jobCardLMFile = @"\\server\LmJobCards\Downloaded File\" + sJobCardFile + "_7day.lm";
            string standardLMFile = "";
            if (jobCardFile.is7DayTestStarted())
            {
                // The operator must confirm the standard device's data is already downloaded;
                // answering No closes the form.
                DialogResult dr = MyMessageBox.ShowBox("Ensure standard device data downloaded.", "7-Day Test", MyMessageBox.MyMessageButtons.YesNo, MyMessageBox.MyMessageIcon.Question);
                if (dr == System.Windows.Forms.DialogResult.No)
                {
                    MyMessageBox.ShowBox("Exit from here and download standard device data.", "7-Day Test", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                    this.Close();
                    return;
                }
                MyMessageBox.ShowBox("Please select Standard Device data file.", "7-Day Test", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                OpenFileDialog openFileDlg = new OpenFileDialog();
                openFileDlg.RestoreDirectory = true;
                openFileDlg.Title = "Select Standard LM-XS Pro E006 File";
                openFileDlg.FileName = "";
                openFileDlg.Filter = "LM-XS Pro E006 File|*.lm";
                // If the dialog is cancelled, standardLMFile stays empty and is still passed on to
                // _7DayTestResult.
                if (openFileDlg.ShowDialog() == DialogResult.OK)
                    if (openFileDlg.FileName != "") standardLMFile = openFileDlg.FileName;
                try
                {
                    if (Constants.LMDISPO)
                    {
                        refObject.objLittleMasterMain.FILE_NAME = jobCardLMFile;
                        refObject.objLittleMasterMain.download();
                    }
                    else
                    {
                        refObject.lmView.downloadStoredBatchFromLM(jobCardLMFile);
                    }
                }
                catch (Exception ex)
                {
                    MyMessageBox.ShowBox("Error : C0005\nError Communicating With Device....\nSwitching To Offline Mode", "LittleMaster", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                    // Unlike the ramp download, a communication failure here only returns; the
                    // view does not go offline.
                    return; 
                }
                if (_7DayTestResult(standardLMFile, jobCardLMFile) == false)
                {
                    MyMessageBox.ShowBox("7-Day test fail.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                    jobCardFile.write7DayTestResult("NOT OK");
                    jobCardFile.updateErrorData("true");
                    this.Close();
                }
                else
                {
                    MyMessageBox.ShowBox("7-Day test sucessful.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                    jobCardFile.write7DayTestResult("OK");
                    btnDownload7DayTest.Enabled = false;
                    getNoOfErrorInDeviceAfter7DayTest();
                }
            }
        }

        /// <summary>
        /// Loads both files and writes the downloaded batch to the card, then returns true. Failing
        /// to read either file throws to the caller instead of returning false.
        /// </summary>
        private bool _7DayTestResult(string standardLMFile, string downloadedLMFile)
        {
            LittleMasterFileData stdLMData = new LittleMasterFileData(standardLMFile);
            LittleMasterFileData dLMData = new LittleMasterFileData(downloadedLMFile);
            ArrayList stdBatchData = stdLMData.getBatchData();
            ArrayList dBatchData = dLMData.getBatchData();
            double[] stdTemps = (double[])stdBatchData[1];
            double[] dTemps = (double[])dBatchData[1];
            jobCardFile.write7DayTestData(dBatchData);
            int len = 0;
            if (stdTemps.Length < dTemps.Length) len = stdTemps.Length;
            else len = dTemps.Length;
            return true;
        }

        /// <summary>
        /// Same sequence as getNoOfErrorInDeviceAfterRampTest, but it fills the Step 3 boxes and
        /// the card's 7-day error fields.
        /// </summary>
        private void getNoOfErrorInDeviceAfter7DayTest()
        {
            int[] arrErrorData = refObject.objModbus.getErrorData();
            string etm = arrErrorData[0].ToString(); // etm = Error in Temperature Measurement
            string erm = arrErrorData[1].ToString(); // erm = Error in RH Measurement
            string elb = arrErrorData[2].ToString(); // elb = Error in Low Battery
            string elrc = arrErrorData[3].ToString();// elrc = Error in Longitudinal Redundancy Check
            textBoxNoErrorTemp7DayTest.Text = etm;
            textBoxNoErrorRH7DayTest.Text = erm;
            textBoxNoErrorBattery7DayTest.Text = elb;
            textBoxNoErrorLRC7DayTest.Text = elrc;
            jobCardFile.Write7DayTestErrorData(etm, erm, elb, elrc);
            if (acceptanceFile.isValid_NoOfErrorInTemperatureMeasurement(etm) == false)
            {
                jobCardFile.updateErrorData("true");
                // Every check still runs after Close, and each failing one writes the error flag.
                this.Close();
            }
            if (acceptanceFile.isValid_NoOfErrorInRHMeasurement(erm) == false)
            {
                jobCardFile.updateErrorData("true");
                this.Close();
            }
            if (acceptanceFile.isValid_NoOfErrorInBattery(elb) == false)
            {
                jobCardFile.updateErrorData("true");
                this.Close();
            }
            if (acceptanceFile.isValid_NoOfErrorInLRC(elrc) == false)
            {
                jobCardFile.updateErrorData("true");
                this.Close();
            }
        }

        /// <summary>
        /// Enforces the form's entry order: each named field requires every field before it to be
        /// non-empty. BVafter7DayTest requires the PCB-ID number, thermistor file number, the three
        /// battery voltages and the current. An unlisted name skips every check and returns true.
        /// </summary>
        private bool readyToInsert(string sField)
        {
            if(sField == "ThermistorCalibrationFileNo" || sField == "BVBeforeSwitchPressed" ||
                sField == "BVAfterSwitchPressed" || sField == "BVBeforeInsertInLM" || sField == "CurrentOfLM" || sField == "BVafter7DayTest")
            {
                // Only the PCB-ID number box is checked, not whether the validation above found or
                // created a card.
                if (txtBoxPCBIDNumber.Text == "")
                {
                    MyMessageBox.ShowBox("Please insert PCBID number.", "Connect to Server", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                    txtBoxPCBIDNumber.Focus();
                    return false;
                }
            }

            if (sField == "BVBeforeSwitchPressed" || sField == "BVAfterSwitchPressed" || sField == "BVBeforeInsertInLM" || sField == "CurrentOfLM" || sField == "BVafter7DayTest")
            {
                if (textBoxThermistorCalibrationFileNo.Text == "")
                {
                    MyMessageBox.ShowBox("Please insert Thermistor Calibration File No.", "Connect to Server", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                    textBoxThermistorCalibrationFileNo.Focus();
                    return false;
                }
            }

            if (sField == "BVAfterSwitchPressed" || sField == "BVBeforeInsertInLM" || sField == "CurrentOfLM" || sField == "BVafter7DayTest")
            {
                if (textBoxBVBeforeSwitchPressed.Text == "")
                {
                    MyMessageBox.ShowBox("Please insert Battery Voltage Before Switch Pressed.", "Connect to Server", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                    textBoxBVBeforeSwitchPressed.Focus();
                    return false;
                }
            }

            if (sField == "BVBeforeInsertInLM" || sField == "CurrentOfLM" || sField == "BVafter7DayTest")
            {
                if (textBoxBVAfterSwitchPressed.Text == "")
                {
                    MyMessageBox.ShowBox("Please insert Battery Voltage After Switch Pressed.", "Connect to Server", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                    textBoxBVAfterSwitchPressed.Focus();
                    return false;
                }
            }

            if (sField == "CurrentOfLM" || sField == "BVafter7DayTest")
            {
                if (textBoxBVBeforeInsertInLM.Text == "")
                {
                    MyMessageBox.ShowBox("First insert Battery Voltage Before Insert In LM.", "Connect to Server", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                    textBoxBVBeforeInsertInLM.Focus();
                    return false;
                }
            }

            if (sField == "BVafter7DayTest")
            {
                if (textBoxCurrentOfLM.Text == "")
                {
                    MyMessageBox.ShowBox("First insert Current Of LM.", "Connect to Server", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                    textBoxCurrentOfLM.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs when the post-7-day battery voltage box loses focus, and checks the voltage drop
        /// against the Step 1 voltage taken before insertion.
        /// </summary>
        private void textBoxBVafter7DayTest_Validating(object sender, CancelEventArgs e)
        {
            if (readyToInsert("BVafter7DayTest") == false)
            {
                textBoxBVafter7DayTest.Text = ""; return;
            }
            if (Constants.IsNumeric(textBoxBVafter7DayTest.Text) == false)
            {
                MyMessageBox.ShowBox("Battery voltage is must be numeric.", "Job-Card", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                textBoxBVafter7DayTest.Focus();
                return;
            }
            // The Step 1 box was filled before this point; readyToInsert has already confirmed it
            // is non-empty.
            double bvBeforeTest = Double.Parse(textBoxBVBeforeInsertInLM.Text);
            double bvAfterTest = Double.Parse(textBoxBVafter7DayTest.Text);
            // The voltage is written before the difference check, so a failing value is kept on
            // the card with the error flag.
            jobCardFile.writeBVAfter_7DayTest(textBoxBVafter7DayTest.Text);
            if (acceptanceFile.isValid_BVDiffAfterBeforeDeviceTest(bvBeforeTest, bvAfterTest) == false)
            {
                jobCardFile.updateErrorData("true");
                this.Close();
                return;
            }

        }

        /// <summary>
        /// Writes the product code, firmware version and typed serial number to the device, records
        /// the serial on the card, then copies the acceptance data and adds the dispatch register
        /// row.
        /// </summary>
        private void btnInsertSerialNo_Click(object sender, EventArgs e)
        {
            try
            {
                string productCode = refObject.objLittleMasterDevice.getProductCode();
                string version = refObject.objLittleMasterDevice.getVersion();
                string serialNo = textBoxSerialNo.Text;
                refObject.objModbus.SetMEI(productCode, version, serialNo);
                jobCardFile.writeSerialNoOfDevice(serialNo);
            }
            catch
            {
                // After a failure here, the success message below is still shown and the remaining
                // steps still run.
                MyMessageBox.ShowBox("Error during inserting Serial number.", "Job-Card", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Error);
            }
            MyMessageBox.ShowBox("Serial number inserted successfully.\nNow reset the device, remove the battery, \nput the tab under battery and reinsert the same battery. \nEnsure that the LED is not flickering.", "Connect to Server", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
            try
            {   
                // Stores the acceptance file data in the card, so the card keeps the limits it was
                // judged against.
                jobCardFile.writeAcceptanceFileData(sAcceptanceFile);
            }
            catch
            {
                MyMessageBox.ShowBox("Error during inserting AcceptanceFile Data.", "Job-Card", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Error);
            }
            insertProductInfoInDispatchRegister();
            // Both controls are locked whatever the outcome of the steps above.
            textBoxSerialNo.Enabled = false;
            btnInsertSerialNo.Enabled = false;
        }

        /// <summary>
        /// Adds one row holding the serial number, PCB-ID and product name to the dispatch register
        /// Access database through OLE DB.
        /// </summary>
        private void insertProductInfoInDispatchRegister()
        {
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0 ;Data Source=\\\\server\\LmJobCards\\StoreData\\DispatchRegister.mdb";
            try
            {
                OleDbConnection dbConnection = new OleDbConnection(connectionString);
                dbConnection.Open();
                // OLE DB binds "?" placeholders by position, so the parameters must be added in
                // column order; the @ names are ignored.
                string sqlCommand = "INSERT INTO Product_Info (Serial_Number,PCBID, Product_Code) VALUES ( ?, ? , ?)";
                OleDbCommand dbCommand = new OleDbCommand(sqlCommand, dbConnection);
                dbCommand.Parameters.AddWithValue("@Serial_Number", textBoxSerialNo.Text);
                // A null PCB-ID is stored as a database NULL; on a rework, sPCBID includes the
                // newline and version.
                dbCommand.Parameters.AddWithValue("@PCBID", (object)sPCBID ?? DBNull.Value);
                dbCommand.Parameters.AddWithValue("@Product_Code", getProductCode());
                int result = dbCommand.ExecuteNonQuery();
                // Zero affected rows is reported separately from an exception.
                if (result < 1) MyMessageBox.ShowBox("Product Info is not inserted.", "Job-Card", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Error);
            }
            catch (Exception ex)
            {
                MyMessageBox.ShowBox("Error during inserting Product Info.", "Job-Card", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Error);
            }
        }

        /// <summary>
        /// Turns the device's product code into the descriptive name stored in the dispatch
        /// register, using the same size digits as getReqNoOfReadings. The T and B families of one
        /// size share a name, and an unlisted code keeps the default "LM".
        /// </summary>
        private string getProductCode()
        {
            string productCode = refObject.objLittleMasterDevice.getProductCode();
            string prodCode = "LM";
            if (Constants.LMDISPO)
            {
                if (productCode.Substring(1, 2) == "04") prodCode = "LM Transit 04";
                if (productCode.Substring(1, 2) == "08") prodCode = "LM Transit 08";
                if (productCode.Substring(1, 2) == "16") prodCode = "LM Transit 16";
                if (productCode.Substring(1, 2) == "32") prodCode = "LM Transit 32";
            }
            else
            {
                if (productCode.Substring(1, 5) == "04BTI" || productCode.Substring(1, 5) == "04DTI") prodCode = "LM View 04";
                if (productCode.Substring(1, 5) == "08BTI" || productCode.Substring(1, 5) == "08DTI") prodCode = "LM View 08";
                if (productCode.Substring(1, 5) == "16BTI" || productCode.Substring(1, 5) == "16DTI") prodCode = "LM View 16";
                if (productCode.Substring(1, 5) == "32BTI" || productCode.Substring(1, 5) == "32DTI") prodCode = "LM View 32";

                if (productCode.Substring(1, 5) == "04BBI" || productCode.Substring(1, 5) == "04DBI") prodCode = "LM View 04";
                if (productCode.Substring(1, 5) == "08BBI" || productCode.Substring(1, 5) == "08DBI") prodCode = "LM View 08";
                if (productCode.Substring(1, 5) == "16BBI" || productCode.Substring(1, 5) == "16DBI") prodCode = "LM View 16";
                if (productCode.Substring(1, 5) == "32BBI" || productCode.Substring(1, 5) == "32DBI") prodCode = "LM View 32";
            }
            return prodCode;
        }
    }
}
