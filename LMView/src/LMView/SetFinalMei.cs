/*
 * Assigns a device its final serial number and product code, writes them to the connected device,
 * and records the result. The constructor loads the stored device record for the selected product
 * code. It fills the sensor, memory and interval combos for that device family and proposes the
 * current week and year plus the next free sequence. Hold-to-repeat buttons step the week and year
 * through WinForms timers, and TextChanged handlers keep both two-digit padded and tie maxWeek to
 * the year. The Set handler checks the connection, validates the input, builds a command from the
 * combo values and serial, sends it through the modbus class, and on an accepted reply saves the
 * serial to the mapping record and adds an audit row.
 */
using System;
using System.ComponentModel;
using System.Drawing;


using System.Windows.Forms;
using GraphicUtilityDLL;
namespace LMView
{
    /// <summary>
    /// A form with no public members beyond its constructor; all work happens in its constructor
    /// and its button, timer and text event handlers.
    /// </summary>
    public class SetFinalMei : Form
    {
        string downloadedLMFile;
        /// <summary>
        /// The stored device record, loaded once by the constructor. Its device_type chooses the
        /// Transit or Oval enums both when filling the combos and when decoding them. The Set
        /// handler writes final_serial_number back to it and copies its lmview_test_record_id into
        /// the audit row.
        /// </summary>
        com.dalrodor.lmview.ado.IdMapping objIdMapping = null;

        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.TextBox txtWorkOrderNumber;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.ComboBox cmbStoreInterval;
        private System.Windows.Forms.ComboBox cmbMemory;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Button btnSetFinalMEI;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDeviceId;
        private System.Windows.Forms.Button btnConnectDevice;
        private System.Windows.Forms.ComboBox cmdSensor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnWeekDecrement;
        private System.Windows.Forms.Button btnWeekIncrement;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnYearDecrement;
        private System.Windows.Forms.Button btnYearIncrement;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtProductCode;
        private System.Windows.Forms.TextBox txtYear;
        private System.Windows.Forms.TextBox txtWeek;

        /// <summary>
        /// The year bounds serve both the wraparound in the step methods and the range check in
        /// validation; two digits give 0 to 99.
        /// </summary>
        int minYear = 0;
        int maxYear = 99;
        int minWeek = 1;
        /// <summary>
        /// Starts at 53 but is replaced by txtYear_TextChanged with 52 or 53 whenever the year text
        /// changes.
        /// </summary>
        int maxWeek = 53;

        System.Windows.Forms.Timer increaseTimerYear = new System.Windows.Forms.Timer();
        System.Windows.Forms.Timer decreaseTimerYear = new System.Windows.Forms.Timer();
        int increaseYearCounter = 0;
        int decreaseYearCounter = 0;
        /// <summary>
        /// All four repeat timers share this delay. A tick steps the value only when its counter
        /// exceeds this value, so at a 100 ms interval the first repeat comes on the sixth tick.
        /// </summary>
        int startTimerOnCounter = 5;

        System.Windows.Forms.Timer increaseTimerWeek = new System.Windows.Forms.Timer();
        System.Windows.Forms.Timer decreaseTimerWeek = new System.Windows.Forms.Timer();
        int increaseWeekCounter = 0;
        int decreaseWeekCounter = 0;

        /// <summary>
        /// The range 0 to 9999 covers exactly the values a four-digit sequence can hold.
        /// </summary>
        int minProductCode = 0; int maxProductCode = 9999;

        CommonFunctions objCommonFunctions = new CommonFunctions();

        private System.ComponentModel.IContainer components = null;

        public SetFinalMei()
        {
          
            // This must run first because it creates every control used below. The designer sets
            // the year and week text before it attaches their TextChanged handlers, so its
            // defaults "10" and "20" are not padded and do not set maxWeek.
            InitializeComponent();
            lblDeviceId.Text = JobCardConstants.SelectedProductCode;
            com.dalrodor.lmview.ado.IdMappingADO objIdMappingADO = new com.dalrodor.lmview.ado.IdMappingADO();
            // The selected product code must contain JobCardConstants.cSeprator; the second part
            // is passed as the first argument of GetDeviceRecord, and the first part as the
            // second. With fewer than two parts, strArr[1] throws.
            string[] strArr = lblDeviceId.Text.Split(JobCardConstants.cSeprator);
            objIdMapping = objIdMappingADO.GetDeviceRecord(strArr[1].Trim(), strArr[0].Trim());
            CommonFunctions.CloseOtherForms(this);
            // This has to follow the record lookup because it reads objIdMapping.device_type; a
            // null record makes that read throw.
            FillComboboxForFinalMEI();


            // Each of the four timers stays disabled until its button's MouseDown enables it, and
            // that button's MouseUp disables it again.
            increaseTimerYear.Interval = 100;
            increaseTimerYear.Tick += new EventHandler(this.mouseDown_Tick);
            increaseTimerYear.Enabled = false;

            decreaseTimerYear.Interval = 100;
            decreaseTimerYear.Tick += new EventHandler(this.mouseUp_Tick);
            decreaseTimerYear.Enabled = false;

            increaseTimerWeek.Interval = 100;
            increaseTimerWeek.Tick += new EventHandler(this.increaseTimerWeek_Tick);
            increaseTimerWeek.Enabled = false;

            decreaseTimerWeek.Interval = 100;
            decreaseTimerWeek.Tick += new EventHandler(this.decreaseTimerWeek_Tick);
            decreaseTimerWeek.Enabled = false;

            // The current year and week, set as LMJobCard_New.GenerateGUI sets them: the year
            // first, so that its TextChanged handler sets maxWeek for it.
            DateTime dt = DateTime.Now;
            int week = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(dt, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
            // Characters 2 and 3 of a four-digit year are its last two digits, so 2024 becomes
            // "24". Setting the text runs txtYear_TextChanged, which sets maxWeek before the week
            // is written.
            txtYear.Text = Convert.ToString(dt.Year).Substring(2, 2);
            // A week below 10, such as 5, is written as "5" and then padded to "05" by
            // txtWeek_TextChanged.
            txtWeek.Text = week.ToString();
            // The proposed sequence is the largest final serial number recorded so far plus one,
            // for example 41 + 1 = 42, shown as "0042".
            int maxSerial = objIdMappingADO.GetMaxFinalSerialNumber();
            maxSerial = maxSerial + 1;
            SetFinalSerialNumber(maxSerial);
        }

        /// <summary>
        /// This pads the sequence to four digits, so 7 becomes "0007" and 123 becomes "0123".
        /// Values of four or more digits match no case, and the designer text in txtProductCode
        /// stays in place.
        /// </summary>
        private void SetFinalSerialNumber(int serial_number)
        {
            int maxSerailLength = serial_number.ToString().Length;
            switch (maxSerailLength)
            {
                case (1):
                    txtProductCode.Text = "000" + serial_number.ToString();
                    break;
                case (2):
                    txtProductCode.Text = "00" + serial_number.ToString();
                    break;
                case (3):
                    txtProductCode.Text = "0" + serial_number.ToString();
                    break;
            }
        }

        private void FinalMei_Load(object sender, EventArgs e)
        {

        }

        private void btnConnectDevice_Click(object sender, EventArgs e)
        {
            // Connecting is done by the main LMView instance; this form only checks the connection
            // state, in the Set handler.
            CurrentFomInstance.GetLmView().ConnectDevice();
        }


        /// <summary>
        /// Every check appends to one message instead of stopping at the first problem, so the
        /// operator sees all errors in one dialog; true is returned only when the message stays
        /// empty.
        /// </summary>
        private bool ValidateUserSelection()
        {
            string strMessage = "";

            com.dalrodor.lmview.ado.IdMappingADO objIdMappingADO = new com.dalrodor.lmview.ado.IdMappingADO();

            JobCardConstants.enumProducts type = CommonFunctions.GetDeviceTypeFrom(lblDeviceId.Text);
            // The device type's description is parsed as an integer and turned back to text, so a
            // description with leading zeros reaches the duplicate query in its plain numeric
            // form. A description that is not numeric throws here, outside any catch.
            int intProductType = Convert.ToInt32(CommonFunctions.GetEnumDescription(type));
            string deviceType = intProductType.ToString();

           
            // The duplicate check uses week, year and sequence joined as text, for example "20" +
            // "10" + "0042" = "20100042", and it is scoped by the numeric device type. It depends
            // on week and year already being two-digit padded.
            bool isRecordExists = objIdMappingADO.IsDeviceExistsForFinalSerialNumber(txtWeek.Text + txtYear.Text + txtProductCode.Text, deviceType);

            if (isRecordExists)
            {
                strMessage = strMessage + "\nSelected serial number is already assigned to another device.";
            }

            // txtYear and txtWeek are disabled in the designer, so normally only the step buttons
            // and the constructor change them; these checks still cover any non-numeric text.
            try
            {
                int year = Convert.ToInt32(txtYear.Text);
                if (year < minYear || year > maxYear)
                {
                    strMessage = strMessage + "\nPlease enter year value between " + minYear.ToString() + " and " + maxYear.ToString() + ".";
                }
            }
            catch (Exception)
            {
                strMessage = strMessage + "\nYear value must be numeric.";
            }

            try
            {
                int week = Convert.ToInt32(txtWeek.Text);
                if (week < minWeek || week > maxWeek)
                {
                    strMessage = strMessage + "\nPlease enter week value between " + minWeek.ToString() + " and " + maxWeek.ToString() + ".";
                }
            }
            catch (Exception)
            {
                strMessage = strMessage + "\nWeek value must be numeric.";
            }

            if (txtProductCode.Text == "")
            {
                strMessage = strMessage + "\nPlease enter product code.";
            }
            else
            {
                try
                {
                    // For example, "0042" parses to 42, which is in range and four characters
                    // long, so it passes. "12345" fails both the range and the length checks and
                    // adds two messages.
                    int product_code = Convert.ToInt32(txtProductCode.Text);
                    if (product_code < minProductCode || product_code > maxProductCode)
                    {
                        strMessage = strMessage + "\nPlease enter product code between " + minProductCode.ToString() + " and " + maxProductCode.ToString() + ".";
                    }
                    // The length check still applies after the numeric range check, so "42" passes
                    // the range but fails here; only a zero-padded four-digit code is accepted.
                    if (txtProductCode.Text.Length != 4)
                    {
                        strMessage = strMessage + "\nProduct code must have 4 digits.";
                    }
                }
                catch
                {
                    strMessage = strMessage + "\nPlease enter valid product code.";
                }
            }

            // SelectedItem is null when nothing is selected, and ToString would then throw. The
            // fill methods set SelectedIndex to 0 so there is always a selection.
            if (cmbMemory.SelectedItem.ToString() == "Select")
                strMessage = strMessage + "Please select memory.\n";

            if (cmbStoreInterval.SelectedItem.ToString() == "Select")
                strMessage = strMessage + "Please select store interval.\n";

            // Only an empty text is rejected; a work order of spaces passes.
            if (txtWorkOrderNumber.Text == "")
                strMessage = strMessage + "Please enter work order number.\n";

            if (strMessage == "")
                return true;
            else
            {
                MessageBox.Show(strMessage);
                return false;
            }
        }


        /// <summary>
        /// Sends the final MEI command to the device and, when the reply is accepted, stores the
        /// serial number and an audit record and then closes the form.
        /// </summary>
        private void btnSetFinalMEI_Click(object sender, EventArgs e)
        {
            // Both the connection state and a live device object must be present before anything
            // is validated or sent.
            if (CommonFunctions.CheckDeviceIsConnected() == false || !(CurrentFomInstance.GetLmView().littleMasterMain.littleMasterDevice != null))
                MessageBox.Show("Error : C0005\nError Communicating With Device.");
            else
            {

                bool isValideUserInput = ValidateUserSelection();
                if (isValideUserInput)
                {
                    // The product family is taken from the stored device record, not from
                    // lblDeviceId, and it picks which memory, interval and sensor enums are used
                    // to decode the combo boxes.
                    JobCardConstants.enumProducts deviceType = CommonFunctions.GetEnumValueFromDescription<JobCardConstants.enumProducts>(objIdMapping.device_type.ToString());

                    string strMemory, strInterval, strSendor;
                    // Any device type other than Transit is decoded with the Oval enums, the same
                    // split FillComboboxForFinalMEI uses to fill the combos.
                    if (deviceType == JobCardConstants.enumProducts.Transit)
                    {
                        // For an enum, GetHashCode returns the underlying integer value, so each
                        // setting is sent as its numeric enum value in decimal text.
                        strMemory = CommonFunctions.GetEnumValueFromDescription<JobCardConstants.enumTransitMemory>(cmbMemory.SelectedItem.ToString()).GetHashCode().ToString();
                        strInterval = CommonFunctions.GetEnumValueFromDescription<JobCardConstants.enumTransitStoreInterval>(cmbStoreInterval.SelectedItem.ToString()).GetHashCode().ToString();
                        // The sensor combo is bound to enum values, so its SelectedItem is cast
                        // directly rather than looked up by description.
                        strSendor = ((JobCardConstants.enumTransitSensor)cmdSensor.SelectedItem).GetHashCode().ToString();
                    }
                    else
                    {
                        strMemory = CommonFunctions.GetEnumValueFromDescription<JobCardConstants.enumOvalMemory>(cmbMemory.SelectedItem.ToString()).GetHashCode().ToString();
                        strInterval = CommonFunctions.GetEnumValueFromDescription<JobCardConstants.enumOvalStoreInterval>(cmbStoreInterval.SelectedItem.ToString()).GetHashCode().ToString();
                        strSendor = ((JobCardConstants.enumOvalSensor)cmdSensor.SelectedItem).GetHashCode().ToString();
                    }

                    com.dalrodor.lmview.ado.IdMappingADO objIdMappingADO = new com.dalrodor.lmview.ado.IdMappingADO();


                    modbus clsmodbus = new modbus();
                    string responseData = "";
                    string strQuery = "";
                    responseData = CommonFunctions.ConvertStringToAsciiString(deviceType.GetHashCode().ToString());
                    // Only the first three digits of the device type value begin the product code.
                    // Substring throws if that value has fewer than three digits, and the catch
                    // below does not cover this line.
                    strQuery = deviceType.GetHashCode().ToString().Substring(0, 3);
                    // The product code is the device prefix followed by the sensor, memory and
                    // interval values. For example, prefix "123" with sensor 1, memory 2 and
                    // interval 3 gives "123123".
                    strQuery = strQuery + strSendor + strMemory + strInterval;
                    responseData = CommonFunctions.ConvertStringToAsciiString(strQuery);
                    // The week, year and sequence the form shows, as the duplicate check takes them.
                    string strSerial50 = txtWeek.Text + txtYear.Text + txtProductCode.Text;
                    // CreateFinalMEI combines the ASCII-converted product code with the plain
                    // serial text into the command string, and ToByteArray below turns that string
                    // into the bytes that are sent.
                    string strFinalMEI = CommonFunctions.CreateFinalMEI(responseData, strSerial50);
                    try
                    {
                        byte[] sendCommandToDevice;
                        sendCommandToDevice = CommonFunctions.ToByteArray(strFinalMEI);
                        // The message box is modal, so the command is sent only after the operator
                        // has pressed the device button and dismissed the dialog.
                        MessageBox.Show("Press Temp button on device.");
                        Cursor = Cursors.WaitCursor;
                        bool flag = false;
                        string response = "response";

                        // A reply counts as accepted only when it is non-empty and does not start
                        // with "02". An empty reply, or one starting with "02", sets flag and
                        // takes the failure branch.
                        response = clsmodbus.UserDefinedFunction(sendCommandToDevice);
                        if (response != "")
                            flag = response.StartsWith("02");
                        else if (response == "")
                            flag = true;

                        if (flag == false)
                        {
                            // The final serial number is written to the mapping record first, and
                            // then a separate audit row keeps the exact command sent, the product
                            // code and serial, the work order and the time.
                            objIdMapping.final_serial_number = strSerial50;
                            bool isTestingSaved = objIdMappingADO.UpdateMeiMappingByFinalSerialNumber(objIdMapping);
                            com.dalrodor.lmview.ado.FinalMei objFinalMei = new com.dalrodor.lmview.ado.FinalMei();
                            objFinalMei.final_mei_datetime = DateTime.Now;
                            objFinalMei.final_mei_query = strFinalMEI;
                            // The audit row joins product code and serial with " - "; for example,
                            // product code "123123" and serial "20100042" give "123123 -
                            // 20100042".
                            objFinalMei.final_serial_number = strQuery + " - " + strSerial50;
                            objFinalMei.workoder_number = txtWorkOrderNumber.Text;
                            objFinalMei.lmview_test_record_id = objIdMapping.lmview_test_record_id;

                            com.dalrodor.lmview.ado.FinalMeiADO objFinalMeiADO = new com.dalrodor.lmview.ado.FinalMeiADO();

                            bool ismeisave = objFinalMeiADO.SaveFinalMeiRecord(objFinalMei);

                            // The serial shown here starts with four digits of the device type
                            // value, while the product code starts with three, so the value needs
                            // at least four digits for this line to run. Memory and interval
                            // follow the product code after " - ".
                            DialogResult drs = System.Windows.Forms.MessageBox.Show("Test information saved and MEI set successfully with \nSerial Number = " + deviceType.GetHashCode().ToString().Substring(0, 4) + " - " + strSerial50 + " and \nProduct Code = " + deviceType.GetHashCode().ToString().Substring(0, 3) + strSendor + " - " + strMemory + strInterval + "\nRemove device cable and reconnects for further testing.", "", MessageBoxButtons.OK);
                            // Closing the form after success prevents the same serial from being
                            // sent a second time.
                            Close();
                        }
                        else
                        {
                            MessageBox.Show("Final MEI not set.");
                        }
                        // The cursor is reset only on this path. If an exception happens after
                        // WaitCursor was set, the catch leaves it unchanged.
                        Cursor = Cursors.Default;
                    }
                    catch
                    {
                        // This catch covers the byte conversion, the send and both saves, and
                        // shows the same message as a rejected reply.
                        MessageBox.Show("Final MEI not set.");
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same device-family test as the Set handler, so the combos hold descriptions
        /// that the handler maps back with the matching enum types.
        /// </summary>
        private void FillComboboxForFinalMEI()
        {
            JobCardConstants.enumProducts deviceType = CommonFunctions.GetEnumValueFromDescription<JobCardConstants.enumProducts>(objIdMapping.device_type.ToString());

            if (deviceType == JobCardConstants.enumProducts.Transit)
            {
                SelectTransitMemorySendorAndStoreInterval();
            }
            else
            {
                SelectOvalMemorySendorAndStoreInterval();
            }
        }

        private void SelectOvalMemorySendorAndStoreInterval()
        {
            // The combos are cleared before refilling, so calling the fill again does not
            // duplicate entries.
            if (cmbStoreInterval.Items.Count > 0)
                cmbStoreInterval.Items.Clear();
            if (cmbMemory.Items.Count > 0)
                cmbMemory.Items.Clear();
            // The sensor combo is data-bound, so it is cleared by unbinding its DataSource instead
            // of calling Items.Clear, which is not allowed while a DataSource is set.
            if (cmdSensor.Items.Count > 0)
                cmdSensor.DataSource = null;


            // Each enum name is parsed back to its value so that its description can be shown.
            // Items appear in the order Enum.GetNames returns, which follows the values.
            string[] fields = Enum.GetNames(typeof(JobCardConstants.enumOvalMemory));
            for (int i = 0; i < fields.Length; i++)
            {
                // The memory and interval combos hold description strings, which the Set handler
                // maps back to enum values. The sensor combo holds the enum values themselves and
                // is cast directly.
                cmbMemory.Items.Add(CommonFunctions.GetEnumDescription((JobCardConstants.enumOvalMemory)Enum.Parse(typeof(JobCardConstants.enumOvalMemory), fields[i])));
            }
            string[] fd = Enum.GetNames(typeof(JobCardConstants.enumOvalStoreInterval));
            for (int i = 0; i < fd.Length; i++)
            {
                cmbStoreInterval.Items.Add(CommonFunctions.GetEnumDescription((JobCardConstants.enumOvalStoreInterval)Enum.Parse(typeof(JobCardConstants.enumOvalStoreInterval), fd[i])));
            }

            cmdSensor.DataSource = Enum.GetValues(typeof(JobCardConstants.enumOvalSensor));
            // Index 0 is selected in every combo so that validation always finds a SelectedItem.
            // Each enum needs at least one member, or setting index 0 throws.
            cmdSensor.SelectedIndex = 0;
            cmbMemory.SelectedIndex = 0;
            cmbStoreInterval.SelectedIndex = 0;
        }
        /// <summary>
        /// Mirrors the Oval fill with the Transit enums. The Set handler's Transit branch casts
        /// sensor items to enumTransitSensor, so the enum bound here must match that cast.
        /// </summary>
        private void SelectTransitMemorySendorAndStoreInterval()
        {
            if (cmbStoreInterval.Items.Count > 0)
                cmbStoreInterval.Items.Clear();
            if (cmbMemory.Items.Count > 0)
                cmbMemory.Items.Clear();
            if (cmdSensor.Items.Count > 0)
                cmdSensor.DataSource = null;


            string[] fields = Enum.GetNames(typeof(JobCardConstants.enumTransitMemory));
            for (int i = 0; i < fields.Length; i++)
            {
                cmbMemory.Items.Add(CommonFunctions.GetEnumDescription((JobCardConstants.enumTransitMemory)Enum.Parse(typeof(JobCardConstants.enumTransitMemory), fields[i])));
            }
            string[] fd = Enum.GetNames(typeof(JobCardConstants.enumTransitStoreInterval));
            for (int i = 0; i < fd.Length; i++)
            {
                cmbStoreInterval.Items.Add(CommonFunctions.GetEnumDescription((JobCardConstants.enumTransitStoreInterval)Enum.Parse(typeof(JobCardConstants.enumTransitStoreInterval), fd[i])));
            }

            cmdSensor.DataSource = Enum.GetValues(typeof(JobCardConstants.enumTransitSensor));
            cmdSensor.SelectedIndex = 0;
            cmbMemory.SelectedIndex = 0;
            cmbStoreInterval.SelectedIndex = 0;
        }

        /// <summary>
        /// Pressing a button steps the value once right away. The 100 ms timer then repeats the
        /// step only after startTimerOnCounter ticks, about 0.6 s, while the button is held down.
        /// </summary>
        private void btnYearIncrement_MouseDown(object sender, MouseEventArgs e)
        {
            // This guard stops a second MouseDown from stepping the value again while the timer is
            // already running.
            if (increaseTimerYear.Enabled)
                return;
            IncreaseData();
            // The counter is reset on every new press, so each press waits the full delay before
            // repeating.
            increaseYearCounter = 0;
            increaseTimerYear.Enabled = true;

        }

        private void btnYearIncrement_MouseUp(object sender, MouseEventArgs e)
        {
            // Stopping the timer ends repetition; the counter keeps its value until the next
            // MouseDown resets it.
            increaseTimerYear.Enabled = false;
        }

        private void btnYearDecrement_MouseDown(object sender, MouseEventArgs e)
        {

            if (decreaseTimerYear.Enabled)
                return;
            DecreaseData();
            // Mirrors the increment press: one step now, a counter reset, and the timer started
            // for repetition.
            decreaseYearCounter = 0;
            decreaseTimerYear.Enabled = true;
        }

        private void btnYearDecrement_MouseUp(object sender, MouseEventArgs e)
        {
            decreaseTimerYear.Enabled = false;
        }

        private void btnWeekIncrement_MouseDown(object sender, MouseEventArgs e)
        {
            if (increaseTimerWeek.Enabled)
                return;
            IncreaseWeekData();
            increaseWeekCounter = 0;
            // Works the same way as the year buttons, with the week timer and week counter.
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
            DecreaseWeekData();
            decreaseWeekCounter = 0;
            decreaseTimerWeek.Enabled = true;
        }

        private void IncreaseWeekData()
        {
            // Empty text is left unchanged, so the step does nothing.
            if (txtWeek.Text != "")
            {
                int week = Convert.ToInt32(txtWeek.Text);
                // The week wraps around: after maxWeek it goes back to minWeek, and below minWeek
                // it goes to maxWeek.
                if (week == maxWeek)
                {
                    txtWeek.Text = minWeek.ToString();
                }
                else
                {
                    // For example, 9 becomes "10", while 8 becomes "9" and is then padded to "09"
                    // by txtWeek_TextChanged.
                    txtWeek.Text = Convert.ToString(week + 1);
                }
            }
        }

        private void IncreaseData()
        {
            if (txtYear.Text != "")
            {
                int year = Convert.ToInt32(txtYear.Text);
                // The year wraps within 0 to 99, and the TextChanged handler re-pads the result to
                // two digits.
                if (year == maxYear)
                {
                    // At 99 the year wraps to "0", which txtYear_TextChanged pads to "00".
                    txtYear.Text = minYear.ToString();
                }
                else
                {
                    year = year + 1;
                    txtYear.Text = Convert.ToString(year);
                }
            }
        }
        private void DecreaseData()
        {
            if (txtYear.Text != "")
            {
                int year = 0;
                year = Convert.ToInt32(txtYear.Text);
                if (year == minYear)
                {
                    // At 0 the year wraps to 99.
                    txtYear.Text = maxYear.ToString();
                }
                else
                {
                    year = year - 1;
                    // Unlike IncreaseData, this pads the result itself, so 10 steps down to "09".
                    if (year < 10)
                        txtYear.Text = "0" + year.ToString();
                    else
                        txtYear.Text = year.ToString() ?? "";
                }
            }
        }

        private void DecreaseWeekData()
        {
            if (txtWeek.Text != "")
            {
                int week = Convert.ToInt32(txtWeek.Text);
                if (week == minWeek)
                {
                    // Because maxWeek follows the year, stepping down from week 1 gives 52 or 53.
                    txtWeek.Text = maxWeek.ToString();
                }
                else
                {
                    txtWeek.Text = Convert.ToString(week - 1);
                }
            }
        }

        private void txtWeek_TextChanged(object sender, EventArgs e)
        {
            // A single-digit week is padded, so "7" becomes "07"; two-digit values pass unchanged.
            int week = Convert.ToInt32(txtWeek.Text);
            if (week < 10)
            {
                // The TextChanged handlers re-enter themselves when they rewrite the text; the
                // rewritten value is two digits, so the second pass stops. Convert.ToInt32 throws
                // here if the text is not numeric, and with an empty text it returns 0 and the
                // field becomes "00".
                txtWeek.Text = "0" + week.ToString();
            }
        }

        private void txtYear_TextChanged(object sender, EventArgs e)
        {
            // The week limit follows the selected year: the ISO-style week of 31 December (first
            // four-day week, Monday start) gives 52 or 53. For example, year "20" becomes 2020,
            // whose 31 December falls in week 53, so maxWeek becomes 53.
            int year = Convert.ToInt32(txtYear.Text);
            if (year < 10)
            {
                // For example, "3" becomes "03"; the rewrite runs this handler again with the
                // padded text before the code below continues.
                txtYear.Text = "0" + year.ToString();
            }

            // The two-digit year is read as 20xx, so "09" becomes 2009. maxWeek is recomputed on
            // every change, but a week already shown above the new limit is left as it is until
            // validation.
            year = 2000 + year;
            DateTime date = new DateTime(year, 12, 31);
            // For example, 2021 ends on a Friday that falls in week 52, so maxWeek becomes 52.
            maxWeek = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(date, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        private void increaseTimerWeek_Tick(object sender, EventArgs e)
        {
            // The counter grows on every tick while the button is held. Steps begin once it passes
            // startTimerOnCounter and then repeat every 100 ms until MouseUp stops the timer.
            increaseWeekCounter = increaseWeekCounter + 1;
            if (increaseWeekCounter > startTimerOnCounter)
            {
                IncreaseWeekData();
            }
        }
        private void decreaseTimerWeek_Tick(object sender, EventArgs e)
        {
            // Counts ticks the same way as the increase timer and steps the week down once the
            // delay has passed.
            decreaseWeekCounter = decreaseWeekCounter + 1;
            if (decreaseWeekCounter > startTimerOnCounter)
            {
                DecreaseWeekData();
            }
        }

        /// <summary>
        /// Despite its name, this handler serves the year-increment timer, and mouseUp_Tick serves
        /// the year-decrement timer.
        /// </summary>
        private void mouseDown_Tick(object sender, System.EventArgs e)
        {
            // Counts year-increment ticks; the year steps on every tick after the delay, using the
            // same wraparound as a single press.
            increaseYearCounter++;
            if (increaseYearCounter > startTimerOnCounter)
            {
                IncreaseData();
            }
        }
        private void mouseUp_Tick(object sender, System.EventArgs e)
        {
            // Counts year-decrement ticks and steps the year down once the delay has passed.
            decreaseYearCounter++;
            if (decreaseYearCounter > startTimerOnCounter)
            {
                DecreaseData();
            }
        }
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in the shown code, so this guarded call does not run,
            // and base.Dispose disposes the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. The down-arrow images come from this form's
        /// resource file and the up arrows from the project resources, and the three fonts are each
        /// shared by several controls. The week and year boxes are created disabled, so only the
        /// step buttons and code change them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetFinalMei));
            Font boldFont14 = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Font boldFont11 = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Font boldFont27 = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnWeekDecrement = new System.Windows.Forms.Button();
            this.btnWeekIncrement = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnYearDecrement = new System.Windows.Forms.Button();
            this.btnYearIncrement = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtProductCode = new System.Windows.Forms.TextBox();
            this.txtYear = new System.Windows.Forms.TextBox();
            this.txtWeek = new System.Windows.Forms.TextBox();
            this.cmdSensor = new System.Windows.Forms.ComboBox();
            this.btnSetFinalMEI = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.txtWorkOrderNumber = new System.Windows.Forms.TextBox();
            this.label72 = new System.Windows.Forms.Label();
            this.cmbStoreInterval = new System.Windows.Forms.ComboBox();
            this.cmbMemory = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDeviceId = new System.Windows.Forms.Label();
            this.btnConnectDevice = new System.Windows.Forms.Button();
            this.groupBox13.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox13
            // 
            this.groupBox13.BackColor = System.Drawing.Color.Silver;
            this.groupBox13.Controls.Add(this.panel2);
            this.groupBox13.Controls.Add(this.panel1);
            this.groupBox13.Controls.Add(this.label5);
            this.groupBox13.Controls.Add(this.label4);
            this.groupBox13.Controls.Add(this.txtProductCode);
            this.groupBox13.Controls.Add(this.txtYear);
            this.groupBox13.Controls.Add(this.txtWeek);
            this.groupBox13.Controls.Add(this.cmdSensor);
            this.groupBox13.Controls.Add(this.btnSetFinalMEI);
            this.groupBox13.Controls.Add(this.label2);
            this.groupBox13.Controls.Add(this.label73);
            this.groupBox13.Controls.Add(this.txtWorkOrderNumber);
            this.groupBox13.Controls.Add(this.label72);
            this.groupBox13.Controls.Add(this.cmbStoreInterval);
            this.groupBox13.Controls.Add(this.cmbMemory);
            this.groupBox13.Controls.Add(this.label33);
            this.groupBox13.Controls.Add(this.label34);
            this.groupBox13.Font = boldFont14;
            this.groupBox13.Location = new System.Drawing.Point(64, 70);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(804, 404);
            this.groupBox13.TabIndex = 71;
            this.groupBox13.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.Controls.Add(this.btnWeekDecrement);
            this.panel2.Controls.Add(this.btnWeekIncrement);
            this.panel2.Location = new System.Drawing.Point(284, 73);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(92, 44);
            this.panel2.TabIndex = 94;
            // 
            // btnWeekDecrement
            // 
            this.btnWeekDecrement.BackColor = System.Drawing.Color.Black;
            this.btnWeekDecrement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnWeekDecrement.Font = boldFont11;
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
            this.btnWeekIncrement.Font = boldFont11;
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
            this.panel1.Location = new System.Drawing.Point(459, 73);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(92, 44);
            this.panel1.TabIndex = 92;
            // 
            // btnYearDecrement
            // 
            this.btnYearDecrement.BackColor = System.Drawing.Color.Black;
            this.btnYearDecrement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnYearDecrement.Font = boldFont11;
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
            this.btnYearIncrement.Font = boldFont11;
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
            this.label5.Font = boldFont14;
            this.label5.Location = new System.Drawing.Point(221, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 24);
            this.label5.TabIndex = 95;
            this.label5.Text = "Week";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = boldFont14;
            this.label4.Location = new System.Drawing.Point(388, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 24);
            this.label4.TabIndex = 90;
            this.label4.Text = "Year";
            // 
            // txtProductCode
            // 
            this.txtProductCode.Font = boldFont27;
            this.txtProductCode.Location = new System.Drawing.Point(575, 68);
            this.txtProductCode.Name = "txtProductCode";
            this.txtProductCode.Size = new System.Drawing.Size(95, 49);
            this.txtProductCode.TabIndex = 88;
            this.txtProductCode.Text = "7567";
            // 
            // txtYear
            // 
            this.txtYear.Enabled = false;
            this.txtYear.Font = boldFont27;
            this.txtYear.Location = new System.Drawing.Point(392, 69);
            this.txtYear.Name = "txtYear";
            this.txtYear.Size = new System.Drawing.Size(61, 49);
            this.txtYear.TabIndex = 91;
            this.txtYear.Text = "10";
            this.txtYear.TextChanged += new System.EventHandler(this.txtYear_TextChanged);
            // 
            // txtWeek
            // 
            this.txtWeek.Enabled = false;
            this.txtWeek.Font = boldFont27;
            this.txtWeek.Location = new System.Drawing.Point(225, 70);
            this.txtWeek.Name = "txtWeek";
            this.txtWeek.Size = new System.Drawing.Size(53, 49);
            this.txtWeek.TabIndex = 93;
            this.txtWeek.Text = "20";
            this.txtWeek.TextChanged += new System.EventHandler(this.txtWeek_TextChanged);
            // 
            // cmdSensor
            // 
            this.cmdSensor.Font = boldFont14;
            this.cmdSensor.FormattingEnabled = true;
            this.cmdSensor.Location = new System.Drawing.Point(455, 137);
            this.cmdSensor.Name = "cmdSensor";
            this.cmdSensor.Size = new System.Drawing.Size(188, 32);
            this.cmdSensor.TabIndex = 86;
            // 
            // btnSetFinalMEI
            // 
            this.btnSetFinalMEI.BackColor = System.Drawing.Color.Black;
            this.btnSetFinalMEI.Font = boldFont11;
            this.btnSetFinalMEI.ForeColor = System.Drawing.Color.White;
            this.btnSetFinalMEI.Location = new System.Drawing.Point(303, 330);
            this.btnSetFinalMEI.Name = "btnSetFinalMEI";
            this.btnSetFinalMEI.Size = new System.Drawing.Size(287, 48);
            this.btnSetFinalMEI.TabIndex = 83;
            this.btnSetFinalMEI.Text = "Set Final MEI";
            this.btnSetFinalMEI.UseVisualStyleBackColor = false;
            this.btnSetFinalMEI.Click += new System.EventHandler(this.btnSetFinalMEI_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = boldFont14;
            this.label2.Location = new System.Drawing.Point(294, 140);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 24);
            this.label2.TabIndex = 87;
            this.label2.Text = "Sensor  :  ";
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Font = boldFont14;
            this.label73.Location = new System.Drawing.Point(11, 7);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(134, 24);
            this.label73.TabIndex = 58;
            this.label73.Text = "Set Final MEI";
            // 
            // txtWorkOrderNumber
            // 
            this.txtWorkOrderNumber.Font = boldFont14;
            this.txtWorkOrderNumber.Location = new System.Drawing.Point(455, 282);
            this.txtWorkOrderNumber.Name = "txtWorkOrderNumber";
            this.txtWorkOrderNumber.Size = new System.Drawing.Size(188, 29);
            this.txtWorkOrderNumber.TabIndex = 57;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Font = boldFont14;
            this.label72.Location = new System.Drawing.Point(177, 285);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(217, 24);
            this.label72.TabIndex = 56;
            this.label72.Text = "Work Order Number : ";
            // 
            // cmbStoreInterval
            // 
            this.cmbStoreInterval.Font = boldFont14;
            this.cmbStoreInterval.FormattingEnabled = true;
            this.cmbStoreInterval.Location = new System.Drawing.Point(455, 232);
            this.cmbStoreInterval.Name = "cmbStoreInterval";
            this.cmbStoreInterval.Size = new System.Drawing.Size(188, 32);
            this.cmbStoreInterval.TabIndex = 55;
            // 
            // cmbMemory
            // 
            this.cmbMemory.Font = boldFont14;
            this.cmbMemory.FormattingEnabled = true;
            this.cmbMemory.Location = new System.Drawing.Point(455, 185);
            this.cmbMemory.Name = "cmbMemory";
            this.cmbMemory.Size = new System.Drawing.Size(188, 32);
            this.cmbMemory.TabIndex = 16;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = boldFont14;
            this.label33.Location = new System.Drawing.Point(285, 188);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(115, 24);
            this.label33.TabIndex = 50;
            this.label33.Text = "Memory  :  ";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = boldFont14;
            this.label34.Location = new System.Drawing.Point(238, 235);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(156, 24);
            this.label34.TabIndex = 52;
            this.label34.Text = "Store Interval  : ";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Silver;
            this.label1.Font = boldFont14;
            this.label1.Location = new System.Drawing.Point(66, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 24);
            this.label1.TabIndex = 73;
            this.label1.Text = "Device Id :";
            // 
            // lblDeviceId
            // 
            this.lblDeviceId.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblDeviceId.AutoSize = true;
            this.lblDeviceId.BackColor = System.Drawing.Color.Silver;
            this.lblDeviceId.Font = boldFont14;
            this.lblDeviceId.Location = new System.Drawing.Point(184, 23);
            this.lblDeviceId.Name = "lblDeviceId";
            this.lblDeviceId.Size = new System.Drawing.Size(98, 24);
            this.lblDeviceId.TabIndex = 72;
            this.lblDeviceId.Text = "64556546";
            // 
            // btnConnectDevice
            // 
            this.btnConnectDevice.BackColor = System.Drawing.Color.Black;
            this.btnConnectDevice.Font = boldFont11;
            this.btnConnectDevice.ForeColor = System.Drawing.Color.White;
            this.btnConnectDevice.Location = new System.Drawing.Point(711, 12);
            this.btnConnectDevice.Name = "btnConnectDevice";
            this.btnConnectDevice.Size = new System.Drawing.Size(157, 48);
            this.btnConnectDevice.TabIndex = 82;
            this.btnConnectDevice.Text = "Connect Device";
            this.btnConnectDevice.UseVisualStyleBackColor = false;
            this.btnConnectDevice.Click += new System.EventHandler(this.btnConnectDevice_Click);
            // 
            // SetFinalMei
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 504);
            this.Controls.Add(this.btnConnectDevice);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblDeviceId);
            this.Controls.Add(this.groupBox13);
            this.Name = "SetFinalMei";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FinalMei";
            this.Load += new System.EventHandler(this.FinalMei_Load);
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
