using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.IO;
using System.Configuration;
using ZedGraph;
using System.Drawing;
using Manometers;
using GraphicsUtility.UI;


namespace LMView
{
    /// <summary>
    /// Wraps one ZedGraphControl and keeps the source tables, so curves, markers and axes can be
    /// rebuilt when channels, axis assignment or alarm display change.
    /// </summary>
    class LineChart
    {
        /// <summary>
        /// Control whose AxisChange and Invalidate are called after limits change; its GraphPane is
        /// cached in graphPane by the constructor.
        /// </summary>
        private ZedGraphControl grpahControl;
        private GraphPane graphPane;
        /// <summary>
        /// Column 0 holds time stamps, as text in dateTimeFormat when read by makeSeries or as
        /// DateTime values in updateDataTable; each later column is one channel.
        /// </summary>
        private DataTable dataDataTable;
        /// <summary>
        /// Row 0 holds each channel's lower limit and row 1 its upper limit, one column per
        /// channel; every cell is converted to double when axis bounds include alarms.
        /// </summary>
        private DataTable alarmDataTable;
        /// <summary>
        /// Same layout as the data table plus a final column whose text is compared with
        /// BatchData.enumDataType names to classify each row.
        /// </summary>
        private DataTable markerDataTable;
        /// <summary>
        /// Columns are read by position: time stamp, y value, label text and an appSettings key
        /// that selects the Y2 scale.
        /// </summary>
        private DataTable annotationDataTable;
        /// <summary>
        /// Curves in creation order; after makeSeries the i-th entry matches lstSeriesInfo[i],
        /// which setSeriesOnY2Axis and setSeriesOnMulipleYAxis rely on.
        /// </summary>
        private List<LineItem> lineItems;
        /// <summary>
        /// The reference is readonly but the contents are cleared and refilled whenever channels
        /// are reselected.
        /// </summary>
        private readonly List<SeriesInfo> lstSeriesInfo;

        /// <summary>
        /// Vertical lines for NaN marker values, kept apart from GraphObjList so they can be put
        /// back after the list is cleared and removed one by one when markers are rebuilt.
        /// </summary>
        private List<LineObj> lstMarkerLineObj = null;

        /// <summary>
        /// Limits currently written to the scales; zoom-in narrows them and the setMinMax methods
        /// recompute them.
        /// </summary>
        private double minvalX;
        private double maxvalX;
        private double minvalY;
        private double maxvalY;
        private double minvalY2;
        private double maxvalY2;
        /// <summary>
        /// Limits from the last full computation; xAxisZoomOut restores the X scale from these.
        /// </summary>
        private double orgMinX;
        private double orgMaxX;
        private double orgMinY;
        private double orgMaxY;
        private double orgMinY2;
        private double orgMaxY2;

        /// <summary>
        /// When true, the Y and Y2 ranges are widened to include every value in the alarm table.
        /// </summary>
        private bool alarmOn = false;
        /// <summary>
        /// Recomputed by checkAxis from the curves' IsY2Axis flags before each axis layout.
        /// </summary>
        private bool Y2AxisOn = false;
        private bool YAxisOn = true;
        private Color[] colors = new Color[24];
        /// <summary>
        /// Palette indexed by data column minus one, filled by setColors before any series is made.
        /// </summary>
        private List<Color> lstColor = new List<Color>();
        /// <summary>
        /// One bit per channel column, all on at start; makeSeries, makeMarker and updateDataTable
        /// skip columns whose bit is off.
        /// </summary>
        private BitArray channelOnOff = null;

        /// <summary>
        /// Used both to parse time stamp text and as the X axis label format; the constructor
        /// replaces this default.
        /// </summary>
        private string dateTimeFormat = "dd-MM-yyyy HH:mm:ss";
        /// <summary>
        /// Y axis title and also the unit suffix on the alarm band's range label.
        /// </summary>
        private string yAxisTitle = "°C";

        #region Constructors

        /// <summary>
        /// The order of steps matters: series must exist before axis assignment and limit
        /// calculation, and resetAllAxis runs after setAllAxis so stored values override computed
        /// ones. If any step throws, an error box is shown, the exception is logged and the
        /// constructor returns early, leaving the alarm band and the axis label formats unset.
        /// </summary>
        public LineChart(ZedGraphControl chart, DataTable data, DataTable alarm, DataTable marker, bool bAlarmOn, bool bLegend, DataTable annotation,string sDateTimeFormat,string yAxisTitle)
        {
            lineItems = new List<LineItem>();
            lstSeriesInfo = new List<SeriesInfo>();
            grpahControl = chart;
            graphPane = grpahControl.GraphPane;
            dataDataTable = data;
            alarmDataTable = alarm;
            markerDataTable = marker;
            annotationDataTable = annotation;
            lstMarkerLineObj = new List<LineObj>();
            alarmOn = bAlarmOn;
            graphPane.Legend.IsVisible = bLegend;
            dateTimeFormat = sDateTimeFormat;
            this.yAxisTitle = yAxisTitle?.Trim();
            // Length is the column count minus the time column; a table with no columns gives -1,
            // which BitArray rejects with an exception before the try block.
            channelOnOff = new BitArray(data.Columns.Count - 1, true);
            // Must run before makeSeries, which indexes lstColor by column.
            setColors();

            //make series.
            try
            {
                // setSeriesOnY2Axis reads lstSeriesInfo by the index of lineItems, so it has to
                // follow makeSeries directly, before marker curves are appended.
                makeSeries();
                setSeriesOnY2Axis();
                //make Marker.
                if (markerDataTable != null) makeMarker();
                if (annotationDataTable != null) makeAnnotation();
                // setAllAxis derives limits from the curves; resetAllAxis may then replace titles,
                // grids, steps and limits with configured values.
                setAllAxis();
                resetAllAxis();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Invalid data, cannot generate graph. \n" + ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log("LineChart @ LineChart() Exception : " + ex.ToString());
                return;
            }

            // Index 0 is the first channel; setAlarmOn adds one internally to skip the time
            // column.
            if (bAlarmOn) setAlarmOn(0);
            // The band cleared the annotations, so they are drawn again over it.
            if (bAlarmOn && annotationDataTable != null) makeAnnotation();
            // X values are XDate day numbers, so the axis is switched to date type; this runs
            // after resetAllAxis, so the format set here replaces any XAxisScaleFormat applied
            // from the configuration file.
            graphPane.XAxis.Type = AxisType.Date;
            graphPane.XAxis.Scale.Format = dateTimeFormat;
            // Fixing Mag at 0 keeps the tick labels as plain values without a power-of-ten factor.
            graphPane.XAxis.Scale.Mag = 0;
            graphPane.YAxis.Scale.Format = "0.0";
            graphPane.YAxis.Scale.Mag = 0;
            graphPane.Y2Axis.Scale.Format = "0.0";
            graphPane.Y2Axis.Scale.Mag = 0;
        }

        /// <summary>
        /// Produces 24 fixed colours followed by an RGB grid, 240 entries in total; data column i
        /// takes entry i - 1, so the 25th channel gets the first grid colour, black.
        /// </summary>
        void setColors()
        {
            lstColor.Add(Color.FromArgb(0, 0, 255));
            lstColor.Add(Color.FromArgb(255, 0, 0));
            lstColor.Add(Color.FromArgb(0, 255, 0));
            lstColor.Add(Color.FromArgb(0, 255, 255));
            lstColor.Add(Color.FromArgb(255, 255, 0));
            lstColor.Add(Color.FromArgb(255, 0, 255));
            lstColor.Add(Color.FromArgb(0, 128, 0));
            lstColor.Add(Color.FromArgb(128, 0, 128));
            lstColor.Add(Color.FromArgb(207, 87, 39));
            lstColor.Add(Color.FromArgb(55, 135, 55));
            lstColor.Add(Color.FromArgb(23, 119, 175));
            lstColor.Add(Color.FromArgb(191, 239, 127));
            lstColor.Add(Color.FromArgb(175, 127, 47));
            lstColor.Add(Color.FromArgb(215, 127, 191));
            lstColor.Add(Color.FromArgb(47, 47, 103));
            lstColor.Add(Color.FromArgb(143, 167, 119));
            lstColor.Add(Color.FromArgb(247, 143, 95));
            lstColor.Add(Color.FromArgb(79, 167, 71));
            lstColor.Add(Color.FromArgb(7, 127, 223));
            lstColor.Add(Color.FromArgb(159, 71, 175));
            lstColor.Add(Color.FromArgb(239, 119, 87));
            lstColor.Add(Color.FromArgb(2, 71, 105));
            lstColor.Add(Color.FromArgb(180, 186, 34));
            lstColor.Add(Color.FromArgb(128, 0, 0));

            // Components step 0, 50, 100, 150, 200, 250, six values each, giving 6 × 6 × 6 = 216
            // grid colours.
            int i = 50;
            for (int j = 0; j < 255; j += i)
            {
                for (int k = 0; k < 255; k += i)
                {
                    for (int y = 0; y < 255; y += i)
                    {
                        lstColor.Add(Color.FromArgb(j, k, y));
                    }
                }
            }

        }

        /// <summary>
        /// For every enabled channel, each row becomes one point: the time text is parsed and
        /// turned into an XDate day number, the cell into a double. A parse error anywhere stops
        /// the whole loop; it is logged, and curves added before it stay on the pane.
        /// </summary>
        void makeSeries()
        {
            try
            {
                // Column 0 is skipped, and each data column i uses
                // colour i - 1 and channel flag i - 1, so column order must match the channel
                // bitmap and the colour list.
                for (int i = 1; i < dataDataTable.Columns.Count; i++)              //column 0 contains time stamp, so start the reading from 1st.
                {
                    if (channelOnOff[i - 1])
                    {
                        PointPairList list = new PointPairList();
                        for (int j = 0; j < dataDataTable.Rows.Count; j++)
                        {
                            // ParseExact with the invariant culture needs the text to match
                            // dateTimeFormat exactly, or it throws.
                            DateTime date = DateTime.ParseExact(dataDataTable.Rows[j][0].ToString(), dateTimeFormat, System.Globalization.CultureInfo.InvariantCulture);
                            double x = XDate.DateTimeToXLDate(date);
                            // double.Parse uses the current culture, so an empty or non-numeric
                            // cell throws and ends series creation.
                            double y = double.Parse(dataDataTable.Rows[j][i].ToString());
                            list.Add(x, y);
                        }

                        // With one row no line can be drawn, as the line is hidden below, so the
                        // single point is shown as a circle.
                        SymbolType sType = (dataDataTable.Rows.Count == 1) ? SymbolType.Circle : SymbolType.Default;

                        LineItem myCurve = graphPane.AddCurve(dataDataTable.Columns[i].Caption,
                                 list, lstColor[i - 1], sType);

                        myCurve.Symbol.Size = 2.5F;
                        myCurve.Symbol.Fill.Type = FillType.Solid;
                        // With no rows the label is hidden, which keeps an empty curve out of the
                        // legend.
                        myCurve.Label.IsVisible = (dataDataTable.Rows.Count > 0);
                        myCurve.Line.Width = 1;
                        myCurve.Line.IsVisible = (dataDataTable.Rows.Count > 1);
                        lineItems.Add(myCurve);
                        // Added right after the curve so both lists keep the same index for each
                        // series.
                        lstSeriesInfo.Add(new SeriesInfo().Name(dataDataTable.Columns[i].Caption).Color(lstColor[i - 1]));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("LineChart @ makeSeries() Exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// Builds per-channel event curves from the marker table. The bound leaves out the last
        /// column, which holds the event type. Each enabled channel with events adds its own
        /// curves, so several channels give several legend entries with the same name. The vertical
        /// lines are added to GraphObjList after all channels are done.
        /// </summary>
        void makeMarker()
        {
            for (int i = 1; i < markerDataTable.Columns.Count - 1; i++)              //column 0 contains time stamp, so start the reading from 1st.
            {
                if (channelOnOff[i - 1])
                {
                    PointPairList listTrigger = new PointPairList();
                    PointPairList listRestore = new PointPairList();
                    PointPairList listError = new PointPairList();
                    for (int j = 0; j < markerDataTable.Rows.Count; j++)
                    {
                        // Rows whose channel cell fails GraphConstants.IsNumeric carry no event
                        // for this channel and are skipped.
                        if (!GraphConstants.IsNumeric(markerDataTable.Rows[j][i].ToString()))
                        {
                            continue;
                        }
                        DateTime date = DateTime.ParseExact(markerDataTable.Rows[j][0].ToString(), dateTimeFormat, System.Globalization.CultureInfo.InvariantCulture);
                        double x = XDate.DateTimeToXLDate(date);
                        double y = double.Parse(markerDataTable.Rows[j][i].ToString());
                        // The type column is compared with each enum name, so a row lands in at
                        // most one list, and in none when its type matches no name.
                        if (markerDataTable.Rows[j][markerDataTable.Columns.Count - 1].ToString() == BatchData.enumDataType.ALARM_SET.ToString()) listTrigger.Add(x, y);
                        if (markerDataTable.Rows[j][markerDataTable.Columns.Count - 1].ToString() == BatchData.enumDataType.ALARM_RESET.ToString()) listRestore.Add(x, y);
                        if (markerDataTable.Rows[j][markerDataTable.Columns.Count - 1].ToString() == BatchData.enumDataType.SENSOR_ERROR.ToString()) listError.Add(x, y);

                        // A NaN reading gets a dashed line whether or not its type matched one of
                        // the three lists.
                        if (double.IsNaN(y))                 //add vertical line in chart if sensor error found.
                        {
                            // In XScaleYChartFraction the x value is on the data scale while y
                            // runs from 0 to 1 across the chart height, so this line spans the
                            // full plot height at time x.
                            LineObj lineObj = new LineObj(Color.Red, x, 0, x, 1);
                            lineObj.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                            lineObj.IsClippedToChartRect = true;
                            lineObj.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
                            lineObj.Line.Width = 1F;
                            lstMarkerLineObj.Add(lineObj);
                        }
                    }

                    // Each event curve is added only when it has points, so the legend carries no
                    // empty entries; its line is hidden, leaving only diamond or dash symbols.
                    if (listTrigger.Count > 0)
                    {
                        LineItem myCurve = graphPane.AddCurve("Alarm Trigger",
                                                                listTrigger, Color.Red, SymbolType.Diamond);
                        myCurve.Line.Width = 1;
                        myCurve.Line.IsVisible = false;
                        lineItems.Add(myCurve);
                        lstSeriesInfo.Add(new SeriesInfo().Name("Alarm Trigger").Color(Color.Red));
                    }

                    if (listRestore.Count > 0)
                    {
                        LineItem myCurve = graphPane.AddCurve("Alarm Restore",
                                                                listRestore, Color.Green, SymbolType.Diamond);
                        myCurve.Line.Width = 1;
                        myCurve.Line.IsVisible = false;
                        lineItems.Add(myCurve);
                        lstSeriesInfo.Add(new SeriesInfo().Name("Alarm Restore").Color(Color.Green));
                    }

                    if (listError.Count > 0)
                    {
                        LineItem myCurve = graphPane.AddCurve("Sensor Connection Error",
                                                                listError, Color.Red, SymbolType.VDash);
                        myCurve.Line.Width = 1;
                        myCurve.Line.IsVisible = false;
                        lineItems.Add(myCurve);
                        lstSeriesInfo.Add(new SeriesInfo().Name("Sensor Connection Error").Color(Color.Red));
                    }
                }
            }
            (graphPane.GraphObjList).AddRange(lstMarkerLineObj.ToArray());
        }

        /// <summary>
        /// Adds one text label per annotation row. The configuration file sits beside the executing
        /// assembly: its code base URL is turned into a path, the file is created when missing and
        /// then reopened through a file map. If loading fails the error is logged and the labels
        /// are still placed, on the primary Y scale whenever no setting can be read.
        /// </summary>
        void makeAnnotation()
        {
            Configuration appConfig = null;
            try
            {
                //To load all existing values
                string path = new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).AbsolutePath;
                // Uri.AbsolutePath leaves the path URL-escaped; only encoded spaces are turned
                // back here.
                path = path.Replace("%20", " ");
                appConfig = ConfigurationManager.OpenExeConfiguration(path);
                string filepath = appConfig.FilePath;
                // OpenExeConfiguration gives the path of the exe's .config file; saving in full
                // mode creates it so the mapped open below finds a file.
                if (!File.Exists(filepath))

                {
                    //Create a new File using Config Save Mode.
                    appConfig.SaveAs(filepath, ConfigurationSaveMode.Full);

                }
                // Reopening through an explicit file map reads the settings from exactly that file
                // with no per-user level.
                ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                map.ExeConfigFilename = filepath;
                appConfig = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            }
            catch (Exception ex)
            {
                Logger.Log("LineChart @ makeAnnotation() Exception : " + ex.ToString());
            }
            
            // Each row has its own try, so a bad time stamp or number skips only that label.
            for (int i = 0; i < annotationDataTable.Rows.Count; i++)
            {
                try
                {
                    DateTime date = DateTime.ParseExact(annotationDataTable.Rows[i][0].ToString(), dateTimeFormat, System.Globalization.CultureInfo.InvariantCulture);
                    double x = XDate.DateTimeToXLDate(date);
                    double y = double.Parse(annotationDataTable.Rows[i][1].ToString());
                    string text = annotationDataTable.Rows[i][2].ToString();
                    // The key's value must be exactly "true" to place the label in Y2 coordinates;
                    // a missing key or any other value keeps the primary Y scale.
                    string settingKey = annotationDataTable.Rows[i][3].ToString();
                    CoordType coordinate = CoordType.AxisXYScale;
                    try
                    {
                        //find key is in config file or not
                        if (appConfig != null && appConfig.AppSettings.Settings[settingKey] != null)
                        {
                            if (appConfig.AppSettings.Settings[settingKey].Value == "true") coordinate = CoordType.AxisXY2Scale;
                        }
                    }
                    catch (Exception ex)
                    { 
                        Logger.Log("LineChart @ makeAnnotation() Exception 1 : " + ex.ToString());
                    }
                    // Anchored at its left-bottom corner, so the text appears above and to the
                    // right of the point; trimText drops blank lines first.
                    TextObj label = new TextObj(trimText(text), x, y, coordinate);
                    label.FontSpec.Angle = 00;
                    label.FontSpec.Size = 10;
                    label.FontSpec.FontColor = Color.Black;
                    label.FontSpec.StringAlignment = StringAlignment.Near;
                    label.Location.AlignH = AlignH.Left;
                    label.Location.AlignV = AlignV.Bottom;
                    label.FontSpec.Fill.IsVisible = false;
                    label.FontSpec.Border.IsVisible = false;
                    graphPane.GraphObjList.Add(label);
                }
                catch (Exception ex)
                {
                    Logger.Log("LineChart @ makeAnnotation() Exception 2 : " + ex.ToString());
                }
            }
        }

        #endregion

        #region Axis Settings

        /// <summary>
        /// checkAxis runs first because its flags decide which axes are laid out. With only Y2
        /// curves the primary Y scale copies the Y2 limits; with no Y2 curves the Y2 axis is
        /// hidden. AxisChange comes last so ZedGraph recalculates the scales for the new limits.
        /// </summary>
        void setAllAxis()
        {
            checkAxis();
            setXAxis();
            if (YAxisOn) setYAxis();
            if (Y2AxisOn) setY2Axis();
            // Reached only after setY2Axis has computed minvalY2 and maxvalY2 in this same call.
            if (!YAxisOn && Y2AxisOn)
            {
                graphPane.YAxis.Scale.Min = minvalY2;
                graphPane.YAxis.Scale.Max = maxvalY2;
            }

            if (YAxisOn && !Y2AxisOn)
            {
                graphPane.Y2Axis.IsVisible = false;
            }

            // Each later caller (transferAxis, alarm on/off, channel selection, live update) goes
            // through here, so the titles written by setXAxis and setYAxis replace configured
            // titles again.
            grpahControl.AxisChange();

        }

        /// <summary>
        /// YAxisOn ends true when any curve is on the primary axis and Y2AxisOn when any is on Y2;
        /// with no curves both stay false and no Y axis is recomputed.
        /// </summary>
        void checkAxis()
        {
            Y2AxisOn = false;          
            YAxisOn = false;
            foreach (LineItem li in lineItems)
            {
                if (li.IsY2Axis) Y2AxisOn = true;
                else YAxisOn = true;
            }
        }

        /// <summary>
        /// Sets the X title and font, limits from setMinMaxX and tick spacing from the padded span.
        /// Above 24 hours the major step is TotalHours / 24 hours, giving about 24 major ticks;
        /// otherwise it is TotalMinutes / 60 minutes, about 60 ticks. Minor steps are a fifth of
        /// the major step.
        /// </summary>
        void setXAxis()
        {

            graphPane.XAxis.Title.Text = "Date Time";
            graphPane.XAxis.Title.FontSpec.Family = "Arial";
            graphPane.XAxis.Title.FontSpec.Size = 12;
            graphPane.XAxis.Title.FontSpec.IsBold = true;

            // Must precede the span calculation below, which reads minvalX and maxvalX.
            setMinMaxX();
            graphPane.XAxis.Scale.FontSpec.Family = "Trebuchet MS";
            graphPane.XAxis.Scale.FontSpec.Size = 8.25F;
            graphPane.XAxis.Scale.FontSpec.IsBold = false;
            graphPane.XAxis.Scale.Min = minvalX;
            graphPane.XAxis.Scale.Max = maxvalX;
            Logger.Log("minvalX = " + minvalX.ToString() + ", maxvalX = " + maxvalX.ToString());
            graphPane.XAxis.Color = Color.Gray;
            graphPane.XAxis.IsVisible = true;
            DateTime sDate = XDate.XLDateToDateTime(minvalX);
            DateTime eDate = XDate.XLDateToDateTime(maxvalX);
            TimeSpan span = eDate.Subtract(sDate);

            graphPane.XAxis.Scale.FontSpec.Angle = 90;
            if (span.TotalHours > 24)
            {
                graphPane.XAxis.Scale.MajorUnit = DateUnit.Hour;
                // Example: one point is padded by a day on each side, giving a 48-hour span, a
                // 2-hour major step and a 0.4-hour minor step.
                graphPane.XAxis.Scale.MajorStep = span.TotalHours / 24;
                graphPane.XAxis.Scale.MinorUnit = DateUnit.Hour;
                graphPane.XAxis.Scale.MinorStep = graphPane.XAxis.Scale.MajorStep / 5;
            }
            else
            {
                graphPane.XAxis.Scale.MajorUnit = DateUnit.Minute;
                // Example: a 6-hour span is 360 minutes, giving a 6-minute major step and a
                // 1.2-minute minor step.
                graphPane.XAxis.Scale.MajorStep = span.TotalMinutes / 60;
                graphPane.XAxis.Scale.MinorUnit = DateUnit.Minute;
                graphPane.XAxis.Scale.MinorStep = graphPane.XAxis.Scale.MajorStep / 5;
            }

            graphPane.XAxis.MinorTic.IsOpposite = false;
            graphPane.XAxis.MajorTic.IsOpposite = false;
        }

        /// <summary>
        /// Sets the primary Y title from yAxisTitle, computes padded limits with setMinMaxY and
        /// writes them to the scale.
        /// </summary>
        void setYAxis()
        {
            graphPane.YAxis.Title.Text = this.yAxisTitle ;
            graphPane.YAxis.Title.FontSpec.Family = "Arial";
            graphPane.YAxis.Title.FontSpec.Size = 8.25F;
            graphPane.YAxis.Title.FontSpec.IsBold = true;

            setMinMaxY();
            graphPane.YAxis.Scale.FontSpec.Family = "Trebuchet MS";
            graphPane.YAxis.Scale.FontSpec.Size = 8.25F;
            graphPane.YAxis.Scale.FontSpec.IsBold = false;
            graphPane.YAxis.Scale.Min = minvalY;
            graphPane.YAxis.Scale.Max = maxvalY;
            // A flat series gives a zero range, so the 5% padding adds nothing; widening by one
            // unit keeps the scale valid, e.g. all values 20 become 19 to 21.
            if(graphPane.YAxis.Scale.Min >= graphPane.YAxis.Scale.Max)
            {
                graphPane.YAxis.Scale.Min = graphPane.YAxis.Scale.Min - 1;
                graphPane.YAxis.Scale.Max = graphPane.YAxis.Scale.Max + 1;
            }
            graphPane.YAxis.Color = Color.Gray;
            graphPane.YAxis.IsVisible = true;
            graphPane.YAxis.MinorTic.IsOpposite = false;
            graphPane.YAxis.MajorTic.IsOpposite = false;
        }

        /// <summary>
        /// Same layout for Y2 with a fixed title; setMinMaxY2 pads by fixed amounts, so the range
        /// is never empty here.
        /// </summary>
        void setY2Axis()
        {

            graphPane.Y2Axis.Title.Text = "Y2 - Axis";
            graphPane.Y2Axis.Title.FontSpec.Family = "Arial";
            graphPane.Y2Axis.Title.FontSpec.Size = 8.25F;
            graphPane.Y2Axis.Title.FontSpec.IsBold = true;

            // Called only when checkAxis found a curve on Y2, so the seed values in the min/max
            // helpers are replaced by real data.
            setMinMaxY2();
            graphPane.Y2Axis.Scale.FontSpec.Family = "Trebuchet MS";
            graphPane.Y2Axis.Scale.FontSpec.Size = 8.25F;
            graphPane.Y2Axis.Scale.FontSpec.IsBold = false;
            graphPane.Y2Axis.Scale.Min = minvalY2;
            graphPane.Y2Axis.Scale.Max = maxvalY2;
            
            graphPane.Y2Axis.Color = Color.Gray;
            graphPane.Y2Axis.IsVisible = true;
            graphPane.Y2Axis.MinorTic.IsOpposite = false;
            graphPane.Y2Axis.MajorTic.IsOpposite = false;
        }

        /// <summary>
        /// Pads each end of the X range by the gap to the nearest distinct neighbouring X across
        /// every curve, marker curves included. Example: X values 10, 10.5 and 12 give a minimum of
        /// 10 - 0.5 = 9.5 and a maximum of 12 + 1.5 = 13.5. The org fields get the same values for
        /// zoom-out.
        /// </summary>
        void setMinMaxX()
        {

            // Nullable values let Min, Max and FirstOrDefault return null on an empty set, so the
            // fallbacks below apply instead of an exception.
            var xs = lineItems
                .SelectMany(li => li.Points as PointPairList, (li, pp) => (double?)pp.X)
                .Distinct();

            var a = xs.Min() ?? double.MinValue;
            // With only one distinct X, no second value exists and b defaults to a + 1, so the pad
            // is one day.
            var b = xs.OrderBy(z => z).Skip(1).FirstOrDefault() ?? a + 1;

            minvalX = a - (b - a);

            // With no points at all, a becomes double.MaxValue; the max side mirrors the min side.
            a = xs.Max() ?? double.MaxValue;
            b = xs.OrderByDescending(z => z).Skip(1).FirstOrDefault() ?? a - 1;

            maxvalX = a + (a - b);

            orgMinX = minvalX;
            orgMaxX = maxvalX;

        }

        /// <summary>
        /// Takes the range of the primary-axis curves, widened to the alarm table's extremes when
        /// alarms are on, then pads it: 5% below, and above 15% when annotations exist or 5%
        /// otherwise. Example: 10 to 30 gives 9 to 31, or 9 to 33 with annotations.
        /// </summary>
        void setMinMaxY()
        {
            minvalY = getMinimumValueY();
            maxvalY = getMaximumValueY();
            if (alarmOn)
            {
                // Every alarm value of every channel counts, not only the channel whose band is
                // shown.
                minvalY = minvalY < getAlarmMinimumValueY() ? minvalY : getAlarmMinimumValueY();
                maxvalY = maxvalY > getAlarmMaximumValueY() ? maxvalY : getAlarmMaximumValueY();
            }
            orgMinY = minvalY - ((maxvalY - minvalY) * 5 / 100);
            if (annotationDataTable != null && annotationDataTable.Rows.Count > 0)
                orgMaxY = maxvalY + ((maxvalY - minvalY) * 15 / 100); 
            else
                orgMaxY = maxvalY + ((maxvalY - minvalY) * 5 / 100);

            // With no primary-axis curves the seeds give a range that overflows to infinity, so
            // both ends fall back to the alarm table's extremes.
            if (Double.IsInfinity(orgMinY)) orgMinY = getAlarmMinimumValueY();
            if (Double.IsInfinity(orgMaxY)) orgMaxY = getAlarmMaximumValueY();

            minvalY = orgMinY;
            maxvalY = orgMaxY;

        }

        /// <summary>
        /// Y2 range is padded by fixed units: 5 below, and above either 5 or, with annotations, 10%
        /// of the already lowered range. Example: 10 to 30 with annotations becomes 5 to 32.5,
        /// without them 5 to 35.
        /// </summary>
        void setMinMaxY2()
        {

            minvalY2 = getMinimumValueY2();
            maxvalY2 = getMaximumValueY2();

            if (alarmOn)
            {
                minvalY2 = minvalY2 < getAlarmMinimumValueY() ? minvalY2 : getAlarmMinimumValueY();
                maxvalY2 = maxvalY2 > getAlarmMaximumValueY() ? maxvalY2 : getAlarmMaximumValueY();
            }

            minvalY2 = minvalY2 - 5;
            if (annotationDataTable != null && annotationDataTable.Rows.Count > 0)
                maxvalY2 = maxvalY2 + ((maxvalY2 - minvalY2) * 10 / 100); 
            else
                maxvalY2 = maxvalY2 + 5;
            orgMinY2 = minvalY2;
            orgMaxY2 = maxvalY2;
        }

        /// <summary>
        /// Seeded with double.MaxValue so that, with no matching curve, the seed comes back
        /// unchanged; setMinMaxY relies on this to detect the empty case. The next three helpers
        /// follow the same pattern for the other bound and axis.
        /// </summary>
        double getMinimumValueY()
        {

            double min = Double.MaxValue;
            foreach (LineItem li in lineItems)
            {
                if (!li.IsY2Axis)
                {
                    double minX = 0, maxX = 0, minY = 0, maxY = 0;
                    li.GetRange(out minX, out maxX, out minY, out maxY, false, true, graphPane);

                    if (minY < min) min = minY;
                }
            }
            return min;
        }

        /// <summary>
        /// Seeded with double.MinValue, which is returned unchanged when no primary-axis curve
        /// exists.
        /// </summary>
        double getMaximumValueY()
        {
            double max = Double.MinValue;
            foreach (LineItem li in lineItems)
            {
                if (!li.IsY2Axis)
                {
                    double minX = 0, maxX = 0, minY = 0, maxY = 0;
                    li.GetRange(out minX, out maxX, out minY, out maxY, false, true, graphPane);

                    if (maxY > max) max = maxY;
                }
            }
            return max;
        }

        /// <summary>
        /// Same scan as getMinimumValueY, limited to curves whose IsY2Axis flag is set.
        /// </summary>
        double getMinimumValueY2()
        {
            double min = Double.MaxValue;
            foreach (LineItem li in lineItems)
            {
                if (li.IsY2Axis)
                {
                    double minX = 0, maxX = 0, minY = 0, maxY = 0;
                    li.GetRange(out minX, out maxX, out minY, out maxY, false, true, graphPane);

                    if (minY < min) min = minY;
                }
            }
            return min;
        }

        /// <summary>
        /// Same scan for the Y2 maximum, seeded with double.MinValue.
        /// </summary>
        public double getMaximumValueY2()
        {
            double max = Double.MinValue;
            foreach (LineItem li in lineItems)
            {
                if (li.IsY2Axis)
                {
                    double minX = 0, maxX = 0, minY = 0, maxY = 0;
                    li.GetRange(out minX, out maxX, out minY, out maxY, false, true, graphPane);

                    if (maxY > max) max = maxY;
                }
            }
            return max;
        }

        /// <summary>
        /// Scans every cell of every column, so the result is the lowest limit over all channels.
        /// </summary>
        double getAlarmMinimumValueY()
        {
            double min = Double.MaxValue;
            for (int j = 0; j < alarmDataTable.Columns.Count; j++)
            {
                for (int i = 0; i < alarmDataTable.Rows.Count; i++)
                {
                    double value = Convert.ToDouble((alarmDataTable.Rows[i][j]));
                    if (value < min) min = value;
                }
            }
            return min;
        }

        /// <summary>
        /// Mirror of getAlarmMinimumValueY, returning the highest limit over all channels.
        /// </summary>
        double getAlarmMaximumValueY()
        {
            double max = Double.MinValue;
            for (int j = 0; j < alarmDataTable.Columns.Count; j++)
            {
                for (int i = 0; i < alarmDataTable.Rows.Count; i++)
                {
                    double value = Convert.ToDouble((alarmDataTable.Rows[i][j]));
                    if (value > max) max = value;
                }
            }
            return max;
        }

        #endregion

        #region Axis Serlection

        /// <summary>
        /// Keeps the middle half of the current range: 0 to 100 becomes 25 to 75. It does not call
        /// AxisChange or Invalidate itself.
        /// </summary>
        public void xAxisZoomIn()
        {
            double currentMinXValue = graphPane.XAxis.Scale.Min;
            double currentMaxXValue = graphPane.XAxis.Scale.Max;
            double newMinXValue = currentMinXValue + 0.25 * (currentMaxXValue - currentMinXValue);
            double newMaxXValue = currentMaxXValue - 0.25 * (currentMaxXValue - currentMinXValue);
            minvalX = newMinXValue;
            maxvalX = newMaxXValue;
            graphPane.XAxis.Scale.Min = minvalX;
            graphPane.XAxis.Scale.Max = maxvalX;
        }
        /// <summary>
        /// Same middle-half zoom for Y, and for Y2 when a curve is on it; limits are rounded to two
        /// decimals through an "F" format string and parsed back in the current culture. Example: 0
        /// to 10 becomes 2.5 to 7.5, and a computed 1.2345 becomes 1.23.
        /// </summary>
        public void yAxisZoomIn()
        {
            double currentMinYValue = graphPane.YAxis.Scale.Min;
            double currentMaxYValue = graphPane.YAxis.Scale.Max;
            double newMinYValue = currentMinYValue + 0.25 * (currentMaxYValue - currentMinYValue);
            double newMaxYValue = currentMaxYValue - 0.25 * (currentMaxYValue - currentMinYValue);
            minvalY = Double.Parse(string.Format("{0:F}", newMinYValue));
            maxvalY = Double.Parse(string.Format("{0:F}", newMaxYValue));
            graphPane.YAxis.Scale.Min = minvalY;
            graphPane.YAxis.Scale.Max = maxvalY;
            if (Y2AxisOn)
            {
                double currentMinY2Value = graphPane.Y2Axis.Scale.Min;
                double currentMaxY2Value = graphPane.Y2Axis.Scale.Max;
                double newMinY2Value = currentMinY2Value + 0.25 * (currentMaxY2Value - currentMinY2Value);
                double newMaxY2Value = currentMaxY2Value - 0.25 * (currentMaxY2Value - currentMinY2Value);
                minvalY2 = Double.Parse(string.Format("{0:F}", newMinY2Value));
                maxvalY2 = Double.Parse(string.Format("{0:F}", newMaxY2Value));
                graphPane.Y2Axis.Scale.Min = minvalY2;
                graphPane.Y2Axis.Scale.Max = maxvalY2;
            }
        }

        /// <summary>
        /// Recomputes the padded range from the curves as they are now, so points appended by
        /// updateDataTable are included.
        /// </summary>
        public void xAxisZoomOut()
        {
            setMinMaxX();
            graphPane.XAxis.Scale.Min = orgMinX;
            graphPane.XAxis.Scale.Max = orgMaxX;
        }
        /// <summary>
        /// Recomputed automatic limits replace any YAxisMin or YAxisMax applied earlier from the
        /// configuration file.
        /// </summary>
        public void yAxisZoomOut()
        {
            setMinMaxY();
            graphPane.YAxis.Scale.Min = minvalY;
            graphPane.YAxis.Scale.Max = maxvalY;
            if (Y2AxisOn)
            {
                setMinMaxY2();
                graphPane.Y2Axis.Scale.Min = minvalY2;
                graphPane.Y2Axis.Scale.Max = maxvalY2;
            }
        }

        /// <summary>
        /// Shows a modal dialog with the current curves; on confirm, the returned curves replace
        /// lineItems and their axis flags drive the axis layout. lstSeriesInfo is not touched here,
        /// so its IsOnY2Axis flags stay as before.
        /// </summary>
        public void transferAxis()
        {
            TransferAxis ta = new TransferAxis(lineItems.ToArray());
            ta.ShowDialog();

            if (!ta.isActionCanceled())
            {
                lineItems = ta.getLineItems().ToList();
                setAllAxis();
            }
        }

        /// <summary>
        /// A new array, but it holds the same LineItem objects, so changes to them show on the
        /// chart.
        /// </summary>
        public LineItem[] getLineItems() { return lineItems.ToArray(); }

        /// <summary>
        /// Draws a grey band between one channel's lower and upper alarm limits, with a range label
        /// and the channel name. iColNo is the zero-based channel index; data column iColNo + 1
        /// finds the curve by caption and alarm column iColNo gives the limits. Example: 0 reads
        /// data column 1 and alarm column 0.
        /// </summary>
        public void setAlarmOn(int iColNo)
        {
            iColNo+=1;
            double lowerAlarm = double.Parse(alarmDataTable.Rows[0][iColNo - 1].ToString());
            double upperAlarm = double.Parse(alarmDataTable.Rows[1][iColNo - 1].ToString());
            // Clearing removes annotations and any earlier band; only the marker lines are put
            // back.
            graphPane.GraphObjList.Clear();
            (graphPane.GraphObjList).AddRange(lstMarkerLineObj.ToArray());
            alarmOn = true;
            // Axes are recomputed with alarmOn set before the band is placed, so both limits fall
            // inside the visible range.
            setAllAxis();

            // Width 1 in chart fraction spans the full plot width; the box's top is at the upper
            // limit and its height reaches down to the lower one, e.g. limits 2 and 8 give top 8
            // and height 6.
            BoxObj box = new BoxObj(0, upperAlarm, 1, upperAlarm - lowerAlarm,
                                               Color.Empty, Color.FromArgb(211, 211, 211));
            box.ZOrder = ZOrder.E_BehindCurves;
            box.IsClippedToChartRect = true;
            // The band follows the axis of the channel's curve, so it lines up with that curve's
            // scale.
            if (graphPane.CurveList[dataDataTable.Columns[iColNo].Caption].IsY2Axis)
                box.Location.CoordinateFrame = CoordType.XChartFractionY2Scale;
            else
                box.Location.CoordinateFrame = CoordType.XChartFractionYScale;
            graphPane.GraphObjList.Add(box);
            TextObj lowerText ;
            // The range text hangs just under the upper limit, at the right edge for a Y2 curve
            // and the left edge otherwise; the frame is changed afterwards to chart-fraction X, so
            // 0 and 1 mean the plot edges.
            if (graphPane.CurveList[dataDataTable.Columns[iColNo].Caption].IsY2Axis)
                 lowerText = new TextObj(Constants.GetFormatedValue(Convert.ToString(lowerAlarm)) + " to " + Constants.GetFormatedValue(Convert.ToString(upperAlarm)) + " " + this.yAxisTitle, 1, upperAlarm, CoordType.AxisXY2Scale,AlignH.Right, AlignV.Top);
            else
                lowerText = new TextObj(Constants.GetFormatedValue(Convert.ToString(lowerAlarm)) + " to " + Constants.GetFormatedValue(Convert.ToString(upperAlarm)) + " " + this.yAxisTitle, 0, upperAlarm, CoordType.AxisXYScale, AlignH.Left, AlignV.Top);
            lowerText.FontSpec.Fill.IsVisible = false;
            lowerText.FontSpec.Border.IsVisible = false;
            lowerText.FontSpec.Size = 8;
            lowerText.FontSpec.IsBold = false;
            lowerText.FontSpec.IsItalic = true;

            if (graphPane.CurveList[dataDataTable.Columns[iColNo].Caption].IsY2Axis)
                lowerText.Location.CoordinateFrame = CoordType.XChartFractionY2Scale;
            else
                lowerText.Location.CoordinateFrame = CoordType.XChartFractionYScale;

            lowerText.IsClippedToChartRect = true;
            graphPane.GraphObjList.Add(lowerText);


            // The channel name sits just above the upper limit on the same side, aligned to the
            // bottom.
            TextObj title;
            if (graphPane.CurveList[dataDataTable.Columns[iColNo].Caption].IsY2Axis)
                title = new TextObj(graphPane.CurveList[dataDataTable.Columns[iColNo].Caption].Label.Text, 1, upperAlarm, CoordType.AxisXY2Scale, AlignH.Right, AlignV.Bottom);
            else
                title = new TextObj(graphPane.CurveList[dataDataTable.Columns[iColNo].Caption].Label.Text, 0, upperAlarm, CoordType.AxisXYScale, AlignH.Left, AlignV.Bottom);

            title.FontSpec.Fill.IsVisible = false;
            title.FontSpec.Border.IsVisible = false;
            title.FontSpec.Size = 8;
            title.FontSpec.IsBold = false;
            title.FontSpec.IsItalic = true;

            if (graphPane.CurveList[dataDataTable.Columns[iColNo].Caption].IsY2Axis)
                title.Location.CoordinateFrame = CoordType.XChartFractionY2Scale;
            else
                title.Location.CoordinateFrame = CoordType.XChartFractionYScale;


            title.IsClippedToChartRect = true;
            graphPane.GraphObjList.Add(title);
        }

        /// <summary>
        /// Clearing drops the band and annotation labels; only marker lines are re-added, and the
        /// axes are recomputed without the alarm range.
        /// </summary>
        public void setAlarmOff()
        {
            graphPane.GraphObjList.Clear();
            (graphPane.GraphObjList).AddRange(lstMarkerLineObj.ToArray());
            alarmOn = false;
            setAllAxis();
        }

        /// <summary>
        /// Shows a channel dialog with the current bitmap; on confirm, curves and series info are
        /// rebuilt in the constructor's order. The bitmap is returned whether or not the dialog was
        /// cancelled.
        /// </summary>
        public BitArray selectChannels()
        {
            SelectChannels sc = new SelectChannels(dataDataTable);
            sc.ChannelOnOff = channelOnOff;
            sc.ShowDialog();

            if (!sc.isActionCanceled())
            {
                channelOnOff = sc.ChannelOnOff;
                // Clearing the curves also drops the marker curves, which makeMarker re-creates
                // below when a marker table exists.
                graphPane.CurveList.Clear();
                lineItems.Clear();
                lstSeriesInfo.Clear();
                makeSeries();
                setSeriesOnY2Axis();
                if (markerDataTable != null)
                {
                    // Only marker lines are removed, so annotations and any alarm band stay in
                    // GraphObjList.
                    foreach (LineObj lo in lstMarkerLineObj) graphPane.GraphObjList.Remove(lo);
                    lstMarkerLineObj.Clear();
                    makeMarker();
                }
                // Annotations and resetAllAxis are not repeated here, so configured limits and
                // titles are replaced by computed ones.
                setAllAxis();
            }
            return channelOnOff;
        }

        #endregion

        /// <summary>
        /// Appends new rows to the existing curves. For each enabled channel, rows from the curve's
        /// current point count up to the table's row count are added, e.g. 100 points and 103 rows
        /// add rows 100 to 102. Rows already plotted are not re-read, and marker curves and series
        /// info are left as they are.
        /// </summary>
        public void updateDataTable(DataTable dataTable)
        {
            dataDataTable = dataTable;
            for (int i = 1; i < dataDataTable.Columns.Count; i++)              //column 0 contains time stamp, so start the reading from 1st.
            {
                if (channelOnOff[i - 1])
                {
                    // The curve is found by column caption, so the new table must keep the same
                    // captions as when the curves were made.
                    LineItem myCurve = (LineItem)this.graphPane.CurveList[dataDataTable.Columns[i].Caption];
                    IPointListEdit list = (IPointListEdit)myCurve.Points;
                    if (list.Count < dataDataTable.Rows.Count) //new record has come, so update the chart.
                    {
                        for (int j = list.Count; j < dataDataTable.Rows.Count; j++)
                        {
                            // Unlike makeSeries, the time cell must already hold a DateTime; the
                            // cast throws on text.
                            double x = (double)new XDate((DateTime)dataDataTable.Rows[j][0]);
                            // Unboxing needs a stored double exactly; a float, decimal or text
                            // cell throws InvalidCastException.
                            double y = (double)dataDataTable.Rows[j][i];
                            list.Add(x, y);
                        }
                    }
                }
            }
            setAllAxis();
            grpahControl.Invalidate();
        }

        /// <summary>
        /// Picks a unit from the span between the first and last data rows; it parses both stamps,
        /// so the table needs at least one row.
        /// </summary>
        private DateUnit getDateUnit()
        {
            DateTime sDate = DateTime.ParseExact(dataDataTable.Rows[0][0].ToString(), dateTimeFormat, System.Globalization.CultureInfo.InvariantCulture);
            DateTime eDate = DateTime.ParseExact(dataDataTable.Rows[dataDataTable.Rows.Count - 1][0].ToString(), dateTimeFormat, System.Globalization.CultureInfo.InvariantCulture);
            TimeSpan span = eDate.Subtract(sDate);

            // Thresholds: over 3650 days gives Year, over 300 days Month, over 10 days Day, over
            // 10 hours Hour, over 10 minutes Minute, and anything shorter Second.
            if (span.TotalDays > 10 * 365) return DateUnit.Year;
            else if (span.TotalDays > 10 * 30) return DateUnit.Month;
            else if (span.TotalDays > 10) return DateUnit.Day;
            else if (span.TotalHours > 10) return DateUnit.Hour;
            else if (span.TotalMinutes > 10) return DateUnit.Minute;
            else return DateUnit.Second;
        }

        /// <summary>
        /// Returns the live list, which a later channel selection clears and refills.
        /// </summary>
        public List<SeriesInfo> getSeriesInfo()
        {
            return lstSeriesInfo;
        }

        /// <summary>
        /// Drops blank lines from label text and joins the rest with CRLF. Example: "a\r\n\r\nb"
        /// splits into a, four empty parts and b, giving "a\r\nb".
        /// </summary>
        public string trimText(string value)
        {
            string targetString = "";
            // Splitting on the two characters separately turns each CRLF into an extra empty part,
            // which the loop skips.
            string[] words = value.Split("\r\n".ToCharArray());

            // A separator follows each kept line that is not the last part, so "a\r\n" becomes
            // "a\r\n" because empty parts follow it.
            for (int i = 1; i <= words.Length; i++)
            {
                if (words[i - 1] != "")
                {
                    targetString += words[i - 1];
                    if (i < words.Length) targetString += "\r\n";
                }
            }
            return targetString;
        }

        /// <summary>
        /// Puts each series on Y or Y2 from the configuration file unless IsMultipleYAxis is
        /// "true", in which case it returns and leaves every series on the primary axis. A series
        /// with no key gets "false" saved and stays where it is. The stored YAxisMin and YAxisMax
        /// values are then written to the Y2 scale; in the constructor setAllAxis runs later and
        /// overwrites them whenever a curve is on Y2.
        /// </summary>
        void setSeriesOnY2Axis()
        {
            try
            {
                //To load all existing values
                string path = new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).AbsolutePath;
                path = path.Replace("%20", " ");
                Configuration appConfig = ConfigurationManager.OpenExeConfiguration(path);
                string filepath = appConfig.FilePath;
                if (!File.Exists(filepath))

                {
                    //Create a new File using Config Save Mode.
                    appConfig.SaveAs(filepath, ConfigurationSaveMode.Full);

                }
                ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                map.ExeConfigFilename = filepath;
                appConfig = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);

                //To load multiple Y-axis
                string isMultipleYAxis = "false";
                // A missing key is written as "false" and saved, so a first run fills the file
                // with defaults.
                if (appConfig.AppSettings.Settings["IsMultipleYAxis"] == null)
                {
                    appConfig.AppSettings.Settings.Add("IsMultipleYAxis", "false");
                    appConfig.Save(ConfigurationSaveMode.Full);
                }
                else
                {
                    isMultipleYAxis = appConfig.AppSettings.Settings["IsMultipleYAxis"].Value;
                }

                if (isMultipleYAxis == "true") return;
                // lineItems and lstSeriesInfo hold only data series at this point, so index i
                // names the same series in both.
                for (int i = 0; i < lineItems.Count; i++)
                {
                    try
                    {
                        string name = lstSeriesInfo[i].Name();
                        if (appConfig.AppSettings.Settings[name] == null)
                        {
                            appConfig.AppSettings.Settings.Add(name, "false");
                            appConfig.Save(ConfigurationSaveMode.Full);
                        }
                        else
                        {
                            // Only the exact text "true" moves a series to Y2; any other value
                            // moves it back to Y.
                            if (appConfig.AppSettings.Settings[name].Value == "true") lineItems[i].IsY2Axis = true;
                            else lineItems[i].IsY2Axis = false;
                        }
                        lstSeriesInfo[i].IsOnY2Axis(lineItems[i].IsY2Axis);
                    }
                    catch (Exception) { }
                }

                //To set min Value Y2-Axis
                try
                {

                    // These are the same YAxisMin and YAxisMax keys that resetAllAxis applies to
                    // the primary axis when AutoAxisY is off.
                    if (appConfig.AppSettings.Settings["YAxisMin"] == null)
                    {

                        appConfig.AppSettings.Settings.Add("YAxisMin", graphPane.Y2Axis.Scale.Min.ToString());
                        appConfig.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        double val = Convert.ToDouble(appConfig.AppSettings.Settings["YAxisMin"].Value);
                        graphPane.Y2Axis.Scale.Min = val;

                    }
                }
                catch (Exception) { }

                //To set max Value Y2-Axis
                try
                {

                    if (appConfig.AppSettings.Settings["YAxisMax"] == null)
                    {

                        appConfig.AppSettings.Settings.Add("YAxisMax", graphPane.Y2Axis.Scale.Max.ToString());
                        appConfig.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        double val = Convert.ToDouble(appConfig.AppSettings.Settings["YAxisMax"].Value);
                        graphPane.Y2Axis.Scale.Max = val;

                    }
                }
                catch (Exception) { }
            }
            catch (Exception ex)
            {
                Logger.Log("LineChart @ setSeriesOnY2Axis() Exception : " + ex.ToString());
            }
        }

        // configuration settings 
        // Changes title for graph,title visibility, font color for graph title, title font size, grid line visibility,grid line style, grid line color for Axis etc.
        // also change title for all axis
        void resetAllAxis()
        {
            // Each setting sits in its own try, so one bad value skips only that setting. A
            // missing key is written with the chart's current value or a default and saved, and
            // the chart is left unchanged for it; a present key is applied.
            try
            {
                //To load all existing values
                string path = new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).AbsolutePath;
                path = path.Replace("%20", " ");
                Configuration appConfig = ConfigurationManager.OpenExeConfiguration(path);
                string filepath = appConfig.FilePath;
                if (!File.Exists(filepath))

                {
                    //Create a new File using Config Save Mode.
                    appConfig.SaveAs(filepath, ConfigurationSaveMode.Full);

                }
                ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                map.ExeConfigFilename = filepath;
                appConfig = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);


                //To check title is visible or not
                try
                {
                    if (appConfig.AppSettings.Settings["IsGraphTittleVisible"] == null)
                    {
                        appConfig.AppSettings.Settings.Add("IsGraphTittleVisible", "false");
                        appConfig.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        // The title shows only when the stored value is exactly "true".
                        if (appConfig.AppSettings.Settings["IsGraphTittleVisible"].Value == "true") graphPane.Title.IsVisible = true;
                        else graphPane.Title.IsVisible = false;
                    }
                }
                catch (Exception) { }

                //To set graphTittle
                try
                {

                    if (appConfig.AppSettings.Settings["GraphTittle"] == null)
                    {
                        appConfig.AppSettings.Settings.Add("GraphTittle", "");
                        appConfig.Save(ConfigurationSaveMode.Full);
                    }
                    string tittle = appConfig.AppSettings.Settings["GraphTittle"].Value;

                    graphPane.Title.Text = tittle;
                }
                catch (Exception) { }

                //To set XAxis tittle
                try
                {

                    if (appConfig.AppSettings.Settings["XAxisTittle"] == null)
                    {
                        appConfig.AppSettings.Settings.Add("XAxisTittle", "Date Time");
                        appConfig.Save(ConfigurationSaveMode.Full);
                    }
                    string tittle = appConfig.AppSettings.Settings["XAxisTittle"].Value;

                    graphPane.XAxis.Title.Text = tittle;
                }
                catch (Exception) { }

                //To set YAxis tittle
                try
                {

                    if (appConfig.AppSettings.Settings["YAxisTittle"] == null)
                    {
                        // The first run stores the constructor's Y title; on later runs the stored
                        // text is used, until setAllAxis writes yAxisTitle again.
                        appConfig.AppSettings.Settings.Add("YAxisTittle", this.yAxisTitle);
                        appConfig.Save(ConfigurationSaveMode.Full);
                    }
                    else {
                        string tittle = appConfig.AppSettings.Settings["YAxisTittle"].Value;

                        graphPane.YAxis.Title.Text = tittle;
                    }
                }
                catch (Exception) { }

                //To set Y2Axis tittle
                try
                {

                    if (appConfig.AppSettings.Settings["Y2AxisTittle"] == null)
                    {
                        appConfig.AppSettings.Settings.Add("Y2AxisTittle", "");
                        appConfig.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        string tittle = appConfig.AppSettings.Settings["Y2AxisTittle"].Value;

                        graphPane.Y2Axis.Title.Text = tittle;
                    }
                }
                catch (Exception) { }


                //To set XAxis fontAngle
                try
                {

                    if (appConfig.AppSettings.Settings["XAxisScaleFontAngle"] == null)
                    {
                        // The default saved is the current angle, 90 as set by setXAxis.
                        appConfig.AppSettings.Settings.Add("XAxisScaleFontAngle", graphPane.XAxis.Scale.FontSpec.Angle.ToString());
                        appConfig.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        float tittle = Convert.ToSingle(appConfig.AppSettings.Settings["XAxisScaleFontAngle"].Value);

                        graphPane.XAxis.Scale.FontSpec.Angle = tittle;
                    }

                }
                catch (Exception) { }

                //To set XAxis GridView

                try
                {

                    if (appConfig.AppSettings.Settings["XAxisGridView"] == null)
                    {
                        appConfig.AppSettings.Settings.Add("XAxisGridView", "false");
                        appConfig.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        if (appConfig.AppSettings.Settings["XAxisGridView"].Value == "true")
                        {
                            graphPane.XAxis.MajorGrid.IsVisible = true;
                            graphPane.XAxis.MajorGrid.Color = Color.LightGray;
                            graphPane.XAxis.MajorGrid.DashOff = 2;
                        }
                        else
                        {
                            graphPane.YAxis.MajorGrid.IsVisible = false;
                        }
                    }

                }
                catch (Exception) { }

                //To set YAxis GridView

                try
                {

                    if (appConfig.AppSettings.Settings["YAxisGridView"] == null)
                    {
                        appConfig.AppSettings.Settings.Add("YAxisGridView", "false");
                        appConfig.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        if (appConfig.AppSettings.Settings["YAxisGridView"].Value == "true")
                        {
                            graphPane.YAxis.MajorGrid.IsVisible = true;
                            graphPane.YAxis.MajorGrid.Color = Color.LightSteelBlue;
                            graphPane.YAxis.MajorGrid.DashOff = 1;
                        }
                        else
                        {
                            graphPane.YAxis.MajorGrid.IsVisible = false;
                        }
                    }

                }
                catch (Exception) { }

                //To set Y2Axis GridView

                try
                {

                    if (appConfig.AppSettings.Settings["Y2AxisGridView"] == null)
                    {
                        appConfig.AppSettings.Settings.Add("Y2AxisGridView", "false");
                        appConfig.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        if (appConfig.AppSettings.Settings["Y2AxisGridView"].Value == "true")
                        {
                            graphPane.Y2Axis.MajorGrid.IsVisible = true;
                            graphPane.Y2Axis.MajorGrid.Color = Color.LightSalmon;
                            graphPane.Y2Axis.MajorGrid.DashOff = 2;
                        }
                        else
                        {
                            graphPane.Y2Axis.MajorGrid.IsVisible = false;
                        }
                    }

                }
                catch (Exception) { }

                //To set X-Axis scale format
                try
                {
                    if (appConfig.AppSettings.Settings["XAxisScaleFormat"] == null)
                    {
                        appConfig.AppSettings.Settings.Add("XAxisScaleFormat", graphPane.XAxis.Scale.Format);
                        appConfig.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        string val = Convert.ToString(appConfig.AppSettings.Settings["XAxisScaleFormat"].Value);
                        // Spaces become line breaks so date and time stack in each tick label,
                        // e.g. "dd-MM-yyyy HH:mm:ss" becomes "dd-MM-yyyy" over "HH:mm:ss".
                        string replaceString = val.Replace(" ", "\n");
                        graphPane.XAxis.Scale.Format = replaceString;
                    }
                }
                catch (Exception) { }

                //To set Y-Axis Automatic.
                try
                {

                    // The flag is created as "true", so on a first run the Y limits below are
                    // neither read nor written.
                    if (appConfig.AppSettings.Settings["AutoAxisY"] == null)
                    {
                        appConfig.AppSettings.Settings.Add("AutoAxisY", "true");
                        appConfig.Save(ConfigurationSaveMode.Full);
                    }
                }
                catch (Exception) { }

                // Any value other than exactly "true" switches to fixed limits and step taken from
                // the file; the values saved as defaults are those just computed, so they stay
                // fixed afterwards.
                if (appConfig.AppSettings.Settings["AutoAxisY"].Value != "true")
                {
                    //To set YAxis Min Value
                    try
                    {
                        if (appConfig.AppSettings.Settings["YAxisMin"] == null)
                        {
                            appConfig.AppSettings.Settings.Add("YAxisMin", graphPane.YAxis.Scale.Min.ToString());
                            appConfig.Save(ConfigurationSaveMode.Full);
                        }
                        else
                        {
                            double val = Convert.ToDouble(appConfig.AppSettings.Settings["YAxisMin"].Value);
                            graphPane.YAxis.Scale.Min = val;
                        }
                    }
                    catch (Exception) { }

                    //To set YAxis Max Value

                    try
                    {
                        if (appConfig.AppSettings.Settings["YAxisMax"] == null)
                        {
                            appConfig.AppSettings.Settings.Add("YAxisMax", graphPane.YAxis.Scale.Max.ToString());
                            appConfig.Save(ConfigurationSaveMode.Full);
                        }
                        else
                        {
                            double val = Convert.ToDouble(appConfig.AppSettings.Settings["YAxisMax"].Value);
                            graphPane.YAxis.Scale.Max = val;
                        }
                    }
                    catch (Exception) { }

                    //To set YAxis Step Value
                    try
                    {
                        if (appConfig.AppSettings.Settings["YAxisMajorStep"] == null)
                        {
                            appConfig.AppSettings.Settings.Add("YAxisMajorStep", graphPane.YAxis.Scale.MajorStep.ToString());
                            appConfig.Save(ConfigurationSaveMode.Full);
                        }
                        else
                        {
                            double val = Convert.ToDouble(appConfig.AppSettings.Settings["YAxisMajorStep"].Value);
                            graphPane.YAxis.Scale.MajorStep = val;
                        }
                    }
                    catch (Exception) { }
                }

                //To set Y2-Axis Automatic.
                try
                {

                    if (appConfig.AppSettings.Settings["AutoAxisY2"] == null)
                    {
                        appConfig.AppSettings.Settings.Add("AutoAxisY2", "true");
                        appConfig.Save(ConfigurationSaveMode.Full);
                    }
                }
                catch (Exception) { }
                if (appConfig.AppSettings.Settings["AutoAxisY2"].Value != "true")
                {
                    //To set Y2Axis Min Value.
                    try
                    {
                        if (appConfig.AppSettings.Settings["Y2AxisMin"] == null)
                        {
                            appConfig.AppSettings.Settings.Add("Y2AxisMin", graphPane.Y2Axis.Scale.Min.ToString());
                            appConfig.Save(ConfigurationSaveMode.Full);
                        }
                        else
                        {
                            double val = Convert.ToDouble(appConfig.AppSettings.Settings["Y2AxisMin"].Value);
                            graphPane.Y2Axis.Scale.Min = val;
                        }
                    }
                    catch (Exception) { }

                    //To set Y2Axis Max Value.
                    try
                    {
                        if (appConfig.AppSettings.Settings["Y2AxisMax"] == null)
                        {
                            appConfig.AppSettings.Settings.Add("Y2AxisMax", graphPane.Y2Axis.Scale.Max.ToString());
                            appConfig.Save(ConfigurationSaveMode.Full);
                        }
                        else
                        {
                            double val = Convert.ToDouble(appConfig.AppSettings.Settings["Y2AxisMax"].Value);
                            graphPane.Y2Axis.Scale.Max = val;
                        }
                    }
                    catch (Exception) { }

                    //To set Y2Axis Step Value
                    try
                    {
                        if (appConfig.AppSettings.Settings["Y2AxisMajorStep"] == null)
                        {
                            appConfig.AppSettings.Settings.Add("Y2AxisMajorStep", graphPane.Y2Axis.Scale.MajorStep.ToString());
                            appConfig.Save(ConfigurationSaveMode.Full);
                        }
                        else
                        {
                            double val = Convert.ToDouble(appConfig.AppSettings.Settings["Y2AxisMajorStep"].Value);
                            graphPane.Y2Axis.Scale.MajorStep = val;
                        }
                    }
                    catch (Exception) { }
                }

                //To set Number of visible X series.
                try
                {

                    if (appConfig.AppSettings.Settings["XAxisMajorStep"] == null)
                    {
                        appConfig.AppSettings.Settings.Add("XAxisMajorStep", graphPane.XAxis.Scale.MajorStep.ToString());
                        appConfig.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        double val = Convert.ToDouble(appConfig.AppSettings.Settings["XAxisMajorStep"].Value);
                        graphPane.XAxis.Scale.MajorStep = val;
                        // The minor step is set to a fifth only when the major step exceeds 5,
                        // e.g. 10 gives 2; smaller steps keep the minor step from setXAxis.
                        if (graphPane.XAxis.Scale.MajorStep > 5) graphPane.XAxis.Scale.MinorStep = graphPane.XAxis.Scale.MajorStep / 5;
                    }
                }
                catch (Exception) { }


            }
            catch (Exception ex)
            {
                Logger.Log("LineChart @ resetAllAxis() Exception : " + ex.ToString());
            }

        }

        /// <summary>
        /// When IsMultipleYAxis is "true", adds another Y axis and moves each series whose key is
        /// "true" onto it, marking it as on Y2 in its series info. Each call with the setting on
        /// appends one more axis. The new axis copies the Y2 axis's limits, title, step and grid
        /// settings.
        /// </summary>
        public void setSeriesOnMulipleYAxis()
        {
            try
            {
                //To load all existing values
                string path = new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).AbsolutePath;
                path = path.Replace("%20", " ");
                Configuration appConfig = ConfigurationManager.OpenExeConfiguration(path);
                string filepath = appConfig.FilePath;
                if (!File.Exists(filepath))

                {
                    //Create a new File using Config Save Mode.
                    appConfig.SaveAs(filepath, ConfigurationSaveMode.Full);

                }
                ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                map.ExeConfigFilename = filepath;
                appConfig = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);

                //To load multiple Y-axis
                string isMultipleYAxis = "false";
                // A missing key is created as "false" and saved, and this method then returns
                // without changes.
                if (appConfig.AppSettings.Settings["IsMultipleYAxis"] == null)
                {
                    appConfig.AppSettings.Settings.Add("IsMultipleYAxis", "false");
                    appConfig.Save(ConfigurationSaveMode.Full);
                }
                else
                {
                    isMultipleYAxis = appConfig.AppSettings.Settings["IsMultipleYAxis"].Value;
                }

                // AddYAxis returns the new axis's index in YAxisList, which the moved curves take
                // as their YAxisIndex.
                int axisIndex = -1;
                if (isMultipleYAxis == "true")
                    axisIndex = graphPane.AddYAxis("Y2Axis");
                else
                    return;
                for (int i = 0; i < lineItems.Count; i++)
                {
                    try
                    {
                        string name = lstSeriesInfo[i].Name();
                        if (appConfig.AppSettings.Settings[name] == null)
                        {
                            appConfig.AppSettings.Settings.Add(name, "false");
                            appConfig.Save(ConfigurationSaveMode.Full);
                        }
                        else
                        {
                            // Series with no key get "false" saved and keep their current axis
                            // settings.
                            if (appConfig.AppSettings.Settings[name].Value == "true")
                            {
                                if (graphPane.YAxisList.Count > 0)
                                {
                                    lineItems[i].YAxisIndex = axisIndex;
                                }
                                lstSeriesInfo[i].IsOnY2Axis(true);
                            }
                            // Every series with a key is taken off Y2, so it is drawn against
                            // either the primary axis or the added one.
                            lineItems[i].IsY2Axis = false;
                        }
                    }
                    catch (Exception ex) { Logger.Log("LineChart @ setSeriesOnMulipleYAxis() Exception 1 : " + ex.ToString()); }
                }

                try
                {
                    // The added axis is the last entry in YAxisList, so Count - 1 selects it.
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Title.FontSpec.Family = "Arial";
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Title.FontSpec.Size = 8.25F;
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Title.FontSpec.IsBold = true;
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Scale.FontSpec.Family = "Trebuchet MS";
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Scale.FontSpec.Size = 8.25F;
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Scale.FontSpec.IsBold = false;
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Scale.Min = graphPane.Y2Axis.Scale.Min;
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Scale.Max = graphPane.Y2Axis.Scale.Max;
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Title.Text = graphPane.Y2Axis.Title.Text;
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Scale.MajorStep = graphPane.Y2Axis.Scale.MajorStep;
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].MajorGrid.IsVisible = graphPane.Y2Axis.MajorGrid.IsVisible;
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].MajorGrid.Color = graphPane.Y2Axis.MajorGrid.Color;
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].MajorGrid.DashOff = graphPane.Y2Axis.MajorGrid.DashOff;
                }
                catch (Exception ex) { Logger.Log("LineChart @ setSeriesOnMulipleYAxis() Exception 2 : " + ex.ToString()); }
            }
            catch (Exception ex)
            {
                Logger.Log("LineChart @ setSeriesOnMulipleYAxis() Exception 3 : " + ex.ToString());
            }
        }
    }
}
