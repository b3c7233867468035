/*
 * Finds the periods in which the temperature readings of a file's table model, within its filter
 * window, lie outside the file's alarm limits, and shows them in a modal grid. showAnalysis builds
 * the form and calls showBatchData, which gets its table from AnalysisData. That table's columns
 * follow the model's chosen quantities. Its rows come from AnalysisData_, which walks the readings
 * in order and opens and closes periods as checkStatus reports a change. The periods stay in the
 * public arrAnalysis_Data field until the next call replaces them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace LMView
{
    public class Analysis
    {
        private LittleMasterDataTable littleMasterTableModel;
        private LittleMasterFileData littleMasterFileData;
        LMView lmDisp ;
        Form frmAnalysis;

        public Analysis(LittleMasterDataTable objLittleMasterTableModel, LittleMasterFileData objLittleMasterFileData)
        {
            littleMasterTableModel = objLittleMasterTableModel;
            littleMasterFileData = objLittleMasterFileData;
        }

        /// <summary>
        /// This method shows the analysis box
        /// </summary>
        public void showAnalysis(LMView lmdisp)
        {
            
            lmDisp = lmdisp;
            // The form is three quarters of the main window's size. It must exist before
            // showBatchData runs, because the grid is added to it there. ShowDialog then blocks
            // until the box is closed.
            frmAnalysis = new Form();
            frmAnalysis.AutoScaleDimensions = new SizeF(6.0F, 13.0F);
            frmAnalysis.Size = new Size(lmdisp.Width * 75 / 100, lmdisp.Height * 75 /100);
            frmAnalysis.StartPosition = FormStartPosition.CenterScreen;
            frmAnalysis.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            frmAnalysis.Name = "Analysis";
            frmAnalysis.Text = "Analysis";
            frmAnalysis.ResumeLayout(false);
           
            showBatchData();
            
            frmAnalysis.ShowDialog();

        }

        private int tableCount;
        private long dataCount;

        /// <summary>
        /// Fills the analysis box with the out-of-limit periods of the readings in the filter
        /// window, one row per period.
        /// </summary>
        public void showBatchData()
        {
            DataTable dtAnalysis = AnalysisData();
            // dataCount is the number of periods found, and it is shown in the grid caption.
            dataCount = dtAnalysis.Rows.Count;

            DataGrid dataGrid = new DataGrid();
            dataGrid.Dock = DockStyle.Fill;
            dataGrid.ReadOnly = true;
            dataGrid.CaptionText = "Out of Limit Periods : " + dataCount.ToString();

            DataGridTableStyle tableStyle = new DataGridTableStyle();
            // The style only takes effect when its MappingName matches the table's name,
            // DATA_ANALYSIS followed by tableCount.
            tableStyle.MappingName = dtAnalysis.TableName;
            foreach (DataColumn column in dtAnalysis.Columns)
            {
                DataGridTextBoxColumn gridColumn = new DataGridTextBoxColumn();
                gridColumn.MappingName = column.ColumnName;
                gridColumn.HeaderText = column.ColumnName;
                // The first column, Sr.No, is kept narrow at 55, and every other column is 125
                // wide.
                gridColumn.Width = column.Ordinal == 0 ? 55 : 125;
                gridColumn.Alignment = HorizontalAlignment.Center;
                tableStyle.GridColumnStyles.Add(gridColumn);
            }
            setDataGridControl(dataGrid, tableStyle);
            dataGrid.TableStyles.Add(tableStyle);
            // No new row either: with no period the grid then has no cell to edit when it takes
            // the focus.
            dtAnalysis.DefaultView.AllowNew = false;
            dataGrid.DataSource = dtAnalysis;
            frmAnalysis.Controls.Add(dataGrid);
        }

        /// <summary>
        /// Sets colours, fonts, header look and sorting on the grid and the style. It runs before
        /// the style is added to the grid's TableStyles.
        /// </summary>
        private void setDataGridControl(DataGrid dataGrid, DataGridTableStyle aGridTableStyle)
        {
            aGridTableStyle.AllowSorting = true;
            aGridTableStyle.AlternatingBackColor = Color.LightGoldenrodYellow;
            aGridTableStyle.BackColor = Color.White;
            dataGrid.BackgroundColor = Color.LightGoldenrodYellow;
            dataGrid.CaptionBackColor = Color.LightGoldenrodYellow;
            dataGrid.CaptionFont = new Font("Tahoma", 9, FontStyle.Bold);
            dataGrid.CaptionForeColor = Color.DarkSlateBlue;
            dataGrid.FlatMode = true;
            dataGrid.Font = new Font("Tahoma", 8);
            aGridTableStyle.HeaderBackColor = Color.Maroon;
            aGridTableStyle.HeaderFont = new Font("Tahoma", 9, FontStyle.Bold);
            aGridTableStyle.HeaderForeColor = Color.LightGoldenrodYellow;
            dataGrid.ParentRowsBackColor = Color.BurlyWood;
            dataGrid.ParentRowsForeColor = Color.DarkSlateBlue;
            aGridTableStyle.SelectionBackColor = Color.DarkSlateBlue;

            aGridTableStyle.SelectionForeColor = Color.GhostWhite;

           
            aGridTableStyle.RowHeadersVisible = false;
        }

        private void setDataGridViewControl(DataGridView dataGridView)
        {
            dataGridView.AllowUserToAddRows = false;
            dataGridView.RowHeadersVisible = false;
            dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            dataGridView.MultiSelect = false;
            dataGridView.EnableHeadersVisualStyles = false;
        }

        public DataTable AnalysisData()
        {
            double y;
            // Five fixed columns come first, for period number, limit side, start, end and
            // interval. Columns added by name alone are string columns, so each value is stored as
            // text.
            DataTable dtAnalysis = new DataTable("DATA_ANALYSIS"+ tableCount.ToString());

            dtAnalysis.Columns.Add("Sr.No");
            dtAnalysis.Columns.Add("Out of Limit");
            dtAnalysis.Columns.Add("Start Time");
            dtAnalysis.Columns.Add("End Time");
            dtAnalysis.Columns.Add("Intervel");

            DataRow dataTableRow;
            Analysis.Analysis_Data[] analysis_Data ;
            // Adds one column per chosen quantity, in the model's order. Index 0 adds nothing
            // because the start and end times already carry the date, and indices above 6 add no
            // column.
            foreach (int i in littleMasterTableModel.getColmunList())
            {
                switch (i)
                {
                    case 0:
                        break;
                    case 1:
                        dtAnalysis.Columns.Add("Temperature (C)");
                        break;
                    case 2:
                        dtAnalysis.Columns.Add("Humidity (%RH)");

                        break;
                    case 3:
                        dtAnalysis.Columns.Add("Temperature (F)");

                        break;
                    case 4:
                        dtAnalysis.Columns.Add("Temperature (K)");
                        break;
                    case 5:
                        dtAnalysis.Columns.Add("Dew Point (C)");

                        break;
                    case 6:
                        dtAnalysis.Columns.Add("Dew Point (F)");

                        break;
                }//switch end
            }//foreach End

            analysis_Data = AnalysisData_();
            foreach (Analysis.Analysis_Data var in analysis_Data)
            {
                dataTableRow = dtAnalysis.NewRow();
                dataTableRow["Sr.No"] = var.srNo;
                dataTableRow["Out of Limit"] = var.OutOfLimit;
                dataTableRow["Start Time"] = var.startTime;
                dataTableRow["End Time"] = var.endTime;
                dataTableRow["Intervel"] = var.Intervel;

                // The same list drives both loops, so every value written here has a matching
                // column added above.
                foreach (int i in littleMasterTableModel.getColmunList())
                {
                    switch (i)
                    {

                        case 1:
                            dataTableRow["Temperature (C)"] = var.dTempC;
                            break;
                        case 2:
                            dataTableRow["Humidity (%RH)"] = var.dHum;

                            break;
                        case 3:
                            dataTableRow["Temperature (F)"] = var.dTempF;

                            break;
                        case 4:
                            dataTableRow["Temperature (K)"] = var.dTempK;
                            break;
                        case 5:
                            dataTableRow["Dew Point (C)"] = var.dDewPointC;

                            break;
                        case 6:
                            dataTableRow["Dew Point (F)"] = var.dDewPointF;
                            break;
                    }
                }
                dtAnalysis.Rows.Add(dataTableRow);

            }

            return dtAnalysis;
        }

        public Analysis_Data structAnalysis_Data;
        public Analysis_Data[] arrAnalysis_Data;

        /// <summary>
        /// Describes one out-of-limit period: its number counted from 1, Min or Max, the start and
        /// end reading times, and the formatted length. It also holds the values of the chosen
        /// quantities at the reading that opened the period; quantities that were not chosen stay
        /// 0.
        /// </summary>
        public struct Analysis_Data
        {
            public int srNo;
            public String OutOfLimit;
            public DateTime startTime;
            public DateTime endTime;
            public String Intervel;
            public double dTempC;
            public double dHum;
            public double dTempF;
            public double dTempK;
            public double dDewPointC;
            public double dDewPointF;
        }

        private const int DATE_AND_TIME_FIELD = 0;
        private const int TEMPERATURE_DEGC_FIELD = 1;
        private const int HUMIDITY_FIELD = 2;
        private const int TEMPERATURE_DEGF_FIELD = 3;
        private const int TEMPERATURE_DEGK_FIELD = 4;
        private const int DEW_POINT_DEGC_FIELD = 5;
        private const int DEW_POINT_DEGF_FIELD = 6;
        public Analysis_Data[] AnalysisData_()
        {
            // The array starts empty and grows by one entry per period. An empty window, or one
            // where every reading is within the limits, therefore returns an empty array.
            arrAnalysis_Data = new Analysis_Data[0];
            ArrayList alOutOfLimitData = new ArrayList();

            DateTime dtmin = littleMasterTableModel.filterMinDateTime;
            DateTime dtmax = littleMasterTableModel.filterMaxDateTime;            

            DateTime dtIteration = dtmin;

            // Status starts as In, so a first window reading outside the limits opens a period at
            // once.
            String sCurr = "In";
            String sPrev;
            Boolean first_time = true;
            

            int sr_no = 0;
            Int32 Index = -1 ;

            double dValue;


            // Readings are walked in the model's row order, and periods are built in that same
            // order.
            for (int iX = 0; iX < littleMasterTableModel.getDataLength(); iX++)
            {
                
                dtIteration = (DateTime)(littleMasterTableModel.getValueAt(iX, DATE_AND_TIME_FIELD));

                // Both window ends are inclusive. A reading outside the window is skipped and
                // leaves the status as it was.
                if (dtIteration.Ticks >= littleMasterTableModel.filterMinDateTime.Ticks && dtIteration.Ticks <= littleMasterTableModel.filterMaxDateTime.Ticks)
                {

                    ArrayList objAlarm = new ArrayList();

                    // The compared value is the Celsius column when the file's unit is 'C', and
                    // the Fahrenheit column for any other unit.
                    if (littleMasterFileData.getUnit() == 'C')
                        dValue = (double)(littleMasterTableModel.getValueAt(iX, TEMPERATURE_DEGC_FIELD));
                    else
                        dValue = (double)(littleMasterTableModel.getValueAt(iX, TEMPERATURE_DEGF_FIELD));

                    // sPrev keeps the status of the previous in-window reading, so the block below
                    // runs only on a change of status.
                    sPrev = sCurr;
                    sCurr = checkStatus(dValue);
                    
                    if (sCurr != sPrev)
                    {
                        // The first period is closed here, at the first change after it opened.
                        // first_time makes sure this happens only once.
                        if (sr_no == 1 & first_time)
                        {
                            arrAnalysis_Data[0].endTime = dtIteration;
                            arrAnalysis_Data[0].Intervel = new DateTime(dtIteration.Ticks - arrAnalysis_Data[0].startTime.Ticks).ToString(Constants.INTERVAL_FORMAT);
                            first_time = false;
                        }

                        if (sCurr == "Min" || sCurr == "Max")
                        {

                            // A new period grows the array by one and records this reading as its
                            // start, along with the values of the chosen quantities.
                            Array.Resize(ref arrAnalysis_Data, arrAnalysis_Data.Length + 1);
                            Index++;

                            arrAnalysis_Data[Index].srNo = sr_no = sr_no + 1;
                            arrAnalysis_Data[Index].OutOfLimit = sCurr;
                            arrAnalysis_Data[Index].startTime = dtIteration;
                            
                            foreach (int i in littleMasterTableModel.getColmunList())
                            {
                                switch (i)
                                {
                                    
                                    case 1:
                                        arrAnalysis_Data[Index].dTempC = (double)littleMasterTableModel.getValueAt(iX, i);
                                        break;
                                    case 2:
                                        arrAnalysis_Data[Index].dHum = (double)littleMasterTableModel.getValueAt(iX, i);

                                        break;
                                    case 3:
                                        arrAnalysis_Data[Index].dTempF = (double)littleMasterTableModel.getValueAt(iX, i);

                                        break;
                                    case 4:
                                        arrAnalysis_Data[Index].dTempK = (double)littleMasterTableModel.getValueAt(iX, i);

                                        break;
                                    case 5:
                                        arrAnalysis_Data[Index].dDewPointC = (double)littleMasterTableModel.getValueAt(iX, i);

                                        break;
                                    case 6:
                                        arrAnalysis_Data[Index].dDewPointF = (double)littleMasterTableModel.getValueAt(iX, i);

                                        break;
                                }
                            }


                        }

                        // For the second and later periods, this writes an end at each change.
                        // Right after a period opens, its end is set to its own start, and a later
                        // change back to In overwrites it with that reading's time. For example,
                        // with readings In, Max, Max, In, Min, In at t0 to t5, period 1 runs from
                        // t1 to t3 through the first_time branch. Period 2 then opens at t4 with
                        // end t4 and finally ends at t5.
                        if (sr_no != 1)
                        {
                            arrAnalysis_Data[Index].endTime = dtIteration;
                            // The tick difference becomes a DateTime counted from midnight of day
                            // one, so the format shows elapsed time as clock fields: 90 minutes
                            // reads as hour 1, minute 30.
                            arrAnalysis_Data[Index].Intervel = new DateTime(dtIteration.Ticks - arrAnalysis_Data[Index].startTime.Ticks).ToString(Constants.INTERVAL_FORMAT);
                        }
                    }//if End


                }
            }//for End


            // A period still open after the last reading ends at the window's upper bound, not at
            // the last reading's time.
            if (sCurr == "Min" || sCurr == "Max")
            {
                arrAnalysis_Data[Index].endTime = dtmax;
                arrAnalysis_Data[Index].Intervel = new DateTime(dtmax.Ticks - arrAnalysis_Data[Index].startTime.Ticks).ToString(Constants.INTERVAL_FORMAT);
            }

            return arrAnalysis_Data;
        }
        
        public String checkStatus(Double value)
        {
            // Compares against the file's temperature limits, not a device's, and a value equal to
            // either limit counts as In. With limits 2 and 8, a value of 1.9 gives Min, 8 gives In
            // and 8.1 gives Max.
            double Low = littleMasterFileData.getAlarmTempLow();
            double High = littleMasterFileData.getAlarmTempHigh();

            if (value < Low)
            {
                return "Min"; 
            }
            else if (value > High)
            {
                return "Max"; 
            }
            else
            {
                return "In"; 
            }
        }
    }//Analysis class end

}
