/*
 * A Windows Forms screen for writing a device's final MEI and recording it in the database. The
 * operator picks a device by device type, week, year and four-digit code, either by hand through
 * the spin buttons and Submit or by clicking an entry in the list on the right.
 * SetParametersAsPerFinalSerialNumber loads the matching IdMapping into objIdMapping and unlocks
 * the MEI group, presetting its combo boxes from the newest saved FinalMei record.
 * btnSetFinalMEI_Click then builds a product code from the chosen sensor, memory and store
 * interval and sends it to the connected device through a modbus user-defined function. On an
 * accepted reply it updates the mapping and saves a FinalMei row. Any later change of device type,
 * week, year or list selection locks the group again.
 */
using System.ComponentModel;
using System.Windows.Forms;
using com.dalrodor.lmview.ado;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using modbTcp;

namespace LMView
{
    /// <summary>
    /// The MEI group stays disabled until a device record has been looked up and confirmed. Both
    /// the MEI write and the calibration certificate depend on objIdMapping having been loaded by
    /// that lookup.
    /// </summary>
    public class ChangeFinalMei : Form
    {
        private string downloadedLMFile;
        /// <summary>
        /// These bounds are for the two-digit year text, 00 to 99. The spin buttons wrap from one
        /// end of the range to the other.
        /// </summary>
        private int minYear = 0, maxYear = 99;
        /// <summary>
        /// maxWeek starts at 53 and is recomputed from the chosen year each time the year text
        /// changes. Week spinning and ValidateUserSelection both read it.
        /// </summary>
        private int minWeek = 1, maxWeek = 53;
        /// <summary>
        /// ValidateUserSelection checks the product code against this range and also requires
        /// exactly four characters, so "0123" passes and "123" does not.
        /// </summary>
        private int minProductCode = 0, maxProductCode = 9999;

        /// <summary>
        /// Press-and-hold repeat: each MouseDown steps once at once and starts a 100 ms timer. The
        /// Tick handler counts ticks and starts stepping only after startTimerOnCounter ticks.
        /// MouseUp stops the timer.
        /// </summary>
        private Timer increaseTimerYear = new Timer();
        private Timer decreaseTimerYear = new Timer();
        private int increaseYearCounter = 0;
        private int decreaseYearCounter = 0;
        private Timer increaseTimerWeek = new Timer();
        private Timer decreaseTimerWeek = new Timer();
        private int increaseWeekCounter = 0;
        private int decreaseWeekCounter = 0;

        /// <summary>
        /// With 5 here and 100 ms ticks, repeating begins on the sixth tick, about 600 ms after the
        /// press, and then steps every 100 ms.
        /// </summary>
        int startTimerOnCounter = 5;
        /// <summary>
        /// Holds the device record found by SetParametersAsPerFinalSerialNumber. It stays null
        /// until a lookup succeeds.
        /// </summary>
        IdMapping  objIdMapping;
        CommonFunctions objCommonFunctions = new CommonFunctions();

        private System.Windows.Forms.GroupBox grpBoxFinalMei;
        private System.Windows.Forms.ComboBox cmbStoreInterval;
        private System.Windows.Forms.ComboBox cmbMemory;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Button btnSetFinalMEI;
        private System.Windows.Forms.Button btnConnectDevice;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnWeekDecrement;
        private System.Windows.Forms.Button btnWeekIncrement;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnYearDecrement;
        private System.Windows.Forms.Button btnYearIncrement;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.TextBox txtProductCode;
        private System.Windows.Forms.TextBox txtYear;
        private System.Windows.Forms.TextBox txtWeek;
        private System.Windows.Forms.GroupBox grboxDeviceType;
        private System.Windows.Forms.Button btnTempWithDisplay;
        private System.Windows.Forms.Button btnTempWithRH;
        private System.Windows.Forms.Button btnTempWithoutDisplay;
        private System.Windows.Forms.Button btnTransit;
        private System.Windows.Forms.Button btnAll;
        private System.Windows.Forms.ComboBox cmdSensor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCalibrationCertificate;
        private System.ComponentModel.IContainer components = null;

        public ChangeFinalMei()
        {
            InitializeComponent();
            LoadGui();

        }
        /// <summary>
        /// Opens the form with the given list entry selected if present. The selection fires
        /// listBox1_SelectedIndexChanged, which fills the type, week, year and code fields before
        /// the lookup runs on them.
        /// </summary>
        public ChangeFinalMei(string serialNumber)
        {
            InitializeComponent();
            LoadGui();
            if (listBox1.Items.Contains(serialNumber))
            {
                listBox1.SelectedItem = serialNumber;
            }
            SetParametersAsPerFinalSerialNumber();
        }
        /// <summary>
        /// Button Tags carry the enumProducts value. GetSelectedDeviceType reads them back, and
        /// listBox1_SelectedIndexChanged matches list entries to buttons by them.
        /// </summary>
        public void LoadGui()
        {
            btnTempWithDisplay.Tag = JobCardConstants.enumProducts.TempWithDisplay;
            btnTempWithoutDisplay.Tag = JobCardConstants.enumProducts.TempWithoutDisplay;
            btnTempWithRH.Tag = JobCardConstants.enumProducts.TempWithRhAndDisplay;
            btnTransit.Tag = JobCardConstants.enumProducts.Transit;
            // The MEI group starts locked until a device has been looked up.
            SetGuiForProductSelectionChanged();

            // The year-increase timer fires mouseDown_Tick and the year-decrease timer fires
            // mouseUp_Tick. Their names don't match what they do.
            increaseTimerYear.Interval = 100;
            increaseTimerYear.Tick += new System.EventHandler(this.mouseDown_Tick);
            increaseTimerYear.Enabled = false;

            decreaseTimerYear.Interval = 100;
            decreaseTimerYear.Tick += new System.EventHandler(this.mouseUp_Tick);
            decreaseTimerYear.Enabled = false;

            increaseTimerWeek.Interval = 100;
            increaseTimerWeek.Tick += new System.EventHandler(this.increaseTimerWeek_Tick);
            increaseTimerWeek.Enabled = false;

            decreaseTimerWeek.Interval = 100;
            decreaseTimerWeek.Tick += new System.EventHandler(this.decreaseTimerWeek_Tick);
            decreaseTimerWeek.Enabled = false;

           
            FillGridView();

            // CommonFunctions.CloseOtherForms is passed this form so that it is the one left open.
            CommonFunctions.CloseOtherForms(this);
        }
        private void FinalMei_Load(object sender, EventArgs e)
        {
            
        }

        private void btnConnectDevice_Click(object sender, EventArgs e)
        {
            CurrentFomInstance.GetLmView().ConnectDevice();
        }

 

        /// <summary>
        /// Runs checks in order, each returning early with a message: link up, connected serial
        /// matches the selected record, memory and interval chosen. Only then does it send to the
        /// device and write the database.
        /// </summary>
        private void btnSetFinalMEI_Click(object sender, EventArgs e)
        {
            bool isConnected = CommonFunctions.CheckDeviceIsConnected();
            if (!isConnected || CurrentFomInstance.GetLmView().littleMasterMain.littleMasterDevice == null)
            {
                MessageBox.Show("Error : C0005\nError Communicating With Device.");
                return;
            }
            isConnected = CheckConnectedDeviceIsSameAsSelectedDevice();
            if (!isConnected)
            {
                MessageBox.Show("Selected serial number does not match with serial number of connected device.");
                return;
            }

            string errorMessage = "";

            // "Select" is the placeholder that FillComboboxForFinalMEI puts first. Both
            // placeholder messages are gathered so the user sees every missing choice at once.
            if (cmbMemory.SelectedItem.ToString() == "Select")
                errorMessage = "Please select memory.\n";
            if (cmbStoreInterval.SelectedItem.ToString() == "Select")
                errorMessage += "Please select store interval.\n";
           
            if (errorMessage == "")
            {
                // The product family comes from the stored device_type of the looked-up record,
                // not from the highlighted type button. It decides which enum set is used to turn
                // the combo texts into digits.
                JobCardConstants.enumProducts selectedProduct = CommonFunctions.GetEnumValueFromDescription<JobCardConstants.enumProducts>(objIdMapping.device_type.ToString());

                string selectedMemory;
                string selectedStoreInterval;
                string selectedSensor;
                if (selectedProduct == JobCardConstants.enumProducts.Transit)
                {
                    // Each choice is turned into its enum value's integer as a string. GetHashCode
                    // on an enum returns the underlying integer.
                    selectedMemory = CommonFunctions.GetEnumValueFromDescription<JobCardConstants.enumTransitMemory>(cmbMemory.SelectedItem.ToString()).GetHashCode().ToString();
                    selectedStoreInterval = CommonFunctions.GetEnumValueFromDescription<JobCardConstants.enumTransitStoreInterval>(cmbStoreInterval.SelectedItem.ToString()).GetHashCode().ToString();
                    selectedSensor = ((JobCardConstants.enumTransitSensor)cmdSensor.SelectedItem).GetHashCode().ToString();
                }
                else
                {
                    selectedMemory = CommonFunctions.GetEnumValueFromDescription<JobCardConstants.enumOvalMemory>(cmbMemory.SelectedItem.ToString()).GetHashCode().ToString();
                    selectedStoreInterval = CommonFunctions.GetEnumValueFromDescription<JobCardConstants.enumOvalStoreInterval>(cmbStoreInterval.SelectedItem.ToString()).GetHashCode().ToString();
                    selectedSensor = ((JobCardConstants.enumOvalSensor)cmdSensor.SelectedItem).GetHashCode().ToString();
                }
                com.dalrodor.lmview.ado.IdMappingADO IdMappingADO = new com.dalrodor.lmview.ado.IdMappingADO();
                modbus modbusArr = new modbus();
                string productCode = "";
                string productCodeToSet = "";
                productCode = CommonFunctions.ConvertStringToAsciiString(selectedProduct.GetHashCode().ToString());
                // The code sent is the first three digits of the product value followed by the
                // sensor, memory and interval digits. For example, product value 987654 with
                // sensor 1, memory 2 and interval 3 gives "987" + "1" + "2" + "3" = "987123".
                productCodeToSet = selectedProduct.GetHashCode().ToString().Substring(0, 3);
                productCodeToSet = productCodeToSet + selectedSensor + selectedMemory + selectedStoreInterval;
                productCode = CommonFunctions.ConvertStringToAsciiString(productCodeToSet);
                string serialNumber = CurrentFomInstance.GetLmView().littleMasterMain.littleMasterDevice.getSerialNumber();
                // The ASCII form of the code is combined with the device's own serial number into
                // the query text. ToByteArray then turns that text into the frame sent below.
                string dataForDevice = CommonFunctions.CreateFinalMEI(productCode, serialNumber);
                try
                {
                    byte[] modQuery = CommonFunctions.ToByteArray(dataForDevice);
                    // The modal prompt blocks until acknowledged, so the operator presses the
                    // device button before the query is sent.
                    MessageBox.Show("Press Temp button on device.");
                    this.Cursor = Cursors.WaitCursor;
                    bool isResponseError = false;
                    string response = "response";
                    response = modbusArr.UserDefinedFunction(modQuery);

                    // A reply starting with "02" counts as a failure, and so does no reply at all.
                    if (response != "") isResponseError = response.StartsWith("02");
                    else if (response == "") isResponseError = true;

                    if (!isResponseError)
                    {
                        // The database is changed only after the device accepts the query, so a
                        // rejected write leaves both tables untouched.
                        objIdMapping.final_serial_number = serialNumber;
                        bool isDeviceRecordUpdated = IdMappingADO.UpdateMeiMappingByFinalSerialNumber(objIdMapping);

                        FinalMei objFinalMei = new FinalMei();
                        objFinalMei.final_mei_datetime = System.DateTime.Now;
                        objFinalMei.final_mei_query = dataForDevice;
                        // Stored as "<code> - <serial>". SetParametersAsPerFinalSerialNumber and
                        // btnCalibrationCertificate_Click split this text on
                        // JobCardConstants.cSeprator and read the code part back.
                        objFinalMei.final_serial_number = productCodeToSet + " - " + serialNumber;
                        objFinalMei.lmview_test_record_id = objIdMapping.lmview_test_record_id;
                        FinalMeiADO objFinalMeiADO = new FinalMeiADO();
                        bool isMachineStateUpdated = objFinalMeiADO.SaveFinalMeiRecord(objFinalMei);


                        // The message shows four digits of the product value as the serial prefix
                        // but only three in the product code. After OK the form closes, so a fresh
                        // lookup is needed for another device.
                        DialogResult result = MessageBox.Show("Test information saved and MEI set successfully with \nSerial Number = " + selectedProduct.GetHashCode().ToString().Substring(0, 4) + " - " + serialNumber + " and \nProduct Code = " + selectedProduct.GetHashCode().ToString().Substring(0, 3) + selectedSensor + " - " + selectedMemory + selectedStoreInterval + "\nRemove device cable and reconnects for further testing.", "", MessageBoxButtons.OK);
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show("Final MEI not set.");
                    }

                    this.Cursor = Cursors.Default;
                }
                catch
                {
                    MessageBox.Show("Final MEI not set.");
                }
            }
            else
                MessageBox.Show(errorMessage);

        }

 
        /// <summary>
        /// Resets both combo boxes to a "Select" placeholder followed by the family's option lists.
        /// The Transit lists are used for Transit and the general lists for every other type.
        /// </summary>
        private void FillComboboxForFinalMEI(JobCardConstants.enumProducts deviceType)
        {
            cmbMemory.Items.Clear();
            cmbStoreInterval.Items.Clear();
            cmbMemory.Items.Add("Select");
            cmbStoreInterval.Items.Add("Select");
            if (deviceType == JobCardConstants.enumProducts.Transit)
            {
                for (int i = 0; i < JobCardConstants.TRANSIT_MEMORY.Count; i++)
                    cmbMemory.Items.Add(JobCardConstants.TRANSIT_MEMORY[i]);

                for (int i = 0; i < JobCardConstants.TRANSIT_STORE_INTERVAL.Count; i++)
                    cmbStoreInterval.Items.Add(JobCardConstants.TRANSIT_STORE_INTERVAL[i]);
            }
            else
            {
                for (int i = 0; i < JobCardConstants.MEMORY.Count; i++)
                    cmbMemory.Items.Add(JobCardConstants.MEMORY[i]);

                for (int i = 0; i < JobCardConstants.STORE_INTERVAL.Count; i++)
                    cmbStoreInterval.Items.Add(JobCardConstants.STORE_INTERVAL[i]);
            }
            cmbMemory.SelectedItem = "Select";
            cmbStoreInterval.SelectedItem = "Select";
        }
     

        /// <summary>
        /// Looks up the record for the typed week, year and code and compares its final serial
        /// number with the serial reported by the connected device. Both strings carry the same
        /// device_type prefix, so in effect only the serials are compared. A record with no final
        /// serial number gives false.
        /// </summary>
        private bool CheckConnectedDeviceIsSameAsSelectedDevice()
        {
            // Enum.Parse throws if the device reports a product code that is neither a name nor a
            // value of enumProducts.
            JobCardConstants.enumProducts productCode = (JobCardConstants.enumProducts)Enum.Parse(typeof(JobCardConstants.enumProducts), CurrentFomInstance.GetLmView().littleMasterMain.littleMasterDevice.getProductCode());
            IdMappingADO IdMappingADO = new IdMappingADO();
            IdMapping objIdMapping = IdMappingADO.GetDeviceRecordForFinalSerialNumber(txtWeek.Text + txtYear.Text + txtProductCode.Text, GetDeviceTypeNumber());
            if (objIdMapping.final_serial_number == null || objIdMapping.final_serial_number == "") return false;
            string connectedDevice = objIdMapping.device_type.ToString() + " - " + CurrentFomInstance.GetLmView().littleMasterMain.littleMasterDevice.getSerialNumber();
            string selectedDevice = objIdMapping.device_type.ToString() + " - " + objIdMapping.final_serial_number;
            bool isValid = connectedDevice.Equals(selectedDevice);
            if (isValid) return true;
            else return false;
        }
       

        /// <summary>
        /// The clicked button is highlighted first, because GetDeviceTypeNumber and
        /// GetSelectedDeviceType find the type by that highlight.
        /// </summary>
        private void btnDeviceType_Click(object sender, EventArgs e)
        {
            Button selectedButton = (Button)sender;
            SetControlsBackground((Button)selectedButton);
            SetGuiForProductSelectionChanged();
            FillGridViewForSelectedDeviceType(GetDeviceTypeNumber());
            FillComboboxForFinalMEI(GetSelectedDeviceType());
        }
        /// <summary>
        /// Lists "&lt;device_type&gt; - &lt;final serial&gt;" for records of the given type that
        /// have a final serial number. DeviceType must be in the same text form as
        /// device_type.ToString() for the filter to match.
        /// </summary>
        private void FillGridViewForSelectedDeviceType(string DeviceType)
        {
            if (listBox1.Items.Count > 0)
                listBox1.Items.Clear();
            IdMappingADO IdMappingADO = new IdMappingADO();
            List<IdMapping> ids = IdMappingADO.GetAllIds();
            listBox1.SelectionMode = SelectionMode.One;
            listBox1.Items.Add("Select");
            foreach (IdMapping lstIdMapping in ids)
            {
                if (lstIdMapping.device_type.ToString() == DeviceType && lstIdMapping.final_serial_number != "")
                {
                    listBox1.Items.Add(lstIdMapping.device_type.ToString() + " - " + lstIdMapping.final_serial_number);
                }
            }
            listBox1.SelectedItem = "Select";
        }
        private string GetDeviceTypeNumber()
        {
            // The type's enum description is converted to an integer and back to text. This
            // rejects a non-numeric description and drops leading zeros, so it matches
            // device_type.ToString() in the database filters.
            return Convert.ToInt32(CommonFunctions.GetEnumDescription(GetSelectedDeviceType())).ToString();
        }
        private void SetGuiForProductSelectionChanged()
        {
            grpBoxFinalMei.Enabled = false;
        }
        /// <summary>
        /// The highlighted button's Tag gives the type. If no button in the group has
        /// selectedColor, Transit is returned.
        /// </summary>
        private JobCardConstants.enumProducts GetSelectedDeviceType()
        {
            JobCardConstants.enumProducts selectedProduct = JobCardConstants.enumProducts.Transit;
            for (int i = 0; i < grboxDeviceType.Controls.Count; i++)
            {
                if (grboxDeviceType.Controls[i].BackColor == JobCardConstants.selectedColor)
                {
                    selectedProduct = (JobCardConstants.enumProducts)grboxDeviceType.Controls[i].Tag;
                    break;
                }
            }
            return selectedProduct;
        }
        /// <summary>
        /// Highlights one button and greys every sibling in the same parent, so at most one type is
        /// marked as selected.
        /// </summary>
        private void SetControlsBackground(Button objButton)
        {
            for (int i = 0; i < objButton.Parent.Controls.Count; i++)
            {
                if (objButton == objButton.Parent.Controls[i])
                    objButton.Parent.Controls[i].BackColor = JobCardConstants.selectedColor;
                else
                    objButton.Parent.Controls[i].BackColor = JobCardConstants.deselectedColor;
            }
        }

        private void btnAll_Click(object sender, EventArgs e)
        {
            FillGridView();
        }
        /// <summary>
        /// Same as FillGridViewForSelectedDeviceType but without the type filter. Any record that
        /// has a final serial number is listed.
        /// </summary>
        private void FillGridView()
        {
            if (listBox1.Items.Count > 0)
                listBox1.Items.Clear();
            IdMappingADO IdMappingADO = new IdMappingADO();
            List<IdMapping> ids = IdMappingADO.GetAllIds();
            listBox1.SelectionMode = SelectionMode.One;
            listBox1.Items.Add("Select");
            foreach (IdMapping lstIdMapping in ids)
            {
                if (lstIdMapping.final_serial_number != "")
                {
                    listBox1.Items.Add(lstIdMapping.device_type.ToString() + " - " + lstIdMapping.final_serial_number);
                }
            }
            listBox1.SelectedItem = "Select";
        }
        /// <summary>
        /// The Enabled check makes a repeated MouseDown a no-op while the timer is running, so the
        /// counter is not reset mid-hold.
        /// </summary>
        private void btnYearIncrement_MouseDown(object sender, MouseEventArgs e)
        {
            if (increaseTimerYear.Enabled)
                return;
            SetGuiForProductSelectionChanged();
            IncreaseData();
            increaseYearCounter = 0;
            increaseTimerYear.Enabled = true;
        }

        private void btnYearIncrement_MouseUp(object sender, MouseEventArgs e)
        {
            increaseTimerYear.Enabled = false;
        }

        private void btnYearDecrement_MouseDown(object sender, MouseEventArgs e)
        {
            if (decreaseTimerYear.Enabled)
                return;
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
        /// Pads a one-digit year to two digits, since the year text is joined into serial keys and
        /// list filters. It then sets maxWeek to the week number of 31 December of 2000 plus the
        /// year, counted with the first-four-day rule and Monday starts. Example: "9" becomes "09"
        /// and the week count is taken for 2009.
        /// </summary>
        private void txtYear_TextChanged(object sender, EventArgs e)
        {
            int yearValue = Convert.ToInt32(txtYear.Text);
            if (yearValue < 10)
            {
                txtYear.Text = "0" + yearValue.ToString();
            }
            yearValue = 2000 + yearValue;
            DateTime today = new DateTime(yearValue, 12, 31);
            maxWeek = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(today, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
           
        }
        private void btnWeekIncrement_MouseDown(object sender, MouseEventArgs e)
        {
            if (increaseTimerWeek.Enabled)
                return;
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

        private void btnWeekDecrement_MouseDown(object sender, MouseEventArgs e)
        {
            if (decreaseTimerWeek.Enabled)
                return;
            SetGuiForProductSelectionChanged();
            DecreaseWeekData();
            decreaseWeekCounter = 0;
            decreaseTimerWeek.Enabled = true;
        }

        /// <summary>
        /// Each field is checked on its own and all messages are gathered into one box. An empty
        /// product code gives two messages, because Convert.ToInt32("") also throws and adds the
        /// "valid product code" line.
        /// </summary>
        private bool ValidateUserSelection()
        {
            string errorMessage = "";
            try
            {
                int year = Convert.ToInt32(txtYear.Text);
                if (year < minYear || year > maxYear)
                {
                    errorMessage += "\nPlease enter year value between " + minYear.ToString() + " and " + maxYear.ToString() + ".";
                }
            }
            catch (Exception exp)
            {
                errorMessage += "\nYear value must be numeric.";
            }
            try
            {
                int week = Convert.ToInt32(txtWeek.Text);
                if (week < minWeek || week > maxWeek)
                {
                    errorMessage += "\nPlease enter week value between " + minWeek.ToString() + " and " + maxWeek.ToString() + ".";
                }
            }
            catch (Exception exp)
            {
                errorMessage += "\nWeek value must be numeric.";
            }
            try
            {
                if (txtProductCode.Text == "")
                {
                    errorMessage += "\nPlease enter product code.";
                }
                int productCode = Convert.ToInt32(txtProductCode.Text);
                if (productCode < minProductCode || productCode > maxProductCode)
                {
                    errorMessage += "\nPlease enter product code between " + minProductCode.ToString() + " and " + maxProductCode.ToString() + ".";
                }
                if (txtProductCode.Text.Length != 4)
                {
                    errorMessage += "\nProduct code must have 4 digits.";
                }
            }
            catch (Exception exp)
            {
                errorMessage += "\nPlease enter valid product code.";
            }
            if (errorMessage == "")
                return true;
            else
            {
                MessageBox.Show(errorMessage);
                return false;
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            if (ValidateUserSelection())
            {
                SetGuiForProductSelectionChanged();
                SetParametersAsPerFinalSerialNumber();
            }
        }


        /// <summary>
        /// The lookup key is week, year and code joined, e.g. "20" + "10" + "7567" = "20107567",
        /// scoped by the device type number. The group is unlocked only for an existing,
        /// non-scrapped record whose prompt is confirmed with OK.
        /// </summary>
        private void SetParametersAsPerFinalSerialNumber()
        {
            IdMappingADO IdMappingADO = new IdMappingADO();
            bool isRecordExists = IdMappingADO.IsDeviceExistsForFinalSerialNumber(txtWeek.Text + txtYear.Text + txtProductCode.Text, GetDeviceTypeNumber());
            if (!isRecordExists)
            {
                // OK and Cancel both return here, so the group stays locked.
                DialogResult iExit = MessageBox.Show("Device does not exists with selected final serial number.", "Info", MessageBoxButtons.OKCancel);
                return;
            }
            objIdMapping = IdMappingADO.GetDeviceRecordForFinalSerialNumber(txtWeek.Text + txtYear.Text + txtProductCode.Text, GetDeviceTypeNumber());
            if (objIdMapping.scrap)
            {
                MessageBox.Show("Its a scraped device.", "Info", MessageBoxButtons.OK);
                return;
            }
            DialogResult dialogResult = MessageBox.Show("Device already exists. Do you want to Continue testing ...", "Info", MessageBoxButtons.OKCancel);
            if (dialogResult == DialogResult.OK)
            {
                FinalMeiADO objFinalMeiADO = new FinalMeiADO();
                // get the data from FINAL_MEI table for that record 
                List<FinalMei> objFinalMei = new List<FinalMei>();
                objFinalMei = objFinalMeiADO.GetIdsByTestRecordId(objIdMapping.lmview_test_record_id);

                // Only when an earlier MEI has been saved are the combo boxes preset from it. The
                // newest record (the highest lmview_final_mei_id) is the one used.
                if (objFinalMei.Count > 0)
                {
                    // MEI[0] is the code part saved by btnSetFinalMEI_Click, e.g. "987123".
                    // Characters 3, 4 and 5 give sensor 1, memory 2 and interval 3, so each
                    // setting is expected to be a single digit.
                    string[] MEI = objFinalMei.OrderBy(x => x.lmview_final_mei_id).Last().final_serial_number.Split(JobCardConstants.cSeprator);
                    
                    int SensortType = Convert.ToInt32(MEI[0].Substring(3, 1));
                    int Memory = Convert.ToInt32(MEI[0].Substring(4, 1));
                    int StoreInterval = Convert.ToInt32(MEI[0].Substring(5, 1));
                    
                    JobCardConstants.enumProducts selectedProduct = CommonFunctions.GetEnumValueFromDescription<JobCardConstants.enumProducts>(objIdMapping.device_type.ToString());
                    if (selectedProduct == JobCardConstants.enumProducts.Transit)
                    {
                        SelectTransitMemorySendorAndStoreInterval(SensortType, Memory, StoreInterval);
                    }
                    else
                    {
                        SelectOvalMemorySendorAndStoreInterval(SensortType, Memory, StoreInterval);
                    }
                }
                grpBoxFinalMei.Enabled = true;
            }
        }

        /// <summary>
        /// Refills the combo boxes with every enumOvalMemory and enumOvalStoreInterval description
        /// and binds the sensor box to enumOvalSensor values, then selects the saved digits. Unlike
        /// FillComboboxForFinalMEI, no "Select" placeholder is added.
        /// </summary>
        private void SelectOvalMemorySendorAndStoreInterval(int sensorType, int memory, int storeInterval)
        {
            if (cmbStoreInterval.Items.Count > 0)
                cmbStoreInterval.Items.Clear();
            if (cmbMemory.Items.Count > 0)
                cmbMemory.Items.Clear();
            // The sensor box is bound through DataSource rather than Items, so it is unbound here
            // instead of cleared.
            if (cmdSensor.Items.Count > 0)
                cmdSensor.DataSource = null;



            string[] ovalMemory = Enum.GetNames(typeof(JobCardConstants.enumOvalMemory));
            for (int i = 0; i < ovalMemory.Length; i++)
                cmbMemory.Items.Add(CommonFunctions.GetEnumDescription((JobCardConstants.enumOvalMemory)Enum.Parse(typeof(JobCardConstants.enumOvalMemory), ovalMemory[i])));

            string[] ovalStoreInterval = Enum.GetNames(typeof(JobCardConstants.enumOvalStoreInterval));
            for (int i = 0; i < ovalStoreInterval.Length; i++)
                cmbStoreInterval.Items.Add(CommonFunctions.GetEnumDescription((JobCardConstants.enumOvalStoreInterval)Enum.Parse(typeof(JobCardConstants.enumOvalStoreInterval), ovalStoreInterval[i])));

            cmdSensor.DataSource = Enum.GetValues(typeof(JobCardConstants.enumOvalSensor));

            cmdSensor.SelectedItem = (JobCardConstants.enumOvalSensor)sensorType;

            cmbMemory.SelectedItem = CommonFunctions.GetEnumDescription((JobCardConstants.enumOvalMemory)memory);

                cmbStoreInterval.SelectedItem = CommonFunctions.GetEnumDescription((JobCardConstants.enumOvalStoreInterval)storeInterval);

        }
        /// <summary>
        /// The Transit counterpart of the oval preset, using the Transit enums. Sensor, memory and
        /// interval are cast straight from the saved digits to those enums.
        /// </summary>
        private void SelectTransitMemorySendorAndStoreInterval(int sensorType, int memory,int storeInterval)
        {
            if (cmbStoreInterval.Items.Count > 0)
                cmbStoreInterval.Items.Clear();
            if (cmbMemory.Items.Count > 0)
                cmbMemory.Items.Clear();
            if (cmdSensor.Items.Count > 0)
                cmdSensor.DataSource = null;



            string[] transitMemory = Enum.GetNames(typeof(JobCardConstants.enumTransitMemory));
            for (int i = 0; i < transitMemory.Length; i++)
                cmbMemory.Items.Add(CommonFunctions.GetEnumDescription((JobCardConstants.enumTransitMemory)Enum.Parse(typeof(JobCardConstants.enumTransitMemory), transitMemory[i])));

            string[] transitStoreInterval = Enum.GetNames(typeof(JobCardConstants.enumTransitStoreInterval));
            for (int i = 0; i < transitStoreInterval.Length; i++)
                cmbStoreInterval.Items.Add(CommonFunctions.GetEnumDescription((JobCardConstants.enumTransitStoreInterval)Enum.Parse(typeof(JobCardConstants.enumTransitStoreInterval), transitStoreInterval[i])));

            cmdSensor.DataSource = Enum.GetValues(typeof(JobCardConstants.enumTransitSensor));

            cmdSensor.SelectedItem = (JobCardConstants.enumTransitSensor)sensorType;

            cmbMemory.SelectedItem = CommonFunctions.GetEnumDescription((JobCardConstants.enumTransitMemory)memory);

                cmbStoreInterval.SelectedItem = CommonFunctions.GetEnumDescription((JobCardConstants.enumTransitStoreInterval)storeInterval);

        }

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
       

        private void mouseUp_Tick(object sender, EventArgs e)
        {
            decreaseYearCounter++;
            if (decreaseYearCounter > startTimerOnCounter)
            {
                DecreaseData();
            }
        }

        /// <summary>
        /// Week stepping wraps from maxWeek to minWeek. The list is then re-filtered to the new
        /// week and year.
        /// </summary>
        private void IncreaseWeekData()
        {
            int week = Convert.ToInt32(txtWeek.Text);
            if (week == maxWeek)
            {
                txtWeek.Text = minWeek.ToString();
            }
            else
            {
                txtWeek.Text = Convert.ToString(week + 1);
            }
            FillGridViewForSelectedWeek(txtWeek.Text, txtYear.Text);
        }

        /// <summary>
        /// Year stepping wraps from 99 to 0. txtYear_TextChanged then turns "0" into "00" and
        /// recomputes maxWeek before the list is re-filtered.
        /// </summary>
        private void IncreaseData()
        {
            int year = Convert.ToInt32(txtYear.Text);
            if (year == maxYear)
            {
                txtYear.Text = minYear.ToString();
            }
            else
            {
                year++;
                txtYear.Text = Convert.ToString(year);
            }
            FillGridViewForSelectedWeek(txtWeek.Text, txtYear.Text);
        }

        private void mouseDown_Tick(object sender, EventArgs e)
        {
            increaseYearCounter++;
            if (increaseYearCounter > startTimerOnCounter)
            {
                IncreaseData();
            }
        }
        /// <summary>
        /// Filters on the start of internal_serial_number rather than the final serial. For week
        /// "20" and year "10", records whose internal serial begins "2010" are listed.
        /// </summary>
        private void FillGridViewForSelectedWeek(string Week, string Year)
        {
            if (listBox1.Items.Count > 0)
                listBox1.Items.Clear();
            IdMappingADO IdMappingADO = new IdMappingADO();
            List<IdMapping> ids = IdMappingADO.GetAllIds();
            listBox1.SelectionMode = SelectionMode.One;
            listBox1.Items.Add("Select");
            foreach (IdMapping lstIdMapping in ids)
            {
                if (lstIdMapping.internal_serial_number.StartsWith(Week + Year) && lstIdMapping.final_serial_number != "")
                {
                    listBox1.Items.Add(lstIdMapping.device_type.ToString() + " - " + lstIdMapping.final_serial_number);
                }
            }
            listBox1.SelectedItem = "Select";
        }

        private void DecreaseData()
        {
            int year = Convert.ToInt32(txtYear.Text);
            if (year == minYear)
            {
                txtYear.Text = maxYear.ToString();
            }
            else
            {
                year--;

                txtYear.Text = Convert.ToString(year);
            }
            FillGridViewForSelectedWeek(txtWeek.Text, txtYear.Text);
        }
        /// <summary>
        /// Wraps from week 1 to maxWeek of the current year, e.g. 52 or 53.
        /// </summary>
        private void DecreaseWeekData()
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

        /// <summary>
        /// A real entry is split with CommonFunctions helpers into device type, year, week and
        /// code. These drive the type highlight and the three text boxes. Setting the year text
        /// also recomputes maxWeek.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetGuiForProductSelectionChanged();
            string item = listBox1.SelectedItem.ToString();
            label1.Text = listBox1.SelectedItem.ToString();
            
            if (item != "Select")
            {
                for (int i = 0; i < grboxDeviceType.Controls.Count; i++)
                {
                    // Tags hold enumProducts values, so the match is on their ToString text
                    // against the type derived from the entry.
                    if (grboxDeviceType.Controls[i].Tag.ToString() == Convert.ToString(CommonFunctions.GetDeviceTypeFromProductCode(item)))
                    {
                        Button objButton = (Button)grboxDeviceType.Controls[i];
                        SetControlsBackground(objButton);
                        break;
                    }
                }

                string productCode = CommonFunctions.GetProductCodeFromStoreId(item);
                txtYear.Text = CommonFunctions.GetYearFromProductCode(productCode);
                txtWeek.Text = CommonFunctions.GetWeekFromProductCode(productCode);
                txtProductCode.Text = CommonFunctions.GetStoreIdFromProductCode(productCode);

            }
            
        }

        /// <summary>
        /// The certificate gets the type number joined with the typed serial key, and the code part
        /// of the newest FinalMei record as the display serial. It runs only after a lookup has set
        /// objIdMapping and at least one MEI record exists.
        /// </summary>
        private void btnCalibrationCertificate_Click(object sender, EventArgs e)
        {
            try
            {
                string serialNumber = GetDeviceTypeNumber() + " - " + txtWeek.Text + txtYear.Text + txtProductCode.Text;
                FinalMeiADO objFinalMeiADO = new FinalMeiADO();
                // get the data from FINAL_MEI table for that record
                List<FinalMei> objFinalMei = new List<FinalMei>();
                objFinalMei = objFinalMeiADO.GetIdsByTestRecordId(objIdMapping.lmview_test_record_id);
                string strFinalSerialNumber = objFinalMei.OrderBy(x => x.lmview_final_mei_id).Last().final_serial_number;

                string[] arrFinalSerialNumber = strFinalSerialNumber.Split(JobCardConstants.cSeprator);
                string strDisplaySerialNumber = arrFinalSerialNumber[0].Trim();

                CalibrationCertificate objCalibrationCertificate = new CalibrationCertificate(serialNumber, strDisplaySerialNumber);
                objCalibrationCertificate.ShowDialog();
                objCalibrationCertificate.Dispose();
            }
            catch (Exception Exp)
            {

            }
        }

        /// <summary>
        /// Pads single-digit weeks to two digits so the week text can be joined into the serial key
        /// and list prefix.
        /// </summary>
        private void txtWeek_TextChanged(object sender, EventArgs e)
        {
            int weekValue = Convert.ToInt32(txtWeek.Text);
            if (weekValue < 10)
            {
                txtWeek.Text = "0" + weekValue.ToString();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. The year and week boxes are disabled, so the spin buttons and list
        /// selection are their only inputs. Their default texts are assigned before TextChanged is
        /// hooked, so maxWeek keeps its initial 53 until the year first changes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeFinalMei));
            this.grpBoxFinalMei = new System.Windows.Forms.GroupBox();
            this.btnCalibrationCertificate = new System.Windows.Forms.Button();
            this.cmdSensor = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSetFinalMEI = new System.Windows.Forms.Button();
            this.cmbStoreInterval = new System.Windows.Forms.ComboBox();
            this.cmbMemory = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.btnConnectDevice = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnWeekDecrement = new System.Windows.Forms.Button();
            this.btnWeekIncrement = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnYearDecrement = new System.Windows.Forms.Button();
            this.btnYearIncrement = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.txtProductCode = new System.Windows.Forms.TextBox();
            this.txtYear = new System.Windows.Forms.TextBox();
            this.txtWeek = new System.Windows.Forms.TextBox();
            this.grboxDeviceType = new System.Windows.Forms.GroupBox();
            this.btnTempWithDisplay = new System.Windows.Forms.Button();
            this.btnTempWithRH = new System.Windows.Forms.Button();
            this.btnTempWithoutDisplay = new System.Windows.Forms.Button();
            this.btnTransit = new System.Windows.Forms.Button();
            this.btnAll = new System.Windows.Forms.Button();
            this.grpBoxFinalMei.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grboxDeviceType.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBoxFinalMei
            // 
            this.grpBoxFinalMei.BackColor = System.Drawing.Color.Silver;
            this.grpBoxFinalMei.Controls.Add(this.btnCalibrationCertificate);
            this.grpBoxFinalMei.Controls.Add(this.cmdSensor);
            this.grpBoxFinalMei.Controls.Add(this.label2);
            this.grpBoxFinalMei.Controls.Add(this.btnSetFinalMEI);
            this.grpBoxFinalMei.Controls.Add(this.cmbStoreInterval);
            this.grpBoxFinalMei.Controls.Add(this.cmbMemory);
            this.grpBoxFinalMei.Controls.Add(this.label33);
            this.grpBoxFinalMei.Controls.Add(this.label34);
            this.grpBoxFinalMei.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBoxFinalMei.Location = new System.Drawing.Point(39, 431);
            this.grpBoxFinalMei.Name = "grpBoxFinalMei";
            this.grpBoxFinalMei.Size = new System.Drawing.Size(805, 311);
            this.grpBoxFinalMei.TabIndex = 71;
            this.grpBoxFinalMei.TabStop = false;
            this.grpBoxFinalMei.Text = "Set Final MEI";
            // 
            // btnCalibrationCertificate
            // 
            this.btnCalibrationCertificate.BackColor = System.Drawing.Color.Black;
            this.btnCalibrationCertificate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalibrationCertificate.ForeColor = System.Drawing.Color.White;
            this.btnCalibrationCertificate.Location = new System.Drawing.Point(426, 194);
            this.btnCalibrationCertificate.Name = "btnCalibrationCertificate";
            this.btnCalibrationCertificate.Size = new System.Drawing.Size(270, 48);
            this.btnCalibrationCertificate.TabIndex = 94;
            this.btnCalibrationCertificate.Text = "Calibration Certificate";
            this.btnCalibrationCertificate.UseVisualStyleBackColor = false;
            this.btnCalibrationCertificate.Click += new System.EventHandler(this.btnCalibrationCertificate_Click);
            // 
            // cmdSensor
            // 
            this.cmdSensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSensor.FormattingEnabled = true;
            this.cmdSensor.Location = new System.Drawing.Point(381, 36);
            this.cmdSensor.Name = "cmdSensor";
            this.cmdSensor.Size = new System.Drawing.Size(188, 32);
            this.cmdSensor.TabIndex = 84;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(220, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 24);
            this.label2.TabIndex = 85;
            this.label2.Text = "Sensor  :  ";
            // 
            // btnSetFinalMEI
            // 
            this.btnSetFinalMEI.BackColor = System.Drawing.Color.Black;
            this.btnSetFinalMEI.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetFinalMEI.ForeColor = System.Drawing.Color.White;
            this.btnSetFinalMEI.Location = new System.Drawing.Point(102, 194);
            this.btnSetFinalMEI.Name = "btnSetFinalMEI";
            this.btnSetFinalMEI.Size = new System.Drawing.Size(287, 48);
            this.btnSetFinalMEI.TabIndex = 83;
            this.btnSetFinalMEI.Text = "Set Final MEI";
            this.btnSetFinalMEI.UseVisualStyleBackColor = false;
            this.btnSetFinalMEI.Click += new System.EventHandler(this.btnSetFinalMEI_Click);
            // 
            // cmbStoreInterval
            // 
            this.cmbStoreInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbStoreInterval.FormattingEnabled = true;
            this.cmbStoreInterval.Location = new System.Drawing.Point(381, 132);
            this.cmbStoreInterval.Name = "cmbStoreInterval";
            this.cmbStoreInterval.Size = new System.Drawing.Size(188, 32);
            this.cmbStoreInterval.TabIndex = 55;
            // 
            // cmbMemory
            // 
            this.cmbMemory.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbMemory.FormattingEnabled = true;
            this.cmbMemory.Location = new System.Drawing.Point(381, 85);
            this.cmbMemory.Name = "cmbMemory";
            this.cmbMemory.Size = new System.Drawing.Size(188, 32);
            this.cmbMemory.TabIndex = 16;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.Location = new System.Drawing.Point(211, 88);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(115, 24);
            this.label33.TabIndex = 50;
            this.label33.Text = "Memory  :  ";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(164, 135);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(156, 24);
            this.label34.TabIndex = 52;
            this.label34.Text = "Store Interval  : ";
            // 
            // btnConnectDevice
            // 
            this.btnConnectDevice.BackColor = System.Drawing.Color.Black;
            this.btnConnectDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConnectDevice.ForeColor = System.Drawing.Color.White;
            this.btnConnectDevice.Location = new System.Drawing.Point(687, 12);
            this.btnConnectDevice.Name = "btnConnectDevice";
            this.btnConnectDevice.Size = new System.Drawing.Size(157, 48);
            this.btnConnectDevice.TabIndex = 82;
            this.btnConnectDevice.Text = "Connect Device";
            this.btnConnectDevice.UseVisualStyleBackColor = false;
            this.btnConnectDevice.Click += new System.EventHandler(this.btnConnectDevice_Click);
            // 
            // listBox1
            // 
            this.listBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 24;
            this.listBox1.Location = new System.Drawing.Point(859, 66);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(286, 676);
            this.listBox1.TabIndex = 85;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox1.AutoSize = true;
            this.groupBox1.BackColor = System.Drawing.Color.Silver;
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.btnSubmit);
            this.groupBox1.Controls.Add(this.txtProductCode);
            this.groupBox1.Controls.Add(this.txtYear);
            this.groupBox1.Controls.Add(this.txtWeek);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(40, 262);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(805, 153);
            this.groupBox1.TabIndex = 84;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select Product Code : ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(179, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 16);
            this.label1.TabIndex = 21;
            this.label1.Text = "label1";
            this.label1.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.Controls.Add(this.btnWeekDecrement);
            this.panel2.Controls.Add(this.btnWeekIncrement);
            this.panel2.Location = new System.Drawing.Point(149, 86);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(92, 44);
            this.panel2.TabIndex = 18;
            // 
            // btnWeekDecrement
            // 
            this.btnWeekDecrement.BackColor = System.Drawing.Color.Black;
            this.btnWeekDecrement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnWeekDecrement.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWeekDecrement.ForeColor = System.Drawing.Color.White;
            this.btnWeekDecrement.Image = ((System.Drawing.Image)(resources.GetObject("btnWeekDecrement.Image")));
            this.btnWeekDecrement.Location = new System.Drawing.Point(47, 3);
            this.btnWeekDecrement.Name = "btnWeekDecrement";
            this.btnWeekDecrement.Size = new System.Drawing.Size(42, 39);
            this.btnWeekDecrement.TabIndex = 16;
            this.btnWeekDecrement.UseVisualStyleBackColor = false;
            this.btnWeekDecrement.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnWeekDecrement_MouseDown);
            this.btnWeekDecrement.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnWeekDecrement_MouseUp);
            // 
            // btnWeekIncrement
            // 
            this.btnWeekIncrement.BackColor = System.Drawing.Color.Black;
            this.btnWeekIncrement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnWeekIncrement.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWeekIncrement.ForeColor = System.Drawing.Color.White;
            this.btnWeekIncrement.Image = global::LMView.Properties.Resources.ColorPickerUpArrow;
            this.btnWeekIncrement.Location = new System.Drawing.Point(3, 3);
            this.btnWeekIncrement.Name = "btnWeekIncrement";
            this.btnWeekIncrement.Size = new System.Drawing.Size(42, 39);
            this.btnWeekIncrement.TabIndex = 15;
            this.btnWeekIncrement.UseVisualStyleBackColor = false;
            this.btnWeekIncrement.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnWeekIncrement_MouseDown);
            this.btnWeekIncrement.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnWeekIncrement_MouseUp);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Controls.Add(this.btnYearDecrement);
            this.panel1.Controls.Add(this.btnYearIncrement);
            this.panel1.Location = new System.Drawing.Point(324, 86);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(92, 44);
            this.panel1.TabIndex = 17;
            // 
            // btnYearDecrement
            // 
            this.btnYearDecrement.BackColor = System.Drawing.Color.Black;
            this.btnYearDecrement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnYearDecrement.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnYearDecrement.ForeColor = System.Drawing.Color.White;
            this.btnYearDecrement.Image = ((System.Drawing.Image)(resources.GetObject("btnYearDecrement.Image")));
            this.btnYearDecrement.Location = new System.Drawing.Point(47, 3);
            this.btnYearDecrement.Name = "btnYearDecrement";
            this.btnYearDecrement.Size = new System.Drawing.Size(42, 39);
            this.btnYearDecrement.TabIndex = 16;
            this.btnYearDecrement.UseVisualStyleBackColor = false;
            this.btnYearDecrement.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnYearDecrement_MouseDown);
            this.btnYearDecrement.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnYearDecrement_MouseUp);
            // 
            // btnYearIncrement
            // 
            this.btnYearIncrement.BackColor = System.Drawing.Color.Black;
            this.btnYearIncrement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnYearIncrement.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnYearIncrement.ForeColor = System.Drawing.Color.White;
            this.btnYearIncrement.Image = global::LMView.Properties.Resources.ColorPickerUpArrow;
            this.btnYearIncrement.Location = new System.Drawing.Point(3, 3);
            this.btnYearIncrement.Name = "btnYearIncrement";
            this.btnYearIncrement.Size = new System.Drawing.Size(42, 39);
            this.btnYearIncrement.TabIndex = 15;
            this.btnYearIncrement.UseVisualStyleBackColor = false;
            this.btnYearIncrement.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnYearIncrement_MouseDown);
            this.btnYearIncrement.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnYearIncrement_MouseUp);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(86, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 24);
            this.label5.TabIndex = 20;
            this.label5.Text = "Week";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(253, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 24);
            this.label4.TabIndex = 14;
            this.label4.Text = "Year";
            // 
            // btnSubmit
            // 
            this.btnSubmit.BackColor = System.Drawing.Color.Black;
            this.btnSubmit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubmit.ForeColor = System.Drawing.Color.White;
            this.btnSubmit.Location = new System.Drawing.Point(545, 80);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(150, 48);
            this.btnSubmit.TabIndex = 9;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.UseVisualStyleBackColor = false;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // txtProductCode
            // 
            this.txtProductCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProductCode.Location = new System.Drawing.Point(440, 81);
            this.txtProductCode.Name = "txtProductCode";
            this.txtProductCode.Size = new System.Drawing.Size(95, 49);
            this.txtProductCode.TabIndex = 8;
            this.txtProductCode.Text = "7567";
            // 
            // txtYear
            // 
            this.txtYear.Enabled = false;
            this.txtYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtYear.Location = new System.Drawing.Point(257, 82);
            this.txtYear.Name = "txtYear";
            this.txtYear.Size = new System.Drawing.Size(61, 49);
            this.txtYear.TabIndex = 14;
            this.txtYear.Text = "10";
            this.txtYear.TextChanged += new System.EventHandler(this.txtYear_TextChanged);
            // 
            // txtWeek
            // 
            this.txtWeek.Enabled = false;
            this.txtWeek.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWeek.Location = new System.Drawing.Point(90, 83);
            this.txtWeek.Name = "txtWeek";
            this.txtWeek.Size = new System.Drawing.Size(53, 49);
            this.txtWeek.TabIndex = 17;
            this.txtWeek.Text = "20";
            this.txtWeek.TextChanged += new System.EventHandler(this.txtWeek_TextChanged);
            // 
            // grboxDeviceType
            // 
            this.grboxDeviceType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.grboxDeviceType.BackColor = System.Drawing.Color.Silver;
            this.grboxDeviceType.Controls.Add(this.btnTempWithDisplay);
            this.grboxDeviceType.Controls.Add(this.btnTempWithRH);
            this.grboxDeviceType.Controls.Add(this.btnTempWithoutDisplay);
            this.grboxDeviceType.Controls.Add(this.btnTransit);
            this.grboxDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grboxDeviceType.Location = new System.Drawing.Point(40, 66);
            this.grboxDeviceType.Name = "grboxDeviceType";
            this.grboxDeviceType.Size = new System.Drawing.Size(804, 179);
            this.grboxDeviceType.TabIndex = 83;
            this.grboxDeviceType.TabStop = false;
            this.grboxDeviceType.Text = "Select Device Type : ";
            // 
            // btnTempWithDisplay
            // 
            this.btnTempWithDisplay.BackColor = System.Drawing.Color.Gray;
            this.btnTempWithDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTempWithDisplay.ForeColor = System.Drawing.Color.White;
            this.btnTempWithDisplay.Location = new System.Drawing.Point(485, 32);
            this.btnTempWithDisplay.Name = "btnTempWithDisplay";
            this.btnTempWithDisplay.Size = new System.Drawing.Size(287, 48);
            this.btnTempWithDisplay.TabIndex = 3;
            this.btnTempWithDisplay.Text = "Temp With Display  (403153)";
            this.btnTempWithDisplay.UseVisualStyleBackColor = false;
            this.btnTempWithDisplay.Click += new System.EventHandler(this.btnDeviceType_Click);
            // 
            // btnTempWithRH
            // 
            this.btnTempWithRH.BackColor = System.Drawing.Color.Gray;
            this.btnTempWithRH.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTempWithRH.ForeColor = System.Drawing.Color.White;
            this.btnTempWithRH.Location = new System.Drawing.Point(190, 107);
            this.btnTempWithRH.Name = "btnTempWithRH";
            this.btnTempWithRH.Size = new System.Drawing.Size(287, 48);
            this.btnTempWithRH.TabIndex = 6;
            this.btnTempWithRH.Text = "Temp With RH  (403154)";
            this.btnTempWithRH.UseVisualStyleBackColor = false;
            this.btnTempWithRH.Click += new System.EventHandler(this.btnDeviceType_Click);
            // 
            // btnTempWithoutDisplay
            // 
            this.btnTempWithoutDisplay.BackColor = System.Drawing.Color.Black;
            this.btnTempWithoutDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTempWithoutDisplay.ForeColor = System.Drawing.Color.White;
            this.btnTempWithoutDisplay.Location = new System.Drawing.Point(192, 32);
            this.btnTempWithoutDisplay.Name = "btnTempWithoutDisplay";
            this.btnTempWithoutDisplay.Size = new System.Drawing.Size(287, 48);
            this.btnTempWithoutDisplay.TabIndex = 2;
            this.btnTempWithoutDisplay.Text = "Temp WithOut Display (403152)";
            this.btnTempWithoutDisplay.UseVisualStyleBackColor = false;
            this.btnTempWithoutDisplay.Click += new System.EventHandler(this.btnDeviceType_Click);
            // 
            // btnTransit
            // 
            this.btnTransit.BackColor = System.Drawing.Color.Gray;
            this.btnTransit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTransit.ForeColor = System.Drawing.Color.White;
            this.btnTransit.Location = new System.Drawing.Point(483, 107);
            this.btnTransit.Name = "btnTransit";
            this.btnTransit.Size = new System.Drawing.Size(287, 48);
            this.btnTransit.TabIndex = 5;
            this.btnTransit.Text = "Transit  (403155)";
            this.btnTransit.UseVisualStyleBackColor = false;
            this.btnTransit.Click += new System.EventHandler(this.btnDeviceType_Click);
            // 
            // btnAll
            // 
            this.btnAll.BackColor = System.Drawing.Color.Black;
            this.btnAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAll.ForeColor = System.Drawing.Color.White;
            this.btnAll.Location = new System.Drawing.Point(859, 12);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(287, 48);
            this.btnAll.TabIndex = 86;
            this.btnAll.Text = "All";
            this.btnAll.UseVisualStyleBackColor = false;
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // ChangeFinalMei
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1178, 742);
            this.Controls.Add(this.btnAll);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grboxDeviceType);
            this.Controls.Add(this.btnConnectDevice);
            this.Controls.Add(this.grpBoxFinalMei);
            this.Name = "ChangeFinalMei";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FinalMei";
            this.Load += new System.EventHandler(this.FinalMei_Load);
            this.grpBoxFinalMei.ResumeLayout(false);
            this.grpBoxFinalMei.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.grboxDeviceType.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
   
}
