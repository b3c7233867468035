/*
 * Runs the main window of a data-logger viewer: it connects to a logger through LittleMasterMain,
 * shows live readings, opens downloaded .lm batch files and starts the reports, edits and tests
 * from its menus. A file is opened in one fixed order. openDownloadedBatch reads the file, puts
 * its device tree on the left and the grids on the right, then calls initDataTables,
 * loadDataTables and showBatchData in turn, because each step needs the tables the one before it
 * made. The file data, the six data tables and the display table lmDataTable are held in fields,
 * and the report, export, graph and analysis handlers read them afterwards. LittleMasterMain gets
 * this window and calls back into its public members to switch between online and offline, show
 * messages and open downloaded files.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LMView.UI;

namespace LMView
{
    /// <summary>
    /// The main window. It starts the device link through refObject.LittleMasterMain, hosts the
    /// panels LittleMasterMain makes in one SplitContainer (current data or the device tree of an
    /// opened file on the left, gauges or the data grids on the right) and opens every job of the
    /// program from its menu and toolbar.
    /// </summary>
    public partial class LMView : Form
    {
        /// <summary>
        /// Assigned in LMView_Shown and null before that, so every handler that dereferences it
        /// relies on the window having been shown first.
        /// </summary>
        public LittleMasterMain littleMasterMain;

        /// <summary>
        /// The file that is open now. It stays null until a file is opened, and showOfflineView
        /// uses that to choose between the file's device tree and the device panel.
        /// </summary>
        private LittleMasterFileData littleMasterFileData;
        /// <summary>
        /// A non-null value here is the sign that a file is open: setFileItems enables the data
        /// jobs from it, and showBatchData and updateCaptionOfDataTables return early while it is
        /// null.
        /// </summary>
        private LittleMasterDataTable littleMasterDataTable;
        /// <summary>
        /// These five tables are rebuilt by initDataTables for each opened file and filled by
        /// loadDataTables, and the grids bind to them directly.
        /// </summary>
        private TagDataTable tagDataTable;
        private MinMaxDataTable minMaxDataTable;
        private MKTDataTable mktDataTable;
        private AlarmDataTable alarmDataTable;
        private ChannelDataTable channelDataTable;

        /// <summary>
        /// The table of the data grid: "Sr.No", then the data table's columns, with the tag rows.
        /// The reports and the CSV export print this one.
        /// </summary>
        private DataTable lmDataTable;

        /// <summary>
        /// Activation energy in kJ/mol for the MKT row of the summary table (83.144 kJ/mol, the
        /// usual value for mean kinetic temperature).
        /// </summary>
        private double activationEnergy = 83.144;

        /// <summary>
        /// The stored file times are milliseconds; times 10000 gives ticks, shifted by this offset,
        /// as in UpdateLMData and JobcardRampTest.
        /// </summary>
        private const long FILE_TIME_OFFSET = 621356166000000000L;

        public LMView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives the six DataGridView grids the shared settings and hooks the binding handler, so
        /// that headers are set again each time a grid is bound.
        /// </summary>
        private void LMView_Load(object sender, EventArgs e)
        {
            foreach (DataGridView dataGridView in new DataGridView[] { dataGridViewBatch, dataGridViewMinMax, dataGridViewAlarm, dataGridViewChannel, dataGridViewMKT, dataGridViewTag })
            {
                setDataGridViewControl(dataGridView);
                dataGridView.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(dataGridView_DataBindingComplete);
            }
            // The min/max grid gets its row headers back after the shared setup turned them off,
            // because dataGridView_DataBindingComplete writes a name into each row header; 90
            // pixels leaves room for those names.
            dataGridViewMinMax.RowHeadersVisible = true;
            dataGridViewMinMax.RowHeadersWidth = 90;
        }

        /// <summary>
        /// Tries the logger once the window is on screen, so the device's messages show over it.
        /// With none answering LittleMasterMain leaves Constants.OFFLINE set and the window stays
        /// offline and says so in the message line.
        /// </summary>
        private void LMView_Shown(object sender, EventArgs e)
        {
            // LittleMasterMain is created with this window, so it can reach the public members in
            // the region below.
            littleMasterMain = refObject.LittleMasterMain(this);
            littleMasterMain.setOffline(Constants.OFFLINE);
            if (Constants.OFFLINE)
            {
                setMessageLabel("No device connected. Working offline.", Color.Black, messageLabel.Font);
            }
            else if (!Constants.LMDISPO)
            {
                showCurrentData();
            }
        }

        #region Members used by the other classes

        public LittleMasterFileData getLittleMasterFileData()
        {
            return littleMasterFileData;
        }

        public LittleMasterDataTable getLittleMasterTableModel()
        {
            return littleMasterDataTable;
        }

        /// <summary>
        /// Device jobs are enabled only online, Connect only offline; on going offline the
        /// gauges give way to the data grids.
        /// </summary>
        public void setVisibleProperty(bool offline)
        {
            // Each chained assignment gives a menu item and its toolbar button the same state.
            connectMenuItem.Enabled = connectButton.Enabled = offline;
            offlineMenuItem.Enabled = offlineButton.Enabled = !offline;
            currentDataMenuItem.Enabled = currentDataButton.Enabled = !offline;
            saveLiveDataMenuItem.Enabled = !offline;
            setUpBatchMenuItem.Enabled = setUpBatchButton.Enabled = !offline;
            stopBatchMenuItem.Enabled = stopBatchButton.Enabled = !offline;
            downloadBatchMenuItem.Enabled = downloadButton.Enabled = !offline;
            // The file items depend only on whether a file is open, not on whether the device is,
            // so they are refreshed on every switch.
            setFileItems();
            // Going online changes no panels here; ConnectDevice calls showCurrentData itself.
            if (offline)
            {
                showOfflineView();
                setMessageLabel("Offline", Color.Black, messageLabel.Font);
            }
        }

        /// <summary>
        /// A disposable logger is only read out: its batch is neither set up nor stopped from here.
        /// </summary>
        public void setLMDispoVisibleProperty()
        {
            setUpBatchMenuItem.Enabled = setUpBatchButton.Enabled = false;
            stopBatchMenuItem.Enabled = stopBatchButton.Enabled = false;
        }

        /// <summary>
        /// Shows the device panel and the gauges and starts the thread that reads them. A thread
        /// already running is kept: it takes the new panel from littleMasterMain on its next pass.
        /// </summary>
        public void showCurrentData()
        {
            // With no device object nothing on screen changes and no thread is started.
            if (littleMasterMain.littleMasterDevice == null)
                return;

            // Panel2 is emptied too, which removes tabData with the grids; showDataGrids puts it
            // back when the window returns to offline or file view.
            splitContainer.Panel1.Controls.Clear();
            splitContainer.Panel2.Controls.Clear();
            splitContainer.Panel1.Controls.Add(littleMasterMain.getMEIPanel(splitContainer));
            littleMasterMain.getCurrentDataPanel(splitContainer);

            // A new thread is made only when none exists or the last one has ended. As a
            // background thread it does not keep the process running after the window closes.
            if (littleMasterMain.currentDataThread == null || !littleMasterMain.currentDataThread.IsAlive)
            {
                littleMasterMain.currentDataThread = new Thread(littleMasterMain.runCurrentDataThread);
                littleMasterMain.currentDataThread.IsBackground = true;
                littleMasterMain.currentDataThread.Start();
            }
            setMessageLabel("LM Sr. No. : " + littleMasterMain.littleMasterDevice.getSerialNumber(), Color.Black, messageLabel.Font);
        }

        public void goOffline()
        {
            // The global flag and LittleMasterMain's own state are both set before the port is
            // closed. The download handler also comes here when a transfer fails.
            Constants.OFFLINE = true;
            littleMasterMain.setOffline(true);
            littleMasterMain.closeCommPort();
        }

        /// <summary>
        /// setOffline(true) drops the device object, so a new one is made and handed back to
        /// LittleMasterMain before it goes online.
        /// </summary>
        public void ConnectDevice()
        {
            try
            {
                // The device is made inside try because this call throws when no logger answers;
                // in that case the window stays offline and the error goes to the log.
                littleMasterMain.littleMasterDevice = refObject.LittleMasterDevice();
            }
            catch (Exception e)
            {
                Logger.Log("Error on Connect : " + e.Message);
                littleMasterMain.setOffline(true);
                setMessageLabel("No device connected. Working offline.", Color.Black, messageLabel.Font);
                return;
            }
            // Reached only when the device object was made, so the global flag and
            // LittleMasterMain go online together.
            Constants.OFFLINE = false;
            littleMasterMain.setOffline(false);
            // deviceOffline is read after setOffline(false) because going online may still leave
            // LittleMasterMain marking the device offline; the gauges are shown only when it does
            // not.
            if (!Constants.LMDISPO && !littleMasterMain.deviceOffline)
                showCurrentData();
        }

        /// <summary>
        /// Called after a disposable logger has been read out: shows the file just written.
        /// </summary>
        public void downloadedBatches()
        {
            // FILE_NAME is the path that downloadStoredBatchFromLM or openDownloadedBatch last
            // set. When it is null or no file exists there, nothing is opened.
            if (littleMasterMain.FILE_NAME != null && File.Exists(littleMasterMain.FILE_NAME))
                openDownloadedBatch(littleMasterMain.FILE_NAME);
        }

        /// <summary>
        /// Called from the low-battery flasher thread, so the label is set on the window's thread.
        /// </summary>
        public void setMessageLabel(string text, Color color, Font font)
        {
            // Invoke runs this same method again on the window's thread and blocks the caller
            // until it has finished, so the three properties below are set only on that thread.
            if (statusStripLMView.InvokeRequired)
            {
                statusStripLMView.Invoke(new Action<string, Color, Font>(setMessageLabel), text, color, font);
                return;
            }
            messageLabel.Text = text;
            messageLabel.ForeColor = color;
            messageLabel.Font = font;
        }

        /// <summary>
        /// Shows the ID name set in the device tree with each device's columns.
        /// </summary>
        public void updateCaptionOfDataTables()
        {
            // Before a file is opened there are no captions to refresh.
            if (littleMasterDataTable == null)
                return;

            // setCaptions rewrites the captions in all six tables, and the grids then copy them
            // into their headers.
            setCaptions();
            // The DataGrid takes its headers from the table style that showBatchData built, not
            // from the DataTable, so they are copied over by hand. "Sr.No" is not a data-table
            // column, so Contains skips it. Newlines become spaces so each header fits on one
            // line.
            foreach (DataGridColumnStyle gridColumn in dataGridLM.TableStyles[0].GridColumnStyles)
            {
                if (littleMasterDataTable.Columns.Contains(gridColumn.MappingName))
                    gridColumn.HeaderText = littleMasterDataTable.Columns[gridColumn.MappingName].Caption.Replace("\n", " ");
            }
            dataGridLM.Invalidate();
            // The batch grid is left out because its table comes from BatchConfigurationDataTable
            // and has no device columns.
            foreach (DataGridView dataGridView in new DataGridView[] { dataGridViewMinMax, dataGridViewAlarm, dataGridViewChannel, dataGridViewMKT, dataGridViewTag })
                setHeaderText(dataGridView);
        }

        /// <summary>
        /// Builds the tables of the file with one set of columns per enabled device, named
        /// "serial\nfield" as the tables' loadDataTable expects.
        /// </summary>
        public void initDataTables(LittleMasterFileData fileData)
        {
            littleMasterFileData = fileData;
            List<LMDevice> devices = fileData.getEnableLMDevices();
            // Start and stop times come in milliseconds: times 10000 gives ticks, and the offset
            // is added. A start time of 1000 ms gives 10,000,000 ticks, which is one second after
            // the offset. Every table is then filtered to the whole batch.
            DateTime minDateTime = new DateTime(fileData.getStartTime() * 10000L + FILE_TIME_OFFSET);
            DateTime maxDateTime = new DateTime(fileData.getStopTime() * 10000L + FILE_TIME_OFFSET);

            littleMasterDataTable = newLittleMasterDataTable(fileData);
            // The data table's field list is used again for the min/max, limit, channel and MKT
            // tables. Its entry 0 is the date, so GetRange(1, Count - 1) keeps only the value
            // fields. For example [0, 1, 2] becomes [1, 2], and with two devices that gives four
            // columns, device by device.
            List<int> fields = littleMasterDataTable.getColmunList();

            tagDataTable = new TagDataTable(fileData);
            tagDataTable.filterMinDateTime = minDateTime;
            tagDataTable.filterMaxDateTime = maxDateTime;
            tagDataTable.initColumnList();
            tagDataTable.setColumnList(0);
            tagDataTable.setColumnList(1);
            // The tag table numbers its fields differently: 2 is C, 3 is %RH, 4 is F.
            if (fileData.getUnit() == 'C')
                tagDataTable.setColumnList(2);
            if (fileData.getUnit() == 'F')
                tagDataTable.setColumnList(4);
            if (fileData.getSupportedSensors() == 'B')
                tagDataTable.setColumnList(3);
            // Tag fields 0 and 1 become plain columns, and only the entries from index 2 on become
            // per-device columns.
            tagDataTable.Columns.Add(tagDataTable.getColumnName(0), typeof(string));
            tagDataTable.Columns.Add(tagDataTable.getColumnName(1), typeof(string));
            // GetTagData matches tag columns to data columns by name. So a tag value shows in the
            // data grid only where this table's getColumnName gives the same field text as the
            // data table's getColumnName does for that field.
            addDeviceColumns(tagDataTable, devices, tagDataTable.getColmunList().GetRange(2, tagDataTable.getColmunList().Count - 2), tagDataTable.getColumnName, typeof(string));
            // Remarks is the last column and holds no device serial, so setCaptions leaves it
            // alone.
            tagDataTable.Columns.Add("Remarks", typeof(string));

            // The min/max table also gets the data table, and it gets the activation energy before
            // it is loaded, for its MKT row.
            minMaxDataTable = new MinMaxDataTable(fileData, littleMasterDataTable);
            minMaxDataTable.filterMinDateTime = minDateTime;
            minMaxDataTable.filterMaxDateTime = maxDateTime;
            minMaxDataTable.setActivationEnergy(activationEnergy);
            minMaxDataTable.initColumnList();
            // Every field goes into its list, the date included, but only field 0 becomes a plain
            // column. The rest become per-device columns.
            foreach (int field in fields)
                minMaxDataTable.setColumnList(field);
            minMaxDataTable.Columns.Add(minMaxDataTable.getColumnName(0), typeof(string));
            addDeviceColumns(minMaxDataTable, devices, fields.GetRange(1, fields.Count - 1), minMaxDataTable.getColumnName, typeof(string));

            mktDataTable = new MKTDataTable(fileData);
            mktDataTable.filterMinDateTime = minDateTime;
            mktDataTable.filterMaxDateTime = maxDateTime;
            // The MKT table has one double column per device, made for field number 1 of its own
            // numbering whatever the file's unit, and no date column.
            addDeviceColumns(mktDataTable, devices, new List<int> { 1 }, mktDataTable.getColumnName, typeof(double));

            // The limit and channel tables have no date column.
            alarmDataTable = new AlarmDataTable(fileData);
            alarmDataTable.initColumnList();
            channelDataTable = new ChannelDataTable(fileData);
            channelDataTable.initColumnList();
            // Both lists start at field 1, since these tables have no date.
            foreach (int field in fields.GetRange(1, fields.Count - 1))
            {
                alarmDataTable.setColumnList(field);
                channelDataTable.setColumnList(field);
            }
            addDeviceColumns(alarmDataTable, devices, fields.GetRange(1, fields.Count - 1), alarmDataTable.getColumnName, typeof(double));
            addDeviceColumns(channelDataTable, devices, fields.GetRange(1, fields.Count - 1), channelDataTable.getColumnName, typeof(string));

            // Captions are set last because setCaptions goes through all six tables and needs each
            // of them to exist.
            setCaptions();
        }

        /// <summary>
        /// Must follow initDataTables. Each table fills the columns it was given, inside the
        /// batch's date range set there.
        /// </summary>
        public void loadDataTables()
        {
            littleMasterDataTable.loadDataTable();
            tagDataTable.loadDataTable();
            minMaxDataTable.loadDataTable();
            mktDataTable.loadDataTable();
            alarmDataTable.loadDataTable();
            channelDataTable.loadDataTable();
        }

        /// <summary>
        /// Fills the grids. The data grid numbers the readings and puts the tagged readings that
        /// fall between two readings right after the first, marked "TAG" and highlighted.
        /// </summary>
        public void showBatchData(bool show)
        {
            // Passing false only hides the grids' tab and leaves the tables as they are.
            tabData.Visible = show;
            if (!show || littleMasterDataTable == null)
                return;

            // The display table is a separate copy. Its columns are added without a type and so
            // hold strings, which lets "TAG" sit in Sr.No and "-" in a value cell.
            DataTable table = new DataTable("LM_DATA");
            table.Columns.Add("Sr.No");
            for (int i = 0; i < littleMasterDataTable.Columns.Count; i++)
            {
                table.Columns.Add(littleMasterDataTable.Columns[i].ColumnName);
                // Captions are copied so that the headers show the ID names set by setCaptions.
                table.Columns[table.Columns.Count - 1].Caption = littleMasterDataTable.Columns[i].Caption;
            }

            // Only readings are counted. Readings at 10:00 and 10:05 with a tag at 10:02 give rows
            // 1, TAG, 2.
            long nRowCounter = 0;
            for (int i = 0; i < littleMasterDataTable.Rows.Count; i++)
            {
                DataRow dr = table.NewRow();
                dr["Sr.No"] = ++nRowCounter;
                DateTime rowDateTime = Convert.ToDateTime(littleMasterDataTable.Rows[i][0]);
                // The copied column 0 is addressed by the name "Date And Time", so the data
                // table's date column must carry exactly that name.
                dr["Date And Time"] = rowDateTime.ToString(Constants.DATE_AND_TIME_FORMAT);
                // Data column j is column j + 1 here because Sr.No comes first.
                for (int j = 1; j < littleMasterDataTable.Columns.Count; j++)
                    dr[j + 1] = Constants.GetFormatedValue(littleMasterDataTable.Rows[i][j].ToString());
                table.Rows.Add(dr);

                // Tags are looked up only between two readings, so no tag row is ever placed after
                // the last reading.
                if (i == littleMasterDataTable.Rows.Count - 1)
                    continue;
                // The interval is half-open. A tag stamped exactly at the next reading's time
                // falls in the next interval and is listed after that reading instead.
                foreach (DataRow tagRow in GetTagData(rowDateTime, Convert.ToDateTime(littleMasterDataTable.Rows[i + 1][0])))
                {
                    dr = table.NewRow();
                    dr["Sr.No"] = "TAG";
                    dr["Date And Time"] = Convert.ToDateTime(tagRow[0]).ToString(Constants.DATE_AND_TIME_FORMAT);
                    for (int j = 1; j < littleMasterDataTable.Columns.Count; j++)
                        dr[j + 1] = tagRow[j].ToString() == "-" ? "-" : Constants.GetFormatedValue(tagRow[j].ToString());
                    table.Rows.Add(dr);
                }
            }

            DataGridTableStyle tableStyle = new DataGridTableStyle();
            // The style applies only because its MappingName equals the table's name, "LM_DATA".
            tableStyle.MappingName = table.TableName;
            setDataGridControl(dataGridLM, tableStyle);
            foreach (DataColumn column in table.Columns)
            {
                DataGridExtendedTextBoxColumn gridColumn = new DataGridExtendedTextBoxColumn(dataGridLM);
                gridColumn.MappingName = column.ColumnName;
                gridColumn.HeaderText = column.Caption.Replace("\n", " ");
                gridColumn.Alignment = HorizontalAlignment.Center;
                tableStyle.GridColumnStyles.Add(gridColumn);
            }
            // Old styles are cleared first, so TableStyles[0] is always this one when
            // updateCaptionOfDataTables reads it.
            dataGridLM.TableStyles.Clear();
            dataGridLM.TableStyles.Add(tableStyle);
            dataGridLM.DataSource = table;
            // Sr.No is at least 55 pixels wide and the other columns at least 125, or the header
            // text's width plus 10 when that is larger. A header 150 pixels wide gives a 160-pixel
            // column.
            foreach (DataGridColumnStyle gridColumn in tableStyle.GridColumnStyles)
                gridColumn.Width = Math.Max(gridColumn.MappingName == "Sr.No" ? 55 : 125, TextRenderer.MeasureText(gridColumn.HeaderText, tableStyle.HeaderFont).Width + 10);
            // Kept for the PDF and HTML reports and the CSV export, which print this table and not
            // the raw data table.
            lmDataTable = table;

            // The batch grid gets a configuration table freshly made from the file data each time.
            bindGrid(dataGridViewBatch, littleMasterFileData.BatchConfigurationDataTable(Constants.DATE_AND_TIME_FORMAT));
            bindGrid(dataGridViewMinMax, minMaxDataTable);
            bindGrid(dataGridViewAlarm, alarmDataTable);
            bindGrid(dataGridViewChannel, channelDataTable);
            bindGrid(dataGridViewMKT, mktDataTable);
            bindGrid(dataGridViewTag, tagDataTable);
            // littleMasterDataTable is set by now, so the data menu items and buttons become
            // enabled.
            setFileItems();
        }

        /// <summary>
        /// The tagged readings in [from, to), each as a row laid out like the data table: [0] the
        /// date and time, [j] the value for data column j, or "-" where the tag has none.
        /// </summary>
        public List<DataRow> GetTagData(DateTime from, DateTime to)
        {
            // Gives an empty list when no file has been opened.
            List<DataRow> rows = new List<DataRow>();
            if (tagDataTable == null)
                return rows;

            // The result table copies the data table's column names, so that row[j] lines up by
            // position with data column j.
            DataTable result = new DataTable();
            result.Columns.Add(littleMasterDataTable.Columns[0].ColumnName, typeof(DateTime));
            for (int j = 1; j < littleMasterDataTable.Columns.Count; j++)
                result.Columns.Add(littleMasterDataTable.Columns[j].ColumnName, typeof(object));

            foreach (DataRow tagRow in tagDataTable.Rows)
            {
                // Each tag's time is parsed back from its string with the tag table's format and
                // the current culture. A string in another format makes ParseExact throw
                // FormatException, which is not caught here.
                DateTime tagDateTime = DateTime.ParseExact(tagRow["Date And Time"].ToString(), tagDataTable.DateTimeFormat, CultureInfo.CurrentCulture);
                // Every tag row is scanned on every call, so showBatchData does work in proportion
                // to readings times tags.
                if (tagDateTime < from || tagDateTime >= to)
                    continue;

                DataRow row = result.NewRow();
                row[0] = tagDateTime;
                for (int j = 1; j < result.Columns.Count; j++)
                {
                    string columnName = result.Columns[j].ColumnName;
                    // A value is copied only when the tag table has a column of the same name and
                    // the cell is not null; otherwise the cell gets "-".
                    row[j] = tagDataTable.Columns.Contains(columnName) && !tagRow.IsNull(columnName) ? tagRow[columnName] : "-";
                }
                result.Rows.Add(row);
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>
        /// Shared set-up for the DataGridView grids: no blank new row, no row headers, one
        /// selection at a time, and header colours taken from the grid instead of the visual theme.
        /// </summary>
        public void setDataGridViewControl(DataGridView dataGridView)
        {
            dataGridView.AllowUserToAddRows = false;
            dataGridView.RowHeadersVisible = false;
            dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            dataGridView.MultiSelect = false;
            dataGridView.EnableHeadersVisualStyles = false;
        }

        /// <summary>
        /// Reads the batch configuration and downloads the batch into the given file. A failure is
        /// reported, leaves the window offline and is rethrown to the caller.
        /// </summary>
        public void downloadStoredBatchFromLM(string lmFilePath)
        {
            try
            {
                // The target path reaches LittleMasterMain through FILE_NAME, and it stays set
                // even when the download fails.
                littleMasterMain.FILE_NAME = lmFilePath;
                littleMasterMain.downloadBatchFromLM();
            }
            catch (Exception se)
            {
                Logger.Log("Error : Download Stored Batch From LM : " + se.Message);
                MyMessageBox.ShowBox("Error : C0005\nError Communicating With Device....\nSwitching To Offline Mode", "LittleMaster", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                Logger.Log("Error : C0005");
                // Rethrows with the original stack. This method does not switch to offline itself;
                // downloadBatchMenuItem_Click does that when it catches the exception.
                throw;
            }
        }

        /// <summary>
        /// The readings of a .lm file: column 0 the date and time, then one double column per
        /// enabled device and field.
        /// </summary>
        public DataTable GetLmData(string lmFilePath)
        {
            // The table is built the same way as the window's data table and loaded at once, but
            // it is returned without being kept in any field of this window.
            LittleMasterDataTable lmFileDataTable = newLittleMasterDataTable(new LittleMasterFileData(lmFilePath));
            lmFileDataTable.loadDataTable();
            return lmFileDataTable;
        }

        /// <summary>
        /// Opens a .lm file: the device tree on the left, its tables in the grids on the right.
        /// </summary>
        public void openDownloadedBatch(string lmFilePath)
        {
            LittleMasterFileData fileData = new LittleMasterFileData(lmFilePath);
            // A file with no devices is ignored without a message, and the window keeps whatever
            // it showed before.
            if (fileData.getLMDevices() == null || fileData.getLMDevices().Count == 0)
                return;

            littleMasterFileData = fileData;
            // The graph is titled with this name.
            littleMasterMain.FILE_NAME = lmFilePath;
            splitContainer.Panel1.Controls.Clear();
            // The device tree panel gets this window and the file data.
            splitContainer.Panel1.Controls.Add(littleMasterMain.getOfflinePanel(splitContainer, this, littleMasterFileData));
            // The grids go on the right first, then the tables are built, loaded and shown, in the
            // order each step needs.
            showDataGrids();
            initDataTables(littleMasterFileData);
            loadDataTables();
            showBatchData(true);
            this.Text = "LMView - " + Path.GetFileName(lmFilePath);
        }

        #endregion

        #region Menu and toolbar

        private void openMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Title = "Open LM-XS Pro E006 File";
            openFileDialog.Filter = "LM-XS Pro E006 File|*.lm";
            // Opens the file only when the dialog was confirmed with a name.
            if (openFileDialog.ShowDialog(this) == DialogResult.OK && openFileDialog.FileName != "")
                openDownloadedBatch(openFileDialog.FileName);
        }

        private void connectMenuItem_Click(object sender, EventArgs e)
        {
            ConnectDevice();
        }

        private void offlineMenuItem_Click(object sender, EventArgs e)
        {
            goOffline();
        }

        private void currentDataMenuItem_Click(object sender, EventArgs e)
        {
            showCurrentData();
        }

        /// <summary>
        /// Saving the live readings to a CSV file is switched on with a file and off again; the
        /// current-data panel writes one row for each reading.
        /// </summary>
        private void saveLiveDataMenuItem_Click(object sender, EventArgs e)
        {
            CurrentDataPanel panel = littleMasterMain.currentDataPanel;
            // An open writer means saving is on, so this click turns it off.
            if (liveDataFile != null)
            {
                // The writer is closed even when the panel no longer exists.
                if (panel != null)
                    panel.setSave = false;
                liveDataFile.Close();
                liveDataFile = null;
                saveLiveDataMenuItem.Checked = false;
                return;
            }
            // Saving cannot start without a current-data panel to write the rows.
            if (panel == null)
                return;
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "CSV files (*.csv)|*.csv";
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            // StreamWriter(path) overwrites an existing file. AutoFlush sends each row to the file
            // as it is written, so rows already written are not lost if the file is not closed.
            liveDataFile = new StreamWriter(dialog.FileName);
            liveDataFile.AutoFlush = true;
            // The panel gets the writer before setSave is turned on, so it has a file to write to
            // when it starts.
            panel.CSVFile = liveDataFile;
            panel.setSave = true;
            saveLiveDataMenuItem.Checked = true;
        }

        /// <summary>
        /// Non-null only while live readings are being saved; saveLiveDataMenuItem_Click uses it to
        /// decide which way to switch.
        /// </summary>
        private StreamWriter liveDataFile;

        /// <summary>
        /// The dialog edits the batch through clsSetUpBatchOnLM and writes it to the logger.
        /// </summary>
        private void setUpBatchMenuItem_Click(object sender, EventArgs e)
        {
            ConfigurationBatchOnLM cblm = new ConfigurationBatchOnLM(littleMasterMain, littleMasterMain.littleMasterDevice);
            cblm.StartPosition = FormStartPosition.CenterScreen;
            // The gauges are redrawn only after OK and only when the device is still online.
            if (cblm.ShowDialog(this) == DialogResult.OK && !littleMasterMain.deviceOffline)
                showCurrentData();
        }

        private void stopBatchMenuItem_Click(object sender, EventArgs e)
        {
            if (MyMessageBox.ShowBox("Stop the batch running on the logger?", "Stop Batch", MyMessageBox.MyMessageButtons.YesNo, MyMessageBox.MyMessageIcon.Question) != DialogResult.Yes)
                return;
            // The confirmation is shown only when stopBatch reports success.
            if (littleMasterMain.stopBatch())
                MyMessageBox.ShowBox("Batch Stopped.", "Stop Batch", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
        }

        private void downloadBatchMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.Title = "Save LM-XS Pro E006 File";
            saveFileDialog.FileName = "";
            saveFileDialog.Filter = "LM-XS Pro E006 File|*.lm";
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK || saveFileDialog.FileName == "")
                return;

            try
            {
                // On failure downloadStoredBatchFromLM has already logged the error and shown the
                // message, so the catch below only goes offline.
                downloadStoredBatchFromLM(saveFileDialog.FileName);
            }
            catch (Exception)
            {
                goOffline();
                return;
            }
            // A missing or empty file is not opened.
            if (File.Exists(saveFileDialog.FileName) && new FileInfo(saveFileDialog.FileName).Length > 0)
                openDownloadedBatch(saveFileDialog.FileName);
        }

        private void graphMenuItem_Click(object sender, EventArgs e)
        {
            // The graph needs an opened file; setFileItems keeps this item disabled until one is.
            LMGraph lmGraph = new LMGraph(littleMasterMain, littleMasterDataTable);
            lmGraph.ShowDialog(this);
        }

        private void pdfReportMenuItem_Click(object sender, EventArgs e)
        {
            // askReportFile returns null when the dialog was cancelled or no name was given.
            string fileName = askReportFile("PDF File|*.pdf");
            if (fileName == null)
                return;

            try
            {
                LittleMasterPDFReport report = new LittleMasterPDFReport(fileName, this);
                // The title and company name are read fresh from the configuration file, so
                // changes saved earlier in the session are used.
                report.setReportTitle(getAppSetting(Constants.REPORT_TITLE_KEY, "LMView Report"));
                report.setCompanyName(getAppSetting(Constants.COMPANY_NAME_KEY, ""));
                report.setSummary("");
                report.setImportGraph(true);
                report.setLittleMasterTable(lmDataTable);
                report.setMinMaxTable(minMaxDataTable);
                report.setActivationEnergy(activationEnergy);
                report.setMKT(true);
                report.setMkt(activationEnergy);
                report.print();
                // The success message appears only when print did not throw. Errors are logged and
                // shown to the user, not passed on.
                MyMessageBox.ShowBox(fileName + " \nPDF File Created.", "PDF Report", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
            }
            catch (Exception ex)
            {
                Logger.Log(ex.Message);
                MyMessageBox.ShowBox("PDF report is not generated due to Error.", "Error", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Error);
            }
        }

        /// <summary>
        /// The chart goes next to the HTML file as a PNG of the same name.
        /// </summary>
        private void htmlReportMenuItem_Click(object sender, EventArgs e)
        {
            string fileName = askReportFile("HTML File|*.html");
            if (fileName == null)
                return;

            try
            {
                // using closes the writer even when print throws, and the success message follows
                // only after it has closed.
                using (StreamWriter printWriter = new StreamWriter(fileName, false))
                {
                    LittleMasterReport report = new LittleMasterReport(this);
                    report.setPrintWriter(printWriter);
                    report.setReportTitle(getAppSetting(Constants.REPORT_TITLE_KEY, "LMView Report"));
                    report.setCompanyName(getAppSetting(Constants.COMPANY_NAME_KEY, ""));
                    report.setSummary("");
                    report.setImportGraph(true);
                    report.setChartPath(Path.ChangeExtension(fileName, ".png"));
                    report.setLittleMasterTable(lmDataTable);
                    report.setMinMaxTable(minMaxDataTable);
                    report.setActivationEnergy(activationEnergy);
                    report.setMKT(true);
                    report.setMkt(activationEnergy);
                    report.print();
                }
                MyMessageBox.ShowBox(fileName + " \nHTML File Created.", "HTML Report", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
            }
            catch (Exception ex)
            {
                Logger.Log(ex.Message);
                MyMessageBox.ShowBox("HTML report is not generated due to Error.", "Error", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Error);
            }
        }

        private void csvExportMenuItem_Click(object sender, EventArgs e)
        {
            string fileName = askReportFile("CSV File|*.csv");
            if (fileName == null)
                return;

            // The CSV gets the batch configuration, the display table with its TAG rows, the
            // min/max table and the activation energy.
            new LittleMasterTableGridView().exportToCSV(littleMasterFileData.BatchConfigurationDataTable(Constants.DATE_AND_TIME_FORMAT),
                lmDataTable, minMaxDataTable, activationEnergy, fileName);
        }

        private void analysisMenuItem_Click(object sender, EventArgs e)
        {
            new Analysis(littleMasterDataTable, littleMasterFileData).showAnalysis(this);
        }

        /// <summary>
        /// The edited readings are saved as a new .lm file, which is then opened.
        /// </summary>
        private void editDataMenuItem_Click(object sender, EventArgs e)
        {
            UpdateLMData updateLMData = new UpdateLMData(this, littleMasterFileData);
            updateLMData.StartPosition = FormStartPosition.CenterScreen;
            // An empty name means nothing was saved. Otherwise the new file replaces the one now
            // open.
            if (updateLMData.ShowDialog(this) == DialogResult.OK && updateLMData.GetUpdatedLMFileName() != "")
                openDownloadedBatch(updateLMData.GetUpdatedLMFileName());
        }

        /// <summary>
        /// The choice is kept in the application settings under the HEADER / FOOTER keys.
        /// </summary>
        private void headerFooterMenuItem_Click(object sender, EventArgs e)
        {
            HeaderFooter headerFooter = new HeaderFooter();
            headerFooter.Header = getAppSetting(Constants.HEADER_KEY, "");
            // The stored header value also serves as the header image path, and a header counts as
            // fixed when none is stored.
            headerFooter.HeaderImagePath = headerFooter.Header;
            headerFooter.IsFixedHeader = headerFooter.Header == "";
            headerFooter.Footer = getAppSetting(Constants.FOOTER_KEY, "");
            // bool.ToString gives "True" or "False", so this comparison reads back what is written
            // below.
            headerFooter.IsFixedFooterWithReportInfo = getAppSetting(Constants.FOOTER_WITH_REPORT_INFO_KEY, "False") == "True";
            headerFooter.IsFixedFooter = headerFooter.Footer == "";
            // int.Parse expects a whole number, as written back below; a value of any other form
            // makes it throw.
            headerFooter.ReportInfoOnPage = int.Parse(getAppSetting(Constants.REPORT_INFO_ON_KEY, "0"));
            if (headerFooter.ShowDialog(this) == DialogResult.OK)
            {
                // Only the header, the footer, the footer flag and the report-info page are
                // stored; the other properties of the dialog are not saved here.
                Constants.UpdateAppSettings(Constants.HEADER_KEY, headerFooter.Header);
                Constants.UpdateAppSettings(Constants.FOOTER_KEY, headerFooter.Footer);
                Constants.UpdateAppSettings(Constants.FOOTER_WITH_REPORT_INFO_KEY, headerFooter.IsFixedFooterWithReportInfo.ToString());
                Constants.UpdateAppSettings(Constants.REPORT_INFO_ON_KEY, headerFooter.ReportInfoOnPage.ToString());
            }
        }

        private void reportSequenceMenuItem_Click(object sender, EventArgs e)
        {
            new CustomizeReportSequence().ShowDialog(this);
        }

        /// <summary>
        /// The password lives in 001.bin, which is made with the default password when missing.
        /// </summary>
        private void changePasswordMenuItem_Click(object sender, EventArgs e)
        {
            if (!File.Exists(Constants.PASSWORD_FILE))
                new CreatePasswordFile();

            // The dialog is built in code: three password boxes 30 pixels apart, and OK and Cancel
            // buttons whose DialogResult closes it.
            Form passwordForm = new Form();
            TextBox txtOldPassword = new TextBox();
            TextBox txtNewPassword = new TextBox();
            TextBox txtConfirmPassword = new TextBox();
            string[] labels = { "Old Password", "New Password", "Confirm Password" };
            TextBox[] textBoxes = { txtOldPassword, txtNewPassword, txtConfirmPassword };
            for (int i = 0; i < textBoxes.Length; i++)
            {
                Label label = new Label();
                label.Text = labels[i];
                label.SetBounds(12, 15 + i * 30, 110, 20);
                textBoxes[i].PasswordChar = '*';
                textBoxes[i].SetBounds(125, 12 + i * 30, 150, 20);
                passwordForm.Controls.Add(label);
                passwordForm.Controls.Add(textBoxes[i]);
            }
            Button btnOK = new Button();
            btnOK.Text = "&OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(119, 105, 75, 25);
            Button btnCancel = new Button();
            btnCancel.Text = "&Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(200, 105, 75, 25);
            passwordForm.Controls.Add(btnOK);
            passwordForm.Controls.Add(btnCancel);
            passwordForm.AcceptButton = btnOK;
            passwordForm.CancelButton = btnCancel;
            passwordForm.Text = "Change Password";
            passwordForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            passwordForm.MaximizeBox = false;
            passwordForm.MinimizeBox = false;
            passwordForm.StartPosition = FormStartPosition.CenterParent;
            passwordForm.ClientSize = new Size(290, 142);

            if (passwordForm.ShowDialog(this) != DialogResult.OK)
                return;

            // The old password is checked first. The new one must then be non-empty and match its
            // confirmation before anything is written.
            if (!LittleMasterUtils.authenticatePassword(txtOldPassword.Text))
            {
                MyMessageBox.ShowBox("Wrong Password.", "Change Password", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Error);
                return;
            }
            if (txtNewPassword.Text == "" || txtNewPassword.Text != txtConfirmPassword.Text)
            {
                MyMessageBox.ShowBox("New password and confirmation do not match.", "Change Password", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Error);
                return;
            }
            LittleMasterUtils.updatePassword(txtNewPassword.Text);
            MyMessageBox.ShowBox("Password Changed.", "Change Password", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
        }

        /// <summary>
        /// The production-test module (units, MEI, ramp test, final MEI) opens after the password.
        /// </summary>
        private void productionTestMenuItem_Click(object sender, EventArgs e)
        {
            if (!File.Exists(Constants.PASSWORD_FILE))
                new CreatePasswordFile();
            InputBoxResult password = InputBox.Show("Password", "Production Test", "");
            if (password.ReturnCode != DialogResult.OK)
                return;
            if (!LittleMasterUtils.authenticatePassword(password.Text))
            {
                MyMessageBox.ShowBox("Wrong Password.", "Production Test", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Error);
                return;
            }
            // Show keeps the module modeless, so the main window stays usable while it is open.
            new LMJobCard_New(this).Show();
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// A data table of the file with the date column and, per enabled device, the fields the
        /// file's unit and sensors call for (the column list is 0, then 1 for C or 3 for F, then 2
        /// for %RH).
        /// </summary>
        private LittleMasterDataTable newLittleMasterDataTable(LittleMasterFileData fileData)
        {
            LittleMasterDataTable table = new LittleMasterDataTable(fileData);
            // The same whole-batch filter as in initDataTables.
            table.filterMinDateTime = new DateTime(fileData.getStartTime() * 10000L + FILE_TIME_OFFSET);
            table.filterMaxDateTime = new DateTime(fileData.getStopTime() * 10000L + FILE_TIME_OFFSET);
            table.initColumnList();
            // When the unit is neither 'C' nor 'F', no temperature field is added. The list is
            // then [0] or [0, 2], and [0] gives no device columns at all.
            table.setColumnList(0);
            if (fileData.getUnit() == 'C')
                table.setColumnList(1);
            if (fileData.getUnit() == 'F')
                table.setColumnList(3);
            if (fileData.getSupportedSensors() == 'B')
                table.setColumnList(2);
            // The date column is typed DateTime, which showBatchData and GetTagData read back with
            // Convert.ToDateTime.
            table.Columns.Add(table.getColumnName(0), typeof(DateTime));
            List<int> fields = table.getColmunList();
            addDeviceColumns(table, fileData.getEnableLMDevices(), fields.GetRange(1, fields.Count - 1), table.getColumnName, typeof(double));
            return table;
        }

        /// <summary>
        /// Adds one column per device and field, with the devices in the outer loop, named
        /// "serial\nfield" with the same caption. Two devices with the same serial would make
        /// Columns.Add throw DuplicateNameException.
        /// </summary>
        private static void addDeviceColumns(DataTable table, List<LMDevice> devices, List<int> fields, Func<int, string> columnName, Type type)
        {
            foreach (LMDevice device in devices)
            {
                foreach (int field in fields)
                {
                    string name = device.SerialNumber + "\n" + columnName(field);
                    table.Columns.Add(name, type);
                    table.Columns[name].Caption = name;
                }
            }
        }

        /// <summary>
        /// Column captions are "serial (ID name)\nfield"; the names stay "serial\nfield".
        /// </summary>
        private void setCaptions()
        {
            // All six tables must already exist.
            foreach (DataTable table in new DataTable[] { littleMasterDataTable, tagDataTable, minMaxDataTable, mktDataTable, alarmDataTable, channelDataTable })
            {
                foreach (DataColumn column in table.Columns)
                {
                    // Columns without a newline, such as the date or Remarks, give a single part
                    // and are skipped.
                    string[] parts = column.ColumnName.Split('\n');
                    // The serial is looked up among all the file's devices, not only the enabled
                    // ones.
                    LMDevice device = parts.Length < 2 ? null : littleMasterFileData.getLMDevices().Find(x => x.SerialNumber == parts[0]);
                    if (device == null)
                        continue;
                    // Trailing NUL characters and spaces are cut from the ID name. Serial "A1"
                    // with ID "Room 1" gives "A1 (Room 1)\nfield", while an empty ID gives
                    // "A1\nfield".
                    string idName = device.BatchConfiguration.getOperatorName().TrimEnd('\0', ' ');
                    column.Caption = parts[0] + (string.IsNullOrEmpty(idName) ? "" : " (" + idName + ")") + "\n" + parts[1];
                }
            }
        }

        private void bindGrid(DataGridView dataGridView, DataTable table)
        {
            // Setting null first makes binding the same table again still rebuild the columns.
            dataGridView.DataSource = null;
            dataGridView.DataSource = table;
            // Headers are set at once here, and again when the binding-complete event fires.
            setHeaderText(dataGridView);
        }

        private void setHeaderText(DataGridView dataGridView)
        {
            // Grids bound to anything other than a DataTable are left unchanged.
            DataTable table = dataGridView.DataSource as DataTable;
            if (table == null)
                return;
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                if (table.Columns.Contains(column.DataPropertyName))
                    column.HeaderText = table.Columns[column.DataPropertyName].Caption.Replace("\n", " ");
                // Sorting is turned off so rows keep their order; the min/max row names are
                // assigned by row index.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Columns are at least 100 pixels wide, or the header text plus 10 pixels, using
                // the grid font when no header font is set.
                column.Width = Math.Max(100, TextRenderer.MeasureText(column.HeaderText, dataGridView.ColumnHeadersDefaultCellStyle.Font ?? dataGridView.Font).Width + 10);
            }
        }

        /// <summary>
        /// The columns of a grid on a hidden tab are made only when it is shown, so the headers
        /// are set here; the summary rows get their names.
        /// </summary>
        private void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            setHeaderText((DataGridView)sender);
            // Only the min/max grid has named rows.
            if (sender != dataGridViewMinMax)
                return;
            // Rows are named by index from the min/max table, and only while that table exists.
            for (int row = 0; row < dataGridViewMinMax.Rows.Count && minMaxDataTable != null; row++)
                dataGridViewMinMax.Rows[row].HeaderCell.Value = minMaxDataTable.getRowHeader(row);
        }

        /// <summary>
        /// Colours, fonts and selection for the old DataGrid: rows alternate between white and
        /// light yellow, and there are no row headers or sorting.
        /// </summary>
        private void setDataGridControl(DataGrid dataGrid, DataGridTableStyle aGridTableStyle)
        {
            aGridTableStyle.AllowSorting = false;
            aGridTableStyle.AlternatingBackColor = Color.LightGoldenrodYellow;
            aGridTableStyle.BackColor = Color.White;
            dataGrid.BackgroundColor = Color.LightGoldenrodYellow;
            dataGrid.Font = new Font("Tahoma", 8);
            aGridTableStyle.HeaderBackColor = Color.Maroon;
            aGridTableStyle.HeaderFont = new Font("Tahoma", 9, FontStyle.Bold);
            aGridTableStyle.HeaderForeColor = Color.LightGoldenrodYellow;
            aGridTableStyle.SelectionBackColor = Color.DarkSlateBlue;
            aGridTableStyle.SelectionForeColor = Color.GhostWhite;
            aGridTableStyle.RowHeadersVisible = false;
        }

        /// <summary>
        /// Without a device the right side shows the grids, and the left the device tree of the
        /// opened file, or the device panel saying offline.
        /// </summary>
        private void showOfflineView()
        {
            splitContainer.Panel1.Controls.Clear();
            if (littleMasterFileData != null)
                splitContainer.Panel1.Controls.Add(littleMasterMain.getOfflinePanel(splitContainer, this, littleMasterFileData));
            else
                splitContainer.Panel1.Controls.Add(littleMasterMain.getMEIPanel(splitContainer));
            showDataGrids();
        }

        private void showDataGrids()
        {
            // tabData is added again only when it is missing, so the grids shown already are not
            // cleared; emptying Panel2 removes the gauges.
            if (!splitContainer.Panel2.Controls.Contains(tabData))
            {
                splitContainer.Panel2.Controls.Clear();
                splitContainer.Panel2.Controls.Add(tabData);
            }
        }

        /// <summary>
        /// Data jobs need an opened file.
        /// </summary>
        private void setFileItems()
        {
            // An opened file is the only condition for these items.
            bool fileOpen = littleMasterDataTable != null;
            graphMenuItem.Enabled = graphButton.Enabled = fileOpen;
            pdfReportMenuItem.Enabled = pdfButton.Enabled = fileOpen;
            htmlReportMenuItem.Enabled = fileOpen;
            csvExportMenuItem.Enabled = csvButton.Enabled = fileOpen;
            reportMenuItem.Enabled = fileOpen;
            analysisMenuItem.Enabled = fileOpen;
            editDataMenuItem.Enabled = fileOpen;
        }

        private string askReportFile(string filter)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.FileName = "";
            saveFileDialog.Filter = filter;
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK || saveFileDialog.FileName == "")
                return null;
            return saveFileDialog.FileName;
        }

        /// <summary>
        /// Read from the file: under Mono, ConfigurationManager.AppSettings keeps the values it
        /// first read, so a setting saved since (Header Footer) would not be seen.
        /// </summary>
        private static string getAppSetting(string key, string defaultValue)
        {
            // ?. and ?? give the default when the key is missing or its value is null.
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[key]?.Value ?? defaultValue;
        }

        #endregion
    }
}
