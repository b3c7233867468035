/*
 * Builds and drives a live-readings view for a logging device inside the right pane of a split
 * container. The view has one dial for temperature, a second dial for humidity on two-channel
 * devices, a device-time label and a battery bar. The constructor sizes alarm limits and unit
 * labels from the device channel count. getCurrentDataPanel creates and lays out the controls and
 * then calls setUnit, and only after that should setCurrentValues be fed each reading array.
 * setCurrentValues maps the array through dataIndexes onto the dials, updates battery and time
 * through Invoke-aware setters, and, when saving is on, appends a CSV row. Right-clicking a dial
 * opens a menu for setting its scale limits by hand.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Manometers;
using GraphicsUtility;
using System.IO;

namespace LMView
{
    public class CurrentDataPanel
    {
        /// <summary>
        /// Device queried for channel count, battery voltages, reading time and whether temperature
        /// is supported.
        /// </summary>
        private LittleMasterDevice littleMasterDevice;
        /// <summary>
        /// Supplies the temperature alarm limits and the unit character ('C' or 'F') read by the
        /// constructor, getCurrentDataPanel and setUnit.
        /// </summary>
        private BatchConfiguration config;

        /// <summary>
        /// Container whose Panel2 receives every control; it is passed in and handed back by
        /// getCurrentDataPanel.
        /// </summary>
        private SplitContainer splitContainer;
        // current values
        private double currentBatteryVoltage;
        /// <summary>
        /// Per-channel alarm limits and unit labels, one entry per device channel; index 0 is
        /// temperature and index 1 humidity.
        /// </summary>
        private double[] alarmsHigh;
        private double[] alarmsLow;
        private string[] units;
        /// <summary>
        /// Maps dial position to a slot in the reading array: dataIndexes[0] feeds the thermometer
        /// and dataIndexes[1] the humidity dial. It is null until setUnit runs.
        /// </summary>
        private int[] dataIndexes;
        /// <summary>
        /// Index tables for dataIndexes. With unit 'C' temperature is read from slot 0 and with 'F'
        /// from slot 3. Humidity is read from slot 1 in both cases.
        /// </summary>
        private static int[] ONLY_TEMP_WITH_CENT = { 0 };
        private static int[] ONLY_TEMP_WITH_FARH = { 3 };
        private static int[] BOTH_WITH_CENT = { 0, 1 };
        private static int[] BOTH_WITH_FARH = { 3, 1 };
        private static int[] ONLY_HUMIDITY = { 1 };
        /// <summary>
        /// Holds the array from the latest setCurrentValues call. The dials themselves are fed from
        /// the parameter.
        /// </summary>
        private double[] currentData;
        private Thermometer thermometer;
        private Thermometer humidity;
        private ProgressBar batteryLevelProgressBar;
        private Label batteryValueLabel;
        private Font subTitleFont = new Font("Comic Sans MS", 20, FontStyle.Regular);
        private Font valueFont = new Font("Times New Roman", 18, FontStyle.Regular);
        private Font tickFont = new Font("Comic Sans MS", 12, FontStyle.Regular);
        /// <summary>
        /// Pane size captured once in getCurrentDataPanel. Every position and size of the controls
        /// is computed from these two values at that time.
        /// </summary>
        private int panelWidth;
        private int panelHeight;
        /// <summary>
        /// Writer for CSV rows, set through CSVFile. This class writes to it but never flushes or
        /// closes it, so the caller owns its lifetime.
        /// </summary>
        private StreamWriter csvSW;
        Label timeTitleLabel = new Label();
        Label timeLabel = new Label();

        /// <summary>
        /// Alarm limits and unit labels are sized to the device channel count. Channel 0 is always
        /// temperature, and channel 1, when present, is humidity. Temperature takes its limits from
        /// the temperature alarm settings, humidity from the humidity range.
        /// </summary>
        public CurrentDataPanel(LittleMasterDevice lmDevice, BatchConfiguration bConf)
        {
            this.littleMasterDevice = lmDevice;
            this.config = bConf;
            timeTitleLabel.Text = "Reading As On : ";
            // Index 0 is written below without a check, so the device must report at least one
            // channel.
            units = new String[littleMasterDevice.getNumberOfChannels()];
            alarmsHigh = new double[littleMasterDevice.getNumberOfChannels()];
            alarmsLow = new double[littleMasterDevice.getNumberOfChannels()];
            alarmsHigh[0] = config.getAlarmTempHigh();
            alarmsLow[0] = config.getAlarmTempLow();
            if (alarmsHigh.Length == 2)
            {
                // The batch configuration has no humidity limits; the humidity range stands in.
                alarmsHigh[1] = Constants.RH_HIGH_RANGE;
                alarmsLow[1] = Constants.RH_LOW_RANGE;
            }
            // Only 'C' gives "C"; any other unit character is labelled "F".
            units[0] = (config.getUnit() == 'C'? "C":"F");
            if (units.Length == 2)
            {
                units[1] = "RH";
            }

        }

        /**
         * Constructs the panel from the arrays provided it and it also sets properties of components
         */
        public SplitContainer getCurrentDataPanel(SplitContainer spCon)
        {
            // Sizes below are scaled against a reference width of 950 pixels. For example, at
            // panelWidth 1900 thSize is 600 and timeLabel is 80 pixels high.
            this.splitContainer = spCon;
            panelWidth = splitContainer.Panel2.Width;
            panelHeight = splitContainer.Panel2.Height;

            thermometer = new Thermometer();
            batteryLevelProgressBar = new ProgressBar();
            batteryValueLabel = new Label();

            splitContainer.SuspendLayout();
            splitContainer.Panel2.Controls.Add(timeLabel);
            splitContainer.Panel2.Controls.Add(thermometer);

            splitContainer.Panel2.Controls.Add(batteryLevelProgressBar);
            splitContainer.Panel2.Controls.Add(batteryValueLabel);
            // 
            // timeTitleLabel
            // 
            timeTitleLabel.AutoSize = true;
            timeTitleLabel.Font = subTitleFont;
            timeTitleLabel.Location = new System.Drawing.Point(0, 50);
            timeTitleLabel.Name = "timeTitleLabel";
            timeTitleLabel.Size = new System.Drawing.Size(160, 40);
            timeTitleLabel.TabIndex = 1;
            timeTitleLabel.Text = "Reading As on ";
            // 
            // timeLabel
            // 
            timeLabel.Font = subTitleFont;
            timeLabel.Location = new System.Drawing.Point(0, 50);
            timeLabel.Name = "timeTitleLabel";
            timeLabel.Size = new System.Drawing.Size(panelWidth, panelWidth*40/950);
            timeLabel.TabIndex = 1;
            timeLabel.TextAlign = ContentAlignment.MiddleCenter;

            // Dial edge length, square: 300 pixels at the 950-pixel reference width.
            int thSize = (panelWidth * 300)/950;

            /*------temperatureMeter------*/
            thermometer.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            thermometer.Interval = 10F;
            // With two channels the dials are centred at one quarter and three quarters of the
            // width; with one channel the thermometer is centred.
            if (units.Length == 2)
                thermometer.Location = new System.Drawing.Point((panelWidth/4)-(thSize/2), (panelHeight/2)-(thSize/2));
            else
                thermometer.Location = new System.Drawing.Point((panelWidth / 2) - (thSize / 2), (panelHeight / 2) - (thSize / 2));
            // The scale reaches 10 units past each alarm limit. For example, alarms 2 and 8 give a
            // scale of -8 to 18, and the step computed below is 2.6.
            thermometer.Min = Convert.ToSingle(alarmsLow[0]) - Convert.ToSingle(10);
            thermometer.Max = Convert.ToSingle(alarmsHigh[0]) + Convert.ToSingle(10);
            thermometer.Name = "thermTemperature";
            thermometer.Size = new System.Drawing.Size(thSize, thSize);
            thermometer.StoredMax = 0F;
            thermometer.TabIndex = 2;
            thermometer.TextDescription = "Temperature";
            if(config.getUnit()=='C')
                thermometer.TextUnit = "°C";
            if (config.getUnit() == 'F')
                thermometer.TextUnit = "°F";
            thermometer.Value = 0F;

            // The tick step is taken from the alarm-based range before any fallback. A zero range
            // uses a tenth of the default meter range instead, and the limits are then replaced
            // with those defaults so the step and the scale agree.
            float interval = (thermometer.Max - thermometer.Min) / 10f;
            interval = interval == 0 ? (Constants.METER_TEMP_HIGH - Constants.METER_TEMP_LOW) / 10f : interval;
            if (thermometer.Min == thermometer.Max)
            {
                thermometer.Min = Constants.METER_TEMP_LOW;
                thermometer.Max = Constants.METER_TEMP_HIGH;
            }
            thermometer.Interval = interval;

            thermometer.ArrowColor = Color.Black;

            // MouseUp rather than Click, so the handler receives which button was pressed and
            // where.
            thermometer.MouseUp += new MouseEventHandler(this.thermometer_Click);

            if (units.Length == 2)
            {
                /*------humidityMeter------*/

                humidity = new Thermometer();
                humidity.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
                humidity.Interval = 10F;
                // Centred at three quarters of the pane width, mirroring the thermometer at one
                // quarter.
                humidity.Location = new System.Drawing.Point((panelWidth * 3 / 4) - (thSize / 2), (panelHeight / 2) - (thSize / 2));
                humidity.Min = Convert.ToSingle(alarmsLow[1]) - Convert.ToSingle(10);
                humidity.Max = Convert.ToSingle(alarmsHigh[1]) + Convert.ToSingle(10);
                humidity.Name = "thermHumidity";
                humidity.Size = new System.Drawing.Size(thSize, thSize);
                humidity.StoredMax = 0F;
                humidity.TabIndex = 2;
                humidity.TextDescription = "Humidity";
                humidity.TextUnit = "%RH";
                humidity.Value = 0F;
                // Same rule as the thermometer: a zero-width range falls back to a tenth of the
                // default humidity meter range.
                interval = (humidity.Max - humidity.Min) / 10f;
                interval = interval == 0 ? (Constants.METER_RH_HIGH - Constants.METER_RH_LOW) / 10f : interval;
                // When the alarms give an empty range, the default meter limits are used
                // instead, as for the thermometer.
                if (humidity.Min == humidity.Max)
                {
                    humidity.Min = Constants.METER_RH_LOW;
                    humidity.Max = Constants.METER_RH_HIGH;
                }
                humidity.Interval = interval;
                humidity.ArrowColor = Color.Black;

                splitContainer.Panel2.Controls.Add(humidity);
                humidity.MouseUp += new MouseEventHandler(this.humidity_Click);
            }
            /*
             * ProgressBar used as Battery indicator
             * */
            batteryLevelProgressBar.Name = "batteryLevelProgBar";
            // The bar is always 300 pixels wide and only its height scales; it sits centred, 130
            // pixels above the pane bottom.
            batteryLevelProgressBar.Size = new System.Drawing.Size(300, (panelWidth*30/950));
            batteryLevelProgressBar.Location = new System.Drawing.Point((panelWidth / 2) - (batteryLevelProgressBar.Width / 2), panelHeight - 130);
            batteryLevelProgressBar.TabIndex = 3;
            batteryLevelProgressBar.Minimum = 0;
            batteryLevelProgressBar.Maximum = 100;
            batteryLevelProgressBar.Value = 0;
            batteryLevelProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Blocks;

            //            
            // batteryLevelProgressBar Text
            // 
            batteryValueLabel.AutoSize = true;
            // Placed 10 pixels right of the bar's right edge, on the same row.
            batteryValueLabel.Location = new System.Drawing.Point((panelWidth / 2) + (batteryLevelProgressBar.Width / 2) + 10, panelHeight - 130);
            batteryValueLabel.Name = "battery";
            batteryValueLabel.Size = new System.Drawing.Size(35, panelWidth*30/950);
            batteryValueLabel.TabIndex = 4;
            batteryValueLabel.Font = tickFont;

            // Fills dataIndexes; setCurrentValues indexes through it, so this call must happen
            // before the first reading arrives.
            setUnit();
            // In this mode the time and battery controls stay hidden, and only the dials are
            // shown.
            if (Constants.LMDISPO)
            {
                timeTitleLabel.Visible = false;
                timeLabel.Visible = false;
                batteryLevelProgressBar.Visible = false;
                batteryValueLabel.Visible = false;
            }
            return splitContainer;

        }

        //Have to call this function after updating unit in BatchConfig
        public void setUnit()
        {
            // dataIndexes is chosen from the device's temperature support and the configured unit.
            // A unit other than 'C' or 'F' leaves dataIndexes unchanged.
            if (!littleMasterDevice.SupportsTemperature())
            {
                dataIndexes = ONLY_HUMIDITY;
                Console.Write("Only Humidity");
            }
            else
            {
                switch (config.getUnit())
                {
                    case 'C':
                        // A single channel selects the one-entry temperature table; any other
                        // count selects the two-entry table that also reads humidity from slot 1.
                        dataIndexes = littleMasterDevice.getNumberOfChannels() == 1 ? ONLY_TEMP_WITH_CENT : BOTH_WITH_CENT;
                        Logger.Log("Centigrade " + littleMasterDevice.getNumberOfChannels().ToString());
                        break;
                    case 'F':
                        dataIndexes = littleMasterDevice.getNumberOfChannels() == 1 ? ONLY_TEMP_WITH_FARH : BOTH_WITH_FARH;
                        Logger.Log("Humidity " + littleMasterDevice.getNumberOfChannels().ToString());
                        break;
                }
            }
        }

        //Set data values fetched from device to components
        public void setCurrentValues(double[] currentData)
        {
            // csvInput stays empty when the battery voltage is not positive, so the row then
            // starts with a comma.
            string csvInput = "";
            double percentage = 0;
            try
            {
                this.currentData = currentData;
                currentBatteryVoltage = littleMasterDevice.getCurrentBatteryVoltage();
                // Linear position between the device's minimum and maximum voltage. For example,
                // min 3.0, max 4.2 and current 3.6 give (0.6*100)/1.2 = 50.
                percentage = ((currentBatteryVoltage-littleMasterDevice.getMinBatteryVoltage()) * 100) / (littleMasterDevice.getMaxBatteryVoltage() - littleMasterDevice.getMinBatteryVoltage());
                // A result at or below zero is shown as 10, and anything above 100 is capped,
                // keeping the value inside the bar's 0–100 range.
                if (percentage <= 0)
                    percentage = 10;
                if (percentage > 100)
                    percentage = 100;
            }
            catch(Exception)
            {
                throw;
            }
            
           
            // A non-positive voltage hides the bar and its label. Nothing in this class sets them
            // visible again, so they stay hidden for later readings.
            if(currentBatteryVoltage <= 0)
                {
                    batteryLevelProgressBarVisible(false);
                    batteryValueLabelVisible(false);
                }
            
            if (currentBatteryVoltage > 0)
            {
                try
                {
                    // The setters below marshal onto the control's UI thread when needed, so this
                    // method can run on a reader thread. Failures in these two calls are logged
                    // rather than thrown.
                    batteryLevelProgressBarSetValue((int)percentage);
                    batteryValueLabelSetText("Battery");
                }
                catch (Exception giveup)
                {
                    Logger.Log(giveup.Message);
                }
                // The device reading time is used as DateTime ticks. The same formatted timestamp
                // becomes the first CSV field.
                timeLabelSetText(new DateTime(littleMasterDevice.getLastReadingTime()).ToString("dd-MMM-yyyy HH:mm:ss"));
                csvInput = (new DateTime(littleMasterDevice.getLastReadingTime()).ToString("dd-MMM-yyyy HH:mm:ss")).ToString();

                // Colour bands: at or below minimum is red, above minimum up to the mid voltage is
                // yellow, and above mid is green.
                if (currentBatteryVoltage <= littleMasterDevice.getMinBatteryVoltage())
                {
                    batteryLevelProgressBarForeColor(Color.Red);
                }
                if (currentBatteryVoltage > littleMasterDevice.getMinBatteryVoltage() && currentBatteryVoltage <= littleMasterDevice.getMidBatteryVoltage())
                {
                    batteryLevelProgressBarForeColor(Color.Yellow);
                }
                if (currentBatteryVoltage > littleMasterDevice.getMidBatteryVoltage())
                {
                    batteryLevelProgressBarForeColor(Color.Green);
                }
             }

            // Iterates over the channel count, not over dataIndexes. Position 0 drives the
            // thermometer and position 1 the humidity dial, which exists only on two-channel
            // devices.
            for (int x = 0; x < units.Length; x++)
            {
                if (x == 0)
                {
                    thermometer.Value = (float)currentData[dataIndexes[x]];
                    // The dial caption is replaced by the numeric reading, overwriting the
                    // "Temperature" text set at layout time.
                    thermometer.TextDescription = currentData[dataIndexes[x]].ToString();
                    csvInput += ("," + currentData[dataIndexes[x]].ToString());
                }
                if (x == 1)
                {
                    humidity.Value = (float)currentData[dataIndexes[x]];
                    humidity.TextDescription = currentData[dataIndexes[x]].ToString();
                    csvInput += ("," + currentData[dataIndexes[x]].ToString());
                }
            }
            // One row per call: timestamp, then ",value" per channel. For example, "05-Mar-2021
            // 10:15:00,23.5,61". CSVFile must have been set before setSave is turned on.
            if (bSaveData)
            {
                csvSW.Write(csvInput);
                csvSW.Write(csvSW.NewLine);
            }
        }
        /// <summary>
        /// Delegate shapes used by the setters below to re-invoke themselves on the UI thread.
        /// </summary>
        delegate void SetTextCallback(string text);
        delegate void SetIntCallback(int value);
        delegate void SetColorCallback(Color color);
        delegate void SetVisibleCallback(bool bVisible);
        /// <summary>
        /// Each setter follows the same pattern: off the UI thread it calls itself again through
        /// Control.Invoke, which blocks until the UI thread runs it. On the UI thread it assigns
        /// the property directly.
        /// </summary>
        private void batteryValueLabelSetText(string text)
        {
            if (this.batteryValueLabel.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(batteryValueLabelSetText);
                this.batteryValueLabel.Invoke(d, new object[] { text });
            }
            else
            {
                this.batteryValueLabel.Text = text;
            }
        }
        private void batteryLevelProgressBarSetValue(int value)
        {
            if (this.batteryLevelProgressBar.InvokeRequired)
            {
                SetIntCallback d = new SetIntCallback(batteryLevelProgressBarSetValue);
                this.batteryLevelProgressBar.Invoke(d, new object[] { value });
            }
            else
            {
                this.batteryLevelProgressBar.Value = value;
            }
        }
        private void timeLabelSetText(string text)
        {
            if (this.timeLabel.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(timeLabelSetText);
                this.timeLabel.Invoke(d, new object[] { text });
            }
            else
            {
                // The "Device Time : " prefix is added here, so callers pass only the formatted
                // timestamp.
                this.timeLabel.Text = "Device Time : " + text;
            }
        }
        private void batteryLevelProgressBarForeColor(Color color)
        {
            if (this.batteryLevelProgressBar.InvokeRequired)
            {
                SetColorCallback d = new SetColorCallback(batteryLevelProgressBarForeColor);
                this.batteryLevelProgressBar.Invoke(d, new object[] { color });
            }
            else
            {
                this.batteryLevelProgressBar.ForeColor = color;
            }
        }
        private void batteryLevelProgressBarVisible(bool bVisible)
        {
            if (this.batteryLevelProgressBar.InvokeRequired)
            {
                SetVisibleCallback d = new SetVisibleCallback(batteryLevelProgressBarVisible);
                this.batteryLevelProgressBar.Invoke(d, new object[] { bVisible });
            }
            else
            {
                this.batteryLevelProgressBar.Visible = bVisible;
            }
        }
        private void batteryValueLabelVisible(bool bVisible)
        {
            if (this.batteryValueLabel.InvokeRequired)
            {
                SetVisibleCallback d = new SetVisibleCallback(batteryValueLabelVisible);
                this.batteryValueLabel.Invoke(d, new object[] { bVisible });
            }
            else
            {
                this.batteryValueLabel.Visible = bVisible;
            }
        }

        private void thermometer_ControlRemoved(object sender, ControlEventArgs e)
        {
            MessageBox.Show("control remove");
        }      

        /// <summary>
        /// Only the right button opens the menu. id = 0 tells the OK handler to apply the limits to
        /// the thermometer.
        /// </summary>
        public void thermometer_Click(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                id = 0;
                // The menu is rebuilt first so that the header text and text boxes set next belong
                // to the instance being shown.
                showMinMaxContextMenu();
                thermometerToolStripMenuItem.Text = "Temperature";
                toolStripTextBoxMini.Text = thermometer.Min.ToString();
                toolStripTextBoxMaxi.Text = thermometer.Max.ToString();
                // The menu opens at the click point relative to the dial that raised the event.
                contextMenuMinMaxMeter.Show((Control)sender, e.X, e.Y);
                
            }
        }
        public void humidity_Click(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // id = 1 routes the OK handler to the humidity dial.
                id = 1;
                showMinMaxContextMenu();
                thermometerToolStripMenuItem.Text = "Humidity";
                toolStripTextBoxMini.Text = humidity.Min.ToString();
                toolStripTextBoxMaxi.Text = humidity.Max.ToString();
                contextMenuMinMaxMeter.Show((Control)sender, e.X, e.Y);
            }
        }
        


        #region ===========showMinMaxContextMenu=========================
        /// <summary>
        /// Menu controls are recreated on every right-click by showMinMaxContextMenu. These fields
        /// always point at the latest instance, which the click and OK handlers read.
        /// </summary>
        ContextMenuStrip contextMenuMinMaxMeter;
        ToolStripMenuItem minimumToolStripMenuItem;
        ToolStripMenuItem maximumToolStripMenuItem;
        ToolStripTextBox toolStripTextBoxMini;
        ToolStripMenuItem oKToolStripMenuItem;
        ToolStripTextBox toolStripTextBoxMaxi;
        ToolStripMenuItem thermometerToolStripMenuItem;
        ToolStripSeparator toolStripSeparator1;
        ToolStripSeparator toolStripMenuItem1;
        /// <summary>
        /// Dial selector shared between the click handlers and the OK handler: 0 for the
        /// thermometer, 1 for humidity.
        /// </summary>
        int id = 0;
        /// <summary>
        /// Builds a fresh context menu each time it is called. The menu has a header, a separator,
        /// Minimum and Maximum each with a text-box submenu, a separator, and OK.
        /// </summary>
        private void showMinMaxContextMenu()
        {
            this.contextMenuMinMaxMeter = new ContextMenuStrip();
            this.minimumToolStripMenuItem = new ToolStripMenuItem();
            this.maximumToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripTextBoxMini = new ToolStripTextBox();
            this.oKToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripTextBoxMaxi = new ToolStripTextBox();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.thermometerToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.contextMenuMinMaxMeter.SuspendLayout();
            // 
            // contextMenuMinMaxMeter
            // 
            this.contextMenuMinMaxMeter.Font =
                 new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                 System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            
            this.contextMenuMinMaxMeter.Items.AddRange(new ToolStripItem[] { this.thermometerToolStripMenuItem, this.toolStripSeparator1, this.minimumToolStripMenuItem, this.maximumToolStripMenuItem, this.toolStripMenuItem1, this.oKToolStripMenuItem });
            this.contextMenuMinMaxMeter.LayoutStyle = ToolStripLayoutStyle.Table;
            this.contextMenuMinMaxMeter.Name = "contextMenuMinMaxMeter";
            this.contextMenuMinMaxMeter.ShowImageMargin = false;
            this.contextMenuMinMaxMeter.Size = new System.Drawing.Size(149, 126);
            this.contextMenuMinMaxMeter.Text = "MinMaxMeter";
            // 
            // minimumToolStripMenuItem
            // 
            this.minimumToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.minimumToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.toolStripTextBoxMini });
            this.minimumToolStripMenuItem.Name = "minimumToolStripMenuItem";
            this.minimumToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.minimumToolStripMenuItem.Text = "Minimum";
            // 
            // maximumToolStripMenuItem
            // 
            this.maximumToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.toolStripTextBoxMaxi });
            this.maximumToolStripMenuItem.Name = "maximumToolStripMenuItem";
            this.maximumToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.maximumToolStripMenuItem.Text = "Maximum";
            // 
            // toolStripTextBoxMini
            // 
            this.toolStripTextBoxMini.BorderStyle = BorderStyle.FixedSingle;
            this.toolStripTextBoxMini.Font =
                 new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                 System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripTextBoxMini.Name = "toolStripTextBoxMini";
            this.toolStripTextBoxMini.Size = new System.Drawing.Size(100, 21);
            // 
            // oKToolStripMenuItem
            // 
            this.oKToolStripMenuItem.Font =
                 new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold,
                 System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.oKToolStripMenuItem.Name = "oKToolStripMenuItem";
            this.oKToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.oKToolStripMenuItem.Text = "OK";
            // Wired on each rebuild, so only the newest menu's OK item reaches the handler.
            this.oKToolStripMenuItem.Click += new System.EventHandler(this.oKToolStripMenuItem_Click);
            // 
            // toolStripTextBoxMaxi
            // 
            this.toolStripTextBoxMaxi.BorderStyle = BorderStyle.FixedSingle;
            this.toolStripTextBoxMaxi.Font =
                 new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                 System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripTextBoxMaxi.Name = "toolStripTextBoxMaxi";
            this.toolStripTextBoxMaxi.Size = new System.Drawing.Size(100, 21);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(170, 6);
            // 
            // thermometerToolStripMenuItem
            // 
            this.thermometerToolStripMenuItem.Font =
                 new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold,
                 System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.thermometerToolStripMenuItem.Name = "thermometerToolStripMenuItem";
            this.thermometerToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.thermometerToolStripMenuItem.BackColor = Color.SkyBlue;
            this.thermometerToolStripMenuItem.Text = "Thermometer";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(145, 6);

            this.contextMenuMinMaxMeter.ResumeLayout(false);
        }
        /// <summary>
        /// Applies the typed limits to the dial chosen by id. Either field failing to parse shows a
        /// message and returns without changing anything.
        /// </summary>
        private void oKToolStripMenuItem_Click(object sender, EventArgs e)
        {
            float mi = 0;
            float ma = 0;
            try
            {
                mi  = float.Parse(this.toolStripTextBoxMini.Text);
            }
            catch
            {
                MyMessageBox.ShowBox("Please give valid numeric value.", "Information", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                return;
            }
            try
            {
            ma = float.Parse(this.toolStripTextBoxMaxi.Text);
            }
            catch
            {
                MyMessageBox.ShowBox("Please give valid numeric value.", "Information", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                return;
            }
            // Equal or inverted limits are rejected, which keeps the tick step below positive.
            if (mi >= ma)
            {
                MyMessageBox.ShowBox("Minimum value can not be grater than or equal \nto Maximum value.", "Information", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
            }
            else
            {
                if (id == 0)
                {
                    thermometer.Min = mi;
                    thermometer.Max = ma;
                    thermometer.Max = ma;
                    // Ten ticks across the range. For example, 0 and 50 give an interval of 5.
                    thermometer.Interval = (ma - mi) / 10;
                }
                if (id == 1)
                {
                    humidity.Min = mi;
                    humidity.Max = ma;
                    humidity.Max = ma;
                    humidity.Interval = (ma - mi) / 10;
                }
            }
        }
        #endregion
        /// <summary>
        /// When true, setCurrentValues writes each reading to csvSW.
        /// </summary>
        private bool bSaveData = false;
        /// <summary>
        /// Write-only switch for CSV logging; it takes effect from the next setCurrentValues call.
        /// </summary>
        public bool setSave
        {
            set
            {
                this.bSaveData = value;
            }
        }

        /// <summary>
        /// Write-only slot for the CSV destination; it must be assigned before saving is switched
        /// on.
        /// </summary>
        public StreamWriter CSVFile
        {
            set
            {
                this.csvSW = value;
            }
        }

    }//end of class
}//end of namespace
