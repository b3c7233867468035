/*
 * Drives a job-card screen where the operator picks a device type and a week, year and product
 * code, then starts, continues, marks defective or scraps a unit's test run. The device-type
 * choice is held only as the back colour of the four buttons in grboxDeviceType, and every handler
 * reads it back through GetSelectedDeviceType. Week, year and code are joined into the internal
 * serial number, for example "09" + "15" + "0042" gives "09150042", which is used both to filter
 * listBox1 and to look records up through IdMappingADO and TestRecordADO. The constructor must
 * load the XML settings into JobCardConstants before any MEI, stage or rework limit is read. Most
 * actions first call SetGuiForProductSelectionChanged so that action buttons come back on only
 * after a fresh Submit or Fire MEI.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using com.dalrodor.lmview.ado;
using System.Xml;
using System.IO;

namespace LMView
{
    public partial class LMJobCard_New : Form
    {
        /// <summary>
        /// Bounds used both by ValidateUserSelection and by the wrap-around of the up/down arrows;
        /// year is two digits, so 0..99.
        /// </summary>
        int minYear = 0;
        int maxYear = 99;
        int minWeek = 1;        
        /// <summary>
        /// Not fixed: txtYear_TextChanged recomputes it for the shown year, so it becomes 52 or 53
        /// and both the week wrap and week validation follow the year.
        /// </summary>
        int maxWeek = 53;
        int minProductCode = 0;
        int maxProductCode = 9999;

        /// <summary>
        /// The two year timers repeat the step while an arrow is held; each is enabled in a
        /// MouseDown handler and disabled in the matching MouseUp handler.
        /// </summary>
        System.Windows.Forms.Timer increaseTimerYear = new System.Windows.Forms.Timer();
        System.Windows.Forms.Timer decreaseTimerYear = new System.Windows.Forms.Timer();
        /// <summary>
        /// Ticks to skip before auto-repeat starts: the counter is reset to 0 on mouse down and
        /// must exceed 5, so with a 100 ms interval the sixth tick, about 600 ms after pressing, is
        /// the first repeat, and then each further 100 ms.
        /// </summary>
        int startTimerOnCounter = 5;
        int increaseYearCounter = 0;
        int decreaseYearCounter = 0;
        Boolean bExist = false;

        /// <summary>
        /// Week counterparts of the year timers, with their own tick counters so holding one arrow
        /// does not affect the other.
        /// </summary>
        System.Windows.Forms.Timer increaseTimerWeek = new System.Windows.Forms.Timer();
        System.Windows.Forms.Timer decreaseTimerWeek = new System.Windows.Forms.Timer();
        int increaseWeekCounter = 0;
        int decreaseWeekCounter = 0;

        DataView objDataView = new DataView();
        JobCardConstants.enumProducts selectedDeviceType = new JobCardConstants.enumProducts();

        /// <summary>
        /// The LMView instance is stored before anything else so btnConnectDevice_Click can reach
        /// it later through CurrentFomInstance.
        /// </summary>
        public LMJobCard_New(LMView ObjLmView)
        {
            CurrentFomInstance.SetLmView(ObjLmView);
            InitializeComponent();
            // Loads the XML settings into JobCardConstants before the GUI is built, so the MEI
            // strings, stage limits and REWORK_COUNT are in place before any button can use them.
            ReadXMLFile();
            // Must run before FillGridView: it sets the device-type button Tags that
            // listBox1_SelectedIndexChanged and GetSelectedDeviceType read.
            GenerateGUI();
            FillGridView();

            // A true lock status hides the red locked label; false shows it.
            LockADO objLockADO = new LockADO();
            bool status = objLockADO.GetLockStatus();
            if (status) lblLocked.Visible = false;
            else lblLocked.Visible = true;
        }

        /// <summary>
        /// Fills in the current year and week, tags each device-type button with its enum value,
        /// resets the action buttons and wires the four auto-repeat timers.
        /// </summary>
        private void GenerateGUI()
        {
            int year = Convert.ToInt32(txtYear.Text);

            DateTime dt = DateTime.Now;
            // Week of the current date counted with weeks starting on Monday and week 1 being the
            // first with at least four days in the year.
            int week = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(dt, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);

            // The year is set before the week because its TextChanged handler recomputes maxWeek
            // for that year; taking characters 2..3 of the four-digit year gives the two-digit
            // form.
            txtYear.Text = Convert.ToString(dt.Year).Substring(2,2);
            // txtWeek_TextChanged pads a single digit, so week 7 is shown as "07".
            txtWeek.Text = week.ToString();

            // The Tags are what GetSelectedDeviceType casts back to the enum and what
            // listBox1_SelectedIndexChanged compares against, so every button in grboxDeviceType
            // needs one.
            btnTempWithDisplay.Tag = JobCardConstants.enumProducts.TempWithDisplay;
            btnTempWithoutDisplay.Tag = JobCardConstants.enumProducts.TempWithoutDisplay;
            btnTempWithRH.Tag = JobCardConstants.enumProducts.TempWithRhAndDisplay;
            btnTransit.Tag = JobCardConstants.enumProducts.Transit;

            SetGuiForProductSelectionChanged();

            // Increasing the year is driven by mouseDown_Tick and decreasing it by mouseUp_Tick;
            // both timers start disabled until an arrow is pressed.
            increaseTimerYear.Interval = 100;
            increaseTimerYear.Tick += new EventHandler(mouseDown_Tick);
            increaseTimerYear.Enabled = false;

            decreaseTimerYear.Interval = 100;
            decreaseTimerYear.Tick += new EventHandler(mouseUp_Tick);
            decreaseTimerYear.Enabled = false;

            // The week timers use the same 100 ms interval and counter rule as the year timers.
            increaseTimerWeek.Interval = 100;
            increaseTimerWeek.Tick += new EventHandler(increaseTimerWeek_Tick);
            increaseTimerWeek.Enabled = false;

            decreaseTimerWeek.Interval = 100;
            decreaseTimerWeek.Tick += new EventHandler(decreaseTimerWeek_Tick);
            decreaseTimerWeek.Enabled = false;
        }

        /// <summary>
        /// Lists every mapped device that has no final serial number yet, as "deviceType -
        /// internalSerial", under a leading "Select" entry.
        /// </summary>
        private void FillGridView()
        {
            if (listBox1.Items.Count > 0)
                listBox1.Items.Clear();

            IdMappingADO idMappingADO = new IdMappingADO();
            List<IdMapping> ids = idMappingADO.GetAllIds();

            listBox1.SelectionMode = SelectionMode.One;
            // The "Select" placeholder is what listBox1_SelectedIndexChanged ignores, so choosing
            // it resets the action buttons without touching the input fields.
            listBox1.Items.Add("Select");

            foreach (IdMapping i in ids)
            {
                if (i.final_serial_number == "")
                {
                    listBox1.Items.Add(i.device_type.ToString() + " - " + i.internal_serial_number);
                }
            }
            // Selecting the placeholder raises SelectedIndexChanged, which disables the action
            // buttons again.
            listBox1.SelectedItem = "Select";
        }

        /// <summary>
        /// Same listing as FillGridView but keeps only serial numbers that start with the given
        /// week and year, both already padded to two digits by the TextChanged handlers; for week
        /// "09" and year "15" only entries starting "0915" stay.
        /// </summary>
        private void FillGridViewForSelectedWeek(string Week, string Year)
        {
            if (listBox1.Items.Count > 0)
                listBox1.Items.Clear();

            IdMappingADO idMappingADO = new IdMappingADO();
            List<IdMapping> ids = idMappingADO.GetAllIds();

            listBox1.SelectionMode = SelectionMode.One;
            listBox1.Items.Add("Select");

            foreach (IdMapping i in ids)
            {
                if (i.internal_serial_number.StartsWith(Week + Year) && i.final_serial_number == "")
                {
                    listBox1.Items.Add(i.device_type.ToString() + " - " + i.internal_serial_number);
                }
            }
            listBox1.SelectedItem = "Select";
        }

        /// <summary>
        /// Same listing filtered to one device type, compared as the decimal string that
        /// GetDeviceTypeNumber produces.
        /// </summary>
        private void FillGridViewForSelectedDeviceType(string DeviceType)
        {
            if (listBox1.Items.Count > 0)
                listBox1.Items.Clear();

            IdMappingADO idMappingADO = new IdMappingADO();

            List<IdMapping> ids = idMappingADO.GetAllIds();

            listBox1.SelectionMode = SelectionMode.One;
            listBox1.Items.Add("Select");

            foreach (IdMapping i in ids)
            {
                if (i.device_type.ToString() == DeviceType && i.final_serial_number == "")
                {
                    listBox1.Items.Add(i.device_type.ToString() + " - " + i.internal_serial_number);
                }
            }
            listBox1.SelectedItem = "Select";
        }

        /// <summary>
        /// Each tick counts up and only steps the week once the counter passes startTimerOnCounter,
        /// giving a delay before auto-repeat.
        /// </summary>
        private void increaseTimerWeek_Tick(object sender, EventArgs e)
        {
            increaseWeekCounter++;
            if (increaseWeekCounter > startTimerOnCounter)
            {
                IncreaseWeekData();
            }
        }

        private void decreaseTimerWeek_Tick(object sender, EventArgs e)
        {
            decreaseWeekCounter++;
            if (decreaseWeekCounter > startTimerOnCounter)
            {
                DecreaseWeekData();
            }
        }

        /// <summary>
        /// Tick handler of decreaseTimerYear: steps the year down once the hold delay has passed.
        /// </summary>
        private void mouseUp_Tick(object sender, EventArgs e)
        {
            decreaseYearCounter++;
            if (decreaseYearCounter > startTimerOnCounter)
            {
                DecreaseData();
            }
        }

        /// <summary>
        /// Adds one to the week, wrapping from maxWeek back to minWeek, then refilters the list for
        /// the new week and year.
        /// </summary>
        private void IncreaseWeekData()
        {
            if (txtWeek.Text != "")
            {
                int week = Convert.ToInt32(txtWeek.Text);
                if (week == maxWeek)
                {
                    txtWeek.Text = minWeek.ToString();
                }
                else
                {
                    // Setting Text runs txtWeek_TextChanged at once, so 8 + 1 shows as "09" before
                    // the refilter below reads it.
                    txtWeek.Text = Convert.ToString(week + 1);
                }

                FillGridViewForSelectedWeek(txtWeek.Text, txtYear.Text);
            }
        }

        /// <summary>
        /// Adds one to the year, wrapping 99 to 0; TextChanged pads it to "00" and recomputes
        /// maxWeek, then the list is refiltered.
        /// </summary>
        private void IncreaseData()
        {
            if (txtYear.Text != "")
            {
                int year = Convert.ToInt32(txtYear.Text);
                if (year == maxYear)
                {
                    txtYear.Text = minYear.ToString();
                }
                else
                {
                    year = year + 1;
                    txtYear.Text = Convert.ToString(year);
                }

                FillGridViewForSelectedWeek(txtWeek.Text, txtYear.Text);
            }
        }

        /// <summary>
        /// Tick handler of increaseTimerYear: steps the year up once the hold delay has passed.
        /// </summary>
        private void mouseDown_Tick(object sender, EventArgs e)
        {
            increaseYearCounter++;
            if (increaseYearCounter > startTimerOnCounter)
            {
                IncreaseData();
            }            
        }

        /// <summary>
        /// Subtracts one from the year, wrapping 0 to 99 and padding results below 10, for example
        /// 10 becomes "09", then refilters the list.
        /// </summary>
        private void DecreaseData()
        {
            if (txtYear.Text != "")
            {
                int year = 0;

                year = Convert.ToInt32(txtYear.Text);
                if (year == minYear)
                {
                    txtYear.Text = maxYear.ToString();
                }
                else
                {
                    year = year - 1;
                    if (year < 10)
                        txtYear.Text = "0" + year.ToString();
                    else txtYear.Text = year.ToString();
                }

                FillGridViewForSelectedWeek(txtWeek.Text, txtYear.Text);
            }
        }

        /// <summary>
        /// Subtracts one from the week, wrapping minWeek to the current maxWeek (52 or 53), then
        /// refilters the list.
        /// </summary>
        private void DecreaseWeekData()
        {
            if (txtWeek.Text != "")
            {
                int week = Convert.ToInt32(txtWeek.Text);
                if (week == minWeek)
                {
                    txtWeek.Text = maxWeek.ToString();
                }
                else
                {
                    txtWeek.Text = Convert.ToString(week - 1);
                }

                FillGridViewForSelectedWeek(txtWeek.Text, txtYear.Text);
            }
        }

        /// <summary>
        /// Puts the screen back to the "nothing chosen" state: all action buttons off and the
        /// rework count shown as "----"; Submit or Fire MEI turn the right buttons back on.
        /// </summary>
        private void SetGuiForProductSelectionChanged()
        {
            btnJobCard.Enabled = false;
            btnFireMei.Enabled = false;
            btnContinueTesting.Enabled = false;
            btnScrap.Enabled = false;
            btnDefect.Enabled = false;

            lblTrailCount.Text = "----";
        }

        /// <summary>
        /// Opens the change-final-MEI dialog with no device chosen; a form shown with ShowDialog is
        /// only hidden when closed, so it is disposed here.
        /// </summary>
        private void btnNewDeviceOrExistingDevice_Click(object sender, EventArgs e)
        {
            ChangeFinalMei obj = new ChangeFinalMei();
            obj.ShowDialog();
            obj.Dispose();
        }

        /// <summary>
        /// Records the chosen device type by colouring its button, clears the action state, then
        /// shows only that type's devices; the colour must be set first because GetDeviceTypeNumber
        /// reads it back.
        /// </summary>
        private void btnDeviceType_Click(object sender, EventArgs e)
        {
            Button objButton = (Button)sender;
            SetControlsBackground(objButton);

            SetGuiForProductSelectionChanged();

            FillGridViewForSelectedDeviceType(GetDeviceTypeNumber());
        }

        /// <summary>
        /// Reads the selection from the button colours: the first child of grboxDeviceType whose
        /// BackColor equals selectedColor gives its Tag as the enum; if none is highlighted the
        /// result is Transit.
        /// </summary>
        private JobCardConstants.enumProducts GetSelectedDeviceType()
        {
            JobCardConstants.enumProducts objDevice = JobCardConstants.enumProducts.Transit;

            for (int index = 0; index < grboxDeviceType.Controls.Count; index++)
            {
                if (grboxDeviceType.Controls[index].BackColor == JobCardConstants.selectedColor)
                {
                    objDevice = (JobCardConstants.enumProducts)grboxDeviceType.Controls[index].Tag;
                    break;
                }
            }

            return objDevice;
        }

        /// <summary>
        /// TempWithDisplay and TempWithRhAndDisplay each have their own MEI string from the XML;
        /// every other type, including TempWithoutDisplay, gets transit_Mei.
        /// </summary>
        private string GetMei()
        {
            string mei;
            JobCardConstants.enumProducts objDevice = GetSelectedDeviceType();
            if (objDevice == JobCardConstants.enumProducts.TempWithDisplay)
            {
                mei = JobCardConstants.temp_with_display_Mei;
            }
            else if (objDevice == JobCardConstants.enumProducts.TempWithRhAndDisplay)
            {
                mei = JobCardConstants.temp_Rh_with_display_Mei;
            }
            else
            {
                mei = JobCardConstants.transit_Mei;
            }

            return mei;
        }

        /// <summary>
        /// Starts a new device: after validation and a connection check it sends the MEI for the
        /// selected type, asks the operator to confirm, and on Yes saves the id mapping plus a test
        /// record at the JOBCARD stage with rework 0.
        /// </summary>
        private void btnFireMei_Click(object sender, EventArgs e)
        {
            if (ValidateUserSelection())
            {
                SetGuiForProductSelectionChanged();

                Button objButton = (Button)sender;
                // Highlights Fire MEI among the buttons in gpbox_Mei; the device-type highlight in
                // grboxDeviceType is a different parent and stays as it was.
                SetControlsBackground(objButton);

                bool bDeviceConnected = CommonFunctions.CheckDeviceIsConnected();

                if (!bDeviceConnected)
                    MessageBox.Show("Error : C0005\nError Communicating With Device.");
                else
                {
                    try
                    {
                        // The modal prompt waits for the operator before the MEI bytes are sent to
                        // the device.
                        MessageBox.Show("Press Temp button on device.");

                        modbus objmodbus = new modbus();
                        string deviceMei = GetMei();
                        // The MEI string is turned into bytes and passed to the modbus
                        // user-defined function.
                        byte[] Mei = CommonFunctions.ToByteArray(deviceMei);
                        string mei = objmodbus.UserDefinedFunction(Mei);

                        // The operator's answer decides success; Yes saves the records, No leaves
                        // Fire MEI enabled for another attempt.
                        if (MessageBox.Show("Is MEI set ?","",MessageBoxButtons.YesNo).ToString()=="Yes")
                        {
                            IdMapping objMapping = new IdMapping();
                            // Also refreshes JobCardConstants.SelectedProductCode as a side
                            // effect, before the mapping is saved.
                            objMapping.internal_serial_number = GetSelectedProductCode();
                            objMapping.device_type = Convert.ToInt32(CommonFunctions.GetEnumDescription(GetSelectedDeviceType()));

                            IdMappingADO objMappingADO = new IdMappingADO();
                            objMappingADO.SaveMeiMappingInfo(objMapping);

                            // The id returned here right after saving the mapping becomes
                            // lm_test_record_id of the new test record.
                            int MaxTestRecordId = objMappingADO.GetMaxTestRecord();

                            TestRecord objTestRecord = new TestRecord();
                            objTestRecord.lm_test_record_id = MaxTestRecordId;
                            objTestRecord.current_stage = (int)JobCardConstants.enumStage.JOBCARD;
                            objTestRecord.rework_number = 0;

                            //Save test reocrd to perform the test
                            TestRecordADO objTestRecordADO = new TestRecordADO();
                            int RecordId = objTestRecordADO.SaveTestRecord(objTestRecord);

                            // Swaps the buttons so the next step is opening the job card.
                            btnFireMei.Enabled = false;
                            btnJobCard.Enabled = true;
                            btnJobCard.Focus();
                        }
                        else
                        {
                            btnFireMei.Enabled = true;
                            btnFireMei.Focus();
                        }

                    }
                    catch (Exception ex)
                    {
                        // Any failure from the device call or the saves is shown in a message box
                        // and the buttons are left as they were.
                        MessageBox.Show("Error : " + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Takes the selected type's enum description and round-trips it through int, so it must be
        /// numeric (a FormatException otherwise) and comes out as a plain decimal string without
        /// leading zeros.
        /// </summary>
        private string GetDeviceTypeNumber()
        {
            string strDevice = CommonFunctions.GetEnumDescription(GetSelectedDeviceType());
            string strDeviceType = Convert.ToInt32(strDevice).ToString();
            return strDeviceType;
        }

        /// <summary>
        /// Builds the internal serial number as week + year + code, for example "09" + "15" +
        /// "0042" = "09150042", and stores "deviceType - serial" in
        /// JobCardConstants.SelectedProductCode, the same shape as the listBox1 entries.
        /// </summary>
        private string GetSelectedProductCode()
        {
            string productCode = txtWeek.Text + txtYear.Text + txtProductCode.Text;
            JobCardConstants.SelectedProductCode = GetDeviceTypeNumber() + " - " + productCode;
            return productCode;
        }

        /// <summary>
        /// Collects every problem into one message instead of stopping at the first, shows it once
        /// and returns false; returns true only when the string stays empty.
        /// </summary>
        private bool ValidateUserSelection()
        {
            string strError = "";
            //Year validation
            try
            {
                // A non-numeric year makes Convert.ToInt32 throw, which the catch turns into the
                // "must be numeric" message.
                int year = Convert.ToInt32(txtYear.Text);
                if (year < minYear || year > maxYear)
                {
                    strError = strError + "\nPlease enter year value between " + minYear.ToString() + " and " + maxYear.ToString() + ".";
                }
            }
            catch (Exception ex)
            {
                strError = strError + "\nYear value must be numeric.";
            }

            //Week validation
            try
            {
                // Week is checked against the current maxWeek, so 53 passes only for years whose
                // last week is 53.
                int week = Convert.ToInt32(txtWeek.Text);
                if (week < minWeek || week > maxWeek)
                {
                    strError = strError + "\nPlease enter week value between " + minWeek.ToString() + " and " + maxWeek.ToString() + ".";
                }
            }
            catch (Exception ex)
            {
                strError = strError + "\nWeek value must be numeric.";
            }

            if (txtProductCode.Text == "")
            {
                strError = strError + "\nPlease enter product code.";
            }
            else
            {
                try
                {
                    // Both the range and the length must hold: "42" is in range but fails the
                    // 4-digit rule, while "0042" passes both; "12345" adds both messages.
                    int productcode = Convert.ToInt32(txtProductCode.Text);
                    if (productcode < minProductCode || productcode > maxProductCode)
                    {
                        strError = strError + "\nPlease enter product code between " + minProductCode.ToString() + " and " + maxProductCode.ToString() + ".";
                    }
                    if (txtProductCode.Text.Length != 4)
                    {
                        strError = strError + "\nProduct code must have 4 digits.";
                    }
                }
                catch (Exception ex)
                {
                    strError = strError + "\nPlease enter valid product code.";
                }
            }

            if (strError == "")
                return true;
            else
            {
                MessageBox.Show(strError);
                return false;
            }
        }

        /// <summary>
        /// Makes objButton the only highlighted child of its parent: it gets selectedColor and
        /// every sibling gets deselectedColor, which is how single selection within a group box is
        /// kept.
        /// </summary>
        private void SetControlsBackground(Button objButton)
        {
            for (int index = 0; index < objButton.Parent.Controls.Count; index++)
            {
                if (objButton == objButton.Parent.Controls[index])
                    objButton.Parent.Controls[index].BackColor = JobCardConstants.selectedColor;
                else
                    objButton.Parent.Controls[index].BackColor = JobCardConstants.deselectedColor;
            }
        }

        /// <summary>
        /// Looks up the typed week, year, code and selected type: an unknown device can get Fire
        /// MEI, a device with a final MEI can have it changed, a scrapped one is refused, and any
        /// other one can continue testing.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            if (ValidateUserSelection())
            {
                SetGuiForProductSelectionChanged();

                IdMappingADO objIdMapping = new IdMappingADO();
                bool IsDateExists = objIdMapping.IsDeviceExists(txtWeek.Text + txtYear.Text + txtProductCode.Text, GetDeviceTypeNumber());

                if (!IsDateExists)
                {
                    // Cancel leaves all action buttons disabled; OK enables only Fire MEI, the one
                    // way to create the device.
                    DialogResult dr = MessageBox.Show("Device does not exists. Fire MEI and start testing ...","Info",MessageBoxButtons.OKCancel);
                    if (dr == DialogResult.OK)
                    {
                        btnFireMei.Enabled = true;
                        btnScrap.Enabled = false;
                    }
                }
                else
                {
                    IdMapping objMapping = objIdMapping.GetDeviceRecord(txtWeek.Text + txtYear.Text + txtProductCode.Text, GetDeviceTypeNumber());

                    // A non-empty final serial number ends the flow here, whatever the operator
                    // chooses.
                    if (objMapping.final_serial_number != "")
                    {
                        DialogResult dr = MessageBox.Show("Final MEI is already set for device.\nDo you want to change final MEI?", "Info", MessageBoxButtons.OKCancel);
                        if (dr == DialogResult.OK)
                        {
                            // The dialog is given the same "deviceType - serial" form as the list
                            // entries, using the final serial number.
                            ChangeFinalMei obj = new ChangeFinalMei(GetDeviceTypeNumber() + " - " + objMapping.final_serial_number);
                            obj.ShowDialog();
                            obj.Dispose();
                        }
                        return;                        
                    }

                    if (objMapping.scrap)
                    {
                        MessageBox.Show("Its a scraped device.", "Info", MessageBoxButtons.OK);
                        return;
                    }

                    DialogResult dr2 = MessageBox.Show("Device already exists. Do you want to Continue testing ...", "Info", MessageBoxButtons.OKCancel);
                    TestRecord objTestRecord = new TestRecord();
                    TestRecordADO objTestRecordADO = new TestRecordADO();
                    // The mapping's lmview_test_record_id links the device to its test record,
                    // from which the stage and rework count are taken.
                    objTestRecord = objTestRecordADO.GetTestRecordForTestRecordId(objMapping.lmview_test_record_id);

                    lblTrailCount.Text = objTestRecord.rework_number.ToString();

                    // Called to update JobCardConstants.SelectedProductCode before a stage form
                    // may be opened below.
                    string selectedProduct = GetSelectedProductCode();

                    if (dr2 == DialogResult.OK)
                    {
                        // Opens the form for the device's current stage at once; on Cancel the
                        // buttons below still let the operator continue, record a defect or scrap
                        // later.
                        ContinueTesting(objTestRecord);
                    }
                    btnDefect.Enabled = true;
                    btnContinueTesting.Enabled = true;
                    btnScrap.Enabled = true;
                    btnContinueTesting.Focus();
                }
            }
        }

        /// <summary>
        /// Opens the job card form modally after the action buttons are reset, and disposes it once
        /// closed.
        /// </summary>
        private void btnJobCard_Click(object sender, EventArgs e)
        {
            SetGuiForProductSelectionChanged();
            JobcardForm objForm = new JobcardForm();
            objForm.ShowDialog();
            objForm.Dispose();
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Looks the device up again from the current fields and selected type, then opens the form
        /// for its stored stage.
        /// </summary>
        private void btnContinueTesting_Click(object sender, EventArgs e)
        {
            SetGuiForProductSelectionChanged();
            IdMappingADO objIdMapping = new IdMappingADO();
            IdMapping objMapping = objIdMapping.GetDeviceRecord(txtWeek.Text + txtYear.Text + txtProductCode.Text, GetDeviceTypeNumber());

            TestRecordADO objTestRecordADO = new TestRecordADO();
            TestRecord objTestRecord = objTestRecordADO.GetTestRecordForTestRecordId(objMapping.lmview_test_record_id);

            ContinueTesting(objTestRecord);
        }

        /// <summary>
        /// Maps the stored stage number to the form that runs that stage; CALIBRATION and
        /// NORMAL_BATCH both open CalibrationTest, and any stage value not listed opens nothing.
        /// </summary>
        private void ContinueTesting(TestRecord objTestRecord)
        {
            if (objTestRecord.current_stage == (int)JobCardConstants.enumStage.JOBCARD)
            {
                JobcardForm objForm = new JobcardForm();
                objForm.ShowDialog();
                objForm.Dispose();
            }
            else if (objTestRecord.current_stage == (int)JobCardConstants.enumStage.CALIBRATION)
            {
                CalibrationTest objForm = new CalibrationTest();
                objForm.ShowDialog();
                objForm.Dispose();
            }
            else if (objTestRecord.current_stage == (int)JobCardConstants.enumStage.NORMAL_BATCH)
            {
                CalibrationTest objForm = new CalibrationTest();
                objForm.ShowDialog();
                objForm.Dispose();
            }
            else if (objTestRecord.current_stage == (int)JobCardConstants.enumStage.RAMP_TEST)
            {
                JobcardRampTest objForm = new JobcardRampTest();
                objForm.ShowDialog();
                objForm.Dispose();
            }
            else if (objTestRecord.current_stage == (int)JobCardConstants.enumStage.DAY7_TEST)
            {                
                Day7Test objForm = new Day7Test();
                objForm.ShowDialog();
                objForm.Dispose();
            }
            else if (objTestRecord.current_stage == (int)JobCardConstants.enumStage.FINAL_MEI_INFO)
            {
                SetFinalMei objForm = new SetFinalMei();
                objForm.ShowDialog();
                objForm.Dispose();
            }
        }

        /// <summary>
        /// Ignores repeat presses while the timer runs, makes one immediate step so a single click
        /// changes the year once, then resets the counter and starts auto-repeat.
        /// </summary>
        private void btnYearIncrement_MouseDown(object sender, MouseEventArgs e)
        {
            if (increaseTimerYear.Enabled) return;
            SetGuiForProductSelectionChanged();
            IncreaseData();
            increaseYearCounter = 0;
            increaseTimerYear.Enabled = true;
        }

        /// <summary>
        /// Releasing the button stops auto-repeat; the counter is reset on the next press.
        /// </summary>
        private void btnYearIncrement_MouseUp(object sender, MouseEventArgs e)
        {
            increaseTimerYear.Enabled = false;            
        }

        /// <summary>
        /// Same press handling as the increment arrow, stepping the year down.
        /// </summary>
        private void btnYearDecrement_MouseDown(object sender, MouseEventArgs e)
        {
            if (decreaseTimerYear.Enabled) return;
            SetGuiForProductSelectionChanged();
            DecreaseData();
            decreaseYearCounter = 0;
            decreaseTimerYear.Enabled = true;
        }

        private void btnYearDecrement_MouseUp(object sender, MouseEventArgs e)
        {
            decreaseTimerYear.Enabled = false;            
        }

        /// <summary>
        /// Pads a single-digit year to two digits, then sets maxWeek to the week number of 31
        /// December of 2000 + year under the same week rule as GenerateGUI, so it comes out 52 or
        /// 53.
        /// </summary>
        private void txtYear_TextChanged(object sender, EventArgs e)
        {
            int year = Convert.ToInt32(txtYear.Text);
            if (year < 10)
            {
                txtYear.Text = "0" + year.ToString();
            }
            
            year = 2000 + year;
            DateTime lastOfYear = new DateTime(year, 12, 31);

            maxWeek = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(lastOfYear, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        /// <summary>
        /// Same press handling as the year arrows, stepping the week up.
        /// </summary>
        private void btnWeekIncrement_MouseDown(object sender, MouseEventArgs e)
        {
            if (increaseTimerWeek.Enabled) return;
            SetGuiForProductSelectionChanged();
            IncreaseWeekData();
            increaseWeekCounter = 0;
            increaseTimerWeek.Enabled = true;
        }

        private void btnWeekIncrement_MouseUp(object sender, MouseEventArgs e)
        {
            increaseTimerWeek.Enabled = false;
        }

        private void btnWeekDecrement_MouseUp(object sender, MouseEventArgs e)
        {
            decreaseTimerWeek.Enabled = false;
        }

        /// <summary>
        /// Same press handling, stepping the week down.
        /// </summary>
        private void btnWeekDecrement_MouseDown(object sender, MouseEventArgs e)
        {
            if (decreaseTimerWeek.Enabled) return;
            SetGuiForProductSelectionChanged();
            DecreaseWeekData();
            decreaseWeekCounter = 0;
            decreaseTimerWeek.Enabled = true;
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears the week, year and type filters by listing every device without a final serial
        /// number again.
        /// </summary>
        private void btnAll_Click(object sender, EventArgs e)
        {
            FillGridView();
        }

        /// <summary>
        /// Loads settings from the XML file at JobCardConstants.XmlFilePath into static fields of
        /// JobCardConstants; if the file does not exist nothing is read and those fields keep
        /// whatever values they already had.
        /// </summary>
        private void ReadXMLFile()
        {
            string filePath = JobCardConstants.XmlFilePath;
            if (File.Exists(filePath))
            {
                string xmlString = System.IO.File.ReadAllText(filePath);
                try
                {
                    XmlReader reader = XmlReader.Create(new StringReader(xmlString));
                    ReadXMLFile objReadXMLFile = new ReadXMLFile(reader);

                    JobCardConstants.MeiPart1 = Convert.ToString(objReadXMLFile.ReadNodeValue("MEI", "MEI_PART1"));
                    JobCardConstants.MeiPart2 = Convert.ToString(objReadXMLFile.ReadNodeValue("MEI", "MEI_PART2"));
                    JobCardConstants.MeiPart3 = Convert.ToString(objReadXMLFile.ReadNodeValue("MEI", "MEI_PART3"));
                    JobCardConstants.transit_Mei = Convert.ToString(objReadXMLFile.ReadNodeValue("MEI", "TRANSIT_WITHOUT_DISPLAY_MEI"));
                    JobCardConstants.temp_with_display_Mei = Convert.ToString(objReadXMLFile.ReadNodeValue("MEI", "TEMP_WITH_DISPLAY_MEI"));
                    JobCardConstants.temp_Rh_with_display_Mei = Convert.ToString(objReadXMLFile.ReadNodeValue("MEI", "TEMP_RH_WITH_DISPLAY_MEI"));                    
                    
                    JobCardConstants.VERSION = Convert.ToString(objReadXMLFile.ReadNodeValue("JOBCARD", "VERSION"));

                    // Decimal values are parsed with the invariant culture, so "0.5" reads as one
                    // half on any machine; the int.Parse calls use the current culture.
                    JobCardConstants.AssemblyCurrentMin = double.Parse(objReadXMLFile.ReadNodeValue("JOBCARD", "RUNTIME_CURRENT_MIN"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.AssemblyCurrentMax = double.Parse(objReadXMLFile.ReadNodeValue("JOBCARD", "RUNTIME_CURRENT_MAX"), System.Globalization.CultureInfo.InvariantCulture);                    
                    JobCardConstants.SleepCurrentDisplayOnMin = double.Parse(objReadXMLFile.ReadNodeValue("JOBCARD", "SLEEP_CURRENT_DISPLAY_ON_MIN"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.SleepCurrentDisplayOnMax = double.Parse(objReadXMLFile.ReadNodeValue("JOBCARD", "SLEEP_CURRENT_DISPLAY_ON_MAX"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.SleepCurrentDisplayOffMin = double.Parse(objReadXMLFile.ReadNodeValue("JOBCARD", "SLEEP_CURRENT_DISPLAY_OFF_MIN"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.SleepCurrentDisplayOffMax = double.Parse(objReadXMLFile.ReadNodeValue("JOBCARD", "SLEEP_CURRENT_DISPLAY_OFF_MAX"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.BatteryVoltageMin = double.Parse(objReadXMLFile.ReadNodeValue("JOBCARD", "BATTERY_VOLTAGE_MIN"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.BatteryVoltageMax = double.Parse(objReadXMLFile.ReadNodeValue("JOBCARD", "BATTERY_VOLTAGE_MAX"), System.Globalization.CultureInfo.InvariantCulture);

                    JobCardConstants.calibration_alaramHiTemp = double.Parse(objReadXMLFile.ReadNodeValue("CALIBRATION_TEST", "ALARAM_HI_TEMP"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.calibration_alaramLowTemp = double.Parse(objReadXMLFile.ReadNodeValue("CALIBRATION_TEST", "ALARAM_LOW_TEMP"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.calibration_alarmHiRH = double.Parse(objReadXMLFile.ReadNodeValue("CALIBRATION_TEST", "ALARAM_HI_RH"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.calibration_alarmLowRH = double.Parse(objReadXMLFile.ReadNodeValue("CALIBRATION_TEST", "ALARAM_LOW_RH"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.calibration_interval = int.Parse(objReadXMLFile.ReadNodeValue("CALIBRATION_TEST", "INTERVAL"));
                    JobCardConstants.CALIBRATION_MODE_QUERY = Convert.ToString(objReadXMLFile.ReadNodeValue("CALIBRATION_TEST", "CALIBRATION_MODE_QUERY"));
                    JobCardConstants.CALIBRATION_MODE_RESPONSE = Convert.ToString(objReadXMLFile.ReadNodeValue("CALIBRATION_TEST", "CALIBRATION_MODE_RESPONSE"));
                    JobCardConstants.CALIBRATION_DATA_COUNT = int.Parse(objReadXMLFile.ReadNodeValue("CALIBRATION_TEST", "CALIBRATION_DATA_COUNT"));
                    JobCardConstants.DEFAULT_CALIBRATION_MULTIPLIER = double.Parse(objReadXMLFile.ReadNodeValue("CALIBRATION_TEST", "DEFAULT_CALIBRATION_MULTIPLIER"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.DEFAULT_CALIBRATION_OFFSET = double.Parse(objReadXMLFile.ReadNodeValue("CALIBRATION_TEST", "DEFAULT_CALIBRATION_OFFSET"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.strDefaultCalibrationQuery = Convert.ToString(objReadXMLFile.ReadNodeValue("CALIBRATION_TEST", "DEFAULT_CALIBRATION_QUERY"));
                    JobCardConstants.CALIBRATION_UNIT = Convert.ToChar(objReadXMLFile.ReadNodeValue("CALIBRATION_TEST", "UNIT"));
                    JobCardConstants.CALIBRATION_HOURS = double.Parse(objReadXMLFile.ReadNodeValue("CALIBRATION_TEST", "CALIBRATION_HOURS"), System.Globalization.CultureInfo.InvariantCulture);

                    JobCardConstants.ramp_alaramHiTemp = double.Parse(objReadXMLFile.ReadNodeValue("RAMP_TEST", "ALARAM_HI_TEMP"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.ramp_alaramLowTemp = double.Parse(objReadXMLFile.ReadNodeValue("RAMP_TEST", "ALARAM_LOW_TEMP"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.ramp_alarmHiRH = double.Parse(objReadXMLFile.ReadNodeValue("RAMP_TEST", "ALARAM_HI_RH"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.ramp_alarmLowRH = double.Parse(objReadXMLFile.ReadNodeValue("RAMP_TEST", "ALARAM_LOW_RH"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.ramp_interval = int.Parse(objReadXMLFile.ReadNodeValue("RAMP_TEST", "INTERVAL"));
                    JobCardConstants.ramp_noReadings_for_transit = int.Parse(objReadXMLFile.ReadNodeValue("RAMP_TEST", "NUMBER_OF_READINGS_FOR_TRANSIT"));
                    JobCardConstants.ramp_noReadings_for_RhWithDisplay = int.Parse(objReadXMLFile.ReadNodeValue("RAMP_TEST", "NUMBER_OF_READINGS_FOR_RH_WITH_DISPALY"));
                    JobCardConstants.ramp_noReadings_for_others = int.Parse(objReadXMLFile.ReadNodeValue("RAMP_TEST", "NUMBER_OF_READINGS_FOR_OTHERS"));
                    JobCardConstants.RAMP_TEST_RESPONSE = Convert.ToString(objReadXMLFile.ReadNodeValue("RAMP_TEST", "RAMP_TEST_RESPONSE"));
                    JobCardConstants.ramp_unit = Convert.ToChar(objReadXMLFile.ReadNodeValue("RAMP_TEST", "UNIT"));
                    JobCardConstants.ramp_test_hours = double.Parse(objReadXMLFile.ReadNodeValue("RAMP_TEST", "HOURS"), System.Globalization.CultureInfo.InvariantCulture);

                    JobCardConstants.day7_alaramHiTemp = double.Parse(objReadXMLFile.ReadNodeValue("DAY_7_TEST", "ALARAM_HI_TEMP"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.day7_alaramLowTemp = double.Parse(objReadXMLFile.ReadNodeValue("DAY_7_TEST", "ALARAM_LOW_TEMP"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.day7_alarmHiRH = double.Parse(objReadXMLFile.ReadNodeValue("DAY_7_TEST", "ALARAM_HI_RH"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.day7_alarmLowRH = double.Parse(objReadXMLFile.ReadNodeValue("DAY_7_TEST", "ALARAM_LOW_RH"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.day7_interval = int.Parse(objReadXMLFile.ReadNodeValue("DAY_7_TEST", "INTERVAL"));
                    JobCardConstants.day7_unit = Convert.ToChar(objReadXMLFile.ReadNodeValue("DAY_7_TEST", "UNIT"));
                    JobCardConstants.day7_test_total_days = int.Parse(objReadXMLFile.ReadNodeValue("DAY_7_TEST", "TEST_DAYS"));
                    
                    JobCardConstants.TRANSIT = Convert.ToString(objReadXMLFile.ReadNodeValue("DEVICE", "TRANSIT"));
                    JobCardConstants.DEVICE_ERROR_RESPONSE = Convert.ToString(objReadXMLFile.ReadNodeValue("DEVICE", "DEVICE_ERROR_RESPONSE"));
                    JobCardConstants.DEVICE_ADDRESS = Convert.ToString(objReadXMLFile.ReadNodeValue("DEVICE", "DEVICE_ADDRESS"));
                    JobCardConstants.REWORK_COUNT = Convert.ToInt32(objReadXMLFile.ReadNodeValue("DEVICE", "REWORK_COUNT"));

                    // Each list is read as the child values named by the third argument inside the
                    // given element of the DEVICE section.
                    JobCardConstants.TRANSIT_STORE_INTERVAL = new List<int>();
                    JobCardConstants.TRANSIT_STORE_INTERVAL = objReadXMLFile.ReadNodeValueLst("DEVICE", "TRANSIT_STORE_INTERVAL", "INTERVAL");
                    JobCardConstants.STORE_INTERVAL = new List<int>();
                    JobCardConstants.STORE_INTERVAL = objReadXMLFile.ReadNodeValueLst("DEVICE", "STORE_INTERVAL", "INTERVAL");
                    JobCardConstants.TRANSIT_MEMORY = new List<int>();
                    JobCardConstants.TRANSIT_MEMORY = objReadXMLFile.ReadNodeValueLst("DEVICE", "TRANSIT_MEMORY", "MEMORY");
                    JobCardConstants.MEMORY = new List<int>();
                    JobCardConstants.MEMORY = objReadXMLFile.ReadNodeValueLst("DEVICE", "DEVICE_MEMORY", "MEMORY");

                    JobCardConstants.SerialNumber = new List<int>();
                    // Enum.GetValues returns the members in order of their values; starting at
                    // index 1 skips the first, and each remaining member's description must be
                    // numeric or Convert.ToInt32 throws.
                    Array arrProducts = Enum.GetValues(typeof(JobCardConstants.enumProducts));
                    for (int index = 1; index < arrProducts.Length; index++)
                    {
                        string strVal = CommonFunctions.GetEnumDescription((JobCardConstants.enumProducts)arrProducts.GetValue(index));
                        JobCardConstants.SerialNumber.Add(Convert.ToInt32(strVal));
                    }

                    JobCardConstants.STANDAR_HUMIDITY_Y = objReadXMLFile.ReadNodeValueDoubleLst("DEVICE", "STANDAR_HUMIDITY_Y", "HUMIDITY");

                    JobCardConstants.normal_batch_alaramHiTemp = double.Parse(objReadXMLFile.ReadNodeValue("NORAML_TEST_AFTER_CALIBRATION", "ALARAM_HI_TEMP"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.normal_batch_alaramLowTemp = double.Parse(objReadXMLFile.ReadNodeValue("NORAML_TEST_AFTER_CALIBRATION", "ALARAM_LOW_TEMP"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.normal_batch_alarmHiRH = double.Parse(objReadXMLFile.ReadNodeValue("NORAML_TEST_AFTER_CALIBRATION", "ALARAM_HI_RH"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.normal_batch_alarmLowRH = double.Parse(objReadXMLFile.ReadNodeValue("NORAML_TEST_AFTER_CALIBRATION", "ALARAM_LOW_RH"), System.Globalization.CultureInfo.InvariantCulture);
                    JobCardConstants.normal_batch_interval = Convert.ToInt32(objReadXMLFile.ReadNodeValue("NORAML_TEST_AFTER_CALIBRATION", "INTERVAL"));
                    JobCardConstants.normal_batch_unit = Convert.ToChar(objReadXMLFile.ReadNodeValue("NORAML_TEST_AFTER_CALIBRATION", "UNIT"));
                    JobCardConstants.normal_batch_display_permenant_on = Convert.ToBoolean(objReadXMLFile.ReadNodeValue("NORAML_TEST_AFTER_CALIBRATION", "DISPLAY_PERMENANT_ON"));
                    JobCardConstants.normal_batch_hours = double.Parse(objReadXMLFile.ReadNodeValue("NORAML_TEST_AFTER_CALIBRATION", "HOURS"), System.Globalization.CultureInfo.InvariantCulture);

                    // Read with a single-argument form of ReadNodeValue, not a section and key
                    // pair.
                    JobCardConstants.Target = Convert.ToInt32(objReadXMLFile.ReadNodeValue("TARGET"));
                }
                catch (Exception ex)
                {
                    // A missing node or bad number ends up here and is rethrown with the same
                    // message, so it escapes from the form's constructor.
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// For a device that exists, opens the defect form at its current stage and then scraps it
        /// unless its mapping already says scrapped; an unknown device only gets a hint message.
        /// </summary>
        private void btnScrap_Click(object sender, EventArgs e)
        {
            IdMappingADO objIdMappingADO = new IdMappingADO();
            bool IsDateExists = objIdMappingADO.IsDeviceExists(txtWeek.Text + txtYear.Text + txtProductCode.Text, GetDeviceTypeNumber());

            if (IsDateExists)
            {
                IdMapping objMapping = new IdMapping();
                objMapping = objIdMappingADO.GetDeviceRecord(txtWeek.Text + txtYear.Text + txtProductCode.Text, GetDeviceTypeNumber());

                TestRecord objTestRecord = new TestRecord();
                TestRecordADO objTestRecordADO = new TestRecordADO();
                objTestRecord = objTestRecordADO.GetTestRecordForTestRecordId(objMapping.lmview_test_record_id);

                LMJobCardDefect objForm = new LMJobCardDefect(objMapping.lmview_test_record_id, (JobCardConstants.enumStage)objTestRecord.current_stage);
                objForm.ShowDialog();
                objForm.Dispose();

                // The scrap flag was read before the defect form opened, so this decision uses
                // that earlier value.
                if (!objMapping.scrap)
                {
                    CommonFunctions.ScrapDevice(objMapping.lmview_test_record_id);
                    SetGuiForProductSelectionChanged();
                }
            }
            else
            {
                MessageBox.Show("Please select the pcb id and click on button 'Continue Testing'.");
            }
        }

        private void LMJobCard_New_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills the inputs from a chosen list entry: the matching device-type button is
        /// highlighted, then week, year and code are split out of the entry text.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetGuiForProductSelectionChanged();
            // ListBox.Items.Clear in the fill methods can raise this with no selection, which is
            // why a null item returns early.
            if (listBox1.SelectedItem == null) return;
            string selectedProduct = listBox1.SelectedItem.ToString();
            label1.Text = listBox1.SelectedItem.ToString();

            if (selectedProduct != "Select")
            {
                for (int i = 0; i < grboxDeviceType.Controls.Count; i++)
                {
                    // Compares each button's Tag, as its enum name, with the string form of the
                    // type that GetDeviceTypeFromProductCode returns for the entry.
                    if (grboxDeviceType.Controls[i].Tag.ToString() == Convert.ToString(CommonFunctions.GetDeviceTypeFromProductCode(selectedProduct)))
                    {
                        Button objButton = (Button)grboxDeviceType.Controls[i];
                        SetControlsBackground(objButton);
                        break;
                    }
                }

                string productCode = CommonFunctions.GetProductCodeFromStoreId(selectedProduct);
                // Setting the year first runs its TextChanged handler, so maxWeek is right for the
                // year before the week is set.
                txtYear.Text = CommonFunctions.GetYearFromProductCode(productCode);
                txtWeek.Text = CommonFunctions.GetWeekFromProductCode(productCode);
                txtProductCode.Text = CommonFunctions.GetStoreIdFromProductCode(productCode);
            }
        }

        /// <summary>
        /// Records a defect for an existing device, then shows the rework count as the stored
        /// rework_number plus one; when that reaches the configured REWORK_COUNT the device is
        /// scrapped and the form's controls are disabled.
        /// </summary>
        private void btnDefect_Click(object sender, EventArgs e)
        {
            IdMappingADO objIdMappingADO = new IdMappingADO();
            bool IsDateExists = objIdMappingADO.IsDeviceExists(txtWeek.Text + txtYear.Text + txtProductCode.Text, GetDeviceTypeNumber());

            if (IsDateExists)
            {
                IdMapping objMapping = new IdMapping();
                objMapping = objIdMappingADO.GetDeviceRecord(txtWeek.Text + txtYear.Text + txtProductCode.Text, GetDeviceTypeNumber());

                TestRecord objTestRecord = new TestRecord();
                TestRecordADO objTestRecordADO = new TestRecordADO();
                objTestRecord = objTestRecordADO.GetTestRecordForTestRecordId(objMapping.lmview_test_record_id);

                LMJobCardDefect objForm = new LMJobCardDefect(objTestRecord.lm_test_record_id, (JobCardConstants.enumStage)objTestRecord.current_stage);
                objForm.ShowDialog();
                objForm.Dispose();

                // Computed from the rework_number read before the defect form opened; with
                // REWORK_COUNT 3 and a stored 2, this gives 3, so the device is scrapped.
                int currentReworkCount = objTestRecord.rework_number + 1;

                lblTrailCount.Text = currentReworkCount.ToString();

                if (currentReworkCount >= JobCardConstants.REWORK_COUNT)
                {
                    CommonFunctions.ScrapDevice(objMapping.lmview_test_record_id);
                    // Disabling each top-level control also disables everything inside the group
                    // boxes and panels, so no further action can be taken on this form.
                    foreach (Control ctrl in this.Controls)
                        ctrl.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Uses the LMView instance stored by the constructor to connect to the device.
        /// </summary>
        private void btnConnectDevice_Click(object sender, EventArgs e)
        {
            CurrentFomInstance.GetLmView().ConnectDevice();
        }

        /// <summary>
        /// Opens the report form modally and disposes it when it closes.
        /// </summary>
        private void btnGenerateReports_Click(object sender, EventArgs e)
        {
            GenerateTestReport objForm = new GenerateTestReport();
            objForm.ShowDialog();
            objForm.Dispose();
        }

        /// <summary>
        /// Pads a single-digit week to two digits, for example 7 to "07", so week + year + code
        /// always has a fixed-width prefix.
        /// </summary>
        private void txtWeek_TextChanged(object sender, EventArgs e)
        {
            int week = Convert.ToInt32(txtWeek.Text);
            if (week < 10)
            {
                txtWeek.Text = "0" + week.ToString();
            }
        }
    }
}
