/*
 * Shows every reading of an LM file in an editable grid, one column per device and field, writes
 * accepted cell edits back into the device objects, and on Save writes those devices out as a new
 * .lm file. The constructor takes the owner form and the file data. Load then builds and fills two
 * data tables, builds the grid from them with tag rows placed between readings, and only then
 * attaches the edit handlers. CellClick and CellBeginEdit keep a cell's old text in sOldValue,
 * which CellValueChanged restores when an entry is not numeric or is out of range, before it
 * passes the value to UpdateBatchData or UpdateTaggedData. After the dialog closes with OK, the
 * caller can read the device list and the chosen file name through the two getters.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using Microsoft.VisualBasic;
using usbGenericHidCommunications;

namespace LMView.UI
{
    public partial class UpdateLMData : Form
    {
        /// <summary>
        /// Owner form. It supplies the tag rows between readings and is handed the grid once the
        /// grid is built.
        /// </summary>
        LMView objLMView = null;
        /// <summary>
        /// One row per reading: column 0 is the time, typed DateTime, then one Double column per
        /// device field. Its row order gives the Sr.No numbers that UpdateBatchData maps back to
        /// readings.
        /// </summary>
        LittleMasterDataTable littleMasterDataTable = null;
        /// <summary>
        /// Tag table with the same device columns, all typed String, plus its own name, date and
        /// remark columns.
        /// </summary>
        TagDataTable dtTagDataTable = null;

        LittleMasterFileData objLittleMasterFileData = null;
        /// <summary>
        /// Devices taken from the file data. Cell edits are written into these objects, and
        /// GetUpdatedLMDevices returns this same list.
        /// </summary>
        List<LMDevice> objListLMDevice = null;
        /// <summary>
        /// Created in the Load handler rather than by the designer, and placed inside panelTop.
        /// </summary>
        private DataGridViewX dataGridView = null;
        /// <summary>
        /// Count of reading rows in the grid, with tag rows excluded. It is set at the end of
        /// showBatchData.
        /// </summary>
        long dataCount = 0;
        /// <summary>
        /// Cell text from before the current edit, kept by CellClick and CellBeginEdit so that
        /// CellValueChanged can put it back.
        /// </summary>
        String sOldValue = "";
        /// <summary>
        /// Path chosen in the save dialog. It stays empty unless a save was confirmed.
        /// </summary>
        String fileName = "";

        public UpdateLMData()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the designer controls exist first. The size
        /// uses integer arithmetic: an owner 1111 pixels wide gives 1111 * 90 / 100 = 999, with the
        /// fraction dropped.
        /// </summary>
        public UpdateLMData(LMView owner, LittleMasterFileData littleMasterFileData): this()
        {
            objLMView = owner;
            objLittleMasterFileData = littleMasterFileData;
            objListLMDevice = littleMasterFileData.getLMDevices();

            this.Width = owner.Width * 90 / 100;
            this.Height = owner.Height * 90 / 100;
        }

        private void UpdateLMData_Load(object sender, EventArgs e)
        {
            // initDataTables must give the tables their filter window and columns before they are
            // loaded, and the grid is built from them only afterwards.
            initDataTables();
            littleMasterDataTable.loadDataTable();
            dtTagDataTable.loadDataTable();
            dataGridView = new DataGridViewX();
            // The colouring handler is attached only around showBatchData, which binds the table,
            // and is removed straight after.
            dataGridView.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(dataGridView_DataBindingComplete);
            showBatchData();
            dataGridView.DataBindingComplete -= new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(dataGridView_DataBindingComplete);
            // The edit handlers are attached only after the grid has been filled and bound.
            dataGridView.DataError += new DataGridViewDataErrorEventHandler(dataGridView_DataError);
            dataGridView.CellClick += new DataGridViewCellEventHandler(dataGridView_CellClick);
            dataGridView.CellBeginEdit += new DataGridViewCellCancelEventHandler(dataGridView_CellBeginEdit);
            dataGridView.CellValueChanged += new DataGridViewCellEventHandler(dataGridView_CellValueChanged);
        }

        /// <summary>
        /// Builds both tables' columns in the same order: one time column, then for each device a
        /// temperature column in its unit and, for a 'B' logger, a humidity column. Each device
        /// column is named with the serial number, a line break, then the field name; the update
        /// methods later split that name apart.
        /// </summary>
        public void initDataTables()
        {
            littleMasterDataTable = new LittleMasterDataTable(objLittleMasterFileData);
            dtTagDataTable = new TagDataTable(objLittleMasterFileData);

            // Multiplying by 10000 turns the file's milliseconds into ticks before the base is
            // added, so 1000 ms becomes 10,000,000 ticks, one second after the base. Both tables
            // are then limited to the batch's start and stop times.
            littleMasterDataTable.filterMinDateTime = new DateTime(objLittleMasterFileData.getStartTime() * 10000L + 621356166000000000L);
            littleMasterDataTable.filterMaxDateTime = new DateTime(objLittleMasterFileData.getStopTime() * 10000L + 621356166000000000L);
            dtTagDataTable.filterMinDateTime = new DateTime(objLittleMasterFileData.getStartTime() * 10000L + 621356166000000000L);
            dtTagDataTable.filterMaxDateTime = new DateTime(objLittleMasterFileData.getStopTime() * 10000L + 621356166000000000L);

            littleMasterDataTable.initColumnList();
            dtTagDataTable.initColumnList();

            littleMasterDataTable.setColumnList(0);
            dtTagDataTable.setColumnList(0);
            dtTagDataTable.setColumnList(1);

            // Column list 0 is always selected. Lists 1, 3 and 2 are then added according to the
            // unit and the sensor type; the tag table numbers the same fields 2, 4 and 3, after
            // its tag name (0) and date (1).
            if (objLittleMasterFileData.getUnit() == 'C')
            {
                littleMasterDataTable.setColumnList(1);
                dtTagDataTable.setColumnList(2);

            }
            if (objLittleMasterFileData.getUnit() == 'F')
            {
                littleMasterDataTable.setColumnList(3);
                dtTagDataTable.setColumnList(4);
            }
            // This check is independent of the unit, so a 'B' file gets a humidity list next to
            // its temperature list.
            if (objLittleMasterFileData.getSupportedSensors() == 'B')
            {
                littleMasterDataTable.setColumnList(2);
                dtTagDataTable.setColumnList(3);
            }

            // The time column is a DateTime in the data table, which UpdateBatchData casts back,
            // but text in the tag table.
            littleMasterDataTable.Columns.Add(littleMasterDataTable.getColumnName(0), System.Type.GetType("System.DateTime"));
            dtTagDataTable.Columns.Add(dtTagDataTable.getColumnName(0), System.Type.GetType("System.String"));

            // A device whose unit is neither 'C' nor 'F' gets no temperature column. A device's
            // humidity column follows its temperature column.
            foreach (LMDevice objLMDevice in objListLMDevice)
            {
                if (objLMDevice.BatchConfiguration.getUnit() == 'C')
                {
                    // Two devices with the same serial number and field would produce the same
                    // column name, which DataTable.Columns.Add rejects with an exception.
                    littleMasterDataTable.Columns.Add(objLMDevice.SerialNumber + "\n" + littleMasterDataTable.getColumnName(1), System.Type.GetType("System.Double"));
                    littleMasterDataTable.Columns[littleMasterDataTable.Columns.Count - 1].Caption = objLMDevice.SerialNumber + "\n" + littleMasterDataTable.getColumnName(1);
                    
                    // The tag column takes its name from the data table's field list, so both
                    // tables name the column identically.
                    dtTagDataTable.Columns.Add(objLMDevice.SerialNumber + "\n" + littleMasterDataTable.getColumnName(1), System.Type.GetType("System.String"));
                    // Both tables have gained the same columns up to here, so the data table's
                    // last index also points at the tag table's new column.
                    dtTagDataTable.Columns[littleMasterDataTable.Columns.Count - 1].Caption = objLMDevice.SerialNumber + "\n" + littleMasterDataTable.getColumnName(1);
                }
                if (objLMDevice.BatchConfiguration.getUnit() == 'F')
                {
                    littleMasterDataTable.Columns.Add(objLMDevice.SerialNumber + "\n" + littleMasterDataTable.getColumnName(3), System.Type.GetType("System.Double"));
                    littleMasterDataTable.Columns[littleMasterDataTable.Columns.Count - 1].Caption = objLMDevice.SerialNumber + "\n" + littleMasterDataTable.getColumnName(3);

                    dtTagDataTable.Columns.Add(objLMDevice.SerialNumber + "\n" + littleMasterDataTable.getColumnName(3), System.Type.GetType("System.String"));
                    dtTagDataTable.Columns[littleMasterDataTable.Columns.Count - 1].Caption = objLMDevice.SerialNumber + "\n" + littleMasterDataTable.getColumnName(3);
                }
                if (objLMDevice.SupportedSensors == 'B')
                {
                    littleMasterDataTable.Columns.Add(objLMDevice.SerialNumber + "\n" + littleMasterDataTable.getColumnName(2), System.Type.GetType("System.Double"));
                    littleMasterDataTable.Columns[littleMasterDataTable.Columns.Count - 1].Caption = objLMDevice.SerialNumber + "\n" + littleMasterDataTable.getColumnName(2);

                    dtTagDataTable.Columns.Add(objLMDevice.SerialNumber + "\n" + littleMasterDataTable.getColumnName(2), System.Type.GetType("System.String"));
                    dtTagDataTable.Columns[littleMasterDataTable.Columns.Count - 1].Caption = objLMDevice.SerialNumber + "\n" + littleMasterDataTable.getColumnName(2);
                }
            }
            // The tag table's own date and remark columns go last, so the device columns above
            // keep the data table's positions.
            dtTagDataTable.Columns.Add(dtTagDataTable.getColumnName(1), System.Type.GetType("System.String"));
            dtTagDataTable.Columns.Add(dtTagDataTable.getColumnName(8), System.Type.GetType("System.String"));
        }

        /// <summary>
        /// Builds a display table of text columns: Sr.No, then a copy of every data-table column.
        /// Each reading becomes a numbered row. Between one reading and the next, the owner's tag
        /// rows for that span are inserted with Sr.No set to TAG. For readings at 10:00 and 10:05
        /// and a tag at 10:02, the rows run 1, TAG, 2. The last reading is followed by no tag rows.
        /// </summary>
        public void showBatchData()
        {
            dataGridView.Location = new System.Drawing.Point(0, 0);
            // The grid takes panelTop's size at load time and is not docked.
            dataGridView.Size = new System.Drawing.Size(panelTop.Width, panelTop.Height);
            dataGridView.TabIndex = 0;
            panelTop.Controls.Add(dataGridView);

            DataTable table = new DataTable("LM_DATA");
            //Add Column Sr.No
            table.Columns.Add("Sr.No");

            //Create Dynamic Columns
            for (int i = 0; i < littleMasterDataTable.Columns.Count; i++)
            {
                // Each column is added by name only, so each is of type string. Edits therefore
                // arrive as text and are parsed in CellValueChanged.
                table.Columns.Add(littleMasterDataTable.Columns[i].ColumnName);
                table.Columns[table.Columns.Count - 1].Caption = littleMasterDataTable.Columns[i].Caption;
            }

            //Insert Dynamic Rows
            DataRow dr;
            long nRowCounter = 0;
            for (int i = 0; i < littleMasterDataTable.Rows.Count; i++)
            {
                dr = table.NewRow();
                // Sr.No counts readings only, starting at 1. UpdateBatchData turns it back into a
                // data-table row index.
                dr["Sr.No"] = ++nRowCounter;

                // Writing to "Date And Time" requires the data table's first column to carry that
                // exact name; otherwise this assignment throws.
                dr["Date And Time"] = DateTime.Parse(littleMasterDataTable.Rows[i][0].ToString()).ToString(Constants.DATE_AND_TIME_FORMAT);
                for (int j = 1; j < littleMasterDataTable.Columns.Count; j++)
                {
                    dr[littleMasterDataTable.Columns[j].ColumnName] = Constants.GetFormatedValue(littleMasterDataTable.Rows[i][j].ToString());
                }
                table.Rows.Add(dr);

                if (i != littleMasterDataTable.Rows.Count - 1)
                {
                    DateTime fromDateTime = DateTime.Parse(littleMasterDataTable.Rows[i][0].ToString());
                    DateTime toDateTime = DateTime.Parse(littleMasterDataTable.Rows[i + 1][0].ToString());

                    // The span from this reading's time to the next reading's time is passed to
                    // the owner, which returns the tag rows in it.
                    List<DataRow> objList = this.objLMView.GetTagData(fromDateTime, toDateTime);
                    if (objList.Count > 0)
                    {
                        foreach (DataRow drList in objList)
                        {
                            dr = table.NewRow();
                            dr["Sr.No"] = "TAG";
                            dr["Date And Time"] = DateTime.Parse(drList[0].ToString()).ToString(Constants.DATE_AND_TIME_FORMAT);
                            for (int j = 1; j < littleMasterDataTable.Columns.Count; j++)
                            {
                                // Tag rows are read at the same column positions as the data
                                // table, with index 0 as the time. A "-" is copied as it is, so
                                // that cell is later locked against editing.
                                dr[littleMasterDataTable.Columns[j].ColumnName] = drList[j].ToString() == "-" ? "-" : Constants.GetFormatedValue(drList[j].ToString());
                            }
                            table.Rows.Add(dr);
                        }
                    }
                }
            }
            this.dataCount = nRowCounter;
            // The owner receives the grid here, before the columns and the data source are set.
            objLMView.setDataGridViewControl(dataGridView);
            // One style object is shared by every column. The selection colours match the normal
            // ones, so a selected cell is not highlighted.
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle.BackColor = Color.White;
            dataGridViewCellStyle.Font = new Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            dataGridViewCellStyle.ForeColor = Color.Black;
            dataGridViewCellStyle.SelectionBackColor = Color.White;
            dataGridViewCellStyle.SelectionForeColor = Color.Black;

            //Added For Setting the Dynamic Columns
            for (int i = 0; i < table.Columns.Count; i++)
            {
                DataGridViewTextBoxColumn oDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
                oDataGridViewTextBoxColumn.DataPropertyName = table.Columns[i].ColumnName;
                oDataGridViewTextBoxColumn.Name = table.Columns[i].ColumnName;
                oDataGridViewTextBoxColumn.HeaderText = table.Columns[i].Caption;

                // Sr.No is 55 pixels wide, the time 125, and each value column 120.
                if (i == 0)
                    oDataGridViewTextBoxColumn.Width = 55;
                else if (i == 1)
                    oDataGridViewTextBoxColumn.Width = 125;
                else
                    oDataGridViewTextBoxColumn.Width = 120;
                // The two leading columns are read-only and frozen, so they stay in view while the
                // value columns scroll sideways.
                oDataGridViewTextBoxColumn.ReadOnly = (oDataGridViewTextBoxColumn.Name == "Sr.No" || oDataGridViewTextBoxColumn.Name == "Date And Time") ? true : false;
                oDataGridViewTextBoxColumn.Frozen = (oDataGridViewTextBoxColumn.Name == "Sr.No" || oDataGridViewTextBoxColumn.Name == "Date And Time") ? true : false;
                oDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle;
                dataGridView.Columns.Add(oDataGridViewTextBoxColumn);
            }

            // The columns were added by hand with DataPropertyName set to each table column's
            // name, and binding fills them by that name.
            dataGridView.DataSource = table;
        }

        /// <summary>
        /// Only parse failures show a message; any other data error is passed over. The context is
        /// a flags value, so a combined context such as "Parsing, Commit" still contains "Parsing".
        /// </summary>
        void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs anError)
        {
            if (anError.Context.ToString().Contains(DataGridViewDataErrorContexts.Parsing.ToString()))
            {
                MessageBox.Show("Insert valid numeric value.", "Edit Data!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Columns 0 and 1 are Sr.No and the time. A RowIndex of -1 is the header row.
            if (e.ColumnIndex > 1 && e.RowIndex >= 0)
            {
                if (dataGridView.CurrentCell.ColumnIndex == dataGridView.Columns.IndexOf(dataGridView.Columns[e.ColumnIndex]))
                {
                    // The text shown before any edit is kept as the value to restore.
                    sOldValue = dataGridView.SelectedCells[0].Value.ToString();
                    if (sOldValue == "-")
                    {
                        DataGridViewCell cell = dataGridView[e.ColumnIndex, e.RowIndex];
                        // A cell showing "-" is made read-only so it cannot be edited.
                        cell.ReadOnly = true;
                    }
                }
            }
        }

        private void dataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // A cell reached by the keyboard gets no click, so its old value is taken, and a "-"
            // cell kept locked, when its edit begins.
            sOldValue = dataGridView[e.ColumnIndex, e.RowIndex].Value.ToString();
            e.Cancel = sOldValue == "-";
        }

        /// <summary>
        /// Validates an edited value and passes it to the model. Entering 400 is out of range, so
        /// the old text returns and nothing is updated. Entering "abc" shows the message, restores
        /// the old 23.4 and then sends 23.4 on as the value.
        /// </summary>
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            String sNewValue = "";

            try
            {
                sNewValue = dataGridView[e.ColumnIndex, e.RowIndex].Value.ToString();
                // A non-numeric entry is reset to the cell's value from before the edit.
                // Processing then continues with that restored value.
                if (!Constants.IsNumeric(sNewValue))
                {                             
                    MessageBox.Show("Insert valid numeric value.", "Edit Data!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Assigning Value raises CellValueChanged again, so the restored text also
                    // passes once through this handler.
                    dataGridView[e.ColumnIndex, e.RowIndex].Value = sOldValue;       
                }
                
                double actualValue = Convert.ToDouble(dataGridView[e.ColumnIndex, e.RowIndex].Value);
                // Values outside -327..327 are reverted silently, in batch and tag rows alike.
                // Anything larger would not survive the scale-by-100 conversion to a short when
                // saving.
                if (actualValue < -327 || actualValue > 327)
                {
                    dataGridView[e.ColumnIndex, e.RowIndex].Value = sOldValue;       
                    return;
                }
                // Rows are told apart by their Sr.No text. Tag rows are found by their time text,
                // and reading rows by their number.
                if (dataGridView[0, e.RowIndex].Value.ToString() == "TAG")
                {
                    UpdateTaggedData(dataGridView.Columns[e.ColumnIndex].Name, dataGridView[1, e.RowIndex].Value.ToString(), dataGridView[e.ColumnIndex, e.RowIndex].Value.ToString());
                }
                else
                {
                    UpdateBatchData(dataGridView.Columns[e.ColumnIndex].Name, dataGridView[0, e.RowIndex].Value.ToString(), dataGridView[e.ColumnIndex, e.RowIndex].Value.ToString());
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a failed parse, only shows its message, and the model is
                // not updated.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Writes one edited reading back into its device. For example, an edit of 98.6 in row
        /// Sr.No 5, under a column whose field is "Temperature (F)", stores (98.6 - 32) / 1.8 = 37
        /// in channel 0 of the reading whose time matches data-table row 4.
        /// </summary>
        void UpdateBatchData(String dtColumnName, String rowNo, String sValue)
        {
            try
            {
                // The name is split at the line break it was built with: part 0 is the serial
                // number and part 1 is the field.
                String[] arr = dtColumnName.Split("\n".ToCharArray());
                String sSerialNumber = arr[0];
                String columnName = arr[1];
                int rNo = Convert.ToInt32(rowNo);
                // Sr.No starts at 1 and numbers the rows of the data table, which holds only the
                // readings from the batch's start time on. Tag rows never reach this method. The
                // reading is found by the row's time.
                rNo = --rNo;

                double actualValue = Convert.ToDouble(sValue);
                // FirstOrDefault gives null for an unknown serial number, and the catch below then
                // takes the failure.
                LMDevice objLMDevice = objListLMDevice.FirstOrDefault(x => x.SerialNumber == sSerialNumber);
                LMDevice objDevice = objLMDevice;
                // FindIndex returns -1 when no reading has that time, and the write that follows
                // then throws. Every failure in this method is caught and dropped, so the model
                // keeps its old value while the grid shows the new text.
                rNo = objDevice.BatchData1.FindIndex(x => x.DataTime == (DateTime)littleMasterDataTable.Rows[rNo][0]);
                // Channel 0 holds the temperature in Celsius, so a Fahrenheit edit is converted
                // back; any other column is the humidity of channel 1.
                if (columnName == "Temperature (C)") objDevice.BatchData[0][rNo] = actualValue;
                else if (columnName == "Temperature (F)") objDevice.BatchData[0][rNo] = (actualValue - 32) / 1.8;
                else objDevice.BatchData[1][rNo] = actualValue;

            }
            catch (Exception )
            { }
        }

        /// <summary>
        /// Writes an edited tag value back into the device's tagged entries. Each entry's time is
        /// formatted with DATE_AND_TIME_FORMAT, the same format showBatchData used for the row, and
        /// compared as text. The first match wins. When none matches, the null entry makes the
        /// assignment throw, and the catch drops it.
        /// </summary>
        void UpdateTaggedData(String dtColumnName, String dateTime, String sValue)
        {
            try
            {
                String[] arr = dtColumnName.Split("\n".ToCharArray());
                String sSerialNumber = arr[0];
                String columnName = arr[1];

                double actualValue = Convert.ToDouble(sValue);
                LMDevice objLMDevice = objListLMDevice.FirstOrDefault(x => x.SerialNumber == sSerialNumber);
                LMDevice objDevice = objLMDevice;
                List<BatchData> taggedData = objDevice.TaggedData;
                BatchData objBatchData = taggedData.FirstOrDefault(x => x.DataTime.ToString(Constants.DATE_AND_TIME_FORMAT) == dateTime);
                BatchData objData = objBatchData;
                // As for readings, a Fahrenheit edit is stored back in Celsius, and every other
                // field goes to HumValue.
                if (columnName == "Temperature (C)") objData.TempValue = actualValue;
                else if (columnName == "Temperature (F)") objData.TempValue = (actualValue - 32) / 1.8;
                else objData.HumValue = actualValue;
            }
            catch (Exception )
            { }
        }

        /// <summary>
        /// Returns the list that the edits were written into.
        /// </summary>
        public List<LMDevice> GetUpdatedLMDevices()
        {
            return objListLMDevice;
        }

        public String GetUpdatedLMFileName()
        {
            return fileName;
        }

        /// <summary>
        /// Asks for a target path and writes the file there. Cancelling the dialog returns early
        /// and leaves this form open. After a write, setting DialogResult to OK closes a form shown
        /// modally. If the write throws, the exception leaves this handler before DialogResult or
        /// fileName is set.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog ofd = new SaveFileDialog();
            ofd.RestoreDirectory = true;
            ofd.Title = "Save LM-XS Pro E006 File";
            ofd.FileName = "";
            ofd.Filter = "LM-XS Pro E006 File|*.lm";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (ofd.FileName != "")
                {
                    updateLittleMasterFile(ofd.FileName);
                    fileName = ofd.FileName;
                }
            }
            else return;

            this.DialogResult = DialogResult.OK;

            // The edit handlers are detached once the outcome has been set.
            dataGridView.DataError -= new DataGridViewDataErrorEventHandler(dataGridView_DataError);
            dataGridView.CellClick -= new DataGridViewCellEventHandler(dataGridView_CellClick);
            dataGridView.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView_CellValueChanged);
        }

        /// <summary>
        /// Closes with Cancel. Edits already passed to the device objects stay in them, and this
        /// handler does not undo them.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;

            dataGridView.DataError -= new DataGridViewDataErrorEventHandler(dataGridView_DataError);
            dataGridView.CellClick -= new DataGridViewCellEventHandler(dataGridView_CellClick);
            dataGridView.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView_CellValueChanged);
        }

        /// <summary>
        /// Writes every device of the file data in turn. The device count goes once at offset 16.
        /// Each device then has a header block whose fields sit at fixed offsets from nOffset,
        /// followed, from 1024 past nOffset, by its reading and tag records and an end marker.
        /// nOffset then becomes the file length: if the first device ends the file at 5000, the
        /// second device's fields start at 5018 and its records at 6024.
        /// </summary>
        public void updateLittleMasterFile(String saveFileName)
        {
            // ISO-8859-1 gives one byte per character, and characters outside it are replaced.
            Encoding Encoding1252 = Encoding.GetEncoding("ISO-8859-1");
            LittleMasterFile lmFile = null;

            try
            {
                lmFile = new LittleMasterFile(saveFileName, "rw");

                long nOffset = 0;
                Logger.Log("Writing file headers Start Time :" + DateTime.Now.ToString("HH:mm:ss"));
                lmFile.seek(16L);
                // Devices are read from the file data again here, not from objListLMDevice.
                lmFile.writeShort((short)objLittleMasterFileData.getLMDevices().Count);

                for (int ii = 0; ii < objLittleMasterFileData.getLMDevices().Count; ii++)
                {
                    LMDevice objLMDevice = objLittleMasterFileData.getLMDevices()[ii];
                    BatchConfiguration objBatchConfiguration = objLMDevice.BatchConfiguration;
                    lmFile.seek(18L + nOffset);
                    // The value 1024 written here is also the distance from nOffset at which this
                    // device's records begin.
                    lmFile.writeShort(1024);
                    lmFile.seek(20L + nOffset);
                    // Twice the channel count, since each channel value in a normal record takes
                    // two bytes.
                    lmFile.writeShort((short)(objLMDevice.getBatchChannelCount() * 2));
                    lmFile.seek(22L + nOffset);
                    lmFile.writeShort(2);
                    lmFile.writeChar('\uFFFE');
                    lmFile.seek(26L + nOffset);
                    String sVersionID = "LMD1.0.1";
                    Byte[] strVersion = Encoding1252.GetBytes(sVersionID);
                    lmFile.write(strVersion);
                    lmFile.seek(31L + nOffset);
                    lmFile.writeChar(objLMDevice.SupportedSensors);
                    // The name is padded with spaces to at least 10 characters, the width up to
                    // the batch name at offset 44.
                    Byte[] strOpName = Encoding1252.GetBytes(objBatchConfiguration.getOperatorName().PadRight(10));
                    lmFile.seek(34L + nOffset);
                    lmFile.write(strOpName);
                    Byte[] strBatchName = Encoding1252.GetBytes(objLMDevice.BatchConfiguration.getBatchName());
                    lmFile.seek(44L + nOffset);
                    lmFile.write(strBatchName);
                    // The configuration keeps ticks; the file keeps milliseconds counted from
                    // 621356166000000000 ticks, as the download writes them.
                    lmFile.seek(54L + nOffset);
                    lmFile.writeLong((objBatchConfiguration.getCurrentTime() - 621356166000000000L) / 10000L);
                    lmFile.seek(62L + nOffset);
                    lmFile.writeLong((objBatchConfiguration.getStartTime() - 621356166000000000L) / 10000L);
                    lmFile.seek(70L + nOffset);
                    lmFile.writeLong((objBatchConfiguration.getStopTime() - 621356166000000000L) / 10000L);
                    lmFile.seek(78L + nOffset);
                    // Each cast to short keeps only the low 16 bits, so a value above 32767 is not
                    // stored as its own number.
                    lmFile.writeShort((short)objBatchConfiguration.getInterval());
                    lmFile.seek(86L + nOffset);
                    lmFile.writeShort((short)objBatchConfiguration.getTotalNumberOfReadings());
                    lmFile.seek(114L + nOffset);
                    lmFile.writeDouble(objBatchConfiguration.getAlarmTempHigh());
                    lmFile.seek(122L + nOffset);
                    lmFile.writeDouble(objBatchConfiguration.getAlarmTempLow());
                    lmFile.seek(130L + nOffset);
                    lmFile.writeShort((short)objBatchConfiguration.getAlarmHighDelay());
                    lmFile.seek(138L + nOffset);
                    lmFile.writeShort((short)objBatchConfiguration.getAlarmLowDelay());
                    lmFile.seek(146L + nOffset);
                    // Any unit other than 'C' is written as 0x0F.
                    lmFile.writeShort((short)(objBatchConfiguration.getUnit() == 'C' ? 0 : 0x0F));
                    // Date format: 85 for day first, 170 for month first.
                    lmFile.seek(152L + nOffset);
                    // Any format text other than the day-first one counts as month first. A 255
                    // byte follows the code.
                    lmFile.write(new byte[] { (byte)(objBatchConfiguration.GetDateTimeFormat() == "dd-MM-yyyy HH:mm:ss" ? 85 : 170), 255 });
                    lmFile.seek(158L + nOffset);
                    String sRecordType = objLMDevice.ProductCode;
                    byte[] recordType = Encoding1252.GetBytes(sRecordType);
                    // The product code, serial number, firmware version and timezone ID are
                    // written as raw bytes at 158, 164, 172 and 178, without padding.
                    lmFile.write(recordType);
                    lmFile.seek(158L + nOffset);
                    lmFile.seek(164L + nOffset);
                    String sSerialNumber = objLMDevice.SerialNumber;
                    byte[] recordSerial = Encoding1252.GetBytes(sSerialNumber);
                    lmFile.write(recordSerial);
                    lmFile.seek(172L + nOffset);
                    String sFirmwareVersion = objLMDevice.VersionNumber;
                    byte[] firmwareVersion = Encoding1252.GetBytes(sFirmwareVersion);
                    lmFile.write(firmwareVersion);
                    lmFile.seek(178L + nOffset);
                    lmFile.write(Encoding1252.GetBytes(Constants.offlineTimezoneID));
                    Logger.Log("End of Writing file headers Start Time :" + DateTime.Now.ToString("HH:mm:ss"));

                    lmFile.seek(1024L + nOffset);

                    List<double[]> batchData = objLMDevice.BatchData;
                    //Writing Batch Data here..
                    //=====================================================================================================
                    MemoryStream mem = new MemoryStream();
                    BinaryWriter bw = new BinaryWriter(mem, Encoding1252);

                    // Each reading is a normal record as the logger stores it: 'N', its time as
                    // DD MM YY hh mm in BCD, then one value per channel. Every channel array must
                    // be at least as long as batchData[0].
                    int rtcLength;
                    // The time of reading i comes from BatchData1, so BatchData1 needs at least as
                    // many entries as channel 0.
                    for (int i = 0; i < batchData[0].Length; i++)
                    {
                        bw.Write((byte)'N');
                        // The RTC_FORMAT text is cut to its first 10 characters before HexEncoding
                        // turns it into bytes.
                        bw.Write(HexEncoding.GetBytes(objLMDevice.BatchData1[i].DataTime.ToString(Constants.RTC_FORMAT).Substring(0, 10), out rtcLength));
                        for (int j = 0; j < batchData.Count; j++)
                        {
                            // Each reading is scaled by 100 and stored as a 16-bit integer, so
                            // 23.45 becomes 2345. This is why edits are limited to -327..327: 327
                            // * 100 = 32700 still fits in a short. Rounded, as 0.57 * 100 is
                            // 56.999...
                            double value = Math.Round(batchData[j][i] * 100);
                            // A reading that scales to exactly 8000, that is 80.00, is written as
                            // 8001. Tag values below get no such change.
                            if (value == 8000) value = 8001;
                            bw.Write((short)(value));
                        }
                    }
                    // Tagged entries follow all normal records of the device, in list order.
                    List<BatchData> objTaggedDataList = objLMDevice.TaggedData;
                    for (int i = 0; i < objTaggedDataList.Count; i++)
                    {
                        String sRTC = objTaggedDataList[i].DataTime.ToString(Constants.RTC_FORMAT).Substring(0, 10);

                        int num;
                        // The RTC text, DD MM YY hh mm, is turned into raw bytes by HexEncoding.
                        // The byte count comes back through num.
                        byte[] arrByte = HexEncoding.GetBytes(sRTC, out num);
                        double actualValue = 0;

                        // Each tagged entry begins with its tag letter and the RTC bytes. A time
                        // set then carries the old time (hh mm), a sensor error two unused bytes,
                        // any other tag the temperature scaled by 100; a logger with humidity adds
                        // the humidity scaled by 100.
                        bw.Write((byte)objTaggedDataList[i].GetDataType());
                        bw.Write(arrByte);

                        if (objTaggedDataList[i].GetDataType() == BatchData.enumDataType.TIME_SET)
                        {
                            // The stored old time loses its colons first, so "10:15" is encoded as
                            // "1015".
                            bw.Write(HexEncoding.GetBytes(objTaggedDataList[i].TagValue.Replace(":", ""), out num));
                        }
                        else if (objTaggedDataList[i].GetDataType() == BatchData.enumDataType.SENSOR_ERROR)
                        {
                            bw.Write((short)0);
                        }
                        else
                        {
                            actualValue = Math.Round(objTaggedDataList[i].TempValue * 100);
                            bw.Write((short)actualValue);
                        }
                        if (objLMDevice.SupportedSensors == 'B')
                        {
                            actualValue = Math.Round(objTaggedDataList[i].HumValue * 100);
                            bw.Write((short)actualValue);
                        }
                    }

                    // The buffer lands at 1024 past nOffset, where the earlier seek left the file
                    // position.
                    lmFile.write(mem.ToArray());
                    //===============END OF WRITING BATCH DATA========================================================
                   lmFile.write(FileEndMarker());

                    nOffset = lmFile.getLength();
                }
                
                // writeMD5 is called once, after every device has been written and before the file
                // is closed.
                lmFile.writeMD5();
                lmFile.close();

                Logger.Log("End : " + DateTime.Now.ToString("HH:mm:ss") + ":" + DateTime.Now.Millisecond.ToString());
            }
            catch (Exception ex)
            {
                // If the LittleMasterFile constructor threw, lmFile is still null and the close
                // call throws; that is caught here.
                Logger.Log("Error while downloading the file....");
                // The original error's message is logged only when this close also fails. The
                // original exception is then rethrown to the caller.
                try
                {
                    lmFile.close();
                }
                catch (Exception)
                {
                    Logger.Log("Error : " + ex.Message);
                }
                throw;
            }
            finally
            {
                // The finally block closes the file again on every path, including after a
                // successful close above.
                try
                {
                    lmFile.close();
                }
                catch (Exception)
                {
                    Logger.Log("Error Closing Downloaded File.");
                }
            }
        }

        /// <summary>
        /// Builds the end marker from the first two bytes that BitConverter gives for
        /// FileEndMarkerValue, in the machine's byte order, repeated FileEndMarkerCount times. With
        /// a count of 3, the result is b0 b1 b0 b1 b0 b1, six bytes.
        /// </summary>
        private Byte[] FileEndMarker()
        {
            Byte[] value = new Byte[2];
            value = BitConverter.GetBytes(Constants.FileEndMarkerValue);
            Byte[] fileEndMarker = new Byte[2 * Constants.FileEndMarkerCount];
            for (int i = 0; i < fileEndMarker.Length; i += 2)
            {
                fileEndMarker[i] = value[0];
                fileEndMarker[i + 1] = value[1];
            }
            return fileEndMarker;
        }

        /// <summary>
        /// Colours each row by its Sr.No text. TAG and the single letters D, T, E, A and R get
        /// light sky blue, and every other row is white. Rows built by showBatchData carry either a
        /// number or TAG there.
        /// </summary>
        void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow dgvRow in dataGridView.Rows)
            {
                String colCheckValue = dgvRow.Cells[0].Value.ToString();
                if (colCheckValue == "TAG" || colCheckValue == "D" || colCheckValue == "T" || colCheckValue == "E" || colCheckValue == "A" || colCheckValue=="R")
                    dgvRow.DefaultCellStyle.BackColor = Color.LightSkyBlue;
                else
                    dgvRow.DefaultCellStyle.BackColor = Color.White;
            }
        } 
    }
}
