using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using GraphicsUtility.UI;

namespace LMView
{
    public partial class LMGraph : Form
    {
        /// <summary>
        /// Main window; makeSeries reads its FILE_NAME for the chart title.
        /// </summary>
        LittleMasterMain   littleMasterMain = null;
        /// <summary>
        /// Source of the rows, the selected column list, the filter date range, the alarm limits
        /// and the sensor type that decides whether Y2 is zoomed.
        /// </summary>
        LittleMasterDataTable littleMasterTableModel = null;
        /// <summary>
        /// Grid view that wraps the same model; this form calls it for the per-column minimum and
        /// maximum used in the axis ranges.
        /// </summary>
        LittleMasterTableGridView littleMasterTableGridView = null;

        /// <summary>
        /// Created in makeSeries, so it is null until chartLoad has run from LMGraph_Load.
        /// </summary>
        ZedGraphControl   chart1 = null;
        /// <summary>
        /// The chart's own GraphPane, set in makeSeries; curves, axes and alarm objects are all
        /// added to it.
        /// </summary>
        GraphPane chartArea1 = null;
        /// <summary>
        /// Pane collection that ZoomOut and ZoomOutAll walk when either sync flag is set.
        /// </summary>
        MasterPane masterPane = null;
        /// <summary>
        /// Holds the Temperature (C) curve once chartLoad has added it.
        /// </summary>
        public LineItem dateTimeSeries;
        public LineItem tempCSeries;
        public LineItem humSeries;
        public LineItem tempFSeries;
        public LineItem tempKSeries;
        public LineItem dewCSeries;
        public LineItem dewFSeries;
        public string strChartArea;
        /// <summary>
        /// When either flag is true, ZoomOut and ZoomOutAll pop the zoom stack of every pane in
        /// masterPane instead of only chartArea1.
        /// </summary>
        bool _isSynchronizeXAxes = false;
        bool _isSynchronizeYAxes = false;


        /// <summary>
        /// Column indices into the table model; the switch statements compare the entries of
        /// getColmunList against them.
        /// </summary>
        private const int DATE_AND_TIME_FIELD = 0;
        private const int TEMPERATURE_DEGC_FIELD = 1;
        private const int HUMIDITY_FIELD = 2;
        private const int TEMPERATURE_DEGF_FIELD = 3;
        private const int TEMPERATURE_DEGK_FIELD = 4;
        private const int DEW_POINT_DEGC_FIELD = 5;
        private const int DEW_POINT_DEGF_FIELD = 6;

        #region Alarm boundary variables
        /// <summary>
        /// Copies of the model's alarm limits taken in the constructor.
        /// </summary>
        private double alarmTempHigh;   //ALARM_TEMP_HIGH
        private double alarmTempLow;    //ALARM_TEMP_LOW
        private double alarmHumHigh;    //ALARM_HUM_HIGH
        private double alarmHumLow;     //ALARM_HUM_LOW
        #endregion

        //Variables for zooming
        double minvalY, maxvalY, minvalY2, maxvalY2, minvalX, maxvalX;
        /// <summary>
        /// Full ranges stored by the setMinMax* methods; X zoom-out restores orgMinX and orgMaxX.
        /// </summary>
        double orgMinX, orgMaxX, orgMinY, orgMaxY, orgMinY2, orgMaxY2;


        /// <summary>
        /// InitializeComponent must run first so the strips exist before Load resizes them.
        /// </summary>
        public LMGraph(LittleMasterMain littleMasterMain, LittleMasterDataTable lmTableMode )
        {
            InitializeComponent();
            this.littleMasterMain       = littleMasterMain;
            littleMasterTableModel      = lmTableMode;
            littleMasterTableGridView   = new LittleMasterTableGridView();
            // The grid view is given the model here because makeSeries asks it for column minimums
            // and maximums.
            littleMasterTableGridView.setLittleMasterTableModel(littleMasterTableModel);

            // Sizes the form to the bounds of the screen it is on and moves it to the top-left
            // corner.
            this.SetBounds(Screen.GetBounds(this).X, Screen.GetBounds(this).Y, Screen.GetBounds(this).Width, Screen.GetBounds(this).Height);
            this.Location = new Point(0,0);

            alarmTempHigh   = littleMasterTableModel.getAlarmTempHigh();
            alarmTempLow    = littleMasterTableModel.getAlarmTempLow();
            alarmHumHigh    = littleMasterTableModel.getAlarmHumHigh();
            alarmHumLow     = littleMasterTableModel.getAlarmHumLow();
        }

        private void LMGraph_Load(object sender, EventArgs e)
        {
            // Scales the menu height against a 1024-pixel-high screen using integer math, e.g. a
            // 768-pixel screen gives 768 * 24 / 1024 = 18.
            int menuStripHeight = Screen.GetBounds(this).Height * 24 / 1024;
            menuStripLMGraph.Height = menuStripHeight;
            // Button side scales against a 1280-pixel-wide screen, e.g. 1920 gives 1920 * 47 /
            // 1280 = 70, and the strip is made 3 pixels taller than the buttons.
            int toolStrip1And2Height = Screen.GetBounds(this).Width * 47 / 1280;
            toolStripLMGraph.Height = toolStrip1And2Height + 3;  
           
            // ImageScalingSize is set to the same square so the icons stretch to the new button
            // size.
            toolStripLMGraph.ImageScalingSize = new System.Drawing.Size(toolStrip1And2Height, toolStrip1And2Height);

            saveGraphButton.Size = new System.Drawing.Size(toolStrip1And2Height, toolStrip1And2Height);
            printGraphButton.Size = new System.Drawing.Size(toolStrip1And2Height, toolStrip1And2Height);

            // The spacer labels get the same square so the gaps grow with the buttons.
            space1Label.Size = new System.Drawing.Size(toolStrip1And2Height, toolStrip1And2Height);

            zoomInBothAxisButton.Size = new System.Drawing.Size(toolStrip1And2Height, toolStrip1And2Height);
            zoomOutBothAxisButton.Size = new System.Drawing.Size(toolStrip1And2Height, toolStrip1And2Height);

            space2Label.Size = new System.Drawing.Size(toolStrip1And2Height, toolStrip1And2Height);

            graphPropertiesButton.Size = new System.Drawing.Size(toolStrip1And2Height, toolStrip1And2Height);
            exitButton.Size = new System.Drawing.Size(toolStrip1And2Height, toolStrip1And2Height);

            // A failure while building the chart, such as a cast of a table value or a table with
            // fewer than two rows in setMinMaxX, is shown and logged instead of stopping the form.
            try
            {
                chartLoad();
            }
            catch (Exception ex)
            {
                MyMessageBox.ShowBox("Error during chart load.", "Error", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Error);
                Logger.Log(ex.Message);
            }

            // Places the chart again under the resized strips and fills the client area, which
            // excludes the borders that makeSeries included when it used the form's Width and
            // Height.
            chart1.Location = new Point(0, menuStripLMGraph.Height + toolStripLMGraph.Height);
            chart1.Size = new Size(this.ClientRectangle.Width, this.ClientRectangle.Height - (menuStripLMGraph.Height + toolStripLMGraph.Height));
            // Right-click on the chart opens this form's own context menu through
            // showContextMenuLMGraph.
            chart1.MouseUp += new System.Windows.Forms.MouseEventHandler(showContextMenuLMGraph);
        }

        private void saveGraphMenuItem_Click(object sender, EventArgs e)
        {
           
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "PNG Format (*.png)|*.png|Gif Format (*.gif)|*.gif|Jpeg Format (*.jpg)|*.jpg|Tiff Format (*.tif)|*.tif|Bmp Format (*.bmp)|*.bmp";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // FilterIndex is 1-based and matches the order of the Filter string; index 1 keeps
                // PNG, so choosing "Jpeg Format" (index 3) saves as JPEG whatever extension the
                // typed name has.
                System.Drawing.Imaging.ImageFormat format = System.Drawing.Imaging.ImageFormat.Png;
                if (dlg.FilterIndex == 2) format = System.Drawing.Imaging.ImageFormat.Gif;
                else if (dlg.FilterIndex == 3) format = System.Drawing.Imaging.ImageFormat.Jpeg;
                else if (dlg.FilterIndex == 4) format = System.Drawing.Imaging.ImageFormat.Tiff;
                else if (dlg.FilterIndex == 5) format = System.Drawing.Imaging.ImageFormat.Bmp;

                System.IO.Stream stream;
                // OpenFile creates or overwrites the chosen file; the stream is closed after the
                // image is written.
                stream = dlg.OpenFile();
                if (stream != null)
                {
                    // GetImage renders the chart as it currently looks, including the present
                    // zoom.
                    chart1.GetImage().Save(stream, format);
                    stream.Close();
                }
            }

        }

        private void printGraphMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the chart control's own PrintDocument, so what is printed is the chart as
            // drawn.
            System.Drawing.Printing.PrintDocument pd = chart1.PrintDocument;
            try
            {
                if (pd != null)
                {
                    PageSetupDialog pgSetupDlg = new PageSetupDialog();
                    pgSetupDlg.Document = pd;
                    if (pgSetupDlg.ShowDialog() == DialogResult.OK)
                    {
                        // The page setup choices are copied onto the document before the print
                        // dialog opens, so that dialog starts from them; cancelling either dialog
                        // prints nothing.
                        pd.PrinterSettings = pgSetupDlg.PrinterSettings;
                        pd.DefaultPageSettings = pgSetupDlg.PageSettings;
                        PrintDialog pdlg = new PrintDialog();
                        pdlg.Document = pd;
                        if (pdlg.ShowDialog() == DialogResult.OK)
                            pd.Print();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the dialogs or from printing are shown and logged, and the form
                // stays open.
                MyMessageBox.ShowBox("Error printing.", "Error", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Error);
                Logger.Log(ex.Message);
            }
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void graphPropertiesButton_Click(object sender, EventArgs e)
        {
            // Opens a modeless properties window given the live chart, its pane and the model;
            // Show returns at once, so several such windows can be open.
            GraphProperties graphProperties = new GraphProperties(chart1, chartArea1, littleMasterTableModel);
            graphProperties.StartPosition   = FormStartPosition.CenterScreen;
            graphProperties.Show();
        }

        public void chartLoad()
        {
            // makeSeries must run first because it creates chartArea1, which the curves below are
            // added to.
            makeSeries();

            PointPairList pointsDegC        = new PointPairList();
            PointPairList pointsHum         = new PointPairList();
            PointPairList pointsDegK        = new PointPairList();
            PointPairList pointsDegF        = new PointPairList();
            PointPairList pointsDewPointC   = new PointPairList();
            PointPairList pointsDewPointF   = new PointPairList();
            double a, b;

            // Walks every row but keeps only those whose time lies within the model's filter
            // range, both ends included, compared by Ticks.
            for (int i = 0; (i < littleMasterTableModel.getDataLength()); i++)
            {
                DateTime dt = (DateTime)littleMasterTableModel.getValueAt(i, DATE_AND_TIME_FIELD);
                if ((dt.Ticks >= littleMasterTableModel.filterMinDateTime.Ticks) && (dt.Ticks <= littleMasterTableModel.filterMaxDateTime.Ticks))
                {
                    // For each selected column of a kept row, appends the point (row time, cell
                    // value) to that column's list; the date column and any unknown index add
                    // nothing, and cells are unboxed as double, so they must hold doubles.
                    foreach (int j in littleMasterTableModel.getColmunList())
                    {
                        // XDate turns the DateTime into ZedGraph's numeric date value, the unit a
                        // Date axis expects; it is recomputed for each column of the same row.
                        a = (double)new ZedGraph.XDate((DateTime)littleMasterTableModel.getValueAt(i, DATE_AND_TIME_FIELD));
                        switch (j)
                        {

                            case DATE_AND_TIME_FIELD:
                                break;
                            case TEMPERATURE_DEGC_FIELD:
                                b = (double)littleMasterTableModel.getValueAt(i, j);
                                pointsDegC.Add(a, b);
                                break;

                            case HUMIDITY_FIELD:
                                b = (double)littleMasterTableModel.getValueAt(i, j);
                                pointsHum.Add(a, b);
                                break;

                            case TEMPERATURE_DEGF_FIELD:
                                b = (double)littleMasterTableModel.getValueAt(i, j);
                                pointsDegF.Add(a, b);
                                break;

                            case TEMPERATURE_DEGK_FIELD:
                                b = (double)littleMasterTableModel.getValueAt(i, j);
                                pointsDegK.Add(a, b);
                                break;

                            case DEW_POINT_DEGC_FIELD:
                                b = (double)littleMasterTableModel.getValueAt(i, j);
                                pointsDewPointC.Add(a, b);
                                break;

                            case DEW_POINT_DEGF_FIELD:
                                b = (double)littleMasterTableModel.getValueAt(i, j);
                                pointsDewPointF.Add(a, b);
                                break;

                            default:
                                break;
                        }

                    }
                }
            }

            // Adds one curve per selected column in list order, so the legend follows that order;
            // a column with no rows in the filter range still gets an empty curve.
            foreach (int j in littleMasterTableModel.getColmunList())
            {

                switch (j)
                {

                    case DATE_AND_TIME_FIELD:
                        break;
                    case TEMPERATURE_DEGC_FIELD:
                        dateTimeSeries  = chartArea1.AddCurve("Temperature (C)", pointsDegC, Color.Red, SymbolType.Default);
                        dateTimeSeries.Line.Width = 2.0F;
                        break;

                    case HUMIDITY_FIELD:
                        humSeries       = chartArea1.AddCurve("Humidity (%RH)", pointsHum, Color.Blue, SymbolType.Default);
                        humSeries.Line.Width = 2.0F;
                        // Humidity is drawn against the right-hand Y2 axis, whose range
                        // setMinMaxY2 sets in makeSeries.
                        humSeries.IsY2Axis = true;
                        break;

                    case TEMPERATURE_DEGF_FIELD:
                        tempFSeries     = chartArea1.AddCurve("Temperature (F)", pointsDegF, Color.Green, SymbolType.Default);
                        tempFSeries .Line.Width = 2.0F;
                        break;

                    case TEMPERATURE_DEGK_FIELD:
                        tempKSeries     = chartArea1.AddCurve("Temperature (K)", pointsDegK, Color.Yellow, SymbolType.Default);
                        tempKSeries.Line.Width = 2.0F;
                        break;

                    case DEW_POINT_DEGC_FIELD:
                        dewCSeries      = chartArea1.AddCurve("Dew Point (C)", pointsDewPointC, Color.Orange, SymbolType.Default);
                        dewCSeries.Line.Width = 2.0F;
                        break;

                    case DEW_POINT_DEGF_FIELD:
                        dewFSeries      = chartArea1.AddCurve("Dew Point (F)", pointsDewPointF, Color.Aqua, SymbolType.Default);
                        dewFSeries.Line.Width = 2.0F;
                        break;

                    default:
                        break;
                }

            }
            
            // Makes the X axis show the XDate values as dates in the shared format; AxisChange
            // then recalculates the layout, keeping the Min and Max that makeSeries set.
            chartArea1.XAxis.Type = AxisType.Date;
            chartArea1.XAxis.Scale.Format = Constants.DATE_AND_TIME_FORMAT;
            chart1.AxisChange();
        }

        /// <summary>
        /// Creates the chart control, styles title, legend, fills and axes, sets the starting
        /// ranges and alarm bands, and adds the control to the form; it adds no curves.
        /// </summary>
        private void makeSeries()
        {
            chart1      = new ZedGraphControl();
            chartArea1  = chart1.GraphPane;
            masterPane  = new MasterPane("", new Rectangle(0, 0, Size.Width, Size.Height));
            
            // Set the titles and axis labels
            chartArea1.Title.Text       = Path.GetFileName(littleMasterMain.FILE_NAME);
            chartArea1.Title.FontSpec.Family = "Arial";
            chartArea1.Title.FontSpec.Size = 12;
            chartArea1.Title.FontSpec.FontColor = Color.Black;
            chartArea1.Title.FontSpec.IsBold = true;

            chartArea1.Legend.Position      = ZedGraph.LegendPos.BottomCenter;
            chartArea1.Legend.FontSpec.Family = "Arial";
            chartArea1.Legend.FontSpec.Size = 8;
            chartArea1.Legend.Border.IsVisible = false;
            chartArea1.Legend.Fill.IsVisible = false;

            chartArea1.Fill = new Fill(Color.White, Color.Bisque, 45.0f);
            chartArea1.Border.Color = Color.DarkOrange;
            chartArea1.Border.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            chartArea1.Border.Width = 2f;

            // Fill the axis background with a color gradient
            chartArea1.Chart.Fill = new Fill(Color.White, Color.SlateGray, 45.0f);
            chartArea1.Chart.Border.Color = Color.Gray;
            chartArea1.Chart.Border.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            chartArea1.Chart.Border.Width = 2f;

            chartArea1.XAxis.Title.Text = "Date & Time";
            chartArea1.XAxis.Title.FontSpec.Family = "Arial";
            chartArea1.XAxis.Title.FontSpec.Size = 12;
            chartArea1.XAxis.Title.FontSpec.IsBold = true;

            chartArea1.XAxis.Scale.FontSpec.Family = "Trebuchet MS";
            chartArea1.XAxis.Scale.FontSpec.Size = 8.25F;
            chartArea1.XAxis.Scale.FontSpec.IsBold = false;

            chartArea1.XAxis.Color = Color.Gray;

            // The starting X range comes from the first and last rows of the whole table, not from
            // the filter range used for the points.
            setMinMaxX();
            chartArea1.XAxis.Scale.Min = minvalX;
            chartArea1.XAxis.Scale.Max = maxvalX;

            chartArea1.XAxis.IsVisible = true;


            // The temperature Y axis is set up only when some selected column is neither the date
            // nor humidity.
            if (!CheckOnlyHumidity())
            {
                chartArea1.YAxis.Title.Text = "Temperature";
                chartArea1.YAxis.Title.FontSpec.Family = "Arial";
                chartArea1.YAxis.Title.FontSpec.Size = 12;
                chartArea1.YAxis.Title.FontSpec.IsBold = true;

                chartArea1.YAxis.Scale.FontSpec.Family = "Trebuchet MS";
                chartArea1.YAxis.Scale.FontSpec.Size = 8.25F;
                chartArea1.YAxis.Scale.FontSpec.IsBold = false;

                chartArea1.YAxis.Color = Color.Gray;

                setMinMaxY();
                // Casting through long drops the fraction toward zero, e.g. 17.6 becomes 17 and
                // -3.4 becomes -3.
                chartArea1.YAxis.Scale.Min = (double)((long)minvalY);
                chartArea1.YAxis.Scale.Max = (double)((long)maxvalY);

                chartArea1.YAxis.IsVisible = true;
            }

            // The Y2 humidity axis is set up only when the humidity column is selected.
            foreach (int i in littleMasterTableModel.getColmunList())
            {
                if (i == HUMIDITY_FIELD)
                {
                    chartArea1.Y2Axis.Title.Text            = "Humidity";
                    chartArea1.Y2Axis.Title.FontSpec.Family = "Arial";
                    chartArea1.Y2Axis.Title.FontSpec.Size   = 12;
                    chartArea1.Y2Axis.Title.FontSpec.IsBold = true;

                    chartArea1.Y2Axis.Scale.FontSpec.Family     = "Trebuchet MS";
                    chartArea1.Y2Axis.Scale.FontSpec.Size       = 8.25F;
                    chartArea1.Y2Axis.Scale.FontSpec.IsBold     = false;

                    chartArea1.Y2Axis.Color                     = Color.Gray;

                    setMinMaxY2();
                    chartArea1.Y2Axis.Scale.Min                 = (double)((long)minvalY2);
                    chartArea1.Y2Axis.Scale.Max                 = (double)((long)maxvalY2);

                    chartArea1.Y2Axis.IsVisible                 = true;
                }
            }

            double tempHigh     = littleMasterTableModel.getAlarmTempHigh();
            double tempLow      = littleMasterTableModel.getAlarmTempLow();
            // The band spans the whole width (x from 0 to 1 as a chart fraction) and in Y runs
            // from tempHigh down by tempHigh - tempLow; with limits 10 and 30 its top is at 30
            // with height 20, covering 10 to 30.
            BoxObj alarmTempBox = new BoxObj(0, tempHigh ,  1, tempHigh - tempLow, Color.Empty, Color.FromArgb(150, Color.LightBlue));
            alarmTempBox.Fill   = new Fill(Color.White, Color.FromArgb(200, Color.LightBlue), 45.0f);
            // E_BehindCurves keeps the band behind the curves so the data stays readable.
            alarmTempBox.ZOrder                                     = ZOrder.E_BehindCurves;
            // Clipping cuts the band at the chart edge when part of it lies outside the visible Y
            // range.
            alarmTempBox.IsClippedToChartRect                       = true;
            // The frame set here replaces the default, so x is a fraction of the chart width and y
            // is in temperature units.
            alarmTempBox.Location.CoordinateFrame                   = CoordType.XChartFractionYScale;

            chartArea1.GraphObjList.Add(alarmTempBox);

            // Label placed at the top-left of the band; its frame is then changed to
            // XChartFractionYScale, so x 0.0 is the left edge of the chart.
            TextObj unit_box_TempTxt                                = new TextObj("Temperature : " + tempLow.ToString() + " to " + tempHigh.ToString(), 0.0, tempHigh, CoordType.AxisXYScale, AlignH.Left, AlignV.Top);
            unit_box_TempTxt.FontSpec.Fill.IsVisible                = false;
            unit_box_TempTxt.FontSpec.Border.IsVisible              = false;
            unit_box_TempTxt.FontSpec.Size                          = 8F;
            unit_box_TempTxt.FontSpec.IsBold                        = false;
            unit_box_TempTxt.FontSpec.IsItalic                      = true;
            unit_box_TempTxt.Location.CoordinateFrame               = CoordType.XChartFractionYScale;
            unit_box_TempTxt.IsClippedToChartRect                   = true;

            chartArea1.GraphObjList.Add(unit_box_TempTxt);

            // When humidity is selected, a pink band and label are drawn the same way on the Y2
            // scale, with the label aligned to the right edge.
            foreach (int i in littleMasterTableModel.getColmunList())
            {
                if (i == HUMIDITY_FIELD)
                {
                    double humHigh                          = littleMasterTableModel.getAlarmHumHigh();
                    double humLow                           = littleMasterTableModel.getAlarmHumLow();
                    BoxObj alarmHumBox                      = new BoxObj(0, humHigh, 1, humHigh - humLow, Color.Empty, Color.FromArgb(150, Color.LightPink));
                    alarmHumBox.Fill                        = new Fill(Color.White, Color.FromArgb(200, Color.LightPink), 45.0f);
                    alarmHumBox.ZOrder                      = ZOrder.E_BehindCurves;
                    alarmHumBox.IsClippedToChartRect        = true;
                    alarmHumBox.Location.CoordinateFrame    = CoordType.XChartFractionY2Scale;

                    chartArea1.GraphObjList.Add(alarmHumBox);

                    TextObj unit_box_HumTxt                 = new TextObj("Humidity : " + humLow.ToString() + " to " + humHigh.ToString(), 1.0, humHigh, CoordType.AxisXYScale, AlignH.Right, AlignV.Top);
                    unit_box_HumTxt.FontSpec.Fill.IsVisible = false;
                    unit_box_HumTxt.FontSpec.Border.IsVisible = false;
                    unit_box_HumTxt.FontSpec.Size           = 8F;
                    unit_box_HumTxt.FontSpec.IsBold         = false;
                    unit_box_HumTxt.FontSpec.IsItalic       = true;
                    unit_box_HumTxt.Location.CoordinateFrame = CoordType.XChartFractionY2Scale;
                    unit_box_HumTxt.IsClippedToChartRect    = true;

                    chartArea1.GraphObjList.Add(unit_box_HumTxt);
                }
            }

            // Scroll bars with IsAutoScrollRange let the user pan across the data after zooming.
            chart1.IsShowHScrollBar = true;
            chart1.IsShowVScrollBar = true;
            chart1.IsAutoScrollRange = true;

            // Hovering a point shows the text built by MyPointValueHandler.
            chart1.IsShowPointValues = true;
            chart1.PointValueEvent += new ZedGraphControl.PointValueHandler(MyPointValueHandler);

            // First placement using the whole form size; LMGraph_Load replaces it after the strips
            // are resized.
            chart1.Location = new Point(0, menuStripLMGraph.Height + toolStripLMGraph.Height);
            chart1.Size = new Size(this.Width, this.Height - (menuStripLMGraph.Height + toolStripLMGraph.Height));
            this.Controls.Add(chart1);

        }

        /// <summary>
        /// Lowest minimum among the selected columns other than date and humidity; with no such
        /// column it returns Double.MaxValue.
        /// </summary>
        private double getMinimumValueY()
        {
            double minimum = Double.MaxValue;
            double currValue = 0;

            foreach (int i in littleMasterTableModel.getColmunList())
            {
                if (i != DATE_AND_TIME_FIELD && i != HUMIDITY_FIELD)
                {
                    currValue = littleMasterTableGridView.getMinimum(i);

                    if (currValue < minimum)
                        minimum = currValue;
                }
            }

            return minimum;
        }

        /// <summary>
        /// Highest maximum among the same columns; with no such column it returns Double.MinValue.
        /// </summary>
        private double getMaximumValueY()
        {
            double maximum = Double.MinValue;
            double currValue = 0;

            foreach (int i in littleMasterTableModel.getColmunList())
            {
                if (i != DATE_AND_TIME_FIELD && i != HUMIDITY_FIELD)
                {
                    currValue = littleMasterTableGridView.getMaximum(i);

                    if (currValue > maximum)
                        maximum = currValue;
                }
            }

            return maximum;
        }


        private void zoomInBothAxisButton_Click(object sender, EventArgs e)
        {
            bothAxisZoomInToolStripMenuItem_Click(sender, e);
        }

        private void zoomOutBothAxisButton_Click(object sender, EventArgs e)
        {
            // Resets the X range to its saved full range and recomputes the Y ranges.
            xAxisZoomOutToolStripMenuItem1_Click(sender, e);
            yAxisZoomOutToolStripMenuItem1_Click(sender, e);
        }

        private void bothAxisZoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // X is narrowed first, then Y (and Y2 when the model reports 'B').
            xAxisZoomInToolStripMenuItem_Click(sender, e);
            yAxisZoomInToolStripMenuItem_Click(sender, e);
        }

        private void bothAxisZoomOutBothAxisMenuItem_Click(object sender, EventArgs e)
        {
            xAxisZoomOutToolStripMenuItem1_Click(sender, e);
            yAxisZoomOutToolStripMenuItem1_Click(sender, e);
        }

        private void xAxisZoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Keeps the middle half of the current range by moving each end in a quarter of the
            // span, e.g. 100 to 200 becomes 125 to 175; the saved full range is left unchanged.
            double tempmin = minvalX + 0.25 * (maxvalX - minvalX);
            double tempmax = maxvalX - 0.25 * (maxvalX - minvalX);
            minvalX = tempmin;
            maxvalX = tempmax;

            chartArea1.XAxis.Scale.Min = minvalX;
            chartArea1.XAxis.Scale.Max = maxvalX;
            chart1.Refresh();
        }

        private void yAxisZoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Same quarter cut for Y, e.g. 10 to 50 becomes 20 to 40.
            double tempmin = minvalY + 0.25 * (maxvalY - minvalY);
            double tempmax = maxvalY - 0.25 * (maxvalY - minvalY);
            // Formatting with "F" and parsing back rounds each limit to two decimals, e.g. 10.257
            // becomes 10.26.
            minvalY = Double.Parse(String.Format("{0:F}", tempmin));
            maxvalY = Double.Parse(String.Format("{0:F}", tempmax));

            chartArea1.YAxis.Scale.Min = minvalY;
            chartArea1.YAxis.Scale.Max = maxvalY;
            // Y2 is narrowed together with Y only when getSupportedSensors returns 'B'.
            if (littleMasterTableModel.getSupportedSensors() == 'B')
            {
                double tempmin2 = minvalY2 + 0.25 * (maxvalY2 - minvalY2);
                double tempmax2 = maxvalY2 - 0.25 * (maxvalY2 - minvalY2);

                minvalY2 = Double.Parse(String.Format("{0:F}", tempmin2));
                maxvalY2 = Double.Parse(String.Format("{0:F}", tempmax2));

                chartArea1.Y2Axis.Scale.Min = minvalY2;
                chartArea1.Y2Axis.Scale.Max = maxvalY2;
            }
            chart1.Refresh();
        }

        /// <summary>
        /// X zoom-out jumps straight back to the full range saved by setMinMaxX, from which the
        /// next zoom-in starts. It does not undo one step at a time.
        /// </summary>
        private void xAxisZoomOutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The fields are reset too, so the next X zoom-in starts from the full range.
            minvalX = orgMinX;
            maxvalX = orgMaxX;
            chartArea1.XAxis.Scale.Min = orgMinX;
            chartArea1.XAxis.Scale.Max = orgMaxX;
            chart1.Refresh();
        }

        private void yAxisZoomOutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Y zoom-out recomputes the full range from the data and alarm limits rather than
            // restoring orgMinY; these limits are not truncated through long as in makeSeries.
            setMinMaxY();
            chartArea1.YAxis.Scale.Min = minvalY;
            chartArea1.YAxis.Scale.Max = maxvalY;
            if (littleMasterTableModel.getSupportedSensors() == 'B')
            {
                setMinMaxY2();
                chartArea1.Y2Axis.Scale.Min = minvalY2;
                chartArea1.Y2Axis.Scale.Max = maxvalY2;
            }
            chart1.Refresh();
        }

        /// <summary>
        /// Undoes the latest zoom saved on ZedGraph's zoom stack, separate from the field-based
        /// zoom above; nothing happens when the pane is null or the stack is empty.
        /// </summary>
        public void ZoomOut()
        {
            if (chartArea1 != null && !chartArea1.ZoomStack.IsEmpty)
            {
                ZoomState.StateType type = chartArea1.ZoomStack.Top.Type;
                ZoomState state = new ZoomState(this.chartArea1, type);
                ZoomState oldState = null;

                // If zoom synchronization is turned on, zoom all GraphPanes
                if (this._isSynchronizeXAxes || this._isSynchronizeYAxes)
                {
                    foreach (GraphPane pane in masterPane.PaneList)
                    {
                        ZoomState tmpState = pane.ZoomStack.Pop(pane);
                        if (pane == this.chartArea1)
                            oldState = tmpState;
                    }
                }
                else
                    oldState = chartArea1.ZoomStack.Pop(chartArea1);

                // Redraws the form and with it the chart.
                this.Refresh();
            }
            
        }

        /// <summary>
        /// PopAll returns the pane to the state before its first saved zoom.
        /// </summary>
        public void ZoomOutAll()
        {
            if (chartArea1 != null && !chartArea1.ZoomStack.IsEmpty)
            {
                ZoomState.StateType type = chartArea1.ZoomStack.Top.Type;
                ZoomState state = new ZoomState(this.chartArea1, type);
                ZoomState oldState = null;
                
                // If zoom synchronization is turned on, zoom all GraphPanes
                if (this._isSynchronizeXAxes || this._isSynchronizeYAxes)
                {
                    foreach (GraphPane pane in masterPane.PaneList)
                    {
                        ZoomState tmpState = pane.ZoomStack.PopAll(pane);
                        if (pane == this.chartArea1)
                            oldState = tmpState;
                    }
                }
                else
                    oldState = chartArea1.ZoomStack.PopAll(chartArea1);

                this.Refresh();
            }
            
        }

        /// <summary>
        /// Pads the X range by one sample interval at each end using the first two and last two
        /// rows, so it needs at least two rows and depends on their order; e.g. first times 40000.0
        /// and 40000.5 give a minimum of 39999.5.
        /// </summary>
        private void setMinMaxX()
        {

            double value1 = (double)new ZedGraph.XDate((DateTime) littleMasterTableModel.getValueAt(0, DATE_AND_TIME_FIELD));
            double value2 = (double)new ZedGraph.XDate((DateTime) littleMasterTableModel.getValueAt(1, DATE_AND_TIME_FIELD));

            minvalX = value1 - (value2 - value1);

            value1 = (double)new ZedGraph.XDate((DateTime)littleMasterTableModel.getValueAt(littleMasterTableModel.getDataLength() - 1, DATE_AND_TIME_FIELD));
            value2 = (double)new ZedGraph.XDate((DateTime)littleMasterTableModel.getValueAt(littleMasterTableModel.getDataLength() - 2, DATE_AND_TIME_FIELD));

            maxvalX = value1 + (value1 - value2);

            // Stored so X zoom-out can return to this range.
            orgMinX = minvalX;
            orgMaxX = maxvalX;
        }

        private void setMinMaxY()
        {
            // Pads the data range by 5 units, then widens it to include the alarm limits so the
            // band stays visible; data 18 to 27 with limits 10 to 30 gives 13 to 32, then 10 to
            // 32.
            minvalY = getMinimumValueY() - 5;
            maxvalY = getMaximumValueY() + 5;

            minvalY = minvalY < littleMasterTableModel.getAlarmTempLow() ? minvalY : littleMasterTableModel.getAlarmTempLow();
            maxvalY = maxvalY > littleMasterTableModel.getAlarmTempHigh() ? maxvalY : littleMasterTableModel.getAlarmTempHigh();

            orgMinY = minvalY;
            orgMaxY = maxvalY;
        }

        private void setMinMaxY2()
        {
            // Same padding and widening for the humidity column against the humidity alarm limits.
            minvalY2 = littleMasterTableGridView.getMinimum(HUMIDITY_FIELD) - 5;
            maxvalY2 = littleMasterTableGridView.getMaximum(HUMIDITY_FIELD) + 5;

            minvalY2 = minvalY2 < littleMasterTableModel.getAlarmHumLow() ? minvalY2 : littleMasterTableModel.getAlarmHumLow();
            maxvalY2 = maxvalY2 > littleMasterTableModel.getAlarmHumHigh() ? maxvalY2 : littleMasterTableModel.getAlarmHumHigh();

            orgMinY2 = minvalY2;
            orgMaxY2 = maxvalY2;
        }

        private void showContextMenuLMGraph(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only the right button opens the menu, at the click point relative to the chart.
            if (e.Button == MouseButtons.Right)
            {
                this.contextMenuLMGraph.Show((Control)sender, e.X, e.Y);
            }
        }

        /// <summary>
        /// The context-menu items below pass straight to the matching toolbar or main-menu
        /// handlers.
        /// </summary>
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            graphPropertiesButton_Click(sender, e);
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveGraphMenuItem_Click(sender, e);
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            printGraphMenuItem_Click(sender, e);
        }

        private void bothAxisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bothAxisZoomInToolStripMenuItem_Click(sender, e);
        }

        private void xAxisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            xAxisZoomInToolStripMenuItem_Click(sender, e);
        }

        private void yAxisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            yAxisZoomInToolStripMenuItem_Click(sender, e);
        }

        private void bothAxisToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            bothAxisZoomOutBothAxisMenuItem_Click(sender, e);
        }

        private void xAxisToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            xAxisZoomOutToolStripMenuItem1_Click(sender, e);
        }

        private void yAxisToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            yAxisZoomOutToolStripMenuItem1_Click(sender, e);
        }

        public ZedGraphControl getChart()
        {
            // Null until LMGraph_Load has run chartLoad.
            return chart1;
        }

        private bool CheckOnlyHumidity()
        {
            // Returns true when every selected column is the date or humidity, including an empty
            // list; makeSeries then skips the temperature Y axis.
            foreach (int column in littleMasterTableModel.getColmunList())
            {
                if (column == HUMIDITY_FIELD || column == DATE_AND_TIME_FIELD)
                {

                }

                else
                {
                    return false;
                }

            }

            return true;
        }

        /// <summary>
        /// Tooltip of a point: the curve name, the reading's date and time and its value.
        /// </summary>
        private string MyPointValueHandler(ZedGraphControl control, GraphPane pane, CurveItem curve, int iPt)
        {
            PointPair pt = curve[iPt];
            // Gives three lines: curve name, the point's X turned back to a DateTime in the shared
            // format, and the Y value, e.g. "Humidity (%RH)", the time, then "55.2".
            return curve.Label.Text + "\n" + XDate.XLDateToDateTime(pt.X).ToString(Constants.DATE_AND_TIME_FORMAT) + "\n" + pt.Y.ToString();
        }

        private void MyContextMenuBuilder(ZedGraphControl control, ContextMenuStrip menuStrip,
                                            Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();

            item.Name = "add-beta";
            item.Tag = "add-beta";
            item.Text = "Add a new Beta Point";
            item.Click += new System.EventHandler(AddBetaPoint);
            menuStrip.Items.Add(item);
        }

        private void AddBetaPoint(object sender, EventArgs args)
        {
            IPointListEdit list = chart1.GraphPane.CurveList["Beta"].Points as IPointListEdit;
            if (list != null)
            {
                double x = (double)list.Count * 5.0;
                double y = Math.Sin((double)list.Count * Math.PI / 15.0) * 16.0 * 13.5;

                list.Add(x, y);
                chart1.AxisChange();
                chart1.Refresh();
            }
        }


    }
}
